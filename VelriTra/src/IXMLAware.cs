using System;
using System.Xml;

namespace VelriTra
{
    public interface IXMLAware
    {
        /// <summary>
        /// Prints the XML representation of the object
        /// </summary>
        /// <param name="name">Name of the object - if specified, this is used in the XML, otherwise the Type of the object is used</param>
        /// <returns>XML representation of the object</returns>
        string GetEventXML(string name = "");

        /// <summary>
        /// Updates the object based on the supplied XML Node object
        /// </summary>
        /// <param name="node">XML Node</param>
        /// <returns>True if just processed the node correctly, False if either didn't process the node, or processed the node but it had parse\conversion error errors</returns>
        bool UpdateEventFromXML(System.Xml.XmlNode node);

        /// <summary>
        /// Descriptor of the state of the object when UpdateEventFromXML Fails
        /// </summary>
        /// <returns>Description of the error</returns>
        string GetXMLErrorDescription();
    }
}
