/*
 * Lists component states; _First and _Last alias Alive and ClearingErrors, bounding the values 0
 * to 7.
 */
namespace VelriTra
{
    public enum ASESys_ComponentStateType
    {
        _First = 0,
        Alive = 0,
        Initialized = 1,
        Error = 2,
        ReadyToMeasure = 3,
        Preparing = 4,
        Measuring = 5,
        Stopping = 6,
        ClearingErrors = 7,
        _Last = 7,
    }
}
