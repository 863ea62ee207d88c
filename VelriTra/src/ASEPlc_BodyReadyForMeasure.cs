/*
 * Detail-free event message identified only by its ASEPlc_BodyReadyForMeasure type.
 */
namespace VelriTra
{
    public class ASEPlc_BodyReadyForMeasure : GenericEventMessageObject
    {
        public ASEPlc_BodyReadyForMeasure() : base(GenericEventMessageType.ASEPlc_BodyReadyForMeasure) {}
    }
}
