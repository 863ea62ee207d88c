/*
 * Carries a filter request, number 3, holding an array of requested event numbers.
 */
namespace VelriTra
{
public class ASESys_SetFilter : GenericEventMessageObject
{
    #region "Message Variables"

    private int[] prvRequestedEvents = null;

    #endregion
	#region "Constructors"

    public ASESys_SetFilter() : base(GenericEventMessageType.ASESys_SetFilter, "")
	{
	}

    public ASESys_SetFilter(int[] requestedevents) : base(GenericEventMessageType.ASESys_SetFilter, "")
	{
        RequestedEvents = requestedevents;
	}

    #endregion
    #region "Properties"

    /// <summary>
    /// The setter stores a copy of the array, so later changes to the caller's array do not reach
    /// this message, and null becomes an empty array. The getter returns the stored array itself.
    /// It returns null when nothing was ever assigned, as after the parameterless constructor.
    /// </summary>
    public int[] RequestedEvents
    {
        get {
            return prvRequestedEvents;
        }
        set {
            if (value == null)
                prvRequestedEvents = new int[0];
            else
                prvRequestedEvents = (int[]) value.Clone();
        }
    }

    #endregion
}

}
