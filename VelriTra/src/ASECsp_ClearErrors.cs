/*
 * Defines the clear-errors message, number 778, adding no fields or overrides to its base class.
 */
namespace VelriTra
{
    public class ASECsp_ClearErrors : GenericEventMessageObject
    {
        #region "Constructors"

        public ASECsp_ClearErrors()
            : base(GenericEventMessageType.ASECsp_ClearErrors)
        {
        }

        #endregion
    }
}
