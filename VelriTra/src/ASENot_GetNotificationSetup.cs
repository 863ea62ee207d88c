/*
 * Event message with no details, identified only by its ASENot_GetNotificationSetup type.
 */
namespace VelriTra
{
    public class ASENot_GetNotificationSetup : GenericEventMessageObject
    {
        public ASENot_GetNotificationSetup() : base(GenericEventMessageType.ASENot_GetNotificationSetup)
        {
        }
    }
}
