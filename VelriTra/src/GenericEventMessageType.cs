/*
 * Numbers every message type and maps those numbers to the classes that implement them, so an ID
 * or a class name can be turned into a fresh message object. GenericEventMessageType holds the
 * number constants and a static EventXRefClass table. Initialize fills that table once with
 * EventRegistarRecord entries, each pairing a number with a Type. GetTypeForMessage and both
 * MessageFactory overloads call Initialize, look up a record in the table, and either return its
 * Type or build an instance through Activator.CreateInstance. Unmatched lookups return null.
 */
using System;
using System.Collections;


namespace VelriTra
{
public class GenericEventMessageType 
{
	#region "Unique ID"
	
	public const string SystemUniqueID =  "B27E40F0014D43A5BBE8482D28147AA0"; // change this from project to project; used to make sure message type's don't overlap.
		
	#endregion
	#region "Message Numbers"

	/// <summary>
	/// Marks an unknown ID; EventRegistarRecord.MessageID starts with this value.
	/// </summary>
	public const int Unknown = -1;

	/// <summary>
	/// _FirstMessageType shares the value 0 with ASESys_Register. Likewise, each group's
	/// __FirstMessage marker below shares its value with the first message in that group.
	/// </summary>
	public const int _FirstMessageType = 0;
	public const int ASESys_Register = 0;
	public const int ASESys_RegisterResponse = 1;
	public const int ASESys_Unregister = 2;
	public const int ASESys_SetFilter = 3;
	public const int ASESys_SetFilterResponse = 4;
	public const int ASESys_ConnectionTableRequest = 5;
	public const int ASESys_ConnectionTableResponse = 6;
	public const int ASESys_ConnectionTableUpdate = 7;
	public const int ASESys_Test = 8;
	public const int ASESys_MessageFormatError = 9;
	public const int ASECfg_CreateConfiguration = 128;
	public const int ASECfg_CreateConfigurationResponse = 129;
	public const int ASECfg_UpdateConfiguration = 130;
	public const int ASECfg_UpdateConfigurationResponse = 131;
	public const int ASECfg_GetConfiguration = 132;
	public const int ASECfg_GetConfigurationResponse = 133;
	public const int ASECfg_ConfigurationUpdated = 134;
	public const int ASECfg_BackupConfiguration = 135;
	public const int ASECfg_BackupConfigurationResponse = 136;
	public const int ASECfg_RestoreConfiguration = 137;
	public const int ASECfg_RestoreConfigurationResponse = 138;
	public const int ASESys_Status = 256;
	public const int ASESys_Error = 257;
	public const int ASESys_Live = 258;
	public const int ASESys_StatusRequest = 259;
	public const int ASESys_SetIO = 260;
	public const int ASENot_SendNotification = 384;
	public const int ASENot_SendNotificationResponse = 385;
	public const int ASENot_GetNotificationSetup = 386;
	public const int ASENot_NotificationSetup = 387;
	/// <summary>
	/// From here the numbers come in blocks of 128 per group, each bounded by its __FirstMessage
	/// and __LastMessage: ASEPlc 512–639, ASEMea 640–767, ASECsp 768–895, ASESqn 896–1023,
	/// ASE_GenSensor 1024–1151, ASETrn 1152–1279. The ranges 0–9, 128–138, 256–260 and 384–387
	/// above have no such markers.
	/// </summary>
	public const int ASEPlc__FirstMessage = 512;
	public const int ASEPlc_Status = 512;
	public const int ASEPlc_MovingBodyIntoCell = 513;
	public const int ASEPlc_BodyReadyForMeasure = 514;
	public const int ASEPlc_BodyMovingOutOfCell = 515;
	public const int ASEPlc_GetTeachList = 516;
	public const int ASEPlc_SetupToExecuteNext = 517;
	public const int ASEPlc__LastMessage = 639;
	public const int ASEMea__FirstMessage = 640;
	public const int ASEMea_MeasurementComponentReady = 640;
	public const int ASEMea_TeachListResult = 641;
	public const int ASEMea_RobotMeasureComplete = 642;
	public const int ASEMea_MetrologyComplete = 643;
	public const int ASEMea_CalibrationProgramRequest = 644;
	public const int ASEMea_MeasurementReadyToStart = 645;
	public const int ASEMea_MeasureStatus = 646;
	public const int ASEMea_MeasureProgress = 647;
	public const int ASEMea_AvailableBundleSetups = 648;
	public const int ASEMea_FeatureCalculationComplete = 649;
	public const int ASEMea__LastMessage = 767;
	public const int ASECsp__FirstMessage = 768;
	public const int ASECsp_InitMeasurementUnit = 768;
	public const int ASECsp_PrepareToMeasure = 769;
	public const int ASECsp_StartMeasurement = 770;
	public const int ASECsp_GetPartProgram = 771;
	public const int ASECsp_CellReady = 772;
	public const int ASECsp_MeasureComplete = 773;
	public const int ASECsp_CellStatus = 774;
	public const int ASECsp_CalibrationProgramRun = 775;
	public const int ASECsp_StopProcess = 776;
	public const int ASECsp_StatusRequest = 777;
	public const int ASECsp_ClearErrors = 778;
	public const int ASECsp_GetAvailableBundleSetups = 779;
	public const int ASECsp__LastMessage = 895;
	public const int ASESqn__FirstMessage = 896;
	public const int ASESqn_GetTeachList = 896;
	public const int ASESqn_SetupToExecuteNext = 897;
	public const int ASESqn__LastMessage = 1023;
	public const int ASE_GenSensor__FirstMessage = 1024;
	public const int ASE_GenSensor_InitDevice = 1024;
	public const int ASE_GenSensor_CloseDevice = 1025;
	public const int ASE_GenSensor_PrepareMeasure = 1026;
	public const int ASE_GenSensor_Measure = 1027;
	public const int ASE_GenSensor_DeviceData = 1028;
	public const int ASE_GenSensor__LastMessage = 1151;
	public const int ASETrn__FirstMessage = 1152;
	public const int ASETrn_CreateTransaction = 1152;
	public const int ASETrn_CreateTransactionResponse = 1153;
	public const int ASETrn_CloseTransaction = 1154;
	public const int ASETrn_CloseTransactionResponse = 1155;
	public const int ASETrn_TransactionClosed = 1156;
	public const int ASETrn_UpdateDetails = 1157;
	public const int ASETrn__LastMessage = 1279;
	/// <summary>
	/// Upper bound of the whole numbering space, well above the last group's 1279.
	/// </summary>
	public const int _LastMessageType = 8191;

