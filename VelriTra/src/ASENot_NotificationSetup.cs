/*
 * Event message carrying a collection of notifications, written into event-detail XML under the
 * name NotificationSetup and replaced from a matching sibling node when read back. The constructor
 * creates an empty collection so that parsing has an instance to call GetType on. The collection
 * class at the end only adds a default and a copying constructor to XMLAwareEventCollection.
 */
using System.Collections.Generic;
using System.Xml;

namespace VelriTra
{
    public class ASENot_NotificationSetup : GenericEventMessageObject
    {
        public ASENot_NotificationSetup()
            : base(GenericEventMessageType.ASENot_NotificationSetup)
        {
            NotificationSetup = new NotificationCollection();
        }

        NotificationCollection _NotificationSetup;
        public NotificationCollection NotificationSetup
        {
            get { return _NotificationSetup; }
            // Null is not checked here, yet UpdateDetailsFromXML calls
            // NotificationSetup.GetType(), which needs a non-null value.
            set { _NotificationSetup = value; }
        }

        protected override string GetEventDetailsXML()
        {
            string tcontent = "";
            tcontent = tcontent + XMLFieldConversions.ConvertToXML("NotificationSetup", NotificationSetup);
            return tcontent;
        }

        protected override bool UpdateDetailsFromXML(XmlNode node)
        {
            bool failureoccurred = false;
            
            while (node != null)
            {
                if (XMLFieldConversions.IsCorrectNode("NotificationSetup", node))
                {
                    // A failed conversion ends parsing with false, and a later NotificationSetup
                    // node overwrites an earlier one.
                    NotificationSetup = (NotificationCollection)XMLFieldConversions.ConvertFromXML(node, NotificationSetup.GetType(), ref failureoccurred);
                    if (failureoccurred) { return false; }
                }

                node = node.NextSibling;
            }

            return true;
        }
    }
    
    public class NotificationCollection : XMLAwareEventCollection<Notification>
    {
        public NotificationCollection() : base() {}
        public NotificationCollection(IEnumerable<Notification> prototype) : base(prototype) { }
    }
    
}
