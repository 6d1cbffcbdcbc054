/*
 * Cell is a bare column and row pair. BufferCell holds one grid cell as a byte value and a byte
 * colour.
 */
namespace ValnoNo
{
	public class Cell
	{
		public int numCol;
		public int numRow;
	}

	public class BufferCell
	{
		private byte cellValue;
		private byte cellColour;

		private utilities util;
		//=====================================================
		public byte CellValue
		{
			set{cellValue = value;} 
			get{return this.cellValue;}
		}
		public byte CellColour
		{
			set{cellColour = value;}
			get{return this.cellColour;}
		}
		public BufferCell()
		{
			util = new utilities();
			// The cell starts with whatever index utilities.getAminoAcideIndex returns for a
			// blank, and with colour 14.
			cellValue = util.getAminoAcideIndex(' ');
			cellColour = 14;
		}
	}
}
