/*
 * Serializable record describing one PLC port: a name, a unique name, a data type, a string value
 * and a description. Setters turn null into empty and trim every string except Value.
 * GetEventDetailsXML writes the five fields in a fixed order, and UpdateDetailsFromXML reads them
 * from sibling nodes matched by name, returning false on the first failed conversion.
 * ASPLCPortRecordCollection holds these records.
 */
using System;
using System.Xml;

namespace VelriTra {
   [Serializable]
   public class ASPLCPortRecord : XMLAwareEventObject {
      private string prvName="";
      private string prvUniqueName="";
      /// <summary>
      /// STRING is the value type until another is given.
      /// </summary>
      private ASDataType.DataType prvValueType=ASDataType.DataType.STRING;
      private string prvValue="";
      private string prvDescription="";


      public ASPLCPortRecord() {

      }
      public ASPLCPortRecord(string name, ASDataType.DataType valuetype, string value)
      {
          Name = name;
          ValueType = valuetype;
          Value = value;
          // Copies Name after its setter has trimmed it, so the name " P1 " gives both Name and
          // UniqueName the value "P1".
          UniqueName = Name;

      }

      /// <summary>
      /// Takes the unique name separately; each value still passes through its setter, so nulls
      /// become empty and all text except Value is trimmed.
      /// </summary>
      public ASPLCPortRecord(string name, string uniqueName, ASDataType.DataType valuetype, string value, string description) {
          Name = name;
          ValueType = valuetype;
          Value = value;
          UniqueName = uniqueName;
          Description = description;
      }

      public string Name {
         get {
            return prvName;
         }
         set {
            prvName=value;
            if (prvName==null) prvName="";
            // Trimming happens after the null check, so whitespace-only input ends up as an empty
            // name.
            prvName=prvName.Trim();
         }
      }
      public string UniqueName {
         get {
            return prvUniqueName;
         }
         set {
            prvUniqueName=value;
            if (prvUniqueName==null) prvUniqueName="";
            prvUniqueName=prvUniqueName.Trim();
         }
      }
      public ASDataType.DataType ValueType {
         get {
            return prvValueType;
         }
         set {
            prvValueType=value;
         }
      }
      public string Value {
         get {
            return prvValue;
         }
         set {
            // Value is only null-checked, not trimmed, so surrounding spaces in a port value are
            // kept as given.
            prvValue=value;
            if (prvValue==null) prvValue="";
         }
      }
      public string Description {
         get {
            return prvDescription;
         }
         set {
            prvDescription=value;
            if (prvDescription==null) prvDescription="";
            prvDescription=prvDescription.Trim();
         }
      }

      protected override string GetEventDetailsXML() {
         string returnval="";
         returnval+=XMLFieldConversions.ConvertToXML("Name", Name);
         returnval+=XMLFieldConversions.ConvertToXML("UniqueName", UniqueName);
         returnval+=XMLFieldConversions.ConvertToXML("ValueType", ValueType);
         returnval+=XMLFieldConversions.ConvertToXML("Value", Value);
         returnval+=XMLFieldConversions.ConvertToXML("Description", Description);
        
         return returnval;
      }
      protected override bool UpdateDetailsFromXML(XmlNode node) {
         bool has_error=false;

         while (node!=null) {
            if (XMLFieldConversions.IsCorrectNode("Name", node)) {
               Name=(string)XMLFieldConversions.ConvertFromXML(node, Name.GetType(), ref has_error);
               if (has_error) return false;
            }
            if (XMLFieldConversions.IsCorrectNode("UniqueName", node)) {
               UniqueName=(string)XMLFieldConversions.ConvertFromXML(node, UniqueName.GetType(), ref has_error);
               if (has_error) return false;
            }
            if (XMLFieldConversions.IsCorrectNode("ValueType", node)) {
               // ValueType's runtime type is the enum, so the converter is asked for an
               // ASDataType.DataType and the result is unboxed to it.
               ValueType=(ASDataType.DataType)XMLFieldConversions.ConvertFromXML(node, ValueType.GetType(), ref has_error);
               if (has_error) return false;
            }
            if (XMLFieldConversions.IsCorrectNode("Value", node)) {
               Value=(string)XMLFieldConversions.ConvertFromXML(node, Value.GetType(), ref has_error);
               if (has_error) return false;
            }
            if (XMLFieldConversions.IsCorrectNode("Description", node)) {
               Description=(string)XMLFieldConversions.ConvertFromXML(node, Description.GetType(), ref has_error);
               if (has_error) return false;
            }
            // Unknown siblings are skipped and a repeated field name overwrites the earlier value.
            // Values pass through the setters, so XML input is trimmed like a direct assignment.
            node=node.NextSibling;

         }
         return true;

      }
       }
}
