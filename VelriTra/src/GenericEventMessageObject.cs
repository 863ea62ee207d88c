using System;
using System.Xml;

namespace VelriTra
{
	/// <summary>
	/// Generic event message object
	/// </summary>
	public class GenericEventMessageObject
	{
		// Object members
		private int prvEventType = 0;
		private string prvDLLID = "";
		private string prvSessionID = "";

		// Conversion helper
		protected XMLAwareConversions XMLFieldConversions = new XMLAwareConversions();

		/// <summary>
		/// Object constructor
		/// </summary>
		public GenericEventMessageObject()
		{
		}

		/// <summary>
		/// Object constructor
		/// </summary>
		/// <param name="eventtype">integer, event type</param>
		public GenericEventMessageObject(int eventtype)
		{
			EventType = eventtype;
		}

	    /// <summary>
		/// Object constructor
		/// </summary>
		/// <param name="eventtype">integer, event type</param>
		/// <param name="dllid">string, DLL id</param>
		public GenericEventMessageObject(int eventtype, string dllid)
		{
			EventType = eventtype;
			DLLID = dllid;
		}

		/// <summary>
		/// String property, DLL id
		/// </summary>
		public string DLLID
		{
			get
			{
				return prvDLLID;
			}
			set
			{
				prvDLLID = value;
				if (prvDLLID == null)
				{
					prvDLLID = "";
				}
				prvDLLID = prvDLLID.Trim();
			}
		}

		/// <summary>
		/// String property, Session id
		/// </summary>
		public string SessionID
		{
			get
			{
				return prvSessionID;
			}
			set
			{
				prvSessionID = value;
				if (prvSessionID == null)
				{
					prvSessionID = "";
				}
				prvSessionID = prvSessionID.Trim();
			}
		}

		/// <summary>
		/// Integer property, event type
		/// </summary>
		public int EventType
		{
			get
			{
				return prvEventType;
			}
			set
			{
				prvEventType = value;
			}
		}

		/// <summary>
		/// Function to update this event from the XML, returns a boolean value
		/// </summary>
		/// <param name="xml">String value to parse</param>
		/// <param name="errordesc">String value passed by reference. Contains error message</param>
		/// <returns>Returns true for success, false for failure</returns>
		public bool UpdateEventFromXml(string xml, ref string errordesc)
		{
			// Init
			bool returnvalue = false;
			XmlDocument xmldoc;

			// Clear the error description
			XMLFieldConversions.ClearXMLErrorDescription();

			// Populate and parse the XML
			try
			{
				xmldoc = new XmlDocument();
				xmldoc.XmlResolver = null;
				xmldoc.LoadXml(xml);
			}
			catch (Exception ex)
			{
				XMLFieldConversions.SetXMLErrorDescription("XML Parsing Error: " + ex.Message);
				errordesc = XMLFieldConversions.GetXMLErrorDescription();
				return false;
			}

			// Process the XML
			XmlNode root = xmldoc.DocumentElement;
			if (root == null)
			{
				XMLFieldConversions.SetXMLErrorDescription("No root node specified");
				return false;
			}
			if (root.Name != GetType().Name)
			{
				XMLFieldConversions.SetXMLErrorDescription("Invalid root node (" + root.Name + ") defined for " + GetType().Name);
				errordesc = XMLFieldConversions.GetXMLErrorDescription();
				return false;
			}
			if (root.ChildNodes == null)
			{
				return true;
			}
			if (root.ChildNodes.Count < 1)
			{
				return true;
			}
			var treenode = root.ChildNodes[0];
			if (treenode == null)
			{
				XMLFieldConversions.SetXMLErrorDescription("Null node defined for event message properties");
				return false;
			}
			// call the derived class function
			returnvalue = UpdateDetailsFromXML(treenode);
			errordesc = XMLFieldConversions.GetXMLErrorDescription();
			return returnvalue;
		}

		/// <summary>
		/// Function to get this event as an XML object
		/// </summary>
		/// <returns>String value, XML representation of this event</returns>
		public string GetEventXml()
		{
			// Init
			string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";
			xml += "\r\n";

			// Build the message
			xml = xml + XMLFormatHelper.GetIndent() + "<";
			xml += GetType().Name;
			xml += ">";
			xml += "\r\n";
			XMLFormatHelper.IncreaseIndent();
			xml += GetEventDetailsXML();
			XMLFormatHelper.DecreaseIndent();
			xml = xml + XMLFormatHelper.GetIndent() + "</";
			xml += GetType().Name;
			xml += ">";
			xml += "\r\n";
			return xml;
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
	}
}
