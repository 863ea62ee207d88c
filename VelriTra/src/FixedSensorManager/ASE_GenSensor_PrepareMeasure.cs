namespace VelriTra.FixedSensorManager;
    
/// <summary>   An ase generic sensor prepare measure. </summary>
public class ASE_GenSensor_PrepareMeasure : GenericEventMessageObject
{
    /// <summary> Identifier for the sensor. </summary>
    private string prvSensorID = "";
    /// <summary> Identifier for the program. </summary>
    private string prvProgramID = "";
    /// <summary> Identifier for the transaction. </summary>
    private string prvTransactionID = "";

    /// <summary>   Constructor. </summary>
    public ASE_GenSensor_PrepareMeasure() : base(GenericEventMessageType.ASE_GenSensor_PrepareMeasure) { }
    /// <summary>   Constructor. </summary>
    /// <param name="sensorid"> The sensorid. </param>
    public ASE_GenSensor_PrepareMeasure(string sensorid) : base(GenericEventMessageType.ASE_GenSensor_PrepareMeasure)
    {
        SensorID = sensorid;
    }

#pragma warning disable S1643
    /// <summary>   Gets or sets the identifier of the sensor. </summary>
    /// <value> The identifier of the sensor. </value>
    public string SensorID { get { return prvSensorID; } set { prvSensorID = value; if (prvSensorID == null) prvSensorID = ""; prvSensorID = prvSensorID.Trim(); } }
    /// <summary>   Gets or sets the identifier of the transaction. </summary>
    /// <value> The identifier of the transaction. </value>
    public string TransactionID { get { return prvTransactionID; } set { prvTransactionID = value; if (prvTransactionID == null) prvTransactionID = ""; } }
    /// <summary>   Gets or sets the identifier of the program. </summary>
    /// <value> The identifier of the program. </value>
    public string ProgramID { get { return prvProgramID; } set { prvProgramID = value; if (prvProgramID == null) prvProgramID = ""; } }
#pragma warning restore S1643

    #region "Serialize Event to and from XML"

    /// <summary>   Gets event details xml. </summary>
    /// <returns>   The event details xml. </returns>
    protected override string GetEventDetailsXML()
    {
        string xml = "";
        xml += XMLFieldConversions.ConvertToXML("TransactionID", TransactionID);
        xml += XMLFieldConversions.ConvertToXML("SensorID", SensorID);
        xml += XMLFieldConversions.ConvertToXML("ProgramID", ProgramID);
        return xml;
    }
    /// <summary>   Updates the details from xml.</summary>
    /// <param name="node"> The node. </param>
    /// <returns>   True if it succeeds, false if it fails. </returns>
    protected override bool UpdateDetailsFromXML(System.Xml.XmlNode node)
    {
        bool err = false;
        if (node == null)
            return true;
        while (node != null)
        {
            if (XMLFieldConversions.IsCorrectNode("SensorID", node))
            {
                SensorID = (string)XMLFieldConversions.ConvertFromXML(node, SensorID.GetType(), ref err);
                if (err == true)
                    return false;
            }
            if (XMLFieldConversions.IsCorrectNode("ProgramID", node))
            {
                ProgramID = (string)XMLFieldConversions.ConvertFromXML(node, ProgramID.GetType(), ref err);
                if (err == true)
                    return false;
            }
            if (XMLFieldConversions.IsCorrectNode("TransactionID", node))
            {
                TransactionID = (string)XMLFieldConversions.ConvertFromXML(node, TransactionID.GetType(), ref err);
                if (err == true)
                    return false;
            }
            node = node.NextSibling;
        }
        return true;
    }
    #endregion
}
