/*
 * Holds one contact address for a notification type: its display text, an active flag, the Guid of
 * the object that owns it, and its own Guid. GetEventDetailsXML writes the five fields as a run of
 * XML fragments. UpdateDetailsFromXML reads them back from a chain of sibling nodes by matching
 * node names, so both methods must use the same field names.
 */
using System;
using System.Xml;

namespace VelriTra
{
    /// <summary>
    /// EventBus.Notifications
    /// Address
    ///
    /// \brief	Definition of Address class
    ///
    /// \ingroup EventBus notifications
    /// </summary>
    public class Address : XMLAwareEventObject
    {
        /// <summary>
        /// Every field has a value before use: the initializers set the type to UNDEFINED, the
        /// display text to empty and active to true, and both constructors assign the two Guids.
        /// </summary>
        private Guid _Id;
        private NotificationType _type = NotificationType.UNDEFINED;
        private string _display = string.Empty;
        private bool _active = true;
        private Guid _OwnerId;


        /// <summary>
        /// A new address gets a fresh random Id and an OwnerId equal to Guid.Empty; Display stays
        /// empty and Active stays true until they are set.
        /// </summary>
        public Address ()
        {
            this.Id = Guid.NewGuid ();
            this.OwnerId = new Guid (Guid.Empty.ToByteArray ());
        }

        /// <summary>
        /// Uses the same Guid setup as the parameterless constructor; Type is not taken here and
        /// stays UNDEFINED.
        /// </summary>
        public Address (string address, bool isActive)
        {
            this.OwnerId = new Guid (Guid.Empty.ToByteArray ());
            this.Id = Guid.NewGuid ();
            this._display = address;
            this._active = isActive;
        }

        #region Properties

        public Guid Id
        {
            get { return _Id; }
            set { _Id = value; }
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
        public string Display
        {
            get
            {
                return this._display;
            }
            set
            {
                this._display = value;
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

        public Guid OwnerId
        {
            get { return _OwnerId; }
            set { _OwnerId = value; }
        }



        #endregion

        #region QUAVAREX.RemoteEvents.XMLAwareEventObject
        /// <summary>
        /// Fields are appended in a fixed order (Id, Type, Display, Active, OwnerId); the reader
        /// matches by name, so it does not rely on this order.
        /// </summary>
        protected override string GetEventDetailsXML()
        {
            //there are two XML documents - event-details -> Address
            //Not the root of the event message

            string details = "";
            details += XMLFieldConversions.ConvertToXML ("Id", this.Id);
            details += XMLFieldConversions.ConvertToXML ("Type", this.Type);
            details += XMLFieldConversions.ConvertToXML ("Display", this.Display);
            details += XMLFieldConversions.ConvertToXML ("Active", this.Active);
            details += XMLFieldConversions.ConvertToXML ("OwnerId", this.OwnerId);
            return details;
        }

        /// <summary>
        /// Sets the details from xml node list
        /// </summary>
        /// <param name="node">node list containing address message details</param>
        /// <returns></returns>
        protected override bool UpdateDetailsFromXML(XmlNode node)
        {


            // When a conversion reports this as true, the method returns false at once. Fields
            // read from earlier siblings keep their new values, so a failed read can leave the
            // object partly updated.
            bool ResultIsInvalid = false;

            // The loop visits node and then each following sibling until NextSibling gives null.
            // Nodes with other names are skipped, and if a name appears twice the later node's
            // value wins.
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
                if (XMLFieldConversions.IsCorrectNode ("Display", node))
                {
                    this.Display = (string)XMLFieldConversions.ConvertFromXML (node, this.Display.GetType (), ref ResultIsInvalid);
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
                if (XMLFieldConversions.IsCorrectNode ("OwnerId", node))
                {
                    this.OwnerId = (Guid)XMLFieldConversions.ConvertFromXML (node, this.OwnerId.GetType (), ref ResultIsInvalid);
                    if (ResultIsInvalid)
                    {
                        return false;
                    }
                }
                node = node.NextSibling;
            }
            // Reaching the end of the chain means every matching node converted. Fields with no
            // node keep their current values, so a missing OwnerId leaves a newly built address at
            // Guid.Empty.
            return true;
        }


        #endregion

    }

}
