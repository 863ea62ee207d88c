/*
 * Serializable test message carrying a list of strings, written to XML as one collection field and
 * rebuilt from it.
 */
using System;
using System.Xml;

namespace VelriTra {
   [Serializable]
   public class ASESys_Test : GenericEventMessageObject {
      private XMLAwareEventCollection<string> prvText=new XMLAwareEventCollection<string> ();


      public ASESys_Test() : base(GenericEventMessageType.ASESys_Test) {
      }
      public XMLAwareEventCollection<string> Text {
         get {
            return prvText;
         }
         // Copies the items into a fresh collection instead of keeping the caller's, and turns
         // null into an empty collection, so Text is never null.
         set {
            if (value==null) {
               prvText=new XMLAwareEventCollection<string> ();
            } else {
               prvText=new XMLAwareEventCollection<string> ();
               for (int i=0; i<value.Count; i++) {
                  prvText.Add(value[i]);
               }
            }
         }
      }
      protected override string GetEventDetailsXML() {
         string returnval="";
         returnval+=XMLFieldConversions.ConvertToXML("Text", (object)Text);
         return returnval;
      }
      protected override bool UpdateDetailsFromXML(XmlNode node) {
         bool has_error=false;

         while (node!=null) {
            if (XMLFieldConversions.IsCorrectNode("Text", node)) {
               // This reader has no early return: has_error is checked only after all siblings are
               // walked, and a null result becomes an empty list through the setter.
               Text=(XMLAwareEventCollection<string>)XMLFieldConversions.ConvertFromXML(node, Text.GetType(), ref has_error);
            }
            node=node.NextSibling;

         }
         return !has_error;

      }

   }
}
