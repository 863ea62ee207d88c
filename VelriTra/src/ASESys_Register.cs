/*
 * Holds the registration message, number 0: a seed, a message-monitor flag with its passkey, and a
 * collection of parameter pairs. It declares no XML overrides of its own.
 */
namespace VelriTra
{
public class ASESys_Register : GenericEventMessageObject
{
    #region "Message Variables"

	private uint prvSeed = 0;
	private bool prvMessageMonitor = false;
	private string prvMonitorPasskey = "";
    private ASParameterPairCollection prvParameters = new ASParameterPairCollection();

    #endregion
    #region "Constructors"

	/// <summary>
	/// Passes an empty string as the second base argument, the same position where
	/// ASESys_Unregister passes a session ID.
	/// </summary>
	public ASESys_Register() : base(GenericEventMessageType.ASESys_Register, "")
	{ 
	}

	public ASESys_Register(uint seed) : base(GenericEventMessageType.ASESys_Register, "")
	{
		Seed = seed;
	}

    #endregion
    #region "Properties"

	public uint Seed 
	{
		get { return prvSeed; }
		set { prvSeed = value; }
	}

	public bool MessageMonitor 
	{
		get { return prvMessageMonitor; }
		set { prvMessageMonitor = value; }
	}

	public string MonitorPasskey 
	{
		get { return prvMonitorPasskey; }
		set { prvMonitorPasskey = value; 
               if (prvMonitorPasskey == null) prvMonitorPasskey = ""; }
	}

    /// <summary>
    /// Assigning null installs a fresh empty collection, so the getter never returns null. A
    /// non-null collection is stored as given.
    /// </summary>
    public ASParameterPairCollection Parameters
    {
        get { return prvParameters; }
        set { prvParameters = value;
               if (prvParameters == null) prvParameters = new ASParameterPairCollection(); }
    }
    #endregion
}
}
