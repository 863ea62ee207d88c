/*
 * Represents an error report, message number 257. It holds a severity, a component prefix, a
 * numeric error number and facility, short and long descriptions, and a transaction ID. The
 * setters normalise strings as they are stored, so the derived ErrorCode and the XML written by
 * GetEventDetailsXML always see trimmed, non-null text. UpdateDetailsFromXML assigns through the
 * same setters, so a message read back is normalised the same way as one built in code.
 */
using System;
using System.Xml;

namespace VelriTra
{

public class ASESys_ErrorMessage : GenericEventMessageObject
{
    #region "Event Type Variables"

    /// <summary>
    /// Defaults to Informative, so an error created with the parameterless constructor yields a
    /// severity digit of 1 in ErrorCode once a prefix is set.
    /// </summary>
    private GenericEventMessageErrorMessageSeverityType prvSeverity = GenericEventMessageErrorMessageSeverityType.Informative;
    private string prvComponentPrefix = "";
    private uint prvErrorNumber = 0;
    private int prvErrorFacility = 0;
    private string prvBriefDescription = "";
    private string prvLongDescription = "";
    private string prvTransactionID = "";

    #endregion
    #region "Constructors"

    public ASESys_ErrorMessage() : base(GenericEventMessageType.ASESys_Error)
    {
    }

    /// <summary>
    /// TransactionID is not among the arguments and starts empty. Every argument goes through its
    /// property, so the prefix and descriptions are normalised here too.
    /// </summary>
    public ASESys_ErrorMessage (GenericEventMessageErrorMessageSeverityType severity, string componentprefix, uint errornumber, string briefdescription, string longdescription, int errorfacility)
                                : base (GenericEventMessageType.ASESys_Error)
    {
        Severity = severity;
        ComponentPrefix = componentprefix;
        ErrorNumber = errornumber;
        BriefDescription = briefdescription;
        LongDescription = longdescription;
        ErrorFacility = errorfacility;
    }

    #endregion
    #region "Properties"

    public string TransactionID
    {
        get {
            return prvTransactionID;
        }
        set {
            prvTransactionID = value;
            if (prvTransactionID == null) prvTransactionID = "";
        }
    }

    public GenericEventMessageErrorMessageSeverityType Severity
    {
        get {
            return prvSeverity; 
        }
        set {
            prvSeverity = value;
        }
    }


    public uint ErrorNumber
    {
        get {
            return prvErrorNumber;
        }
        set {
            prvErrorNumber = value;
        }
    }


    public int ErrorFacility
    {
        get {
            return prvErrorFacility;
        }
        set {
            prvErrorFacility = value;
        }
    }

        
    /// <summary>
    /// Null becomes empty, then the value is trimmed and upper-cased, so " ab " is stored as "AB".
    /// ErrorCode is built from this stored form.
    /// </summary>
    public string ComponentPrefix
    {
        get {
            return prvComponentPrefix;
        }
        set {
            prvComponentPrefix = value;
            if (prvComponentPrefix == null) prvComponentPrefix = "";
            prvComponentPrefix = prvComponentPrefix.Trim().ToUpper();
        }
    }

    /// <summary>
    /// Null is stored as empty and surrounding whitespace is removed; LongDescription follows the
    /// same rule.
    /// </summary>
    public string BriefDescription
    {
        get {
            return prvBriefDescription;
        }
        set {
            prvBriefDescription = value;
            if (prvBriefDescription == null) prvBriefDescription = "";
            prvBriefDescription = prvBriefDescription.Trim();
        }
    }


    public string LongDescription
    {
        get {
            return prvLongDescription;
        }
        set {
            prvLongDescription = value;
            if (prvLongDescription == null) prvLongDescription = "";
            prvLongDescription = prvLongDescription.Trim();
        }
    }

