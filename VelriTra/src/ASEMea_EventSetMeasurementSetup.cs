using System;
using System.Xml;
using System.Xml.Serialization;

namespace VelriTra
{
	/// <summary>
	/// Setup pair with Setup Id and Unit Name
	/// </summary>
	public class ASEUnitSetupPair : XMLAwareEventObject
	{
		#region Member Variables
		private string prvUnit = "";
		private string prvSetup = "";
		#endregion Member Variables

		#region Object Lifetime
		public ASEUnitSetupPair()
		{
		}

		/// <summary>
		/// Name of the unit (execution machine name)
		/// </summary>
		public string Unit
		{
			get
			{
				return prvUnit;
			}
			set
			{
				prvUnit = value;
				if( prvUnit == null )
					prvUnit = "";
				prvUnit = prvUnit.Trim();
			}
		}
		/// <summary>
		/// Name of the setup the measurement module should run for this
		/// Unit
		/// </summary>
		public string Setup
		{
			get
			{
				return prvSetup;
			}
			set
			{
				prvSetup = value;
				if( prvSetup == null )
					prvSetup = "";
				prvSetup = prvSetup.Trim();
			}
		}
		#endregion
		#region XML Management
		protected override string GetEventDetailsXML()
		{
			string xml = "";

			xml += XMLFieldConversions.ConvertToXML( "Unit", Unit );
			xml += XMLFieldConversions.ConvertToXML( "Setup", Setup );

			return xml;
		}

		protected override bool UpdateDetailsFromXML( XmlNode node )
		{
			bool hadconversionerrors = false;
			while( node != null )
			{
				if( XMLFieldConversions.IsCorrectNode( "Unit", node ) )
				{
					Unit = (string) XMLFieldConversions.ConvertFromXML( node, Unit.GetType(), ref hadconversionerrors );
					if( hadconversionerrors )
						return false;
				}
				if( XMLFieldConversions.IsCorrectNode( "Setup", node ) )
				{
					Setup = (string) XMLFieldConversions.ConvertFromXML( node, Setup.GetType(), ref hadconversionerrors );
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
	/// Collection class containing all Setup pairs
	/// </summary>
	public class InLineUnitSetupPairCollection : XMLAwareEventCollection<ASEUnitSetupPair>
	{
		public InLineUnitSetupPairCollection()
		{
		}
	}
}
