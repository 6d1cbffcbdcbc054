/*
 * Renders a character grid into one byte-per-pixel bitmap per amino acid letter and writes a
 * dataset descriptor for those files. Each grid cell becomes a block of aa_pixel_rows by
 * aa_pixel_columns bytes: a 0xff dot window when the cell holds that letter, zeros otherwise.
 * CreateAAArea must run before either export method so that ListAminoAcids is loaded. Each export
 * rebuilds the shared existedAA and nonexistedAA patterns through CreateAminoAcidsArea before
 * reading them row by row. Compressed must match between exporting and CreateDatasetFile so the
 * file extension in the descriptor agrees with the written files.
 */
using System.IO;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ValnoNo
{
	internal class ExportPrinter2
	{
		/// <summary>
		/// Size of one grid cell in output bytes: pixel lines per cell and bytes per line.
		/// </summary>
		private int aa_pixel_rows=24;
		private int aa_pixel_columns=12;
		/// <summary>
		/// Default size and 1-based start of the dot window inside a cell, used when no printing
		/// unit overrides them.
		/// </summary>
		private int char_pixel_rows=16;
		private int char_pixel_columns=6;
		private int char_row_start=1;
		private int char_column_start=1;

		/// <summary>
		/// Row-by-row patterns for a cell that holds the current letter and for one that does not.
		/// </summary>
		private byte[,] existedAA;
		private byte[,] nonexistedAA;

		public ArrayList ListPrintingUnits;
		private utilities util;
		private ArrayList ListAminoAcids;

		/// <summary>
		/// The output buffer is wa_width*wa_height bytes; with the defaults that is 81,000,000, and
		/// the same sizes go into the dataset file.
		/// </summary>
		private uint wa_height=9000;
		private uint wa_width=9000;

		public bool Compressed;
		
		public ToolStripProgressBar progressbar;
		public MainForm form;

		[DllImport("PZ.dll")]
		private static extern int ZipMemToFile(byte[] mem,string fileDest,uint number);

		/// <summary>
		/// The setters are write-only and take effect on the next export call, which reads the cell
		/// size directly and rebuilds the dot window.
		/// </summary>
		public int SpotHeight
		{
			set
			{
				aa_pixel_rows=value;
			}
		}
		public int SpotWidth
		{
			set
			{
				aa_pixel_columns=value;
			}
		}
		public int Vertical_Pixels
		{
			set
			{
				char_pixel_rows=value;
			}
		}
		public int Horizontal_Pixels
		{
			set
			{
				char_pixel_columns=value;
			}
		}
		public int Vertical_Start
		{
			set
			{
				char_row_start=value;
			}
		}
		public int Horizontal_Start
		{
			set
			{
				char_column_start=value;
			}
		}
		public uint WorkAreaHeight
		{
			set
			{
				wa_height=value;
			}
		}
		public uint WorkAreaWidth
		{
			set
			{
				wa_width=value;
			}
		}
		public ExportPrinter2()
		{
			Compressed=false;
		}
		/// <summary>
		/// Must be called before ExportToFiles or ExportToFile, which index ListAminoAcids.
		/// </summary>
		public void CreateAAArea()
		{
			util=new utilities();
			ListAminoAcids=util.ListAminoAcids;
		}
		/// <summary>
		/// ListPrintingUnits must be set; only the first unit with a matching Name is used.
		/// </summary>
		public void CreateAminoAcidsArea(string olc)
		{
			int aaLeft=aa_pixel_rows;
			int aaRight=aa_pixel_columns;
			int charLeft=char_row_start;
			int charRight=char_pixel_rows;
			int charTop=char_column_start;
			int charBottom=char_pixel_columns;

			for(int i=0;i<ListPrintingUnits.Count;i++)
			{
				PrintingUnit pu=(PrintingUnit)ListPrintingUnits[i];
				if(pu.Name==olc)
				{
					// A printing unit whose Name equals the one-letter code overrides the default
					// dot window; otherwise the values set through the Vertical_/Horizontal_
					// properties apply.
					charLeft=pu.SpotVerticalStart;
					charRight=pu.SpotVerticalPixels;
					charTop=pu.SpotHorizontalStart;
					charBottom=pu.SpotHorizontalPixels;
					break;
				}
			}
			// With the defaults, start 1 and sizes 16 and 6 fill rows 0 to 15 and columns 0 to 5
			// of a 24 by 12 cell with 0xff.
			existedAA=new byte[aaLeft,aaRight];
			nonexistedAA=new byte[aaLeft,aaRight];

			for(int i=0;i<aaLeft;i++)
			{
				for(int j=0;j<aaRight;j++)
				{
					if((i>=charLeft-1&&i<charLeft+charRight-1)&&(j>=charTop-1&&j<charTop+charBottom-1))
					{
						existedAA[i,j]=0xff;
					}
					else
					{
						existedAA[i,j]=0x00;
					}
					nonexistedAA[i,j]=0x00;
				}
			}
		}
		public void ExportToFiles(char[,] content,int rows,int cols,string saveFolder,string name,int layer)
		{
			// For layer 3 and synthesizer code 7 this gives "DS" + name + "L03P07" plus ".PHD" or
			// ".CPHD".
			string prefix=saveFolder+"\\DS"+name+"L"+IntToDoubleString(layer)+"P";
			int begin;
			int end;

			for(int i=0;i<ListAminoAcids.Count;i++)
			{
				string FileName=prefix;
				AminoAcids aa=(AminoAcids)ListAminoAcids[i];
				FileName=prefix+IntToDoubleString(aa.Synthesizer_Code)+".PHD";//for noncompressed file
				string FileNameMore=prefix+IntToDoubleString(aa.Synthesizer_Code)+".CPHD";//for compressed file

				CreateAminoAcidsArea(aa.OLC);
				// Bytes not covered by any cell stay zero.
				byte[] memContent=new byte[wa_width*wa_height];//for write file
				begin=0;
				end=begin+aa_pixel_columns; //for memContent

				// Output is row-major: for each layout row, each of the aa_pixel_rows pixel lines
				// is written across all columns, aa_pixel_columns bytes per cell. Each pixel line
				// starts at a multiple of wa_width, so the layout must fit the work area or
				// CopyToMem overruns it.
				for(int j=0;j<rows;j++)
				{
					for(int k=0;k<aa_pixel_rows;k++)
					{
						begin=(j*aa_pixel_rows+k)*(int)wa_width;
						end=begin+aa_pixel_columns;
						for(int m=0;m<cols;m++)
						{
							byte[] aaPoints=new byte[aa_pixel_columns];
							char ch=content[j,m];

							// The OLC must be a single character to ever match, since a char
							// converts to a one-character string.
							if(ch.ToString()==aa.OLC)
							{
								aaPoints=GetExistedCode(k);
							}
							else
							{
								aaPoints=GetNonExistedCode(k);
							}
							CopyToMem(aaPoints,begin,end,ref memContent);

							begin=begin+aa_pixel_columns;
							end=end+aa_pixel_columns;
						}
					}
				}
				if(!Compressed)
				{
					// FileMode.Create replaces any existing file with the same name.
					FileStream fs=new FileStream(FileName,FileMode.Create);
					BinaryWriter bw=new BinaryWriter(fs);
					bw.Write(memContent);
					bw.Close();
					fs.Close();
				}
				else
				{
					ZipMemToFile(memContent,FileNameMore,wa_width*wa_height);
				}
			}
		}
		/// <summary>
		/// Writes a single file for the letter at aminoacidsIdx in ListAminoAcids.
		/// </summary>
		public void ExportToFile(int aminoacidsIdx,char[,] content,int rows,int cols,string saveFolder,string name,int layer)
		{
			string prefix=saveFolder+"\\DS"+name+"L"+IntToDoubleString(layer)+"P";
			int begin;
			int end;

			string FileName=prefix;
			AminoAcids aa=(AminoAcids)ListAminoAcids[aminoacidsIdx];
			FileName=prefix+IntToDoubleString(aa.Synthesizer_Code)+".PHD";//for noncompressed file
			string FileNameMore=prefix+IntToDoubleString(aa.Synthesizer_Code)+".CPHD";//for compressed file

			CreateAminoAcidsArea(aa.OLC);
			byte[] memContent=new byte[wa_width*wa_height];//for write file
			begin=0;
			// begin is never reset to a multiple of wa_width here, so pixel lines are packed back
			// to back, each cols*aa_pixel_columns bytes long; with 10 columns, line k of row j
			// starts at (j*24+k)*120.
			end=begin+aa_pixel_columns; //for memContent

			for(int j=0;j<rows;j++)
			{
				for(int k=0;k<aa_pixel_rows;k++)
				{
					for(int m=0;m<cols;m++)
					{
						byte[] aaPoints=new byte[aa_pixel_columns];
						char ch=content[j,m];

						if(ch.ToString()==aa.OLC)
						{
							aaPoints=GetExistedCode(k);
						}
						else
						{
							aaPoints=GetNonExistedCode(k);
						}
						CopyToMem(aaPoints,begin,end,ref memContent);
						begin=begin+aa_pixel_columns;
						end=end+aa_pixel_columns;
					}
				}
			}
			if(!Compressed)
			{
				FileStream fs=new FileStream(FileName,FileMode.Create);
				BinaryWriter bw=new BinaryWriter(fs);
				bw.Write(memContent);
				bw.Close();
				fs.Close();
			}
			else
			{
				ZipMemToFile(memContent,FileNameMore,wa_width*wa_height);
			}
		}
		/// <summary>
		/// Copies endIdx-beginIdx bytes from the start of src into mem at beginIdx; src must hold
		/// at least that many.
		/// </summary>
		private void CopyToMem(byte[] src,int beginIdx,int endIdx,ref byte[] mem)
		{
			for(int i=beginIdx;i<endIdx;i++)
			{
				mem[i]=src[i-beginIdx];
			}
		}
		/// <summary>
		/// Returns a new copy of pixel line number of the matching pattern, so CreateAminoAcidsArea
		/// must have run with the current cell size.
		/// </summary>
		private byte[] GetExistedCode(int number)
		{
			byte[] oneAA=new byte[aa_pixel_columns];
			for(int i=0;i<aa_pixel_columns;i++)
			{
				oneAA[i]=existedAA[number,i];
			}

			return oneAA;
		}

		private byte[] GetNonExistedCode(int number)
		{
			byte[] oneAA=new byte[aa_pixel_columns];
			for(int i=0;i<aa_pixel_columns;i++)
			{
				oneAA[i]=nonexistedAA[number,i];
			}

			return oneAA;
		}
		private string ConvertCharToCode(char ch)
		{
			string temp=ch.ToString();
			return temp;
		}
		/// <summary>
		/// Pads only below 10: 7 gives "07", 12 gives "12", and 123 stays three digits.
		/// </summary>
		private string IntToDoubleString(int num)
		{
			string tempstr="";
			if(num<10)
			{
				tempstr="0"+num.ToString();
			}
			else
			{
				tempstr=num.ToString();
			}
			return tempstr;
		}
		/// <summary>
		/// Writes an INI-style DATASET.DSF into folder, replacing any existing one.
		/// </summary>
		public void CreateDatasetFile(string folder,string filename,string description,int numLayers,int printHeads)
		{
			string FileName=folder+"\\DATASET.DSF";
			StreamWriter sw=new StreamWriter(FileName);

			sw.WriteLine("[Dataset]");

			string writeString="Name=\""+filename+"\"";
			sw.WriteLine(writeString);

			string descriptionString="Description=\""+description+"\"";
			sw.WriteLine(descriptionString);

			string colString="Cols_Nr="+wa_width.ToString();
			sw.WriteLine(colString);

			string rowsString="Rows_Nr="+wa_height.ToString();
			sw.WriteLine(rowsString);

			string layerString="Layers="+numLayers.ToString();
			sw.WriteLine(layerString);

			string phString="PrintHeads="+printHeads.ToString();
			sw.WriteLine(phString);

			string phdString="PHDataFileNaming=auto";
			sw.WriteLine(phdString);

			// The pattern describes the names built by the export methods: name, two-digit layer,
			// two-digit synthesizer code.
			string phdfileString="PHDataFileNameFormat=DS%sL%02dP%02d";
			if(!Compressed)
			{
				phdfileString=phdfileString+".PHD";
			}
			else
			{
				phdfileString=phdfileString+".CPHD";
			}
			sw.WriteLine(phdfileString);

			sw.WriteLine();

			// Layers and print heads are numbered from 1, and every head is written as involved
			// and enabled in every layer.
			for(int i=1;i<=numLayers;i++)
			{
				string layerTitle="[Layer"+IntToDoubleString(i)+"]";
				sw.WriteLine(layerTitle);

				for(int j=1;j<=printHeads;j++)
				{
					string PHInvolved="PH"+IntToDoubleString(j)+"Involved=1";
					sw.WriteLine(PHInvolved);
					string PHEnabled="PH"+IntToDoubleString(j)+"Enabled=1";
					sw.WriteLine(PHEnabled);
					string IsCompressed="PH"+IntToDoubleString(j)+"DataFileIsCompressed=";
					if(!Compressed)
					{
						IsCompressed=IsCompressed+"0";
					}
					else
					{
						IsCompressed=IsCompressed+"1";
					}
					sw.WriteLine(IsCompressed);
				}
				sw.WriteLine();
			}
			sw.Close();
		}
	}
}
