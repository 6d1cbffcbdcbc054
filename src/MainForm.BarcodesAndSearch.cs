/*
 * Registers new frames, slides and control sequences with this form, reads the configuration file,
 * and manages the barcode names and the searches over the shared cell grid in cellbuffer. Barcode
 * data reaches a slide by import from four rack files, by CopyBarcode or MoveBarcode, and
 * ReGenerateBarcode then renames cells. Mother names are "B" plus a two-digit sheet number plus a
 * row letter and a two-digit column, and daughter names are "T" plus a two-digit sheet number plus
 * a well. MotherSheetNum and DaughterSheetNum are shared counters: ReGenerateBarcode rebuilds them
 * from zero, CopyBarcode advances them, and the import reads them. Search opens a dialog and
 * passes its result to one handler, which locates a cell, focuses the slide view on it and fills
 * the spot panel.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Collections;

namespace ValnoNo
{
	public partial class MainForm: UserControl 
	{
		/// <summary>
		/// Hooks the object's events to this form's handlers and adds it to the matching list in
		/// ListObjects. It then makes the object the only selection by setting every other selected
		/// index to -1. Each type test is a separate if, not an else-if.
		/// </summary>
		private void AddObjectToList(DrawingObject obj)
		{			
			if(obj is PFrame)
			{
				PFrame frm = (PFrame)obj;
				// Update sequences
				for(int i = 0; i < frm.ListSequences.Count; i ++)
				{
					// Sequences and permutations inside a frame are subscribed one by one, so
					// property and detail clicks on them reach the same handlers as clicks on the
					// frame itself.
					Sequence s = (Sequence)frm.ListSequences[i];
					s.PropertiesEvent += new PropertiesClickEventHandler(ViewProperties_EventHandle);
					s.ViewDetailsEvent += new DetailsClickEventHandler(ucSlide_ViewDetailsEvent);
				}
				
				// Update permutations
				for(int i = 0; i < frm.ListPermutations.Count; i ++)
				{
					Permuation p = (Permuation)frm.ListPermutations[i];
					p.PropertiesEvent += new PropertiesClickEventHandler(ViewProperties_EventHandle);
					p.ViewDetailsEvent += new DetailsClickEventHandler(ucSlide_ViewDetailsEvent);
				}

				((PFrame)obj).ExportCSVEvent += new ExportFrameCSVEventHandler(FrameExportCSV_EventHandle);
				((PFrame)obj).DeleteEvent += new DeleteFrameEventHandler(ucSlide_DeleteEvent);
				obj.PropertiesEvent += new PropertiesClickEventHandler(ViewProperties_EventHandle);
				obj.ViewDetailsEvent += new DetailsClickEventHandler(ucSlide_ViewDetailsEvent);
				obj.AssociateBackgroundControlsEvent += new AssociateBackgroundControlsEventHandler(AssociateBackgroundControls_Handle);
				
				this.ListObjects.Add((PFrame)obj);
				PFrame frame = (PFrame)obj;
				// Frame numbers are 1-based, so frame.Number 3 gives selectedFrameIdx 2; this
				// index only lines up with the list if numbers follow the order of insertion.
				selectedFrameIdx = frame.Number - 1;
				selectedSequenceIdx = -1;
				selectedSlideIdx = -1;
				selectedControlSequenceIdx = -1;
				// Frames are shown in the sequence panel, and zooming starts from the frame's
				// top-left cell.
				UpdateSequenceInformation(frame.Name, frame.StartRow, frame.StartColumn, frame.Width, frame.Height);
				startZoomRow = frame.StartRow;
				startZoomColumn = frame.StartColumn;
				((DesignerForm)parent).EnableCopyMenu(true);
				((DesignerForm)parent).EnableCSVMenu(true);

			}			

			if(obj is Slide)
			{
				obj.PropertiesEvent += new PropertiesClickEventHandler(ViewProperties_EventHandle);
				((Slide)obj).Export += new ExportEventHandler(ucSlide_ExportGALFile);
				((Slide)obj).ExportCSV += new ExportCSVEventHandler(ucSlide_ExportSlideCSVFile);
				((Slide)obj).ImportBarcode += new ImportBarcodeEventHandler(MainForm_ImportBarcode);
				this.ListObjects.ListSlides.Add((Slide)obj);				
				Slide sl = (Slide)obj;

				selectedFrameIdx = -1;
				selectedSequenceIdx = -1;
				// Slide IDs are 1-based, so ID 5 selects index 4 of ListSlides.
				selectedSlideIdx = (int)sl.ID - 1;
				selectedControlSequenceIdx = -1;
				UpdateSlideInformation(sl.Name, sl.StartRow, sl.StartColumn, sl.Width, sl.Height);
				startZoomRow = sl.StartRow;
				startZoomColumn = sl.StartColumn;
				((DesignerForm)parent).EnableCopyMenu(true);
				((DesignerForm)parent).EnableCSVMenu(true);
			}

			
			if(obj is ControlSequence)
			{
				((ControlSequence)obj).SequenceResize += new SequenceResizeEventHandler(conSequence_SequenceResize);
				this.ListObjects.ListSequences.Add((ControlSequence)obj);
				ControlSequence sq = (ControlSequence)obj;

				selectedFrameIdx = -1;
				selectedSequenceIdx = -1;
				selectedSlideIdx = -1;
				// Control sequences enable the copy menu but, unlike frames and slides, leave the
				// CSV menu alone.
				selectedControlSequenceIdx = (int)sq.ID - 1;
				UpdateSequenceInformation(sq.Name, sq.StartRow, sq.StartColumn, sq.Width, sq.Height);
				startZoomRow = sq.StartRow;
				startZoomColumn = sq.StartColumn;
				((DesignerForm)parent).EnableCopyMenu(true);
			}			
			maintabControl.Select();
		}

		/// <summary>
		/// The value from Parameters is the default, and a dynamic_length node in the file
		/// overrides it. The method reads the document's second top-level node, skipping the first
		/// one, such as an XML declaration. Each amino_acid child becomes an AminoAcids appended to
		/// ListAminoAcis, which is not cleared here, so a second call appends the entries again. A
		/// missing attribute or a value that does not convert throws out of the method.
		/// </summary>
		private void getConfiguration()
		{
			dynamic_length_min = Parameters.Dynamic_Length_Min;
			XmlReader reader = XmlReader.Create(this.ConfigurationFile);
			XmlDocument doc = new XmlDocument();
			doc.Load(reader);
			// The whole document is already in memory after Load, so the reader can be closed
			// before the nodes are walked.
			reader.Close();
			XmlNode rootNode1 = doc.FirstChild.NextSibling;
			if (rootNode1 != null)
			{				
				for (int t = 0; t < rootNode1.ChildNodes.Count; t++)
				{
					if (rootNode1.ChildNodes[t].Name.CompareTo("dynamic_length") == 0)
					{
						XmlNode dynamic = rootNode1.ChildNodes[t];
						if (dynamic != null)
							dynamic_length_min = Convert.ToInt32(dynamic.Attributes["minimum"].Value);
					}

					if (rootNode1.ChildNodes[t].Name.CompareTo("amino_acid_codes") == 0)
					{
						XmlNode rootAmino = rootNode1.ChildNodes[t];
						for (int i = 0; i < rootAmino.ChildNodes.Count; i++)
						{
							if (rootAmino.ChildNodes[i].Name.CompareTo("amino_acid") == 0)
							{
								XmlNode amino = rootAmino.ChildNodes[i];
								AminoAcids acid = new AminoAcids();

								acid.Priority = Convert.ToInt32(amino.Attributes["priority"].Value);
								acid.OLC = amino.Attributes["olc"].Value;
								acid.Weight = Convert.ToDouble(amino.Attributes["weight"].Value);
								acid.Deriv_Weight = Convert.ToDouble(amino.Attributes["deriv_weight"].Value);
								acid.Name = amino.Attributes["name"].Value;
								acid.Synthesizer_Code = Convert.ToInt32(amino.Attributes["synthesizer_code"].Value);

								this.ListAminoAcis.Add(acid);
							}

						}
					}

					
				}

			}
			
		}
		
		/// <summary>
		/// e.ID is a zero-based index into ListSlides, and an ID out of range does nothing. Only a
		/// dialog result with exactly four rack files is imported, and rack i fills quadrant i + 1
		/// of the slide.
		/// </summary>
		private void MainForm_ImportBarcode(object sender, SlideEventArgs e)
		{			
			if(e.ID >= 0 && e.ID < this.ListObjects.ListSlides.Count)
			{
				Slide sl = (Slide)this.ListObjects.ListSlides[e.ID];				
				frmImportBarcode frmBarcode = new frmImportBarcode();

				int k = this.MotherSheetNum;
				// Daughter sheet numbers continue from the mother sheet, so MotherSheetNum 2 gives
				// k 2 and daughter sheets 5, 6, 7 and 8 for the four racks.
				int j = (this.MotherSheetNum - 1) * 4 + 1;
				
				frmBarcode.ShowDialog();
				
				if(frmBarcode.ListRacks.Count > 0 && frmBarcode.ListRacks.Count == 4)
				{
					for(int i = 0; i < frmBarcode.ListRacks.Count; i ++)
					{
						string filename = frmBarcode.ListRacks[i].ToString();
						AddBarcode(sl, filename, i + 1, k, j ++);
					}

					this.isSaved = false;

					sl.importedBarcode = true;
				}			
				
				// This runs whether or not the import happened, so the names on every qualifying
				// slide are rebuilt either way.
				ReGenerateBarcode();
			}
				
		}

		/// <summary>
		/// Parses one tab-separated rack file and skips its first two lines. Field 0, minus its
		/// last character, is the well and field 1 is the barcode. Entries are taken in order onto
		/// every second row and column of the slide, starting at the rack's quadrant offset. A file
		/// with fewer entries than positions, or a line without a tab, throws.
		/// </summary>
		private void AddBarcode(Slide sl, string filename, int rackNum, int sheetNum, int daughterSheetNum)
		{
			string barcodeName = "B" + NumToString(sheetNum);

			Stream fs = new FileStream(filename,FileMode.Open,FileAccess.Read,FileShare.ReadWrite);
			StreamReader reader = new StreamReader(fs);
			ArrayList list = new ArrayList();

			string line = "";
			int count = 0;
			while((line = reader.ReadLine()) != null)
			{
				count ++;
				
				if(count > 2)
				{
					string[] sep = line.Split('\t');

					Rack r = new Rack();
					// An empty first field makes Remove throw.
					r.Well = sep[0].Remove(sep[0].Length - 1).Trim();
					r.Barcode = sep[1].Trim();

					list.Add(r);
				}
			}
			reader.Close();

			int startR = 0, startC = 0;
			// startR shifts the column and startC shifts the row, so rack 2 starts one column to
			// the right, rack 3 one row down and rack 4 both.
			switch(rackNum)
			{
				case 1:
					startR = 0;
					startC = 0;
					break;
				case 2:
					startR = 1;
					startC = 0;
					break;
				case 3:
					startR = 0;
					startC = 1;
					break;
				case 4:
					startR = 1;
					startC = 1;
					break;
			}

			// Row letters run A to P, so they cover slide rows 0 to 15 only.
			string[] titles = new string[]{"A","B","C","D","E","F","G","H","I","J","K","L","M","N","O","P"};

			int index = 0;
			for(int i =  sl.StartRow + startC; i < sl.StartRow + sl.Height; i += 2)
			{
				for(int j = sl.StartColumn + startR; j < sl.StartColumn + sl.Width; j += 2)
				{
					string c1 = NumToString(j - sl.StartColumn + 1);
					string location = titles[i - sl.StartRow] + c1;
					string mothername = barcodeName + location;
					// Example: sheetNum 1 and a cell at slide row 2, column 4 give the mother name
					// "B01C05". With daughterSheetNum 5, the daughter name is "T05" followed by
					// the rack's well.
					string daughtername = "T" + NumToString(daughterSheetNum) + ((Rack)list[index]).Well;

					cellbuffer.UpdateBarcodeData(i, j, mothername, daughtername, ((Rack)list[index]).Barcode);
					index ++;
				}
			}
		}

		/// <summary>
		/// Prefixes "0" to any value whose text is not exactly two characters: 7 becomes "07", 12
		/// stays "12" and 123 becomes "0123".
		/// </summary>
		private string NumToString(int num)
		{
			string result = "0";
			if(num.ToString().Length == 2)
			{
				return num.ToString();
			}
			
			result += num.ToString();
			return result;

		}

		/// <summary>
		/// Every cell of the old area is copied into tempBuffer and cleared before anything is
		/// written. If the old and new areas overlap, this stops writes to the new area from
		/// overwriting old cells that have not yet been read. The old slide's height and width are
		/// used for both areas.
		/// </summary>
		private void MoveBarcode(Slide oldSlide, Slide newSlide)
		{
			BufferGeneralGrid[,] tempBuffer = new BufferGeneralGrid[oldSlide.Height, oldSlide.Width];
			for(int i = 0; i < oldSlide.Height; i ++)
			{
				for(int j = 0; j < oldSlide.Width; j ++)
				{
					tempBuffer[i, j] = cellbuffer.getCell(oldSlide.StartRow + i, oldSlide.StartColumn + j).Clone();
					cellbuffer.ClearBarcode(oldSlide.StartRow + i, oldSlide.StartColumn + j);
				}
			}

			for(int i = 0; i < oldSlide.Height; i ++)
			{
				for(int j = 0; j < oldSlide.Width; j ++)
				{
					BufferGeneralGrid buffer = tempBuffer[i, j];
					cellbuffer.UpdateBarcodeData(newSlide.StartRow + i, newSlide.StartColumn + j, buffer.MotherName, buffer.DaughterName, buffer.Barcode);
				}
			}
		}

		/// <summary>
		/// Copies the barcode data from the area starting at oldR and oldC onto newSlide and gives
		/// it fresh names. The mother sheet is the one after MotherSheetNum, and the four quadrants
		/// use the four daughter sheets after DaughterSheetNum. The counters are advanced at the
		/// end to match: +1 and +4.
		/// </summary>
		private void CopyBarcode(int oldR, int oldC, Slide newSlide)
		{				
			string[] titles = new string[]{"A","B","C","D","E","F","G","H","I","J","K","L","M","N","O","P"};
			
			int motherSheet = this.MotherSheetNum + 1;
			int daughterSheet = this.DaughterSheetNum + 1;
			string motherName = "B" + NumToString(motherSheet);
			
			for(int m = 1; m < 5; m ++)
			{
				int startR = 0, startC = 0;
				switch(m)
				{
					case 1:
						startR = 0;
						startC = 0;
						break;
					case 2:
						startR = 1;
						startC = 0;
						break;
					case 3:
						startR = 0;
						startC = 1;
						break;
					case 4:
						startR = 1;
						startC = 1;
						break;
				}

				// row counts cells along one pass over j and restarts at 1. column counts passes
				// over i. The first quadrant's cells are named A01, A02 and so on, and its second
				// pass starts B01.
				int row = 1;
				int column = 0;
				for(int i =  newSlide.StartRow + startC; i < newSlide.StartRow + newSlide.Height; i += 2)
				{
					for(int j = newSlide.StartColumn + startR; j < newSlide.StartColumn + newSlide.Width; j += 2)
					{
						string c1 = NumToString(j - newSlide.StartColumn + 1);
						string location = titles[i - newSlide.StartRow] + c1;
						string barcodeMothername = motherName + location;
						string barcodeDaughtername = "T" + NumToString(daughterSheet) + titles[column] + NumToString(row);
						
						int a = i - newSlide.StartRow;
						int b = j - newSlide.StartColumn;

						// a and b are offsets within the new slide, and adding them to oldR and
						// oldC keeps each cell at the same relative position in the source.
						cellbuffer.CopyBarcode(oldR + a, oldC + b, i, j, barcodeMothername, barcodeDaughtername);
						
						row ++;
					}

					row = 1;
					column ++;
				}

				daughterSheet ++;
			}

			this.MotherSheetNum ++;
			this.DaughterSheetNum += 4;
		}

		/// <summary>
		/// Resets both counters, then collects the slides that are exactly 24 wide and 16 high.
		/// Scanning the grid row by row orders them by start row, then start column, and each slide
		/// matches only at its own start cell. Slide m gets mother prefix B + (m + 1). Its
		/// quadrants use daughter sheets 4m + 1 to 4m + 4, so the second slide uses T05 to T08.
		/// </summary>
		private void ReGenerateBarcode()
		{
			this.MotherSheetNum = 0;
			this.DaughterSheetNum = 0;
			
			ArrayList list384Slides = new ArrayList();
 
			for(int i = 0; i < this.ArrayHeight; i ++)
			{
				for(int j = 0; j < this.ArrayWidth; j ++)
				{
					for(int k = 0; k < this.ListObjects.ListSlides.Count; k ++)
					{
						Slide slide = (Slide)this.ListObjects.ListSlides[k];
						// Slides of any other size are skipped and their cells are not renamed.
						if(slide.Width == 24 && slide.Height == 16 &&
							slide.StartColumn == j && slide.StartRow == i)
						{
							list384Slides.Add(slide);
						}
					}
				}   
			}

			string[] titles = new string[]{"A","B","C","D","E","F","G","H","I","J","K","L","M","N","O","P"};
			
			int motherSheet = 1;
			for(int m = 0; m < list384Slides.Count; m ++)
			{
				Slide sl = (Slide)list384Slides[m];
				this.MotherSheetNum ++;
				int iMotn = m + 1;
				string motherName = "B" + NumToString(iMotn);
				for(int n = 1; n < 5; n ++)
				{
					this.DaughterSheetNum ++;
					int startR = 0, startC = 0;
					switch(n)
					{
						case 1:
							startR = 0;
							startC = 0;
							break;
						case 2:
							startR = 1;
							startC = 0;
							break;
						case 3:
							startR = 0;
							startC = 1;
							break;
						case 4:
							startR = 1;
							startC = 1;
							break;
					}

					int row = 1;
					int column = 0;
					for(int i =  sl.StartRow + startC; i < sl.StartRow + sl.Height; i += 2)
					{
						for(int j = sl.StartColumn + startR; j < sl.StartColumn + sl.Width; j += 2)
						{
							string c1 = NumToString(j - sl.StartColumn + 1);
							string location = titles[i - sl.StartRow] + c1;
							string barcodeMothername = motherName + location;
							string barcodeDaughtername = "T" + NumToString(motherSheet) + titles[column] + NumToString(row);							
			
							cellbuffer.ReGenerate(i, j, barcodeMothername, barcodeDaughtername);
							row ++;
						}

						row = 1;
						column ++;
					}
			
					// motherSheet numbers daughter sheets across all slides, not mother sheets: it
					// rises once per quadrant.
					motherSheet ++;
				}
			}
		}

		/// <summary>
		/// Clears the barcode data of every cell in the slide's rectangle.
		/// </summary>
		private void ClearBarcode(Slide sl)
		{
			for(int i = sl.StartRow; i < sl.StartRow + sl.Height; i ++)
			{
				for(int j = sl.StartColumn; j < sl.StartColumn + sl.Width; j ++)
				{
					cellbuffer.ClearBarcode(i, j);
				}
			}
		}

		/// <summary>
		/// Opens the control-sequence dialog with Type 0, the table of the last sheet in MySheets,
		/// and the slides and array size. Nothing changes unless the dialog returns a sequence.
		/// </summary>
		public void butControlSequence_Click(object sender, System.EventArgs e)
		{
			frmControlSequence frmControl = new frmControlSequence();
			frmControl.ConfigurationFile = ((DesignerForm)parent).ConfigurationFile;
			frmControl.Type = 0;
			frmControl.GridTable = ((ucGridView)this.MySheets[this.MySheets.Count - 1]).GetTableValue();
			frmControl.ListSlides = this.ListObjects.ListSlides;
			frmControl.ArrayWidth = this.ArrayWidth;
			frmControl.ArrayHeight = this.ArrayHeight;
	
			frmControl.ShowDialog();
	
			if(frmControl.conSequence != null)
			{
				ControlSequence cs1 = (ControlSequence)frmControl.conSequence;
				cs1.cBuffer = this.cellbuffer;
				// The ID is count + 1 so that AddObjectToList, which selects ID - 1, points at the
				// position where the sequence is appended.
				cs1.ID = this.ListObjects.ListSequences.Count + 1;
				cs1.UpdateData();
				this.AddObjectToList(cs1);
				ucSlide.DrawPaint();
				this.isSaved = false;
				this.isEmpty = false;
				this.AddToTree();
			}
		}
		
		/// <summary>
		/// Same flow as butControlSequence_Click, but with Type 1.
		/// </summary>
		public void butBackgroundControl_Click(object sender, System.EventArgs e)
		{
			frmControlSequence frmControl = new frmControlSequence();
			frmControl.ConfigurationFile = ((DesignerForm)parent).ConfigurationFile;
			frmControl.Type = 1;
			frmControl.GridTable = ((ucGridView)this.MySheets[this.MySheets.Count - 1]).GetTableValue();
			frmControl.ListSlides = this.ListObjects.ListSlides;
			frmControl.ArrayWidth = this.ArrayWidth;
			frmControl.ArrayHeight = this.ArrayHeight;
	
			frmControl.ShowDialog();

			if(frmControl.conSequence != null)
			{
				ControlSequence cs1 = (ControlSequence)frmControl.conSequence;
				cs1.cBuffer = this.cellbuffer;
				cs1.ID = this.ListObjects.ListSequences.Count + 1;
				cs1.UpdateData();
				this.AddObjectToList(cs1);
				ucSlide.DrawPaint();
				this.isSaved = false;
				this.isEmpty = false;
				this.AddToTree();
			}
		}
		
		/// <summary>
		/// e.SequenceID is 1-based. The dialog edits the stored sequence, and a clone of it then
		/// replaces the original, whatever way the dialog closed. The old sequence's data is
		/// cleared from the buffer before the clone writes its own, so cells it no longer covers
		/// are released.
		/// </summary>
		protected void conSequence_SequenceResize(object sender, SequenceEventArgs e)
		{
			frmControlSequenceProperties frmControl = new frmControlSequenceProperties();
			frmControl.ConfigurationFile = ((DesignerForm)parent).ConfigurationFile;
			frmControl.GridTable = ((ucGridView)this.MySheets[this.MySheets.Count - 1]).GetTableValue();
			frmControl.ListSlides = this.ListObjects.ListSlides;
			frmControl.conSequence = (ControlSequence)this.ListObjects.ListSequences[e.SequenceID - 1];
			frmControl.Type = frmControl.conSequence.ControlType;
			frmControl.ArrayWidth = this.ArrayWidth;
			frmControl.ArrayHeight = this.ArrayHeight;

			frmControl.ShowDialog();

			ControlSequence cs1 = frmControl.conSequence.Clone();
			cs1.ID = e.SequenceID;
			cs1.cBuffer = this.cellbuffer;
			((ControlSequence)this.ListObjects.ListSequences[e.SequenceID - 1]).ClearData();
			cs1.UpdateData();
			cs1.SequenceResize += new SequenceResizeEventHandler(conSequence_SequenceResize);
			this.ucSlide.ClearCurrentObject();
			this.ucSlide.ResetCurrentObject(cs1);

			// After inserting at SequenceID - 1, the old entry has moved one place right: for ID 3
			// the clone goes in at 2 and the old entry is removed from 3.
			this.ListObjects.ListSequences.Insert(e.SequenceID - 1, cs1);
			this.ListObjects.ListSequences.RemoveAt(e.SequenceID);
		}

		/// <summary>
		/// Nothing happens unless the dialog was confirmed, and a type outside 0 to 4 matches no
		/// case.
		/// </summary>
		public void Search()
		{
			frmSearch frmS = new frmSearch();
			frmS.ArrayWidth = this.ArrayWidth;
			frmS.ArrayHeight = this.ArrayHeight;
			frmS.ShowDialog();

			if(frmS.pressOK)
			{
				switch(frmS.type)
				{
					case 0://Barcode
						this.SearchBarcode(frmS.Barcode); 
						break;
					case 1: //Position X Y
						this.SearchXY(frmS.X, frmS.Y);
						break;
					case 2: //Row/Colume
						this.SearchRowColumn(frmS.Row, frmS.Column);
						break;
					case 3: //Mother name
						this.SearchMotherName(frmS.MotherName);
						break;
					case 4: //Daughter name
						this.SearchDaughterName(frmS.DaughterName);
						break;
				}
			}
		}

		/// <summary>
		/// Only slides marked importedBarcode contribute. Each cell is cloned, and its grid row and
		/// column are set on the clone so a match can be located afterwards.
		/// </summary>
		private void SearchBarcode(string barcode)
		{
			ArrayList list = new ArrayList();
			for(int i = 0; i < this.ListObjects.ListSlides.Count; i ++)
			{
				Slide sl = (Slide)this.ListObjects.ListSlides[i];
				if(sl.importedBarcode)
				{
					for(int j = sl.StartRow; j < sl.StartRow + sl.Height; j ++)
					{
						for(int k = sl.StartColumn; k < sl.StartColumn + sl.Width; k ++)
						{
							BufferGeneralGrid buffer = cellbuffer.getCell(j, k).Clone();
							buffer.row = j;
							buffer.column = k;
							list.Add(buffer);
						}
					}
				}
			}

			IComparer comparer = new BarcodeComparer();
			list.Sort(comparer);

			
			// BinarySearch compares the raw string with the list elements through the same
			// comparer used to sort, and a negative result means no match. With duplicate
			// barcodes, any one of the matches may be returned.
			int index = list.BinarySearch(barcode, comparer);
			if(index >= 0 && index < list.Count)
			{
				BufferGeneralGrid bg = (BufferGeneralGrid)list[index];
				this.ucSlide.FocusOn(bg.row, bg.column);
				this.ucSlide.ChangeZoom(bg.row, bg.column, this.zoom);
				UpdateSpotInformation(bg.row, bg.column);				
				SelectTabInformation(2);
			}
			else
			{
				MessageBox.Show("This barcode cannot be found in the project!");
			}
		}

		/// <summary>
		/// Writes a header and one tab-separated line per cell, with Nr counting from 1. Row and
		/// column are written as stored in the cell. The file is created or overwritten.
		/// </summary>
		private void PrintBarcode(string filename, ArrayList list)
		{
			StreamWriter writer = new StreamWriter(filename);
			string line = "Nr\tPeptide\tMotherName\tBarcode\tDaughterName\tRow\tColumn";
			writer.WriteLine(line);

			int index = 1;
			for(int i = 0; i < list.Count; i ++)
			{
				BufferGeneralGrid buffer = (BufferGeneralGrid)list[i];
				line = "";
				line += index.ToString();
				line += "\t";
				line += buffer.CellValue;
				line += "\t";
				line += buffer.MotherName;
				line += "\t";
				line += buffer.Barcode;
				line += "\t";
				line += buffer.DaughterName;
				line += "\t";
				line += buffer.row.ToString();
				line += "\t";
				line += buffer.column.ToString();

				writer.WriteLine(line);
				index ++;
			}

			writer.Flush();
			writer.Close();
		}

		/// <summary>
		/// Collects cells the same way as SearchBarcode. The project name is removed from the query
		/// because the spot panel shows names with ProjectName prepended, while cells store them
		/// without it. For example, with project "P1" the query "P1T05A01" becomes "T05A01".
		/// Replace removes every occurrence of the name, not just a leading one.
		/// </summary>
		private void SearchDaughterName(string daughterName)
		{
			ArrayList list = new ArrayList();
			for(int i = 0; i < this.ListObjects.ListSlides.Count; i ++)
			{
				Slide sl = (Slide)this.ListObjects.ListSlides[i];
				if(sl.importedBarcode)
				{
					for(int j = sl.StartRow; j < sl.StartRow + sl.Height; j ++)
					{
						for(int k = sl.StartColumn; k < sl.StartColumn + sl.Width; k ++)
						{
							BufferGeneralGrid buffer = cellbuffer.getCell(j, k).Clone();
							buffer.row = j;
							buffer.column = k;
							list.Add(buffer);
						}
					}
				}
			}

			IComparer comparer = new DaughterNameComparer();
			list.Sort(comparer);

			string daughter = daughterName;

			if (ProjectName != null && ProjectName !="" && daughterName.Contains(ProjectName))
			{
				daughter= daughterName.Replace(ProjectName , "");
			}

			int index = list.BinarySearch(daughter, comparer);
			if(index >= 0 && index < list.Count)
			{
				BufferGeneralGrid bg = (BufferGeneralGrid)list[index];
				this.ucSlide.FocusOn(bg.row, bg.column);
				this.ucSlide.ChangeZoom(bg.row, bg.column, this.zoom);
				SelectTabInformation(2);
				UpdateSpotInformation(bg.row, bg.column);
			}
			else
			{
				MessageBox.Show("This daughter name cannot be found in the project!");
			}
		}

		/// <summary>
		/// Same as SearchDaughterName, but sorted and matched by mother name.
		/// </summary>
		private void SearchMotherName(string motherName)
		{
			ArrayList list = new ArrayList();
			for(int i = 0; i < this.ListObjects.ListSlides.Count; i ++)
			{
				Slide sl = (Slide)this.ListObjects.ListSlides[i];
				if(sl.importedBarcode)
				{
					for(int j = sl.StartRow; j < sl.StartRow + sl.Height; j ++)
					{
						for(int k = sl.StartColumn; k < sl.StartColumn + sl.Width; k ++)
						{
							BufferGeneralGrid buffer = cellbuffer.getCell(j, k).Clone();
							buffer.row = j;
							buffer.column = k;
							list.Add(buffer);
						}
					}
				}
			}

			IComparer comparer = new MotherNameComparer();
			list.Sort(comparer);

			string mother = motherName;

			if (ProjectName != null && ProjectName !="" && motherName.Contains(ProjectName))
			{
				mother= motherName.Replace(ProjectName , "");
			}

			int index = list.BinarySearch(mother, comparer);
			if(index >= 0 && index < list.Count)
			{
				BufferGeneralGrid bg = (BufferGeneralGrid)list[index];
				this.ucSlide.FocusOn(bg.row, bg.column);
				this.ucSlide.ChangeZoom(bg.row, bg.column, this.zoom);
				SelectTabInformation(2);
				UpdateSpotInformation(bg.row, bg.column);
			}
			else
			{
				MessageBox.Show("This mother name cannot be found in the project!");
			}
		}

		/// <summary>
		/// The input is 1-based and is converted to 0-based, then checked against ArrayHeight and
		/// ArrayWidth.
		/// </summary>
		private void SearchRowColumn(int row, int column)
		{
			row --;
			column --;
			if(row < 0 || column < 0)
			{
				MessageBox.Show("Supported row and column is started from 1!");
				return;
			}
			if(row >= this.ArrayHeight || column >= this.ArrayWidth)
			{
				MessageBox.Show("Supported row and column is smaller than 395!");
				return;
			}
			
			this.ucSlide.FocusOn(row, column);
			this.ucSlide.ChangeZoom(row, column, this.zoom); 
			SelectTabInformation(2);
			UpdateSpotInformation(row, column);
		}

		/// <summary>
		/// Converts a physical position to grid steps using util.X0 and DistantX. A position more
		/// than 0.0001 steps away from a whole step is rejected. Example: X0 10 and DistantX 0.5
		/// give x 11.5 → column 3, while x 11.6 is 3.2 steps and is rejected.
		/// </summary>
		private void SearchXY(float x, float y)
		{
			float distX = (x - this.util.X0)/this.util.DistantX;
			float temp1 = System.Math.Abs(distX - (int)(distX + 0.5f));

			float distY = (y - this.util.Y0)/this.util.DistantY;
			float temp2 = System.Math.Abs(distY - (int)(distY + 0.5f));

			if(temp1 > 0.0001f || temp2 > 0.0001f)
			{
				MessageBox.Show("This (x, y) position cannot be found in the project!");
				return;
			}

			// Adding 0.5 and casting rounds to the nearest step. A value such as -0.7 has already
			// failed the tolerance check, so a negative index only comes from a position within
			// tolerance of a negative step.
			int row = (int)(distY + 0.5f);
			int column = (int)(distX + 0.5f);

			if(row < 0 || column < 0)
			{
				MessageBox.Show("This (x, y) position cannot be found in the project!");  
				return;
			}
			if(row >= this.ArrayHeight || column >= this.ArrayWidth)
			{
				MessageBox.Show("This (x, y) position cannot be found in the project!");  
				return;
			}

			this.ucSlide.FocusOn(row, column);
			this.ucSlide.ChangeZoom(row, column, this.zoom); 
			SelectTabInformation(2);
			UpdateSpotInformation(row, column);
		}

		/// <summary>
		/// Finds the slide that owns the cell. Names and barcode are shown only if that slide had
		/// barcodes imported, with ProjectName prepended to the names. The spot then becomes the
		/// zoom start, and the slide and frame selections are cleared.
		/// </summary>
		private void UpdateSpotInformation(int row, int column)
		{
			string pX = this.ProjectName;

			BufferGeneralGrid buff = cellbuffer.getCell(row, column);
			int slIdx = this.cellbuffer.getSlideIdx(row, column);
			if(slIdx > -1)
			{
				if(((Slide)this.ListObjects.ListSlides[slIdx]).importedBarcode)
				{
					string mother = "";
					if(buff.MotherName != "")
					{
						mother = pX + buff.MotherName;
					}

					string daughter = "";
					// The daughter name is shown only when the cell has a mother name.
					if(buff.MotherName != "")
					{
						daughter = pX + buff.DaughterName;
					}
					UpdateSpotInformation(buff.CellValue, row, column, mother, daughter, buff.Barcode);
				}
				else
				{
					UpdateSpotInformation(buff.CellValue, row, column, "", "", "");
				}
			}
			else
			{
				UpdateSpotInformation(buff.CellValue, row, column, "", "", "");
			}			
			
			this.startZoomRow = row;
			this.startZoomColumn = column;
								
			this.selectedSlideIdx = -1;
			this.selectedFrameIdx  = -1;
		}

		/// <summary>
		/// Each tab sets the selection mode of the slide view, and only the slide tab enables the
		/// new-slide menu. On the sequence and slide tabs, the last focused spot is unhighlighted
		/// when one is recorded; -1 means none is recorded.
		/// </summary>
		private void tabInformation_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.tabInformation.SelectedTab == tabPageSequence)
			{
				((DesignerForm)parent).EnableNewSlideMenu(false);
				if(this.startZoomRow != -1 && this.startZoomColumn != -1)
				{
					this.ucSlide.ClearSpot(this.startZoomRow, this.startZoomColumn);
				}
				this.ucSlide.DrawPaint();
				this.ucSlide.SetOperatorType(EnumOperator.SELECT_SEQUENCE);
			}
			else if(this.tabInformation.SelectedTab == tabPageSlide)
			{
				((DesignerForm)parent).EnableNewSlideMenu(true);
				if(this.startZoomRow != -1 && this.startZoomColumn != -1)
				{
					this.ucSlide.ClearSpot(this.startZoomRow, this.startZoomColumn);
				}
				this.ucSlide.DrawPaint();
				this.ucSlide.SetOperatorType(EnumOperator.SELECT_SLIDE);
			}
			else if(this.tabInformation.SelectedTab == tabPageSpot)
			{	
				((DesignerForm)parent).EnableNewSlideMenu(false);
				this.ucSlide.SetOperatorType(EnumOperator.SELECT_SPOT);
			}			
		}

		public void updateConfiguration()
		{
			util.updateConfiguration();
		}

		/// <summary>
		/// The position is SpotX0 + SpotDistantX × column. The multiply and add are done in decimal
		/// and converted to float once at the end. Row and column are shown 1-based and stored both
		/// in the i* fields and in the text boxes.
		/// </summary>
		public void UpdateSpotInformation(string sequence, int row, int column, string mother, string daughter, string barcode)
		{
			float x = decimal.ToSingle((decimal)(float)this.SpotX0 + (decimal)(float)this.SpotDistantX * (decimal)(1.0f * column));
			float y = decimal.ToSingle((decimal)(float)this.SpotY0 + (decimal)(float)this.SpotDistantY * (decimal)(1.0f * row));
		
			this.iSpotSequence = sequence;
			this.iSpotRow = (row + 1).ToString();
			this.iSpotColumn = (column + 1).ToString();
			this.iSpotX = x.ToString();
			this.iSpotY = y.ToString();
			this.iSpotMotherName = mother;
			this.iSpotDaughterName = daughter;
			this.iSpotBarcode = barcode;

			this.txtSpotSequence.Text       = sequence;
			this.txtSpotRow.Text			= (row + 1).ToString();
			this.txtSpotColumn.Text			= (column + 1).ToString();
			this.txtSpotX.Text				= x.ToString();
			this.txtSpotY.Text				= y.ToString();
			this.txtSpotMotherName.Text     = mother;
			this.txtSpotDaughterName.Text	= daughter;
			this.txtSpotBarcode.Text		= barcode; 
		
		
		}

		/// <summary>
		/// Same position formula as the spot panel, applied to the slide's top-left cell; width and
		/// height are shown unchanged.
		/// </summary>
		public void UpdateSlideInformation(string name, int row, int column, int width, int height)
		{
			float x = decimal.ToSingle((decimal)(float)this.SpotX0 + (decimal)(float)this.SpotDistantX * (decimal)(1.0f * column));
			float y = decimal.ToSingle((decimal)(float)this.SpotY0 + (decimal)(float)this.SpotDistantY * (decimal)(1.0f * row));
		
			this.iSlideName   = name;
			this.iSlideRow    = (row + 1).ToString();
			this.iSlideColumn = (column + 1).ToString();
			this.iSlideX0     = x.ToString();
			this.iSlideY0     = y.ToString();
			this.iSlideWidth  = width.ToString();
			this.iSlideHeight = height.ToString();
			

			this.txtSlideName.Text	= name;
			this.txtSlideRow.Text	= (row + 1).ToString();
			this.txtSlideColumn.Text	= (column + 1).ToString();
			this.txtSlideX0.Text	= x.ToString();
			this.txtSlideY0.Text	= y.ToString();
			this.txtSlideWidth.Text	= width.ToString();
			this.txtSlideHeight.Text	= height.ToString();

		}

		/// <summary>
		/// Fills the frame fields, which both frames and control sequences use, from the top-left
		/// cell in the same way as UpdateSlideInformation.
		/// </summary>
		public void UpdateSequenceInformation(string name, int row, int column, int width, int height)
		{
			float x = decimal.ToSingle((decimal)(float)this.SpotX0 + (decimal)(float)this.SpotDistantX * (decimal)(1.0f * column));
			float y = decimal.ToSingle((decimal)(float)this.SpotY0 + (decimal)(float)this.SpotDistantY * (decimal)(1.0f * row));
			
			this.iFrameName   = name;
			this.iFrameRow    = (row + 1).ToString();
			this.iFrameColumn = (column + 1).ToString();
			this.iFrameX0     = x.ToString();
			this.iFrameY0     = y.ToString();
			this.iFrameWidth  = width.ToString();
			this.iFrameHeight = height.ToString();
			

			this.txtFrameName.Text	= name;
			this.txtFrameRow.Text	= (row + 1).ToString();
			this.txtFrameColumn.Text  = (column + 1).ToString();
			this.txtFrameX0.Text	= x.ToString();
			this.txtFrameY0.Text	= y.ToString();
			this.txtFrameWidth.Text	= width.ToString();
			this.txtFrameHeight.Text	= height.ToString();

		}

		/// <summary>
		/// The current template is saved before the new one is applied, and a dialog returning zero
		/// height or width leaves the array unchanged.
		/// </summary>
		public void arrayTemplate_click()
		{
			frmChooseArrayTemplate frmT = new frmChooseArrayTemplate();
			frmT.ConfigurationFile = ((DesignerForm)parent).ConfigurationFile;
			frmT.ShowDialog();
			if(frmT.ArrayHeight != 0 && frmT.ArrayWidth != 0)
			{
				SaveCurrentArrayTemplate(frmT.Template);
				SetArrayTemplate(frmT.ArrayWidth, frmT.ArrayHeight);
			}
		}
		
	}
}
