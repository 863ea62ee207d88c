/*
 * Reports that a transaction has been closed, carrying only its TransactionID. The ID is written
 * as a single XML field and read back from whichever sibling node has that name.
 */
using System.Xml;

namespace VelriTra
{
    public class ASETrn_TransactionClosed : GenericEventMessageObject
    {
        public ASETrn_TransactionClosed() : base(GenericEventMessageType.ASETrn_TransactionClosed) { }

        private string prvTransactionID = "";
        public string TransactionID
        {
            get { return prvTransactionID; }
            set
            {
                prvTransactionID = value;
                // Null becomes "", so the getter never returns null and GetType can be called on
                // the value safely during reading.
                if (prvTransactionID == null) prvTransactionID = "";
            }
        }

        protected override string GetEventDetailsXML()
        {
            string retVal = "";
            retVal += XMLFieldConversions.ConvertToXML("TransactionID", TransactionID);
            return retVal;
        }

        protected override bool UpdateDetailsFromXML(System.Xml.XmlNode node)
        {
            // Sibling nodes with any other name are skipped, and if no matching node appears, the
            // ID stays "" and true is returned.
            while (node != null)
            {
                bool error = false;

                if (XMLFieldConversions.IsCorrectNode("TransactionID", node) == true)
                {
                    TransactionID = (string)XMLFieldConversions.ConvertFromXML(node, TransactionID.GetType(), ref error);
                    if (error) return false;
                }

                node = node.NextSibling;
            }

            return true;
        }
    }
}
