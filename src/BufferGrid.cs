/*
 * Holds a character and a Color for one display cell. The character starts as a space and the
 * colour stays at its default, Color.Empty.
 */
using System.Drawing;
namespace ValnoNo
{
	public class BufferGrid
	{
		private char cellValue;
		private Color cellColor;
		public char CellValue
		{
			set{cellValue = value;} 
			get{return this.cellValue;}
		}
		public Color CellColor
		{
			set{cellColor = value;}
			get{return this.cellColor;}
		}
		public BufferGrid()
		{
			cellValue = ' ';
		}
	}
}
