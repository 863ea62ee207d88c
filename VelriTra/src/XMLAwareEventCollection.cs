using System;
using System.Collections.Generic;
using System.Xml;

namespace VelriTra
{
    /// <summary>
    /// Class to represent XML aware closed collection
    /// </summary>
    /// <typeparam name="T">Type</typeparam>
    public class XMLAwareEventCollection<T> : List<T>, IXMLAware
    {
        /// <summary>
        /// Private, string converter
        /// </summary>
        private XMLAwareConversions _cvt = new XMLAwareConversions();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <returns>None</returns>
        public XMLAwareEventCollection()
        {
        }

        /// <summary>
        /// Constructor
        /// <param name="collection">IEnumerable object, collection to initalize entries</param>
        /// </summary>
        /// <returns>None</returns>
        public XMLAwareEventCollection(IEnumerable<T> collection) : base(collection)
        {
        }

        /// <summary>
        /// Function to get the XML for this event
        /// </summary>
        /// <param name="name">String value, name of the XML node</param>
        /// <returns>String, XML data</returns>
        public string GetEventXML(string name = "")
        {
            // Init
            int ci = 0;
            string retValue = "";
            XMLAwareEventObject aware = null;

            // Loop through the records
            for (ci = 0; ci < this.Count; ci++)
            {
                // Generate the tag
                aware = this[ci] as XMLAwareEventObject;
                if (aware != null)
                {
                    retValue += XMLFormatHelper.GetIndent() + "<Entry>\r\n";
                    XMLFormatHelper.IncreaseIndent();
                    retValue += aware.GetEventXML("");
                    XMLFormatHelper.DecreaseIndent();
                    retValue += XMLFormatHelper.GetIndent() + "</Entry>\r\n";
                }
                else
                {
                    retValue += _cvt.ConvertToXML("value", this[ci]);
                }
            }

            // Return results
            return retValue;
        }

        /// <summary>
        /// Function to update this object from XML
        /// </summary>
        /// <param name="node">XmlNode, node to parse</param>
        /// <returns>Boolean, true if processed, false otherwise. Error will be set</returns>
        public bool UpdateEventFromXML(XmlNode node)
        {
            // Init
            XmlNode cnode = null;
            XmlNode subnode = null;
            IXMLAware aware = null;
            T _tValue;
            object o = null;
            bool iserr = false;

            // Clear error description
            _cvt.ClearXMLErrorDescription();

            // Process the node
            if (node == null) return true;

            // Empty the list
            this.Clear();

            if (node.ChildNodes == null) return true;
            if (node.ChildNodes.Count < 1) return true;
            cnode = node.ChildNodes[0];

            // Loop through child nodes
            while (cnode != null)
            {
                // Check if value
                if (cnode.Name == "value")
                {
                    // Convert
                    o = _cvt.ConvertFromXML(cnode, typeof(T), ref iserr);
                    if (iserr)
                    {
                        SetXMLErrorDescription("Unable to convert " + (typeof(T)).Name + " list value for " + node.Name + ".");
                        return false;
                    }
                    
                    // Add to list
                    this.Add((T)o);
                }

                // Check for Entry
                if (cnode.Name == "Entry")
                {
                    // Process the entry
                    if (cnode.ChildNodes != null)
                    {
                        if (cnode.ChildNodes.Count > 0)
                        {
                            subnode = cnode.ChildNodes[0];
                            if (subnode != null)
                            {
                                // Init
                                aware = null;
                                _tValue = (T)Activator.CreateInstance(typeof(T));

                                // Set values
                                aware = _tValue as IXMLAware;
                                if (aware == null)
                                {
                                    SetXMLErrorDescription("Child elements do not implement the IXMLAware interface for : " + this.GetType().Name);
                                    return false;
                                }

                                // Check for conversion error
                                if (!aware.UpdateEventFromXML(subnode))
                                {
                                    SetXMLErrorDescription(aware.GetXMLErrorDescription());
                                    return false;
                                }

                                // Add to the list
                                try
                                {
                                    this.Add(_tValue);
                                }
                                catch (Exception ex)
                                {
                                    SetXMLErrorDescription("Unable to add entry to list for collection " + this.GetType().Name + " : " + ex.Message);
                                    return false;
                                }
                            }
                        }
                    }
                }

                // Move to the next node
                cnode = cnode.NextSibling;
            }

            // Return results
            return true;
        }

        /// <summary>
        /// Protected, function to set the xml error description for derived classes
        /// </summary>
        /// <param name="text">String, error text</param>
        /// <returns>Void</returns>
        protected void SetXMLErrorDescription(string text)
        {
            _cvt.SetXMLErrorDescription(text);
        }

        /// <summary>
        /// Function to get the XML error description
        /// </summary>
        /// <returns>String, xml error description</returns>
        public string GetXMLErrorDescription()
        {
            return _cvt.GetXMLErrorDescription();
        }

    }
}
