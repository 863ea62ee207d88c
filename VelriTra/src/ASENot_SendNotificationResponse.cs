/*
 * Carries one boolean Status as an event message: GetEventDetailsXML writes it as a single Status
 * element, and UpdateDetailsFromXML walks the detail elements to read it back.
 */
using System.Xml;

namespace VelriTra
{
    public class ASENot_SendNotificationResponse : GenericEventMessageObject
    {
        public ASENot_SendNotificationResponse() : base(GenericEventMessageType.ASENot_SendNotificationResponse)
        {
        }

        public ASENot_SendNotificationResponse( bool data ) : base(GenericEventMessageType.ASENot_SendNotificationResponse)
        {
            Status = data;
        }

        /// <summary>
        /// Starts true, so a message from the parameterless constructor, or read from XML that has
        /// no Status element, reports true.
        /// </summary>
        bool status = true;
        public bool Status
        {
            get { return status; }
            set { status = value; }
        }

        protected override string GetEventDetailsXML()
        {
            string tcontent = "";
            tcontent = tcontent + XMLFieldConversions.ConvertToXML("Status", Status);
            return tcontent;
        }


        protected override bool UpdateDetailsFromXML(XmlNode node)
        {
            bool failureoccurred = false;

            // Every sibling is visited and elements with other names are skipped; a repeated
            // Status leaves the last one read, and the first conversion error ends with false.
            while (node != null)
            {
                if (XMLFieldConversions.IsCorrectNode("Status", node))
                {
                    Status = (bool)XMLFieldConversions.ConvertFromXML(node, Status.GetType(), ref failureoccurred);
                    if (failureoccurred) { return false; }
                }

                node = node.NextSibling;
            }

            return true;
        }
    }
}
