/*
 * Event message with no details beyond its ASEPlc_BodyMovingOutOfCell type.
 */
namespace VelriTra
{
    public class ASEPlc_BodyMovingOutOfCell : GenericEventMessageObject
    {
        public ASEPlc_BodyMovingOutOfCell() : base(GenericEventMessageType.ASEPlc_BodyMovingOutOfCell) {}
    }
}
