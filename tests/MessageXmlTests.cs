/*
 * Round-trips each family of event messages through its own XML and checks that the fields come
 * back, including nested collections, enums, GUIDs and typed values. The same tests pin how
 * malformed or mistyped XML is refused with a descriptive error, and how ConfigField reads and
 * updates values according to its data type.
 */
using System;
using System.Xml;
using VelriTra;
using VelriTra.FixedSensorManager;
using Xunit;

namespace Tests
{
    public class MessageXmlTests
    {
        /// <summary>
        /// Writes the message with GetEventXml and reads it into a fresh instance with
        /// UpdateEventFromXml; the new() constraint allows the empty copy, and the error text
        /// becomes the assert message if reading fails.
        /// </summary>
        private static T RoundTrip<T>(T message) where T : GenericEventMessageObject, new()
        {
            T copy = new T();
            string error = "";
            Assert.True(copy.UpdateEventFromXml(message.GetEventXml(), ref error), error);
            return copy;
        }

        [Fact]
        public void SystemMessage()
        {
            ASESys_ErrorMessage copy = RoundTrip(new ASESys_ErrorMessage(GenericEventMessageErrorMessageSeverityType.Severe, "plc", 17, "Door open", "Cell door opened during a run", 3) { TransactionID = "T-1" });

            // ErrorCode joins the upper-cased source, the facility and the number padded to five
            // digits: plc, 3 and 17 give PLC_3_00017.
            Assert.Equal("PLC_3_00017", copy.ErrorCode);
            Assert.Equal("Cell door opened during a run", copy.LongDescription);
            Assert.Equal(3, copy.ErrorFacility);
            Assert.Equal("T-1", copy.TransactionID);

            ASESys_Test test = new ASESys_Test();
            test.Text.Add("old");
            // Assigning a collection replaces the earlier entries instead of adding to them, and
            // the self-assignment below must still keep them.
            test.Text = new XMLAwareEventCollection<string> { "new" };
            Assert.Equal(new[] { "new" }, test.Text);
            test.Text = test.Text;
            Assert.Equal(new[] { "new" }, test.Text);
        }

        [Fact]
        public void ConfigurationMessage()
        {
            // The field is typed DOUBLE and valued "42", so after the round trip GetValue<double>
            // gives 42.0; Visible is set to false so that the round trip of a false value is
            // checked.
            ConfigField field = new ConfigField { Id = Guid.NewGuid(), Label = "Speed", Value = "42", ValueDataType = new ASDataType(ASDataType.DataType.DOUBLE), Visible = false };
            field.ValueOptions.Add("21");
            field.ValueOptions.Add("42");
            ASECfg_UpdateConfig message = new ASECfg_UpdateConfig { ModuleId = "Robot1" };
            message.ConfigFields.Add(field);

            ASECfg_UpdateConfig copy = RoundTrip(message);

            ConfigField read = Assert.Single(copy.ConfigFields);
            Assert.Equal("Robot1", copy.ModuleId);
            Assert.Equal(field.Id, read.Id);
            Assert.Equal(ASDataType.DataType.DOUBLE, read.ValueDataType.Type);
            Assert.Equal(42.0, read.GetValue<double>());
            // The options keep their order.
            Assert.Equal(new[] { "21", "42" }, read.ValueOptions);
            Assert.False(read.Visible);
        }

        [Fact]
        public void NotificationMessage()
        {
            Notification notification = new Notification("Door") { Description = "Door alarms", Predefined = true };
            notification.Destination.Add(new Destination("Operator", NotificationType.NOTIFY_EMAIL, false));
            NotificationGroup group = new NotificationGroup("Shift") { Active = false };
            group.Destination.Add(new Destination("Lead", NotificationType.NOTIFY_SMS, true));
            notification.Groups.Add(group);
            ASENot_NotificationSetup message = new ASENot_NotificationSetup();
            message.NotificationSetup.Add(notification);

            Notification read = Assert.Single(RoundTrip(message).NotificationSetup);

            // The Id is carried over rather than made anew, so the copy matches the original
            // notification.
            Assert.Equal(notification.Id, read.Id);
            Assert.Equal("Door alarms", read.Description);
            Assert.True(read.Predefined);
            Destination destination = Assert.Single(read.Destination);
            Assert.Equal(NotificationType.NOTIFY_EMAIL, destination.Type);
            Assert.False(destination.Active);
            NotificationGroup readGroup = Assert.Single(read.Groups);
            Assert.Equal("Shift", readGroup.GroupName);
            Assert.False(readGroup.Active);
            Assert.Equal("Lead", Assert.Single(readGroup.Destination).Name);

            // a copy of a group takes the description from the group's XML
            group.Description = "Night shift";
            XmlDocument doc = new XmlDocument();
            // LoadXml needs a single root, so the group's elements are wrapped in a Group element,
            // and FirstChild is the first of them, the node UpdateEventFromXML is given.
            doc.LoadXml("<Group>" + group.GetEventXML() + "</Group>");
            NotificationGroup copied = new NotificationGroup(group);
            Assert.True(copied.UpdateEventFromXML(doc.DocumentElement.FirstChild));
            Assert.Equal("Night shift", copied.Description);
        }

