/*
 * Setup-to-execute-next message that adds a transaction identifier to the SetupID inherited from
 * ASEBaseSetupToExecuteNext. Its XML methods override the base so that both fields travel
 * together, with TransactionID written first. When reading, either field is taken from whichever
 * sibling node carries its name.
 */
using System.Xml;

namespace VelriTra
{
    public class ASESqn_SetupToExecuteNext : ASEBaseSetupToExecuteNext
    {
        string prvTransactionID = "";

        public ASESqn_SetupToExecuteNext() : base(GenericEventMessageType.ASESqn_SetupToExecuteNext) {}

        public ASESqn_SetupToExecuteNext( string setupid ) : base(GenericEventMessageType.ASESqn_SetupToExecuteNext, setupid ) {}

        public string TransactionID
        {
            get { return prvTransactionID; }
            set
            {
                prvTransactionID = value;
                // Null becomes an empty string, so TransactionID.GetType() during parsing never
                // meets null.
                if (prvTransactionID == null) { prvTransactionID = ""; }
            }
        }


        protected override string GetEventDetailsXML()
        {
            string tcontent = "";
            tcontent = tcontent + XMLFieldConversions.ConvertToXML("TransactionID", TransactionID);
            tcontent = tcontent + XMLFieldConversions.ConvertToXML("SetupID", SetupID);
            return tcontent;
        }


        protected override bool UpdateDetailsFromXML(XmlNode node)
        {
            bool failureoccurred = false;
            // Nodes are matched by name in any order, unrecognised siblings are passed over, and a
            // repeated name keeps the last value.
            while (node != null)
            {
                if (XMLFieldConversions.IsCorrectNode("TransactionID", node))
                {
                    TransactionID = (string)XMLFieldConversions.ConvertFromXML(node, TransactionID.GetType(), ref failureoccurred);
                    if (failureoccurred) { return false; }
                }

                if (XMLFieldConversions.IsCorrectNode("SetupID", node))
                {
                    // As with TransactionID, a failed conversion returns false straight away,
                    // keeping fields already set from earlier siblings.
                    SetupID = (string)XMLFieldConversions.ConvertFromXML(node, SetupID.GetType(), ref failureoccurred);
                    if (failureoccurred) { return false; }
                }

                node = node.NextSibling;
            }

            return true;
        }
    }
}
