using System;
using System.Xml;
using System.Xml.Serialization;

namespace VelriTra
{
	/// <summary>
	/// Event that the measurement modules 'system' sends to the clients to indicate
	/// the end of the robot move and the start of the measurement process.
	/// </summary>
	public class ASEMea_RobotMeasureComplete : GenericEventMessageObject
	{
		private string prvSerialNumber = "";
		private string prvTransactionID = "";

		#region Object Lifetime
		public ASEMea_RobotMeasureComplete()
			: base( GenericEventMessageType.ASEMea_RobotMeasureComplete )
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
		/// the serial number of the unit currently being measured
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