    /// <summary>
    /// A read-only code built from the prefix, severity and error number, recomputed on each read.
    /// For example, prefix "AB", Severity Severe and ErrorNumber 42 give "AB_3_00042".
    /// </summary>
    public string ErrorCode
    {
        get {

            string  rtn = "";

            // Without a prefix no code is produced at all, whatever the severity or number.
            if (prvComponentPrefix == "")
                return "";
            else {
                rtn = prvComponentPrefix + "_";

                // Maps Critical to 4 down through Informative to 1. A severity value outside these
                // four adds no digit, so prefix AB with number 42 would give "AB_00042".
                switch (prvSeverity)
                {
                case GenericEventMessageErrorMessageSeverityType.Critical:
                    rtn = rtn + "4_";
                    break;
                case GenericEventMessageErrorMessageSeverityType.Severe:
                    rtn = rtn + "3_";
                    break;
                case GenericEventMessageErrorMessageSeverityType.Minor:
                    rtn = rtn + "2_";
                    break;
                case GenericEventMessageErrorMessageSeverityType.Informative:
                    rtn = rtn + "1_";
                    break;
                }

                // The "00000" format pads to at least five digits but does not shorten longer
                // numbers: 7 becomes "00007" and 123456 stays "123456".
                rtn = rtn + prvErrorNumber.ToString("00000");

                return rtn;
            }
        }
    }

    #endregion
	#region "Protected Methods"

    /// <summary>
    /// Emits the seven fields in a fixed order. ErrorCode is not written, since it can be rebuilt
    /// from Severity, ComponentPrefix and ErrorNumber.
    /// </summary>
    protected override string GetEventDetailsXML() 
    {
        string rtn = "";

        rtn = rtn + XMLFieldConversions.ConvertToXML("TransactionID", TransactionID);

        rtn = rtn + XMLFieldConversions.ConvertToXML("Severity", Severity);
        rtn = rtn + XMLFieldConversions.ConvertToXML("ErrorNumber", ErrorNumber);
        rtn = rtn + XMLFieldConversions.ConvertToXML("ErrorFacility", ErrorFacility);
        rtn = rtn + XMLFieldConversions.ConvertToXML("ComponentPrefix", ComponentPrefix);
        rtn = rtn + XMLFieldConversions.ConvertToXML("BriefDescription", BriefDescription);
        rtn = rtn + XMLFieldConversions.ConvertToXML("LongDescription", LongDescription);
        
        return rtn;
    }

    /// <summary>
    /// Scans node and its following siblings, matching each against every field name, so element
    /// order does not matter and a repeated element overwrites the earlier value. The first failed
    /// conversion returns false, with earlier fields already updated.
    /// </summary>
    protected override bool UpdateDetailsFromXML(XmlNode node) 
    {
        bool err = false;

        while (node != null)
        {
            if (XMLFieldConversions.IsCorrectNode("TransactionID", node))
            {
                TransactionID = (string)XMLFieldConversions.ConvertFromXML(node, TransactionID.GetType(), ref err);
                if (err == true) return false;
            }

            if (XMLFieldConversions.IsCorrectNode("Severity", node))
            {
                // Severity.GetType() gives the enum type, so the converter produces that enum. The
                // boxed result is unboxed with a cast, as with the uint and int fields below.
                Severity = (GenericEventMessageErrorMessageSeverityType) XMLFieldConversions.ConvertFromXML(node, Severity.GetType(), ref err);
                if (err == true) return false;
            }

            if (XMLFieldConversions.IsCorrectNode("ErrorNumber", node))
            {
                ErrorNumber = (uint) XMLFieldConversions.ConvertFromXML(node, ErrorNumber.GetType(), ref err);
                if (err == true) return false;
            }

            if (XMLFieldConversions.IsCorrectNode("ErrorFacility", node))
            {
                ErrorFacility = (int) XMLFieldConversions.ConvertFromXML(node, ErrorFacility.GetType(), ref err);
                if (err == true) return false;
            }

            if (XMLFieldConversions.IsCorrectNode("ComponentPrefix", node))
            {
                ComponentPrefix = (string) XMLFieldConversions.ConvertFromXML(node, ComponentPrefix.GetType(), ref err);
                if (err == true) return false;
            }

            if (XMLFieldConversions.IsCorrectNode("BriefDescription", node))
            {
                BriefDescription = (string) XMLFieldConversions.ConvertFromXML(node, BriefDescription.GetType(), ref err);
                if (err == true) return false;
            }

            if (XMLFieldConversions.IsCorrectNode("LongDescription", node))
            {
                LongDescription = (string) XMLFieldConversions.ConvertFromXML(node, LongDescription.GetType(), ref err);
                if (err == true) return false;
            }

            node = node.NextSibling;
        }

        return true;
    }

    #endregion
}

}
