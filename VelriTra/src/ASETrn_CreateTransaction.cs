namespace VelriTra
{
    public class ASETrn_CreateTransaction : GenericEventMessageObject
    {
        public ASETrn_CreateTransaction() : base((int)GenericEventMessageType.ASETrn_CreateTransaction) { }
    }
}
