/*
 * Writes a tab-separated GenePix Array List file from a list of frames and control sequences
 * placed on a slide. WriteFile makes two passes over the list. The first pass builds one Block
 * line per PFrame or ControlSequence, then writes the ATF header, whose line count depends on how
 * many blocks were found. The second pass writes one table row per spot, reading each cell's text
 * from the pepSeq grid through getSpotSequence. The public fields X0, Y0, DistantX, DistantY,
 * SpotDiameter and pepSeq, and the optional progressbar, are read during WriteFile and so must be
 * set first.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;

namespace ValnoNo
{
	/// <summary>
	/// GALFile provides functions to Write/Read GenePix Array List File
	/// </summary>
	
	public class GALFile
	{
		private const string SP0 =  "\t";
		private const string DEF_GLAF_TYPE = "Type=GenePix ArrayList V1.0"; 
		
		private string filename;    
		public ucGeneralGrid pepSeq ;
		public double X0 = 0;
		public double Y0 = 0;
		public double DistantX = 0;
		public double DistantY = 0;
		public double SpotDiameter = 0;
		public ToolStripProgressBar progressbar = null;
		
		//constructor
		public GALFile(string name)
		{
			filename = name;  
		}

		public void  WriteFile(ArrayList galListFrames, Slide sl)
		{
			// The StreamWriter(path) constructor creates the file or overwrites an existing one.
			StreamWriter sw = new StreamWriter(filename);
			string  str = "";        
			
			// hline becomes the number of quoted header lines, known only after the block pass;
			// wline is the column count of the spot table, which has five headings.
			int hline = 0;
			int wline = 5;				
			string  strBlock = "";
			int PosX = 0, PosY =0, spotD=0, frameW=0, frameH = 0, distantX = 0, distantY = 0;
			int i = 0;
			float m;	
			int blockIndex;	
			string spot;
			string outSpot;
			
			//032008 Support Write GAL for all Slide, include Copy Slides on right/left 
			for( blockIndex=0; blockIndex < galListFrames.Count; blockIndex++)
			{
				// List items that are neither PFrame nor ControlSequence produce no Block line and
				// do not advance i.
				if (galListFrames[blockIndex] is PFrame) 
				{
					PFrame frm = (PFrame)galListFrames[blockIndex];
					 
					strBlock=strBlock+ "\"Block"+ (i+1) + "=";
		            
					// Block position is the origin plus spacing times the offset from the slide's
					// start, truncated to int. For example, X0=1500, DistantX=300, frame
					// StartColumn 4 and slide StartColumn 1 give 1500+300*3 = 2400.
					PosX = (int)(X0 + DistantX * (frm.StartColumn - sl.StartColumn));
					PosY = (int)(Y0 + DistantY * (frm.StartRow - sl.StartRow));
					spotD= (int)SpotDiameter;
					frameW = frm.Width ;
					distantX = (int)DistantX ;
					frameH = frm.Height ;
					distantY = (int)DistantY ;
		                
					//1500,1500,300,28,  300,1149, 280
					strBlock = strBlock + PosX+ ", "+ PosY + ", "+ spotD+", "+ frameW+", "
						+ distantX+", "+ frameH+ ", "+ distantY+ "\"";
					strBlock = strBlock+"\r\n";	
						 
					i++;	
				}		
				
				if (galListFrames[blockIndex] is ControlSequence) 
				{
					ControlSequence con = (ControlSequence)galListFrames[blockIndex];
					 
					strBlock=strBlock+ "\"Block"+ (i+1) + "=";
		            
					PosX = (int)(X0 + DistantX * (con.StartColumn - sl.StartColumn));
					PosY = (int)(Y0 + DistantY * (con.StartRow - sl.StartRow));
					spotD= (int)SpotDiameter;
					frameW = con.Width ;
					distantX = (int)DistantX ;
					frameH = con.Height ;
					distantY = (int)DistantY ;
		                
					//1500,1500,300,28,  300,1149, 280
					strBlock = strBlock + PosX+ ", "+ PosY + ", "+ spotD+", "+ frameW+", "
						+ distantX+", "+ frameH+ ", "+ distantY+ "\"";
					strBlock = strBlock+"\r\n";	
						 
					i++;					
				}				    
			}
			
			// write GAL header
			str = "ATF"+SP0+"1.0";
			str = str+"\r\n";
			
		    // Seven fixed quoted lines (Type through ArrayName) plus one line per block; for
		    // example, 3 blocks give 10.
		    hline = i + 7;
			str = str + hline + SP0+ wline +"\r\n";
			
			str = str + "\""+DEF_GLAF_TYPE+"\"";
			str = str+"\r\n";
			
			str = str +"\"BlockCount="+i +"\"\r\n";
			str = str + "\"BlockType=0\"";
			str = str+"\r\n";
			
			str = str+ "\"Supplier=ExampleLab\"";
			str = str+"\r\n";
			
			str = str+ "\"ArrayerSoftwareName=ValnoNo\"";
			str = str+"\r\n";
			
			str = str+ "\"ArrayerSoftwareVersion=0.4\"";
			str = str+"\r\n";
			
			str = str+ "\"ArrayName=xyz\"";
			str = str+"\r\n";

			str = str+ strBlock;
			
			// write to file 
			sw.Write(str);
			
			// content table				
			str = "";
			str = "\"Block\"\t\"Column\"\t\"Row\"\t\"Name\"\t\"ID\"";
			sw.WriteLine(str);		
			
			str = "";
			
			string  spotname ;				
			string sqtid ;
			for(blockIndex = 0; blockIndex < galListFrames.Count; blockIndex++)
			{
				if (galListFrames[blockIndex] is PFrame) 
				{
					PFrame frame  = (PFrame)galListFrames[blockIndex];
					// The block number in the spot table comes from the item's position in the
					// whole list (blockIndex + 1), not from the counter i used in the header.
					m = blockIndex + 1;
					for (int row = 0; row < frame.Height;row++ )
					{
						for (int col = 0; col < frame.Width; col++)
						{
							spot = getSpotSequence(frame, row, col);
				                
							// Blank cells are written as the word empty in single quotes, while
							// real sequences are wrapped in double quotes.
							if (spot == " " || spot == "" )
							{
								spot = "empty";
							}
							string blockNr = m.ToString();
				
							int spotCol = (col + 1);
							int spotRow =  (row+1);
				            
							string name = "\"\"";
							 
							spotname = frame.Name;
							if (frame.Name.Length >10)
							{
								spotname = frame.Name.Remove(9);
								spotname =spotname + "~";	
							}
							if (spot == "empty") 
							{
								outSpot = "'"+spot +"'";
							}
							else
							{ 
								outSpot = "\""+spot +"\"";
							}
							 
							// Each row is block, 1-based column, 1-based row, an empty quoted name
							// and the spot text, matching the five headings.
							str = blockNr +"\t"+ spotCol +"\t"+ spotRow+"\t"+name+ "\t"+outSpot;
							 
						    sw.WriteLine(str);
						    
						}
					} 				
				}
				//Write Control Sequence
				if (galListFrames[blockIndex] is ControlSequence) 
				{
					ControlSequence consq  = (ControlSequence)galListFrames[blockIndex];
					m = blockIndex + 1;
					for (int row = 0; row < consq.Height;row++ )
					{
						for (int col = 0; col < consq.Width; col++)
						{
							spot = getSpotSequence(consq, row, col);
				                
							if (spot == " " || spot == "" )
							{
								spot = "empty";
							}
							string blockNr = m.ToString();
				
							int spotCol = (col + 1  );
							int spotRow =  (row+ 1  );
				            
							string name = "\"\"";
							 
							spotname = consq.Name;
							if (consq.Name.Length >10)
							{
								spotname = consq.Name.Remove(9);
								spotname =spotname + "~";	
							}
							if (spot == "empty") 
							{
								outSpot = "'"+spot +"'";
							}
							else
							{ 
								outSpot = "\""+spot +"\"";
							}
							 
							str = blockNr +"\t"+ spotCol +"\t"+ spotRow+"\t"+name+ "\t"+outSpot;
							 
						    sw.WriteLine(str);
						    
						}
					} 				
				}
				// Steps once per list item, including items of other types, so the bar's maximum
				// should match galListFrames.Count.
				if (progressbar != null )
				{
					progressbar.PerformStep();
				}				
			}
				
			sw.Flush();
			sw.Close();			
		}		
		
		/// <summary>
		/// Maps a spot inside the frame to an absolute grid cell. For example, StartRow 5 and spotR
		/// 2 read grid row 7.
		/// </summary>
		private string getSpotSequence(PFrame fr, int spotR, int spotC)
		{
			return 	pepSeq.GetCellValue(fr.StartRow+spotR, fr.StartColumn+spotC); 	
		}
		private string getSpotSequence( ControlSequence con, int spotR, int spotC)
		{
			return 	pepSeq.GetCellValue(con.StartRow+spotR, con.StartColumn+spotC); 	
		}
	}
	
}
