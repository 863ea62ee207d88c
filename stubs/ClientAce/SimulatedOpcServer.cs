// Stand-in for an OPC DA server and the PLC behind it: an in-memory server of this stub's own,
// which the host (a test, the example) registers on a host name with its items, and which the
// stand-in ClientAce classes browse, write and subscribe to.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Kepware.ClientAce.OpcCmn;
using Kepware.ClientAce.OpcDaClient;

namespace ClientAceStandIn
{
    public class SimulatedOpcServer
    {
        private static readonly List<SimulatedOpcServer> registered = new List<SimulatedOpcServer>();
        private static int serverHandleCounter = 0;

        private readonly Dictionary<string, Item> items = new Dictionary<string, Item>();
        internal readonly List<Subscription> Subscriptions = new List<Subscription>();

        private class Item
        {
            public object Value;
            public Type DataType;
            public string Description;
            public DateTime TimeStamp;
        }

        internal class Subscription
        {
            public DaServerMgt Connection;
            public int ClientHandle;
            public int ServerHandle;
            public bool Active;
            public Dictionary<string, object> Items = new Dictionary<string, object>();
        }

        private SimulatedOpcServer(string hostName, string progId, ServerCategory category)
        {
            HostName = hostName;
            ProgID = progId;
            Category = category;
        }

        public string HostName { get; }
        public string ProgID { get; }
        public ServerCategory Category { get; }
        public string Url { get { return "opcda://" + HostName + "/" + ProgID; } }

        /// <summary>
        /// Starts a server on the host, so that the OPC server enumerator lists it and clients can connect.
        /// </summary>
        public static SimulatedOpcServer Register(string hostName, string progId, ServerCategory category)
        {
            SimulatedOpcServer server = new SimulatedOpcServer(hostName, progId, category);
            lock (registered)
                registered.Add(server);
            return server;
        }

        /// <summary>
        /// Stops the server: it is no longer listed and no new connection reaches it.
        /// </summary>
        public void Unregister()
        {
            lock (registered)
                registered.Remove(this);
        }

        /// <summary>
        /// Adds an item by its dotted name, such as "Line1.Robot1.Speed"; the dots make the branches.
        /// </summary>
        public void AddItem(string itemName, object value, Type dataType, string description)
        {
            items[itemName] = new Item { Value = Convert.ChangeType(value, dataType, CultureInfo.InvariantCulture), DataType = dataType, Description = description, TimeStamp = DateTime.UtcNow };
        }

        internal static List<SimulatedOpcServer> Find(Func<SimulatedOpcServer, bool> match)
        {
            lock (registered)
                return registered.Where(match).ToList();
        }

        internal BrowseElement[] Browse(string branch)
        {
            string prefix = String.IsNullOrEmpty(branch) ? "" : branch + ".";
            List<BrowseElement> elements = new List<BrowseElement>();

            foreach (string name in items.Keys.Where(k => k.StartsWith(prefix) && k.Length > prefix.Length)
                                              .Select(k => prefix + k.Substring(prefix.Length).Split('.')[0]).Distinct())
            {
                BrowseElement element = new BrowseElement();
                element.Name = name.Substring(prefix.Length);
                element.ItemName = name;
                element.HasChildren = items.Keys.Any(k => k.StartsWith(name + "."));
                element.IsItem = items.ContainsKey(name);
                if (element.IsItem)
                {
                    Item item = items[name];
                    List<ItemProperty> properties = element.ItemProperties.RequestedItemProperties;
                    // Every item element gets all five properties, whatever the browse asked for,
                    // and quality is always good; an OPC DA server returns only the requested
                    // properties and the quality the device reports.
                    properties.Add(new ItemProperty { PropertyID = (int)PropertyID.OPC_DATATYPE, Value = item.DataType });
                    properties.Add(new ItemProperty { PropertyID = (int)PropertyID.OPC_VALUE, Value = item.Value });
                    properties.Add(new ItemProperty { PropertyID = (int)PropertyID.OPC_QUALITY, Value = QualityID.OPC_QUALITY_GOOD.Quality });
                    properties.Add(new ItemProperty { PropertyID = (int)PropertyID.OPC_TIMESTAMP, Value = item.TimeStamp });
                    properties.Add(new ItemProperty { PropertyID = (int)PropertyID.OPC_ITEM_DESCRIPTION, Value = item.Description });
                }
                elements.Add(element);
            }
            return elements.ToArray();
        }

        /// <summary>
        /// Stores the value converted to the item's data type and tells every active subscription that holds the item.
        /// </summary>
        internal bool Write(string itemName, object value)
        {
            Item item;
            if (itemName == null || !items.TryGetValue(itemName, out item))
                return false;
            try
            {
                // Values change only here, from a client write converted with the invariant
                // culture, so "17.25" becomes 17.25f for a float item; nothing changes them on its
                // own as a PLC's values would.
                item.Value = Convert.ChangeType(value, item.DataType, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return false;
            }
            item.TimeStamp = DateTime.UtcNow;

            // The callbacks run synchronously, one per active subscription that holds the item,
            // before Write returns, rather than at a subscription's update rate as from an OPC DA
            // server.
            foreach (Subscription subscription in Subscriptions.Where(s => s.Active && s.Items.ContainsKey(itemName)).ToList())
            {
                ItemValueCallback callback = new ItemValueCallback();
                callback.ClientHandle = subscription.Items[itemName];
                callback.Value = item.Value;
                callback.Quality = QualityID.OPC_QUALITY_GOOD;
                callback.TimeStamp = item.TimeStamp;
                callback.ResultID = new ResultID { Succeeded = true };
                subscription.Connection.RaiseDataChanged(subscription.ClientHandle, new ItemValueCallback[] { callback });
            }
            return true;
        }

        internal int Subscribe(DaServerMgt connection, int clientHandle, bool active, ItemIdentifier[] itemIdentifiers)
        {
            Subscription subscription = new Subscription();
            subscription.Connection = connection;
            subscription.ClientHandle = clientHandle;
            subscription.ServerHandle = System.Threading.Interlocked.Increment(ref serverHandleCounter);
            subscription.Active = active;
            foreach (ItemIdentifier id in itemIdentifiers)
                subscription.Items[id.ItemName] = id.ClientHandle;
            Subscriptions.Add(subscription);
            return subscription.ServerHandle;
        }

        internal void DropSubscriptions(DaServerMgt connection)
        {
            Subscriptions.RemoveAll(s => s.Connection == connection);
        }
    }
}
