/*
 * Error severities; the numeric values rise with severity, from Informative at 0 to Critical at 3.
 */
namespace VelriTra
{
    public enum GenericEventMessageErrorMessageSeverityType
    {
        Informative = 0,
        Minor = 1,
        Severe = 2,
        Critical = 3,
    }
}