	#endregion	
	#region "Create Class Instance Data" 
	
    /// <summary>
    /// Set only after Initialize has added every record, so later calls return at once instead of
    /// adding duplicates.
    /// </summary>
    private static bool prvIsInitialized = false;

    /// <summary>
    /// Public and static, so any code can read or extend the table. Because Find returns the first
    /// match, a record added later for an existing number or class name is never returned.
    /// </summary>
    public static EventXRefClass EventXRef = new EventXRefClass();

    #endregion
	#region "Declaration routines"

	/// <summary>
	/// Runs Initialize before the class is first used, so the table is filled even when callers
	/// read EventXRef directly.
	/// </summary>
	static GenericEventMessageType()
	{
        Initialize();
	}

    #endregion
	#region "Public methods"

    /// <summary>
    /// Returns the Type registered for the number, or null when none was added. For example, 257
    /// yields ASESys_ErrorMessage, while ASESqn_GetTeachList (896) has no record and yields null.
    /// </summary>
    static public Type GetTypeForMessage(int messageid)
    {
        Initialize();

        EventRegistarRecord rec = EventXRef.Find(messageid);

        if (rec == null) return null;
        return rec.MessageType;
    }

	/// <summary>
	/// Creates a new instance of the class registered for the number. Null means either that no
	/// record exists or that creation failed, and callers cannot tell these apart.
	/// </summary>
	static public GenericEventMessageObject MessageFactory (int messageid)
	{
        Initialize();

        GenericEventMessageObject rtn = null;

		EventRegistarRecord rec = EventXRef.Find(messageid);

		if (rec == null)
			return null;
		else
		{
			// Both Activator.CreateInstance and the cast sit inside the try. A type without a
			// public parameterless constructor, or one not derived from GenericEventMessageObject,
			// therefore gives null instead of an exception.
			try
			{
				rtn = (GenericEventMessageObject) System.Activator.CreateInstance(rec.MessageType);
			}
			catch
			{
				return null;
			}

			return rtn;
		}
	}

