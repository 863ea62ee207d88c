/*
 * Manages one subscription group of OPCItems on an OPCServer's connection and routes the library's
 * data-change callbacks back into those items. Items added before subscription are only listed;
 * items added after are also added to the live subscription. The first SetActive subscribes every
 * listed item, using the OPCItem itself as the client handle, and hooks DataChanged; later calls
 * only reactivate the group. DataChanged casts each handle back to OPCItem and writes its value,
 * quality, timestamp and dirty flag. CloseGroup cancels the subscription, unhooks the handler and
 * empties the list, and the finalizer calls it too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Kepware.ClientAce.OpcDaClient;

namespace WAIASOPC
{
    public class OPCUpdateGroup
    {
        private DaServerMgt.DataChangedEventHandler callback = null;

        /// <summary>
        /// This counter is shared by all groups, so each group constructed gets a distinct client
        /// handle: the first gets 1, the next 2.
        /// </summary>
        private static int m_GlobalClientGroupHandleCounter = 1;
        private int m_updateRate = 0;
        private int m_ClientGroupHandle = 0;
        /// <summary>
        /// Subscribe assigns this handle, and it is meaningful only while m_connected is true.
        /// </summary>
        private int m_ServerGroupHandle;

        /// <summary>
        /// m_connected means the group has been subscribed on the server. m_active means the
        /// subscription is currently enabled.
        /// </summary>
        private bool m_connected = false;
        private Boolean m_active = false;
        private List<OPCItem> m_ItemList = new List<OPCItem>();

        private OPCServer m_OpcServer;

        private OPCUpdateGroup()
        {
        }
        
        public OPCUpdateGroup(OPCServer server)
        {
            m_OpcServer = server;
            m_ClientGroupHandle = m_GlobalClientGroupHandleCounter++;
            m_updateRate = OPCItem.OPC_ITEM_DEFAULT_UPDATE_RATE;
        }

        public OPCUpdateGroup(OPCServer server, int updateRate)
        {
            m_OpcServer = server;
            m_ClientGroupHandle = m_GlobalClientGroupHandleCounter++;
            m_updateRate = updateRate;
        }

        /// <summary>
        /// If the group is still subscribed when it is finalized, this cancels the subscription
        /// through the server connection.
        /// </summary>
        ~OPCUpdateGroup()
        {
            CloseGroup();
        }

        public Boolean AddItem(OPCItem item)
        {
            Boolean retVal = false;
            try
            {
                if (m_connected)
                {
                    ItemIdentifier[] itemIDs = new ItemIdentifier[1];
                    itemIDs[0] = new ItemIdentifier();
                    // The OPCItem itself is the client handle, so DataChanged can cast it back
                    // directly.
                    itemIDs[0].ClientHandle = item;
                    itemIDs[0].ItemName = item.m_ServerItemName;
                    m_OpcServer.m_ServConn.SubscriptionAddItems(m_ServerGroupHandle, ref itemIDs);
                }
                // The item is marked as tracked and listed even before the group is subscribed.
                item.m_Track = true;
                m_ItemList.Add(item);
                retVal = true;
            }
            catch
            {

            }

            return retVal;
        }


        /// <summary>
        /// Returns the first item whose server name matches exactly, or null if none does.
        /// </summary>
        public OPCItem GetItem(String ItemServerName)
        {
            return m_ItemList.Find(i => i.m_ServerItemName == ItemServerName);
        }

        public Boolean RemoveItem(OPCItem item)
        {
            Boolean retVal = false;
            try
            {
                if (m_connected)
                {
                    ItemIdentifier[] itemIDs = new ItemIdentifier[1];
                    itemIDs[0] = new ItemIdentifier();
                    itemIDs[0].ClientHandle = item;
                    itemIDs[0].ItemName = item.m_ServerItemName;
                    m_OpcServer.m_ServConn.SubscriptionRemoveItems(m_ServerGroupHandle, ref itemIDs);
                }
                m_ItemList.Remove(item);
                item.m_Track = false;
                retVal = true;
            }
            catch
            {

            }

            return retVal;
        }

        public Boolean SetActive()
        {
            try
            {
                // Three cases: subscribed but inactive only re-enables; not yet subscribed
                // subscribes everything listed; already active does nothing here.
                if (m_connected && !m_active)
                {
                    m_OpcServer.m_ServConn.SubscriptionModify(m_ServerGroupHandle, true);
                }
                else if (!m_connected)
                {
                    ItemIdentifier[] itemIDs = new ItemIdentifier[m_ItemList.Count];

                    //Allow us to store handles, so we can look them up on data changed
                    int i = 0;
                    foreach (OPCItem item in m_ItemList)
                    {
                        itemIDs[i] = new ItemIdentifier();
                        itemIDs[i].ClientHandle = item;
                        itemIDs[i++].ItemName = item.m_ServerItemName;
                    }

                    // Removing the previous handler first keeps a repeated subscribe from hooking
                    // the same group twice. On the first call, callback is null and the removal
                    // has no effect.
                    m_OpcServer.m_ServConn.DataChanged -= callback;
                    callback = new DaServerMgt.DataChangedEventHandler(DataChanged);
                    m_OpcServer.m_ServConn.DataChanged += callback;

                    // Call the server to subscribe the group
                    m_OpcServer.m_ServConn.Subscribe(m_ClientGroupHandle, true, m_updateRate,
                        out m_updateRate, 0.0f, ref itemIDs, out m_ServerGroupHandle);

                    m_connected = true;
                }

                // An exception above skips this line, so the method then returns the previous
                // state.
                m_active = true;
            }
            catch
            {

            }

            return m_active;
        }

        public Boolean SetInactive()
        {
            if (m_active)
            {
                try
                {
                    // If the call throws, m_active stays true and the method returns false.
                    m_OpcServer.m_ServConn.SubscriptionModify(m_ServerGroupHandle, false);
                    m_active = false;
                }
                catch
                {
                }
            }

            return !m_active;
        }

        public Boolean CloseGroup()
        {
            Boolean retVal = false;

            // A group that was never subscribed does nothing here and returns false, and its item
            // list is left intact.
            if (m_connected)
            {
                try
                {
                    foreach (OPCItem item in m_ItemList)
                    {
                        item.m_Track = false;
                    }
                    m_OpcServer.m_ServConn.SubscriptionCancel(m_ServerGroupHandle);
                    m_OpcServer.m_ServConn.DataChanged -= callback;
                    m_ItemList.Clear();
                    m_connected = false;
                    m_active = false;
                    retVal = true;
                }
                catch
                {
                }
            }

            return retVal;
        }

        public int m_UpdateRate
        {
            get { return m_updateRate; }
            set { m_updateRate = value; }
        }

        public Boolean m_Active
        {
            get { return m_active; }
        }

        public Boolean m_Connected
        {
            get { return m_connected; }
        }


        //Async Data callback from SDK
        private void DataChanged(int clientSubscription, Boolean allQualitiesGood, Boolean noErrors, ItemValueCallback[] itemValues)
        {
            try
            {
 
                // Results that did not succeed are skipped, so those items keep their previous
                // value.
                foreach (ItemValueCallback valueCBT in itemValues)
                {
                    if (valueCBT.ResultID.Succeeded)
                    {
                        OPCItem itemChanged = (OPCItem)valueCBT.ClientHandle;

                        // A null value is stored as an empty string.
                        String valueStr = (valueCBT.Value == null) ? "" : valueCBT.Value.ToString();

                        itemChanged.SetValue(valueStr);
                        itemChanged.m_KepQuality = valueCBT.Quality;
                        itemChanged.m_TimeStamp = (valueCBT.TimeStamp).ToLocalTime().ToString();
                        // SetValue only marks the item dirty when it has a value property, so this
                        // line marks it dirty in every case.
                        itemChanged.m_IsDirty = true;
                  }
                }
            }
            catch
            {
            }
        }
    };
}
