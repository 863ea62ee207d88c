// Stand-in for the ClientAce OpcCmn namespace: server discovery answered from the in-memory
// servers of SimulatedOpcServer instead of the OPC enumerator of a Windows host.
using System;
using System.Linq;
using ClientAceStandIn;

namespace Kepware.ClientAce.OpcCmn
{
    public enum ServerCategory
    {
        OPCAE,
        OPCDA,
        OPCDX,
        OPCHDA,
        OPCXMLDA,
    }

    public class ServerIdentifier
    {
        public string ProgID { get; set; }
        public string HostName { get; set; }
        public ServerCategory Category { get; set; }
        public string Url { get; set; }
    }

    public class OpcServerEnum
    {
        /// <summary>
        /// Lists the servers registered on the host in any of the asked categories.
        /// </summary>
        public void EnumComServer(string hostName, bool returnAllServers, ServerCategory[] serverCategories, out ServerIdentifier[] servers)
        {
            servers = SimulatedOpcServer.Find(s => String.Equals(s.HostName, hostName, StringComparison.OrdinalIgnoreCase) && serverCategories.Contains(s.Category))
                .Select(s => new ServerIdentifier { ProgID = s.ProgID, HostName = s.HostName, Category = s.Category, Url = s.Url })
                .ToArray();
        }
    }
}
