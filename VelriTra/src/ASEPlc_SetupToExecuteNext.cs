namespace VelriTra
{
    public class ASEPlc_SetupToExecuteNext : ASEBaseSetupToExecuteNext
    {
        public ASEPlc_SetupToExecuteNext() : base(517) {}
        public ASEPlc_SetupToExecuteNext( string setupid ) : base(517, setupid ) {} 
    }
}
