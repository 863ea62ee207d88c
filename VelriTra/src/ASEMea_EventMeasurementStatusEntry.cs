using System;
using System.Xml;
using System.Xml.Serialization;

namespace VelriTra
{
	/// <summary>
	/// This is an entry class which holds the machine, the initialization status and
	/// id of the setup the machine belongs to
	/// </summary>
	public class ASEMeasurementStatusEntry : XMLAwareEventObject
	{
		#region Member variables
		private int prvRobotStatus = 0;
		private int prvWLSSensor = 0;
		private int prvWLSController = 0;
		#endregion

		#region Object Lifetime
		public ASEMeasurementStatusEntry()
		{
		}

		/// <summary>
		/// Status of the robot at the time of the status
		/// </summary>
		public int RobotStatus
		{
			get
			{
				return prvRobotStatus;
			}
			set
			{
				prvRobotStatus = value;
			}
		}
		/// <summary>
		/// status of the wls sensor at the time of the status
		/// </summary>
		public int WLSSensor
		{
			get
			{
				return prvWLSSensor;
			}
			set
			{
				prvWLSSensor = value;
			}
		}
		/// <summary>
		/// status of the wls controller at the time of the status
		/// </summary>
		public int WLSController
		{
			get
			{
				return prvWLSController;
			}
			set
			{
				prvWLSController = value;
			}
		}
		#endregion

		#region XML Management
		protected override string GetEventDetailsXML()
		{
			string xml = "";

			xml += XMLFieldConversions.ConvertToXML( "RobotStatus", RobotStatus );
			xml += XMLFieldConversions.ConvertToXML( "WLSSensor", WLSSensor );
			xml += XMLFieldConversions.ConvertToXML( "WLSController", WLSController );

			return xml;
		}

		protected override bool UpdateDetailsFromXML( XmlNode node )
		{
			bool hadconversionerrors = false;
			while( node != null )
			{
				if( XMLFieldConversions.IsCorrectNode( "RobotStatus", node ) )
				{
					RobotStatus = (int) XMLFieldConversions.ConvertFromXML( node, RobotStatus.GetType(), ref hadconversionerrors );
					if( hadconversionerrors )
						return false;
				}
				if( XMLFieldConversions.IsCorrectNode( "WLSSensor", node ) )
				{
					WLSSensor = (int) XMLFieldConversions.ConvertFromXML( node, WLSSensor.GetType(), ref hadconversionerrors );
					if( hadconversionerrors )
						return false;
				}
				if( XMLFieldConversions.IsCorrectNode( "WLSController", node ) )
				{
					WLSController = (int) XMLFieldConversions.ConvertFromXML( node, WLSController.GetType(), ref hadconversionerrors );
					if( hadconversionerrors )
						return false;
				}
				node = node.NextSibling;
			}
			return true;
		}
		#endregion

	}

	/// <summary>
	/// Collection class containing all machine status of a unit
	/// </summary>
	public class ASEMeasurementStatusEntryCollection : XMLAwareEventCollection<ASEMeasurementStatusEntry>
	{
		public ASEMeasurementStatusEntryCollection()
		{
		}
	}
}
