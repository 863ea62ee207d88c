using System;
using System.Xml;
using System.Xml.Serialization;

namespace VelriTra
{
	/// <summary>
	/// An event sent by the measurement server to its clients which tells
	/// them that it is ready to begin measuring a unit. At this point the 
	/// Measurement System will allow either "Run" or "Free Run".
	/// </summary>
	public class ASEMea_MeasurementReadyToStart : GenericEventMessageObject
	{
		private string prvSerialNumber = "";
		private string prvTransactionID = "";

		#region Object Lifetime
		public ASEMea_MeasurementReadyToStart()
			: base( GenericEventMessageType.ASEMea_MeasurementReadyToStart )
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
		/// the serial number of the unit being measured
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
				prvSerialNumber = prvSerialNumber.Trim();
			}
		}
		#endregion

		#region XML Management
		protected override string GetEventDetailsXML()
		{
			string xml = "";

			xml += XMLFieldConversions.ConvertToXML( "TransactionID", TransactionID );
			xml += XMLFieldConversions.ConvertToXML( "SerialNumber", SerialNumber );

			return xml;
		}

		protected override bool UpdateDetailsFromXML( XmlNode node )
		{
			bool hadconversionerrors = false;
			while( node != null )
			{
				if( XMLFieldConversions.IsCorrectNode( "TransactionID", node ) )
				{
					TransactionID = (string) XMLFieldConversions.ConvertFromXML( node, TransactionID.GetType(), ref hadconversionerrors );
					if( hadconversionerrors )
						return false;
				}
				if( XMLFieldConversions.IsCorrectNode( "SerialNumber", node ) )
				{
					SerialNumber = (string) XMLFieldConversions.ConvertFromXML( node, SerialNumber.GetType(), ref hadconversionerrors );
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
