using System;

namespace VelriTra
{
    // Class to represent the event message
    // This event requests the available bundle setups
    public class ASECsp_GetAvailableBundleSetups : GenericEventMessageObject
    {
        // Object constructor
        public ASECsp_GetAvailableBundleSetups()
            : base(GenericEventMessageType.ASECsp_GetAvailableBundleSetups)
        {
        }
    }
}
