namespace VelriTra.FixedSensorManager;
    
/// <summary>   An ase generic sensor close device. </summary>
public class ASE_GenSensor_CloseDevice : GenericEventMessageObject
{
    /// <summary> Identifier for the sensor. </summary>
    private string prvSensorID = "";

    /// <summary>   Constructor. </summary>
    public ASE_GenSensor_CloseDevice() : base(GenericEventMessageType.ASE_GenSensor_CloseDevice) { }
    /// <summary>   Constructor. </summary>
    /// <param name="sensorid"> The sensorid. </param>
    public ASE_GenSensor_CloseDevice(string sensorid) : base(GenericEventMessageType.ASE_GenSensor_CloseDevice) { SensorID = sensorid; }

    /// <summary>   Gets or sets the identifier of the sensor. </summary>
    /// <value> The identifier of the sensor. </value>
    public string SensorID { get { return prvSensorID; } set { prvSensorID = value; if (prvSensorID == null) prvSensorID = ""; prvSensorID = prvSensorID.Trim(); } }
    #region "Serialize Event to and from XML"

    /// <summary>   Gets event details xml. </summary>
    /// <returns>   The event details xml. </returns>
    protected override string GetEventDetailsXML()
    {
        string xml = "";
        xml += XMLFieldConversions.ConvertToXML("SensorID", SensorID);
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
            node = node.NextSibling;
        }
        return true;
    }
    #endregion
}
