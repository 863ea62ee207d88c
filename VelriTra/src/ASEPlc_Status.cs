/*
 * Binds ASBasePortSettingsEvent to the ASEPlc_Status type, forwarding an IO name, data type and
 * value when these are given.
 */
namespace VelriTra
{
    public class ASEPlc_Status : ASBasePortSettingsEvent
    {
        public ASEPlc_Status() : base(GenericEventMessageType.ASEPlc_Status) {}
        public ASEPlc_Status(string ioname, ASDataType.DataType valuetype, string value) : base(GenericEventMessageType.ASEPlc_Status, ioname, valuetype, value) { }
    }
}
