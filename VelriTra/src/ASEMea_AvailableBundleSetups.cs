using System;
using System.Collections.Generic;
using System.Xml;

namespace VelriTra
{
    // Class to represent the event message
    // This event returns the available bundle setups
    public class ASEMea_AvailableBundleSetups : GenericEventMessageObject
    {
        // Object members
        private BundleSetupInformationCollection prvSetups = new BundleSetupInformationCollection();

        // Object constructor
        public ASEMea_AvailableBundleSetups()
            : base(GenericEventMessageType.ASEMea_AvailableBundleSetups)
        {
        }

        /// <summary>
        /// List of setups available
        /// </summary>
        public BundleSetupInformationCollection Setups
        {
            get
            {
                return prvSetups;
            }
            set
            {
                prvSetups = value;
                if (prvSetups == null)
                {
                    prvSetups = new BundleSetupInformationCollection();
                }
            }
        }

        /// <summary>
        /// Function to clear the setup list
        /// </summary>
        /// <returns>None</returns>
        public void CleatSetups()
        {
            prvSetups.Clear();
        }

        /// <summary>
        /// Function to add a setup
        /// </summary>
        /// <param name="bundlesetupname">String, name of the bundle setup</param>
        /// <param name="projectname">String, project name</param>
        /// <param name="partname">String, part name</param>
        /// <param name="partid">String, part ID</param>
        /// <param name="setupnameunit1">String, setup name unit 1 (left)</param>
        /// <param name="setupnameunit2">String, setup name unit 2 (right)</param>
        /// <param name="cyclenumberunit1">Integer, cycle number unit 1 (left)</param>
        /// <param name="cyclenumberunit2">Integer, cycle number unit 2 (right)</param>
        /// <param name="estimatecycletimeunit1">Integer, estimated cycle time unit 1 (left)</param>
        /// <param name="estimatecycletimeunit2">Integer, estimated cycle time unit 2 (right)</param>
        /// <returns>None</returns>
        public void AddSetup(string bundlesetupname, string projectname, string partname,
                             string partid, string setupnameunit1, string setupnameunit2, int cyclenumberunit1, int cyclenumberunit2,
                             int estimatecycletimeunit1, int estimatecycletimeunit2)
        {
            // Add the new setup to the list
            prvSetups.Add(new BundleSetupInformation(bundlesetupname, projectname, partname,
                         partid, setupnameunit1, setupnameunit2, cyclenumberunit1, cyclenumberunit2, 
                         estimatecycletimeunit1, estimatecycletimeunit2));
        }

        /// <summary>
        /// Function to add a setup
        /// </summary>
        /// <param name="obj">BundleStupInformation object</param>
        /// <returns>None</returns>
        public void AddSetup(BundleSetupInformation obj)
        {
            // Init
            BundleSetupInformation bs = null;

            // Validate
            if (obj == null) return;

            // Add the new setup to the list
            bs = new BundleSetupInformation();
            bs.BundleSetupName = obj.BundleSetupName;
            bs.CycleNumberUnit1 = obj.CycleNumberUnit1;
            bs.CycleNumberUnit2 = obj.CycleNumberUnit2;
            bs.EstimateCycleTimeUnit1 = obj.EstimateCycleTimeUnit1;
            bs.EstimateCycleTimeUnit2 = obj.EstimateCycleTimeUnit2;
            bs.PartID = obj.PartID;
            bs.PartName = obj.PartName;
            bs.ProjectName = obj.ProjectName;
            bs.SetupNameUnit1 = obj.SetupNameUnit1;
            bs.SetupNameUnit2 = obj.SetupNameUnit2;
            prvSetups.Add(bs);
        }

        /// <summary>
        /// Function to return the event details in XML
        /// </summary>
        /// <returns>XML string</returns>
        protected override string GetEventDetailsXML()
        {
            // Init
            string xml = "";

            // Build the message
            xml += XMLFieldConversions.ConvertToXML("Setups", Setups);

            // Return results
            return xml;

        }

        /// <summary>
        /// Function to read the event details from XML
        /// </summary>
        /// <returns>XML string</returns>
        protected override bool UpdateDetailsFromXML(XmlNode node)
        {
            // Init
            bool iserr = false;

            // Process the nodes
            while (node != null)
            {
                if (XMLFieldConversions.IsCorrectNode("Setups", node))
                {
                    Setups = (BundleSetupInformationCollection)XMLFieldConversions.ConvertFromXML(node, Setups.GetType(), ref iserr);
                    if (iserr)
                    {
                        return false;
                    }
                }

                // Move to the next node
                node = node.NextSibling;
            }

            // Return results
            return true;
        }
    }
}
