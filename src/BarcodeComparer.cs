using System;
using System.Collections;

namespace ValnoNo
{
	// compare two arrays; it used in sort commands in ArrayList or array object
	public class BarcodeComparer:IComparer
	{
		public BarcodeComparer()
		{
		}

		/// <summary>
		/// A string on either side is taken as a barcode key, so a sorted list can be searched by
		/// barcode alone; any other non-grid object throws an InvalidCastException.
		/// </summary>
		int IComparer.Compare(object x, object y)
		{
			// there are different types of comparisions for the Barcode as follows:
			// 1. Comparing a BufferGeneralGrid object with a string: "Barcode" is used as a string
			if( x is string)
			{
				BufferGeneralGrid bgg = (BufferGeneralGrid) y;
				return RemoveZeroPrefix((string)x).CompareTo(RemoveZeroPrefix(bgg.Barcode));
			}
			// 2. Comparing a string with a BufferGeneralGrid object: "Barcode" is used as a string
			if( y is string)
			{
				BufferGeneralGrid bgg = (BufferGeneralGrid) x;
				return RemoveZeroPrefix(bgg.Barcode).CompareTo(RemoveZeroPrefix((string)y));

			}
			// 3. Comparing two BufferGeneralGrid objects: "Barcode" is used as a string
			BufferGeneralGrid arg1 = (BufferGeneralGrid) x;
			BufferGeneralGrid arg2 = (BufferGeneralGrid) y;

			// Nulls sort before every grid cell.
			if (arg1 == null && arg2 == null)
				return 0;
			if (arg1 == null && arg2 != null)
				return -1;
			if (arg1 != null && arg2 == null)
				return 1;

			// Leading zeros are dropped before an ordinal-culture string comparison, so "007"
			// equals "7", but "10" still sorts before "9".
			return RemoveZeroPrefix(arg1.Barcode).CompareTo(RemoveZeroPrefix(arg2.Barcode));
		}

		/// <summary>
		/// Returns an empty string for input made only of zeros; a null barcode throws.
		/// </summary>
		private string RemoveZeroPrefix(string temp)
		{
			string str = temp;
			int counter = 0;
			for (counter = 0; counter < temp.Length; counter++ )
			{
				if (temp[counter] != '0') 
					break;
			}
			if (counter > 0)
			{
				str = temp.Remove(0, counter);
			}
			return str;
		}
	}
}
