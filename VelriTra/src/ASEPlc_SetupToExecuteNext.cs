/*
 * Binds ASEBaseSetupToExecuteNext to the ASEPlc_SetupToExecuteNext type, optionally passing a
 * setup identifier to the base constructor.
 */
namespace VelriTra
{
    public class ASEPlc_SetupToExecuteNext : ASEBaseSetupToExecuteNext
    {
        public ASEPlc_SetupToExecuteNext() : base(GenericEventMessageType.ASEPlc_SetupToExecuteNext) {}
        public ASEPlc_SetupToExecuteNext( string setupid ) : base(GenericEventMessageType.ASEPlc_SetupToExecuteNext, setupid ) {} 
    }
}
