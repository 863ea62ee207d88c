/*
 * Carries a list of part programs and a transaction identifier as an event message, writing both
 * into event-detail XML and reading them back from sibling XML nodes. The setters keep both fields
 * non-null: a null identifier becomes an empty string, and a null list empties the list already
 * held. This means the GetType calls made while parsing always have an instance to work on.
 */
using System.Xml;

namespace VelriTra
{
    public class ASEMea_TeachListResult : GenericEventMessageObject
    {
        private PartProgramCollection _teachList = new PartProgramCollection ();
        string prvTransactionID = "";

        public ASEMea_TeachListResult ()
            : base (GenericEventMessageType.ASEMea_TeachListResult)
        {
        }

        public ASEMea_TeachListResult (PartProgramCollection list)
            : base (GenericEventMessageType.ASEMea_TeachListResult)
        {
            TeachList = list;
        }

        public string TransactionID
        {
            get { return prvTransactionID; }
            set
            {
                prvTransactionID = value;
                if (prvTransactionID == null) { prvTransactionID = ""; }
            }
        }

        public PartProgramCollection TeachList
        {
            get { return _teachList; }
            set
            {
                // Clear runs on the collection object currently held, so any other code holding
                // that same object also sees it emptied.
                if (value == null) _teachList.Clear();
                else 
                _teachList = value;
            }
        }

        protected override string GetEventDetailsXML()
        {
            string tcontent = "";
            tcontent = tcontent + XMLFieldConversions.ConvertToXML ("TransactionID", TransactionID);
            tcontent = tcontent + XMLFieldConversions.ConvertToXML ("TeachList", TeachList);
            return tcontent;
        }

        protected override bool UpdateDetailsFromXML(XmlNode node)
        {
            bool failureoccurred = false;
            while (node != null)
            {
                if (XMLFieldConversions.IsCorrectNode ("TransactionID", node))
                {
                    // failureoccurred is passed by ref, so a failed conversion returns false at
                    // once and leaves fields read from earlier siblings already set.
                    TransactionID = (string)XMLFieldConversions.ConvertFromXML(node, TransactionID.GetType(), ref failureoccurred);
                    if (failureoccurred) { return false; }
                }

                if (XMLFieldConversions.IsCorrectNode("TeachList", node))
                {
                    TeachList = (PartProgramCollection)XMLFieldConversions.ConvertFromXML(node, TeachList.GetType(), ref failureoccurred);
                    if (failureoccurred) { return false; }
                }
                
                node = node.NextSibling;
            }

            return true;
        }
    }
}
