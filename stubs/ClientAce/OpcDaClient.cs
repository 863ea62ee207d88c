// Stand-in for the data types of the ClientAce OpcDaClient namespace, with only the members that
// the WAIASOPC wrapper uses.
using System;
using System.Collections.Generic;

namespace Kepware.ClientAce.OpcDaClient
{
    public enum ServerState
    {
        DISCONNECTED,
        CONNECTED,
    }

    /// <summary>
    /// ClientAce's ReturnCode has more values than these two.
    /// </summary>
    public enum ReturnCode
    {
        SUCCEEDED,
        ITEMERROR,
    }

    /// <summary>
    /// ClientAce's BrowseFilter can also restrict a browse to branches or to items; only ALL exists
    /// here.
    /// </summary>
    public enum BrowseFilter
    {
        ALL,
    }

    /// <summary>
    /// OPC DA item property ids.
    /// </summary>
    public enum PropertyID
    {
        OPC_DATATYPE = 1,
        OPC_VALUE = 2,
        OPC_QUALITY = 3,
        OPC_TIMESTAMP = 4,
        OPC_ITEM_DESCRIPTION = 101,
    }

    public class ConnectInfo
    {
        public string LocalId { get; set; }
        public int KeepAliveTime { get; set; }
        public bool RetryAfterConnectionError { get; set; }
        public bool RetryInitialConnection { get; set; }
    }

    public class ItemProperty
    {
        public int PropertyID { get; set; }
        public object Value { get; set; }
    }

    public class ItemProperties
    {
        public List<ItemProperty> RequestedItemProperties { get; } = new List<ItemProperty>();
    }

    public class BrowseElement
    {
        public string Name { get; set; }
        public string ItemName { get; set; }
        public bool HasChildren { get; set; }
        public bool IsItem { get; set; }
        public ItemProperties ItemProperties { get; } = new ItemProperties();
    }

    public class ItemIdentifier
    {
        public string ItemName { get; set; }
        public object ClientHandle { get; set; }
    }

    public class ItemValue
    {
        public object Value { get; set; }
    }

    public class ResultID
    {
        public bool Succeeded { get; set; }
    }

    public class ItemValueCallback
    {
        public object ClientHandle { get; set; }
        public object Value { get; set; }
        public QualityID Quality { get; set; }
        public DateTime TimeStamp { get; set; }
        public ResultID ResultID { get; set; }
    }

    /// <summary>
    /// OPC quality code; two qualities are equal, and hash alike, by their code.
    /// </summary>
    public class QualityID
    {
        public static readonly QualityID OPC_QUALITY_BAD = new QualityID(0);
        public static readonly QualityID OPC_QUALITY_UNCERTAIN = new QualityID(64);
        public static readonly QualityID OPC_QUALITY_GOOD = new QualityID(192);

        public QualityID(int quality)
        {
            Quality = quality;
        }

        public int Quality { get; }

        public static bool operator ==(QualityID a, QualityID b)
        {
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
                return ReferenceEquals(a, b);
            return a.Quality == b.Quality;
        }

        public static bool operator !=(QualityID a, QualityID b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return this == obj as QualityID;
        }

        public override int GetHashCode()
        {
            return Quality;
        }
    }
}
