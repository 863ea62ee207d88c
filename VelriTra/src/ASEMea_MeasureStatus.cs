/*
 * Carries a transaction ID and a collection of measurement status entries, and writes both to XML
 * fragments and reads them back via XMLFieldConversions. The setters keep both properties
 * non-null, which the reader relies on when it calls GetType() on the current values.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace VelriTra
{
	/// <summary>
	/// An event sent by the measurement server to its clients which tells
	/// them which status of resources in the In-Line Measurement Server
	/// </summary>
	public class ASEMea_MeasureStatus : GenericEventMessageObject
	{
		private ASEMeasurementStatusEntryCollection prvStatusList = new ASEMeasurementStatusEntryCollection();
		private string prvTransactionID = "";

		#region Object Lifetime
		public ASEMea_MeasureStatus()
			: base( GenericEventMessageType.ASEMea_MeasureStatus )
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
		/// List of machine statuses
		/// </summary>
		public ASEMeasurementStatusEntryCollection StatusList
		{
			get
			{
				return prvStatusList;
			}
			set
			{
				prvStatusList = value;
				// Replacing null with a new empty collection lets callers and the XML code use
				// StatusList without a null check.
				if( prvStatusList == null )
					prvStatusList = new ASEMeasurementStatusEntryCollection();
			}
		}
		#endregion

		#region XML Management
		protected override string GetEventDetailsXML()
		{
			string xml = "";

			xml += XMLFieldConversions.ConvertToXML( "TransactionID", TransactionID );
			xml += XMLFieldConversions.ConvertToXML( "StatusList", (object) StatusList );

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
				if( XMLFieldConversions.IsCorrectNode( "StatusList", node ) )
				{
					// The whole collection is replaced by the converted one, not merged.
					// StatusList.GetType() supplies the runtime type of the collection currently
					// held, so if a subclass instance is held, that subclass type is the one
					// requested.
					StatusList = (ASEMeasurementStatusEntryCollection) XMLFieldConversions.ConvertFromXML( node, StatusList.GetType(), ref hadconversionerrors );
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
