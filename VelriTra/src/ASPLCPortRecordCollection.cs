/*
 * Serializable collection of ASPLCPortRecord items that adds nothing to its generic XML-aware
 * base.
 */
using System;

namespace VelriTra {
   [Serializable]
   public class ASPLCPortRecordCollection : XMLAwareEventCollection<ASPLCPortRecord> {
   }


}
