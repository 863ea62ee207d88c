/*
 * Holds the identifier of the setup to run next for event messages, and writes it to XML fragments
 * and reads it back through XMLFieldConversions. Every write goes through the SetupID setter, so
 * the stored value is never null and never has leading or trailing whitespace.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace VelriTra
{
	/// <summary>
	/// Class for Base events which have Setup ID
	/// </summary>
	public class ASEBaseSetupToExecuteNext : GenericEventMessageObject
	{
		private string prvSetupID = "";

		#region Object Lifetime
		public ASEBaseSetupToExecuteNext() : base( GenericEventMessageType.Unknown )
		{
		}
		public ASEBaseSetupToExecuteNext( int messageid ) : base( messageid )
		{
		}
		public ASEBaseSetupToExecuteNext( int messageid, string setupid ) : base( messageid ) { SetupID = setupid; }

		/// <summary>
		/// name of the setup to run next
		/// </summary>
		public string SetupID
		{
			get
			{
				return prvSetupID;
			}
			set
			{
				prvSetupID = value;
				// Null becomes empty so that later reads, including SetupID.GetType() during XML
				// loading, never meet a null; for example " S1 " is stored as "S1".
				if( prvSetupID == null )
					prvSetupID = "";
				prvSetupID = prvSetupID.Trim();
			}
		}
		#endregion

		#region XML Management
		protected override string GetEventDetailsXML()
		{
			string xml = "";

			xml += XMLFieldConversions.ConvertToXML( "SetupID", SetupID );

			return xml;
		}

		protected override bool UpdateDetailsFromXML( XmlNode node )
		{
			bool hadconversionerrors = false;
			// Walks the given node and its following siblings; a null node leaves SetupID
			// unchanged and returns true, and a later SetupID element overwrites an earlier one.
			while( node != null )
			{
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
