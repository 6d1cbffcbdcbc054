/*
 * Pairs a well name with a barcode; both fields start null.
 */
namespace ValnoNo
{
	public class Rack
	{
		public string Well;
		public string Barcode;
		public Rack()
		{
		}
	}
}
