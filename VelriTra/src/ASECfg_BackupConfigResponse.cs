/*
 * Reply to a configuration backup carrying one boolean Status, which is written to XML and read
 * back as a single field.
 */
namespace VelriTra {
    public class ASECfg_BackupConfigResponse : GenericEventMessageObject {
        public ASECfg_BackupConfigResponse() : base(GenericEventMessageType.ASECfg_BackupConfigurationResponse) {
            // Status is true when no value is given.
            Status = true;
        }
        public ASECfg_BackupConfigResponse(bool data)
            : base(GenericEventMessageType.ASECfg_BackupConfigurationResponse) {
            Status = data;
        }
        bool prvStatus;
        public bool Status

        {
            get { return prvStatus; }
            set { prvStatus = value; }
        }

        protected override string GetEventDetailsXML() {
            string returnval = "";
            returnval += XMLFieldConversions.ConvertToXML("Status", Status);
            return returnval;
        }
        protected override bool UpdateDetailsFromXML(System.Xml.XmlNode node) {
            bool has_error = false;

            // Nodes are scanned as siblings. Names other than Status are skipped, a repeated
            // Status node overwrites the earlier value, and the first failed conversion ends the
            // scan with false.
            while (node != null) {
                if (XMLFieldConversions.IsCorrectNode("Status", node)) {
                    Status = (bool)XMLFieldConversions.ConvertFromXML(node, Status.GetType(), ref has_error);
                    if (has_error) return false;
                }

                node = node.NextSibling;
            }
            return true;

        }
    }
}
