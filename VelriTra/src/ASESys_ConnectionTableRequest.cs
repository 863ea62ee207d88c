/*
 * Connection table request with no fields of its own; it passes its type and an empty string to
 * the base.
 */
using System;

namespace VelriTra
{
   [Serializable]
    public class ASESys_ConnectionTableRequest:GenericEventMessageObject 
    {
      
      public ASESys_ConnectionTableRequest() : base(GenericEventMessageType.ASESys_ConnectionTableRequest, "") {}
    }
}
