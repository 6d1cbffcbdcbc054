/*
 * Holds one amino acid's attributes (priority, one-letter code, name, weight, derived weight and
 * synthesizer code) as a plain mutable record with get/set properties that do no validation.
 */
namespace ValnoNo
{
	public class AminoAcids
	{
		private int _priority;
		private string _olc;
		private double _weight;
		private double _deriv_weight;
		private string _name;
		private int _synthesizer_code;

		public int Priority
		{
			get{return _priority;}
			set{_priority = value;}
		}
		public string OLC
		{
			get{return _olc;}
			set{_olc=value;}
		}

		public int Synthesizer_Code
		{
			get{return _synthesizer_code;}
			set{_synthesizer_code = value;}
		}
		public double Weight
		{
			get{return _weight;}
			set{_weight=value;}
		}
		public double Deriv_Weight
		{
			get{return _deriv_weight;}
			set{_deriv_weight=value;}
		}
		public string Name
		{
			get{return _name;}
			set{_name=value;}
		}
		/// <summary>
		/// Sets nothing, so the strings start null and the numbers start at zero.
		/// </summary>
		public AminoAcids()
		{
		}
	}
}
