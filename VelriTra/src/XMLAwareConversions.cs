/*
 * Converts single XML elements to and from typed values for event message serialization. Reading
 * goes through ConvertFromXML, which picks a ConvertTo* reader by the exact requested System.Type.
 * Each reader takes the node's InnerText and reports failure through the ref err flag instead of
 * throwing, returning a fallback value. Failures also record a message in the one instance field,
 * readable through GetXMLErrorDescription. Writing goes through ConvertToXML(object), which picks
 * a typed overload by runtime type; each emits one indented "<name>text</name>" line. Reader and
 * writer formats are paired so values round-trip, e.g. timestamps as 17 fixed-width digits.
 */
namespace VelriTra;

/// <summary>
/// The only state is the last error text; the converter methods keep nothing else between calls.
/// </summary>
public class XMLAwareConversions
{
    /// <summary>
    /// Set by ConvertFromXML on each failure and left untouched by successes, so after a run of
    /// conversions it holds the text of the most recent failure, until ClearXMLErrorDescription
    /// resets it.
    /// </summary>
    private string _genericMessageObjectXMLConversionErrorDescription = "";

    /// <summary>
    /// Compares the node's Name with name exactly and case-sensitively, so "sensorid" does not
    /// match "SensorID"; Name includes any namespace prefix, so "ns:SensorID" does not match
    /// either. An empty name or a null node never matches.
    /// </summary>
    public bool IsCorrectNode(string name, System.Xml.XmlNode node)
    {
        if (string.IsNullOrEmpty(name))
            return false;

        if (node == null)
            return false;

        if (node.Name != name)
            return false;

        return true;
    }

    /// <summary>
    /// Returns InnerText as is: it concatenates the text of all descendants and turns entities such
    /// as &amp;lt; back into '&lt;', with no trimming, so surrounding whitespace survives. A null
    /// node sets err and yields "".
    /// </summary>
    public string ConvertToString(System.Xml.XmlNode node, ref bool err)
    {
        err = false;
        if (node == null)
        {
            err = true;
            return "";
        }

        return node.InnerText;
    }

    /// <summary>
    /// Every numeric reader follows this pattern: err starts false, and a null node or any
    /// exception from the parse sets it. The returned value is then the type's zero, because the
    /// assignment inside the try never completed. With base 10 the text must be a plain decimal
    /// integer; "2147483648" overflows Int32 and comes back as 0 with err set.
    /// </summary>
    public int ConvertToInt(System.Xml.XmlNode node, ref bool err)
    {
        int ret = 0;
        err = false;
        if (node == null)
        {
            err = true;
            return 0;
        }

        try
        {
            ret = System.Convert.ToInt32(node.InnerText, 10);
        }
        catch
        {
            err = true;
            return ret;
        }

        return ret;
    }

    public long ConvertToLong(System.Xml.XmlNode node, ref bool err)
    {
        long ret = 0L;
        err = false;
        if (node == null)
        {
            err = true;
            return 0L;
        }

        try
        {
            ret = System.Convert.ToInt64(node.InnerText, 10);
        }
        catch
        {
            err = true;
            return ret;
        }

        return ret;
    }

    public short ConvertToShort(System.Xml.XmlNode node, ref bool err)
    {
        short ret = 0;
        err = false;
        if (node == null)
        {
            err = true;
            return 0;
        }

        try
        {
            ret = System.Convert.ToInt16(node.InnerText, 10);
        }
        catch
        {
            err = true;
            return ret;
        }

        return ret;
    }

    /// <summary>
    /// Same pattern as ConvertToInt over the UInt32 range, so text above 4294967295 sets err and
    /// returns 0.
    /// </summary>
    public uint ConvertToUInt(System.Xml.XmlNode node, ref bool err)
    {
        uint ret = 0u;
        err = false;
        if (node == null)
        {
            err = true;
            return 0u;
        }

        try
        {
            ret = System.Convert.ToUInt32(node.InnerText, 10);
        }
        catch
        {
            err = true;
            return ret;
        }

        return ret;
    }

    public ulong ConvertToULong(System.Xml.XmlNode node, ref bool err)
    {
        ulong ret = 0ul;
        err = false;
        if (node == null)
        {
            err = true;
            return 0ul;
        }

        try
        {
            ret = System.Convert.ToUInt64(node.InnerText, 10);
        }
        catch
        {
            err = true;
            return ret;
        }

        return ret;
    }

