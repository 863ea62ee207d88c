/*
 * Defines the cell-status message, number 774, with no fields of its own.
 */
namespace VelriTra
{
public class ASECsp_CellStatus : GenericEventMessageObject
{
	#region "Constructors"

	public ASECsp_CellStatus() : base(GenericEventMessageType.ASECsp_CellStatus)
	{ 
	}

	#endregion
}
}
