/*
 * Describes one named attribute of a transaction as trimmed text plus a data-type tag, and
 * converts it to and from XML. The typed constructors pick the tag from the C# type and format the
 * value with the invariant culture, so the stored text does not depend on the machine's locale.
 * GetEventDetailsXML writes name, type and value in that order, and UpdateDetailsFromXML reads
 * them back from sibling nodes. ASETransactionAttributeCollection holds a list of these entries,
 * which ASETrn_UpdateDetails sends as its Items.
 */
using System;
using System.Xml;
using System.Globalization;

namespace VelriTra
{
    public class ASETransactionAttributeEntry : XMLAwareEventObject
    {
        private string _attributeName = "";
        public string AttributeName
        {
            get { return _attributeName; }
            // Null becomes "" and surrounding whitespace is removed, so " Temp " is stored as
            // "Temp". The getter therefore never returns null, which UpdateDetailsFromXML relies
            // on when it calls GetType on the current value.
            set 
            {
                _attributeName = value;
                if (_attributeName == null) _attributeName = "";
                _attributeName = _attributeName.Trim();
            }
        }

        /// <summary>
        /// The default is STRING, which matches the empty value held by an entry built with the
        /// parameterless constructor.
        /// </summary>
        private ASDataType.DataType _attributeType = ASDataType.DataType.STRING;
        public ASDataType.DataType AttributeType
        {
            get { return _attributeType; }
            set { _attributeType = value; }
        }

        private string _attributeValue = "";
        public string AttributeValue
        {
            get { return _attributeValue; }
            set 
            {
                // Trimming applies to every type, so a STRING value loses any leading or trailing
                // spaces it was meant to keep.
                _attributeValue = value;
                if (_attributeValue == null) _attributeValue = "";
                _attributeValue = _attributeValue.Trim();
            }
        }

        /// <summary>
        /// Leaves the name and value empty and the type STRING, ready for UpdateDetailsFromXML to
        /// fill in.
        /// </summary>
        public ASETransactionAttributeEntry() { }

        public ASETransactionAttributeEntry(string name, bool value)
        {
            AttributeName = name;
            AttributeType = ASDataType.DataType.BOOLEAN;
            // With the invariant culture, bool formats as "True" or "False".
            AttributeValue = value.ToString(CultureInfo.InvariantCulture);
        }

        public ASETransactionAttributeEntry(string name, byte value)
        {
            AttributeName = name;
            AttributeType = ASDataType.DataType.BYTE;
            AttributeValue = value.ToString(CultureInfo.InvariantCulture);
        }

        public ASETransactionAttributeEntry(string name, char value)
        {
            AttributeName = name;
            AttributeType = ASDataType.DataType.CHAR;
            AttributeValue = value.ToString(CultureInfo.InvariantCulture);
        }

        public ASETransactionAttributeEntry(string name, double value)
        {
            AttributeName = name;
            AttributeType = ASDataType.DataType.DOUBLE;
            // The invariant culture keeps the decimal point fixed, so 2.5 is stored as "2.5" even
            // where the local culture would write "2,5".
            AttributeValue = value.ToString(CultureInfo.InvariantCulture);
        }

        public ASETransactionAttributeEntry(string name, int value)
        {
            AttributeName = name;
            // Here int maps to DWORD; elsewhere ushort maps to WORD and long maps to LONG, so the
            // tag names do not follow the C# type names.
            AttributeType = ASDataType.DataType.DWORD;
            AttributeValue = value.ToString(CultureInfo.InvariantCulture);
        }
        
        public ASETransactionAttributeEntry(string name, float value)
        {
            AttributeName = name;
            AttributeType = ASDataType.DataType.FLOAT;
            AttributeValue = value.ToString(CultureInfo.InvariantCulture);
        }

        public ASETransactionAttributeEntry(string name, long value)
        {
            AttributeName = name;
            AttributeType = ASDataType.DataType.LONG;
            AttributeValue = value.ToString(CultureInfo.InvariantCulture);
        }

        public ASETransactionAttributeEntry(string name, short value)
        {
            AttributeName = name;
            AttributeType = ASDataType.DataType.SHORT;
            AttributeValue = value.ToString(CultureInfo.InvariantCulture);
        }

        public ASETransactionAttributeEntry(string name, string value)
        {
            AttributeName = name;
            AttributeType = ASDataType.DataType.STRING;
            // A string needs no formatting, but it still goes through the setter, so null becomes
            // "" and the text is trimmed.
            AttributeValue = value;
        }

        public ASETransactionAttributeEntry(string name, ushort value)
        {
            AttributeName = name;
            AttributeType = ASDataType.DataType.WORD;
            AttributeValue = value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Fields are appended in a fixed order: AttributeName, AttributeType, AttributeValue.
        /// </summary>
        protected override string GetEventDetailsXML()
        {
            string retVal = "";
            retVal += XMLFieldConversions.ConvertToXML("AttributeName", AttributeName);
            retVal += XMLFieldConversions.ConvertToXML("AttributeType", AttributeType);
            retVal += XMLFieldConversions.ConvertToXML("AttributeValue", AttributeValue);
            return retVal;
        }

        protected override bool UpdateDetailsFromXML(System.Xml.XmlNode node)
        {
            // Walks the given node and each of its following siblings, testing every node against
            // all three field names; nodes with any other name are skipped.
            while (node != null)
            {
                bool error = false;

                if (XMLFieldConversions.IsCorrectNode("AttributeName", node) == true)
                {
                    // AttributeName is never null, so GetType returns string here and the call
                    // cannot fail on null.
                    AttributeName = (string)XMLFieldConversions.ConvertFromXML(node, AttributeName.GetType(), ref error);
                    // Returns false at the first conversion error, and any fields already read
                    // keep their new values.
                    if (error) return false;
                }

                if (XMLFieldConversions.IsCorrectNode("AttributeType", node) == true)
                {
                    // The enum type is passed so that the node text is converted to an
                    // ASDataType.DataType member.
                    AttributeType = (ASDataType.DataType)XMLFieldConversions.ConvertFromXML(node, AttributeType.GetType(), ref error);
                    if (error) return false;
                }

                if (XMLFieldConversions.IsCorrectNode("AttributeValue", node) == true)
                {
                    AttributeValue = (string)XMLFieldConversions.ConvertFromXML(node, AttributeValue.GetType(), ref error);
                    if (error) return false;
                }

                node = node.NextSibling;
            }

            return true;
        }
    }

    /// <summary>
    /// An XML-aware list of attribute entries; it adds no members of its own.
    /// </summary>
    public class ASETransactionAttributeCollection : XMLAwareEventCollection<ASETransactionAttributeEntry>
    {
        public ASETransactionAttributeCollection() { }
    }
}
