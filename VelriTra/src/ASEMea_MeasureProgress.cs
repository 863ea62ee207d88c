using System;
using System.Xml;
using System.Xml.Serialization;

namespace VelriTra
{
	/// <summary>
	/// An event sent by the measurement server to its clients which tells
	/// them the progress of the measurement.I.E. which tile # has been measured
	/// </summary>
	public class ASEMea_MeasureProgress : GenericEventMessageObject
	{
		private int prvAcquisitionTile = 0;
		private int prvAcquisitionTotal = 0;
		private int prvCalculatePoints = 0;
		private int prvCalculatePointsTotal = 0;
		private int prvEstimatedTime = 0;
		private int prvElapsedTime = 0;
		private string prvSerialNumber = "";
		private string prvTransactionID = "";

		#region Object Lifetime
		public ASEMea_MeasureProgress()
			: base( GenericEventMessageType.ASEMea_MeasureProgress )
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

		/// <summary>
		/// the tile number being acquired in the first phase of calculations
		/// </summary>
		public int AcquisitionTile
		{
			get
			{
				return prvAcquisitionTile;
			}
			set
			{
				prvAcquisitionTile = value;
			}
		}
		/// <summary>
		/// the number of tiles required by the acquisition phase of calculations
		/// </summary>
		public int AcquisitionTotal
		{
			get
			{
				return prvAcquisitionTotal;
			}
			set
			{
				prvAcquisitionTotal = value;
			}
		}
		/// <summary>
		/// the number of points calculated in the second phase of calculations
		/// </summary>
		public int CalculatePoints
		{
			get
			{
				return prvCalculatePoints;
			}
			set
			{
				prvCalculatePoints = value;
			}
		}
		/// <summary>
		/// the total number of points which need to be calculated in the 2nd phase of
		/// calculations
		/// </summary>
		public int CalculatePointsTotal
		{
			get
			{
				return prvCalculatePointsTotal;
			}
			set
			{
				prvCalculatePointsTotal = value;
			}
		}
		/// <summary>
		/// the estimated completion in s
		/// </summary>
		public int EstimatedTime
		{
			get
			{
				return prvEstimatedTime;
			}
			set
			{
				prvEstimatedTime = value;
			}
		}
		/// <summary>
		/// how long it has been measuring in s
		/// </summary>
		public int ElapsedTime
		{
			get
			{
				return prvElapsedTime;
			}
			set
			{
				prvElapsedTime = value;
			}
		}
		#endregion

		#region XML Management
		protected override string GetEventDetailsXML()
		{
			string xml = "";

			xml += XMLFieldConversions.ConvertToXML( "TransactionID", TransactionID );
			xml += XMLFieldConversions.ConvertToXML( "SerialNumber", SerialNumber );
			xml += XMLFieldConversions.ConvertToXML( "AcquisitionTile", AcquisitionTile );
			xml += XMLFieldConversions.ConvertToXML( "AcquisitionTotal", AcquisitionTotal );
			xml += XMLFieldConversions.ConvertToXML( "CalculatePoints", CalculatePoints );
			xml += XMLFieldConversions.ConvertToXML( "CalculatePointsTotal", CalculatePointsTotal );
			xml += XMLFieldConversions.ConvertToXML( "EstimatedTime", EstimatedTime );
			xml += XMLFieldConversions.ConvertToXML( "ElapsedTime", ElapsedTime );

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
				if( XMLFieldConversions.IsCorrectNode( "AcquisitionTile", node ) )
				{
					AcquisitionTile = (int) XMLFieldConversions.ConvertFromXML( node, AcquisitionTile.GetType(), ref hadconversionerrors );
					if( hadconversionerrors )
						return false;
				}
				if( XMLFieldConversions.IsCorrectNode( "AcquisitionTotal", node ) )
				{
					AcquisitionTotal = (int) XMLFieldConversions.ConvertFromXML( node, AcquisitionTotal.GetType(), ref hadconversionerrors );
					if( hadconversionerrors )
						return false;
				}
				if( XMLFieldConversions.IsCorrectNode( "CalculatePoints", node ) )
				{
					CalculatePoints = (int) XMLFieldConversions.ConvertFromXML( node, CalculatePoints.GetType(), ref hadconversionerrors );
					if( hadconversionerrors )
						return false;
				}
				if( XMLFieldConversions.IsCorrectNode( "CalculatePointsTotal", node ) )
				{
					CalculatePointsTotal = (int) XMLFieldConversions.ConvertFromXML( node, CalculatePointsTotal.GetType(), ref hadconversionerrors );
					if( hadconversionerrors )
						return false;
				}
				if( XMLFieldConversions.IsCorrectNode( "EstimatedTime", node ) )
				{
					EstimatedTime = (int) XMLFieldConversions.ConvertFromXML( node, EstimatedTime.GetType(), ref hadconversionerrors );
					if( hadconversionerrors )
						return false;
				}
				if( XMLFieldConversions.IsCorrectNode( "ElapsedTime", node ) )
				{
					ElapsedTime = (int) XMLFieldConversions.ConvertFromXML( node, ElapsedTime.GetType(), ref hadconversionerrors );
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
