/*
 * Defines the event message that asks for a notification to be sent, carrying the notification's
 * identifier as text and the message body. It builds its event details from these two fields and
 * restores them from sibling XML nodes matched by name.
 */
using System.Xml;

namespace VelriTra
{
    public class ASENot_SendNotification : GenericEventMessageObject
    {
        /// <summary>
        /// ASENot_SendNotification is passed to the GenericEventMessageObject constructor; both
        /// strings start empty rather than null.
        /// </summary>
        public ASENot_SendNotification ()
            : base (GenericEventMessageType.ASENot_SendNotification)
        {
            this.NotificationID = "";
            this.Message = "";
        }
        public string NotificationID { get; set; }
        public string Message { get; set; }

        #region event XML
        /// <summary>
        /// Gets the event details as an XML string
        /// </summary>
        /// <returns>returns a string of XML with the event action details</returns>
        protected override string GetEventDetailsXML()
        {
            string details = "";
            details += XMLFieldConversions.ConvertToXML ("NotificationID", this.NotificationID);
            details += XMLFieldConversions.ConvertToXML ("Message", this.Message);
            return details;
        }

        /// <summary>
        /// Sets the details from xml node list
        /// </summary>
        /// <param name="node">node list containing send notification event details</param>
        /// <returns></returns>
        protected override bool UpdateDetailsFromXML(XmlNode node)
        {
            // A failed conversion returns false at once; a NotificationID read before a failing
            // Message stays set.
            bool ResultIsInvalid = false;

            // Walks node and its siblings; unknown names are skipped, and a repeated name
            // overwrites the earlier value.
            while (node != null)
            {
                if (XMLFieldConversions.IsCorrectNode ("NotificationID", node))
                {
                    this.NotificationID = (string)XMLFieldConversions.ConvertFromXML (node, this.NotificationID.GetType (), ref ResultIsInvalid);
                    if (ResultIsInvalid)
                    {
                        return false;
                    }
                }
                if (XMLFieldConversions.IsCorrectNode ("Message", node))
                {
                    this.Message = (string)XMLFieldConversions.ConvertFromXML (node, this.Message.GetType (), ref ResultIsInvalid);
                    if (ResultIsInvalid)
                    {
                        return false;
                    }
                }

                node = node.NextSibling;
            }
            return true;
        }
        #endregion

    }


}
