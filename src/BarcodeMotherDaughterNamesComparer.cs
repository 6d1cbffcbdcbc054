using System;
using System.Collections;

namespace ValnoNo
{
	public class MotherNameComparer : IComparer
	{
		public MotherNameComparer()
		{
		}

		/// <summary>
		/// Same contract as the barcode comparer but on MotherName, with no zero stripping; a null
		/// MotherName on the left side throws.
		/// </summary>
		int IComparer.Compare(object x, object y)
		{
			// there are different types of comparisions for the MotherName as follows:
			// 1. Comparing a BufferGeneralGrid object with a string: "MotherName" is used as a string
			if( x is string)
			{
				BufferGeneralGrid bgg = (BufferGeneralGrid) y;
				return ((string)x).CompareTo(bgg.MotherName);
			}
			// 2. Comparing a string with a BufferGeneralGrid object: "MotherName" is used as a string
			if( y is string)
			{
				BufferGeneralGrid bgg = (BufferGeneralGrid) x;
				return bgg.MotherName.CompareTo((string)y);

			}
			// 3. Comparing two BufferGeneralGrid objects: "MotherName" is used as a string
			BufferGeneralGrid arg1 = (BufferGeneralGrid) x;
			BufferGeneralGrid arg2 = (BufferGeneralGrid) y;

			// Nulls sort before every grid cell.
			if (arg1 == null && arg2 == null)
				return 0;
			if (arg1 == null && arg2 != null)
				return -1;
			if (arg1 != null && arg2 == null)
				return 1;

			return arg1.MotherName.CompareTo(arg2.MotherName);
		}
	}

	public class DaughterNameComparer : IComparer
	{
		public DaughterNameComparer()
		{
		}

		/// <summary>
		/// Same contract as the mother comparer but on DaughterName; a string on either side is the
		/// search key.
		/// </summary>
		int IComparer.Compare(object x, object y)
		{
			// there are different types of comparisions for the DaughterName as follows:
			// 1. Comparing a BufferGeneralGrid object with a string: "DaughterName" is used as a string
			if( x is string)
			{
				BufferGeneralGrid bgg = (BufferGeneralGrid) y;
				return ((string)x).CompareTo(bgg.DaughterName);
			}
			// 2. Comparing a string with a BufferGeneralGrid object: "DaughterName" is used as a string
			if( y is string)
			{
				BufferGeneralGrid bgg = (BufferGeneralGrid) x;
				return bgg.DaughterName.CompareTo((string)y);

			}
			// 3. Comparing two BufferGeneralGrid objects: "DaughterName" is used as a string
			BufferGeneralGrid arg1 = (BufferGeneralGrid) x;
			BufferGeneralGrid arg2 = (BufferGeneralGrid) y;

			// Nulls sort before every grid cell.
			if (arg1 == null && arg2 == null)
				return 0;
			if (arg1 == null && arg2 != null)
				return -1;
			if (arg1 != null && arg2 == null)
				return 1;

			return arg1.DaughterName.CompareTo(arg2.DaughterName);
		}
	}
}
