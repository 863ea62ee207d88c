using System;
using System.Xml;
using System.Xml.Serialization;

namespace VelriTra
{
	/// <summary>
	/// An event sent from a component to alert the measurement modules of
	/// a condition that needs to be submitted by use of a calibration program
	/// </summary>
	public class ASEMea_CalibrationProgramRequest : GenericEventMessageObject
	{
		private string prvCalibrationName = "";
		private int prvStage = 0;
		private CalibrationProgramRequestSeverity prvSeverity = CalibrationProgramRequestSeverity.Optional;
		private string prvTransactionID = "";
		private string prvSerialNumber = "";

		#region Object Lifetime
		public ASEMea_CalibrationProgramRequest()
			: base( GenericEventMessageType.ASEMea_CalibrationProgramRequest )
		{
		}

		public ASEMea_CalibrationProgramRequest( string calibrationname )
			: base( GenericEventMessageType.ASEMea_CalibrationProgramRequest )
		{
			CalibrationName = calibrationname;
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
		/// name of the unit requesting the calibration
		/// </summary>
		public string CalibrationName
		{
			get
			{
				return prvCalibrationName;
			}
			set
			{
				prvCalibrationName = value;
				if( prvCalibrationName == null )
					prvCalibrationName = "";
				prvCalibrationName = prvCalibrationName.Trim();
			}
		}

		/// <summary>
		/// the calibration that needs to be processed to keep the machines running
		/// </summary>
		public int Stage
		{
			get
			{
				return prvStage;
			}
			set
			{
				prvStage = value;
			}
		}

		/// <summary>
		/// The sevierty of the calibration request
		/// </summary>
		public CalibrationProgramRequestSeverity Severity
		{
			get
			{
				return prvSeverity;
			}
			set
			{
				prvSeverity = value;
			}
		}

		/// <summary>
		/// the serial number of the part associated with the request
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
			}
		}
		#endregion

		#region XML Management
		protected override string GetEventDetailsXML()
		{
			string xml = "";

			xml += XMLFieldConversions.ConvertToXML( "TransactionID", TransactionID );
			xml += XMLFieldConversions.ConvertToXML( "SerialNumber", SerialNumber );
			xml += XMLFieldConversions.ConvertToXML( "CalibrationName", CalibrationName );
			xml += XMLFieldConversions.ConvertToXML( "Stage", Stage );
			xml += XMLFieldConversions.ConvertToXML( "Severity", Severity );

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
				if( XMLFieldConversions.IsCorrectNode( "CalibrationName", node ) )
				{
					CalibrationName = (string) XMLFieldConversions.ConvertFromXML( node, CalibrationName.GetType(), ref hadconversionerrors );
					if( hadconversionerrors )
						return false;
				}
				if( XMLFieldConversions.IsCorrectNode( "Stage", node ) )
				{
					Stage = (int) XMLFieldConversions.ConvertFromXML( node, Stage.GetType(), ref hadconversionerrors );
					if( hadconversionerrors )
						return false;
				}
				if( XMLFieldConversions.IsCorrectNode( "Severity", node ) )
				{
					Severity = (CalibrationProgramRequestSeverity) XMLFieldConversions.ConvertFromXML( node, Severity.GetType(), ref hadconversionerrors );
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
