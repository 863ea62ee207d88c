/*
 * Defines a named group of destinations with a description, an active flag and its own Guid. A
 * group can be built empty, with a name, or from another group. Like the other notification
 * objects, it writes its fields as XML fragments and reads them back from sibling nodes by name.
 * The Destination setter turns null into clearing the current collection, so the group always
 * holds a collection.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace VelriTra
{
    public class NotificationGroup : XMLAwareEventObject
    {
        /// <summary>
        /// Created with the object, so every constructor path, including copying from null, starts
        /// with an empty collection.
        /// </summary>
        private DestinationCollection _destination = new DestinationCollection ();
        private bool _active = true;
        private Guid _Id;
        private string _Description;
        private string _name = string.Empty;

        public NotificationGroup ()
        {
            Id = Guid.NewGuid ();
            Description = string.Empty;
        }

        public NotificationGroup (string name)
        {
            Id = Guid.NewGuid ();
            this._name = name;
            Description = string.Empty;
        }
        /// <summary>
        /// Copies the source's Id, name and destination entries into this group's own collection,
        /// so the copy shares the source's Id. Description and Active are not copied and keep their
        /// field defaults. If group is null, nothing is set and Id stays Guid.Empty.
        /// </summary>
        public NotificationGroup (NotificationGroup group)
        {
            if (group != null)
            {

                Id = group.Id;
                _name = group.GroupName;
                // AddRange is given the source's private field, which is the same collection the
                // Destination property returns.
                if (group.Destination.Count > 0)
                    _destination.AddRange (group._destination);
            }

        }

        #region Properties

        public Guid Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public string GroupName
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
        /// Null clears the current collection in place. A non-null value replaces the reference, so
        /// the group then shares that collection object with the caller.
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
        protected override string GetEventDetailsXML()
        {
            //there are two XML documents - event-details -> NotificationGroup
            //Not the root of the event message

            string details = "";
            details += XMLFieldConversions.ConvertToXML ("Id", this.Id);
            details += XMLFieldConversions.ConvertToXML ("GroupName", this.GroupName);
            details += XMLFieldConversions.ConvertToXML ("Description", this.Description);
            details += XMLFieldConversions.ConvertToXML ("Destination", (object)this.Destination);
            // Active is written last, after the destination collection; the reader does not depend
            // on this order.
            details += XMLFieldConversions.ConvertToXML ("Active", this.Active);
            return details;
        }

        /// <summary>
        /// Sets the details from xml node list
        /// </summary>
        /// <param name="node">node list containing notification group message details</param>
        /// <returns></returns>
        protected override bool UpdateDetailsFromXML(XmlNode node)
        {


            // Returning false on the first failed conversion leaves any earlier fields already
            // updated.
            bool ResultIsInvalid = false;

            // Visits node and each NextSibling; names that match no field are skipped, and a
            // repeated name keeps the last value.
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
                if (XMLFieldConversions.IsCorrectNode ("GroupName", node))
                {
                    this.GroupName = (string)XMLFieldConversions.ConvertFromXML (node, this.GroupName.GetType (), ref ResultIsInvalid);
                    if (ResultIsInvalid)
                    {
                        return false;
                    }
                }
                if (XMLFieldConversions.IsCorrectNode ("Description", node))
                {
                    this.Description = (string)XMLFieldConversions.ConvertFromXML (node, typeof (string), ref ResultIsInvalid);
                    if (ResultIsInvalid)
                    {
                        return false;
                    }
                }

                if (XMLFieldConversions.IsCorrectNode ("Destination", node))
                {
                    // A null conversion result reaches the setter and empties the existing
                    // collection.
                    this.Destination = (DestinationCollection)XMLFieldConversions.ConvertFromXML (node, this.Destination.GetType (), ref ResultIsInvalid);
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
            return true;
        }


        #endregion

    }

}
