using System;
using System.Xml;
using System.Xml.Serialization;

namespace VelriTra
{
	/// <summary>
	/// This is sent by the bundle proc when the robot has a part and is considered ready
	/// to begin measuring. 
	/// </summary>
	public class ASECsp_StartMeasurement : GenericEventMessageObject
	{
		private string prvSerialNumber = "";
		private string prvTransactionID = "";

		#region Object Lifetime
		public ASECsp_StartMeasurement()
			: base( GenericEventMessageType.ASECsp_StartMeasurement )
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
