/*
 * Carries the identifiers for a part about to be measured (transaction, part, serial number and
 * bundle setup name) plus the SetupID inherited from ASEBaseSetupToExecuteNext, and converts them
 * to and from XML fragments. Both XML overrides replace the base class versions without calling
 * them, so SetupID is written and read here explicitly. The setters turn null into empty strings.
 * SerialNumber and BundleSetupName are also trimmed, but TransactionID and PartId are not.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace VelriTra
{
	/// <summary>
	/// This event notifies the module that a new part is coming down the line to be
	/// measured and which setup should be displayed on the GUI
	/// </summary>
	public class ASECsp_PrepareToMeasure : ASEBaseSetupToExecuteNext
	{
		private string prvPartId = "";
		private string prvSerialNumber = "";
		private string prvBundleSetupName = "";
		private string prvTransactionID = "";

		#region Object Lifetime
		public ASECsp_PrepareToMeasure() : base( GenericEventMessageType.ASECsp_PrepareToMeasure )
		{
		}
		/// <summary>
		/// Passes the setup ID to the base, whose SetupID setter trims it; the parameterless
		/// constructor leaves SetupID empty.
		/// </summary>
		public ASECsp_PrepareToMeasure( string setupid )
			: base( GenericEventMessageType.ASECsp_PrepareToMeasure, setupid )
		{
		}

		/// <summary>
		/// Identifier used to track bundles through the process
		/// </summary>
		public string TransactionID
		{
			get
			{
				return prvTransactionID;
			}
			set
			{
				prvTransactionID = value;
				if( prvTransactionID == null )
					prvTransactionID = "";
			}
		}

		/// <summary>
		/// name of the part currently in the system
		/// </summary>
		public string PartId
		{
			get
			{
				return prvPartId;
			}
			set
			{
				prvPartId = value;
				if( prvPartId == null )
					prvPartId = "";
			}
		}

		/// <summary>
		/// serial number of the part/device currently in the system
		/// </summary>
		public string SerialNumber
		{
			get
			{
				return prvSerialNumber;
			}
			set
			{
				prvSerialNumber = value;
				if( prvSerialNumber == null )
					prvSerialNumber = "";
				// Trimming means "  SN42 " is stored, and later written, as "SN42".
				prvSerialNumber = prvSerialNumber.Trim();
			}
		}

		/// <summary>
		/// Name of the bundle setup currently being executed
		/// </summary>
		public string BundleSetupName
		{
			get
			{
				return prvBundleSetupName;
			}
			set
			{
				prvBundleSetupName = value;
				if( prvBundleSetupName == null )
					prvBundleSetupName = "";
				prvBundleSetupName = prvBundleSetupName.Trim();
			}
		}
		#endregion

		#region XML Management
		protected override string GetEventDetailsXML()
		{
			string xml = "";

			xml += XMLFieldConversions.ConvertToXML( "TransactionID", TransactionID );
			xml += XMLFieldConversions.ConvertToXML( "PartId", PartId );
			xml += XMLFieldConversions.ConvertToXML( "SerialNumber", SerialNumber );
			xml += XMLFieldConversions.ConvertToXML( "BundleSetupName", BundleSetupName );
			// Written here because this override takes the place of the base class's
			// GetEventDetailsXML, which would otherwise be the only code writing SetupID.
			xml += XMLFieldConversions.ConvertToXML( "SetupID", SetupID );

			return xml;
		}

		protected override bool UpdateDetailsFromXML( XmlNode node )
		{
			bool hadconversionerrors = false;
			// Each sibling is tested against every field name, so element order in the XML does
			// not matter. Fields set before a failed conversion keep their new values while the
			// method returns false. A field absent from the XML keeps its current value.
			while( node != null )
			{
				if( XMLFieldConversions.IsCorrectNode( "TransactionID", node ) )
				{
					TransactionID = (string) XMLFieldConversions.ConvertFromXML( node, TransactionID.GetType(), ref hadconversionerrors );
					if( hadconversionerrors )
						return false;
				}
				if( XMLFieldConversions.IsCorrectNode( "PartId", node ) )
				{
					PartId = (string) XMLFieldConversions.ConvertFromXML( node, PartId.GetType(), ref hadconversionerrors );
					if( hadconversionerrors )
						return false;
				}
				if( XMLFieldConversions.IsCorrectNode( "SerialNumber", node ) )
				{
					SerialNumber = (string) XMLFieldConversions.ConvertFromXML( node, SerialNumber.GetType(), ref hadconversionerrors );
					if( hadconversionerrors )
						return false;
				}
				if( XMLFieldConversions.IsCorrectNode( "BundleSetupName", node ) )
				{
					BundleSetupName = (string) XMLFieldConversions.ConvertFromXML( node, BundleSetupName.GetType(), ref hadconversionerrors );
					if( hadconversionerrors )
						return false;
				}
				if( XMLFieldConversions.IsCorrectNode( "SetupID", node ) )
				{
					SetupID = (string) XMLFieldConversions.ConvertFromXML( node, SetupID.GetType(), ref hadconversionerrors );
					if( hadconversionerrors )
						return false;
				}
				node = node.NextSibling;
			}
			return true;
		}
		#endregion

	}
}
