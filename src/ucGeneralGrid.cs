/*
 * Shows a large sheet of cell values and colour bytes through a fixed window of at most 42 rows by
 * 20 columns of a virtual-mode DataGridView, with the control's own scroll bars moving the window
 * over the sheet. RowIndex and ColumnIndex hold the sheet position of the window's top-left cell:
 * the scroll handlers set them, dgGrid_CellValueNeeded adds them to each requested cell to read
 * bufferCell, and the row and column headers are renumbered to match. The selection is kept in
 * sheet coordinates as an anchor plus a signed height and width. Keys, mouse drags and a timer
 * that scrolls while dragging near an edge update it, and SetSelectedCells maps it back onto the
 * window cells after every change. The public Update, Clear and HighLightCell methods write
 * frames, grid lines, sequences, permutations and control sequences straight into bufferCell,
 * which the caller supplies through SetData; the grid shows the changes when it next asks for
 * values or repaints.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using System.Text;

using MicrosoftVisualBasic = Microsoft.VisualBasic;


namespace ValnoNo
{
	public class ucGeneralGrid : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The control's own scroll bars stand in for the grid's, whose ScrollBars setting is None;
		/// each bar's Value is the window offset into the sheet, and its ValueChanged handler
		/// applies that offset.
		/// </summary>
		private System.Windows.Forms.HScrollBar hScroll;
		private System.Windows.Forms.VScrollBar vScroll;
		/// <summary>
		/// Disabled square that fills the corner between the two scroll bars; ucGeneralGrid_Resize
		/// keeps it there.
		/// </summary>
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.DataGridView dgGrid;
		/// <summary>
		/// Ticks while the left button is held at or past a grid edge; each tick extends the drag
		/// selection by one cell and shifts the window when the current cell is at its edge.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Number of columns in the full-size window. The key and timer handlers treat grid column
		/// COLUMNS - 1 as the right edge where the window must shift.
		/// </summary>
		private int COLUMNS = 20;
		/// <summary>
		/// Sheet position of the window's top-left grid cell, so grid cell (r, c) shows
		/// bufferCell[RowIndex + r, ColumnIndex + c]; the scroll handlers keep both at 0 or above.
		/// </summary>
		private int RowIndex;
		private int ColumnIndex;

		/// <summary>
		/// Backing sheet indexed [row, column], NumRows by NumColumns. It is not created here but
		/// set through SetData, and every Update method writes into it directly.
		/// </summary>
		public BufferGeneralGrid[,] bufferCell;

		/// <summary>
		/// Selection anchor in 0-based sheet coordinates with a signed extent. A positive height or
		/// width runs down or right from the anchor, and a negative one runs up or left and
		/// includes the anchor, so width -3 at column 7 covers columns 5 to 7. Both 1 and -1 mean a
		/// single cell.
		/// </summary>
		private int selectedRow;
		private int selectedColumn;
		private int selectedHeight;
		private int selectedWidth;

		/// <summary>
		/// Sheet cell under the pointer at button-down, used as the fixed corner while dragging;
		/// unlike selectedRow and selectedColumn these are not clamped at 0.
		/// </summary>
		private int mouseRowIndex;
		private int mouseColumnIndex;
		private int mouseLeftDownX;
		private int mouseLeftDownY;
		/// <summary>
		/// Latest pointer position in grid coordinates while the left button is held; the timer
		/// reads it to decide which edges to scroll toward.
		/// </summary>
		private int mouseX;
		private int mouseY;

		/// <summary>
		/// True between a left button-down and the button-up; the timer does nothing while it is
		/// false.
		/// </summary>
		private bool mouseLeftDown;

		/// <summary>
		/// Sheet size in rows and columns, set by the constructor and SetSize; the scroll maxima
		/// and every offset cap are computed from them.
		/// </summary>
		public int NumRows;
		public int NumColumns;

	
		/// <summary>
		/// When true, SetSelectedCells draws the sequence path set by the eight-argument
		/// HighLightCell instead of the anchor rectangle.
		/// </summary>
		private bool SequenceMode;

		/// <summary>
		/// Frame origin in sheet coordinates, then the path's start and end cells relative to that
		/// origin and the frame width; SetSelectedCells reads them in sequence mode.
		/// </summary>
		private int sequenceFrameRow;
		private int sequenceFrameColumn;
		private int sequenceStartRow;
		private int sequenceStartCol;
		private int sequenceEndRow;
		private int sequenceEndCol;
		private int sequenceWidth;
		private int sequenceLength;

	
		/// <summary>
		/// Helper that turns colour bytes into colours and colour names into bytes, and supplies
		/// the alphabet and border colours the Update methods use.
		/// </summary>
		private utilities util;

		/// <summary>
		/// width is the sheet's column count and height its row count. The window is built at its
		/// full 42 by 20 size whatever the sheet size. bufferCell must be supplied through SetData
		/// before the grid asks for cell values, since dgGrid_CellValueNeeded reads it for every
		/// visible cell.
		/// </summary>
		public ucGeneralGrid(int width, int height)
		{
			// This call is required by the Windows.Forms Designer
			InitializeComponent();

			util = new utilities();

			NumRows = height;
			NumColumns = width;
			
			RowIndex = 0;
			ColumnIndex =0;

			selectedRow = 0;
			selectedColumn = 0;
			selectedHeight = 1;
			selectedWidth = 1;
			SequenceMode = false;

			
			initializeGrid(ROWS,COLUMNS);
			
			
		}
		
		/// <summary>
		/// The 200 ms interval sets the drag auto-scroll pace: each tick moves the selection by at
		/// most one cell per edge.
		/// </summary>
		private void ucGeneralGrid_Load(object sender, System.EventArgs e)
		{
			vScroll.Minimum = 0;
			hScroll.Minimum =0;
			timer1.Interval = 200;
		}

		/// <summary>
		/// Rebuilds the window with numRow rows of height 17 and numCol text columns 64 pixels
		/// wide, all numbered from 1. The cell values still come from bufferCell through virtual
		/// mode.
		/// </summary>
		private void initializeGrid(int numRow, int numCol)
		{
			dgGrid.SelectionMode=DataGridViewSelectionMode.CellSelect;
			DataGridViewColumn[] arrayOfColumns = new DataGridViewColumn[numCol];
			 
			for(int i = 0; i < arrayOfColumns.Length; i++) 
			{
				DataGridViewColumn dgCol = new DataGridViewTextBoxColumn();	
				dgCol.FillWeight = 1;	
				// Columns can't be sorted, because a sort would reorder window rows that stand for
				// fixed sheet positions.
				dgCol.Name = (i+1).ToString();
				dgCol.Width =64;
				dgCol.SortMode = DataGridViewColumnSortMode.NotSortable;
				
				arrayOfColumns[i] = dgCol; 
			}
			 
			


			//// add the columns
			dgGrid.Columns.Clear();
			dgGrid.Columns.AddRange(arrayOfColumns); 


			

			// Rows are cleared before RowCount is set, so the window always ends up with exactly
			// numRow fresh rows; the scroll and mouse code divides pixel heights by their 17-pixel
			// height.
			dgGrid.Rows.Clear();	
			dgGrid.RowHeadersWidth =70;	

			dgGrid.RowCount =numRow;

			
			// residue index
			for(int i = 0; i < dgGrid.Rows.Count; i++) 
			{
				dgGrid.Rows[i].Height =17;
				// Row header values start as 1-based sheet row numbers. The key and timer handlers
				// parse the first one back with Int32.Parse to learn the window offset, so headers
				// must stay plain integers.
				dgGrid.Rows[i].HeaderCell.Value = (i+1).ToString();
			}	


			CustomizeGrid();



		}

	
		/// <summary>
		/// Turns on virtual mode, so cells hold no data and dgGrid_CellValueNeeded fills each
		/// visible cell from bufferCell. It also locks the grid against user changes to its rows
		/// and columns, so the window keeps its fixed shape.
		/// </summary>
		private void CustomizeGrid()
		{
			dgGrid.VirtualMode = true;
			dgGrid.AllowUserToAddRows = false;
			dgGrid.AllowUserToDeleteRows = false;
			dgGrid.AllowUserToOrderColumns = false;
			dgGrid.ColumnHeadersHeight = 17;
			dgGrid.RowHeadersWidth =70;
			// 7.5 pt: Mono draws no cell text whose line does not fit the 17-pixel row whole.
			dgGrid.DefaultCellStyle.Font = new Font(dgGrid.Font.FontFamily, 7.5f);
			dgGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			dgGrid.ShowEditingIcon = false;
			dgGrid.ShowCellToolTips = false;

		}

		/// <summary>
		/// Lays the scroll bars along the right and bottom edges with button1 in the corner and
		/// sizes panel1 to the rest. It then resets both scroll maxima and pulls a value back if
		/// the new view would run past the sheet.
		/// </summary>
		private void ucGeneralGrid_Resize(object sender, System.EventArgs e)
		{
			button1.Location = new Point(this.ClientSize.Width - vScroll.Width,this.ClientSize.Height-hScroll.Height);
			vScroll.Location = new Point(this.ClientSize.Width - vScroll.Width,0);
			vScroll.Height = this.ClientSize.Height - button1.Height;
			hScroll.Location = new Point(0,this.ClientSize.Height - hScroll.Height);
			hScroll.Width = this.ClientSize.Width-button1.Width;

			panel1.Location = new Point(0,0);
			panel1.Width = this.ClientSize.Width - vScroll.Width;
			panel1.Height = this.ClientSize.Height - hScroll.Height;
			
			/////
			int rowGrid, colGrid;
			// Approximate number of whole visible columns and rows, using 70 pixels per column and
			// 17 per row; the initial 658 by 391 panel gives 9 columns and 23 rows.
			colGrid = panel1.Width / 70; // column header width
			rowGrid = panel1.Height /17; // row header height


			// The +9 pairs with the bars' default LargeChange of 10: the highest value a user can
			// reach is Maximum - LargeChange + 1, which here is exactly NumRows minus the window
			// rows. With 100 sheet rows and 42 window rows, Maximum is 67 and the reachable top is
			// 58, the offset that puts sheet row 100 on the window's last row.
			vScroll.Maximum = NumRows +9 - dgGrid.Rows.Count;
			hScroll.Maximum = NumColumns +9 - dgGrid.Columns.Count;
			// A sheet smaller than the window would give a negative Maximum; 0 leaves the bar with
			// a single position.
			if (vScroll.Maximum < 0)
			{
				vScroll.Maximum =0;
			}
			if (hScroll.Maximum <0)
			{
				hScroll.Maximum =0;
			}

			
			// when resize the grid, the value may be out of range
			// auto limit the srol bar
			if (vScroll.Value + rowGrid > NumRows)
			{
			
				// The value moves back to Maximum when Maximum is below NumRows - rowGrid, else to
				// NumRows - rowGrid, else to Maximum for a sheet shorter than the view. With 100
				// rows, 23 visible and Value 90, Maximum 67 is below 77, so Value becomes 67.
				if (vScroll.Maximum < NumRows-rowGrid)
				{
					vScroll.Value = vScroll.Maximum;
				}
				else
					if (NumRows >= rowGrid)
					{
						vScroll.Value = NumRows - rowGrid;
					}
					else
					{
						vScroll.Value =vScroll.Maximum;
					}
			}

			// Same correction for columns, using colGrid visible columns and the horizontal
			// maximum.
			if (hScroll.Value+colGrid > NumColumns)
			{
				if (hScroll.Maximum < NumColumns-colGrid)
				{
					hScroll.Value = hScroll.Maximum;
				}
				else
					if (NumColumns >= colGrid)
					{
						hScroll.Value = NumColumns - colGrid;
					}
					else
					{
						hScroll.Value = hScroll.Maximum;
					}
				
			}
		}

		/// <summary>
		/// Turns the vertical value into the window's row offset, renumbers the row headers, and
		/// scrolls the grid's own rows at the two ends. It then reapplies the selection and
		/// repaints. Any change of vScroll.Value, by the user or by code in this control, runs this
		/// handler.
		/// </summary>
		private void vScroll_ValueChanged(object sender, System.EventArgs e)
		{
			// A negative value collapses the bar to its single position 0.
			if (vScroll.Value < 0)
			{
				vScroll.Minimum = 0;
				vScroll.Maximum =0;
				vScroll.Value =0;
			}

			//change a index
			int update = vScroll.Value;
			// The offset is capped so the window's last row is the sheet's last row. With 100
			// sheet rows and 42 window rows, any value from 58 up gives offset 58 and headers 59
			// to 100, and a sheet shorter than the window gives 0.
			if (update + dgGrid.Rows.Count >= this.NumRows)
			{
				int numvisRow = panel1.Height/17;
				update = NumRows - dgGrid.Rows.Count;
				if (update<0) {update =0;};
			}
			RowIndex = update;
		
			if(RowIndex + dgGrid.Rows.Count>=NumRows)
			{
				RowIndex = NumRows - dgGrid.Rows.Count;
			}
			if (RowIndex <0)
				RowIndex =0;

			// reposition the row indexer
			for (int i = 0; i < dgGrid.Rows.Count; i++)
			{
				// Headers are numbered from the same capped offset, so the first header minus one
				// equals RowIndex; the key and timer handlers rely on this when they parse it.
				DataGridViewRow row =dgGrid.Rows[i];
				int Index = update+i+1;
				row.HeaderCell.Value =Index.ToString();
			}

			// fix error when scroll the bar sometime the grid cant display
			if (vScroll.Value ==0) 
			{
				// At the top the grid's own scroll position is reset, so the first window row is
				// shown first.
				dgGrid.FirstDisplayedScrollingRowIndex =0;
			}

			// At a value from Maximum - 9 up, the highest a user can reach with the default
			// LargeChange of 10, the grid scrolls its own rows so the window's last rows show.
			// With 42 window rows and 23 visible, the first displayed window row becomes 42 - 23 +
			// 2 = 21. Between the two ends the grid's own position is left unchanged.
			if (vScroll.Value >= vScroll.Maximum - 9)
			{
				int visible = (panel1.Height/17);
				if ((dgGrid.Rows.Count - visible)+2 < 0)
				{
					dgGrid.FirstDisplayedScrollingRowIndex =0;

				}
				else
				{
					dgGrid.FirstDisplayedScrollingRowIndex = (dgGrid.Rows.Count - visible)+2;
				}
			}

			// The selection is kept in sheet coordinates, so it must be mapped onto the window
			// cells again whenever the offset changes.
			SetSelectedCells();

			dgGrid.Refresh();
		}

		/// <summary>
		/// Column counterpart of vScroll_ValueChanged: it sets ColumnIndex from the value, capped
		/// at NumColumns minus the window columns, and renumbers the column header texts from 1.
		/// </summary>
		private void hScroll_ValueChanged(object sender, System.EventArgs e)
		{
			if (hScroll.Value < 0)
			{
				hScroll.Minimum = 0;
				hScroll.Maximum =0;
				hScroll.Value =0;
			}

			//change a index
			int update = hScroll.Value;
			if (update + dgGrid.Columns.Count >= this.NumColumns)
			{
				update =  NumColumns - dgGrid.Columns.Count;
				if (update<0) {update =0;};
			}
			ColumnIndex = update;

			if (ColumnIndex + dgGrid.Columns.Count >= NumColumns)
			{
				ColumnIndex = NumColumns - dgGrid.Columns.Count;
			}
			if (ColumnIndex < 0)
				ColumnIndex = 0;

			for (int i = 0; i < dgGrid.Columns.Count; i++)
			{
				DataGridViewColumn coloumn =dgGrid.Columns[i];
				int Index = update+i+1;
				coloumn.HeaderText=Index.ToString() ;
			}

			// fix error when scroll the bar sometime the grid cant display
			if (hScroll.Value ==0)
			{
				dgGrid.FirstDisplayedScrollingColumnIndex =0;
			}


			// At the reachable end the grid scrolls its own columns so the last window columns
			// show. visible is estimated at 70 pixels per column, so a 658-pixel panel gives 9 and
			// the first displayed column becomes 20 - 9 = 11. Unlike the row case, no 2 is added.
			if (hScroll.Value >= hScroll.Maximum - 9)
			{
				int visible = panel1.Width/70;
				if (dgGrid.Columns.Count - visible<0)
				{
					dgGrid.FirstDisplayedScrollingColumnIndex =0;
				}
				else
				{
					dgGrid.FirstDisplayedScrollingColumnIndex =dgGrid.Columns.Count - visible;
				}
			}

			SetSelectedCells();

			dgGrid.Refresh();
		}

		/// <summary>
		/// Virtual-mode callback for one window cell. It adds RowIndex and ColumnIndex to find the
		/// sheet cell, sets the text colour from that cell's colour byte through util.getColor, and
		/// returns its value. Window cells past the sheet's last row or column get no value, so
		/// they stay blank.
		/// </summary>
		private void dgGrid_CellValueNeeded(object sender, System.Windows.Forms.DataGridViewCellValueEventArgs e)
		{
			if ((e.RowIndex+RowIndex)<NumRows && (e.ColumnIndex+ColumnIndex)<NumColumns)
			{
				byte color = bufferCell[e.RowIndex+RowIndex, e.ColumnIndex+ColumnIndex].CellColour;
				dgGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.ForeColor = util.getColor(color);
				e.Value = bufferCell[e.RowIndex + RowIndex, e.ColumnIndex + ColumnIndex].CellValue;
                
				this.SetSelectedCells();
			}

		}
		/// <summary>
		/// Recomputes both offsets from the current scroll values, capped as in the ValueChanged
		/// handlers, and renumbers the headers. A resize without a scroll change therefore still
		/// shows the matching part of the sheet.
		/// </summary>
		private void dgGrid_Resize(object sender, System.EventArgs e)
		{
			//change a index
			if (vScroll.Value <0)
			{
				vScroll.Value =0;
			}
			int update = vScroll.Value;
			RowIndex = update;
			if(RowIndex + dgGrid.Rows.Count>=NumRows)
			{
				RowIndex = NumRows - dgGrid.Rows.Count;
			}
			if (RowIndex <0)
				RowIndex =0;

			// reposition the row indexer
			for (int i = 0; i < dgGrid.Rows.Count; i++)
			{
				DataGridViewRow row =dgGrid.Rows[i];
				int Index = update+i+1;
				row.HeaderCell.Value =Index.ToString();
			}

			//change a horizontal
			if (hScroll.Value <0)
			{
				hScroll.Value =0;
			}
			int updatehor = hScroll.Value;
			ColumnIndex = updatehor;
			if(ColumnIndex + dgGrid.Columns.Count>=NumColumns)
			{
				ColumnIndex = NumColumns - dgGrid.Columns.Count;
			}
			if (ColumnIndex <0)
				ColumnIndex =0;

			for (int i = 0; i < dgGrid.Columns.Count; i++)
			{
				DataGridViewColumn coloumn =dgGrid.Columns[i];
				int Index = updatehor+i+1;
				coloumn.HeaderText=Index.ToString() ;
			}

			SetSelectedCells();

			dgGrid.Refresh();
		}

		/// <summary>
		/// Keyboard navigation. Ctrl+Home, Ctrl+End and Ctrl+C are handled first, then Shift+arrows
		/// grow or shrink the selection, plain arrows move the anchor, and Home or End jump to the
		/// first or last column. When the current grid cell sits at a window edge, the window is
		/// shifted one cell by stepping a scroll value, whose handler recomputes the offset and
		/// headers. e.Handled is never set.
		/// </summary>
		private void dgGrid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// cntl mode
			if ((Control.ModifierKeys & Keys.Control) != 0 ) {
				
		

				// Ctrl+Home goes to sheet cell (0, 0) with both bars at 0. The plain Home check
				// further down has no Ctrl test, so it runs as well and repeats the column part.
				if (e.KeyCode == Keys.Home)
				{
					selectedHeight =1;
					selectedWidth =1;
					selectedColumn =0;
					selectedRow =0;
					
					hScroll.Value =0;
					vScroll.Value =0;
					this.SetSelectedCells();

				}
				// Ctrl+End selects the last sheet cell and sets each bar to Maximum - LargeChange
				// + 1, the highest value a user can reach; with Maximum 67 and the default
				// LargeChange of 10 that is 58.
				if (e.KeyCode == Keys.End)
				{
					selectedHeight =1;
					selectedWidth =1;
					selectedColumn =this.NumColumns -1;
					selectedRow = this.NumRows -1;

					hScroll.Value = hScroll.Maximum- hScroll.LargeChange +1;
					vScroll.Value = vScroll.Maximum - vScroll.LargeChange +1;
					this.SetSelectedCells();

				
				}


				// Ctrl+C copies the selection as tab-separated text, one line per sheet row, with
				// a tab after every cell including the last. A negative extent is read from the
				// cell it reaches back to, as in SetSelectedCells.
				if (e.KeyCode == Keys.C)
				{
					StringBuilder strBuilder = new StringBuilder();
					// With selectedRow 10 and selectedHeight -3 the copy starts at row 8 and
					// covers rows 8, 9 and 10.
					int copyRow = selectedHeight < 0 ? selectedRow + selectedHeight + 1 : selectedRow;
					int copyCol = selectedWidth < 0 ? selectedColumn + selectedWidth + 1 : selectedColumn;

					for(int rowIdx = copyRow; rowIdx < copyRow + Math.Abs(selectedHeight)  ;rowIdx++)
					{
						for(int colIdx = copyCol;  colIdx < copyCol + Math.Abs(selectedWidth);colIdx++ )
						{
							strBuilder.Append(bufferCell[rowIdx, colIdx].CellValue);
								strBuilder.Append("\t");

						}

						strBuilder.Append("\r\n");
					}							 
					String s = strBuilder.ToString();
					// The grid's own copy is disabled by its ClipboardCopyMode setting, so this is
					// the only copy path.
					Clipboard.Clear();
                    Clipboard.SetText(s);
				}
			}
	

			// shift mode
			if ( (Control.ModifierKeys & Keys.Shift) != 0 ) {
				// A rightward selection is first resynchronised so its right edge is the current
				// cell's sheet column. It then grows by one while the column after the edge is
				// still inside the sheet.
				if (e.KeyCode == Keys.Right)
				{
					if (selectedWidth >0 && selectedColumn + selectedWidth -1 != ColumnIndex + dgGrid.CurrentCell.ColumnIndex)
						selectedWidth = ColumnIndex+dgGrid.CurrentCell.ColumnIndex +1 - selectedColumn;

					if (selectedColumn + selectedWidth <NumColumns)
						selectedWidth++;


					// Width 0 is skipped: growing right from -1, a single cell, lands on 2, which
					// covers the anchor and the column to its right.
					if (selectedWidth == 0)
						selectedWidth =2;

					SetSelectedCells();	


					// At the window's last column the window shifts right only if the sheet has
					// room. index is the first header's 1-based number, so index + COLUMNS <=
					// NumColumns means a sheet column exists past the window.
					if (dgGrid.CurrentCell.ColumnIndex == COLUMNS -1 )	
					{
						int index = Int32.Parse(dgGrid.Columns[0].HeaderText);
						if (index + COLUMNS <= NumColumns)
						{
							ColumnIndex = index ;

							for 	(int i = 0; i < dgGrid.Columns.Count; i++)
							{
								DataGridViewColumn coloumn =dgGrid.Columns[i];
								int Index = index+i+1;
								coloumn.HeaderText=Index.ToString() ;
							}
							// Raising the value by one runs hScroll_ValueChanged, which recomputes
							// ColumnIndex and the header texts from the bar.
							hScroll.Value = hScroll.Value +1;
							dgGrid.Refresh();

						}
						else
						{
							// With no room left, Maximum becomes Value + 9, making the current
							// value the highest reachable one (Value + 9 - 10 + 1).
							hScroll.Maximum = hScroll.Value + 9;
						}
						
					}
				}


				// Mirror of Shift+Right. A leftward selection is resynchronised so its left edge
				// is the current cell, then extended one column left while a sheet column remains
				// left of that edge.
				if (e.KeyCode == Keys.Left)
				{
					if (selectedWidth < 0  && selectedColumn + selectedWidth +1 != ColumnIndex+dgGrid.CurrentCell.ColumnIndex)
						selectedWidth = ColumnIndex+dgGrid.CurrentCell.ColumnIndex -1 - selectedColumn;

					if (selectedColumn + selectedWidth >= 0)
						selectedWidth--;


					// 0 is skipped toward -2, so shrinking left from a width of 1 selects the
					// anchor and the column to its left.
					if (selectedWidth == 0)
						selectedWidth =-2;

					SetSelectedCells();


					// At the window's first column, a first header above 1 means sheet columns lie
					// to the left, so the headers are renumbered one lower and the bar steps back
					// by one.
					if (dgGrid.CurrentCell.ColumnIndex == 0 )	
					{
						int index = Int32.Parse(dgGrid.Columns[0].HeaderText);
						if (index >1)
						{
							ColumnIndex = index;

							for 	(int i = 0; i < dgGrid.Columns.Count; i++)
							{
								DataGridViewColumn coloumn =dgGrid.Columns[i];
								int Index = index - 1+i;
								coloumn.HeaderText=Index.ToString() ;
							}

							hScroll.Value = hScroll.Value -1;
							
							dgGrid.Refresh();

						}
					}
				}

				// Shift+Up and Shift+Down work on the height exactly as Shift+Left and Shift+Right
				// work on the width, and they shift the window by rows at its first or last row.
				if (e.KeyCode == Keys.Up)
				{
					if (selectedHeight < 0 && selectedRow + selectedHeight +1 != RowIndex + dgGrid.CurrentCell.RowIndex)
						selectedHeight = RowIndex + dgGrid.CurrentCell.RowIndex-1 - selectedRow;

					if (selectedRow + selectedHeight >= 0)
						selectedHeight--;
					
					if (selectedHeight == 0)
						selectedHeight =-2;

					SetSelectedCells();

					if (	dgGrid.CurrentCell.RowIndex == 0 )	
					{
						int index = Int32.Parse(dgGrid.Rows[0].HeaderCell.Value.ToString());
						if (index > 1)
						{
							RowIndex = index;

							for 	(int i = 0; i < dgGrid.Rows.Count; i++)
							{
								DataGridViewRow row =dgGrid.Rows[i];
								int Index = index - 1  + i;
								row.HeaderCell.Value =Index.ToString();
							}

							vScroll.Value = vScroll.Value -1;
							
							dgGrid.Refresh();
						}
					}
				}
				// Growing downward stops once the bottom edge reaches the sheet's last row, and 0
				// is skipped to 2 as for the width.
				if (e.KeyCode == Keys.Down)
				{
					if (selectedHeight > 0 && selectedRow + selectedHeight -1 != RowIndex + dgGrid.CurrentCell.RowIndex)
						selectedHeight = RowIndex + dgGrid.CurrentCell.RowIndex +1 - selectedRow;

					if (selectedRow + selectedHeight < NumRows )
						selectedHeight++;						
				

					if (selectedHeight == 0)
						selectedHeight =2;

					SetSelectedCells();

			

					// ROWS - 1 is the last row of the full-size window, the size the constructor
					// builds.
					if (dgGrid.CurrentCell.RowIndex == ROWS -1 )	
					{
						int index = Int32.Parse(dgGrid.Rows[0].HeaderCell.Value.ToString());
						if (index + ROWS <= NumRows)
						{
							RowIndex = index ;

							for 	(int i = 0; i < dgGrid.Rows.Count; i++)
							{
								DataGridViewRow row =dgGrid.Rows[i];
								int Index = index +i+1;
								row.HeaderCell.Value =Index.ToString();
							}
							
							vScroll.Value = vScroll.Value +1;
							dgGrid.Refresh();
						}
						else
						{
							vScroll.Maximum = vScroll.Value + 9;
						}

											
					}
				}
			}
			else // normal mode
			{
				// Moves the anchor one column right within the sheet. At the window's last column
				// the window shifts right as in the Shift case, or the bar's Maximum is pulled
				// down to the current value when the sheet has no more columns.
				if (e.KeyCode == Keys.Right)
				{
					if (selectedColumn < NumColumns - 1)
						selectedColumn++;

					if (dgGrid.CurrentCell.ColumnIndex == COLUMNS -1 )	
					{
						int index = Int32.Parse(dgGrid.Columns[0].HeaderText);
						if (index + COLUMNS <= NumColumns)
						{
							ColumnIndex = index+1 ;

							for 	(int i = 0; i < dgGrid.Columns.Count; i++)
							{
								DataGridViewColumn coloumn =dgGrid.Columns[i];
								int Index = index+i+1;
								coloumn.HeaderText=Index.ToString() ;
							}
							hScroll.Value = hScroll.Value +1;
							dgGrid.Refresh();

						}
						else
						{
							hScroll.Maximum = hScroll.Value + 9;
						}
						
					}
					// A multi-cell selection collapses to the anchor, and the grid's current cell
					// is placed on it. If the anchor is at or left of the window's first column
					// (the first header is ColumnIndex + 1, 1-based), MoveView scrolls to it
					// first. In the final branch the current cell is set one column short of the
					// anchor; this handler leaves e.Handled unset.
					if (Math.Abs(selectedWidth) >1 || Math.Abs(selectedHeight) >1)
					{
						selectedWidth =1;
						selectedHeight =1;
						if (selectedColumn < Int32.Parse(dgGrid.Columns[0].HeaderText))
						{
							MoveView(selectedRow, selectedColumn);
							dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex];
						}
						else
							if(selectedColumn < dgGrid.FirstDisplayedScrollingColumnIndex)
							{
								if (hScroll.Value == 0)
								{
									hScroll.Value= selectedColumn - ColumnIndex ;
								}
								dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex];
							}
							else
							{
								dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex-1];
							}

						// The same placement is then made for the anchor's row, with no fallback
						// when the row is already in view.
						if (selectedRow < Int32.Parse(dgGrid.Rows[0].HeaderCell.Value.ToString()))
						{
							MoveView(selectedRow, selectedColumn);
							dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex];
							
						}
						else
							if(selectedRow < dgGrid.FirstDisplayedScrollingRowIndex)
							{
								if (vScroll.Value == 0)
								{
									vScroll.Value= selectedRow - RowIndex;
								}
								dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex];
							}

					}
					SetSelectedCells();
				}


				if (e.KeyCode == Keys.Left)
				{
					if (selectedColumn > 0)
						selectedColumn--;

					if (dgGrid.CurrentCell.ColumnIndex == 0 )	
					{
						int index = Int32.Parse(dgGrid.Columns[0].HeaderText);
						if (index >1)
						{
							// index is ColumnIndex + 1, so index - 2 is one column left of the
							// current offset; hScroll_ValueChanged then recomputes it from the
							// bar's new value.
							ColumnIndex = index - 2;

							for 	(int i = 0; i < dgGrid.Columns.Count; i++)
							{
								DataGridViewColumn coloumn =dgGrid.Columns[i];
								int Index = index - 1+i;
								coloumn.HeaderText=Index.ToString() ;
							}

							// Near the end the bar can sit above the reachable top. Stepping back
							// from there jumps to Maximum - 11, so with Maximum 67 a value of 60
							// becomes 56 and the capped offset really moves left.
							if (hScroll.Value - 1 >= hScroll.Maximum - 9)
							{
								hScroll.Value = hScroll.Maximum - 10 - 1;
							}
							else
							{
								hScroll.Value = hScroll.Value -1;
							}
							
							dgGrid.Refresh();

						}
					}
					if (Math.Abs(selectedWidth) >1 || Math.Abs(selectedHeight) >1)
					{
						selectedWidth =1;
						selectedHeight =1;
						if (selectedColumn < Int32.Parse(dgGrid.Columns[0].HeaderText))
						{
							MoveView(selectedRow, selectedColumn);
							dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex];
						}
						else
							if(selectedColumn < dgGrid.FirstDisplayedScrollingColumnIndex)
							{
								if (hScroll.Value == 0)
								{
									hScroll.Value= selectedColumn - ColumnIndex;
								}
								dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex];
							}
							else
							{
								dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex+1];
							}
						if (selectedRow < Int32.Parse(dgGrid.Rows[0].HeaderCell.Value.ToString()))
						{
							MoveView(selectedRow, selectedColumn);
							dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex];
						}
						else
							if(selectedRow < dgGrid.FirstDisplayedScrollingRowIndex)
							{
								if (vScroll.Value == 0)
								{
									vScroll.Value= selectedRow - RowIndex;
								}
								dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex];
							}

					}
					SetSelectedCells();
				}

				if (e.KeyCode == Keys.Up)
				{
					if (selectedRow >0)
						selectedRow--;

					if (	dgGrid.CurrentCell.RowIndex == 0 )	
					{
						int index = Int32.Parse(dgGrid.Rows[0].HeaderCell.Value.ToString());
						if (index > 1)
						{
							RowIndex = index - 2;

							for 	(int i = 0; i < dgGrid.Rows.Count; i++)
							{
								DataGridViewRow row =dgGrid.Rows[i];
								int Index = index - 1  + i;
								row.HeaderCell.Value =Index.ToString();
							}

							// Maximum - 10 is one below the reachable top: with Maximum 67 the
							// value becomes 57, while the reachable top is 58.
							if (vScroll.Value -1 >= vScroll.Maximum - 9)
							{
								vScroll.Value = vScroll.Maximum - 10;
							}
							else
							{
								vScroll.Value = vScroll.Value -1;
							}
							
							
							dgGrid.Refresh();
						}
					}
					if (Math.Abs(selectedWidth) >1 || Math.Abs(selectedHeight) >1)
					{
						selectedHeight =1;
						selectedWidth =1;
						if (selectedRow < Int32.Parse(dgGrid.Rows[0].HeaderCell.Value.ToString() ))
						{
							MoveView(selectedRow, selectedColumn);
							dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex];
						}
						else
							if(selectedRow < dgGrid.FirstDisplayedScrollingRowIndex)
							{
								if (vScroll.Value == 0)
								{
									vScroll.Value= selectedRow - RowIndex;
								}
								dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex];
							}
						if (selectedColumn < Int32.Parse(dgGrid.Columns[0].HeaderText))
						{
							MoveView(selectedRow, selectedColumn);
							dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex];
						}
						else
							if(selectedColumn < dgGrid.FirstDisplayedScrollingColumnIndex)
							{
								if (hScroll.Value == 0)
								{
									hScroll.Value= selectedColumn - ColumnIndex;
								}
								dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex];
							}
							else
							{
								dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex+1].Cells[selectedColumn - ColumnIndex];
							}

					}
					SetSelectedCells();
				}
				// Moves the anchor one row down within the sheet; at the window's last row the
				// window shifts down a row, or the bar's Maximum is pulled down to the current
				// value when the sheet ends.
				if (e.KeyCode == Keys.Down)
				{
					if (selectedRow < NumRows - 1)
						selectedRow++;

					if (dgGrid.CurrentCell.RowIndex == ROWS -1 )	
					{
						int index = Int32.Parse(dgGrid.Rows[0].HeaderCell.Value.ToString());
						if (index + ROWS <= NumRows)
						{
							RowIndex = index + 1;

							for 	(int i = 0; i < dgGrid.Rows.Count; i++)
							{
								DataGridViewRow row =dgGrid.Rows[i];
								int Index = index +i+1;
								row.HeaderCell.Value =Index.ToString();
							}
							
							vScroll.Value = vScroll.Value +1;

							dgGrid.Refresh();
						}
						else
						{
							vScroll.Maximum = vScroll.Value + 9;
						}
						
					}
					if (Math.Abs(selectedWidth) >1 || Math.Abs(selectedHeight) >1)
					{
						selectedHeight =1;
						selectedWidth =1;
						if (selectedRow < Int32.Parse(dgGrid.Rows[0].HeaderCell.Value.ToString()) )
						{
							MoveView(selectedRow, selectedColumn);
							dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex];
						}
						else
							if(selectedRow < dgGrid.FirstDisplayedScrollingRowIndex)
							{
								if (vScroll.Value == 0)
								{
									vScroll.Value= selectedRow - RowIndex;
								}
								dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex];
							}
						if (selectedColumn < Int32.Parse(dgGrid.Columns[0].HeaderText))
						{
							MoveView(selectedRow, selectedColumn);
							dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex];
						}
						else
							if(selectedColumn < dgGrid.FirstDisplayedScrollingColumnIndex)
							{
								if (hScroll.Value == 0)
								{
									hScroll.Value= selectedColumn - ColumnIndex;
								}
								dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex];
							}
							else
							{
								dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex-1].Cells[selectedColumn - ColumnIndex];
							}
							

					}
					SetSelectedCells();

				}
			}

			
			//home and end equal to no cnlt mode
			if (e.KeyCode == Keys.Home)
			{
				// Home and End jump to the first or last sheet column and keep the anchor row;
				// they run with or without Ctrl.
				selectedHeight =1;
				selectedWidth =1;
				selectedColumn =0;			
				hScroll.Value =0;
				this.SetSelectedCells();
			}
			if (e.KeyCode == Keys.End)
			{
				selectedHeight =1;
				selectedWidth =1;
				selectedColumn =this.NumColumns -1;
				hScroll.Value = hScroll.Maximum- hScroll.LargeChange +1;
				this.SetSelectedCells();

				
			}
		} 

	

		/// <summary>
		/// Starts a drag: the clicked sheet cell becomes the single-cell selection and the drag
		/// corner, and SelectedCellEvent listeners get its position. HitTest gives -1 over headers
		/// and empty space, so Math.Max keeps the anchor at 0 or above while the drag corner keeps
		/// the raw sum. The event is raised only when that raw cell lies inside the sheet.
		/// </summary>
		private void dgGrid_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				this.mouseLeftDown = true;

				// Get the row and column index of the cell clicked on
				this.selectedRow = Math.Max(0, this.RowIndex + dgGrid.HitTest(e.X, e.Y).RowIndex);
				this.selectedColumn = Math.Max(0, this.ColumnIndex + dgGrid.HitTest(e.X, e.Y).ColumnIndex);
				this.selectedHeight =1;
				this.selectedWidth =1;

				mouseRowIndex = RowIndex + dgGrid.HitTest(e.X, e.Y).RowIndex;
				mouseColumnIndex = ColumnIndex + dgGrid.HitTest(e.X, e.Y).ColumnIndex;

				mouseLeftDownX =e.X;
				mouseLeftDownY = e.Y;

				if (mouseColumnIndex < NumColumns && mouseColumnIndex >= 0 && mouseRowIndex < NumRows && mouseRowIndex >= 0)
				{
					SpotEventArgs args = new SpotEventArgs(selectedRow ,selectedColumn);
					this.OnSelectSpotEvent(args);
				}
			}
	
	
		}

		/// <summary>
		/// While the left button is held inside the cell area (past the row and column headers, and
		/// more than 20 pixels from the right and 17 from the bottom), the extent is recomputed
		/// from the drag corner to the cell under the pointer. At or beyond any of those edges the
		/// timer starts and takes over scrolling.
		/// </summary>
		private void dgGrid_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				this.mouseX = e.X;
				this.mouseY = e.Y;

				if (e.X > dgGrid.Left +dgGrid.RowHeadersWidth && e.X < dgGrid.Left +dgGrid.Width-20
					&& e.Y >dgGrid.Top + dgGrid.ColumnHeadersHeight && e.Y < dgGrid.Top +dgGrid.Height-17)
				{
					// Dragging from corner column 5 to column 8 gives width 8 - 5 + 1 = 4, columns
					// 5 to 8. Dragging to column 3 gives 3 - 5 - 1 = -3, columns 3 to 5, the
					// signed form SetSelectedCells expects.
					if ( (ColumnIndex + dgGrid.HitTest(e.X, e.Y).ColumnIndex) >= this.mouseColumnIndex)
						this.selectedWidth = ColumnIndex + dgGrid.HitTest(e.X, e.Y).ColumnIndex  - this.mouseColumnIndex  +1;
					else
						this.selectedWidth = ColumnIndex + dgGrid.HitTest(e.X, e.Y).ColumnIndex   - this.mouseColumnIndex -1;


					if ((RowIndex + dgGrid.HitTest(e.X, e.Y).RowIndex) >= this.mouseRowIndex)
						this.selectedHeight = RowIndex + dgGrid.HitTest(e.X, e.Y).RowIndex   - this.mouseRowIndex  +1;
					else
						this.selectedHeight = RowIndex + dgGrid.HitTest(e.X, e.Y).RowIndex   - this.mouseRowIndex -1;
				}
				if (e.X >= dgGrid.Left +dgGrid.Width-20)
				{
					timer1.Start();
				}

				if (e.X <= dgGrid.Left +dgGrid.RowHeadersWidth)
				{

					timer1.Start();
				}

				if (e.Y >= dgGrid.Top +dgGrid.Height-17)
				{
					timer1.Start();
				}

				if (e.Y <= dgGrid.Top + dgGrid.ColumnHeadersHeight)
				{
					timer1.Start();
				}
				}



			
		}

		/// <summary>
		/// Ends the drag: auto-scroll stops and the final extent is drawn.
		/// </summary>
		private void dgGrid_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				this.mouseLeftDown = false;
				this.timer1.Stop();
				SetSelectedCells();
			}

		}


		/// <summary>
		/// While the button is down, each tick extends the selection one cell toward every edge the
		/// last pointer position is at or beyond. It moves the grid's current cell and, at the
		/// window edge, shifts the window one step as the arrow keys do. Width or height is then
		/// recomputed from the current cell and the anchor.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			if (mouseLeftDown)
			{
				if (this.mouseX >= dgGrid.Left +dgGrid.Width-20)
				{
						if ( dgGrid.CurrentCell.ColumnIndex < dgGrid.Columns.Count-1)
						{

							int getColumn = dgGrid.CurrentCell.ColumnIndex;

							int getRow = dgGrid.CurrentCell.RowIndex;
							// move the cursor to the next column
							dgGrid.CurrentCell = dgGrid.Rows[getRow].Cells[getColumn+1];

							// The width is the inclusive span from the anchor to the current
							// cell's sheet column: anchor 5 and current column 9 give 5.
							this.selectedWidth = ColumnIndex + dgGrid.CurrentCell.ColumnIndex -  this.selectedColumn  +1 ;


							SetSelectedCells();

						}
					
						if (dgGrid.CurrentCell.ColumnIndex == COLUMNS -1 )	
						{
							int index = Int32.Parse(dgGrid.Columns[0].HeaderText);
							if (index + COLUMNS <= NumColumns)
							{
								ColumnIndex = index ;

								for 	(int i = 0; i < dgGrid.Columns.Count; i++)
								{
									DataGridViewColumn coloumn =dgGrid.Columns[i];
									int Index = index+i+1;
									coloumn.HeaderText=Index.ToString() ;
								}
								hScroll.Value = hScroll.Value +1;
								this.selectedWidth = this.selectedWidth +1;
								dgGrid.Refresh();

							}
							else
							{
								hScroll.Maximum = hScroll.Value + 9;
								
							}
							// Recomputed after the window shift, so it uses the offset that
							// hScroll_ValueChanged has just set.
							this.selectedWidth = ColumnIndex + dgGrid.CurrentCell.ColumnIndex -  this.selectedColumn  +1 ;
							SetSelectedCells();

						}

					
				}


				// Scrolling left starts only once the current cell is in the window's first
				// column; when no sheet column lies further left, the bar is set to 0.
				if (this.mouseX <= dgGrid.Left +dgGrid.RowHeadersWidth && dgGrid.CurrentCell.ColumnIndex == 0 )
				{
					int index = Int32.Parse(dgGrid.Columns[0].HeaderText);
					if (index >1)
					{
						ColumnIndex = index;

						for 	(int i = 0; i < dgGrid.Columns.Count; i++)
						{
							DataGridViewColumn coloumn =dgGrid.Columns[i];
							int Index = index - 1+i;
							coloumn.HeaderText=Index.ToString() ;
						}
						hScroll.Value = hScroll.Value - 1;
						dgGrid.Refresh();

					}
					else
					{
						hScroll.Value=0;
					}
					// Left of the anchor the extent is negative: anchor 5 and current sheet column
					// 2 give 2 - 5 - 1 = -4, columns 2 to 5.
					this.selectedWidth = ColumnIndex + dgGrid.CurrentCell.ColumnIndex -  this.selectedColumn  -1 ;

					SetSelectedCells();
				}
				
				// Y axis
				if (this.mouseY >= dgGrid.Top +dgGrid.Height-17)
				{
					
					// Rows follow the same steps as columns: move the current cell down one row,
					// then shift the window at its last row.
					if (dgGrid.CurrentCell.RowIndex < dgGrid.Rows.Count-1)
					{

						int getColumn = dgGrid.CurrentCell.ColumnIndex;

						int getRow = dgGrid.CurrentCell.RowIndex;
						// move the cursor to the next row
						dgGrid.CurrentCell = dgGrid.Rows[getRow+1].Cells[getColumn];

						this.selectedHeight = RowIndex + dgGrid.CurrentCell.RowIndex -  this.selectedRow  +1 ;


						SetSelectedCells();

					}

					if (	dgGrid.CurrentCell.RowIndex == ROWS -1 )	
					{
						int index = Int32.Parse(dgGrid.Rows[0].HeaderCell.Value.ToString());
						if (index + ROWS <= NumRows)
						{
							RowIndex = index ;

							for 	(int i = 0; i < dgGrid.Rows.Count; i++)
							{
								DataGridViewRow row =dgGrid.Rows[i];
								int Index = index +i+1;
								row.HeaderCell.Value =Index.ToString();
							}
							
							vScroll.Value = vScroll.Value +1;

							dgGrid.Refresh();
						}
						else
						{
							vScroll.Maximum = vScroll.Value + 9;
						}
						this.selectedHeight = RowIndex + dgGrid.CurrentCell.RowIndex -  this.selectedRow  +1 ;
						SetSelectedCells();
					}
				}


				// At the top edge the height is recomputed on every tick, even when no scrolling
				// was possible.
				if (this.mouseY <= dgGrid.Top + dgGrid.ColumnHeadersHeight)
				{
					if (dgGrid.CurrentCell.RowIndex ==0)
					{
						int index = Int32.Parse(dgGrid.Rows[0].HeaderCell.Value.ToString());
						if (index >1)
						{
							RowIndex = index;

							for 	(int i = 0; i < dgGrid.Rows.Count; i++)
							{
								DataGridViewRow row =dgGrid.Rows[i];
								int Index = index - 1 +i;
								row.HeaderCell.Value =Index.ToString();
							}
							
							vScroll.Value = vScroll.Value - 1;

							dgGrid.Refresh();
						}
						else
						{
							vScroll.Value =0;
						}
					}

					this.selectedHeight = RowIndex + dgGrid.CurrentCell.RowIndex -  this.selectedRow  -1 ;
					SetSelectedCells();
				}
			}
		}

		/// <summary>
		/// Marks window cells against a rectangle from (x1, y1) to (x2, y2) in panel coordinates,
		/// converting each cell's display rectangle by adding the grid's position in the panel. It
		/// only sets Selected and never clears it.
		/// </summary>
		private void SetSelectedCellsInRec(int x1, int y1, int x2, int y2)
		{
			for (int i =0; i < dgGrid.Rows.Count; i++)
			{
				for (int j = 0; j < dgGrid.Columns.Count; j++)
				{
					Rectangle rec = dgGrid.GetCellDisplayRectangle(j, i, false);
					int bottom = rec.Bottom + dgGrid.Top;
					int top = rec.Top + dgGrid.Top;

					int left = rec.Left +dgGrid.Left ;
					int right = rec.Right + dgGrid.Left;

					// The first four tests select a cell that strictly contains one of the
					// rectangle's corners.
					if (top < y1 && left< x1 && bottom>  y1 && right > x1 )
						dgGrid.Rows[i].Cells[j].Selected = true;

					if (top < y1 && left< x2 && bottom>  y1 && right > x2 )
						dgGrid.Rows[i].Cells[j].Selected = true;

					if (top < y2 && left< x1 && bottom>  y2 && right > x1 )
						dgGrid.Rows[i].Cells[j].Selected = true;

					if (top < y2 && left< x2 && bottom>  y2 && right > x2 )
						dgGrid.Rows[i].Cells[j].Selected = true;

					// A cell lying strictly inside the rectangle is selected.
					if (top > y1 && left> x1 && bottom < y2 && right < x2 )
						dgGrid.Rows[i].Cells[j].Selected = true;

					if (top > y1 && left> x1 && bottom < y2 && right > x1 )
						dgGrid.Rows[i].Cells[j].Selected = true;

					if (top > y1 && left> x2 && bottom < y2 && right > x2 )
						dgGrid.Rows[i].Cells[j].Selected = true;

					// These two tests select cells that straddle the top or the bottom edge while
					// lying strictly between x1 and x2.
					if (top < y1 && left> x1 && bottom>  y1 && right < x2 )
						dgGrid.Rows[i].Cells[j].Selected = true;

					if (top < y2 && left> x1 && bottom>  y2 && right < x2 )
						dgGrid.Rows[i].Cells[j].Selected = true;
				}
			}
		}

		public void SetControlParent(System.Windows.Forms.Control parent)
		{
			this.Parent = parent;
		}


			// for protein grid
			public void UpdateControlWindow(char[,] tabContent, int height, int width, int startRow, int startCol)
			{
				// Copies a height-by-width block of characters, indexed [row, column], into the
				// sheet with its top-left at (startRow, startCol), storing each as a one-letter
				// string; colours are left as they are. A block that reaches past the sheet throws
				// IndexOutOfRangeException partway through.
				int w = width;
				int h = height;

				int col = startCol;
				int row = startRow;

				for (int j = 0; j < w; j++)
				{

					for (int i = 0; i < h; i++)
					{
						
						bufferCell[row+i, col + j].CellValue =  tabContent[i,j].ToString();
						
					}
				}
			}



		// updating for peptide	
		public void UpdateControlWindow(string[,] tabContent, int height, int width, int startRow, int startCol)
		{
			// Same copy for string cells, storing each string as given.
			string s ="";
			int w = width;
			int h = height;

			int col = startCol;
			int row = startRow;

			for (int j = 0; j < w; j++)
			{

				for (int i = 0; i < h; i++)
				{
						
					s = tabContent[i,j];
					bufferCell[row+i, col + j].CellValue = s;
						
				}
			}

		}
		/// <summary>
		/// Copies both the value and the colour byte of each source cell, so the area looks like
		/// the source block once the grid repaints.
		/// </summary>
		public void UpdateControlWindow(BufferGeneralGrid[,] tabContent, int height, int width, int startRow, int startCol)
		{
			string s ="";
			int w = width;
			int h = height;

			int col = startCol;
			int row = startRow;

			for (int j = 0; j < w; j++)
			{

				for (int i = 0; i < h; i++)
				{
						
					s = tabContent[i,j].CellValue;
					bufferCell[row+i, col + j].CellValue = s;
					bufferCell[row+i, col + j].CellColour = tabContent[i,j].CellColour;
				}
			}

		}

		/// <summary>
		/// Reads the sheet directly at 0-based (posRow, posCol), whatever part of the sheet the
		/// window shows.
		/// </summary>
		public string GetCellValue(int posRow, int posCol)
		{
			string returnStr ="";

			returnStr =bufferCell[posRow, posCol].CellValue;

			return returnStr;
		}

		/// <summary>
		/// Returns the stored colour byte, the value util.getColor turns into the text colour when
		/// the cell is drawn.
		/// </summary>
		public byte GetCellColour(int posRow, int posCol)
		{
			byte returnByte =0;

			returnByte = bufferCell[posRow, posCol].CellColour;

			return returnByte;
		}

			
			/// <summary>
			/// Returns a new NumRows by NumColumns array of the sheet's values without their
			/// colours; later writes to the sheet do not change it.
			/// </summary>
			public string[,] GetTableValue()
			{
				string[,] tabReturn;

				int rh = NumRows;
				int ch = NumColumns;

				tabReturn = new string[rh, ch];


				for (int j = 0; j < rh; j++)
				{

					for (int i = 0; i < ch; i++)
					{
						
						tabReturn[j, i] = bufferCell[j, i].CellValue;
						
					}
				}

				return tabReturn;

			}



		/// <summary>
		/// Paints the frame's outer ring: the first and last rows across the full width, then the
		/// first and last columns on the rows between. BorderPattern becomes a 0/1 code that flips
		/// whenever the character changes, and the code repeats along each side. Cells coded 0 get
		/// color1 and ControlSequence1, and cells coded 1 get color2 and ControlSequence2.
		/// </summary>
		public void UpdateBorder(PFrame fr)
		{


			byte[] coding =new byte[fr.BorderPattern.Length];
			//
			// then encode border pattern
						coding[0] = 0;

			// Runs of equal characters share a code, so the pattern XXOOX becomes 0 0 1 1 0; only
			// the changes matter, not which characters are used.
			for( int i = 1; i< fr.BorderPattern.Length; i ++)
			{

					
				if (fr.BorderPattern[i] == fr.BorderPattern[i-1])
				{
					coding[i] = coding[i-1];
				}
				else
				{
					if (coding[i-1] ==0)
						coding[i] = 1;
					if (coding[i-1] ==1)
						coding[i] = 0;
							
				}

			}



			//encode colors			
			byte color1 = util.getByteColor("slide", 0);
			// The pair starts as the slide colours, and each later check whose list is not empty
			// replaces it. Stochastic wins over imported, imported over permutation, and
			// permutation over overlapping.
			byte color2 = util.getByteColor("slide", 1);

			// solve border color problem
			if (fr.ListSequences.Count >0)
			{
				//overlapping
				color1 = util.getByteColor("overlapping", 0);
				color2 = util.getByteColor("overlapping", 1);

			}

			// if have frame permutation
			if (fr.ListPermutations.Count >0)
			{
				color1 = util.getByteColor("permutation", 0);
				color2 = util.getByteColor("permutation", 1);
			}
			// if frame import sequence
			if (fr.ListImportSequences.Count >0)
			{
				color1 = 	util.getByteColor("imported", 0);
				color2 = util.getByteColor("imported", 1);
			}
			// if frame stochastic
			if (fr.ListStochastics.Count >0)
			{
				color1 = util.getByteColor("stochastic", 0); //bff0bb
				color2 = util.getByteColor("stochastic", 1);//bdebb8
			}




			

			//decode the color and update to the model
			for (int j = fr.StartColumn; j < fr.StartColumn + fr.Width; j++)
			{
				// The pattern restarts at the frame's first column: with a 4-entry code, columns
				// StartColumn to StartColumn + 3 use entries 0 to 3 and the next column uses entry
				// 0 again.
				int decoder = (j - fr.StartColumn) % coding.Length;

				// update triditional readframe
				if (coding[decoder] ==0)
				{
					//set back ground colors

					bufferCell[fr.StartRow, j].CellColour = color1;
					// Top and bottom rows get the same entry per column; for a frame of height 1
					// they are the same row.
					bufferCell[fr.StartRow, j].CellValue = fr.ControlSequence1;

					bufferCell[fr.StartRow + fr.Height - 1, j].CellColour = color1;
					bufferCell[fr.StartRow + fr.Height - 1, j].CellValue = fr.ControlSequence1;
				}
				if (coding[decoder] ==1)
				{
					bufferCell[fr.StartRow, j].CellColour = color2;
					bufferCell[fr.StartRow, j].CellValue = fr.ControlSequence2;

					bufferCell[fr.StartRow + fr.Height - 1, j].CellColour = color2;
					bufferCell[fr.StartRow + fr.Height - 1, j].CellValue = fr.ControlSequence2;
				
				}
			}

			// The side columns cover only the rows between top and bottom, so corners are painted
			// once, and their pattern restarts at the row below the top.
			for (int j = fr.StartRow+1; j<fr.Height+fr.StartRow-1; j++)
			{
				int decoder = (j - fr.StartRow -1) % coding.Length;

				// update triditional readframe
				if (coding[decoder] ==0)
				{
					//set back ground colors

					bufferCell[j, fr.StartColumn].CellColour = color1;
					bufferCell[j, fr.StartColumn].CellValue = fr.ControlSequence1;

					bufferCell[j, fr.StartColumn + fr.Width - 1].CellColour = color1;
					bufferCell[j, fr.StartColumn + fr.Width - 1].CellValue = fr.ControlSequence1;
				}
				if (coding[decoder] ==1)
				{
					bufferCell[j, fr.StartColumn].CellColour = color2;
					bufferCell[j, fr.StartColumn].CellValue = fr.ControlSequence2;

					bufferCell[j, fr.StartColumn + fr.Width - 1].CellColour = color2;
					bufferCell[j, fr.StartColumn + fr.Width - 1].CellValue = fr.ControlSequence2;
				
				}

			}
		}

		// for update the border only, no change residue
		public void UpdateFrameGrid(PFrame fr)
		{
			
			// Picks the colour pair with the same precedence as UpdateBorder. Then, only when
			// fr.isApplyGrid is set, it paints the inner grid lines that split the frame into
			// blocks of spots, leaving the outer border and all other cells unchanged.
			byte color1 = util.getByteColor("slide", 0);
			byte color2 = util.getByteColor("slide", 1);

			// solve border color problem
			if (fr.ListSequences.Count >0)
			{
				//overlapping
				color1 = util.getByteColor("overlapping", 0);
				color2 = util.getByteColor("overlapping", 1);

			}

			// if have frame permutation
			if (fr.ListPermutations.Count >0)
			{
				color1 = util.getByteColor("permutation", 0);
				color2 = util.getByteColor("permutation", 1);
			}
			// if frame import sequence
			if (fr.ListImportSequences.Count >0)
			{
				color1 = 	util.getByteColor("imported", 0);
				color2 = util.getByteColor("imported", 1);
			}
			// if frame stochastic
			if (fr.ListStochastics.Count >0)
			{
				color1 = util.getByteColor("stochastic", 0); //bff0bb
				color2 = util.getByteColor("stochastic", 1);//bdebb8
			}

			// read the ractangle on the frame
			if (fr.isApplyGrid)
			{
				// Here the first entry depends on the pattern: 'X' starts at 0 and any other
				// character at 1, and later entries flip on each change as in UpdateBorder.
				byte[] coding =new byte[fr.GridBorderPattern.Length];
				
										
				// init first value
				if (fr.GridBorderPattern[0]=='X')
				{
					coding[0] = 0;
				}
				else
				{
					coding[0] =1;
				}

				for( int i = 1; i< fr.GridBorderPattern.Length; i ++)
				{
              				
					if (fr.GridBorderPattern[i] == fr.GridBorderPattern[i-1])
					{
						coding[i] = coding[i-1];
					}
					else
					{
						if (coding[i-1] ==0)
							coding[i] = 1;
						if (coding[i-1] ==1)
							coding[i] = 0;
							
					}
				
				}

				int decoder=0;
				// update horizontal line
				int rowIndex = fr.StartRow+ fr.GridHeight;
				// Horizontal lines fall every GridHeight + 1 rows, starting GridHeight rows below
				// the top. With StartRow 0, Height 20 and GridHeight 4 they are rows 4, 9, 14 and
				// 19, leaving blocks of 4 rows between them.
				while (rowIndex< fr.StartRow + fr.Height)
				{



					for (int j = fr.StartColumn; j < fr.StartColumn + fr.Width; j++)
					{
						decoder = (j - fr.StartColumn) % coding.Length;

						// update triditional readframe
						if (coding[decoder] ==0)
						{

							//set back ground colors

							this.bufferCell[rowIndex, j].CellColour = color1;
							this.bufferCell[rowIndex, j].CellValue = fr.GridControlSequence1;
						}

						if (coding[decoder] ==1)
						{
							
							this.bufferCell[rowIndex, j].CellColour = color2;
							this.bufferCell[rowIndex, j].CellValue = fr.GridControlSequence2;
				
						}
					}

					rowIndex += fr.GridHeight+1;
				}
				// update vertical line
				int colIndex = fr.StartColumn+ fr.GridWidth;
				// Vertical lines use the same spacing by GridWidth and run the full frame height,
				// so they cross the border rows and overwrite the horizontal lines where they
				// meet; their pattern restarts at StartRow.
				while (colIndex < fr.StartColumn + fr.Width)
				{


					for (int j = fr.StartRow; j< fr.Height + fr.StartRow; j++)
					{
						decoder = (j - fr.StartRow ) % coding.Length;

						// update triditional readframe
						if (coding[decoder] ==0)
						{

							//set back ground colors

							this.bufferCell[j, colIndex].CellColour = color1;
							this.bufferCell[j, colIndex].CellValue = fr.GridControlSequence1;
						}

						if (coding[decoder] ==1)
						{
							
							this.bufferCell[j, colIndex].CellColour = color2;
							this.bufferCell[j, colIndex].CellValue = fr.GridControlSequence2;
				
						}
					}
					colIndex += fr.GridWidth+1;
				}
			}
		}

		/// <summary>
		/// Fills every frame cell whose value compares equal to a single space, the value the Clear
		/// methods leave, with a string of peptideLength zeros, so peptideLength 3 gives 000. Cells
		/// holding anything else are kept.
		/// </summary>
		public void UpdateUnknownArea(PFrame fr, int peptideLength)
		{
			string PEPTIDE_INIT_VALUE="";
			for (int i = 0; i <peptideLength; i++)
			{
				PEPTIDE_INIT_VALUE +="0";
			}

			for (int i = fr.StartRow; i < fr.StartRow + fr.Height; i++)
				for (int j = fr.StartColumn; j < fr.StartColumn+ fr.Width; j++)
				{
                     if (this.bufferCell[i,j].CellValue.ToString().CompareTo(" ") ==0)
						 this.bufferCell[i,j].CellValue = PEPTIDE_INIT_VALUE;
				}
		}

				// update whole frame
		public void UpdateSequence(Sequence seq, int numShift, PFrame fr)
		{
			// Slides a window over seq.Text: each spot gets PEPTIDE_LENGTH characters starting
			// numShift further on than the spot before. Spots run left to right across
			// seq.NumColumns and then move down by NumReplicas rows, and each value goes into
			// NumReplicas consecutive rows.
			int PEPTIDE_LENGTH = fr.PeptideLength;
			int rowIndex = seq.StartRow;
			int colIndex = seq.StartColumn;
			// Counts the spots needed to cover the text, adding one for a leftover tail when the
			// step is not 1. For text length 10, peptide 4 and step 4, the count is 6 / 4 + 1 = 2,
			// the remainder is 2, so the total is 3.
			int numDotPeptideNoDisplay = (seq.Text.Length - PEPTIDE_LENGTH)/ seq.NumShift + 1;
			if (seq.NumShift != 1 && (seq.Text.Length-PEPTIDE_LENGTH) % seq.NumShift != 0)
				numDotPeptideNoDisplay++;

			int counter = 0;
			int index=0;

			for (int i = rowIndex; i < rowIndex + seq.NumRows; i += fr.NumReplicas)
			{
					
					
				for (int j = colIndex; j < colIndex + seq.NumColumns; j++)
				{
						

					// Once a window would run past the end of the text, spots still within the
					// count get the text's last PEPTIDE_LENGTH characters, so in the example above
					// the third spot gets characters 6 to 9. Every spot after that gets a string
					// of zeros.
					if (index + PEPTIDE_LENGTH > seq.Text.Length)
					{

						if (counter < numDotPeptideNoDisplay)
						{
							for(int k=0; k < fr.NumReplicas ;k++)
								this.bufferCell[i + k, j].CellValue= seq.Text.Substring(seq.Text.Length - PEPTIDE_LENGTH, PEPTIDE_LENGTH);
						}
						else
						{
							string PEPTIDE_INIT_VALUE="";
							for (int tmpi = 0; tmpi <PEPTIDE_LENGTH; tmpi++)
							{
								PEPTIDE_INIT_VALUE +="0";
							}

							for(int k=0; k < fr.NumReplicas ; k++)
								this.bufferCell[i + k, j].CellValue = PEPTIDE_INIT_VALUE;
						}

					}
					else
					{
						for(int k=0; k < fr.NumReplicas ; k++)
							this.bufferCell[i + k, j].CellValue = seq.Text.Substring(index, PEPTIDE_LENGTH);

					}
					// counter and index advance for every spot, including those filled with the
					// tail or with zeros.
					counter++;
					index += numShift;
				}

			}

		}

		/// <summary>
		/// Fills a permutation area with single-letter variants of per.Sequence. A partial
		/// permutation varies only positions marked in per.Permutable, using the letters listed for
		/// each position. Otherwise every position is varied with the whole alphabet from util.
		/// Each variant is written into NumReplicas consecutive rows.
		/// </summary>
		public void UpdatePermutation(PFrame fr, Permuation per, int peptideLength)
		{

			int rowStart = per.StartRow;
			int colStart = per.StartColumn;

			// new grid approach. UPDATE for permutation
			char[] tmpArray = util.getStringAminoAcids().ToCharArray(); 

			int gridHeight =0;
			int gridWidth =0;
			if (per.isPartialPermutation)
			{
				// The table has one block row per marked position and is as wide as the longest
				// letter list among those positions; with no position marked it falls back to 1 by
				// 1.
				int perValue=0;

				// get the permutable
				for (int i = 0; i < per.Permutable.Count; i++)
				{
					if ((bool)per.Permutable[i])
					{
						perValue++;
						if (gridWidth < per.listPermutatedAminoAcids[i].ToString().Length)
							gridWidth = per.listPermutatedAminoAcids[i].ToString().Length;
					}
				}

				gridHeight = perValue * fr.NumReplicas;

				if (gridHeight == 0 && gridWidth==0)
				{
					gridHeight =1;
					gridWidth =1;
				}
			}
			else
			{
				// A full permutation has one block row per peptide position and one column per
				// alphabet letter; each block row spans NumReplicas rows, of which only the first
				// is used in pepArray.
				gridWidth = util.getNumberOfAminoAcids();
				gridHeight = fr.PeptideLength * fr.NumReplicas;
			}

			// update the grid size based on selection
			string[,]pepArray = new string[gridHeight, gridWidth];
		

			// case 1: the permutation is not longer than the peptide
			if (per.Sequence.Length <= peptideLength)
			{
                      

				// The sequence is right-aligned in a peptide-length buffer and padded with '0' on
				// the left, so ABC with peptideLength 5 becomes 00ABC.
				char[] peptide = new char[peptideLength];
				int WordIndex = per.Sequence.Length;

				// copy the permutation to peptide array
				for (int i = peptide.Length - 1; i >=0; i--)
				{
					if (WordIndex > 0) { peptide[i] = (per.Sequence)[--WordIndex]; } else { peptide[i] = '0'; }
				}
			
				// end copying		
									

				int POSITION=rowStart;
				for (int i = rowStart; i < rowStart + gridHeight; i += fr.NumReplicas)
				{
					for(int k= colStart; k < colStart + gridWidth; k++)
					{	
						string my_string ="";
						for (int m = 0; m < peptide.Length; m++)
						{
							my_string += peptide[m].ToString();
						}
						// cal position from the end of peptide array
						int posEnd = 0;
						int counter =0;
						posEnd =per.Permutable.Count -1;
						// Block row r uses the (r + 1)-th marked position counted from the end of
						// Permutable: row 0 takes the last marked position, row 1 the one before
						// it, and the result is -1 once the marks run out.
						for (; posEnd >= 0; posEnd--)
						{
							if ((bool)per.Permutable[posEnd])
							{
								counter++;
								if (counter == POSITION - rowStart+1) { break; }
							}
						}
						int position = posEnd;
						
						if ( per.isPartialPermutation)
						{
							// first encode partial permuation
							if (position != -1)
							{
								// The position's letters repeat to fill the table width, so a
								// 3-letter list in a table 5 wide gives letters 1, 2, 3, 1, 2.
								// Columns past the list's own length then get a zero string
								// instead of a variant.
								for (int n=0; n <gridWidth; n++)
								{
									string s =per.listPermutatedAminoAcids[position].ToString();
									int pos = n % s.Length;
									tmpArray[n] =s[pos] ;
								}
								if ((bool)per.Permutable[position])
								{
									char replaceChar =tmpArray[ k-colStart];

									my_string = replaceString(my_string, replaceChar , position);

									if (k-colStart >=  per.listPermutatedAminoAcids[position].ToString().Length )
									{
										 string PEPTIDE_INIT_VALUE="";
										for (int n= 0; n < fr.PeptideLength; n++)
										{
											PEPTIDE_INIT_VALUE +="0";
										}
										pepArray[i -rowStart, k-colStart] = PEPTIDE_INIT_VALUE;
									}
									else
									{
										pepArray[i -rowStart, k-colStart] = my_string;
									}
								}
								else
								{
									pepArray[i -rowStart, k-colStart] = my_string;
								}
							}
							else	// no permutable, may be this is an allpermuation , uppercase
							{
								pepArray[i -rowStart, k-colStart] = my_string;
							}
						}
						else
						{
							// For a full permutation, block row r changes the r-th character from
							// the end. With 00ABC, row 0 replaces C and row 1 replaces B, each
							// column using the alphabet letter at its own index.
							position = my_string.Length - 1 - (POSITION - rowStart);
							
							char replaceChar =tmpArray[ k-colStart];

							my_string = replaceString(my_string, replaceChar , position);

							pepArray[i -rowStart, k-colStart] = my_string;
						}
					}
					POSITION++;

				}	// end row for

				// partial permutation: collect the permutated peptides and spread them over the area
				if ( per.isPartialPermutation)
				{
					// The non-zero variants are gathered block row by block row, from the top when
					// flexibleOrder is 1 and from the bottom otherwise. They are then written into
					// the area left to right and downward in NumReplicas-row steps. Spots left
					// over get per.Sequence when FillEmptySpot is 1, and zeros otherwise.
					string PEPTIDE_INIT_VALUE="";
					for (int n= 0; n < fr.PeptideLength; n++)
					{
						PEPTIDE_INIT_VALUE +="0";
					}
					int counter = 0;

					System.Collections.ArrayList tmpAA = new System.Collections.ArrayList();
					if (per.flexibleOrder == 1)
					{
						for (int i = rowStart; i < rowStart + gridHeight; i+=fr.NumReplicas)
						{
							for (int j = colStart; j < colStart + gridWidth; j++)
							{
								string s = pepArray[i- rowStart, j - colStart];
								// Only all-zero strings are dropped, so a block row with no marked
								// position contributes the unchanged padded peptide once per
								// column.
								if (s != PEPTIDE_INIT_VALUE)

									tmpAA.Add(s);
							}
						}
					}
					else
					{
						for (int i = rowStart + gridHeight - fr.NumReplicas; i >= rowStart; i-=fr.NumReplicas)
						{
							for (int j = colStart; j < colStart + gridWidth; j++)
							{
								string s ="";
									s =pepArray[i- rowStart , j - colStart];
								if (s != PEPTIDE_INIT_VALUE)

									tmpAA.Add(s);
							}
						}
					}

					//replace to update resident 
					for (int i = per.StartRow; i < per.Height + per.StartRow ; i+=fr.NumReplicas)
					{
						for (int j= per.StartColumn; j < per.Width + per.StartColumn; j++)
						{
							if (counter < tmpAA.Count)
							{
								string s = tmpAA[counter].ToString();
								for (int k = 0; k < fr.NumReplicas; k++)
								{
									bufferCell[i + k, j].CellValue = s;
								}
							}
							else
							{
								if (per.FillEmptySpot == 1)
								{
									for (int k = 0; k  < fr.NumReplicas; k++)
									{
										bufferCell[i + k, j].CellValue = per.Sequence;
									}
								}
								else
								{
									for (int k = 0; k  < fr.NumReplicas; k++)
									{
										bufferCell[i + k, j].CellValue = PEPTIDE_INIT_VALUE;
									}
								}
							}
							counter++;
						}
		

					}
                          
					// The partial case ends here; the copy below is only for full permutations.
					return;
				} // end special case

				int tempCounter=0;
				// sizeGridhc is the number of table entries, block rows times columns, since
				// gridHeight counts NumReplicas rows per block. Spot t reads block row t / n and
				// column t % n for an alphabet of n letters, so with n = 4 spot 6 reads block row
				// 1, column 2.
				int sizeGridhc = gridWidth * gridHeight / fr.NumReplicas;
				for (int i = rowStart ; i < rowStart + per.Height; i+=fr.NumReplicas)
				{
					for (int j = colStart; j < colStart + per.Width; j++)
					{
						if (tempCounter < sizeGridhc)
						{
							int x = tempCounter/util.getNumberOfAminoAcids();
							int group = tempCounter % util.getNumberOfAminoAcids();
							string s = "";
							// When flexibleOrder is not 1, the block rows are read starting from
							// the bottom one.
							if (per.flexibleOrder ==1)
								s = pepArray[x* fr.NumReplicas , group];
							else
								s= pepArray[(fr.PeptideLength - 1 -x) * fr.NumReplicas, group];
							for (int k = 0; k < fr.NumReplicas; k++)
							{
								bufferCell[i + k, j].CellValue = s;
							}
						}
						else
						{
							string PEPTIDE_INIT_VALUE="";
							for (int n= 0; n < fr.PeptideLength; n++)
							{
								PEPTIDE_INIT_VALUE +="0";
							}

							if (per.FillEmptySpot ==1)
							{
								for (int k = 0; k  < fr.NumReplicas; k++)
								{
									bufferCell[i + k, j].CellValue = per.Sequence;
								}
							}
							else
							{
								for (int k = 0; k  < fr.NumReplicas; k++)
								{
									bufferCell[i + k, j].CellValue = PEPTIDE_INIT_VALUE;
								}
							}
						}
						tempCounter++;
					}

				
				}

			}// end case 1
			else			// case 2: the permutation is longer than the peptide
			{
				// For a sequence longer than the peptide, each window of peptideLength characters
				// gets its own table, written straight into the sheet block after block. Sequence
				// length 7 with peptideLength 5 gives 3 windows.
				for (int i = 0; i < per.Sequence.Length - peptideLength +1; i++)
				{
					string s =per.Sequence.Substring(i, peptideLength);

					if (per.isPartialPermutation)
					{
						int POSITION = rowStart;
						for (int j = rowStart ; j < rowStart + gridHeight; j+=fr.NumReplicas)
						{
							for (int k= colStart; k < colStart + gridWidth; k++)
							{	
								string my_string ="";

								// update the peptide as normal
								my_string += s;
								// cal position from the end of peptide array
								int posEnd = 0;
								int counter =0;
								posEnd =per.Permutable.Count -1;
								for (; posEnd >= 0; posEnd--)
								{
									if ((bool)per.Permutable[posEnd])
									{
										counter++;
										if (counter == POSITION - rowStart +1) { break; }
									}
								}
								int position = posEnd;
						
								// first encode partial permuation
								if (position != -1)
								{
									for (int n=0; n < gridWidth; n++)
									{
											string s1 =per.listPermutatedAminoAcids[position].ToString();
											int pos = n % s1.Length;
											tmpArray[n] =s1[pos] ;
									}
									if ((bool)per.Permutable[position])
									{
										char replaceChar =tmpArray[ k-colStart];
										
										my_string = replaceString(my_string, replaceChar , position);

										if (k-colStart >= per.listPermutatedAminoAcids[position].ToString().Length)
										{
											string PEPTIDE_INIT_VALUE="";
											for (int n= 0; n < fr.PeptideLength; n++)
											{
												PEPTIDE_INIT_VALUE +="0";
											}
											for (int n = 0; n < fr.NumReplicas; n++)
											{
												bufferCell[j + n, k].CellValue = PEPTIDE_INIT_VALUE;
											}
										}
										else
										{
											for (int n = 0; n < fr.NumReplicas; n++)
											{
												bufferCell[j + n, k].CellValue = my_string;
											}
										}
									}
									else
									{
										for (int n = 0; n < fr.NumReplicas; n++)
										{
											bufferCell[j + n, k].CellValue = my_string;
										}
									}
								}
								else	// no permutable, may be this is an allpermuation , uppercase
								{
									for (int n = 0; n < fr.NumReplicas; n++)
									{
										bufferCell[j + n, k].CellValue = my_string;
									}
								}

							}
							POSITION++;
						}

						// The next block would span colStart + gridWidth to colStart + 2 *
						// gridWidth - 1. If that passes the frame's right edge, the next block
						// starts gridHeight rows lower at the area's first column.
						if ( colStart + gridWidth +  gridWidth > fr.StartColumn + fr.Width)
						{
							rowStart += gridHeight;
							colStart = per.StartColumn;
						}
						else
						{
							colStart +=  gridWidth;
						}
					}
					else
					{
						int POSITION = rowStart;
						// Without partial permutation each block has peptideLength block rows and
						// 20 columns; the letter at column c replaces the character that is the
						// row's number of places from the end.
						for (int j = rowStart ; j < rowStart + peptideLength  * fr.NumReplicas; j+=fr.NumReplicas)
						{
							for (int k= colStart; k < colStart + 20; k++)
							{	


								string my_string ="";

								// update the peptide as normal
								my_string += s;
								// cal position from the end of peptide array
								int replaced = my_string.Length - 1 -(POSITION - rowStart);

								char replaceChar =tmpArray[k-colStart];

								my_string = replaceString(my_string, replaceChar , replaced);

								for (int p = 0; p < fr.NumReplicas; p++)
								{
									bufferCell[j + p, k].CellValue = my_string;
								}
							}
							POSITION++;
						}

						if (colStart + 20 + 20 > fr.StartColumn + fr.Width)
						{
							rowStart += peptideLength * fr.NumReplicas;
							colStart = per.StartColumn;
						}
						else
						{
							colStart += util.getNumberOfAminoAcids();
						}
					}
				}						
			}
			
		}

		/// <summary>
		/// Returns strToReplace with the character at idx swapped for replacedChar, so 00ABC with
		/// 'X' at 3 gives 00AXC. idx must lie inside the string, or Substring throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		private string replaceString(string strToReplace, char replacedChar, int idx)
		{
			string returnString ="";
			returnString = strToReplace.Substring(0, idx)  + replacedChar.ToString() + strToReplace.Substring(idx+1, strToReplace.Length-idx -1);

			return returnString;
		}


		// import sequence

		public void UpdateImportSequence(ImportSequence seq, PFrame fr, int peptideLength)
		{
			// The first spot is the area's origin plus the sequence's start spot, and each value
			// is written to a spot's row and the row below it.
			int pepRow= seq.StartRow + seq.StartSpot.Row;
			int pepCol = seq.StartColumn + seq.StartSpot.Column;

			if (seq.Sequence.Length <= peptideLength)
			{
				//control apply grid spotting.
				if (!fr.isApplyGrid)
				{
					bufferCell[pepRow,pepCol].CellValue=  seq.Sequence;
					// update one dimension replica
					bufferCell[pepRow +1, pepCol].CellValue  = seq.Sequence;
				}
				else
				{
					// With grid spotting, a spot whose offset from the area origin is a multiple
					// of GridWidth, or of GridHeight for the row, moves one step on past that
					// position.
					if ((pepCol- seq.StartColumn) % fr.GridWidth ==0 && pepCol!=0)
					{
						pepCol++;
					}
					if ((pepRow- seq.StartRow) % fr.GridHeight ==0 && pepRow !=0)
					{
						pepRow ++;
					}

					bufferCell[pepRow,pepCol].CellValue=  seq.Sequence;
					bufferCell[pepRow + 1, pepCol].CellValue  = seq.Sequence;
				}
			}
			else // it is longer than the tryptic peptide
			{
				
				// A sequence of length n gives n - peptideLength + 1 overlapping windows, one per
				// spot. They are placed left to right, wrapping to the area's first column two
				// rows lower at its right edge; length 8 with peptideLength 5 gives 4 windows.
				int importedSequenceLength = seq.Sequence.Length - (peptideLength -1);		

				int counter =0;
				int kk1 = seq.StartColumn + seq.StartSpot.Column;
				int ll1 = seq.StartRow + seq.StartSpot.Row;
				for (int j = 0; j <   importedSequenceLength; j++)
				{
					if (!fr.isApplyGrid)
					{
						if (counter < importedSequenceLength)
						{
							bufferCell[ll1, kk1].CellValue = seq.Sequence.Substring(counter, peptideLength);
							bufferCell[ll1 + 1, kk1].CellValue = seq.Sequence.Substring(counter, peptideLength);
						}
						counter++;
						kk1++;
						if (kk1 > seq.StartColumn + seq.Width - 1)
						{
							kk1 = seq.StartColumn; ll1 += 2;
						}
					}
					else
					{
						// skip the grid column
						if ((kk1 - seq.StartColumn) % fr.GridWidth == 0 && kk1 != 0
							&& seq.StartColumn + seq.StartSpot.Column < kk1
							&& seq.StartColumn + seq.StartSpot.Column + seq.Sequence.Length - (fr.PeptideLength - 1) >= kk1)
						{
							// The grid column is skipped only when it lies after the first spot
							// and within the span the windows can reach from there.
							kk1++;
							if (kk1 > seq.StartColumn + seq.Width - 1)
							{
								kk1 = seq.StartColumn; ll1 += 2;
							}
						}
						// skip the grid row
						if ((ll1 - seq.StartRow) % fr.GridHeight == 0 && seq.StartRow + seq.StartSpot.Row != ll1)
						{
							ll1++;
						}

						if (counter < importedSequenceLength)
						{
							bufferCell[ll1, kk1].CellValue = seq.Sequence.Substring(counter, peptideLength);
							bufferCell[ll1 + 1, kk1].CellValue = seq.Sequence.Substring(counter, peptideLength);
						}
						counter++;
						kk1++;
						// A grid-line column that is also the area's last column is stepped over
						// too, which triggers the wrap just below.
						if ((kk1 - seq.StartColumn) % fr.GridWidth == 0 && kk1 != 0 && kk1 == seq.StartColumn + seq.Width - 1)
						{
							kk1++;
						}
						if (kk1 > seq.StartColumn + seq.Width - 1)
						{
							kk1 = seq.StartColumn; ll1 += 2;
						}
					}
				}// end for j
			}
		}
		
		
		
		
		/// <summary>
		/// Rewrites every imported sequence of the frame, starting at its start spot. Shorter
		/// sequences are left-padded with zeros to PeptideLength, and each window of PeptideLength
		/// characters goes to one spot with its zeros removed. Spots advance left to right and wrap
		/// down by NumReplicas rows at the area's right edge; with a grid applied, grid-line
		/// columns are skipped and replica rows are split around grid-line rows.
		/// </summary>
		public void UpdateImportedSequence(PFrame fr)
		{
			for (int i= 0; i < fr.ListImportSequences.Count; i++)
			{
				int kk = 0;
				ImportSequence imports = ((ImportSequence)fr.ListImportSequences[i]);
				kk = imports.StartColumn + imports.StartSpot.Column;
				int ll = imports.StartRow + imports.StartSpot.Row;
				bool isFullRow =false;
				// isFullRow is true when the NumReplicas rows starting at ll include a grid-line
				// row, one whose offset from StartRow plus one is a multiple of GridHeight + 1,
				// such as offsets 4, 9 and 14 for GridHeight 4. Once set, it stays set for the
				// rest of this sequence.
				for (int jj = 0; jj < fr.NumReplicas ; jj++)
				{
					if ((ll + jj - imports.StartRow + 1) % (fr.GridHeight+1) == 0 && ll != 0) { isFullRow = true; }
				}

				string tmpSeq = "";
				// Padding keeps at least one window: AB with PeptideLength 4 becomes 00AB, a
				// single window that removeZero turns back into AB.
				if (imports.Sequence.Length < fr.PeptideLength)
				{
					for (int j = 0 ;j < fr.PeptideLength - imports.Sequence.Length; j++)
					{
						tmpSeq += "0";
					}
					tmpSeq += imports.Sequence;
				}
				else
				{
					tmpSeq =imports.Sequence;
				}

				for (int j = 0; j < tmpSeq.Length - (fr.PeptideLength-1); j++)
				{
					if (!fr.isApplyGrid)
					{
						for (int jj = 0; jj < fr.NumReplicas ; jj++)
						{
							bufferCell[ll + jj, kk].CellValue = removeZero(tmpSeq.Substring(j, fr.PeptideLength));
						}
						kk++;
						if (kk > imports.StartColumn +imports.Width-1)
						{
							kk = imports.StartColumn; ll+=fr.NumReplicas;
						}
					}
					else
					{
						// Columns whose offset plus one is a multiple of GridWidth + 1 are grid
						// lines and are skipped, such as offset 4 for GridWidth 4.
						if ((kk-imports.StartColumn + 1) % (fr.GridWidth+1) == 0 && kk!=0) { kk++;}
						if (kk > imports.StartColumn +imports.Width-1)
						{
							kk = imports.StartColumn; ll+=fr.NumReplicas;

							// After a wrap the band moves down one extra row when the previous
							// band crossed a grid line, and one more if it then lands on a
							// grid-line row.
							if (isFullRow) { ll ++;}
							if ((ll- imports.StartRow + 1) % (fr.GridHeight + 1) == 0) { ll++; }
						}

						for (int jj = 0; jj < fr.NumReplicas ; jj++)
						{
							if ((ll + jj - imports.StartRow + 1) % (fr.GridHeight+1) == 0 && ll!=0) { isFullRow = true; }
						}
						if (!isFullRow)
						{
							for (int jj = 0; jj < fr.NumReplicas ; jj++)
							{
								bufferCell[ll + jj, kk].CellValue = removeZero(tmpSeq.Substring(j, fr.PeptideLength));
							}
						}
						else
						{
							// A band that crosses a grid-line row is written into NumReplicas + 1
							// rows with the line left out. With two replicas starting at offset 3
							// and GridHeight 4, offsets 3 and 5 get the value and offset 4 keeps
							// its line.
							for (int jj = 0; jj < fr.NumReplicas +1 ; jj++)
							{
								if ((ll + jj - imports.StartRow + 1) % (fr.GridHeight+1) != 0)
								{
									bufferCell[ll + jj, kk].CellValue = removeZero(tmpSeq.Substring(j, fr.PeptideLength));
								}
							}
						}

						kk++;
					}
				} // end for j
				
			} // end for i 
		}

		/// <summary>
		/// Deletes every '0' wherever it occurs, so 00AB and A0B both become AB and a string of
		/// only zeros becomes empty.
		/// </summary>
		private string removeZero(string srcString)
		{
			string replaceString =srcString;
			while (replaceString.IndexOf('0') >=0)
			{
				replaceString =replaceString.Remove(replaceString.IndexOf('0'), 1);
			}
			return replaceString;
		}

		/// <summary>
		/// Places one stochastic sequence at its start spot in NumReplicas rows. With a grid
		/// applied, it skips a grid-line column and splits the replicas around a grid-line row as
		/// UpdateImportedSequence does. Only sequences no longer than PeptideLength are written,
		/// and each is stored as given, without zero padding.
		/// </summary>
		public void UpdateStochasticSequence(StochasticSequence seq, PFrame fr)
		{
			int PEPTIDE_LENGTH = fr.PeptideLength;
			int rowIndex = seq.StartRow + seq.StartSpot.Row;
			int colIndex = seq.StartColumn + seq.StartSpot.Column;
			bool isZeroRow = false;
			// isZeroRow marks a replica band that includes a grid-line row, using the same
			// GridHeight + 1 test as UpdateImportedSequence.
			for(int i=0; i < fr.NumReplicas ;i++)
			{
				if ((rowIndex + i - seq.StartRow + 1) % (fr.GridHeight+1) == 0)
				{
					isZeroRow = true;
				}
			}
						// update sequence

			if (seq.Sequence.Length <= PEPTIDE_LENGTH)
			{
				if (!fr.isApplyGrid)
				{
					for(int k=0; k < fr.NumReplicas ;k++)
					{
						bufferCell[rowIndex + k, colIndex].CellValue = seq.Sequence;
					}
				}
				else
				{
					if ((colIndex - seq.StartColumn + 1) % (fr.GridWidth+1) == 0 && colIndex!=0) { colIndex++;}
					if (!isZeroRow)
					{
						for(int k=0; k < fr.NumReplicas ;k++)
						{
							bufferCell[rowIndex + k, colIndex].CellValue = seq.Sequence;
						}
				
					}
					else
					{
						for(int k=0; k < fr.NumReplicas +1 ;k++)
						{
							if ((rowIndex + k - seq.StartRow + 1) % (fr.GridHeight+1) != 0)
							{
								bufferCell[rowIndex + k, colIndex].CellValue = seq.Sequence;
								
							}
						}
					}
				}
			}
		}

		// for updating the control sequence
		public void UpdateControlSequence(ControlSequence con)
		{
			
			// first make border pattern for tradictional readframe

			// decode the byte value of borderpattern
			byte[] coding = util.encodeBorderPattern(con.BorderPattern);

				// then for 6 read frame
			byte[] allBr = util.getBorderColors();
			// Each code entry picks both a colour from util.getBorderColors and one of these six
			// sequences, so entries must stay between 0 and 5.
			string[] strSEquence = new string[6];

			strSEquence[0] = con.Sequence1;
			strSEquence[1] = con.Sequence2;
			strSEquence[2] = con.Sequence3;
			strSEquence[3] = con.Sequence4;
			strSEquence[4] = con.Sequence5;
			strSEquence[5] = con.Sequence6;

		
			
			// ControlType 0 paints the pattern, and any other ControlType blanks the same cells
			// with the background colour. Type 2 is a full rectangular ring; other types paint
			// only the top row and the left column.
			if ( con.ControlType == 0)
			{

				// case tradictional frame
				if (con.Type == 2)
				{
						for (int j = con.StartColumn; j < con.StartColumn + con.Width; j++)
						{

							int decoder = (j - con.StartColumn) % coding.Length;
							byte br = allBr[coding[decoder]];
							string s = strSEquence[coding[decoder]];

							bufferCell[con.StartRow, j].CellColour = br;
							bufferCell[con.StartRow, j].CellValue =s;

							bufferCell[con.StartRow + con.Height-1, j].CellColour = br;
							bufferCell[con.StartRow + con.Height-1, j].CellValue =s;
						}

						for (int j = con.StartRow+1; j < con.Height + con.StartRow - 1; j++)
						{
							// Side cells take their entry from the row's offset from StartRow, so
							// the first side cell uses entry 1, continuing from the corner's entry
							// 0.
							int decoder = (j - con.StartRow) % coding.Length;
							byte br = allBr[coding[decoder]];
							string s = strSEquence[coding[decoder]];

							bufferCell[j, con.StartColumn].CellColour = br;
							bufferCell[j, con.StartColumn].CellValue =s;

							bufferCell[j, con.StartColumn + con.Width-1].CellColour = br;
							bufferCell[j, con.StartColumn + con.Width-1].CellValue =s;
						}
				}
				else
				{
						for (int j = con.StartColumn; j < con.StartColumn + con.Width; j++)
						{
							int decoder = (j - con.StartColumn) % coding.Length;
							byte br = allBr[coding[decoder]];
							string s = strSEquence[coding[decoder]];

							bufferCell[con.StartRow, j].CellColour = br;
							bufferCell[con.StartRow, j].CellValue =s;
						}

						// In the L shape the column starts at StartRow, so the corner is painted
						// twice, both times with entry 0.
						for (int j = con.StartRow; j < con.Height + con.StartRow; j++)
						{
							int decoder = (j - con.StartRow) % coding.Length;
							byte br = allBr[coding[decoder]];
							string s = strSEquence[coding[decoder]];

							bufferCell[j, con.StartColumn].CellColour = br;
							bufferCell[j, con.StartColumn].CellValue =s;
						}
				}
					
			}
			else
			{

				// Blanked cells get a single space, the value UpdateUnknownArea later treats as
				// empty.
				byte br = util.getByteColor("background", 1);

				if (con.Type == 2)
				{
						for (int j = con.StartColumn; j < con.StartColumn + con.Width; j++)
						{
							bufferCell[con.StartRow, j].CellColour = br;
							bufferCell[con.StartRow, j].CellValue =" ";

							bufferCell[con.StartRow  + con.Height -1, j].CellColour = br;
							bufferCell[con.StartRow  + con.Height -1, j].CellValue = " ";
							
						}
					

					for (int j = con.StartRow+1; j < con.StartRow -1 + con.Height ; j++)//height, for row	
					{
						bufferCell[j, con.StartColumn].CellColour = br;
						bufferCell[j, con.StartColumn].CellValue =" ";

						bufferCell[j , con.StartColumn + con.Width -1].CellColour = br;
						bufferCell[j, con.StartColumn + con.Width -1].CellValue = " ";
					}
				}
				else
				{
					for (int j = con.StartColumn; j < con.StartColumn + con.Width; j++)
					{

						bufferCell[con.StartRow, j].CellColour = br;
						bufferCell[con.StartRow, j].CellValue =" ";
					}
					for (int j =con.StartRow; j < con.StartRow + con.Height; j++)//height, for row
					{
						bufferCell[j, con.StartColumn].CellColour = br;
						bufferCell[j, con.StartColumn].CellValue =" ";
					}
				}
			}
		}

		// for clear control sequence
		
				public void ClearControlSequence(ControlSequence con)
				{
						// Type 2 control sequences occupy only the ring, so only the ring is
						// cleared and the inside is kept; other types clear the whole rectangle.
						// Cleared cells get a single space and the clear colour, and the grid
						// repaints at once.
						if (con.Type !=2)
						{
								for (int j = con.StartRow; j < con.StartRow + con.Height; j++)
								{
									for (int k = con.StartColumn ; k < con.StartColumn + con.Width ; k++)
									{
										bufferCell[j, k].CellValue =" ";
										bufferCell[j, k].CellColour = util.getByteColor("clear", 0);
									}
								}
						}
						else
						{
							for (int i = con.StartRow ; i < con.StartRow + con.Height; i += 1)
							{

								bufferCell[i, con.StartColumn].CellValue =" ";
								bufferCell[i, con.StartColumn].CellColour = util.getByteColor("clear", 0);

								bufferCell[i, con.StartColumn + con.Width -1].CellValue =" ";
								bufferCell[i, con.StartColumn + con.Width -1].CellColour = util.getByteColor("clear", 0);
							}
					
					
							for (int i = con.StartColumn + 1 ; i < con.StartColumn + con.Width - 1; i += 1)
							{
						
								bufferCell[con.StartRow, i].CellValue =" ";
								bufferCell[con.StartRow, i].CellColour = util.getByteColor("clear", 0);

								bufferCell[con.StartRow + con.Height -1, i].CellValue =" ";
								bufferCell[con.StartRow + con.Height -1, i].CellColour = util.getByteColor("clear", 0);
							}
							
					

						}
					this.dgGrid.Refresh();
				}
			

		

				// call at new PF selection
				public void ClearSheet()
				{
					// Blanks every sheet cell and unmarks the window. It then resets offsets and
					// selection to the top-left and brings the first cell into view through
					// SelectFirstCell.
					for (int i = 0; i < NumRows ; i ++) // width, for col
					{
						for (int j = 0; j < NumColumns ; j++)
						{
							bufferCell[i, j].CellValue =" ";
							bufferCell[i, j].CellColour = util.getByteColor("clear", 0);
						}
					}

				
					// unhighlight the cell
					for (int i = RowIndex; i < RowIndex + dgGrid.Rows.Count; i++)
					{
						for (int j = ColumnIndex; j < ColumnIndex + dgGrid.Columns.Count; j++)
						{
							dgGrid.Rows[i - RowIndex].Cells[j - ColumnIndex].Selected=false;
						}
					}

					// The offsets are reset directly here; SelectFirstCell then moves both bars to
					// 0 through MoveView, whose ValueChanged handlers set them again from the
					// bars.
					RowIndex = 0;
					ColumnIndex = 0;
					selectedColumn =0;
					selectedRow = 0;
					selectedHeight =1;
					selectedWidth = 1;
					this.SetSelectedCells();

					this.SelectFirstCell();
				}

				public void SelectFirstCell()
				{
					// Makes window cell (0, 0) the selected and current cell, then scrolls both
					// the window and the grid to the sheet's top-left.
					dgGrid.Rows[0].Cells[0].Selected = true;
					dgGrid.CurrentCell = dgGrid.Rows[0].Cells[0];
					this.MoveView(0, 0);
									dgGrid.Refresh();
				}

				// call by selection change PF
				public void ClearFrame(PFrame fr)
				{

					// Blanks the whole frame rectangle, border included, with single spaces and
					// the clear colour, then repaints.
					for (int i = fr.StartRow ; i < fr.StartRow +  fr.Height; i ++) // width, for col
					{
						for (int j = fr.StartColumn; j < fr.StartColumn + fr.Width ; j++)
						{
							bufferCell[i, j].CellValue =" ";
							bufferCell[i, j].CellColour = util.getByteColor("clear", 0);
						}
					}

					this.dgGrid.Refresh();
				}

				/// <summary>
				/// Selects a plain rectangle of height rows and width columns from (startRow,
				/// startCol), signed as in the selection fields, and scrolls it into view.
				/// </summary>
				public void HighLightCell(int startRow, int startCol, int height, int width)
				{
					SequenceMode = false;
					selectedRow = startRow;
					selectedColumn = startCol ;
					selectedWidth =width;
					selectedHeight = height;
					SetSelectedCells();
					this.MoveView(startRow, startCol);
				}

				/// <summary>
				/// Switches to sequence mode, where the selection follows a sequence's path inside
				/// a frame given by its origin, the start and end cells relative to it, and its
				/// width. The view scrolls to the frame's origin.
				/// </summary>
				public void HighLightCell(int frameRow, int frameColumn, int startRow, int startCol, int endRow, int endCol, int width, int length)
				{
					SequenceMode = true;
					sequenceFrameRow = frameRow;
					sequenceFrameColumn = frameColumn;
					sequenceStartRow =startRow;
					sequenceStartCol = startCol;
					sequenceEndRow = endRow;
					sequenceEndCol = endCol;
					sequenceWidth = width;
					sequenceLength = length;

					SetSelectedCells();
					this.MoveView(frameRow, frameColumn);
				}
				/// <summary>
				/// Scrolls so sheet cell (rowIdx, colIdx) is at the window's top-left when
				/// possible. An index at or past Maximum goes to the highest reachable value, so
				/// with Maximum 67 column 70 gives 58. Smaller indexes are set as they are and the
				/// ValueChanged handler caps the offset, so column 63 also ends at offset 58; the
				/// grid's own scroll then resets to its first column or row.
				/// </summary>
				private void MoveView(int rowIdx, int colIdx)
				{
					if (colIdx >= hScroll.Maximum)
					{
						hScroll.Value = hScroll.Maximum -hScroll.LargeChange +1;
					}
					else
					{
						hScroll.Value = colIdx;
						dgGrid.FirstDisplayedScrollingColumnIndex =0;
					}
					
					
					if (rowIdx >= vScroll.Maximum)
					{
						vScroll.Value = vScroll.Maximum -vScroll.LargeChange +1;
					}
					else
					{
						vScroll.Value = rowIdx;
						dgGrid.FirstDisplayedScrollingRowIndex=0;
					}
				}

				/// <summary>
				/// Marks exactly the window cells that belong to the current selection and unmarks
				/// all others, mapping each window cell to the sheet through RowIndex and
				/// ColumnIndex.
				/// </summary>
				private void SetSelectedCells()
				{
					if (!SequenceMode)
					{
						int startCol, endCol;
						// Signed extents become inclusive ranges: column 7 with width -3 gives
						// columns 5 to 7, and with width 3 gives 7 to 9.
						if (selectedWidth < 0)
						{
							startCol = selectedColumn + selectedWidth  + 1;
							endCol = selectedColumn;
						}
						else
						{
							startCol = selectedColumn ;
							endCol = selectedColumn  + selectedWidth -1;
						}



						int startRow, endRow;
						if (selectedHeight < 0)
						{
							startRow = selectedRow  + selectedHeight+1;
							endRow = selectedRow ;
						}
						else
						{
							startRow = selectedRow ;
							endRow = selectedRow + selectedHeight -1;
						}

				for (int i = RowIndex; i < RowIndex + dgGrid.Rows.Count; i++)
				{
					for (int j = ColumnIndex; j < ColumnIndex + dgGrid.Columns.Count; j++)
					{
						if (i >= startRow && i <= endRow && j >= startCol && j <= endCol  )
							dgGrid.Rows[i - RowIndex].Cells[j - ColumnIndex].Selected =true;
						else
							dgGrid.Rows[i - RowIndex].Cells[j - ColumnIndex].Selected =false;
					}

				}
					}
					else
					{
						// In sequence mode each sequence row spans two sheet rows, and all
						// positions are relative to the frame origin. A path on one band covers
						// startCol to endCol. Otherwise the first band runs from startCol to the
						// column before the frame's last, the rows between cover the frame's inner
						// columns, and the last band runs from the column after the frame's first
						// to endCol.
						for (int i = RowIndex; i < RowIndex + dgGrid.Rows.Count; i++)
						{
							for (int j = ColumnIndex; j < ColumnIndex + dgGrid.Columns.Count; j++)
							{
								if (sequenceStartRow == sequenceEndRow)
								{
									if (i >= sequenceFrameRow+ sequenceStartRow   && i <= sequenceFrameRow + sequenceStartRow+1 && j >= sequenceFrameColumn+sequenceStartCol && j <= sequenceFrameColumn + sequenceEndCol)
										dgGrid.Rows[i - RowIndex].Cells[j - ColumnIndex].Selected =true;
									else
										dgGrid.Rows[i - RowIndex].Cells[j - ColumnIndex].Selected =false;
								}
								else
								if (i >= sequenceFrameRow+ sequenceStartRow   && i <= sequenceFrameRow + sequenceStartRow+1 && j >= sequenceFrameColumn+sequenceStartCol && j < sequenceFrameColumn + sequenceWidth-1)
									dgGrid.Rows[i - RowIndex].Cells[j - ColumnIndex].Selected =true;
								else
									if (i > sequenceFrameRow + sequenceStartRow+1 && i < sequenceFrameRow + sequenceEndRow && j > sequenceFrameColumn  && j < sequenceFrameColumn + sequenceWidth-1)
										dgGrid.Rows[i - RowIndex].Cells[j - ColumnIndex].Selected =true;
									else
										if (i >=  sequenceFrameRow + sequenceEndRow && i <= sequenceFrameRow + sequenceEndRow+1 && j > sequenceFrameColumn   && j <= sequenceFrameColumn + sequenceEndCol)
											dgGrid.Rows[i - RowIndex].Cells[j - ColumnIndex].Selected =true;
									else
											dgGrid.Rows[i - RowIndex].Cells[j - ColumnIndex].Selected =false;
							}
						}
					}
				}

				/// <summary>
				/// Returns the selection anchor in 0-based sheet coordinates, which can differ from
				/// the grid's current cell during a Shift or drag selection.
				/// </summary>
				public Cell GetCurrentCell()
				{
					Cell returnCell = new Cell();
					
					returnCell.numCol = this.selectedColumn;
					returnCell.numRow = this.selectedRow;
					return returnCell;
				}

		/// <summary>
		/// Changes the sheet size and rebuilds the window at up to 42 rows by 20 columns, fewer for
		/// a smaller sheet, and resets offsets and selection to the top-left. bufferCell is not
		/// resized here, and dgGrid_CellValueNeeded indexes it up to NumRows - 1 and NumColumns -
		/// 1, so the array given to SetData needs at least that size.
		/// </summary>
		public void SetSize(int  width, int height)
		{
			this.NumColumns = width;
			this.NumRows = height;
			
			RowIndex = 0;
			ColumnIndex =0;

			selectedRow = 0;
			selectedColumn = 0;
			selectedHeight = 1;
			selectedWidth = 1;

			int rowCount = this.NumRows;
			if (rowCount > ROWS)
				rowCount =ROWS;

			int colCount = this.NumColumns;
			if (colCount > COLUMNS)
				colCount = COLUMNS;

			this.initializeGrid(rowCount,colCount);
		}

		/// <summary>
		/// Keeps a reference to the caller's array, not a copy, so writes from either side appear
		/// in the grid on its next repaint.
		/// </summary>
		public void SetData(BufferGeneralGrid[,] data)
		{
			bufferCell =data;
		}

		/// <summary>
		/// Row count of the full-size window. Being static, it is set before the constructor uses
		/// it.
		/// </summary>
		private static int ROWS=42;


		/// <summary>
		/// Raised by a left click on a cell inside the sheet, with the clicked 0-based sheet row
		/// and column.
		/// </summary>
		public event CellSelectedEventHandler SelectedCellEvent;

		protected void OnSelectSpotEvent(SpotEventArgs e) 
		{ 
			// Check if there are any Listeners
			// interested in this event
			if(SelectedCellEvent != null) 
			{ 
				SelectedCellEvent(this, e); 
			}
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposing the container also disposes timer1, which was created inside it.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.hScroll = new System.Windows.Forms.HScrollBar();
			this.vScroll = new System.Windows.Forms.VScrollBar();
			this.button1 = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.dgGrid = new System.Windows.Forms.DataGridView();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// hScroll
			// 
			this.hScroll.Location = new System.Drawing.Point(0, 392);
			this.hScroll.Name = "hScroll";
			this.hScroll.Size = new System.Drawing.Size(659, 17);
			this.hScroll.TabIndex = 0;
			this.hScroll.ValueChanged += new System.EventHandler(this.hScroll_ValueChanged);
			// 
			// vScroll
			// 
			this.vScroll.Location = new System.Drawing.Point(659, 0);
			this.vScroll.Name = "vScroll";
			this.vScroll.Size = new System.Drawing.Size(17, 392);
			this.vScroll.TabIndex = 1;
			this.vScroll.ValueChanged += new System.EventHandler(this.vScroll_ValueChanged);
			// 
			// button1
			// 
			this.button1.Enabled = false;
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button1.Location = new System.Drawing.Point(659, 392);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(17, 17);
			this.button1.TabIndex = 2;
			this.button1.UseVisualStyleBackColor = true;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.dgGrid);
			this.panel1.Location = new System.Drawing.Point(1, 1);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(658, 391);
			this.panel1.TabIndex = 3;
			// 
			// dgGrid
			// 
			this.dgGrid.AllowUserToAddRows = false;
			this.dgGrid.AllowUserToDeleteRows = false;
			this.dgGrid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
			this.dgGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgGrid.Location = new System.Drawing.Point(0, 0);
			this.dgGrid.Name = "dgGrid";
			this.dgGrid.ReadOnly = true;
			this.dgGrid.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.dgGrid.Size = new System.Drawing.Size(658, 391);
			this.dgGrid.TabIndex = 0;
			this.dgGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgGrid_MouseDown);
			this.dgGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgGrid_KeyDown);
			this.dgGrid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dgGrid_MouseMove);
			this.dgGrid.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgGrid_CellValueNeeded);
			this.dgGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgGrid_MouseUp);
			this.dgGrid.Resize += new System.EventHandler(this.dgGrid_Resize);
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// ucGeneralGrid
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.vScroll);
			this.Controls.Add(this.hScroll);
			this.Name = "ucGeneralGrid";
			this.Size = new System.Drawing.Size(676, 409);
			this.Load += new System.EventHandler(this.ucGeneralGrid_Load);
			this.Resize += new System.EventHandler(this.ucGeneralGrid_Resize);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgGrid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
