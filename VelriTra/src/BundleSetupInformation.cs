/*
 * Holds the description of a bundled setup for two units and converts it to and from a flat
 * sequence of XML elements, one per field. Every string property passes through a setter that
 * turns null into an empty string and trims whitespace, so the values written and read back are
 * always non-null and trimmed. GetEventDetailsXML emits the fields in a fixed order, and
 * UpdateDetailsFromXML walks a chain of sibling nodes, matching each one by element name. Because
 * each node is tested against every name, reading does not depend on element order. The first
 * conversion failure stops the read.
 */
using System;
using System.Xml;

namespace VelriTra
{
    /// <summary>
    /// Only the field data and its XML element names are defined here; the surrounding event
    /// handling comes from XMLAwareEventObject.
    /// </summary>
    public class BundleSetupInformation : XMLAwareEventObject
    {
        #region [ -- Constructors -- ]

        /// <summary>
        /// Leaves every field at its initializer: empty strings, zero counts and times, BundleType
        /// Regular and Id at its default.
        /// </summary>
        public BundleSetupInformation()
        {
        }

        /// <summary>
        /// Assigns through the properties rather than the fields, so string arguments are trimmed
        /// and nulls become empty. BundleType and Id are not parameters and keep their initial
        /// values until set separately.
        /// </summary>
        public BundleSetupInformation(string bundlesetupname, string projectname, string partname, string partid, string setupnameunit1, string setupnameunit2, int cyclenumberunit1, int cyclenumberunit2, int estimatecycletimeunit1, int estimatecycletimeunit2)
        {
            BundleSetupName = bundlesetupname;
            ProjectName = projectname;
            PartName = partname;
            PartID = partid;
            SetupNameUnit1 = setupnameunit1;
            SetupNameUnit2 = setupnameunit2;
            CycleNumberUnit1 = cyclenumberunit1;
            CycleNumberUnit2 = cyclenumberunit2;
            EstimateCycleTimeUnit1 = estimatecycletimeunit1;
            EstimateCycleTimeUnit2 = estimatecycletimeunit2;
        }

        #endregion

        #region [ -- Properties -- ]
        /// <summary>
        /// Defaults to Regular when neither a caller nor incoming XML supplies a bundle type.
        /// </summary>
        private BundlePackageType prvBundleType = BundlePackageType.Regular;
        public BundlePackageType BundleType
        {
            get { return prvBundleType; }
            set { prvBundleType = value; }
        }

        private string prvBundleSetupName = "";
        public string BundleSetupName
        {
            get { return prvBundleSetupName; }
            // Normalises the value so the field is never null. For example, null is stored as an
            // empty string and "  Setup A  " is stored as "Setup A". The other string setters
            // follow the same pattern.
            set
            {
                prvBundleSetupName = value;

                if (prvBundleSetupName == null)
                {
                    prvBundleSetupName = "";
                }

                // Trimming after the null check keeps Trim from being called on null.
                prvBundleSetupName = prvBundleSetupName.Trim();
            }
        }

        private string prvProjectName = "";
        public string ProjectName
        {
            get { return prvProjectName; }
            set
            {
                prvProjectName = value;

                if (prvProjectName == null)
                {
                    prvProjectName = "";
                }

                prvProjectName = prvProjectName.Trim();
            }
        }

        private string prvPartName = "";
        public string PartName
        {
            get { return prvPartName; }
            set
            {
                prvPartName = value;

                if (prvPartName == null)
                {
                    prvPartName = "";
                }

                prvPartName = prvPartName.Trim();
            }
        }

        private string prvPartID = "";
        public string PartID
        {
            get { return prvPartID; }
            set
            {
                prvPartID = value;

                if (prvPartID == null)
                {
                    prvPartID = "";
                }

                prvPartID = prvPartID.Trim();
            }
        }

        private string prvSetupNameUnit1 = "";
        public string SetupNameUnit1
        {
            get { return prvSetupNameUnit1; }
            set
            {
                prvSetupNameUnit1 = value;

                if (prvSetupNameUnit1 == null)
                {
                    prvSetupNameUnit1 = "";
                }

                prvSetupNameUnit1 = prvSetupNameUnit1.Trim();
            }
        }

