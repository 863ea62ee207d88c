/*
 * Carries a part-program request, number 771, with a body ID, a time-to-measure integer and a
 * transaction ID. GetEventDetailsXML emits the three fields as XML fragments. UpdateDetailsFromXML
 * restores them by matching sibling nodes by name and assigns through the properties, so a null
 * string from the converter still ends up as empty.
 */
using System.Xml;

namespace VelriTra
{
public class ASECsp_GetPartProgram : GenericEventMessageObject
{
	#region "Message Variables"

	private string prvBodyID = "";
		private int prvTimeToMeasure = 0;

	private string prvTransactionID = "";

	#endregion
	#region "Constructors"

	public ASECsp_GetPartProgram()  : base(GenericEventMessageType.ASECsp_GetPartProgram)
	{
	}

		/// <summary>
		/// TransactionID is not a constructor argument; it stays empty until it is set through its
		/// property or read from XML.
		/// </summary>
		public ASECsp_GetPartProgram (string bodyid, int timetomeasure)  : base(GenericEventMessageType.ASECsp_GetPartProgram)
	{
		BodyID = bodyid;
			TimeToMeasure = timetomeasure;
	}

	#endregion
	#region "Properties"

	public string TransactionID 
	{
		get { return prvTransactionID; }
		set { prvTransactionID = value;
                if (prvTransactionID == null) prvTransactionID = ""; }
	}

	public string BodyID 
	{
		get { return prvBodyID; }
		set { prvBodyID = value; 
                if (prvBodyID == null) prvBodyID = ""; }
	}

	public int TimeToMeasure 
	{
		get { return prvTimeToMeasure; }
		set { prvTimeToMeasure = value; }
	}
	#endregion	
	#region "Protected Methods"

	protected override string GetEventDetailsXML() 
	{
		string rtn = "";
		rtn = rtn + XMLFieldConversions.ConvertToXML("TransactionID", TransactionID);
		rtn = rtn + XMLFieldConversions.ConvertToXML("BodyID", BodyID);
			rtn = rtn + XMLFieldConversions.ConvertToXML("TimeToMeasure", TimeToMeasure);
		return rtn;
	}

	/// <summary>
	/// Every sibling is checked against all three names, so element order does not matter,
	/// unmatched elements are ignored and the last duplicate wins. On the first conversion error it
	/// returns false, keeping any fields already assigned in this pass.
	/// </summary>
	protected override bool UpdateDetailsFromXML(XmlNode node) 
	{
		
		bool err = false;

		while (node!=null)
		{
			if (XMLFieldConversions.IsCorrectNode ("TransactionID", node))
			{
				TransactionID = (string) XMLFieldConversions.ConvertFromXML(node, TransactionID.GetType(), ref err);
				if (err==true) return false;
			}

			if (XMLFieldConversions.IsCorrectNode ("BodyID", node))
			{
				BodyID = (string) XMLFieldConversions.ConvertFromXML(node, BodyID.GetType(), ref err);
				if (err==true) return false;
			}

			if (XMLFieldConversions.IsCorrectNode ("TimeToMeasure", node))
			{
				TimeToMeasure = (int) XMLFieldConversions.ConvertFromXML(node, TimeToMeasure.GetType(), ref err);
				if (err==true) return false;
			}

			node = node.NextSibling;
		}

		return true;
	}
	#endregion
}
}
