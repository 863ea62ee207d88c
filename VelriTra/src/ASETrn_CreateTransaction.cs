/*
 * Requests a new transaction; it carries only its message type and no fields.
 */
namespace VelriTra
{
    public class ASETrn_CreateTransaction : GenericEventMessageObject
    {
        public ASETrn_CreateTransaction() : base(GenericEventMessageType.ASETrn_CreateTransaction) { }
    }
}
