/*
 * Serializable error message describing an incoming message that failed format checks. It holds
 * the source event ID, the source message type and component, an error text and a unique ID.
 * String properties turn null into empty, and SourceEventID starts at -1. GetEventDetailsXML
 * writes the five values as XML fields in a fixed order, and UpdateDetailsFromXML reads them from
 * sibling nodes matched by name, returning false on the first failed conversion. IsCustomMessage
 * is derived from SourceEventID and is not written to XML.
 */
using System;
using System.Xml;

namespace VelriTra {
   [Serializable]
   public class ASESys_MessageFormatError : GenericEventMessageObject {
      /// <summary>
      /// Starts at -1, which lies outside 0 to 8191, so IsCustomMessage is true until an ID in that
      /// range is set.
      /// </summary>
      private int prvSourceEventID=-1;
      private string prvSourceMessageType="";
      private string prvErrorMessage="";
      private string prvUniqueID="";
      private string prvSourceComponent="";



      public ASESys_MessageFormatError() : base(GenericEventMessageType.ASESys_MessageFormatError) {
      
      }

      public int SourceEventID {
         get {
            return prvSourceEventID;
         }
         set {
            prvSourceEventID=value;
         }
      }
      
      public string SourceMessageType {
         get {
            return prvSourceMessageType;
         }
         set {
            prvSourceMessageType=value;
            // Every string field starts as empty and its setter keeps null out, so the GetType
            // calls in UpdateDetailsFromXML have an instance to work on.
            if (prvSourceMessageType==null) prvSourceMessageType="";
         }
      }

      public string ErrorMessage {
         get {
            return prvErrorMessage;
         }
         set {
            prvErrorMessage=value;
            if (prvErrorMessage==null) prvErrorMessage="";
         }
      }

      public string SourceComponent {
         get {
            return prvSourceComponent;
         }
         set {
            prvSourceComponent=value;
            if (prvSourceComponent==null) prvSourceComponent="";
         }
      }

      public string UniqueID {
         get {
            return prvUniqueID;
         }
         set {
            prvUniqueID=value;
            if (prvUniqueID==null) prvUniqueID="";
         }
      }


      /// <summary>
      /// True for any ID below 0 or above 8191: -1 and 8192 give true, while 0 and 8191 give false.
      /// </summary>
      public bool IsCustomMessage {
         get {
            if (prvSourceEventID < 0 || prvSourceEventID>8191) 
               return true;
            else return false;
         }
      }


      protected override string GetEventDetailsXML() {
         string returnval="";
         returnval+=XMLFieldConversions.ConvertToXML("SourceEventID", SourceEventID);
         returnval+=XMLFieldConversions.ConvertToXML("SourceMessageType", SourceMessageType);
         returnval+=XMLFieldConversions.ConvertToXML("ErrorMessage", ErrorMessage);
         returnval+=XMLFieldConversions.ConvertToXML("SourceComponent", SourceComponent);
         returnval+=XMLFieldConversions.ConvertToXML("UniqueID", UniqueID);
         return returnval;
      }
      protected override bool UpdateDetailsFromXML(XmlNode node) {
         bool has_error=false;

         // Each sibling is tested against all five names. Unknown names are skipped, and a
         // repeated name overwrites the earlier value.
         while (node!=null) {
            if (XMLFieldConversions.IsCorrectNode("SourceEventID", node)) {
               SourceEventID=(int)XMLFieldConversions.ConvertFromXML(node, SourceEventID.GetType(), ref has_error);
               if (has_error) return false;
            }
            if (XMLFieldConversions.IsCorrectNode("SourceMessageType", node)) {
               SourceMessageType=(string)XMLFieldConversions.ConvertFromXML(node, SourceMessageType.GetType(), ref has_error);
               if (has_error) return false;
            }
            if (XMLFieldConversions.IsCorrectNode("ErrorMessage", node)) {
               ErrorMessage=(string)XMLFieldConversions.ConvertFromXML(node, ErrorMessage.GetType(), ref has_error);
               if (has_error) return false;
            }
            if (XMLFieldConversions.IsCorrectNode("SourceComponent", node)) {
               SourceComponent=(string)XMLFieldConversions.ConvertFromXML(node, SourceComponent.GetType(), ref has_error);
               if (has_error) return false;
            }
            if (XMLFieldConversions.IsCorrectNode("UniqueID", node)) {
               UniqueID=(string)XMLFieldConversions.ConvertFromXML(node, UniqueID.GetType(), ref has_error);
               // An early false leaves the fields read from earlier nodes updated.
               if (has_error) return false;
            }

            node=node.NextSibling;

         }
         return true;

      }

   }
}
