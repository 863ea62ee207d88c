/*
 * Event reporting a finished feature calculation, carrying a transaction ID and a serial number as
 * strings. GetEventDetailsXML writes them as two XML fields in that order. UpdateDetailsFromXML
 * walks sibling nodes and matches each one by name, so the order of the input nodes doesn't
 * matter.
 */
using System.Xml;

namespace VelriTra {
   public class ASEMea_FeatureCalculationComplete : GenericEventMessageObject {
      private string prvTransactionID = "";
      private string prvSerialNumber = "";

      public ASEMea_FeatureCalculationComplete() : base(GenericEventMessageType.ASEMea_FeatureCalculationComplete) { }

      public string TransactionID {
         get {
            return prvTransactionID;
         }
         // Null is stored as empty, so TransactionID.GetType() in the XML reader has an instance
         // to call; SerialNumber follows the same rule.
         set {
            prvTransactionID = value;
            if (prvTransactionID == null) {
               prvTransactionID = "";
            }
         }
      }
      public string SerialNumber {
         get {
            return prvSerialNumber;
         }
         set {
            prvSerialNumber = value;
            if (prvSerialNumber == null) {
               prvSerialNumber = "";
            }
         }
      }

      protected override string GetEventDetailsXML() {
         string returnval = "";
         returnval += XMLFieldConversions.ConvertToXML("TransactionID", TransactionID);
         returnval += XMLFieldConversions.ConvertToXML("SerialNumber", SerialNumber);

         return returnval;
      }
      protected override bool UpdateDetailsFromXML(XmlNode node) {
         bool has_error = false;

         while (node != null) {
            if (XMLFieldConversions.IsCorrectNode("TransactionID", node)) {
               TransactionID = (string)XMLFieldConversions.ConvertFromXML(node, TransactionID.GetType(), ref has_error);
               // Returning on the first failed conversion leaves any field already read from an
               // earlier node updated.
               if (has_error) return false;
            }

            if (XMLFieldConversions.IsCorrectNode("SerialNumber", node)) {
               SerialNumber = (string)XMLFieldConversions.ConvertFromXML(node, SerialNumber.GetType(), ref has_error);
               if (has_error) return false;
            }

            node = node.NextSibling;

         }
         return true;

      }
   }
}
