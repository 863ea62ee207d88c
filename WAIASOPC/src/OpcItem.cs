/*
 * Wraps one browse element from the OPC DA client library as a node in a browse tree and as a
 * value holder that data-change callbacks update. Most read properties look up a requested item
 * property by PropertyID in the element's property list, and return an empty string or a default
 * when it is absent. The value, quality and timestamp setters are internal, so only code in this
 * assembly writes them. Writing a value sets the dirty flag, and reading m_Value or calling
 * IsDirty(true) clears it. AddChild attaches only branches that have children or leaves that carry
 * a value property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Kepware.ClientAce.OpcDaClient;

namespace WAIASOPC
{
    public class OPCItem
    {
       //Support classes and enums
        public enum OPC_Quality { UNKNOWN, BAD, GOOD, UNCERTAIN };

        //Constants
        internal static int OPC_ITEM_DEFAULT_UPDATE_RATE = 1000;

        //private members
        private bool m_track = false;
        private int m_updateRate = 0;
        /// <summary>
        /// The name, server item name, children flag and property list all come from this element.
        /// </summary>
        private BrowseElement be;
        /// <summary>
        /// AddChild fills this list, and OPCServer.Disconnect clears it on the root item.
        /// </summary>
        public List<OPCItem> childrenList = new List<OPCItem>();
        private bool m_isDirty = false;
        /// <summary>
        /// This holds the quality from the last data-change callback. Once it is set, m_QualityStr
        /// uses it instead of the property, but m_Quality does not.
        /// </summary>
        private QualityID m_kepQuality = null;
        /// <summary>
        /// MinValue means no callback timestamp has arrived yet, so m_TimeStamp falls back to the
        /// browsed property.
        /// </summary>
        private DateTime m_timeStamp = DateTime.MinValue;

        internal OPCItem(BrowseElement elem)
        {
            be = elem;
            m_updateRate = OPC_ITEM_DEFAULT_UPDATE_RATE;
        }

        public override String ToString()
        {
            return this.m_Name;
        }

        internal void SetValue(String value)
        {
            // If the element was browsed without a value property, the write is dropped and the
            // dirty flag is left unchanged.
            if (null != this.getProperty(PropertyID.OPC_VALUE))
            {
                m_isDirty = true;
                this.getProperty(PropertyID.OPC_VALUE).Value = value;
            }
        }

        //Public access properties
        public String m_Name { get { return be.Name; } }
        public String m_ServerItemName { get { return be.ItemName; } }
        public String m_Description { get { return (this.getProperty(PropertyID.OPC_ITEM_DESCRIPTION) == null) ? "" : this.getProperty(PropertyID.OPC_ITEM_DESCRIPTION).Value.ToString(); } }
        public Boolean m_HasChildren { get { return be.HasChildren; } }
        public Boolean m_IsItem { get { return be.IsItem; } }
        /// <summary>
        /// Reading this getter clears the dirty flag, so any reader consumes the pending change.
        /// </summary>
        public String m_Value { get { m_isDirty = false; return (this.getProperty(PropertyID.OPC_VALUE) == null) ? "" : this.getProperty(PropertyID.OPC_VALUE).Value.ToString(); } }
        /// <summary>
        /// Returns the callback timestamp once one is set, otherwise the browsed timestamp
        /// property, otherwise an empty string. The setter uses DateTime.Parse, so a string it
        /// cannot parse throws.
        /// </summary>
        public String m_TimeStamp { get { return (this.m_timeStamp == DateTime.MinValue) ? ((this.getProperty(PropertyID.OPC_TIMESTAMP) == null) ? "" : this.getProperty(PropertyID.OPC_TIMESTAMP).Value.ToString()) : m_timeStamp.ToString(); } internal set { m_timeStamp = DateTime.Parse(value); } }
        public OPC_Quality m_Quality
        {
            get
            {
                // Any code that matches none of the three constants is reported as BAD, never as
                // UNKNOWN.
                OPC_Quality retVal = OPC_Quality.BAD;

                // A missing quality property counts as uncertain. Otherwise the property value is
                // parsed as an int, and a non-numeric string throws.
                QualityID qual = new QualityID((this.getProperty(PropertyID.OPC_QUALITY) == null) ? QualityID.OPC_QUALITY_UNCERTAIN.GetHashCode() : Int32.Parse(this.getProperty(PropertyID.OPC_QUALITY).Value.ToString()));

                if (qual.GetHashCode() == QualityID.OPC_QUALITY_BAD.GetHashCode())
                {
                    retVal = OPC_Quality.BAD;
                }
                else if (qual.GetHashCode() == QualityID.OPC_QUALITY_GOOD.GetHashCode())
                {
                    retVal = OPC_Quality.GOOD;
                }
                else if (qual.GetHashCode() == QualityID.OPC_QUALITY_UNCERTAIN.GetHashCode())
                {
                    retVal = OPC_Quality.UNCERTAIN;
                }

                return retVal;

            }
            internal set
            {
                // The setter does nothing when there is no quality property. The UNKNOWN value
                // writes -1.
                if (null != this.getProperty(PropertyID.OPC_QUALITY))
                    this.getProperty(PropertyID.OPC_QUALITY).Value = (value == OPC_Quality.GOOD) ? QualityID.OPC_QUALITY_GOOD.GetHashCode() : (value == OPC_Quality.UNCERTAIN) ? QualityID.OPC_QUALITY_UNCERTAIN.GetHashCode() : (value == OPC_Quality.BAD) ? QualityID.OPC_QUALITY_BAD.GetHashCode() : -1;
            }
        }
        public String m_QualityStr
        {
            get
            {
                ItemProperty ip = getProperty(PropertyID.OPC_QUALITY);
                QualityID qual;
                String value = (ip == null) ? "" : ip.Value.ToString();
                // This is returned for any quality that equals none of the three constants.
                String retVal = "UNKNOWN";

                // The callback quality wins when present. Otherwise a QualityID is built from the
                // hash code of the property's Value object, not from a parsed string as in
                // m_Quality.
                if (m_kepQuality == null)
                    qual = new QualityID((this.getProperty(PropertyID.OPC_QUALITY) == null) ? QualityID.OPC_QUALITY_UNCERTAIN.GetHashCode() : this.getProperty(PropertyID.OPC_QUALITY).Value.GetHashCode());
                else
                    qual = m_kepQuality;

                if (qual == QualityID.OPC_QUALITY_BAD)
                {
                    retVal = "BAD";
                }
                else if (qual == QualityID.OPC_QUALITY_GOOD)
                {
                    retVal = "GOOD";
                }
                else if (qual == QualityID.OPC_QUALITY_UNCERTAIN)
                {
                    retVal = "UNCERTAIN";
                }

                return retVal;
            }
        }
        /// <summary>
        /// The data type property is matched against the .NET name column. For example,
        /// "System.Int32" becomes LONG, which gives "Long". A missing or unmatched type gives
        /// "UNKNOWN".
        /// </summary>
        public String m_Type { get { OPCItemType iType = new OPCItemType((this.getProperty(PropertyID.OPC_DATATYPE) == null) ? OPCItemType.OPCType.UNKNOWN : new OPCItemType(this.getProperty(PropertyID.OPC_DATATYPE).Value.ToString(), true).m_Type); return iType.m_TypeAsString; } }
        public OPCItemType m_OPCItemType { get { OPCItemType iType = new OPCItemType((this.getProperty(PropertyID.OPC_DATATYPE) == null) ? OPCItemType.OPCType.UNKNOWN : new OPCItemType(this.getProperty(PropertyID.OPC_DATATYPE).Value.ToString(), true).m_Type); return iType; } }

        /// <summary>
        /// Realtime Memory Track - When true SDK asynchronous reads are on and makes local_value updated
        /// </summary>
        public Boolean m_Track
        {
            get { return m_track; }
            set { m_track = value; }
        }
        /// <summary>
        /// Realtime Memory Update Interval - Rate at which value is sent
        /// </summary>
        public int m_UpdateRate
        {
            get { return m_updateRate; }
            set { m_updateRate = value; }
        }
        public Boolean m_IsDirty { get { return m_isDirty; } internal set { m_isDirty = value; } }
        /// <summary>
        /// Returns the flag as it was before the call, and clears it only when reset is true.
        /// </summary>
        public Boolean IsDirty(Boolean reset)
        {
            Boolean dirty = m_IsDirty;
            if (dirty && reset)
                m_IsDirty = false;
            return dirty;
        }
        /// <summary>
        /// Whichever branch runs, the passed QualityID is the one stored.
        /// </summary>
        internal QualityID m_KepQuality { set { if (m_kepQuality == null) m_kepQuality = new QualityID(value.Quality); m_kepQuality = value; } }

        internal Boolean AddChild(ref OPCItem child)
        {
            Boolean retVal = false;
           
            // Browse recurses before calling AddChild, so a child branch's list is already filled
            // at this point and empty branches are rejected. A leaf is kept only if its requested
            // properties include OPC_VALUE.
            if ((child.be.HasChildren && (child.childrenList.Count()) > 0) ||
                (null != child.be.ItemProperties.RequestedItemProperties.Find(i => i.PropertyID == (int)PropertyID.OPC_VALUE)))
            {
                childrenList.Add(child);
                retVal = true;
            }

            return retVal;
        }

        //Utility functions
        private ItemProperty getProperty(PropertyID pid)
        {
            // Matches the int PropertyID against the enum's hash code, which for an int-backed
            // enum equals its numeric value.
            return be.ItemProperties.RequestedItemProperties.Find(i => i.PropertyID == pid.GetHashCode());
        }
    }
}
