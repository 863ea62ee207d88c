/*
 * Holds one configurable setting as text plus a data type, an options list and a visibility flag,
 * and moves it along three paths: GetValue turns the string Value into a typed result, Update
 * copies most fields from another setting with the same Id, and the two XML overrides write the
 * fields as elements and read them back by walking sibling nodes. The constructor's non-null
 * defaults matter to the reader, which uses each property's current runtime type to choose the
 * conversion.
 */
using System;
using System.Linq;


namespace VelriTra
{ 
   #region ConfigField
   /// <summary>
   /// Base class for containing general identifying and associated data.
   /// </summary>
   public class ConfigField : XMLAwareEventObject
   {
      #region Construction.

      /// <summary>
      /// Default constructor.  fields are populated with some defaults
      /// </summary>
      public ConfigField()
      {
         // Every string property starts empty rather than null, because UpdateDetailsFromXML calls
         // GetType() on the current value; Id is left as Guid.Empty.
         ValueDataType = new ASDataType(ASDataType.DataType.STRING);
         ValueOptions = new XMLAwareEventCollection<string>();
         Visible = true;
         Label = string.Empty;
         Value = string.Empty;
         DefaultValue = string.Empty;
         Minimum = string.Empty;
         Maximum = string.Empty;
         Description = string.Empty;
      }

      /// <summary>
      /// Copy Constructor
      /// </summary>
      /// <param name="cfgItem"></param>
      public ConfigField(ConfigField cfgItem)
      {
         // Each property is assigned directly from cfgItem, and a null cfgItem throws
         // NullReferenceException; Id is not copied and stays Guid.Empty, so Update will match
         // this copy only against fields whose Id is also empty.
         ValueDataType = cfgItem.ValueDataType;
         ValueOptions = cfgItem.ValueOptions;
         Visible = cfgItem.Visible;
         Label = cfgItem.Label;
         Value = cfgItem.Value;
         DefaultValue = cfgItem.DefaultValue;
         Minimum = cfgItem.Minimum;
         Maximum = cfgItem.Maximum;
         Description = cfgItem.Description;
      }

      #endregion

      #region Properties

      /// <summary>
      /// Identity that Update compares to decide whether another field describes the same setting.
      /// </summary>
      Guid id;
      /// <summary>
      /// Get/Set the ID of this config field.
      /// </summary>      
      public Guid Id
      {
         get { return id; }
         set { id = value; }
      }

      string label;
      /// <summary>
      /// Get/Set the label of this config field.
      /// </summary>      
      public string Label
      {
         get { return label; }
         set { label = value; }
      }

      string value;
      /// <summary>
      /// Get/Set the value of this config field.
      /// </summary>      
      public string Value
      {
         get { return value; }
         set { this.value = value; }
      }

      ASDataType valueDataType;
      /// <summary>
      /// Get/Set the data type of the value.
      /// </summary>      
      public ASDataType ValueDataType
      {
         get { return valueDataType; }
         set { valueDataType = value; }
      }

      XMLAwareEventCollection<string> valueOptions;
      /// <summary>
      /// Get/Set the options available for the value.
      /// </summary>      
      public XMLAwareEventCollection<string> ValueOptions
      {
         get { return valueOptions; }
         set { valueOptions = value; }
      }

      string defaultValue;
      /// <summary>
      /// Get/Set the default value.
      /// </summary>      
      public string DefaultValue
      {
         get { return defaultValue; }
         set { defaultValue = value; }
      }

      string minimum;
      /// <summary>
      /// Get/Set the minimum value.
      /// </summary>      
      public string Minimum
      {
         get { return minimum; }
         set { minimum = value; }
      }

      string maximum;
      /// <summary>
      /// Get/Set the maximum value.
      /// </summary>      
      public string Maximum
      {
         get { return maximum; }
         set { maximum = value; }
      }

      string description;
      /// <summary>
      /// Get/Set the description of this config field.
      /// </summary>      
      public string Description
      {
         get { return description; }
         set { description = value; }
      }

      bool visible;
      /// <summary>
      /// Get/Set whether this config field is visible.
      /// </summary>      
      public bool Visible
      {
         get { return visible; }
         set { visible = value; }
      }

      #endregion

      #region Public Methods.

      /// <summary>
      /// Get the value converted according to its data type.
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <returns></returns>
      public T GetValue<T>()
      {
         // Starting from the raw string means any data type without a case below, such as STRING,
         // returns Value unchanged, and T must then be string.
         object result = Value;
         // Each case boxes the converted value and the final cast unboxes it, so T must be exactly
         // that type: a DOUBLE field with Value "3.5" gives 3.5 through GetValue<double>(), while
         // GetValue<int>() throws InvalidCastException.
         switch (ValueDataType.Type)
         {
            case ASDataType.DataType.BOOLEAN:
               // Accepts "true" or "false" in any letter case; other text throws FormatException.
               result = Convert.ToBoolean(Value);
               break;
            case ASDataType.DataType.BYTE:
               // Text outside 0 to 255, such as "300", throws OverflowException.
               result = Convert.ToByte(Value);
               break;
            case ASDataType.DataType.CHAR:
               // Needs a string of exactly one character; longer or empty text throws
               // FormatException.
               result = Convert.ToChar(Value);
               break;
            case ASDataType.DataType.DOUBLE:
               // Parsing follows the current culture, so "3.5" can fail or read differently where
               // the decimal separator is a comma.
               result = Convert.ToDouble(Value);
               break;
            case ASDataType.DataType.SHORT:
               // Accepts -32768 to 32767; larger numbers throw OverflowException.
               result = Convert.ToInt16(Value);
               break;
         }
         return (T)result;
      }

