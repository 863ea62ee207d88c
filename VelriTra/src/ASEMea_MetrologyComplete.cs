/*
 * Reports the end of a measurement with its transaction ID, serial number, results file path and
 * final status code, and converts these to and from XML fragments. Every string setter replaces
 * null with empty, and SerialNumber and ResultsFilePath are also trimmed. Reading walks sibling
 * nodes and stops with false at the first failed conversion.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace VelriTra
{
	/// <summary>
	/// Event that the measurement modules 'system' sends to the clients to indicate
	/// the end of thier measurement process.
	/// </summary>
	public class ASEMea_MetrologyComplete : GenericEventMessageObject
	{
		private string prvResultsFilePath = "";
		private string prvSerialNumber = "";
		/// <summary>
		/// Starts as FailedToMeasure, so a newly built object loaded from XML that lacks a
		/// ResultCode element reports that status rather than a success.
		/// </summary>
		private FinalMeasurementStatusType prvResultCode = FinalMeasurementStatusType.FailedToMeasure;
		private string prvTransactionID = "";

		#region Object Lifetime
		public ASEMea_MetrologyComplete()
			: base( GenericEventMessageType.ASEMea_MetrologyComplete )
		{
		}

		public ASEMea_MetrologyComplete( string resultfilepath )
			: base( GenericEventMessageType.ASEMea_MetrologyComplete )
		{
			// Goes through the setter, so a null path becomes empty and " results.csv " is stored
			// as "results.csv".
			ResultsFilePath = resultfilepath;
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
		/// final status of the measurement
		/// </summary>
		public FinalMeasurementStatusType ResultCode
		{
			get
			{
				return prvResultCode;
			}
			set
			{
				prvResultCode = value;
			}
		}

		/// <summary>
		/// file path to where the results of the measurement are located
		/// </summary>
		public string ResultsFilePath
		{
			get
			{
				return prvResultsFilePath;
			}
			set
			{
				prvResultsFilePath = value;
				if( prvResultsFilePath == null )
					prvResultsFilePath = "";
				prvResultsFilePath = prvResultsFilePath.Trim();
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
			xml += XMLFieldConversions.ConvertToXML( "ResultsFilePath", ResultsFilePath );
			// Fields are written in this order, but UpdateDetailsFromXML tests every sibling
			// against every name, so it accepts them in any order.
			xml += XMLFieldConversions.ConvertToXML( "ResultCode", ResultCode );

			return xml;
		}

		/// <summary>
		/// Returns true for a null node and leaves all fields unchanged. On failure, fields read
		/// from earlier siblings keep their new values.
		/// </summary>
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
				if( XMLFieldConversions.IsCorrectNode( "ResultsFilePath", node ) )
				{
					ResultsFilePath = (string) XMLFieldConversions.ConvertFromXML( node, ResultsFilePath.GetType(), ref hadconversionerrors );
					if( hadconversionerrors )
						return false;
				}
				// The converted object is cast to FinalMeasurementStatusType; if the element
				// appears twice, the later one's value is the one kept.
				if( XMLFieldConversions.IsCorrectNode( "ResultCode", node ) )
				{
					ResultCode = (FinalMeasurementStatusType) XMLFieldConversions.ConvertFromXML( node, ResultCode.GetType(), ref hadconversionerrors );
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