        private string prvSetupNameUnit2 = "";
        public string SetupNameUnit2
        {
            get { return prvSetupNameUnit2; }
            set
            {
                prvSetupNameUnit2 = value;

                if (prvSetupNameUnit2 == null)
                {
                    prvSetupNameUnit2 = "";
                }

                prvSetupNameUnit2 = prvSetupNameUnit2.Trim();
            }
        }

        /// <summary>
        /// Cycle counts and estimated times are stored exactly as given, with no range check, so
        /// negative values are accepted.
        /// </summary>
        private int prvCycleNumberUnit1 = 0;
        public int CycleNumberUnit1
        {
            get { return prvCycleNumberUnit1; }
            set { prvCycleNumberUnit1 = value; }
        }

        private int prvCycleNumberUnit2 = 0;
        public int CycleNumberUnit2
        {
            get { return prvCycleNumberUnit2; }
            set { prvCycleNumberUnit2 = value; }
        }

        private int prvEstimateCycleTimeUnit1 = 0;
        public int EstimateCycleTimeUnit1
        {
            get { return prvEstimateCycleTimeUnit1; }
            set { prvEstimateCycleTimeUnit1 = value; }
        }

        private int prvEstimateCycleTimeUnit2 = 0;
        public int EstimateCycleTimeUnit2
        {
            get { return prvEstimateCycleTimeUnit2; }
            set { prvEstimateCycleTimeUnit2 = value; }
        }

        /// <summary>
        /// Unlike the other fields, Id has no initializer and no normalisation.
        /// </summary>
        private Guid prvId;
        public Guid Id
        {
            get => this.prvId;
            set => this.prvId = value;
        }
        #endregion

        #region [ -- XML Details -- ]

        /// <summary>
        /// Builds the payload by appending one fragment per field in a fixed order.
        /// UpdateDetailsFromXML must recognise each element name used here for a value to survive a
        /// round trip.
        /// </summary>
        protected override string GetEventDetailsXML()
        {
            string RetVal = "";
            // Casting to Enum gives the argument the static type Enum, which controls which
            // ConvertToXML overload the compiler binds to.
            RetVal += XMLFieldConversions.ConvertToXML("BundleType", BundleType);
            RetVal += XMLFieldConversions.ConvertToXML("BundleSetupName", BundleSetupName);
            RetVal += XMLFieldConversions.ConvertToXML("ProjectName", ProjectName);
            RetVal += XMLFieldConversions.ConvertToXML("PartName", PartName);
            RetVal += XMLFieldConversions.ConvertToXML("PartID", PartID);
            RetVal += XMLFieldConversions.ConvertToXML("SetupNameUnit1", SetupNameUnit1);
            RetVal += XMLFieldConversions.ConvertToXML("SetupNameUnit2", SetupNameUnit2);
            RetVal += XMLFieldConversions.ConvertToXML("CycleNumberUnit1", CycleNumberUnit1);
            RetVal += XMLFieldConversions.ConvertToXML("CycleNumberUnit2", CycleNumberUnit2);
            RetVal += XMLFieldConversions.ConvertToXML("EstimateCycleTimeUnit1", EstimateCycleTimeUnit1);
            RetVal += XMLFieldConversions.ConvertToXML("EstimateCycleTimeUnit2", EstimateCycleTimeUnit2);
            // When a field is added to this list, a matching block is also needed in
            // UpdateDetailsFromXML. Otherwise the field is written but ignored on read.
            RetVal += XMLFieldConversions.ConvertToXML("Id", Id);
            
            return RetVal;
        }