    /// <summary>
    /// Looks up by class name, not by constant name. "ASESys_ErrorMessage" finds number 257 but
    /// "ASESys_Error" finds nothing, and 513 needs "ASEPlc_BodyMovingIntoCell".
    /// </summary>
    static public GenericEventMessageObject MessageFactory(string messagename)
    {
        Initialize();

        GenericEventMessageObject rtn = null;

        EventRegistarRecord rec = EventXRef.Find(messagename);

        if (rec == null)
            return null;
        else
        {
            try
            {
                rtn = (GenericEventMessageObject)System.Activator.CreateInstance(rec.MessageType);
            }
            catch
            {
                return null;
            }

            return rtn;
        }
    }

    /// <summary>
    /// Registers the number-to-class pairs once; the call at the start of each public method does
    /// nothing after the first run.
    /// </summary>
    static public void Initialize()
    {
        if (prvIsInitialized == true) return;

        // Not every constant gets a record here; a number without an Add resolves to null in every
        // lookup.
        EventXRef.Add(ASESys_Register, typeof(ASESys_Register));
        EventXRef.Add(ASESys_RegisterResponse, typeof(ASESys_RegisterResponse));
        EventXRef.Add(ASESys_Unregister, typeof(ASESys_Unregister));
        EventXRef.Add(ASESys_SetFilter, typeof(ASESys_SetFilter));
        EventXRef.Add(ASESys_SetFilterResponse, typeof(ASESys_SetFilterResponse));
        EventXRef.Add(ASESys_ConnectionTableRequest, typeof(ASESys_ConnectionTableRequest));
        EventXRef.Add(ASESys_ConnectionTableResponse, typeof(ASESys_ConnectionTableResponse));
        EventXRef.Add(ASESys_ConnectionTableUpdate, typeof(ASESys_ConnectionTableUpdate));
        EventXRef.Add(ASESys_Test, typeof(ASESys_Test));
        EventXRef.Add(ASESys_MessageFormatError, typeof(ASESys_MessageFormatError));
        EventXRef.Add(ASESys_Status, typeof(ASESys_Status));
        EventXRef.Add(ASESys_Error, typeof(ASESys_ErrorMessage));
        EventXRef.Add(ASESys_Live, typeof(ASESys_Live));
        EventXRef.Add(ASESys_StatusRequest, typeof(ASESys_StatusRequest));
        EventXRef.Add(ASENot_SendNotification, typeof(ASENot_SendNotification));
        EventXRef.Add(ASENot_SendNotificationResponse, typeof(ASENot_SendNotificationResponse));
        EventXRef.Add(ASENot_GetNotificationSetup, typeof(ASENot_GetNotificationSetup));
        EventXRef.Add(ASENot_NotificationSetup, typeof(ASENot_NotificationSetup));
        EventXRef.Add(ASESys_SetIO, typeof(ASESys_SetIO));
        EventXRef.Add(ASECfg_CreateConfiguration, typeof(ASECfg_CreateConfig));
        EventXRef.Add(ASECfg_CreateConfigurationResponse, typeof(ASECfg_CreateConfigResponse));
        EventXRef.Add(ASECfg_UpdateConfiguration, typeof(ASECfg_UpdateConfig));
        EventXRef.Add(ASECfg_UpdateConfigurationResponse, typeof(ASECfg_UpdateConfigResponse));
        EventXRef.Add(ASECfg_GetConfiguration, typeof(ASECfg_GetConfig));
        EventXRef.Add(ASECfg_GetConfigurationResponse, typeof(ASECfg_GetConfigResponse));
        EventXRef.Add(ASECfg_ConfigurationUpdated, typeof(ASECfg_ConfigUpdated));
        EventXRef.Add(ASECfg_BackupConfiguration, typeof(ASECfg_BackupConfig));
        EventXRef.Add(ASECfg_BackupConfigurationResponse, typeof(ASECfg_BackupConfigResponse));
        EventXRef.Add(ASECfg_RestoreConfiguration, typeof(ASECfg_RestoreConfig));
        EventXRef.Add(ASECfg_RestoreConfigurationResponse, typeof(ASECfg_RestoreConfigResponse));
        EventXRef.Add(ASEPlc_Status, typeof(ASEPlc_Status));
        // The constant and class names differ here, as they do for the ASECfg entries and
        // ASESys_Error. This matters for the name-based MessageFactory.
        EventXRef.Add(ASEPlc_MovingBodyIntoCell, typeof(ASEPlc_BodyMovingIntoCell));
        EventXRef.Add(ASEPlc_BodyReadyForMeasure, typeof(ASEPlc_BodyReadyForMeasure));
        EventXRef.Add(ASEPlc_BodyMovingOutOfCell, typeof(ASEPlc_BodyMovingOutOfCell));
        EventXRef.Add(ASEPlc_GetTeachList, typeof(ASEPlc_GetTeachList));
        EventXRef.Add(ASEPlc_SetupToExecuteNext, typeof(ASEPlc_SetupToExecuteNext));
        EventXRef.Add(ASEMea_MeasurementComponentReady, typeof(ASEMea_MeasurementComponentReady));
        EventXRef.Add(ASEMea_TeachListResult, typeof(ASEMea_TeachListResult));
        EventXRef.Add(ASEMea_RobotMeasureComplete, typeof(ASEMea_RobotMeasureComplete));
        EventXRef.Add(ASEMea_MetrologyComplete, typeof(ASEMea_MetrologyComplete));
        EventXRef.Add(ASEMea_CalibrationProgramRequest, typeof(ASEMea_CalibrationProgramRequest));
        EventXRef.Add(ASEMea_MeasurementReadyToStart, typeof(ASEMea_MeasurementReadyToStart));
        EventXRef.Add(ASEMea_MeasureStatus, typeof(ASEMea_MeasureStatus));
        EventXRef.Add(ASEMea_MeasureProgress, typeof(ASEMea_MeasureProgress));
        EventXRef.Add(ASEMea_AvailableBundleSetups, typeof(ASEMea_AvailableBundleSetups));
        EventXRef.Add(ASEMea_FeatureCalculationComplete, typeof(ASEMea_FeatureCalculationComplete));
        EventXRef.Add(ASECsp_InitMeasurementUnit, typeof(ASECsp_InitMeasurementUnit));
        EventXRef.Add(ASECsp_PrepareToMeasure, typeof(ASECsp_PrepareToMeasure));
        EventXRef.Add(ASECsp_StartMeasurement, typeof(ASECsp_StartMeasurement));
        EventXRef.Add(ASECsp_GetPartProgram, typeof(ASECsp_GetPartProgram));
        EventXRef.Add(ASECsp_CellReady, typeof(ASECsp_CellReady));
        EventXRef.Add(ASECsp_MeasureComplete, typeof(ASECsp_MeasureComplete));
        EventXRef.Add(ASECsp_CellStatus, typeof(ASECsp_CellStatus));
        EventXRef.Add(ASECsp_CalibrationProgramRun, typeof(ASECsp_CalibrationProgramRun));
        EventXRef.Add(ASECsp_StopProcess, typeof(ASECsp_StopProcess));
        EventXRef.Add(ASECsp_StatusRequest, typeof(ASECsp_StatusRequest));
        EventXRef.Add(ASECsp_ClearErrors, typeof(ASECsp_ClearErrors));
        EventXRef.Add(ASECsp_GetAvailableBundleSetups, typeof(ASECsp_GetAvailableBundleSetups));
        EventXRef.Add(ASESqn_SetupToExecuteNext, typeof(ASESqn_SetupToExecuteNext));
        // These types are qualified by FixedSensorManager. Type.Name omits that qualifier, so the
        // name lookup still finds 1027 under "ASE_GenSensor_Measure".
        EventXRef.Add(ASE_GenSensor_InitDevice, typeof(FixedSensorManager.ASE_GenSensor_InitDevice));
        EventXRef.Add(ASE_GenSensor_CloseDevice, typeof(FixedSensorManager.ASE_GenSensor_CloseDevice));
        EventXRef.Add(ASE_GenSensor_PrepareMeasure, typeof(FixedSensorManager.ASE_GenSensor_PrepareMeasure));
        EventXRef.Add(ASE_GenSensor_Measure, typeof(FixedSensorManager.ASE_GenSensor_Measure));
        EventXRef.Add(ASE_GenSensor_DeviceData, typeof(FixedSensorManager.ASE_GenSensor_DeviceData));
        EventXRef.Add(ASETrn_CreateTransaction, typeof(ASETrn_CreateTransaction));
        EventXRef.Add(ASETrn_CreateTransactionResponse, typeof(ASETrn_CreateTransactionResponse));
        EventXRef.Add(ASETrn_CloseTransaction, typeof(ASETrn_CloseTransaction));
        EventXRef.Add(ASETrn_CloseTransactionResponse, typeof(ASETrn_CloseTransactionResponse));
        EventXRef.Add(ASETrn_TransactionClosed, typeof(ASETrn_TransactionClosed));
        EventXRef.Add(ASETrn_UpdateDetails, typeof(ASETrn_UpdateDetails));

        // Set last, after every Add has run.
        prvIsInitialized = true;
    }
    #endregion
}


/// <summary>
/// One table entry pairing a message number with the class that implements it.
/// </summary>
public class EventRegistarRecord
{

