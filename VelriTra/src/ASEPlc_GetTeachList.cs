namespace VelriTra
{
    public class ASEPlc_GetTeachList : GenericEventMessageObject
    {
        public ASEPlc_GetTeachList() : base(516) {}
    }
}
