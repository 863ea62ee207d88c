/*
 * Notification channels; UNDEFINED is 0, so it is the default value.
 */
namespace VelriTra
{
    public enum NotificationType
    {
        UNDEFINED = 0,
        NOTIFY_USER = 1,
        NOTIFY_PLC = 2,
        NOTIFY_EMAIL = 3,
        NOTIFY_SMS = 4,
    }
}
