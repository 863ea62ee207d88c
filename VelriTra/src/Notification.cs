/*
 * Defines a notification: a name, a description, a predefined flag, its own Guid, and two
 * collections, a DestinationCollection and a NotificationGroupCollection. Both constructors create
 * empty collections, and the collection setters turn a null assignment into clearing the current
 * collection, so the getters do not return null after construction. XML output writes the scalar
 * fields and then each collection as a whole value. Reading back assigns each collection through
 * the same null-aware setters.
 */
using System;
using System.Xml;

namespace VelriTra
{
    /// <summary>
    /// EventBus.Notifications
    /// Notification
    ///
    /// \brief	Definition of Notification class
    ///
    /// \ingroup EventBus notifications
    /// </summary>
    public class Notification : XMLAwareEventObject
    {
        private string _name;
        private string _description;
        private DestinationCollection _destination;
        private NotificationGroupCollection _groups;

        private Guid _id;
        private bool _predefined;

        /// <summary>
        /// _id is first set to Guid.Empty and then replaced by Id = Guid.NewGuid(), so every new
        /// notification ends up with a random Id.
        /// </summary>
        public Notification ()
        {
            this._name = string.Empty;
            this._description = string.Empty;
            this._destination = new DestinationCollection ();
            this._groups = new NotificationGroupCollection ();
            this._id = new Guid (Guid.Empty.ToByteArray ());
            this._predefined = false;
            this.Id = Guid.NewGuid ();
        }

        /// <summary>
        /// Repeats the parameterless setup and then stores the given name; a null name is stored as
        /// it is.
        /// </summary>
        public Notification (string name)
        {
            this._name = string.Empty;
            this._description = string.Empty;
            this._destination = new DestinationCollection ();
            this._groups = new NotificationGroupCollection ();
            this._id = new Guid (Guid.Empty.ToByteArray ());
            this._predefined = false;
            this.Id = Guid.NewGuid ();
            this._name = name;
        }
        #region Properties

        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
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
        public string Description
        {
            get
            {
                return this._description;
            }
            set
            {
                this._description = value;
            }
        }

        public bool Predefined
        {
            get
            {
                return this._predefined;
            }
            set
            {
                this._predefined = value;
            }
        }



        /// <summary>
        /// Assigning null clears the collection currently held rather than storing null. Whoever
        /// assigned that collection earlier may still hold a reference to it and will see it
        /// emptied. A non-null value replaces the reference, so later changes to the caller's
        /// collection show up here.
        /// </summary>
        public DestinationCollection Destination
        {
            get { return _destination; }
            set
            {
                if (value == null)
                {
                    this._destination.Clear ();
                }
                else
                {
                    this._destination = value;
                }
            }
        }

        /// <summary>
        /// Follows the same rule as Destination: null clears the existing group collection, and
        /// anything else replaces the reference.
        /// </summary>
        public NotificationGroupCollection Groups
        {
            get { return _groups; }
            set
            {
                if (value == null)
                {
                    this._groups.Clear ();
                }
                else
                {
                    this._groups = value;
                }
            }
        }

        #endregion


        #region QUAVAREX.XMLAwareEventObject
        protected override string GetEventDetailsXML()
        {
            //there are two XML documents - event-details -> Notification
            //Not the root of the event message

            string details = "";
            details += XMLFieldConversions.ConvertToXML ("Id", this.Id);
            details += XMLFieldConversions.ConvertToXML ("Name", this.Name);
            details += XMLFieldConversions.ConvertToXML ("Description", this.Description);
            details += XMLFieldConversions.ConvertToXML ("Predefined", this.Predefined);
            // With the argument typed as object, overload resolution binds to a ConvertToXML that
            // accepts object rather than to any more specific one; Groups below is handled the
            // same way.
            details += XMLFieldConversions.ConvertToXML ("Destination", (object)this.Destination);
            details += XMLFieldConversions.ConvertToXML ("Groups", (object)this.Groups);
            return details;
        }

        /// <summary>
        /// Sets the details from xml node list
        /// </summary>
        /// <param name="node">node list containing Notification message details</param>
        /// <returns></returns>
        protected override bool UpdateDetailsFromXML(XmlNode node)
        {


            // A failed conversion returns false at once; fields read from earlier sibling nodes
            // stay changed.
            bool ResultIsInvalid = false;

            // Scans node and its following siblings, matching each by name; other names are
            // ignored, and a repeated name overwrites the earlier value.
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

                if (XMLFieldConversions.IsCorrectNode ("Name", node))
                {
                    this.Name = (string)XMLFieldConversions.ConvertFromXML (node, this.Name.GetType (), ref ResultIsInvalid);
                    if (ResultIsInvalid)
                    {
                        return false;
                    }
                }
                if (XMLFieldConversions.IsCorrectNode ("Description", node))
                {
                    this.Description = (string)XMLFieldConversions.ConvertFromXML (node, this.Description.GetType (), ref ResultIsInvalid);
                    if (ResultIsInvalid)
                    {
                        return false;
                    }
                }
                if (XMLFieldConversions.IsCorrectNode ("Predefined", node))
                {
                    this.Predefined = (bool)XMLFieldConversions.ConvertFromXML (node, this.Predefined.GetType (), ref ResultIsInvalid);
                    if (ResultIsInvalid)
                    {
                        return false;
                    }
                }
                if (XMLFieldConversions.IsCorrectNode ("Destination", node))
                {
                    // The requested type is the runtime type of the current collection. The result
                    // goes through the Destination setter, so a null result clears the existing
                    // collection instead of storing null.
                    this.Destination = (DestinationCollection)XMLFieldConversions.ConvertFromXML (node, this.Destination.GetType (), ref ResultIsInvalid);
                    if (ResultIsInvalid)
                    {
                        return false;
                    }
                }
                if (XMLFieldConversions.IsCorrectNode ("Groups", node))
                {
                    // As with Destination, a null result empties the current group collection.
                    this.Groups = (NotificationGroupCollection)XMLFieldConversions.ConvertFromXML (node, this.Groups.GetType (), ref ResultIsInvalid);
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
