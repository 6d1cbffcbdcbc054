/*
 * Represents one cell of a barcode grid, holding a string value, two byte colours, frame, slide
 * and sequence indexes, the barcode, mother and daughter well names, and a row and column. The
 * barcode and well-name comparers sort and search collections of these cells by those strings.
 */
namespace ValnoNo
{
	public class BufferGeneralGrid
	{
		// cellValue contains the number in barcode source grid
		private string cellValue;
		private byte cellColour;
		private byte cellDrawingColour;
		public int frameIdx;
		public int slideIdx;
		public int sequenceIdx;
		public string Barcode;
		public string MotherName;
		public string DaughterName;
		public int row;
		public int column;

		public string CellValue
		{
			set{cellValue = value;} 
			get{return this.cellValue;}
		}
		public byte CellColour
		{
			set{cellColour = value;}
			get{return this.cellColour;}
		}
		public byte CellDrawingColour
		{
			set{cellDrawingColour = value;}
			get{return this.cellDrawingColour;}
		}


		public BufferGeneralGrid()
		{
			// The string fields start empty rather than null, so the comparers' CompareTo calls on
			// a new cell do not see null here.
			this.Barcode = ""; // keeps the barcode
			this.MotherName = ""; // keeps the name of mother well 
			this.DaughterName = ""; // keeps the name of daughter well 
			cellValue = " ";
			cellColour = 14;
			cellDrawingColour = 15;
			// The indexes start at -1 rather than 0.
			frameIdx = -1;
			slideIdx = -1;
			sequenceIdx = -1;
		}

		/// <summary>
		/// Copies every field except sequenceIdx, which stays at -1 from the constructor.
		/// </summary>
		public BufferGeneralGrid Clone()
		{
			BufferGeneralGrid bgg = new BufferGeneralGrid();
			bgg.Barcode = Barcode;
			bgg.MotherName = MotherName;
			bgg.DaughterName = DaughterName;
			bgg.cellValue = cellValue;
			bgg.cellColour = cellColour;
			bgg.cellDrawingColour = cellDrawingColour;
			bgg.frameIdx = frameIdx;
			bgg.slideIdx = slideIdx;
			bgg.row = row;
			bgg.column = column;
			
			return bgg;
		}
	}
}
