/*
 * Marks a calibration program request as either required or optional.
 */
namespace VelriTra
{
    public enum CalibrationProgramRequestSeverity
    {
        Mandatory = 0,
        Optional = 1
    }
}
