/*
 * Holds an identifier/value string pair with normalizing setters, plus a list type that
 * deep-copies its pairs. Identifiers are made non-null, trimmed and upper-case, while values are
 * only made non-null.
 */
using System;
using System.Collections.Generic;

namespace VelriTra
{
    public class ASParameterPair
    {
        string prvID = "";
        string prvValue = "";

        public ASParameterPair() { }
        public ASParameterPair(string id, string value) { ID = id; Value = value; }

        public string ID
        {
            get { return prvID; }
            set
            {
                prvID = value;
                if (prvID == null)
                {
                    prvID = "";
                }
                // For example " speed " is stored as "SPEED"; ToUpper follows the current culture.
                prvID = prvID.Trim().ToUpper();
            }
        }

        public string Value
        {
            get { return prvValue; }
            set
            {
                prvValue = value;
                if (prvValue == null)
                {
                    prvValue = "";
                }
            }
        }

        public ASParameterPair Clone()
        {
            // The fields are already normalized, so passing them back through the setters leaves
            // them unchanged.
            return new ASParameterPair(prvID, prvValue);
        }
    }

    public class ASParameterPairCollection : List<ASParameterPair>
    {
        public ASParameterPairCollection Clone()
        {
            ASParameterPairCollection temp = new ASParameterPairCollection();
            // Each pair is cloned into the new list, so editing the copy's pairs leaves the
            // original's untouched.
            for ( int i = 0; i < this.Count; i++ )
            {
                temp.Add( this[ i ].Clone() );            
            }

            return temp;
        }
    }
}
