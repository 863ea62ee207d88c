/*
 * Converts OPC item data types between an enum, a display label and a .NET type name, using one
 * static lookup table. The constructors and string setters search the table by label or by .NET
 * name, and fall back to UNKNOWN when no row matches. The getters search by enum value and return
 * either string. OPCItem uses the .NET-name form to turn a browsed data type property into a
 * label.
 */
using System;
using System.Collections.Generic;

namespace WAIASOPC
{
    public class OPCItemType
    {
        public enum OPCType
            {
            UNKNOWN,
            NATIVE,
            BOOLEAN,
            BOOLEANARRAY,
            BYTE,
            BYTEARRAY,
            CHAR,
            CHARARRAY,
            WORD,
            WORDARRAY,
            SHORT,
            SHORTARRAY,
            DWORD,
            DWORDARRAY,
            LONG,
            LONGARRAY,
            FLOAT,
            FLOATARRAY,
            DOUBLE,
            DOUBLEARRAY,
            STRING,
            STRINGARRAY,
            };

        /// <summary>
        /// One table row holds the enum value, the display label and the .NET type name.
        /// </summary>
        class itemType
        {
            public OPCType m_opc;
            public String m_str;
            public String m_dotNet;
            
            public itemType(OPCType type, String str, String strDotNet)
            {
                m_opc = type;
                m_str = str;
                m_dotNet = strDotNet;
            }
        };

        OPCType m_type = OPCType.UNKNOWN;
        
        /// <summary>
        /// Every enum member has exactly one row. The string getters rely on this, because they
        /// dereference the Find result without a null check.
        /// </summary>
        private static List<itemType> itemTypeList = new List<itemType>
        {
            new itemType(OPCType.UNKNOWN, "UNKNOWN", "UNKNOWN"),
            new itemType(OPCType.NATIVE, "Native", "NATIVE"),
            new itemType(OPCType.BOOLEAN, "Boolean", "System.Boolean"),
            new itemType(OPCType.BOOLEANARRAY, "Boolean Array", "System.Boolean[]"),
            new itemType(OPCType.BYTE, "Byte", "System.Byte"),
            new itemType(OPCType.BYTEARRAY, "Byte Array", "System.Byte[]"),
            new itemType(OPCType.CHAR, "Char", "System.SByte"),
            new itemType(OPCType.CHARARRAY, "Char Array", "System.SByte[]"),
            new itemType(OPCType.WORD, "Word", "System.UInt16"),
            new itemType(OPCType.WORDARRAY, "Word Array", "System.UInt16[]"),
            new itemType(OPCType.SHORT, "Short", "System.Int16"),
            new itemType(OPCType.SHORTARRAY, "Short Array", "System.Int16[]"),
            new itemType(OPCType.DWORD, "DWord", "System.UInt32"),
            new itemType(OPCType.DWORDARRAY, "DWord Array", "System.UInt32[]"),
            new itemType(OPCType.LONG, "Long", "System.Int32"),
            new itemType(OPCType.LONGARRAY, "Long Array", "System.Int32[]"),
            new itemType(OPCType.FLOAT, "Float", "System.Single"),
            new itemType(OPCType.FLOATARRAY, "Float Array", "System.Single[]"),
            new itemType(OPCType.DOUBLE, "Double", "System.Double"),
            new itemType(OPCType.DOUBLEARRAY, "Double Array", "System.Double[]"),
            new itemType(OPCType.STRING, "String", "System.String"),
            new itemType(OPCType.STRINGARRAY, "String Array", "System.String[]"),
        };

        public OPCItemType() { m_type = OPCType.UNKNOWN; }
        public OPCItemType(OPCType type) { m_type = type; }
        /// <summary>
        /// Parses a display label; for example, "Float Array" gives FLOATARRAY.
        /// </summary>
        public OPCItemType(String type) { saveAsString(type, false); }
        public OPCItemType(String type, Boolean isDotNet) { saveAsString(type, isDotNet); }

        private void saveAsString(String type, Boolean isDotNet)
        {
            itemType it;

            // The match is exact and case-sensitive, so "float" matches no row and yields UNKNOWN.
            // Note that both CHAR rows map to SByte types.
            it = itemTypeList.Find(i => (isDotNet ? i.m_dotNet : i.m_str) == type);

            if (null != it)
                m_type = it.m_opc;
            else
                m_type = OPCType.UNKNOWN;
        }

        public OPCType m_Type { get { return m_type; } set { m_type = value; } }
        /// <summary>
        /// For example, LONG gives "Long". Assigning a string parses it as a display label.
        /// </summary>
        public String m_TypeAsString { get { return itemTypeList.Find(i => i.m_opc == m_type).m_str; } set { saveAsString(value, false); } }
        /// <summary>
        /// For example, DOUBLE gives "System.Double". Assigning a string parses it as a .NET type
        /// name.
        /// </summary>
        public String m_TypeAsDotNetString { get { return itemTypeList.Find(i => i.m_opc == m_type).m_dotNet; } set { saveAsString(value, true); } }
    };
}
