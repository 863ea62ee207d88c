using System.Xml;

namespace VelriTra
{
	/// <summary>
	/// XML aware event object. Should derive from this class if need to generate XML
	/// </summary>
	public class XMLAwareEventObject : IXMLAware
	{
		/// <summary>
		/// Function to generate the event XML
		/// </summary>
		/// <param name="name">String, name of the XML node</param>
		/// <returns>XML string</returns>
		public string GetEventXML(string name = "")
		{
			return GetEventDetailsXML();
		}

		/// <summary>
		/// Function to get the XML error description
		/// </summary>
		/// <returns>String</returns>
		public string GetXMLErrorDescription()
		{
			return XMLFieldConversions.GetXMLErrorDescription();
		}

		/// <summary>
		/// Function to update the event from XML node
		/// </summary>
		/// <param name="node">XML noded</param>
		/// <returns>Boolean</returns>
		public bool UpdateEventFromXML(XmlNode node)
		{
			return UpdateDetailsFromXML(node);
		}

		/// <summary>
		/// Function to update the derived event from the XML
		/// </summary>
		/// <param name="node">XmlNode to parse</param>
		/// <returns>Returns true for success, false for failure</returns>
		/// <remarks>This function is overridden by the derived class</remarks>
		protected virtual bool UpdateDetailsFromXML(XmlNode node)
		{
			return true;
		}

		/// <summary>
		/// Function to get the derived class event details
		/// </summary>
		/// <returns>XML string representing the derived event details</returns>
		/// <remarks>This function is overridden by the derived class</remarks>
		protected virtual string GetEventDetailsXML()
		{
			return "";
		}

        // Conversion helper
        protected XMLAwareConversions XMLFieldConversions = new XMLAwareConversions();
	}
}
