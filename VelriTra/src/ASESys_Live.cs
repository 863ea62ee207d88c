/*
 * Liveness message carrying an integer State and a string ErrorCode. GetEventDetailsXML writes
 * both as XML fields. UpdateDetailsFromXML reads them back from sibling nodes in any order and
 * stops with false on the first failed conversion.
 */
using System;
using System.Xml;

namespace VelriTra {
   public class ASESys_Live : GenericEventMessageObject {
      private int prvState=0;
      private string prvErrorCode="";

      public ASESys_Live() : base(GenericEventMessageType.ASESys_Live) {
      }

      public ASESys_Live(int state) : base(GenericEventMessageType.ASESys_Live) {
         // Sets the field directly; ErrorCode keeps its empty default.
         prvState=state;
      }
      public ASESys_Live(int state, string errorcode) : base(GenericEventMessageType.ASESys_Live) {
         prvState=state;
         // Goes through the property, so the code is normalized like any other assignment.
         ErrorCode=errorcode;
      }

      public int State {
         get {
            return prvState;
         }
         set {
            prvState=value;
         }
      }
      public string ErrorCode {
         get {
            return prvErrorCode;
         }
         set {
            prvErrorCode=value;
            if (prvErrorCode==null) prvErrorCode="";
            // Null becomes empty, then the code is trimmed and upper-cased, so " e12 " is stored
            // as "E12"; values read from XML get the same treatment.
            prvErrorCode=prvErrorCode.Trim().ToUpper();
         }
      }
      protected override string GetEventDetailsXML() {
         string returnval="";
         returnval+=XMLFieldConversions.ConvertToXML("State", State);
         returnval+=XMLFieldConversions.ConvertToXML("ErrorCode", ErrorCode);

         return returnval;
      }
      protected override bool UpdateDetailsFromXML(XmlNode node) {
         bool has_error=false;

         while (node!=null) {
            if (XMLFieldConversions.IsCorrectNode("State", node)) {
               State=(int)XMLFieldConversions.ConvertFromXML(node, State.GetType(), ref has_error);
               if (has_error) return false;
            }
            if (XMLFieldConversions.IsCorrectNode("ErrorCode", node)) {
               ErrorCode=(string)XMLFieldConversions.ConvertFromXML(node, ErrorCode.GetType(), ref has_error);
               if (has_error) return false;
            }

            node=node.NextSibling;

         }
         return true;

      }
   }
}
