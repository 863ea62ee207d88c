namespace VelriTra.FixedSensorManager;
    
/// <summary>   An ase generic sensor initialize device. </summary>
public class ASE_GenSensor_InitDevice : GenericEventMessageObject
{
    /// <summary> Identifier for the sensor. </summary>
    private string prvSensorID = "";

    /// <summary>   Constructor. </summary>
    public ASE_GenSensor_InitDevice() : base(GenericEventMessageType.ASE_GenSensor_InitDevice) { }
    /// <summary>   Constructor. </summary>
    /// <param name="sensorid"> The sensorid. </param>
    public ASE_GenSensor_InitDevice(string sensorid) : base(GenericEventMessageType.ASE_GenSensor_InitDevice) { SensorID = sensorid; }

#pragma warning disable S1643
    /// <summary>   Gets or sets the identifier of the sensor. </summary>
    /// <value> The identifier of the sensor. </value>
    public string SensorID { get { return prvSensorID; } set { prvSensorID = value; if (prvSensorID == null) prvSensorID = ""; prvSensorID = prvSensorID.Trim(); } }
#pragma warning restore S1643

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
