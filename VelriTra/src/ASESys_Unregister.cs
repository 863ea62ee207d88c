/*
 * Defines the unregister message, number 2, whose second constructor hands a session ID to the
 * base class.
 */
namespace VelriTra
{
public class ASESys_Unregister : GenericEventMessageObject
{
	#region "Constructors"

	public ASESys_Unregister() : base(GenericEventMessageType.ASESys_Unregister, "")
	{
	}

	public ASESys_Unregister(string sessionid) : base(GenericEventMessageType.ASESys_Unregister, sessionid)
	{
	}

	#endregion
}
}
