// Stand-in for the ClientAce DaServerMgt connection: it talks to an in-memory SimulatedOpcServer
// in this process instead of a COM OPC DA server, and raises DataChanged when a write changes an
// item that one of its active subscriptions holds.
using System;
using System.Linq;
using ClientAceStandIn;

namespace Kepware.ClientAce.OpcDaClient
{
    public class DaServerMgt
    {
        public delegate void DataChangedEventHandler(int clientSubscription, bool allQualitiesGood, bool noErrors, ItemValueCallback[] itemValues);

        public event DataChangedEventHandler DataChanged;

        private SimulatedOpcServer server;

        public ServerState ServerState { get { return server == null ? ServerState.DISCONNECTED : ServerState.CONNECTED; } }

        public void Connect(string url, int clientHandle, ref ConnectInfo connectInfo, out bool connectFailed)
        {
            server = SimulatedOpcServer.Find(s => s.Url == url).FirstOrDefault();
            connectFailed = server == null;
        }

        public void Disconnect()
        {
            if (server != null)
                server.DropSubscriptions(this);
            server = null;
        }

        public ReturnCode Browse(string itemName, string itemPath, ref string continuationPoint, int maxElementsReturned, BrowseFilter browseFilter, int[] dataTypes, bool returnAllProperties, bool returnPropertyValues, out BrowseElement[] browseElements, out bool moreElements)
        {
            moreElements = false;
            // This Browse ignores the continuation point, the element limit, the filter, the data
            // types and both property flags, and always reports no more elements; ClientAce pages
            // and filters its results by them.
            browseElements = server == null ? new BrowseElement[0] : server.Browse(itemName);
            return browseElements.Length > 0 ? ReturnCode.SUCCEEDED : ReturnCode.ITEMERROR;
        }

        public ReturnCode Write(ref ItemIdentifier[] itemIdentifiers, ItemValue[] itemValues)
        {
            ReturnCode result = ReturnCode.SUCCEEDED;
            for (int i = 0; i < itemIdentifiers.Length; i++)
            {
                if (server == null || !server.Write(itemIdentifiers[i].ItemName, itemValues[i].Value))
                    result = ReturnCode.ITEMERROR;
            }
            return result;
        }

        public ReturnCode Subscribe(int clientSubscription, bool active, int updateRate, out int revisedUpdateRate, float deadband, ref ItemIdentifier[] itemIdentifiers, out int serverSubscription)
        {
            // The asked rate is echoed back and the deadband ignored; DataChanged comes only from
            // writes made through a stub connection, not at an update rate as in ClientAce.
            revisedUpdateRate = updateRate;
            serverSubscription = 0;
            if (server == null)
                return ReturnCode.ITEMERROR;
            serverSubscription = server.Subscribe(this, clientSubscription, active, itemIdentifiers);
            return ReturnCode.SUCCEEDED;
        }

        public void SubscriptionAddItems(int serverSubscription, ref ItemIdentifier[] itemIdentifiers)
        {
            SimulatedOpcServer.Subscription subscription = FindSubscription(serverSubscription);
            if (subscription != null)
                foreach (ItemIdentifier id in itemIdentifiers)
                    subscription.Items[id.ItemName] = id.ClientHandle;
        }

        public void SubscriptionRemoveItems(int serverSubscription, ref ItemIdentifier[] itemIdentifiers)
        {
            SimulatedOpcServer.Subscription subscription = FindSubscription(serverSubscription);
            if (subscription != null)
                foreach (ItemIdentifier id in itemIdentifiers)
                    subscription.Items.Remove(id.ItemName);
        }

        public void SubscriptionModify(int serverSubscription, bool active)
        {
            SimulatedOpcServer.Subscription subscription = FindSubscription(serverSubscription);
            if (subscription != null)
                subscription.Active = active;
        }

        public void SubscriptionCancel(int serverSubscription)
        {
            if (server != null)
                server.Subscriptions.Remove(FindSubscription(serverSubscription));
        }

        internal void RaiseDataChanged(int clientSubscription, ItemValueCallback[] itemValues)
        {
            if (DataChanged != null)
                DataChanged(clientSubscription, true, true, itemValues);
        }

        private SimulatedOpcServer.Subscription FindSubscription(int serverSubscription)
        {
            if (server == null)
                return null;
            return server.Subscriptions.Find(s => s.ServerHandle == serverSubscription && s.Connection == this);
        }
    }
}
