// One short run through both libraries: a PLC tag read over OPC DA travels as a cell event message.
using System;
using ClientAceStandIn;
using Kepware.ClientAce.OpcCmn;
using VelriTra;
using WAIASOPC;

// 1. The OPC host's part: one OPC DA server on localhost (the in-memory stand-in of stubs/ClientAce).
SimulatedOpcServer plc = SimulatedOpcServer.Register("localhost", "Cell.PLC.1", ServerCategory.OPCDA);
plc.AddItem("Line1.Speed", 12.5f, typeof(float), "Conveyor speed");
plc.AddItem("Line1.Running", true, typeof(bool), "Line runs");
plc.AddItem("Line1.Program", "Door", typeof(string), "Part program");
Console.WriteLine("1. Registered " + plc.ProgID + " on " + plc.HostName);

// 2. Find the server, connect and browse the item tree.
OPCServerBrowser browser = new OPCServerBrowser();
browser.BrowseServers("localhost", (int)OPCServerType.OPCDA);
OPCServer server = browser.m_ServerList[0];
Console.WriteLine("2. Found " + server.ServerID + " (" + server.Category + "), connected: " + server.Connect());
server.Browse("");
OPCItem line = server.m_RootItem.childrenList[0];
foreach (OPCItem item in line.childrenList)
    Console.WriteLine("   " + item.m_ServerItemName + " " + item.m_Type + " = " + item.m_Value + " (" + item.m_QualityStr + ")");

// 3. Follow the speed and write a new value.
OPCItem speed = line.childrenList[0];
OPCUpdateGroup group = new OPCUpdateGroup(server);
group.AddItem(speed);
group.SetActive();
server.UpdateItemValue(speed.m_ServerItemName, "17.25");
Console.WriteLine("3. " + speed.m_Name + " changed to " + speed.m_Value + " at " + speed.m_TimeStamp);

// 4. Send the item as a PLC status event: encode, frame, parse and decode it again.
ASEPlc_Status status = new ASEPlc_Status(speed.m_Name, new ASDataType(speed.m_OPCItemType.m_TypeAsDotNetString).Type, speed.m_Value);
EventMessage sent = new EventMessage();
sent.MessageType = status.EventType;
sent.EntityID = "PLC";
sent.DestinationID = "CellSupervisor";
sent.MessageData = EventMessageHelper.EncodeEvent("", status);
byte[] frame = new byte[sent.RequiredMessageSize()];
int size = frame.Length;
sent.CreateMessage(frame, ref size);
Console.WriteLine("4. Framed " + size + " bytes for message type " + sent.MessageType);

EventMessage received = new EventMessage();
received.ParseMessage(frame, size - 4, 4);
EventMessageTypeDecryptionDecoder decoder = new EventMessageTypeDecryptionDecoder();
decoder.AppendEventMessageType(received.MessageType, GenericEventMessageType.GetTypeForMessage(received.MessageType));
GenericEventMessageObject decoded = (GenericEventMessageObject)EventMessageHelper.DecodeEvent("", received.MessageType, received.MessageData, decoder);
Console.WriteLine("   Decoded from " + received.EntityID.Trim() + ":");
Console.Write(decoded.GetEventXml());

group.CloseGroup();
server.Disconnect();
