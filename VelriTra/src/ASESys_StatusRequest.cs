/*
 * Serializable status request carrying one integer State, defaulting to 0, written to XML as a
 * single field and read back from sibling nodes.
 */
using System;
using System.Xml;

namespace VelriTra {
   [Serializable]
   public class ASESys_StatusRequest : GenericEventMessageObject {
      private int prvState=0;

      public ASESys_StatusRequest() : base(GenericEventMessageType.ASESys_StatusRequest) {
      }
      public ASESys_StatusRequest(int state)
         : base(GenericEventMessageType.ASESys_StatusRequest) {
         // Assigns the field directly with no validation, so any int is accepted.
         prvState=state;
      }
      public int State {
         get {
            return prvState;
         }
         set {
            prvState=value;
         }
      }
      protected override string GetEventDetailsXML() {
         string returnval="";
         returnval+=XMLFieldConversions.ConvertToXML("State", State);
         return returnval;
      }
      protected override bool UpdateDetailsFromXML(XmlNode node) {
         bool has_error=false;

         while (node!=null) {
            if (XMLFieldConversions.IsCorrectNode("State", node)) {
               State=(int)XMLFieldConversions.ConvertFromXML(node, State.GetType(), ref has_error);
               // The first failed conversion ends the scan with false; otherwise a later State
               // node overwrites an earlier one.
               if (has_error) return false;
            }

            node=node.NextSibling;

         }
         return true;

      }


   }
}
