/*
 * Plain name, data type and string value triple that defaults to an empty STRING field. The
 * constructor assigns its arguments with no null checks.
 */
using System;

namespace VelriTra
{
    public class MessageFieldItem
    {
        public string Name = "";
        public ASDataType.DataType ValueType = ASDataType.DataType.STRING;
        public string Value = "";

        public MessageFieldItem() { }
        public MessageFieldItem( string name, ASDataType.DataType valuetype, string value )
        {
            Name = name; ValueType = valuetype; Value = value;
        }
    }
}
