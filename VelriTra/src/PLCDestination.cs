/*
 * Destination of type NOTIFY_PLC that adds a PLC name, a unique name and an on flag, stored
 * without validation. Both constructors fix the notification type: one sets base.Type, the other
 * passes NOTIFY_PLC to the base constructor.
 */
using System;

namespace VelriTra
{
    // Child application notification settings - PLC
    public class PLCDestination : Destination
    {
        public PLCDestination()
        {
            base.Type = NotificationType.NOTIFY_PLC;
        }

        public PLCDestination( string name, string plcName, string uniqueName, bool on, bool isActive ) : base( name, NotificationType.NOTIFY_PLC , isActive)
        {
            // Assigned directly, so null arguments are stored as null even though the fields start
            // empty.
            _plcName = plcName;
            _uniqueName = uniqueName;
            _On = on;
        }
        
        string _plcName = string.Empty;
        public string PLCName
        {
            get { return _plcName; }
            set { _plcName = value; }
        }

        string _uniqueName = string.Empty;
        public string UniqueName
        {
            get { return _uniqueName; }
            set { _uniqueName = value; }
        }

        bool _On = false;
        public bool On
        {
            get { return _On; }
            set { _On = value; }
        }
    }
}
