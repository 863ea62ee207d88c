namespace VelriTra
{
    public class ASEPlc_BodyReadyForMeasure : GenericEventMessageObject
    {
        public ASEPlc_BodyReadyForMeasure() : base(514) {}
    }
}
