namespace VelriTra
{
    public class ASEPlc_Status : ASBasePortSettingsEvent
    {
        public ASEPlc_Status() : base(512) {}
        public ASEPlc_Status(string ioname, ASDataType.DataType valuetype, string value) : base(512, ioname, valuetype, value) { }
    }
}
