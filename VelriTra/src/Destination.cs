/*
 * Describes one notification destination: a name, the notification type it receives, an active
 * flag and its own Guid. It writes those four fields as XML fragments and restores them from
 * sibling nodes matched by name, in the same pattern as the other notification objects.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace VelriTra
{
    /// <summary>
    /// XmlInclude lets XmlSerializer recognise UserDestination and PLCDestination instances
    /// wherever the declared type is Destination, so those subclasses can be serialized through a
    /// Destination reference.
    /// </summary>
    [XmlInclude(typeof(UserDestination))]
    [XmlInclude(typeof(PLCDestination))]
    public class Destination : XMLAwareEventObject
    {
        /// <summary>
        /// The initializers give an empty name, an UNDEFINED type and active set to true; each
        /// constructor then assigns a new random Id.
        /// </summary>
        private Guid _Id;
        private string _name = string.Empty;
        private NotificationType _type = NotificationType.UNDEFINED;
        private bool _active = true;

        public Destination ()
        {
            this.Id = Guid.NewGuid ();
        }

        public Destination (string name, NotificationType type, bool isActive)
        {
            this.Id = Guid.NewGuid ();
            this._name = name;
            this._type = type;
            this._active = isActive;
        }

        #region Properties

        public Guid Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }
        /// <summary>
        /// Type of notification Address for
        /// </summary>
        public NotificationType Type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }


        public bool Active
        {
            get
            {
                return this._active;
            }
            set
            {
                this._active = value;
            }
        }
        #endregion


        #region QUAVAREX.RemoteEvents.XMLAwareEventObject
        /// <summary>
        /// Writes Id, Type, Name and Active; Type comes before Name here, but the reader matches
        /// nodes by name, so the order carries no meaning for it.
        /// </summary>
        protected override string GetEventDetailsXML()
        {
            //there are two XML documents - event-details -> Destination
            //Not the root of the event message

            string details = "";
            details += XMLFieldConversions.ConvertToXML ("Id", this.Id);
            details += XMLFieldConversions.ConvertToXML ("Type", this.Type);
            details += XMLFieldConversions.ConvertToXML ("Name", this.Name);
            details += XMLFieldConversions.ConvertToXML ("Active", this.Active);
            return details;
        }

        /// <summary>
        /// Sets the details from xml node list
        /// </summary>
        /// <param name="node">node list containing destination message details</param>
        /// <returns></returns>
        protected override bool UpdateDetailsFromXML(XmlNode node)
        {


            // Any failed conversion returns false immediately, leaving values read from earlier
            // siblings in place.
            bool ResultIsInvalid = false;

            // Walks from node through its NextSibling chain; unknown node names are ignored, and a
            // repeated name overwrites the earlier value.
            while (node != null)
            {
                if (XMLFieldConversions.IsCorrectNode ("Id", node))
                {
                    this.Id = (Guid)XMLFieldConversions.ConvertFromXML (node, this.Id.GetType (), ref ResultIsInvalid);
                    if (ResultIsInvalid)
                    {
                        return false;
                    }
                }

                if (XMLFieldConversions.IsCorrectNode ("Type", node))
                {
                    this.Type = (NotificationType)XMLFieldConversions.ConvertFromXML (node, this.Type.GetType (), ref ResultIsInvalid);
                    if (ResultIsInvalid)
                    {
                        return false;
                    }
                }
                if (XMLFieldConversions.IsCorrectNode ("Name", node))
                {
                    this.Name = (string)XMLFieldConversions.ConvertFromXML (node, this.Name.GetType (), ref ResultIsInvalid);
                    if (ResultIsInvalid)
                    {
                        return false;
                    }
                }

                if (XMLFieldConversions.IsCorrectNode ("Active", node))
                {
                    this.Active = (bool)XMLFieldConversions.ConvertFromXML (node, this.Active.GetType (), ref ResultIsInvalid);
                    if (ResultIsInvalid)
                    {
                        return false;
                    }
                }
                node = node.NextSibling;
            }
            // Fields without a matching node keep the values they had, such as the random Id from
            // the constructor.
            return true;
        }


        #endregion

    }

}
