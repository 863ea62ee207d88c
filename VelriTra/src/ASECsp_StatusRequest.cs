using System;
using System.Xml.Serialization;

namespace VelriTra
{
	/// <summary>
	/// Requests the current status of the measurement module.
	/// </summary>
	public class ASECsp_StatusRequest : GenericEventMessageObject
	{

		#region Object Lifetime
		public ASECsp_StatusRequest() : base( GenericEventMessageType.ASECsp_StatusRequest ) { }
		#endregion

	}
}
