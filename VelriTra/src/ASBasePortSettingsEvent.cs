using System;
using System.Xml;

namespace VelriTra
{
    /// <summary>
    /// Base port settings event
    /// </summary>
    public class ASBasePortSettingsEvent : GenericEventMessageObject
    {
        // Object members
        private ASPLCPortRecordCollection prvPorts = new ASPLCPortRecordCollection();

        /// <summary>
        /// Object constructor
        /// </summary>
        public ASBasePortSettingsEvent() : base(GenericEventMessageType.Unknown)
        {
        }

        /// <summary>
        /// Object constructor
        /// </summary>
        /// <param name="messageid">Integer, message ID</param>
        public ASBasePortSettingsEvent(int messageid) : base(messageid)
        {
        }

        /// <summary>
		/// Object constructor
		/// </summary>
		/// <param name="messageid">Integer. message ID</param>
        /// <param name="ioname">String, IO name</param>
        /// <param name="valuetype">AT.DataType, data type</param>
        /// <param name="value">String, value</param>
        public ASBasePortSettingsEvent(int messageid, string ioname, ASDataType.DataType valuetype, string value) : base(messageid)
        {
            prvPorts.Add(new ASPLCPortRecord(ioname, valuetype, value));
        }

        /// <summary>
        /// Object constructor
        /// </summary>
        /// <param name="messageid">Integer, message ID</param>
        /// <param name="ioname">String, IO name</param>
        /// <param name="uniqueName">String, unique name</param>
        /// <param name="valuetype">AT.DataType, data type</param>
        /// <param name="value">String, value</param>
        /// <param name="description">String, description</param>
        public ASBasePortSettingsEvent(int messageid, string ioname, string uniqueName, ASDataType.DataType valuetype, string value, string description)
            : base(messageid)
        {
            prvPorts.Add(new ASPLCPortRecord(ioname, uniqueName, valuetype, value, description));
        }

        /// <summary>
        /// Property, status entry collection
        /// </summary>
        public ASPLCPortRecordCollection Ports
        {
            get
            {
                return prvPorts;
            }
            set
            {
                prvPorts = value;
                if (prvPorts == null)
                {
                    prvPorts = new ASPLCPortRecordCollection();
                }
            }
        }

        /// <summary>
        /// Function to return the event details in XML
        /// </summary>
        /// <returns>XML string</returns>
        protected override string GetEventDetailsXML()
        {
            // Init
            string xml = "";

            // Build the message
            xml += XMLFieldConversions.ConvertToXML("Ports", Ports);

            // Return results
            return xml;
        }

        /// <summary>
        /// Function to read the event details from XML
        /// </summary>
        /// <returns>XML string</returns>
        protected override bool UpdateDetailsFromXML(XmlNode node)
        {
            // Init
            bool iserr = false;

            // Process the nodes
            while (node != null)
            {
                if (XMLFieldConversions.IsCorrectNode("Ports", node))
                {
                    Ports = (ASPLCPortRecordCollection)XMLFieldConversions.ConvertFromXML(node, Ports.GetType(), ref iserr);
                    if (iserr)
                    {
                        return false;
                    }
                }

                // Move to the next node
                node = node.NextSibling;
            }

            // Return results
            return true;
        }
    }
}