    /// <summary>
    /// Defaults to Unknown (-1) with a null Type until the two-argument constructor or the caller
    /// fills them in.
    /// </summary>
    public int MessageID = GenericEventMessageType.Unknown;
	public System.Type MessageType = null;

	public EventRegistarRecord()
	{ 
	}

	public EventRegistarRecord(int messageid, System.Type messagetype)
	{
        MessageID = messageid;
        MessageType = messagetype;
	}

}


/// <summary>
/// An unordered list of records, searched linearly. Duplicates are allowed, and each Find returns
/// the earliest matching record.
/// </summary>
public class EventXRefClass
{ 
	private ArrayList list = new ArrayList();

	public int Count { get {return list.Count; } }
	
	public void Add(EventRegistarRecord rec)
	{
		list.Add(rec);
	}

	public void Add (int messageid, System.Type messagetype)
	{
		list.Add(new EventRegistarRecord(messageid, messagetype));
	}

	/// <summary>
	/// Linear search over the records, returning the first one with the given number, or null.
	/// </summary>
	public EventRegistarRecord Find (int messageid)
	{
		int i=0;
		EventRegistarRecord rec = null;

		for (i=0; i<list.Count; i++)
		{
			rec = (EventRegistarRecord)list[i];

			if(rec.MessageID==messageid)
				return rec;
		}
		
		return null;
	}

    public EventRegistarRecord Find(string messagename) { 
		int i=0;
		EventRegistarRecord rec = null;

		for (i=0; i<list.Count; i++)
		{
			rec = (EventRegistarRecord)list[i];

            // Compares the short class name with an exact, case-sensitive match; the first record
            // whose type has that name is returned.
            if (rec.MessageType.Name == messagename)
				return rec;
		}

		return null;	
    }

    /// <summary>
    /// Access by position in insertion order. An index below 0, or at or above Count, gives null
    /// instead of throwing.
    /// </summary>
    public EventRegistarRecord GetElement(int index)
    {
        if (index < 0 || index >= list.Count) return null;

        return (EventRegistarRecord)list[index];
    }

}

}
