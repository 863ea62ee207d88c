/*
 * Defines the cell-ready message, number 772, with no fields of its own.
 */
namespace VelriTra
{
public class ASECsp_CellReady : GenericEventMessageObject
{
	#region "Constructors"

	public ASECsp_CellReady()  : base(GenericEventMessageType.ASECsp_CellReady)
	{ 
	}

	#endregion
}
}
