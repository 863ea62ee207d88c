/*
 * Finds OPC servers on a host and wraps each one as a connection that can browse its address space
 * and write single items. OPCServerBrowser turns a bit mask of OPCServerType flags into a category
 * array, asks the library's server enumerator for matching servers, and wraps each identifier in
 * an OPCServer that owns its own DaServerMgt. Browse and UpdateItemValue act on that connection,
 * which Connect opens. Browse rebuilds m_RootItem as a tree of OPCItem nodes, and Disconnect drops
 * it. Errors from enumeration and writes are swallowed and reported as counts or false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Kepware.ClientAce.OpcDaClient;
using Kepware.ClientAce.OpcCmn;

namespace WAIASOPC
{
    /// <summary>
    /// The values are powers of two so they can be combined; for example, OPCDA | OPCDX = 6.
    /// </summary>
    public enum OPCServerType
    {
        OPCAE = 1,
        OPCDA = 2,
        OPCDX = 4,
        OPCHDA = 8,
        OPCXMLDA = 16,
    }

    public class OPCServerBrowser
    {
        public String m_IpAddress;
        /// <summary>
        /// This list is cleared and refilled on every BrowseServers call.
        /// </summary>
        public readonly List<OPCServer> m_ServerList = new List<OPCServer>(); 

        public OPCServerBrowser() { }

        //DA = 2, DX = 4
        public int BrowseServers(String ipAddress, Int32 serverTypes)
        {
            // This counts requested categories, not servers found.
            int numServers = 0;
            ServerCategory[] opcServerCategories = null;
            ServerIdentifier[] opcServids = null;

            m_ServerList.Clear();

            //OPCAE=1, OPCDA=2, OPCDX=4, OPCHDA=8, OPCXMLDA=16  

            if ((int)OPCServerType.OPCAE == (serverTypes & (int)OPCServerType.OPCAE))
            {
                Array.Resize(ref opcServerCategories, ++numServers);
                opcServerCategories[numServers - 1] = ServerCategory.OPCAE;
            }

            if ((int)OPCServerType.OPCDA == (serverTypes & (int)OPCServerType.OPCDA))
            {
                Array.Resize(ref opcServerCategories, ++numServers);
                opcServerCategories[numServers - 1] = ServerCategory.OPCDA;
            }

            if ((int)OPCServerType.OPCDX == (serverTypes & (int)OPCServerType.OPCDX))
            {
                Array.Resize(ref opcServerCategories, ++numServers);
                opcServerCategories[numServers - 1] = ServerCategory.OPCDX;
            }

            if ((int)OPCServerType.OPCHDA == (serverTypes & (int)OPCServerType.OPCHDA))
            {
                Array.Resize(ref opcServerCategories, ++numServers);
                opcServerCategories[numServers - 1] = ServerCategory.OPCHDA;
            }

            if ((int)OPCServerType.OPCXMLDA == (serverTypes & (int)OPCServerType.OPCXMLDA))
            {
                Array.Resize(ref opcServerCategories, ++numServers);
                opcServerCategories[numServers - 1] = ServerCategory.OPCXMLDA;
            }

            try
            {

                // With an empty address or no categories, opcServids stays null. The GetLength
                // call then throws into the empty catch, and the method returns 0.
                if (ipAddress.Length > 0 && numServers > 0)
                {
                    // enumerate the servers
                    OpcServerEnum serverEnumerator = new OpcServerEnum();
                    serverEnumerator.EnumComServer(ipAddress, false, opcServerCategories, out opcServids);
                }
                else
                {
                }

                // If an exception occurs partway through, the servers added so far stay in the
                // list and are counted.
                if (opcServids.GetLength(0) > 0)
                {
                    foreach (ServerIdentifier id in opcServids)
                    {
                        m_ServerList.Add(new OPCServer(id));
                    }
                }
            }
            catch
            {
            }

            return m_ServerList.Count();
        }
    };

    public class OPCServer
    {
        internal ServerIdentifier m_ServID;
        internal DaServerMgt m_ServConn;
        public OPCItem m_RootItem = null;
        
        internal OPCServer(ServerIdentifier si)
        {
            m_ServID = si;
            // Each server owns its own connection object, and OPCUpdateGroup subscribes through
            // it.
            m_ServConn = new DaServerMgt();
        }

        public String ServerID { get { return m_ServID.ProgID; } }
        public String HostName { get { return m_ServID.HostName; } }
        public String Category { get { return m_ServID.Category.ToString(); } }
        public Boolean isConnected { get { return m_ServConn.ServerState == ServerState.CONNECTED; } }

        public Boolean Connect()
        {
            ConnectInfo connInfo = new ConnectInfo();
            Boolean connectFailed = true;

            connInfo.LocalId = "en";
            connInfo.KeepAliveTime = 1000;
            connInfo.RetryAfterConnectionError = true;
            connInfo.RetryInitialConnection = false;

            m_ServConn.Connect(m_ServID.Url, 1, ref connInfo, out connectFailed);

            // Success is judged by the resulting server state; the library's output flag is
            // overridden.
            if (m_ServConn.ServerState == ServerState.CONNECTED)
            {
                connectFailed = false;
            }

            return !connectFailed;
        }

        public Boolean Disconnect()
        {
            // Clears the root's direct children and drops the root, so the next Browse starts from
            // an empty tree.
            m_ServConn.Disconnect();

            if (null != m_RootItem)
            {
                m_RootItem.childrenList.Clear();
                m_RootItem = null;
            }

            // Returns true once the server state is no longer CONNECTED.
            return !this.isConnected;
        }

        /// <summary>
        /// Returns the total number of elements seen at every level, including empty branches that
        /// AddChild rejects. For example, two top-level elements, one of them a folder holding
        /// three items, give 2 + 3 = 5.
        /// </summary>
        public int Browse(String Branch)
        {
            int numItems = -1;
            // A null parent makes the recursive call attach top-level elements under m_RootItem.
            OPCItem notUsedOPCItem = null;

            m_RootItem = null;
            numItems = Browse(Branch, ref notUsedOPCItem);

            return numItems;
        }

        private int Browse(String branch, ref OPCItem parent)
        {
            int numItems = 0;
            ReturnCode retVal;
            Boolean moreElements = false;
            String continuationPoint = "";
            int[] dataTypes = null;

            BrowseElement[] browseElements = null;

            // The ALL filter returns both branches and items, and they feed the loop below.
            retVal = m_ServConn.Browse(branch, "", ref continuationPoint, 0, BrowseFilter.ALL, dataTypes, true, true, out browseElements, out moreElements);

            numItems = browseElements.Count();
            
            foreach (BrowseElement elem in browseElements)
            {
                OPCItem item = new OPCItem(elem);

                // The recursion runs before AddChild so that this item's children already exist
                // when AddChild checks the count.
                if (elem.HasChildren)
                {
                    numItems += Browse(elem.ItemName, ref item);
                }
                
                if (null != parent)
                {
                    parent.AddChild(ref item);
                }
                else
                {
                    // The root is created lazily, named after the requested branch. If the branch
                    // returns no elements, m_RootItem stays null.
                    if (null == m_RootItem)
                        m_RootItem = new OPCItem(new BrowseElement { Name = branch, ItemName = branch, HasChildren = true });
                    m_RootItem.AddChild(ref item);
                }
            }

            return numItems;
        }

        /// <summary>
        /// Writes one value, passed as a string, to the named item. Returns true only when the
        /// library reports SUCCEEDED; any exception gives false.
        /// </summary>
        public Boolean UpdateItemValue(String ID, String Value)
        {
            Boolean retVal = false;
            ReturnCode MyReturnCode = ReturnCode.ITEMERROR;
            ItemIdentifier[] ItemIdArray = new ItemIdentifier[1];
            ItemValue[] ItemValArray = new ItemValue[1];


            ItemIdArray[0] = new ItemIdentifier();
            ItemIdArray[0].ItemName = ID;

            ItemValArray[0] = new ItemValue();
            ItemValArray[0].Value = Value;

            try
            {
                MyReturnCode = m_ServConn.Write(ref ItemIdArray, ItemValArray);
                if (MyReturnCode == ReturnCode.SUCCEEDED)
                    retVal = true;
            }
            catch
            {
            }

            return retVal;
        }


    };
}
