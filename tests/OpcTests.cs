/*
 * Exercises the WAIASOPC client classes against a simulated OPC server that each test registers
 * under its own host name, so the tests cannot see one another's servers. Each test registers
 * three items under Line1, finds the server through OPCServerBrowser, connects, and then browses
 * the item tree, writes values or follows changes through an OPCUpdateGroup. Browse must run
 * before items are taken from m_RootItem. A group passes a change on to an item only while the
 * group is active and holds that item.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using ClientAceStandIn;
using Kepware.ClientAce.OpcCmn;
using WAIASOPC;
using Xunit;

namespace Tests
{
    public class OpcTests
    {
        // Each test starts its own server on its own host, as the cell's OPC host would.
        private static SimulatedOpcServer StartServer(string host)
        {
            // The dotted item names become the browse tree: Line1 holds Robot1, Running and
            // Program, and Robot1 holds Speed.
            SimulatedOpcServer server = SimulatedOpcServer.Register(host, "Sim.Cell.1", ServerCategory.OPCDA);
            server.AddItem("Line1.Robot1.Speed", 12.5f, typeof(float), "Robot speed");
            server.AddItem("Line1.Running", true, typeof(bool), "Line runs");
            server.AddItem("Line1.Program", "Door", typeof(string), "Part program");
            return server;
        }

        private static OPCServer Connect(string host)
        {
            OPCServerBrowser browser = new OPCServerBrowser();
            // Requiring exactly one server makes sure that m_ServerList[0] is the cell server that
            // was just registered.
            Assert.Equal(1, browser.BrowseServers(host, (int)OPCServerType.OPCDA));
            OPCServer server = browser.m_ServerList[0];
            Assert.True(server.Connect());
            return server;
        }

        [Fact]
        public void ServersAreFoundOnTheirHost()
        {
            StartServer("host-find");
            SimulatedOpcServer.Register("host-find", "Sim.Alarms.1", ServerCategory.OPCAE);
            OPCServerBrowser browser = new OPCServerBrowser();

            Assert.Equal(1, browser.BrowseServers("host-find", (int)OPCServerType.OPCDA));
            Assert.Equal("Sim.Cell.1", browser.m_ServerList[0].ServerID);
            Assert.Equal("host-find", browser.m_ServerList[0].HostName);
            Assert.Equal("OPCDA", browser.m_ServerList[0].Category);
            // The type argument is a bit mask, so OPCDA | OPCAE matches both the data server and
            // the alarm server on this host, giving 2.
            Assert.Equal(2, browser.BrowseServers("host-find", (int)(OPCServerType.OPCDA | OPCServerType.OPCAE)));
            Assert.Equal(0, browser.BrowseServers("host-elsewhere", (int)OPCServerType.OPCDA));
            // An empty host name matches no registered server.
            Assert.Equal(0, browser.BrowseServers("", (int)OPCServerType.OPCDA));
        }

        [Fact]
        public void ServerConnectsAndDisconnects()
        {
            SimulatedOpcServer host = StartServer("host-connect");
            OPCServer server = Connect("host-connect");
            Assert.True(server.isConnected);

            Assert.True(server.Disconnect());
            Assert.False(server.isConnected);

            // Once the simulated server is unregistered, a new Connect fails and isConnected stays
            // false.
            host.Unregister();
            Assert.False(server.Connect());
            Assert.False(server.isConnected);
        }

        [Fact]
        public void ItemTreeIsBrowsed()
        {
            StartServer("host-browse");
            OPCServer server = Connect("host-browse");

            // The count covers every node, branches included: Line1, Robot1, Speed, Running and
            // Program make 5.
            Assert.Equal(5, server.Browse(""));

            OPCItem line = Assert.Single(server.m_RootItem.childrenList);
            Assert.Equal(new[] { "Robot1", "Running", "Program" }, line.childrenList.Select(i => i.m_Name));
            Assert.True(line.m_HasChildren);
            // A branch node has no value of its own, so it reports UNCERTAIN quality, while a leaf
            // item reports GOOD.
            Assert.Equal("UNCERTAIN", line.m_QualityStr);
            OPCItem speed = Assert.Single(line.childrenList[0].childrenList);
            Assert.True(speed.m_IsItem);
            Assert.Equal("Line1.Robot1.Speed", speed.m_ServerItemName);
            // Values come back as text, so 12.5f reads "12.5". The type is named "Float" and maps
            // to OPCType.FLOAT.
            Assert.Equal("12.5", speed.m_Value);
            Assert.Equal("Float", speed.m_Type);
            Assert.Equal(OPCItemType.OPCType.FLOAT, speed.m_OPCItemType.m_Type);
            Assert.Equal(OPCItem.OPC_Quality.GOOD, speed.m_Quality);
            Assert.Equal("GOOD", speed.m_QualityStr);
            Assert.Equal("Robot speed", speed.m_Description);
            Assert.NotEqual("", speed.m_TimeStamp);
            Assert.Equal("Boolean", line.childrenList[1].m_Type);
            Assert.Equal("Door", line.childrenList[2].m_Value);
        }

        [Fact]
        public void ValueIsWritten()
        {
            StartServer("host-write");
            OPCServer server = Connect("host-write");

            Assert.True(server.UpdateItemValue("Line1.Program", "Hood"));
            Assert.False(server.UpdateItemValue("Line1.Missing", "1"));
            // "perhaps" does not convert to a Boolean, so the write is refused and Running still
            // reads "True".
            Assert.False(server.UpdateItemValue("Line1.Running", "perhaps"));

            server.Browse("");
            OPCItem line = server.m_RootItem.childrenList[0];
            Assert.Equal("Hood", line.childrenList[2].m_Value);
            Assert.Equal("True", line.childrenList[1].m_Value);
        }

        [Fact]
        public void GroupFollowsItsItemsWhileActive()
        {
            StartServer("host-group");
            OPCServer server = Connect("host-group");
            server.Browse("");
            OPCItem speed = server.m_RootItem.childrenList[0].childrenList[0].childrenList[0];
            OPCUpdateGroup group = new OPCUpdateGroup(server);
            Assert.True(group.AddItem(speed));
            Assert.Same(speed, group.GetItem("Line1.Robot1.Speed"));
            Assert.True(group.SetActive());

            Assert.True(server.UpdateItemValue("Line1.Robot1.Speed", "30.5"));
            // After IsDirty(true) has reported the change, IsDirty(false) reports none, so the
            // test relies on the true call clearing the flag.
            Assert.True(speed.IsDirty(true));
            Assert.False(speed.IsDirty(false));
            Assert.Equal("30.5", speed.m_Value);
            Assert.Equal("GOOD", speed.m_QualityStr);
            // An active group also stamps the item with the time of the change, in a form that
            // DateTime.Parse can read.
            Assert.True(Math.Abs((DateTime.Parse(speed.m_TimeStamp) - DateTime.Now).TotalMinutes) < 1);

            Assert.True(group.SetInactive());
            server.UpdateItemValue("Line1.Robot1.Speed", "31");
            // While the group is inactive, the write to 31 does not reach the item, so no change
            // is flagged.
            Assert.False(speed.IsDirty(false));
            Assert.True(group.SetActive());
            server.UpdateItemValue("Line1.Robot1.Speed", "32");
            Assert.Equal("32", speed.m_Value);

            Assert.True(group.RemoveItem(speed));
            Assert.Null(group.GetItem("Line1.Robot1.Speed"));
            server.UpdateItemValue("Line1.Robot1.Speed", "33");
            // A removed item is no longer updated, so Speed keeps 32 after the write of 33.
            Assert.Equal("32", speed.m_Value);

            group.AddItem(speed);
            server.UpdateItemValue("Line1.Robot1.Speed", "34");
            Assert.Equal("34", speed.m_Value);
            Assert.True(group.CloseGroup());
            server.UpdateItemValue("Line1.Robot1.Speed", "35");
            // Once the group is closed, later writes no longer reach the item, so it stays at 34.
            Assert.Equal("34", speed.m_Value);

            // A closed group no longer hangs on the connection's data changes.
            WeakReference closed = CloseNewGroup(server, speed);
            // After a full collection and finalization, a dead weak reference shows that nothing
            // keeps the closed group reachable.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.False(closed.IsAlive);
        }

        /// <summary>
        /// NoInlining keeps the group's local reference inside this helper's frame, so it cannot
        /// keep the group alive during the caller's GC.Collect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static WeakReference CloseNewGroup(OPCServer server, OPCItem item)
        {
            OPCUpdateGroup group = new OPCUpdateGroup(server);
            group.AddItem(item);
            group.SetActive();
            group.CloseGroup();
            return new WeakReference(group);
        }

        [Fact]
        public void ItemTypesAreNamedByOpcAndDotNetNames()
        {
            Assert.Equal(OPCItemType.OPCType.DWORDARRAY, new OPCItemType("DWord Array").m_Type);
            // With the second argument true, .NET type names are accepted, so System.Int16 maps to
            // SHORT. Without it, the same name gives UNKNOWN.
            Assert.Equal(OPCItemType.OPCType.SHORT, new OPCItemType("System.Int16", true).m_Type);
            Assert.Equal(OPCItemType.OPCType.UNKNOWN, new OPCItemType("System.Int16").m_Type);
            // The mapping also works in reverse: OPCType.CHAR reports System.SByte as its .NET
            // type name.
            Assert.Equal("System.SByte", new OPCItemType(OPCItemType.OPCType.CHAR).m_TypeAsDotNetString);
        }
    }
}
