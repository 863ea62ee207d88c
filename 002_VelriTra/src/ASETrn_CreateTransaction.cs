namespace VelriTra
{
    public class ASETrn_CreateTransaction : GenericEventMessageObject
    {
        public ASETrn_CreateTransaction() : base((int)EventTypes.ASETrn_CreateTransaction) { }
    }
}
