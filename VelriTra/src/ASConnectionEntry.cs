/*
 * Holds one connection record: an active flag, an ID, an address and a collection of parameter
 * pairs, with Clone producing a copy. The ID and Address setters turn null into an empty string
 * and trim whitespace, and the Parameters setter replaces null with a new empty collection, so
 * these properties never return null. The three-argument constructor sends id and address through
 * those setters, so the same normalisation applies at construction.
 */
using System;

namespace VelriTra
{
    public class ASConnectionEntry
    {
        //########################################
        //## Object members
        //########################################
        private bool prvActive = false;
        private string prvAddress = "";
        private string prvID = "";
        private ASParameterPairCollection prvParameters = new ASParameterPairCollection();

        //########################################
        //## Object constructors and Destructor
        //########################################
        public ASConnectionEntry()
        {

        }

        public ASConnectionEntry(bool active, string id, string address)
        {
            prvActive = active;
            // Assigned through the property rather than the field so that, for example, an id of "
            // A1 " is stored as "A1" and a null id becomes an empty string.
            ID = id;
            Address = address;
        }

        //########################################
        //## Object properties
        //########################################
        public bool Active
        {
            set
            {
                prvActive = value;
            }
            get
            {
                return prvActive;
            }
        }

        public string ID
        {
            set
            {
                prvID = value;
                if (prvID == null)
                {
                    prvID = "";
                }
                prvID = prvID.Trim();
            }
            get
            {
                return prvID;
            }
        }


        public string Address
        {
            set
            {
                prvAddress = value;
                if (prvAddress == null)
                {
                    prvAddress = "";
                }
                prvAddress = prvAddress.Trim();
            }
            get
            {
                return prvAddress;
            }
        }

        public ASParameterPairCollection Parameters
        {
            get
            {
                return prvParameters;
            }
            set
            {
                prvParameters = value;
                if (prvParameters == null)
                {
                    prvParameters = new ASParameterPairCollection();
                }
            }
        }

        //########################################
        //## Object methods
        //########################################
        public ASConnectionEntry Clone()
        {
            // Create and populate the object
            ASConnectionEntry retval = new ASConnectionEntry(prvActive, prvID, prvAddress);
            // Assigns the result of the collection's Clone rather than prvParameters itself, so
            // the copy is not handed this entry's collection reference; the id and address fields
            // passed to the constructor above are already trimmed, so the setters leave them as
            // they are.
            retval.Parameters = prvParameters.Clone();

            // Return results
            return retval;
        }
    }
}
