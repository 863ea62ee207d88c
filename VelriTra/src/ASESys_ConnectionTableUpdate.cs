/*
 * Update message carrying a collection of connection entries under the connection table update
 * type, with no XML overrides.
 */
using System;

namespace VelriTra
{
   [Serializable]
    public class ASESys_ConnectionTableUpdate:GenericEventMessageObject 
    {
      private ASConnectionEntryCollection prvConnections=new ASConnectionEntryCollection ();
      
      public ASESys_ConnectionTableUpdate () : base (GenericEventMessageType.ASESys_ConnectionTableUpdate, "") {}

      public ASConnectionEntryCollection Connections {
         get {
            return prvConnections;
         }
         set {
            prvConnections=value;
            // Null becomes a new empty collection, so Connections stays non-null.
            if (prvConnections==null) prvConnections=new ASConnectionEntryCollection ();
         }
      }
    }
}
