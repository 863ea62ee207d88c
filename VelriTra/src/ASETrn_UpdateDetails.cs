/*
 * Sends a set of typed attributes for one transaction: TransactionID plus an Items collection of
 * ASETransactionAttributeEntry values. Writing emits the ID and then the whole collection; reading
 * walks sibling nodes and replaces Items with the collection converted from the Items node.
 */
using System.Xml;

namespace VelriTra
{
    public class ASETrn_UpdateDetails : GenericEventMessageObject
    {
        public ASETrn_UpdateDetails() : base(GenericEventMessageType.ASETrn_UpdateDetails) { }

        private string prvTransactionID = "";
        public string TransactionID
        {
            get { return prvTransactionID; }
            set
            {
                prvTransactionID = value;
                if (prvTransactionID == null) prvTransactionID = "";
            }
        }

        private ASETransactionAttributeCollection _items = new ASETransactionAttributeCollection();
        public ASETransactionAttributeCollection Items
        {
            get { return _items; }
            // Null is replaced with a new empty collection, so Items is never null and
            // Items.GetType() can be called during reading.
            set { _items = value;  if (_items == null) _items = new ASETransactionAttributeCollection(); }
        }

        protected override string GetEventDetailsXML()
        {
            string retVal = "";
            retVal += XMLFieldConversions.ConvertToXML("TransactionID", TransactionID);
            // The cast to object selects the ConvertToXML overload that takes an object, so the
            // collection is written as a whole.
            retVal += XMLFieldConversions.ConvertToXML("Items", (object)Items);
            return retVal;
        }

        protected override bool UpdateDetailsFromXML(System.Xml.XmlNode node)
        {
            while (node != null)
            {
                bool error = false;

                if (XMLFieldConversions.IsCorrectNode("TransactionID", node) == true)
                {
                    TransactionID = (string)XMLFieldConversions.ConvertFromXML(node, TransactionID.GetType(), ref error);
                    if (error) return false;
                }

                if (XMLFieldConversions.IsCorrectNode("Items", node) == true)
                {
                    // The whole collection is replaced rather than merged, so entries added before
                    // reading are lost once an Items node is found.
                    Items = (ASETransactionAttributeCollection)XMLFieldConversions.ConvertFromXML(node, Items.GetType(), ref error);
                    // If conversion fails, this returns false, and TransactionID may already have
                    // been updated.
                    if (error) return false;
                }

                node = node.NextSibling;
            }

            return true;
        }
    }
}
