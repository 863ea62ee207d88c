/*
 * Response holding a collection of connection entries under the connection table response type,
 * with no XML overrides of its own.
 */
using System;
using VelriTra;

namespace VelriTra
{
   [Serializable]
    public class ASESys_ConnectionTableResponse :GenericEventMessageObject 
    {
      private ASConnectionEntryCollection prvConnections=new ASConnectionEntryCollection ();
      
      public ASESys_ConnectionTableResponse () : base (GenericEventMessageType.ASESys_ConnectionTableResponse, "") {}

      public ASConnectionEntryCollection Connections {
         get {
            return prvConnections;
         }
         set {
            prvConnections=value;
            // A null assignment becomes an empty collection, so Connections is never null.
            if (prvConnections==null) prvConnections=new ASConnectionEntryCollection ();
         }
      }
    }
}
