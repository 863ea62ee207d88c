/*
 * Wraps a single DataType code and converts between it and two text forms: short names such as
 * "Byte Array" and .NET type names such as "System.Byte[]". The string constructor parses a name
 * through Create, which upper-cases the input and matches it against both naming styles; AsString
 * and AsDotNetString go the other way. Names that match no case and codes with no case of their
 * own fall back to UNKNOWN instead of raising an error, so callers must check for that value.
 */
using System;

namespace VelriTra
{
    /// <summary>
    /// AS data type class
    /// </summary>
    public class ASDataType
    {
        /// <summary>
        /// Enum for data value type
        /// </summary>
        public enum DataType
        {
            /// <summary>
            /// Codes run from 1 to 22 (0x0001 to 0x0016) with no zero member, so a
            /// default(DataType) value of 0 matches no case in AsString or AsDotNetString and
            /// yields "UNKNOWN".
            /// </summary>
            BOOLEAN = 0x0001,
            BOOLEANARRAY = 0x0002,
            BYTE = 0x0003,
            BYTEARRAY = 0x0004,
            CHAR = 0x0005,
            CHARARRAY = 0x0006,
            DOUBLE = 0x0007,
            DOUBLEARRAY = 0x0008,
            DWORD = 0x0009,
            DWORDARRAY = 0x000A,
            FLOAT = 0x000B,
            FLOATARRAY = 0x000C,
            LONG = 0x000D,
            LONGARRAY = 0x000E,
            /// <summary>
            /// NATIVE (15) has no array partner and UNKNOWN (20) sits among the others, so the
            /// parity of a code cannot tell an array type from a scalar one: BYTEARRAY is 4 but
            /// SHORTARRAY is 17.
            /// </summary>
            NATIVE = 0x000F,
            SHORT = 0x0010,
            SHORTARRAY = 0x0011,
            STRING = 0x0012,
            STRINGARRAY = 0x0013,
            UNKNOWN = 0x0014,
            WORD = 0x0015,
            WORDARRAY = 0x0016
        }

        /// <summary>
        /// Object members
        /// </summary>
        private DataType _type = DataType.UNKNOWN;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <returns>None</returns>
        public ASDataType()
        {
        }

        /// <summary>
        /// Constructor, DataType argument
        /// </summary>
        /// <param name="type">AT.DataType, default data type</param>
        /// <returns>None</returns>
        public ASDataType(DataType type)
        {
            _type = type;
        }

        /// <summary>
        /// Constructor, string argument
        /// </summary>
        /// <param name="type">String, default data type</param>
        /// <returns>None</returns>
        public ASDataType(string type)
        {
            // Any name Create does not recognise leaves the type as UNKNOWN; a null name throws
            // NullReferenceException from the ToUpper call inside Create.
            Create(type);
        }

        /// <summary>
        /// Type property
        /// </summary>
        public DataType Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        /// <summary>
        /// Function to set the type from its name
        /// </summary>
        /// <param name="type">String, data type</param>
        private void Create(string type)
        {
            // Generate values accepted
            string typeX = type.ToUpper();
            // Matching ignores case only because the input was upper-cased; whitespace is not
            // trimmed, so " Byte" reaches the default and becomes UNKNOWN.
            switch (typeX)
            {
                case "BOOLEAN":
                case "SYSTEM.BOOLEAN":
                    _type = DataType.BOOLEAN;
                    break;

                // The Boolean array is matched only as "BOOLEAN ARRAY" or "SYSTEM.BOOLEAN[]", so
                // "BOOLEANARRAY" without the space reaches the default and becomes UNKNOWN.
                case "BOOLEAN ARRAY":
                case "SYSTEM.BOOLEAN[]":
                    _type = DataType.BOOLEANARRAY;
                    break;

                case "BYTE":
                case "SYSTEM.BYTE":
                    _type = DataType.BYTE;
                    break;

                case "BYTEARRAY":
                case "BYTE ARRAY":
                case "SYSTEM.BYTE[]":
                    _type = DataType.BYTEARRAY;
                    break;

                case "CHAR":
                // CHAR is selected by the signed System.SByte, not System.Char, so the name
                // "System.Char" becomes UNKNOWN.
                case "SYSTEM.SBYTE":
                    _type = DataType.CHAR;
                    break;

                case "CHARARRAY":
                case "CHAR ARRAY":
                case "SYSTEM.SBYTE[]":
                    _type = DataType.CHARARRAY;
                    break;

                case "DOUBLE":
                case "SYSTEM.DOUBLE":
                    _type = DataType.DOUBLE;
                    break;

                case "DOUBLEARRAY":
                case "DOUBLE ARRAY":
                case "SYSTEM.DOUBLE[]":
                    _type = DataType.DOUBLEARRAY;
                    break;

                case "DWORD":
                case "SYSTEM.UINT32":
                    _type = DataType.DWORD;
                    break;

                case "DWORDARRAY":
                case "DWORD ARRAY":
                case "SYSTEM.UINT32[]":
                    _type = DataType.DWORDARRAY;
                    break;

                case "FLOAT":
                case "SYSTEM.SINGLE":
                    _type = DataType.FLOAT;
                    break;

                case "FLOATARRAY":
                case "FLOAT ARRAY":
                case "SYSTEM.SINGLE[]":
                    _type = DataType.FLOATARRAY;
                    break;

                // Both "SYSTEM.LONG" and "SYSTEM.INT32" select LONG, while AsDotNetString returns
                // "System.Int32", so parsing "System.Long" and printing it gives "System.Int32";
                // "System.Int64" matches nothing and becomes UNKNOWN.
                case "LONG":
                case "SYSTEM.LONG":
                case "SYSTEM.INT32":
                    _type = DataType.LONG;
                    break;

                case "LONGARRAY":
                case "LONG ARRAY":
                case "SYSTEM.LONG[]":
                case "SYSTEM.INT32[]":
                    _type = DataType.LONGARRAY;
                    break;

                // AsDotNetString returns "Native" for this type, which upper-cases to "NATIVE"
                // here, so it parses back to NATIVE.
                case "NATIVE":
                case "SYSTEM.NATIVE":
                    _type = DataType.NATIVE;
                    break;

                case "SHORT":
                case "SYSTEM.INT16":
                    _type = DataType.SHORT;
                    break;

                case "SHORTARRAY":
                case "SHORT ARRAY":
                case "SYSTEM.INT16[]":
                    _type = DataType.SHORTARRAY;
                    break;

                case "STRING":
                case "SYSTEM.STRING":
                    _type = DataType.STRING;
                    break;

                case "STRINGARRAY":
                case "STRING ARRAY":
                case "SYSTEM.STRING[]":
                    _type = DataType.STRINGARRAY;
                    break;

                case "WORD":
                case "SYSTEM.UINT16":
                    _type = DataType.WORD;
                    break;

                case "WORDARRAY":
                case "WORD ARRAY":
                case "SYSTEM.UINT16[]":
                    _type = DataType.WORDARRAY;
                    break;

                // The text "UNKNOWN" returned by both output methods also lands here, so it parses
                // back to UNKNOWN.
                default:
                    _type = DataType.UNKNOWN;
                    break;
            }
        }

