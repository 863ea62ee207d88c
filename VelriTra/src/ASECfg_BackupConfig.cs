/*
 * Message carrying one destination string for a configuration backup. GetEventDetailsXML writes
 * Destination as a single XML field, and UpdateDetailsFromXML walks sibling nodes to read it back.
 */
namespace VelriTra {
    public class ASECfg_BackupConfig : GenericEventMessageObject {
        public ASECfg_BackupConfig()
            : base(GenericEventMessageType.ASECfg_BackupConfiguration) {
            Destination = "";
        }
        string prvDestination;
        public string Destination {
            get { return prvDestination; }
            set { prvDestination = value; }
        }
        protected override string GetEventDetailsXML() {
            string returnval = "";

            returnval += XMLFieldConversions.ConvertToXML("Destination", this.Destination);

            return returnval;
        }
        protected override bool UpdateDetailsFromXML(System.Xml.XmlNode node) {
            bool has_error = false;

            while (node != null) {
                if (XMLFieldConversions.IsCorrectNode("Destination", node)) {
                    // The target type comes from GetType on the current value, so Destination must
                    // be non-null here; the empty default from the constructor covers this unless
                    // a caller assigned null.
                    this.Destination = (string)XMLFieldConversions.ConvertFromXML(node, this.Destination.GetType(), ref has_error);
                    if (has_error) return false;
                }
                node = node.NextSibling;

            }
            return true;

        }
    }
}
