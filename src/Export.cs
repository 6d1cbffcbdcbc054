/*
 * Writes a character grid to a text file as comma-separated numeric codes, one line per row,
 * looking each character up in util.ListAminoAcids by its OLC text.
 */
using System;
using System.IO;
using Console = System.Console;

namespace ValnoNo
{	
	public class Export
	{		
		private utilities util;

		public Export()
		{
			this.util = new utilities();
		}

		private string ConvertCharToCode(char ch)
		{
			return ch.ToString();
		}

		public void ExportToFile(char[,] content, int rows, int cols, string filename) 
		{	
			StreamWriter writer = new StreamWriter(filename);	
			string line;
			int i = 0, j = 0;
			for (i = 0; i < rows; i ++)
			{
				line = "";
				for (j = 0; j < cols; j ++)
				{
					line += EncodeToPrint(content[i,j]);
					// Separators go only between cells, never after the last one.
					if (j < cols - 1) line += ",";
				}
				writer.WriteLine(line);
			}
			writer.Close();
		}

		
		/// <summary>
		/// Searches in list order and returns the first matching Synthesizer_Code, or 0 when no
		/// entry matches.
		/// </summary>
		private int EncodeToPrint(char ch)
		{
			int code = 0;
			for (int i = 0; i < util.ListAminoAcids.Count; i ++)
			{
				AminoAcids amino = (AminoAcids) util.ListAminoAcids[i];
				if (amino.OLC.CompareTo(ch.ToString()) == 0)
				{					
					code = amino.Synthesizer_Code;
					return code; 
				}
			}
			return code;
		}
	}
}
