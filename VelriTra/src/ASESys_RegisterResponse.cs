/*
 * Holds the response to registration, number 1: a seed and an encryption key, alongside an
 * inherited SessionID.
 */
namespace VelriTra
{
public class ASESys_RegisterResponse : GenericEventMessageObject
{
    #region "Message Variables"

    private uint prvSeed = 0;
	private string prvEncryptionKey = "";

    #endregion
    #region "Constructors"

	public ASESys_RegisterResponse() : base (GenericEventMessageType.ASESys_RegisterResponse)
	{
	}

	/// <summary>
	/// SessionID is not declared in this class; it is assigned through the inherited property. A
	/// null encryption key is stored as empty.
	/// </summary>
	public ASESys_RegisterResponse  (uint seed, string sessionid, string encryptionkey) : base (GenericEventMessageType.ASESys_RegisterResponse)
	{
		Seed = seed;
		EncryptionKey = encryptionkey;
		SessionID = sessionid;
	}

    #endregion
    #region "Properties"

	public uint Seed 
	{
		get { return prvSeed; }
		set { prvSeed = value; }
	}

	public string EncryptionKey 
	{
		get { return prvEncryptionKey; }
		set { prvEncryptionKey = value;
               if (prvEncryptionKey == null) prvEncryptionKey = ""; }
	}
    #endregion
}
}