        [Fact]
        public void PlcMessage()
        {
            ASEPlc_Status message = new ASEPlc_Status("Speed", ASDataType.DataType.FLOAT, "12.5");
            // The constructor's arguments make the first port, so this record is the second; for a
            // record built this way UniqueName is its second argument, Line1.Running, not Running.
            message.Ports.Add(new ASPLCPortRecord("Running", "Line1.Running", ASDataType.DataType.BOOLEAN, "True", "Line runs"));

            ASEPlc_Status copy = RoundTrip(message);

            Assert.Equal(2, copy.Ports.Count);
            Assert.Equal("Speed", copy.Ports[0].UniqueName);
            Assert.Equal(ASDataType.DataType.FLOAT, copy.Ports[0].ValueType);
            Assert.Equal("12.5", copy.Ports[0].Value);
            Assert.Equal("Line1.Running", copy.Ports[1].UniqueName);
            Assert.Equal("Line runs", copy.Ports[1].Description);
        }

        [Fact]
        public void MeasurementMessages()
        {
            ASEMea_AvailableBundleSetups setups = new ASEMea_AvailableBundleSetups();
            // SetupNameUnit2 takes the sixth argument, Right, and EstimateCycleTimeUnit2 takes the
            // last, 40.
            setups.AddSetup("Bundle A", "Project", "Door", "P-7", "Left", "Right", 1, 2, 30, 40);
            // BundleType is set after AddSetup, so its System value shows that the property itself
            // is written and read back.
            setups.Setups[0].BundleType = BundlePackageType.System;
            ASEMea_MeasureStatus status = new ASEMea_MeasureStatus { TransactionID = "T-9" };
            status.StatusList.Add(new ASEMeasurementStatusEntry { RobotStatus = 1, WLSSensor = 2, WLSController = 3 });

            BundleSetupInformation setup = Assert.Single(RoundTrip(setups).Setups);
            ASEMeasurementStatusEntry entry = Assert.Single(RoundTrip(status).StatusList);

            Assert.Equal(BundlePackageType.System, setup.BundleType);
            Assert.Equal("Right", setup.SetupNameUnit2);
            Assert.Equal(40, setup.EstimateCycleTimeUnit2);
            Assert.Equal(3, entry.WLSController);
        }

        [Fact]
        public void CellSupervisorMessages()
        {
            // The constructor's arguments come back as BodyID and TimeToMeasure.
            ASECsp_GetPartProgram request = RoundTrip(new ASECsp_GetPartProgram("Body-5", 90) { TransactionID = "T-5" });
            PartProgramCollection programs = new PartProgramCollection();
            programs.Add(new PartProgram("Door left") { Id = Guid.NewGuid(), TimeToMeasure = 75 });
            // The teach list returns each program's Id, Name and TimeToMeasure.
            PartProgram program = Assert.Single(RoundTrip(new ASEMea_TeachListResult(programs)).TeachList);

            Assert.Equal("Body-5", request.BodyID);
            Assert.Equal(90, request.TimeToMeasure);
            Assert.Equal(programs[0].Id, program.Id);
            Assert.Equal("Door left", program.Name);
            Assert.Equal(75, program.TimeToMeasure);
        }

        [Fact]
        public void SequencerMessage()
        {
            // The padded setup ID comes back trimmed to Setup-3.
            ASESqn_SetupToExecuteNext copy = RoundTrip(new ASESqn_SetupToExecuteNext(" Setup-3 ") { TransactionID = "T-3" });

            Assert.Equal("Setup-3", copy.SetupID);
            Assert.Equal("T-3", copy.TransactionID);
        }

        [Fact]
        public void GenericSensorMessage()
        {
            ASE_GenSensor_Measure copy = RoundTrip(new ASE_GenSensor_Measure("Sensor-1") { ProgramID = "Gap", TransactionID = "T-4" });

            Assert.Equal("Sensor-1", copy.SensorID);
            Assert.Equal("Gap", copy.ProgramID);
            Assert.Equal("T-4", copy.TransactionID);
        }

