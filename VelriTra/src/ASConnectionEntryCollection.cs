using System.Collections.Generic;

namespace VelriTra
{
    /// <summary>
    /// Connection list collection class
    /// </summary>
    public class ASConnectionEntryCollection : List<ASConnectionEntry>
    {
        /// <summary>
        /// Function to clone this object
        /// </summary>
        /// <returns>ASConnectionEntryCollection object</returns>
        public ASConnectionEntryCollection Clone()
        {
            // Init
            ASConnectionEntryCollection retval = new ASConnectionEntryCollection();

            // Clone the entries
            int ci = 0;
            for (ci = 0; ci < Count; ++ci)
            {
                retval.Add(this[ci].Clone());
            }

            // Return results
            return retval;
        }
    }
}