      /// <summary>
      /// Update this config field from another one with the same ID.
      /// </summary>
      /// <param name="ci"></param>
      /// <returns>false if the given field is null or has a different ID.</returns>
      public bool Update(ConfigField ci)
      {
         // A null field or one with a different Id is rejected, and this field is left unchanged.
         if (ci == null || ci.Id != Id)
            return false;

         // Label, Visible and Id are not taken from ci; all other properties are overwritten even
         // when ci's values are empty.
         Value = ci.Value;
         ValueDataType = ci.ValueDataType;
         ValueOptions = ci.ValueOptions;
         DefaultValue = ci.DefaultValue;
         Minimum = ci.Minimum;
         Maximum = ci.Maximum;
         Description = ci.Description;
         return true;
      }

      #endregion

      #region Protected Helper Methods.

      /// <summary>
      /// Helper method to gather string of XML elements that make up the specifics of an event.
      /// </summary>
      /// <returns></returns>
      protected override string GetEventDetailsXML()
      {
         // Appends one element per property in a fixed order; reading does not depend on this
         // order because each sibling is matched by name.
         string xml = "";
         xml += XMLFieldConversions.ConvertToXML("Id", Id);
         xml += XMLFieldConversions.ConvertToXML("Label", Label);
         xml += XMLFieldConversions.ConvertToXML("Value", Value);
         // The cast to object makes the call bind to a ConvertToXML overload that accepts object
         // for the two composite properties.
         xml += XMLFieldConversions.ConvertToXML("ValueDataType", (object)ValueDataType);
         xml += XMLFieldConversions.ConvertToXML("ValueOptions", (object)ValueOptions);
         xml += XMLFieldConversions.ConvertToXML("DefaultValue", DefaultValue);
         xml += XMLFieldConversions.ConvertToXML("Minimum", Minimum);
         xml += XMLFieldConversions.ConvertToXML("Maximum", Maximum);
         xml += XMLFieldConversions.ConvertToXML("Description", Description);
         xml += XMLFieldConversions.ConvertToXML("Visible", Visible);
         return xml;
      }

      /// <summary>
      /// Helper method to iterate through XML elements and populate the properties from them.
      /// </summary>
      /// <param name="node"></param>
      /// <returns></returns>
      protected override bool UpdateDetailsFromXML(System.Xml.XmlNode node)
      {
         // Set through ref by ConvertFromXML when a node cannot be converted.
         bool retError = false;

         // Walks the starting node and its following siblings, testing each against every known
         // name; elements with other names are skipped.
         while (node != null)
         {
            if (XMLFieldConversions.IsCorrectNode("Id", node))
            {
               Id = (Guid)XMLFieldConversions.ConvertFromXML(node, Id.GetType(), ref retError);
               // Returning on the first error leaves properties read earlier already changed, so a
               // failed read can leave the field partly updated.
               if (retError)
                  return false;
            }
            if (XMLFieldConversions.IsCorrectNode("Label", node))
            {
               // The target type comes from the current value's GetType(), so each property read
               // this way must be non-null at this point; the constructor defaults ensure that for
               // a new field.
               Label = (string)XMLFieldConversions.ConvertFromXML(node, Label.GetType(), ref retError);
               if (retError)
                  return false;
            }
            if (XMLFieldConversions.IsCorrectNode("Value", node))
            {
               Value = (string)XMLFieldConversions.ConvertFromXML(node, Value.GetType(), ref retError);
               if (retError)
                  return false;
            }
            if (XMLFieldConversions.IsCorrectNode("ValueDataType", node))
            {
               ValueDataType = (ASDataType)XMLFieldConversions.ConvertFromXML(node, ValueDataType.GetType(), ref retError);
               if (retError)
                  return false;
            }
            if (XMLFieldConversions.IsCorrectNode("ValueOptions", node))
            {
               ValueOptions = (XMLAwareEventCollection<string>)XMLFieldConversions.ConvertFromXML(node, ValueOptions.GetType(), ref retError);
               if (retError)
                  return false;
            }
            if (XMLFieldConversions.IsCorrectNode("DefaultValue", node))
            {
               DefaultValue = (string)XMLFieldConversions.ConvertFromXML(node, DefaultValue.GetType(), ref retError);
               if (retError)
                  return false;
            }
            if (XMLFieldConversions.IsCorrectNode("Minimum", node))
            {
               Minimum = (string)XMLFieldConversions.ConvertFromXML(node, Minimum.GetType(), ref retError);
               if (retError)
                  return false;
            }
            if (XMLFieldConversions.IsCorrectNode("Maximum", node))
            {
               Maximum = (string)XMLFieldConversions.ConvertFromXML(node, Maximum.GetType(), ref retError);
               if (retError)
                  return false;
            }
            if (XMLFieldConversions.IsCorrectNode("Description", node))
            {
               Description = (string)XMLFieldConversions.ConvertFromXML(node, Description.GetType(), ref retError);
               if (retError)
                  return false;
            }
            if (XMLFieldConversions.IsCorrectNode("Visible", node))
            {
               Visible = (bool)XMLFieldConversions.ConvertFromXML(node, Visible.GetType(), ref retError);
               if (retError)
                  return false;
            }

            // The loop ends after the last sibling; a null starting node returns true with nothing
            // changed.
            node = node.NextSibling;
         }
         return true;
      }

      #endregion
   }
   #endregion
}