        /// <summary>
        /// Function to get the data type as a string
        /// </summary>
        /// <returns>String, data type</returns>
        public string AsString()
        {
            // Switch on type
            switch (_type)
            {
                // Each string returned here, once upper-cased by Create, matches one of its cases,
                // so AsString output parses back to the same code; for example "Dword Array"
                // becomes "DWORD ARRAY" and selects DWORDARRAY.
                case DataType.BOOLEAN: return "Boolean";
                case DataType.BOOLEANARRAY: return "Boolean Array";
                case DataType.BYTE: return "Byte";
                case DataType.BYTEARRAY: return "Byte Array";
                case DataType.CHAR: return "Char";
                case DataType.CHARARRAY: return "Char Array";
                case DataType.DOUBLE: return "Double";
                case DataType.DOUBLEARRAY: return "Double Array";
                case DataType.DWORD: return "Dword";
                case DataType.DWORDARRAY: return "Dword Array";
                case DataType.FLOAT: return "Float";
                case DataType.FLOATARRAY: return "Float Array";
                case DataType.LONG: return "Long";
                case DataType.LONGARRAY: return "Long Array";
                case DataType.NATIVE: return "Native";
                case DataType.SHORT: return "Short";
                case DataType.SHORTARRAY: return "Short Array";
                case DataType.STRING: return "String";
                case DataType.STRINGARRAY: return "String Array";
                case DataType.WORD: return "Word";
                case DataType.WORDARRAY: return "Word Array";
                // Covers UNKNOWN as well as any value that is not a member of the enum, such as 0.
                default: return "UNKNOWN";
            }
        }

        /// <summary>
        /// Function to get the data type as a string
        /// </summary>
        /// <returns>String, data type</returns>
        public string AsDotNetString()
        {
            // Switch on type
            switch (_type)
            {
                // Each name returned here is accepted by Create and selects the same code; Create
                // also accepts aliases such as "System.Long" that this method never produces.
                case DataType.BOOLEAN: return "System.Boolean";
                case DataType.BOOLEANARRAY: return "System.Boolean[]";
                case DataType.BYTE: return "System.Byte";
                case DataType.BYTEARRAY: return "System.Byte[]";
                case DataType.CHAR: return "System.SByte";
                case DataType.CHARARRAY: return "System.SByte[]";
                case DataType.DOUBLE: return "System.Double";
                case DataType.DOUBLEARRAY: return "System.Double[]";
                case DataType.DWORD: return "System.UInt32";
                case DataType.DWORDARRAY: return "System.UInt32[]";
                case DataType.FLOAT: return "System.Single";
                case DataType.FLOATARRAY: return "System.Single[]";
                case DataType.LONG: return "System.Int32";
                case DataType.LONGARRAY: return "System.Int32[]";
                case DataType.NATIVE: return "Native";
                case DataType.SHORT: return "System.Int16";
                case DataType.SHORTARRAY: return "System.Int16[]";
                case DataType.STRING: return "System.String";
                case DataType.STRINGARRAY: return "System.String[]";
                case DataType.WORD: return "System.UInt16";
                case DataType.WORDARRAY: return "System.UInt16[]";
                default: return "UNKNOWN";
            }
        }
    }
}
