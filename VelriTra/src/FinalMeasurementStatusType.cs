/*
 * Final result of a measurement: either measured successfully or failed to measure.
 */
namespace VelriTra
{
    public enum FinalMeasurementStatusType
    {
        SuccessfullyMeasured = 0,
        FailedToMeasure = 1,
    }
}