        [Fact]
        public void TransactionMessage()
        {
            ASETrn_UpdateDetails message = new ASETrn_UpdateDetails { TransactionID = "T-2" };
            // A double entry is typed DOUBLE and reads back as the text 1.25, while the second
            // entry holds a string.
            message.Items.Add(new ASETransactionAttributeEntry("Gap", 1.25));
            message.Items.Add(new ASETransactionAttributeEntry("Operator", "Ann"));

            ASETrn_UpdateDetails copy = RoundTrip(message);

            Assert.Equal("T-2", copy.TransactionID);
            Assert.Equal(2, copy.Items.Count);
            Assert.Equal(ASDataType.DataType.DOUBLE, copy.Items[0].AttributeType);
            Assert.Equal("1.25", copy.Items[0].AttributeValue);
            Assert.Equal("Operator", copy.Items[1].AttributeName);
        }

        [Fact]
        public void BadXmlIsRefusedWithADescription()
        {
            ASESys_Status status = new ASESys_Status();
            string error = "";
            // The root element must name the message's own type, so an ASESys_Live root is refused
            // by an ASESys_Status.
            Assert.False(status.UpdateEventFromXml("<ASESys_Live><State>1</State></ASESys_Live>", ref error));
            Assert.Contains("Invalid root node", error);

            error = "";
            // Malformed XML gives an error that starts with XML Parsing Error.
            Assert.False(status.UpdateEventFromXml("<ASESys_Status><State>", ref error));
            Assert.StartsWith("XML Parsing Error", error);

            error = "";
            // A value that does not convert to its field's type gives an error that names the
            // field, here ErrorFacility.
            Assert.False(status.UpdateEventFromXml("<ASESys_Status><ErrorFacility>seven</ErrorFacility></ASESys_Status>", ref error));
            Assert.Contains("ErrorFacility", error);

            error = "";
            // Fatal is not a severity name, so the error names Severity.
            Assert.False(new ASESys_ErrorMessage().UpdateEventFromXml("<ASESys_ErrorMessage><Severity>Fatal</Severity></ASESys_ErrorMessage>", ref error));
            Assert.Contains("Severity", error);

            bool err = false;
            // A null node is reported through the ref flag, not by an exception.
            new XMLAwareConversions().ConvertFromXML(null, typeof(int), ref err);
            Assert.True(err);

            ASECfg_UpdateConfig config = new ASECfg_UpdateConfig();
            error = "";
            // A bad value in a nested entry is reported under the enclosing ConfigFields element.
            Assert.False(config.UpdateEventFromXml("<ASECfg_UpdateConfig><ConfigFields><Entry><Visible>maybe</Visible></Entry></ConfigFields></ASECfg_UpdateConfig>", ref error));
            Assert.Contains("ConfigFields", error);

            error = "";
            // An unknown data type name in a field is refused too, though only the false result is
            // checked.
            Assert.False(config.UpdateEventFromXml("<ASECfg_UpdateConfig><ConfigFields><Entry><ValueDataType>QUATERNION</ValueDataType></Entry></ConfigFields></ASECfg_UpdateConfig>", ref error));
        }

        [Fact]
        public void ConfigFieldValuesFollowTheirDataType()
        {
            // TRUE is accepted for a BOOLEAN field, and -300 fits the SHORT range.
            ConfigField flag = new ConfigField { Value = "TRUE", ValueDataType = new ASDataType(ASDataType.DataType.BOOLEAN) };
            ConfigField count = new ConfigField { Value = "-300", ValueDataType = new ASDataType(ASDataType.DataType.SHORT) };
            ConfigField name = new ConfigField { Value = "Door", ValueDataType = new ASDataType("String") };
            Assert.True(flag.GetValue<bool>());
            Assert.Equal((short)-300, count.GetValue<short>());
            Assert.Equal("Door", name.GetValue<string>());
            // GetValue needs the type that matches the field's data type: a SHORT field read as
            // int throws InvalidCastException even though -300 fits in an int.
            Assert.Throws<InvalidCastException>(() => count.GetValue<int>());

            ConfigField stored = new ConfigField { Id = Guid.NewGuid(), Label = "Count", Value = "1" };
            // Update takes values only from a field with the same Id: while the Ids differ it
            // returns false and Value stays 1, and once they match it copies Value and
            // ValueDataType but keeps its own Label.
            Assert.False(stored.Update(count));
            Assert.Equal("1", stored.Value);
            count.Id = stored.Id;
            Assert.True(stored.Update(count));
            Assert.Equal("-300", stored.Value);
            Assert.Equal(ASDataType.DataType.SHORT, stored.ValueDataType.Type);
            Assert.Equal("Count", stored.Label);
        }
    }
}