    public ushort ConvertToUShort(System.Xml.XmlNode node, ref bool err)
    {
        ushort ret = 0;
        err = false;
        if (node == null)
        {
            err = true;
            return 0;
        }

        try
        {
            ret = System.Convert.ToUInt16(node.InnerText, 10);
        }
        catch
        {
            err = true;
            return ret;
        }

        return ret;
    }

    /// <summary>
    /// Parses with the invariant culture, so '.' is the decimal separator whatever the machine's
    /// regional settings, matching what the double writer emits. Text like "abc" sets err and
    /// returns 0.
    /// </summary>
    public double ConvertToDouble(System.Xml.XmlNode node, ref bool err)
    {
        double ret = 0d;
        err = false;
        if (node == null)
        {
            err = true;
            return 0d;
        }

        try
        {
            ret = System.Convert.ToDouble(node.InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
        }
        catch
        {
            err = true;
            return ret;
        }

        return ret;
    }

    public float ConvertToFloat(System.Xml.XmlNode node, ref bool err)
    {
        float ret = 0f;
        err = false;
        if (node == null)
        {
            err = true;
            return 0f;
        }

        try
        {
            ret = System.Convert.ToSingle(node.InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
        }
        catch
        {
            err = true;
            return ret;
        }

        return ret;
    }

    public decimal ConvertToDecimal(System.Xml.XmlNode node, ref bool err)
    {
        decimal ret = 0m;
        err = false;
        if (node == null)
        {
            err = true;
            return 0m;
        }

        try
        {
            ret = System.Convert.ToDecimal(node.InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
        }
        catch
        {
            err = true;
            return ret;
        }

        return ret;
    }

    public byte ConvertToByte(System.Xml.XmlNode node, ref bool err)
    {
        byte ret = 0;
        err = false;
        if (node == null)
        {
            err = true;
            return 0;
        }

        try
        {
            ret = System.Convert.ToByte(node.InnerText, 10);
        }
        catch
        {
            err = true;
            return ret;
        }

        return ret;
    }

    public sbyte ConvertToSByte(System.Xml.XmlNode node, ref bool err)
    {
        sbyte ret = 0;
        err = false;
        if (node == null)
        {
            err = true;
            return 0;
        }

        try
        {
            ret = System.Convert.ToSByte(node.InnerText, 10);
        }
        catch
        {
            err = true;
            return ret;
        }

        return ret;
    }

    /// <summary>
    /// Takes only the first character of InnerText, so "abc" reads as 'a' and the rest is dropped.
    /// Empty text counts as an error, and '\0' is returned in both error cases.
    /// </summary>
    public char ConvertToChar(System.Xml.XmlNode node, ref bool err)
    {
        char ret = '\0';
        err = false;
        if (node == null)
        {
            err = true;
            return ret;
        }

        if (string.IsNullOrEmpty(node.InnerText))
        {
            err = true;
            return ret;
        }

        ret = node.InnerText[0];
        return ret;
    }

    /// <summary>
    /// Unlike the other readers, the fallback is the current local time, not a zero value, so a
    /// caller that ignores err gets DateTime.Now rather than DateTime.MinValue.
    /// </summary>
    public System.DateTime ConvertToDateTime(System.Xml.XmlNode node, ref bool err)
    {
        System.DateTime ret = System.DateTime.Now;
        err = false;
        if (node == null)
        {
            err = true;
            return ret;
        }

        if (string.IsNullOrEmpty(node.InnerText))
        {
            err = true;
            return ret;
        }

        // Fewer than 17 characters cannot hold the full layout, so this check keeps the Substring
        // calls below within the string. Characters past the 17th are ignored.
        if (node.InnerText.Length < 17)
        {
            err = true;
            return ret;
        }

        // expected layout: yyyyMMddHHmmssfff
        string text = node.InnerText;
        // Fixed positions: year 0–3, month 4–5, day 6–7, hour 8–9, minute 10–11, second 12–13,
        // milliseconds 14–16. These are the same widths the DateTime writer pads to.
        string yearText = text.Substring(0, 4);
        string monthText = text.Substring(4, 2);
        string dayText = text.Substring(6, 2);
        string hourText = text.Substring(8, 2);
        string minuteText = text.Substring(10, 2);
        string secondText = text.Substring(12, 2);
        string millisecondText = text.Substring(14, 3);

        try
        {
            int year = System.Convert.ToInt32(yearText, 10);
            int month = System.Convert.ToInt32(monthText, 10);
            int day = System.Convert.ToInt32(dayText, 10);
            int hour = System.Convert.ToInt32(hourText, 10);
            int minute = System.Convert.ToInt32(minuteText, 10);
            int second = System.Convert.ToInt32(secondText, 10);
            int millisecond = System.Convert.ToInt32(millisecondText, 10);
            // Fields that parse as numbers but form no valid moment, such as month "13" or hour
            // "25", make the constructor throw, which also lands in the catch with err set. The
            // result's Kind is Unspecified.
            ret = new System.DateTime(year, month, day, hour, minute, second, millisecond);
        }
        catch
        {
            err = true;
            return ret;
        }

        return ret;
    }

    /// <summary>
    /// Convert.ToBoolean accepts "True" or "False" in any letter case, with surrounding whitespace.
    /// "1", "yes" or empty text set err and return false. The bool writer emits "True"/"False", so
    /// values round-trip.
    /// </summary>
    public bool ConvertToBool(System.Xml.XmlNode node, ref bool err)
    {
        bool ret = false;
        err = false;
        if (node == null)
        {
            err = true;
            return false;
        }

        try
        {
            ret = System.Convert.ToBoolean(node.InnerText);
        }
        catch
        {
            err = true;
            return ret;
        }

        return ret;
    }

    /// <summary>
    /// There is no null check here: a null node throws inside the try and is reported as err with a
    /// null result. Enum.Parse accepts a case-sensitive member name or a numeric string, so "2"
    /// reads even when no member has that value.
    /// </summary>
    public object ConvertToEnum(System.Xml.XmlNode node, System.Type type, ref bool err)
    {
        object ret = null;
        err = false;

        try
        {
            ret = System.Enum.Parse(type, node.InnerText);
        }
        catch
        {
            err = true;
            return ret;
        }

        return ret;
    }

    /// <summary>
    /// A null node, or text in no Guid format Parse recognises, sets err and returns Guid.Empty.
    /// The hyphenated form written by Guid.ToString() is one of the accepted formats.
    /// </summary>
    public System.Guid ConvertToGuid(System.Xml.XmlNode node, ref bool err)
    {
        System.Guid ret = default(System.Guid);
        err = false;

        try
        {
            ret = System.Guid.Parse(node.InnerText);
        }
        catch
        {
            err = true;
            return ret;
        }

        return ret;
    }

    /// <summary>
    /// Builds a fresh instance of the requested type and lets its own UpdateEventFromXML read the
    /// node as given, so the nested layout is defined by that type. If the type does not implement
    /// IXMLAware, the cast gives null and the call throws inside the try, giving err and a null
    /// result. Exceptions from CreateInstance itself happen before the try and reach the caller.
    /// </summary>
    public object ConvertToList(System.Xml.XmlNode node, System.Type type, ref bool err)
    {
        IXMLAware obj = System.Activator.CreateInstance(type) as IXMLAware;
        err = false;

        try
        {
            // err is the inverse of the instance's success flag. On a false return, the partly
            // filled object is still returned alongside err.
            err = !obj.UpdateEventFromXML(node);
        }
        catch
        {
            err = true;
            return null;
        }

        return obj;
    }

    /// <summary>
    /// Dispatch is by exact type equality, so a nullable field such as int?, or an unlisted type
    /// such as DateTimeOffset, reaches the end and fails. Only enums and collections are matched by
    /// base type or name. Each branch passes err through from its reader and, on failure, stores a
    /// message naming the node; with a null node, the name in that message is empty.
    /// </summary>
    public object ConvertFromXML(System.Xml.XmlNode node, System.Type type, ref bool err)
    {
        object value = null;
        err = false;

        if (type == typeof(System.Boolean)) // check for a boolean field
        {
            value = ConvertToBool(node, ref err);
            if (err == true)
                SetXMLErrorDescription("Unable to convert " + node?.Name + " to a value type of " + type.Name + ".");
            return value;
        }

        if (type == typeof(System.Byte)) // check for a byte field
        {
            value = ConvertToByte(node, ref err);
            if (err == true)
                SetXMLErrorDescription("Unable to convert " + node?.Name + " to a value type of " + type.Name + ".");
            return value;
        }

        if (type == typeof(System.Char)) // check for a char field
        {
            value = ConvertToChar(node, ref err);
            if (err == true)
                SetXMLErrorDescription("Unable to convert " + node?.Name + " to a value type of " + type.Name + ".");
            return value;
        }

        if (type == typeof(System.DateTime)) // check for a datetime field
        {
            value = ConvertToDateTime(node, ref err);
            if (err == true)
                SetXMLErrorDescription("Unable to convert " + node?.Name + " to a value type of " + type.Name + ".");
            return value;
        }

        if (type == typeof(System.Double)) // check for a double field
        {
            value = ConvertToDouble(node, ref err);
            if (err == true)
                SetXMLErrorDescription("Unable to convert " + node?.Name + " to a value type of " + type.Name + ".");
            return value;
        }

        if (type == typeof(System.Decimal)) // check for a decimal field
        {
            value = ConvertToDecimal(node, ref err);
            if (err == true)
                SetXMLErrorDescription("Unable to convert " + node?.Name + " to a value type of " + type.Name + ".");
            return value;
        }

        // Matches any concrete enum, whose BaseType is System.Enum, as well as System.Enum itself.
        if (type == typeof(System.Enum) || (type.BaseType == typeof(System.Enum))) // check for an enum field
        {
            value = ConvertToEnum(node, type, ref err);
            if (err == true)
                SetXMLErrorDescription("Unable to convert " + node?.Name + " to a value type of " + type.Name + ".");
            // On failure, a concrete enum yields its zero value from Activator.CreateInstance
            // instead of null, so a caller's unboxing cast to the enum type does not throw.
            // System.Enum itself is not IsEnum and still returns null.
            return (err == true && type.IsEnum) ? System.Activator.CreateInstance(type) : value;
        }

        if (type == typeof(System.Single)) // check for a float field
        {
            value = ConvertToFloat(node, ref err);
            if (err == true)
                SetXMLErrorDescription("Unable to convert " + node?.Name + " to a value type of " + type.Name + ".");
            return value;
        }

        if (type == typeof(System.Int32)) // check for a int field
        {
            value = ConvertToInt(node, ref err);
            if (err == true)
                SetXMLErrorDescription("Unable to convert " + node?.Name + " to a value type of " + type.Name + ".");
            return value;
        }

        if (type == typeof(System.Int64)) // check for a long field
        {
            value = ConvertToLong(node, ref err);
            if (err == true)
                SetXMLErrorDescription("Unable to convert " + node?.Name + " to a value type of " + type.Name + ".");
            return value;
        }

        if (type == typeof(System.SByte)) // check for a sbyte field
        {
            value = ConvertToSByte(node, ref err);
            if (err == true)
                SetXMLErrorDescription("Unable to convert " + node?.Name + " to a value type of " + type.Name + ".");
            return value;
        }

        if (type == typeof(System.Int16)) // check for a short field
        {
            value = ConvertToShort(node, ref err);
            if (err == true)
                SetXMLErrorDescription("Unable to convert " + node?.Name + " to a value type of " + type.Name + ".");
            return value;
        }

        if (type == typeof(System.String)) // check for a string field
        {
            value = ConvertToString(node, ref err);
            if (err == true)
                SetXMLErrorDescription("Unable to convert " + node?.Name + " to a value type of " + type.Name + ".");
            return value;
        }

        if (type == typeof(System.UInt32)) // check for a uint field
        {
            value = ConvertToUInt(node, ref err);
            if (err == true)
                SetXMLErrorDescription("Unable to convert " + node?.Name + " to a value type of " + type.Name + ".");
            return value;
        }

        if (type == typeof(System.UInt64)) // check for a ulong field
        {
            value = ConvertToULong(node, ref err);
            if (err == true)
                SetXMLErrorDescription("Unable to convert " + node?.Name + " to a value type of " + type.Name + ".");
            return value;
        }

        if (type == typeof(System.UInt16)) // check for a ushort field
        {
            value = ConvertToUShort(node, ref err);
            if (err == true)
                SetXMLErrorDescription("Unable to convert " + node?.Name + " to a value type of " + type.Name + ".");
            return value;
        }

        if (type == typeof(System.Guid)) // check for a guid field
        {
            value = ConvertToGuid(node, ref err);
            if (err == true)
                SetXMLErrorDescription("Unable to convert " + node?.Name + " to a value type of " + type.Name + ".");
            return value;
        }

        // Reads the nested DataType enum and wraps it in a new ASDataType; on failure the result
        // stays the enum reader's null.
        if (type == typeof(ASDataType)) // check for a data type field, written as its DataType name
        {
            value = ConvertToEnum(node, typeof(ASDataType.DataType), ref err);
            if (err == true)
                SetXMLErrorDescription("Unable to convert " + node?.Name + " to a value type of " + type.Name + ".");
            else
                value = new ASDataType((ASDataType.DataType)value);
            return value;
        }

#pragma warning disable S1157
        // Type.Name of a generic type carries an arity suffix, as in XMLAwareEventCollection`1, so
        // a prefix match covers every closed generic form and its direct subclasses. A deeper
        // subclass, whose BaseType is itself a subclass with another name, does not match.
        if ((type.Name.IndexOf("XMLAwareEventCollection") == 0) || (type.BaseType.Name.IndexOf("XMLAwareEventCollection") == 0)) // check for a collection field
#pragma warning restore S1157
        {
            value = ConvertToList(node, type, ref err);
            if (err == true)
                SetXMLErrorDescription("Unable to convert " + node?.Name + " to a value type of " + type.Name + ".");
            return value;
        }

        // For any other type, err is set and null returned. The message is recorded only when node
        // is not null, so with a null node the earlier message stays in place.
        err = true;
        if (node != null)
            SetXMLErrorDescription("Invalid value type " + type.Name + " specified for " + node.Name + ".");
        return null;
    }

    /// <summary>
    /// value must not be null, since GetType is called on it before any check. Each branch unboxes
    /// to the exact runtime type so that overload resolution selects a typed writer below; without
    /// the cast, the call would bind back to this object overload.
    /// </summary>
    public string ConvertToXML(string name, object value)
    {
        IXMLAware obj = null;

        if (value.GetType() == typeof(System.Char))
            return ConvertToXML(name, (System.Char)value);
        if (value.GetType() == typeof(System.DateTime))
            return ConvertToXML(name, (System.DateTime)value);
        if (value.GetType() == typeof(System.String))
            return ConvertToXML(name, (System.String)value);
        if (value.GetType() == typeof(System.Int32))
            return ConvertToXML(name, (System.Int32)value);
        if (value.GetType() == typeof(System.Int64))
            return ConvertToXML(name, (System.Int64)value);
        if (value.GetType() == typeof(System.Int16))
            return ConvertToXML(name, (System.Int16)value);
        if (value.GetType() == typeof(System.SByte))
            return ConvertToXML(name, (System.SByte)value);
        if (value.GetType() == typeof(System.UInt32))
            return ConvertToXML(name, (System.UInt32)value);
        if (value.GetType() == typeof(System.UInt64))
            return ConvertToXML(name, (System.UInt64)value);
        if (value.GetType() == typeof(System.UInt16))
            return ConvertToXML(name, (System.UInt16)value);
        if (value.GetType() == typeof(System.Byte))
            return ConvertToXML(name, (System.Byte)value);
        if (value.GetType() == typeof(System.Boolean))
            return ConvertToXML(name, (System.Boolean)value);
        if (value.GetType() == typeof(System.Decimal))
            return ConvertToXML(name, (System.Decimal)value);
        if (value.GetType() == typeof(System.Double))
            return ConvertToXML(name, (System.Double)value);
        if (value.GetType() == typeof(System.Single))
            return ConvertToXML(name, (System.Single)value);
        if (value.GetType() == typeof(System.Enum) || value.GetType().BaseType == typeof(System.Enum))
            return ConvertToXML(name, (System.Enum)value);
        if (value.GetType() == typeof(System.Guid))
            return ConvertToXML(name, (System.Guid)value);
        // ASDataType is written through its Type member, so the ASDataType branch of
        // ConvertFromXML must parse that same representation.
        if (value.GetType() == typeof(ASDataType))
            return ConvertToXML(name, ((ASDataType)value).Type);

        // Any other IXMLAware value renders its own body, which ConvertToXMLList wraps in an outer
        // element. Values of any remaining type produce "" and are left out of the output without
        // an error.
        obj = value as IXMLAware;
        if (obj != null)
            return ConvertToXMLList(name, obj.GetEventXML(name));
        return "";
    }

    /// <summary>
    /// The body is inserted without escaping because it is already XML text. An empty body drops
    /// the outer element too.
    /// </summary>
    public string ConvertToXMLList(string name, string value)
    {
        string xml = "";
        if (value == "")
            return "";

        xml += VelriTra.XMLFormatHelper.GetIndent() + "<" + name + ">" + System.Environment.NewLine;
        xml += value;
        xml += VelriTra.XMLFormatHelper.GetIndent() + "</" + name + ">" + System.Environment.NewLine;
        return xml;
    }

    /// <summary>
    /// An empty string produces no element at all, so a reader looking for that element finds none
    /// and leaves its target as it was. SecurityElement.Escape turns &lt;, &gt;, &amp;, " and '
    /// into entities; for example "a&lt;b" becomes "a&amp;lt;b", which InnerText decodes on
    /// reading.
    /// </summary>
    public string ConvertToXML(string name, string value)
    {
        if (value == "")
            return "";
        return VelriTra.XMLFormatHelper.GetIndent() + "<" + name + ">" + System.Security.SecurityElement.Escape(value) + "</" + name + ">" + System.Environment.NewLine;
    }

    /// <summary>
    /// Unlike the string overload, a char is always emitted, as a one-character element that
    /// ConvertToChar reads back.
    /// </summary>
    public string ConvertToXML(string name, char value)
    {
        return VelriTra.XMLFormatHelper.GetIndent() + "<" + name + ">" + System.Security.SecurityElement.Escape(value.ToString()) + "</" + name + ">" + System.Environment.NewLine;
    }

    /// <summary>
    /// Zero-padded fields give exactly 17 digits, the layout ConvertToDateTime expects. Precision
    /// finer than milliseconds is dropped, and Kind is not written, so a UTC value reads back as
    /// Unspecified.
    /// </summary>
    public string ConvertToXML(string name, System.DateTime value)
    {
        string xml = "";
        xml += value.Year.ToString("0000");
        xml += value.Month.ToString("00");
        xml += value.Day.ToString("00");
        xml += value.Hour.ToString("00");
        xml += value.Minute.ToString("00");
        xml += value.Second.ToString("00");
        xml += value.Millisecond.ToString("000");
        return VelriTra.XMLFormatHelper.GetIndent() + "<" + name + ">" + xml + "</" + name + ">" + System.Environment.NewLine;
    }

    /// <summary>
    /// Every numeric writer formats with the invariant culture and routes through the string
    /// writer, sharing its escaping and newline. A number's text is never empty, so the element is
    /// always written; -5 becomes "&lt;name&gt;-5&lt;/name&gt;".
    /// </summary>
    public string ConvertToXML(string name, int value)
    {
        return ConvertToXML(name, value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
    }

    public string ConvertToXML(string name, long value)
    {
        return ConvertToXML(name, value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
    }

    public string ConvertToXML(string name, short value)
    {
        return ConvertToXML(name, value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
    }

    public string ConvertToXML(string name, sbyte value)
    {
        return ConvertToXML(name, value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
    }

    public string ConvertToXML(string name, byte value)
    {
        return ConvertToXML(name, value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
    }

    public string ConvertToXML(string name, uint value)
    {
        return ConvertToXML(name, value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
    }

    public string ConvertToXML(string name, ulong value)
    {
        return ConvertToXML(name, value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
    }

    public string ConvertToXML(string name, ushort value)
    {
        return ConvertToXML(name, value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
    }

    /// <summary>
    /// bool.ToString ignores the format provider and gives "True" or "False".
    /// </summary>
    public string ConvertToXML(string name, bool value)
    {
        return ConvertToXML(name, value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
    }

    public string ConvertToXML(string name, decimal value)
    {
        return ConvertToXML(name, value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
    }

    /// <summary>
    /// Invariant formatting writes 0.5 as "0.5" on every machine, which the invariant parse in
    /// ConvertToDouble reads back.
    /// </summary>
    public string ConvertToXML(string name, double value)
    {
        return ConvertToXML(name, value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
    }

    public string ConvertToXML(string name, float value)
    {
        return ConvertToXML(name, value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
    }

    public string ConvertToXML(string name, System.Guid value)
    {
        return ConvertToXML(name, value.ToString());
    }

    /// <summary>
    /// Enum.ToString gives the member name, or the number when no member matches; Enum.Parse
    /// accepts both forms on reading.
    /// </summary>
    public string ConvertToXML(string name, System.Enum value)
    {
        return ConvertToXML(name, value.ToString());
    }

    /// <summary>
    /// Overwrites rather than appends, so only the latest failure's text is kept.
    /// </summary>
    public void SetXMLErrorDescription(string text)
    {
        _genericMessageObjectXMLConversionErrorDescription = text;
    }

    public string GetXMLErrorDescription()
    {
        return _genericMessageObjectXMLConversionErrorDescription;
    }

    /// <summary>
    /// Successful conversions never reset the text, so call this before a batch when the text
    /// should reflect only that batch.
    /// </summary>
    public void ClearXMLErrorDescription()
    {
        _genericMessageObjectXMLConversionErrorDescription = "";
    }

}