        /// <summary>
        /// Starts at the given node and processes it and every following sibling. Elements with
        /// unrecognised names are skipped silently. If a name appears more than once, the last
        /// occurrence wins. Fields whose elements are absent keep their current values. The method
        /// returns false at the first failed conversion, and fields assigned earlier in the same
        /// call keep their new values.
        /// </summary>
        protected override bool UpdateDetailsFromXML(XmlNode node)
        {
            bool IsError = false;

            // A null starting node skips the loop entirely and returns true without changing
            // anything.
            while (node != null)
            {
                if (XMLFieldConversions.IsCorrectNode("BundleType", node))
                {
                    // BundleType.GetType() yields the runtime enum type, so the converter is asked
                    // for that enum rather than a plain integer. The result is an object, and the
                    // cast unboxes it.
                    BundleType = (BundlePackageType)XMLFieldConversions.ConvertFromXML(node, BundleType.GetType(), ref IsError);
                    if (IsError == true)
                    {
                        // Returns immediately on error, so later siblings are never examined.
                        return false;
                    }
                }

                if (XMLFieldConversions.IsCorrectNode("BundleSetupName", node))
                {
                    // Calling GetType on the string property cannot hit null, because the setter
                    // guarantees a non-null value. The assignment also goes back through the
                    // setter, so the value read is trimmed again.
                    BundleSetupName = (string)XMLFieldConversions.ConvertFromXML(node, BundleSetupName.GetType(), ref IsError);
                    if (IsError == true)
                    {
                        return false;
                    }
                }

                if (XMLFieldConversions.IsCorrectNode("ProjectName", node))
                {
                    ProjectName = (string)XMLFieldConversions.ConvertFromXML(node, ProjectName.GetType(), ref IsError);
                    if (IsError == true)
                    {
                        return false;
                    }
                }

                if (XMLFieldConversions.IsCorrectNode("PartName", node))
                {
                    PartName = (string)XMLFieldConversions.ConvertFromXML(node, PartName.GetType(), ref IsError);
                    if (IsError == true)
                    {
                        return false;
                    }
                }

                if (XMLFieldConversions.IsCorrectNode("PartID", node))
                {
                    PartID = (string)XMLFieldConversions.ConvertFromXML(node, PartID.GetType(), ref IsError);
                    if (IsError == true)
                    {
                        return false;
                    }
                }

                if (XMLFieldConversions.IsCorrectNode("SetupNameUnit1", node))
                {
                    SetupNameUnit1 = (string)XMLFieldConversions.ConvertFromXML(node, SetupNameUnit1.GetType(), ref IsError);
                    if (IsError == true)
                    {
                        return false;
                    }
                }

                if (XMLFieldConversions.IsCorrectNode("SetupNameUnit2", node))
                {
                    SetupNameUnit2 = (string)XMLFieldConversions.ConvertFromXML(node, SetupNameUnit2.GetType(), ref IsError);
                    if (IsError == true)
                    {
                        return false;
                    }
                }

                if (XMLFieldConversions.IsCorrectNode("CycleNumberUnit1", node))
                {
                    // Unboxes the converted object, so the converter must return a boxed int for
                    // this cast to succeed.
                    CycleNumberUnit1 = (int)XMLFieldConversions.ConvertFromXML(node, CycleNumberUnit1.GetType(), ref IsError);
                    if (IsError == true)
                    {
                        return false;
                    }
                }

                if (XMLFieldConversions.IsCorrectNode("CycleNumberUnit2", node))
                {
                    CycleNumberUnit2 = (int)XMLFieldConversions.ConvertFromXML(node, CycleNumberUnit2.GetType(), ref IsError);
                    if (IsError == true)
                    {
                        return false;
                    }
                }

                if (XMLFieldConversions.IsCorrectNode("EstimateCycleTimeUnit1", node))
                {
                    EstimateCycleTimeUnit1 = (int)XMLFieldConversions.ConvertFromXML(node, EstimateCycleTimeUnit1.GetType(), ref IsError);
                    if (IsError == true)
                    {
                        return false;
                    }
                }

                if (XMLFieldConversions.IsCorrectNode("EstimateCycleTimeUnit2", node))
                {
                    EstimateCycleTimeUnit2 = (int)XMLFieldConversions.ConvertFromXML(node, EstimateCycleTimeUnit2.GetType(), ref IsError);
                    if (IsError == true)
                    {
                        return false;
                    }
                }

                if (XMLFieldConversions.IsCorrectNode("Id", node))
                {
                    // Guid is a value type, so Id.GetType() always succeeds, even before Id has
                    // been set.
                    Id = (Guid)XMLFieldConversions.ConvertFromXML(node, Id.GetType(), ref IsError);
                    if (IsError == true)
                    {
                        return false;
                    }
                }



            // Each node is tested against all names before the loop advances. A single element
            // therefore triggers at most one assignment, since the names are distinct.
            node = node.NextSibling;
            }

            // Returns true whenever no conversion reported an error, including when no node
            // matched any known name.
            return true;
        }

        #endregion
    }
}
