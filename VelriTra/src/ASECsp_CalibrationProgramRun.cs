/*
 * Carries a calibration-run message, number 775, made up of a calibration name, an integer stage,
 * a transaction ID and a serial number. It is built on the GenericEventMessageObject base.
 * GetEventDetailsXML writes the four fields as XML fragments, and UpdateDetailsFromXML reads them
 * back from a chain of sibling nodes. Both go through the properties, so the setters'
 * null-to-empty and trimming rules also apply to values read from XML.
 */
using System;
using System.Xml;

namespace VelriTra
{
public class ASECsp_CalibrationProgramRun : GenericEventMessageObject
{
	#region "Message Variables"

	private string prvCalibrationName = "";
	private int prvStage = 0;
    private string prvTransactionID = "";
    private string prvSerialNumber = "";

	#endregion
	#region "Constructors"

    public ASECsp_CalibrationProgramRun()
        : base(GenericEventMessageType.ASECsp_CalibrationProgramRun)
	{}
	
	public ASECsp_CalibrationProgramRun(string calibrationname) : base(GenericEventMessageType.ASECsp_CalibrationProgramRun)
	{
		CalibrationName = calibrationname;
	}

	#endregion
	#region "Properties"

    public string SerialNumber
    {
        get { return prvSerialNumber; }
        set
        {
            prvSerialNumber = value;
            if (prvSerialNumber == (string)null)
                prvSerialNumber = "";
        }
    }

    public string TransactionID
    {
        get { return prvTransactionID; }
        set { prvTransactionID = value;
                if (prvTransactionID == null) prvTransactionID = ""; }
    }

	/// <summary>
	/// Null becomes empty and surrounding whitespace is dropped, so "  CAL1 " is stored as "CAL1".
	/// SerialNumber and TransactionID only map null to empty and keep any whitespace.
	/// </summary>
	public string CalibrationName 
	{
		get { return prvCalibrationName; }
		set { prvCalibrationName = value;
                if (prvCalibrationName==null) prvCalibrationName = "";
                prvCalibrationName = prvCalibrationName.Trim(); }
	}

	public int Stage 
	{
		get { return prvStage; }
		set { prvStage = value; }
	}

	#endregion	
	#region "Protected Methods"

	protected override string GetEventDetailsXML() {
		
		string rtn = "";

        rtn = rtn + XMLFieldConversions.ConvertToXML("SerialNumber", SerialNumber);
        rtn = rtn + XMLFieldConversions.ConvertToXML("TransactionID", TransactionID);
		rtn = rtn + XMLFieldConversions.ConvertToXML("CalibrationName", CalibrationName);
		rtn = rtn + XMLFieldConversions.ConvertToXML("Stage", Stage);

		return rtn;
	}

	/// <summary>
	/// Walks node and all its following siblings, testing each one against every field name. Field
	/// order in the XML therefore does not matter, unknown elements are skipped and a repeated
	/// element overwrites the earlier value. A conversion error returns false at once, and fields
	/// read before it stay changed.
	/// </summary>
	protected override bool UpdateDetailsFromXML(XmlNode node) {
		
		bool err = false;

		while (node!=null)
		{
            if (XMLFieldConversions.IsCorrectNode("SerialNumber", node))
            {
                // The current value's GetType tells the converter which type to produce. The
                // setters keep the string fields non-null, so this call cannot hit a null.
                SerialNumber = (string)XMLFieldConversions.ConvertFromXML(node, SerialNumber.GetType(), ref err);
                if (err == true) return false;
            }

            if (XMLFieldConversions.IsCorrectNode("TransactionID", node))
            {
                TransactionID = (string)XMLFieldConversions.ConvertFromXML(node, TransactionID.GetType(), ref err);
                if (err == true) return false;
            }

			if (XMLFieldConversions.IsCorrectNode ("CalibrationName", node))
			{
				CalibrationName = (string) XMLFieldConversions.ConvertFromXML(node, CalibrationName.GetType(), ref err);
				if (err==true) return false;
			}

			if (XMLFieldConversions.IsCorrectNode ("Stage", node))
			{
				Stage = (int) XMLFieldConversions.ConvertFromXML(node, Stage.GetType(), ref err);
				if (err==true) return false;
			}

			node = node.NextSibling;
		}

		return true;
	}

	#endregion
}
}
