using System;
using System.Xml;
using System.Xml.Serialization;

namespace VelriTra
{
	/// <summary>
	/// This event notifies the module to ready itself for a measure. This is sent by the bundle proc
	/// synchronically on bundle startup to make sure the in-line measurement module and associated
	/// hardware is setup for the specific bundle.
	/// </summary>
	public class ASECsp_InitMeasurementUnit : GenericEventMessageObject
	{
		private string prvTransactionID = "";

		#region Object Lifetime
		public ASECsp_InitMeasurementUnit()
			: base( GenericEventMessageType.ASECsp_InitMeasurementUnit )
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
		#endregion

		#region XML Management
		protected override string GetEventDetailsXML()
		{
			string xml = "";

			xml += XMLFieldConversions.ConvertToXML( "TransactionID", TransactionID );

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
				node = node.NextSibling;
			}
			return true;
		}
		#endregion

	}
}
