/*
 * Detail-free event message identified only by its ASEPlc_GetTeachList type.
 */
namespace VelriTra
{
    public class ASEPlc_GetTeachList : GenericEventMessageObject
    {
        public ASEPlc_GetTeachList() : base(GenericEventMessageType.ASEPlc_GetTeachList) {}
    }
}
