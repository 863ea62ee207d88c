/*
 * Checks EventMessage framing and the event helpers around it. A frame is built into a caller's
 * buffer and parsed back, while undersized buffers and inconsistent or non-ASCII frames are
 * refused. An ASESys_Status survives EncodeEvent and DecodeEvent through a type decoder, and
 * decoding failures come back as ASESys_MessageFormatError objects. Other tests pin the message
 * factory's lookups by id and by name, ASDataType's parsing of type names, and the exception
 * ClientCOMDefine raises for the given inputs.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using VelriTra;
using VelriTra.FixedSensorManager;
using Xunit;

namespace Tests
{
    public class EventMessageTests
    {
        [Fact]
        public void FrameIsWrittenAndReadBack()
        {
            EventMessage sent = new EventMessage();
            sent.MessageType = GenericEventMessageType.ASEPlc_Status;
            // The tab is expected back as a space, with the ID padded to 32 characters.
            sent.EntityID = "PLC\t1";
            // At 36 characters this is cut to the 32 that the destination field holds, ending at
            // ABCDEF.
            sent.DestinationID = "CellSupervisor-0123456789-ABCDEFGHIJ";
            sent.MessageData = Encoding.ASCII.GetBytes("<data/>");
            byte[] buffer = new byte[sent.RequiredMessageSize()];
            int size = buffer.Length;

            Assert.True(sent.CreateMessage(buffer, ref size));
            // 79 bytes are 4 for the length, 4 for the type, 32 for the entity, 32 for the
            // destination and 7 for the data.
            Assert.Equal(79, size);
            // Both integers are big-endian: the length 75 leaves out its own 4 bytes (79 - 4), and
            // 0,0,2,0 is the type 512.
            Assert.Equal(new byte[] { 0, 0, 0, 75, 0, 0, 2, 0 }, buffer[0..8]);

            // the receiver reads the length first and parses the 75 bytes that follow it
            EventMessage received = new EventMessage();
            received.ParseMessage(buffer, 75, 4);
            Assert.Equal(512, received.MessageType);
            Assert.Equal("PLC 1".PadRight(32), received.EntityID);
            Assert.Equal("CellSupervisor-0123456789-ABCDEF", received.DestinationID);
            Assert.Equal("<data/>", Encoding.ASCII.GetString(received.MessageData));
        }

        [Fact]
        public void BadBuffersAndFramesAreRefused()
        {
            EventMessage sent = new EventMessage();
            sent.MessageType = 8;
            sent.MessageData = new byte[10];
            int size = 81;
            // Ten data bytes need 4 + 4 + 32 + 32 + 10 = 82 bytes, so a buffer of 81 is refused.
            Assert.False(sent.CreateMessage(new byte[81], ref size));

            size = 82;
            byte[] frame = new byte[82];
            Assert.True(sent.CreateMessage(frame, ref size));

            EventMessage received = new EventMessage();
            // The prefix of this frame holds 78; a size of 67 is refused and leaves MessageType at
            // -1.
            received.ParseMessage(frame, 67, 4);
            Assert.Equal(-1, received.MessageType);
            received.ParseMessage(frame, 82, 4); // the size counts the 4 length bytes too
            Assert.Equal(-1, received.MessageType);

            frame[20] = 200; // a non-ASCII character in the entity ID
            // Offset 20 lies in the entity field (bytes 8 to 39), so even with the right size of
            // 78 the frame is refused and no data is kept.
            received.ParseMessage(frame, 78, 4);
            Assert.Equal(-1, received.MessageType);
            Assert.Null(received.MessageData);
        }

        [Fact]
        public void EventIsEncodedAndDecoded()
        {
            EventMessageTypeDecryptionDecoder decoder = new EventMessageTypeDecryptionDecoder();
            decoder.AppendEventMessageType(GenericEventMessageType.ASESys_Status, typeof(ASESys_Status));

            byte[] data = EventMessageHelper.EncodeEvent("", new ASESys_Status("e42", 7));
            ASESys_Status status = Assert.IsType<ASESys_Status>(EventMessageHelper.DecodeEvent("", GenericEventMessageType.ASESys_Status, data, decoder));

            // Giving an error code makes the status Error, and the code is stored upper-cased, so
            // e42 becomes E42.
            Assert.Equal(ASESys_ComponentStateType.Error, status.State);
            Assert.Equal("E42", status.ErrorCode);
            Assert.Equal(7, status.ErrorFacility);
        }

        [Fact]
        public void UndecodableEventsComeBackAsFormatErrors()
        {
            EventMessageTypeDecryptionDecoder decoder = new EventMessageTypeDecryptionDecoder();
            decoder.AppendEventMessageType(GenericEventMessageType.ASESys_Status, typeof(ASESys_Status));
            byte[] live = EventMessageHelper.EncodeEvent("", new ASESys_Live(1));

            // The decoder knows only ASESys_Status, so an ASESys_Live id comes back as a format
            // error that carries the id and the unregistered text.
            ASESys_MessageFormatError unregistered = Assert.IsType<ASESys_MessageFormatError>(EventMessageHelper.DecodeEvent("", GenericEventMessageType.ASESys_Live, live, decoder));
            Assert.Equal(GenericEventMessageType.ASESys_Live, unregistered.SourceEventID);
            Assert.Equal("Message was not registered in system.", unregistered.ErrorMessage);

            // Here the id is registered but the payload is an ASESys_Live, so the error names the
            // type that reading was attempted for.
            ASESys_MessageFormatError wrongType = Assert.IsType<ASESys_MessageFormatError>(EventMessageHelper.DecodeEvent("", GenericEventMessageType.ASESys_Status, live, decoder));
            Assert.Equal(typeof(ASESys_Status).ToString(), wrongType.SourceMessageType);
            Assert.NotEqual("", wrongType.ErrorMessage);
        }

        [Fact]
        public void FactoryMakesMessagesByIdAndName()
        {
            Assert.IsType<ASEPlc_Status>(GenericEventMessageType.MessageFactory(GenericEventMessageType.ASEPlc_Status));
            // Ids and class names reach the same classes, and a message built by name carries its
            // id, as 1157 for ASETrn_UpdateDetails shows.
            Assert.IsType<ASETrn_CreateTransaction>(GenericEventMessageType.MessageFactory(1152));
            Assert.IsType<ASETrn_UpdateDetails>(GenericEventMessageType.MessageFactory("ASETrn_UpdateDetails"));
            Assert.IsType<ASE_GenSensor_Measure>(GenericEventMessageType.MessageFactory(1027));
            Assert.IsType<ASE_GenSensor_DeviceData>(GenericEventMessageType.MessageFactory("ASE_GenSensor_DeviceData"));
            Assert.Equal(typeof(ASE_GenSensor_InitDevice), GenericEventMessageType.GetTypeForMessage(GenericEventMessageType.ASE_GenSensor_InitDevice));
            Assert.Equal(1157, GenericEventMessageType.MessageFactory("ASETrn_UpdateDetails").EventType);

            // The factory gives null both for ASESqn_GetTeachList and for 4000, and
            // GetTypeForMessage gives null for 4000 as well.
            Assert.Null(GenericEventMessageType.MessageFactory(GenericEventMessageType.ASESqn_GetTeachList));
            Assert.Null(GenericEventMessageType.MessageFactory(4000));
            Assert.Null(GenericEventMessageType.GetTypeForMessage(4000));
        }

        [Fact]
        public void DataTypesAreNamedAsOpcAndDotNetTypes()
        {
            // OPC names such as Float and .NET names such as System.Int32 are both accepted, the
            // .NET form case-insensitively; any other name is UNKNOWN.
            Assert.Equal(ASDataType.DataType.FLOAT, new ASDataType("Float").Type);
            Assert.Equal(ASDataType.DataType.LONG, new ASDataType("System.Int32").Type);
            Assert.Equal(ASDataType.DataType.UNKNOWN, new ASDataType("Quaternion").Type);
            Assert.Equal("Boolean Array", new ASDataType("system.boolean[]").AsString());
            Assert.Equal("System.UInt16", new ASDataType(ASDataType.DataType.WORD).AsDotNetString());
        }

        [Fact]
        public void SettingsDecoderRefusesValuesNotMadeWithItsKey()
        {
            ClientCOMDefine settings = new ClientCOMDefine();
            Assert.ThrowsAny<CryptographicException>(() => settings.Initialize("00112233445566778899AABBCCDDEEFF", ""));
        }
    }
}
