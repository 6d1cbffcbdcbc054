/*
 * Shows a large two-dimensional buffer of cells through a DataGridView window of up to 42 rows by
 * 20 columns, run in virtual mode so each visible cell is read from bufferCell at the window
 * offset (RowIndex, ColumnIndex) plus its grid position. The outer scroll bars, the arrow keys and
 * a timer-driven mouse drag all move that offset. Each scroll bar value change re-derives the
 * offset and renumbers the row and column headers to show buffer positions. Selection is kept in
 * buffer coordinates as an anchor plus signed extents, and SetSelectedCells paints it onto
 * whichever cells the window shows, or paints a stored sequence shape when sequence mode is on.
 * bufferCell must be set, for example with SetData, before the grid asks for cell values.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ValnoNo
{
	/// <summary>
	/// Summary description for ucGridView.
	/// </summary>
	public class ucGridView : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Buffer row shown in grid row 0; each buffer lookup adds this to the grid row index, and
		/// the scroll bar handlers clamp it between 0 and NumRows minus the grid's row count.
		/// </summary>
		private int RowIndex;
		/// <summary>
		/// Buffer column shown in grid column 0, clamped the same way against NumColumns.
		/// </summary>
		private int ColumnIndex;
		/// <summary>
		/// Cell data indexed [row, column] in buffer coordinates. Lookups outside the window test
		/// in dgGrid_CellValueNeeded index it directly, so it must cover NumRows by NumColumns.
		/// </summary>
		public BufferGeneralGrid[,] bufferCell;
		/// <summary>
		/// Chooses which character of a CellValue is shown, counted from the end: 0 is the last
		/// character (see getCellData).
		/// </summary>
		public int LayerNumber;
		/// <summary>
		/// Selection anchor in zero-based buffer coordinates.
		/// </summary>
		private int selectedRow;
		private int selectedColumn;
		/// <summary>
		/// Signed extents measured from the anchor, never left at 0: n &gt; 0 covers anchor to
		/// anchor + n - 1, n &lt; 0 covers anchor + n + 1 to anchor, so 1 and -1 both mean the
		/// anchor alone.
		/// </summary>
		private int selectedHeight;
		private int selectedWidth;
		/// <summary>
		/// Buffer cell under the left-button press, kept unclamped so that a press on a header
		/// gives the offset minus one; drag extents are measured from it.
		/// </summary>
		private int mouseRowIndex;
		private int mouseColumnIndex;
		private int mouseLeftDownX;
		private int mouseLeftDownY;
		/// <summary>
		/// Latest pointer position during a left drag, read by timer1_Tick to pick which edge to
		/// auto-scroll toward.
		/// </summary>
		private int mouseX;
		private int mouseY;
		private bool mouseLeftDown;
		public int NumRows;
		public int NumColumns;
		/// <summary>
		/// When true, SetSelectedCells draws the stored sequence shape and ignores the anchor and
		/// extents.
		/// </summary>
		private bool SequenceMode;
		private int sequenceFrameRow;
		private int sequenceFrameColumn;
		private int sequenceStartRow;
		private int sequenceStartCol;
		private int sequenceEndRow;
		private int sequenceEndCol;
		private int sequenceWidth;
		private int sequenceLength;
		/// <summary>
		/// Size of the grid window built by the constructor and the cap SetSize applies; the key
		/// and timer edge tests compare against these rather than the grid's current counts.
		/// </summary>
		private int COLUMNS=20;
		private static int ROWS = 42;
		private utilities util;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.HScrollBar hScroll;
		private System.Windows.Forms.VScrollBar vScroll;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.DataGridView dgGrid;
		private System.Windows.Forms.Timer timer1;

		public ucGridView(int width, int height)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			util = new utilities();
			NumRows = height;
			NumColumns = width;

			RowIndex = 0;
			ColumnIndex = 0;
			selectedRow = 0;
			selectedColumn = 0;
			selectedHeight = 1;
			selectedWidth = 1;

			SequenceMode = false;

			// Builds the window at ROWS by COLUMNS whatever width and height are; when the buffer
			// is smaller, the bounds test in dgGrid_CellValueNeeded leaves the extra cells blank.
			initializeGrid(ROWS, COLUMNS);
		}

		private void ucGridView_Load(object sender, System.EventArgs e)
		{
			vScroll.Minimum = 0;
			hScroll.Minimum = 0;
			// Sets the drag auto-scroll rate: timer1_Tick steps at most one row and one column
			// every 200 ms while the pointer sits in an edge strip.
			timer1.Interval = 200;
		}

		/// <summary>
		/// Rebuilds the columns and rows from scratch and numbers the headers 1-based from the
		/// buffer's start. The 17-pixel row height is the figure the resize and scroll code divide
		/// the panel height by.
		/// </summary>
		private void initializeGrid(int numRow, int numCol)
		{
			this.dgGrid.SelectionMode = DataGridViewSelectionMode.CellSelect ;
			
			DataGridViewColumn[] cols = new DataGridViewColumn[numCol];
			for (int i = 0; i< cols.Length; i++)
			{
				DataGridViewColumn dvtc = new DataGridViewTextBoxColumn();
				dvtc.FillWeight = 1f;
				dvtc.Name = (i+1).ToString();
				dvtc.Width = 64;
				dvtc.SortMode = DataGridViewColumnSortMode.NotSortable;
				cols[i] = dvtc;
			}
			// Clearing before adding replaces any earlier window, because SetSize calls this again
			// with new counts.
			dgGrid.Columns.Clear();
			dgGrid.Columns.AddRange(cols);

			dgGrid.Rows.Clear();
			dgGrid.RowHeadersWidth = 70;
            dgGrid.RowCount = numRow;
            for (int j = 0; j < dgGrid.Rows.Count; j++)
            {
                dgGrid.Rows[j].Height = 17;
                dgGrid.Rows[j].HeaderCell.Value = (j + 1).ToString(); 
            }

			CustomizeGrid();
		}
		
		private void CustomizeGrid()
		{
            // Virtual mode makes the grid ask dgGrid_CellValueNeeded for each shown cell. No
            // values are stored in the grid, so a scroll needs only new offsets and a Refresh.
            dgGrid.VirtualMode = true;
            dgGrid.AllowUserToAddRows = false;
			dgGrid.AllowUserToDeleteRows = false;
			dgGrid.AllowUserToOrderColumns = false;
            dgGrid.ColumnHeadersHeight = 17;
			dgGrid.RowHeadersWidth = 70;
            // 7.5 pt: Mono draws no cell text whose line does not fit the 17-pixel row whole.
            dgGrid.DefaultCellStyle.Font = new Font(dgGrid.Font.FontFamily, 7.5f);
            dgGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			dgGrid.ShowEditingIcon = false;
			dgGrid.ShowCellToolTips = false;
		}

		private void ucGridView_Resize(object sender, System.EventArgs e)
		{
            // Puts the vertical bar along the right edge, the horizontal bar along the bottom, the
            // disabled button in the corner between them, and gives the grid's panel the rest.
            button1.Location = new Point(this.ClientSize.Width - vScroll.Width, this.ClientSize.Height - hScroll.Height);
			vScroll.Location = new Point(this.ClientSize.Width - vScroll.Width, 0);
			vScroll.Height = this.ClientSize.Height - button1.Height;
            hScroll.Location = new Point(0, this.ClientSize.Height - hScroll.Height);
			hScroll.Width = this.ClientSize.Width - button1.Width;

			//resize panel1 and Grid accordingly
			panel1.Location = new Point(0, 0);
			panel1.Width = this.ClientSize.Width - vScroll.Width;
			panel1.Height = this.ClientSize.Height - hScroll.Height;

			//Changed Max value along with Grid
            int ScrollableRowsVisible = panel1.Height / 17;
            // A scroll bar lets the user reach only Maximum - LargeChange + 1, and LargeChange
            // keeps its default of 10, so adding 9 makes the reachable top equal NumRows minus the
            // grid rows. Example: 100 buffer rows and 42 grid rows give Maximum 67 and a reachable
            // value of 58, whose window ends at buffer row 100.
            vScroll.Maximum = NumRows + 9 - dgGrid.Rows.Count;
            int ScrollableColumnsVisible = panel1.Width / 70;
            hScroll.Maximum = NumColumns + 9 - dgGrid.Columns.Count;

			//Process minus scroll values
			if (vScroll.Maximum < 0)
			{
				vScroll.Maximum = 0;
			}
			if (hScroll.Maximum < 0)
			{
				hScroll.Maximum = 0;
			}

			//Resize scroll bar range
			if (vScroll.Value + ScrollableRowsVisible > NumRows)
			{
                // Each branch keeps Value within 0 to Maximum. The second branch runs only when
                // NumRows minus the whole 17-pixel rows visible is at most Maximum, and its guard
                // keeps that value non-negative; otherwise Maximum itself is used.
                if (vScroll.Maximum < NumRows - ScrollableRowsVisible)
				{
					vScroll.Value = vScroll.Maximum;
				}
                else if (NumRows >= ScrollableRowsVisible)
				{
                    vScroll.Value = NumRows - ScrollableRowsVisible;
				}
				else
				{
					vScroll.Value = vScroll.Maximum;
				}
			}
			if (hScroll.Value + ScrollableColumnsVisible > NumColumns)
			{
                if (hScroll.Maximum < NumColumns - ScrollableColumnsVisible)
				{
					hScroll.Value = hScroll.Maximum;
				}
                else if (NumColumns >= ScrollableColumnsVisible)
				{
                    hScroll.Value = NumColumns - ScrollableColumnsVisible;
				}
				else
				{
					hScroll.Value = hScroll.Maximum;
				}
			}
		}

		/// <summary>
		/// Turns the bar value into the buffer row shown at the grid's top, clamped so the window
		/// never runs past the last buffer row. Then it renumbers the row headers and reapplies the
		/// selection to the rows now shown.
		/// </summary>
		private void vScroll_ValueChanged(object sender, System.EventArgs e)
		{
			if (vScroll.Value < 0)
			{
				vScroll.Minimum = 0;
				vScroll.Maximum = 0;
				vScroll.Value = 0;
			}
			int newValue = vScroll.Value;

			// Example: 100 buffer rows, 42 grid rows and value 60 give 60 + 42 >= 100, so the
			// offset becomes 58 and the headers read 59 to 100.
			if (newValue + dgGrid.Rows.Count >= NumRows)
			{
				int rows = panel1.Height / 17;
				newValue = NumRows - dgGrid.Rows.Count;
				if (newValue < 0)
				{
					newValue = 0;
				}
			}

			RowIndex = newValue;

			if(RowIndex+dgGrid.Rows.Count >= NumRows)
			{
				RowIndex = NumRows - dgGrid.Rows.Count;
			}
			if(RowIndex<0)
			{
				RowIndex = 0;
			}

			for(int i=0; i< dgGrid.Rows.Count;i++)
			{
				DataGridViewRow dvrRow = dgGrid.Rows[i];
				int scrollValue = newValue + i + 1;
                dvrRow.HeaderCell.Value = scrollValue.ToString();
			}

			// The grid is taller than the panel, so the grid's own scroll position is set as well
			// as the offset: back to its top at value 0, and near the end of the reachable range
			// far enough down that its last rows show.
			if (vScroll.Value == 0)
			{
				dgGrid.FirstDisplayedScrollingRowIndex = 0;
			}
            if (vScroll.Value >= (vScroll.Maximum - 9))
            {
                // Example: a 391-pixel panel fits 23 rows, so with 42 grid rows the first
                // displayed row becomes 42 - 23 + 2 = 21. Only a panel fitting more than 44 rows
                // gives a negative difference and row 0.
                int rows = panel1.Height / 17;
                int difference = dgGrid.Rows.Count - rows + 2;
                if (difference < 0)
                {
                    dgGrid.FirstDisplayedScrollingRowIndex = 0;
                }
                else
                {
                    dgGrid.FirstDisplayedScrollingRowIndex = dgGrid.Rows.Count - rows + 2;
                }
            }

			SetSelectedCells();
			dgGrid.Refresh();
		}

		/// <summary>
		/// Follows the same steps as vScroll_ValueChanged for columns. Near the end, the grid's
		/// first displayed column is its column count minus the whole 70-pixel columns the panel
		/// fits, with no +2.
		/// </summary>
		private void hScroll_ValueChanged(object sender, System.EventArgs e)
		{
			if (hScroll.Value < 0)
			{
				hScroll.Minimum = 0;
				hScroll.Maximum = 0;
				hScroll.Value = 0;
			}
			int newValue = hScroll.Value;

			if (newValue + dgGrid.Columns.Count >= NumColumns)
			{
				newValue = NumColumns- dgGrid.Columns.Count;
				if (newValue < 0)
				{
					newValue = 0;
				}
			}

			ColumnIndex = newValue;

			if(ColumnIndex+dgGrid.Columns.Count >= NumColumns)
			{
				ColumnIndex = NumColumns - dgGrid.Columns.Count;
			}
			if(ColumnIndex<0)
			{
				ColumnIndex = 0;
			}

			for(int i=0; i<dgGrid.Columns.Count;i++)
			{
				DataGridViewColumn dgcColumn = dgGrid.Columns[i];
				int scrollValue = newValue + i + 1;
                dgcColumn.HeaderText = scrollValue.ToString();
			}

			if (hScroll.Value == 0)
			{
				dgGrid.FirstDisplayedScrollingColumnIndex = 0;
			}
            if (hScroll.Value >= (hScroll.Maximum - 9))
            {
                int columns = panel1.Width / 70;
                int difference = dgGrid.Columns.Count - columns;
                if (difference < 0)
                {
                    dgGrid.FirstDisplayedScrollingColumnIndex = 0;
                }
                else
                {
                    dgGrid.FirstDisplayedScrollingColumnIndex = dgGrid.Columns.Count - columns;
                }
            }

			SetSelectedCells();
			dgGrid.Refresh();
		}

		private void dgGrid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			// e.RowIndex and e.ColumnIndex are grid positions, and adding the offsets gives the
			// buffer cell. Cells past the buffer's edge get no value and stay blank.
			if( ((e.RowIndex+RowIndex)<NumRows) && ((e.ColumnIndex+ColumnIndex)<NumColumns) )
			{
				byte clr =bufferCell[e.RowIndex+RowIndex, e.ColumnIndex+ColumnIndex].CellColour;
				// The foreground colour is written into the cell's own style each time the value
				// is requested, from the buffer's colour byte through util.getColor.
				dgGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.ForeColor = util.getColor(clr);
			
				char dat = getCellData(e.RowIndex+RowIndex, e.ColumnIndex+ColumnIndex);

				e.Value = dat.ToString();

				// Reapplies the stored selection during value requests, so the selection shown
				// follows selectedRow and its extents whenever cells are redrawn.
				SetSelectedCells();
			}
		}

		/// <summary>
		/// When the grid changes size, recomputes both offsets from the current bar values with the
		/// same clamping as the scroll handlers. The headers are numbered from the raw bar values,
		/// while the offsets use the clamped ones.
		/// </summary>
		private void dgGrid_Resize(object sender, System.EventArgs e)
		{
			if (vScroll.Value < 0)
			{
				vScroll.Value = 0;
			}
			int newValue = vScroll.Value;
			RowIndex = newValue;
			if(RowIndex+dgGrid.Rows.Count >= NumRows)
			{
				RowIndex = NumRows - dgGrid.Rows.Count;
			}
			if(RowIndex<0)
			{
				RowIndex = 0;
			}
			for(int i=0; i<dgGrid.Rows.Count;i++)
			{
				DataGridViewRow dvrRow = dgGrid.Rows[i];
				int scrollValue = newValue + i + 1;
                dvrRow.HeaderCell.Value = scrollValue.ToString();
			}

			if (hScroll.Value < 0)
			{
				hScroll.Value = 0;
			}
			int newHorizValue = hScroll.Value;
			ColumnIndex = newHorizValue;
			if(ColumnIndex+dgGrid.Columns.Count >= NumColumns)
			{
				ColumnIndex = NumColumns - dgGrid.Columns.Count;
			}
			if(ColumnIndex<0)
			{
				ColumnIndex = 0;
			}
			for(int i=0; i<dgGrid.Columns.Count;i++)
			{
				DataGridViewColumn dgcColumn = dgGrid.Columns[i];
				int scrollValue = newHorizValue + i + 1;
                dgcColumn.HeaderText = scrollValue.ToString();
			}

			SetSelectedCells();
			dgGrid.Refresh();
		}

		/// <summary>
		/// DataGridView raises KeyDown before it applies its own arrow move, so CurrentCell here is
		/// still the cell the key was pressed on. The Ctrl block does not return, so Ctrl with an
		/// arrow also runs the arrow code below, and Ctrl+Home or Ctrl+End also runs the Home or
		/// End block at the end.
		/// </summary>
		private void dgGrid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if ((ModifierKeys & Keys.Control) != 0)
			{
				if (e.KeyCode == Keys.Home)	//Ctrl+Home
				{
					selectedHeight = 1;
					selectedWidth = 1;
					selectedColumn = 0;
					selectedRow = 0;
					hScroll.Value = 0;
					vScroll.Value = 0;
					SetSelectedCells();
				 }
				if (e.KeyCode == Keys.End)	//Ctrl+End
				{
					selectedHeight = 1;
					selectedWidth = 1;
					selectedColumn = NumColumns-1;
					selectedRow = NumRows-1;
					// With the range set by ucGridView_Resize, Maximum - LargeChange + 1 is
					// NumColumns minus the grid columns, so the window ends at the last buffer
					// column and row.
					hScroll.Value = hScroll.Maximum - hScroll.LargeChange + 1;
					vScroll.Value = vScroll.Maximum - vScroll.LargeChange + 1;
					SetSelectedCells();
				}
				if (e.KeyCode == Keys.C)	//Ctrl+C
				{
					StringBuilder sbText = new StringBuilder();

					// Turns the signed extents into a top-left corner and a size. Example: anchor
					// row 5 with height -3 copies rows 3 to 5; anchor column 2 with width 2 copies
					// columns 2 and 3.
					int copyRowStart = selectedHeight < 0 ? selectedRow + selectedHeight + 1 : selectedRow;
					int copyColumnStart = selectedWidth < 0 ? selectedColumn + selectedWidth + 1 : selectedColumn;
					int copyHeight = Math.Abs(selectedHeight);
					int copyWidth = Math.Abs(selectedWidth);

					// Each cell, the last in a row included, is followed by a tab, and each row by
					// CRLF. Characters come through getCellData, so the copy shows the current
					// layer.
					for (int i=copyRowStart; i<copyRowStart+copyHeight; i++)
					{
						for (int j=copyColumnStart; j<copyColumnStart+copyWidth; j++)
						{
							sbText.Append(getCellData(i, j));
							sbText.Append("\t");
						}
						sbText.Append("\r\n");
					}
					
					string text = sbText.ToString();
					Clipboard.Clear();
					Clipboard.SetText(text);
				}
			}

			if ((ModifierKeys & Keys.Shift) != 0)	//shift is pressed
			{
				if (e.KeyCode == Keys.Right)	//Right arrow
				{
					// If the selection extends right but its right edge is not the current cell's
					// buffer column, the width is first reset so the edge sits on that cell. It
					// then grows by one while a column remains. Example: anchor 3 with width 1
					// becomes width 2, covering columns 3 and 4.
					int tempSelectedWidth = selectedWidth + selectedColumn;
					if ( (selectedWidth>0) && (selectedColumn + selectedWidth - 1 != ColumnIndex + dgGrid.CurrentCell.ColumnIndex) )
					{
						tempSelectedWidth = ColumnIndex + dgGrid.CurrentCell.ColumnIndex+1;
						selectedWidth = tempSelectedWidth - selectedColumn;
					}

					if (selectedColumn + selectedWidth < NumColumns)
					{
						selectedWidth ++;
					}

					// Width 0 would select nothing, so stepping right from -1 jumps to 2: the
					// anchor and the column to its right.
					if (selectedWidth==0)
					{
						selectedWidth = 2;
					}

					SetSelectedCells();
					// At the window's last column the window shifts right by one if the buffer has
					// another column. The headers are renumbered, then the bar step lets
					// hScroll_ValueChanged set ColumnIndex and the headers from the bar. Example:
					// 30 buffer columns with headers 10 to 29 give 10 + 20 <= 30, so the headers
					// become 11 to 30.
					if(dgGrid.CurrentCell.ColumnIndex==COLUMNS-1)
					{
						int currColumn = int.Parse(dgGrid.Columns[0].HeaderText);
                        if (currColumn + COLUMNS <= NumColumns)
						{
                            ColumnIndex = currColumn;
							for(int i=0; i<dgGrid.Columns.Count;i++)
							{
								DataGridViewColumn dgcColumn = dgGrid.Columns[i];
								int currIndex = currColumn+i+1;
								dgcColumn.HeaderText = (currIndex).ToString();
							}

							hScroll.Value = hScroll.Value + 1;
							dgGrid.Refresh();
						}
						else
						{
							// No column is left, so the reachable top is pinned to the current
							// value: Maximum - 9 now equals Value.
							hScroll.Maximum = hScroll.Value + 9;
						}
					}
					
				}

				if (e.KeyCode == Keys.Left)	//Left arrow
				{
					// Mirror of Shift+Right: a leftward edge is resynced to the current cell, then
					// the selection extends one column left while selectedColumn + selectedWidth
					// is not negative. Example: anchor 4 with width 1 steps to 0 and becomes -2,
					// covering columns 3 and 4.
					int tempSelectedWidth = selectedWidth + selectedColumn;
					if ( (selectedWidth<0) && (selectedColumn + selectedWidth + 1 != ColumnIndex + dgGrid.CurrentCell.ColumnIndex) )
					{
						tempSelectedWidth = ColumnIndex + dgGrid.CurrentCell.ColumnIndex - 1;
						selectedWidth = tempSelectedWidth - selectedColumn;
					}

					if (selectedColumn + selectedWidth >= 0)
					{
						selectedWidth --;
					}
					if (selectedWidth==0)
					{
						selectedWidth = -2;
					}
						SetSelectedCells();

					// At grid column 0 the window shifts left by one when its first header is
					// above 1. The headers drop by one, and the bar step makes
					// hScroll_ValueChanged set the final offset.
					if(dgGrid.CurrentCell.ColumnIndex==0)
					{
						int currColumn = int.Parse(dgGrid.Columns[0].HeaderText);
						if (currColumn > 1)
						{
							ColumnIndex = currColumn ;
							for(int i=0; i<dgGrid.Columns.Count;i++)
							{
								DataGridViewColumn dgcColumn = dgGrid.Columns[i];
								int currIndex = currColumn - 1 + i;
								dgcColumn.HeaderText = (currIndex).ToString();
							}

							hScroll.Value = hScroll.Value - 1;
							dgGrid.Refresh();
						}
					}
				}

				if (e.KeyCode == Keys.Up)	//Up arrow
				{
					// Same rules for rows: an upward edge is resynced to the current cell, the
					// selection extends one row up, and 0 becomes -2.
					int tempSelectedHeight = selectedRow;
					if ( (selectedHeight<0) && (selectedRow + selectedHeight + 1 != RowIndex + dgGrid.CurrentCell.RowIndex) )
					{
						tempSelectedHeight = RowIndex + dgGrid.CurrentCell.RowIndex - 1;
						selectedHeight = tempSelectedHeight - selectedRow;
					}

					if (selectedRow + selectedHeight >= 0)
					{
						selectedHeight --;
					}
					if (selectedHeight==0)
					{
						selectedHeight = -2;
					}
					SetSelectedCells();
					if(dgGrid.CurrentCell.RowIndex==0)
					{
						int currRow = int.Parse(dgGrid.Rows[0].HeaderCell.Value.ToString());
						if (currRow > 1)
						{
							RowIndex = currRow;
							for(int i=0; i<dgGrid.Rows.Count;i++)
							{
								DataGridViewRow dgrRow = dgGrid.Rows[i];
								int currIndex = currRow - 1 + i;
								dgrRow.HeaderCell.Value = currIndex.ToString();
							}

							vScroll.Value = vScroll.Value - 1;
							dgGrid.Refresh();
						}
					}
				}

				if (e.KeyCode == Keys.Down)	//Down arrow
				{
					// Downward counterpart. At grid row ROWS - 1 the window shifts down a row when
					// currRow + ROWS fits in the buffer; otherwise the bar's reachable top is
					// pinned to its value.
					int tempSelectedHeight = selectedHeight + selectedRow;
					if ( (selectedHeight>0) && (selectedRow + selectedHeight - 1 != RowIndex + dgGrid.CurrentCell.RowIndex) )
					{
						tempSelectedHeight = RowIndex + dgGrid.CurrentCell.RowIndex + 1;
						selectedHeight = tempSelectedHeight - selectedRow;
					}

					if (selectedRow + selectedHeight < NumRows)
					{
						selectedHeight ++;
					}

					if (selectedHeight==0)
					{
						selectedHeight = 2;
					}

					SetSelectedCells();
					if(dgGrid.CurrentCell.RowIndex==ROWS-1)
					{
						int currRow = int.Parse(dgGrid.Rows[0].HeaderCell.Value.ToString());
						if (currRow + ROWS <= NumRows)
						{
							RowIndex = currRow;
							for(int i=0; i<dgGrid.Rows.Count;i++)
							{
								DataGridViewRow dgrRow = dgGrid.Rows[i];
								int currIndex = currRow + i + 1;
								dgrRow.HeaderCell.Value = currIndex.ToString();
							}

							vScroll.Value = vScroll.Value + 1;
							dgGrid.Refresh();
						}
						else
						{
							vScroll.Maximum = vScroll.Value + 9;
						}
					}
				}
			}

			else	//shift not pressed
			{
				if (e.KeyCode == Keys.Right)	//Right arrow
				{
					// Moves the anchor one column right, stopping at the last buffer column, and
					// shifts the window at the grid's last column as Shift+Right does.
					if (selectedColumn < NumColumns - 1)
					{
						selectedColumn ++;
					}
					if(dgGrid.CurrentCell.ColumnIndex==COLUMNS-1)
					{
						int currColumn = int.Parse(dgGrid.Columns[0].HeaderText);
						if (currColumn + COLUMNS <= NumColumns)
						{
							ColumnIndex = currColumn +1;
							for(int i=0; i<dgGrid.Columns.Count;i++)
							{
								DataGridViewColumn dgcColumn = dgGrid.Columns[i];
								int currIndex = currColumn+i+1;
								dgcColumn.HeaderText = (currIndex).ToString();
							}

							hScroll.Value = hScroll.Value + 1;
							dgGrid.Refresh();
						}
						else
						{
							hScroll.Maximum = hScroll.Value + 9;
						}
					}
					// A multi-cell selection collapses to the anchor. CurrentCell is placed
					// relative to the anchor so that the grid's own arrow step lands on it, which
					// is why the last case puts it one column left.
					if(Math.Abs(selectedWidth)>1 || Math.Abs(selectedHeight)>1)
					{
						selectedWidth = 1;
						selectedHeight = 1;
						// selectedColumn is zero-based and the header is one-based, so this holds
						// when the anchor is at or left of the window's first column; MoveView
						// then scrolls the window to it.
						if (selectedColumn < int.Parse(dgGrid.Columns[0].HeaderText))
						{
							MoveView(selectedRow, selectedColumn);
							dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex];
						}
						else if(selectedColumn < dgGrid.FirstDisplayedScrollingColumnIndex)
						{
                            if (hScroll.Value == 0)
                            {
                                hScroll.Value = selectedColumn - ColumnIndex;
                            }
							dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex];
						}
						else
						{
							dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex - 1];
						}

						if (selectedRow < int.Parse(dgGrid.Rows[0].HeaderCell.Value.ToString()))
						{
							MoveView(selectedRow, selectedColumn);
							dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex];
						}
						else if(selectedRow < dgGrid.FirstDisplayedScrollingRowIndex)
						{
                            if (vScroll.Value == 0)
                            {
                                vScroll.Value = selectedRow - RowIndex;
                            }
							dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex];
						}
					}
					
					SetSelectedCells();
				}

				if (e.KeyCode == Keys.Left)	//Left arrow
				{
					// Mirror of Right: the anchor moves left down to column 0, and at grid column
					// 0 the window shifts one column left.
					if (selectedColumn > 0)
					{
						selectedColumn --;
					}
					if(dgGrid.CurrentCell.ColumnIndex==0)
					{
						int currColumn = int.Parse(dgGrid.Columns[0].HeaderText);
						if (currColumn >1)
						{
							ColumnIndex = currColumn -2;
							for(int i=0; i<dgGrid.Columns.Count;i++)
							{
								DataGridViewColumn dgcColumn = dgGrid.Columns[i];
								int currIndex = currColumn - 1 + i;
								dgcColumn.HeaderText = (currIndex).ToString();
							}

							// Near the end of the reachable range the value is set to Maximum -
							// 11, below the Maximum - 9 test in hScroll_ValueChanged, so that
							// handler does not push the grid's own scroll to the right.
							if (hScroll.Value-1 >= (hScroll.Maximum - 9))
							{
								hScroll.Value = hScroll.Maximum - 10 - 1;
							}
							else
							{
								hScroll.Value = hScroll.Value - 1;
							}
							dgGrid.Refresh();
						}
					}

					if(Math.Abs(selectedWidth)>1 || Math.Abs(selectedHeight)>1)
					{
						selectedWidth = 1;
						selectedHeight = 1;
						if (selectedColumn < int.Parse(dgGrid.Columns[0].HeaderText))
						{
							MoveView(selectedRow, selectedColumn);
							dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex];
						}
						else if(selectedColumn < dgGrid.FirstDisplayedScrollingColumnIndex)
						{
                            if (hScroll.Value == 0)
                            {
                                hScroll.Value = selectedColumn - ColumnIndex;
                            }
							dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex];
						}
						else
						{
							// One column right of the anchor, so the grid's Left step lands on it.
							dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex +1];
						}

						if (selectedRow < int.Parse(dgGrid.Rows[0].HeaderCell.Value.ToString()))
						{
							MoveView(selectedRow, selectedColumn);
							dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex];
						}
						else if(selectedRow < dgGrid.FirstDisplayedScrollingRowIndex)
						{
                            if (vScroll.Value == 0)
                            {
                                vScroll.Value = selectedRow - RowIndex;
                            }
							dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex];
						}
					}
					SetSelectedCells();
				}

				if (e.KeyCode == Keys.Up)	//Up arrow
				{
					// Up mirrors Left for rows: the anchor stops at row 0, and the window shifts
					// up at grid row 0.
					if (selectedRow > 0)
					{
						selectedRow --;
					}
					if(dgGrid.CurrentCell.RowIndex==0)
					{
						int currRow = int.Parse(dgGrid.Rows[0].HeaderCell.Value.ToString());
						if (currRow >1)
						{
							RowIndex = currRow - 2;
							for(int i=0; i<dgGrid.Rows.Count;i++)
							{
								DataGridViewRow dgrRow = dgGrid.Rows[i];
								int currIndex = currRow - 1 + i;
								dgrRow.HeaderCell.Value = currIndex.ToString();
							}

							// Maximum - 10 lies below the Maximum - 9 test in
							// vScroll_ValueChanged, so the grid's own scroll is not pushed to its
							// bottom.
							if (vScroll.Value - 1 >= vScroll.Maximum - 9)
							{
								vScroll.Value = vScroll.Maximum - 10;
							}
							else
							{
								vScroll.Value = vScroll.Value - 1;
							}
							dgGrid.Refresh();
						}
					}

					if(Math.Abs(selectedWidth)>1 || Math.Abs(selectedHeight)>1)
					{
						selectedHeight = 1;
						selectedWidth = 1;
						if (selectedRow < int.Parse(dgGrid.Rows[0].HeaderCell.Value.ToString()))
						{
							MoveView(selectedRow, selectedColumn);
							dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex];
						}
						else if(selectedRow < dgGrid.FirstDisplayedScrollingRowIndex)
						{
                            if (vScroll.Value == 0)
                            {
                                vScroll.Value = selectedRow - RowIndex;
                            }
							dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex];
						}
						if (selectedColumn < int.Parse(dgGrid.Columns[0].HeaderText))
						{
							MoveView(selectedRow, selectedColumn);
							dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex];
						}
						else if(selectedColumn < dgGrid.FirstDisplayedScrollingColumnIndex)
						{
                            if (hScroll.Value == 0)
                            {
                                hScroll.Value = selectedColumn - ColumnIndex;
                            }
							dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex];
						}
						else
						{
							// One row below the anchor, so the grid's Up step lands on it.
							dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex + 1].Cells[selectedColumn - ColumnIndex];
						}
					}
					SetSelectedCells();
				}

				if (e.KeyCode == Keys.Down)	//Down arrow
				{
					// Down mirrors Right for rows: the anchor stops at the last buffer row, and at
					// grid row ROWS - 1 the window shifts down when the buffer has room.
					if (selectedRow < NumRows - 1)
					{
						selectedRow ++;
					}
					if(dgGrid.CurrentCell.RowIndex==ROWS-1)
					{
						int currRow = int.Parse(dgGrid.Rows[0].HeaderCell.Value.ToString());
						if (currRow + ROWS <= NumRows)
						{
							RowIndex = currRow +1;
							for(int i=0; i<dgGrid.Rows.Count;i++)
							{
								DataGridViewRow dgrRow = dgGrid.Rows[i];
								int currIndex = currRow + i + 1;
								dgrRow.HeaderCell.Value = currIndex.ToString();
							}

							vScroll.Value = vScroll.Value + 1;
							dgGrid.Refresh();
						}
						else
						{
							vScroll.Maximum = vScroll.Value + 9;
						}
					}
					if(Math.Abs(selectedWidth)>1 || Math.Abs(selectedHeight)>1)
					{
						selectedHeight = 1;
						selectedWidth = 1;
						if (selectedRow < int.Parse(dgGrid.Rows[0].HeaderCell.Value.ToString()))
						{
							MoveView(selectedRow, selectedColumn);
							dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex];
						}
						else if(selectedRow < dgGrid.FirstDisplayedScrollingRowIndex)
						{
                            if (vScroll.Value == 0)
                            {
                                vScroll.Value = selectedRow - RowIndex;
                            }
							dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex];
						}
						if (selectedColumn < int.Parse(dgGrid.Columns[0].HeaderText))
						{
							MoveView(selectedRow, selectedColumn);
							dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex];
						}
						else if(selectedColumn < dgGrid.FirstDisplayedScrollingColumnIndex)
						{
                            if (hScroll.Value == 0)
                            {
                                hScroll.Value = selectedColumn - ColumnIndex;
                            }
							dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex].Cells[selectedColumn - ColumnIndex];
						}
						else
						{
							// One row above the anchor, so the grid's Down step lands on it.
							dgGrid.CurrentCell = dgGrid.Rows[selectedRow - RowIndex - 1].Cells[selectedColumn - ColumnIndex];
						}
					}
					SetSelectedCells();
				}
			}

			// Home and End move only the column and check no modifiers, so they also run after
			// Ctrl+Home, Ctrl+End and any Shift handling above.
			if (e.KeyCode == Keys.Home)
			{
				selectedHeight = 1;
				selectedWidth = 1;
				selectedColumn = 0;
				hScroll.Value = 0;
				SetSelectedCells();
			}
			if (e.KeyCode == Keys.End)
			{
				selectedHeight = 1;
				selectedWidth = 1;
				selectedColumn = NumColumns-1;
				hScroll.Value = hScroll.Maximum - hScroll.LargeChange + 1;
				SetSelectedCells();
			}
		}
		
		private void dgGrid_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)	//left mouse button pressed
			{
				// Starts a drag: the press sets a one-cell selection at the hit cell and records
				// that cell as the origin dgGrid_MouseMove measures extents from.
				mouseLeftDown = true;

				// HitTest reports -1 for headers and empty space. A click there puts the anchor
				// one before the offset, or at 0 when the offset is 0.
				selectedRow = Math.Max(0, RowIndex + dgGrid.HitTest(e.X, e.Y).RowIndex);
				selectedColumn = Math.Max(0, ColumnIndex + dgGrid.HitTest(e.X, e.Y).ColumnIndex);
				selectedHeight = 1;
				selectedWidth = 1;
				mouseRowIndex = RowIndex + dgGrid.HitTest(e.X, e.Y).RowIndex;
				mouseColumnIndex = ColumnIndex + dgGrid.HitTest(e.X, e.Y).ColumnIndex;
				mouseLeftDownX = e.X;
				mouseLeftDownY = e.Y;
			}
		}

		private void dgGrid_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)	//left mouse button pressed
			{
				mouseX = e.X;
				mouseY = e.Y;

				//Only proceed with edit if within dgGrid
				if ((mouseX > dgGrid.Left + dgGrid.RowHeadersWidth) && (mouseX < dgGrid.Left + dgGrid.Width - 20) && (mouseY > dgGrid.Top + dgGrid.ColumnHeadersHeight) && (mouseY < dgGrid.Top + dgGrid.Height - 17))
				{
					// Extents count the origin cell. Dragging from column 5 to 7 gives width 3,
					// and dragging to column 3 gives -3, covering columns 3 to 5.
					if (ColumnIndex + dgGrid.HitTest(e.X, e.Y).ColumnIndex >= mouseColumnIndex)
					{
						selectedWidth = ColumnIndex + dgGrid.HitTest(e.X, e.Y).ColumnIndex - mouseColumnIndex + 1;
					}
					else
					{
						selectedWidth = ColumnIndex + dgGrid.HitTest(e.X, e.Y).ColumnIndex - mouseColumnIndex - 1;
					}
					if (RowIndex + dgGrid.HitTest(e.X, e.Y).RowIndex >= mouseRowIndex)
					{
						selectedHeight = RowIndex + dgGrid.HitTest(e.X, e.Y).RowIndex - mouseRowIndex + 1;
					}
					else
					{
						selectedHeight = RowIndex + dgGrid.HitTest(e.X, e.Y).RowIndex - mouseRowIndex - 1;
					}
				}
				// A pointer in the 20-pixel right strip, the 17-pixel bottom strip or over a
				// header area starts timer1, which keeps extending the selection and scrolling
				// while the button stays down.
				if (mouseX >= dgGrid.Left + dgGrid.Width - 20)
				{
					timer1.Start();
				}
				if (mouseX <= dgGrid.Left + dgGrid.RowHeadersWidth)
				{
					timer1.Start();
				}
				if (mouseY >= dgGrid.Top + dgGrid.Height - 17)
				{
					timer1.Start();
				}
				if (mouseY <= dgGrid.Top + dgGrid.ColumnHeadersHeight)
				{
					timer1.Start();
				}
			}
		}

		private void dgGrid_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)	//left mouse button pressed
			{
				// Ends the drag, stops auto-scroll and pushes the extents gathered during the move
				// onto the grid.
				mouseLeftDown = false;
				timer1.Stop();
				SetSelectedCells();
			}
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Auto-scroll step while the button is held. In the right strip the current cell moves
			// one column right and the width is recomputed from the anchor, and at the window's
			// last column the window shifts as Shift+Right does. The bottom strip works the same
			// way for rows; the left and top strips shift only once the current cell is at grid
			// column or row 0.
			if (mouseLeftDown == true)
			{
				if (mouseX >= dgGrid.Left + dgGrid.Width - 20)
				{
					if(dgGrid.CurrentCell.ColumnIndex<dgGrid.Columns.Count-1)
					{
						int currCol = dgGrid.CurrentCell.ColumnIndex;
						int currRow = dgGrid.CurrentCell.RowIndex;
						dgGrid.CurrentCell = dgGrid.Rows[currRow].Cells[currCol+1];
						// Example: anchor column 4, offset 10 and current grid column 2 give width
						// 10 + 2 - 4 + 1 = 9, covering columns 4 to 12.
						selectedWidth = ColumnIndex + dgGrid.CurrentCell.ColumnIndex - selectedColumn + 1;
						SetSelectedCells();
					}
					if(dgGrid.CurrentCell.ColumnIndex==COLUMNS-1)
					{
						int currColumn = int.Parse(dgGrid.Columns[0].HeaderText);
                        if (currColumn + COLUMNS <= NumColumns)
						{
							ColumnIndex = currColumn;
							for(int i=0; i<dgGrid.Columns.Count;i++)
							{
								DataGridViewColumn dgcColumn = dgGrid.Columns[i];
								int currIndex = currColumn + i + 1;
								dgcColumn.HeaderText = (currIndex).ToString();
							}

							hScroll.Value = hScroll.Value + 1;

							selectedWidth ++;

							dgGrid.Refresh();
						}
						else
						{
							hScroll.Maximum = hScroll.Value + 9;
						}
						selectedWidth = ColumnIndex + dgGrid.CurrentCell.ColumnIndex - selectedColumn + 1;
						SetSelectedCells();
					}					
				}
				if(mouseX <= dgGrid.Left + dgGrid.RowHeadersWidth)
				{
					if (dgGrid.CurrentCell.ColumnIndex==0)
					{
						int currentFirstColumn = int.Parse(dgGrid.Columns[0].HeaderText);
						if (currentFirstColumn > 1)
						{
							ColumnIndex = currentFirstColumn;
							for(int i=0; i<dgGrid.Columns.Count;i++)
							{
								DataGridViewColumn dgcColumn = dgGrid.Columns[i];
								int currIndex = currentFirstColumn - 1 + i;
								dgcColumn.HeaderText = (currIndex).ToString();
							}
							hScroll.Value = hScroll.Value - 1;
							dgGrid.Refresh();
						}
						else
						{
							// No column lies further left, so the bar returns to 0.
							hScroll.Value = 0;
						}
						// The leftward width counts the anchor too: anchor 12 with the current
						// cell at buffer column 8 gives 8 - 12 - 1 = -5, covering columns 8 to 12.
						selectedWidth = ColumnIndex + dgGrid.CurrentCell.ColumnIndex - selectedColumn - 1;
						SetSelectedCells();
					}
				}
				if (mouseY >= dgGrid.Top + dgGrid.Height - 17)
				{
					if(dgGrid.CurrentCell.RowIndex<dgGrid.Rows.Count-1)
					{
						int currCol = dgGrid.CurrentCell.ColumnIndex;
						int currRow = dgGrid.CurrentCell.RowIndex;
						dgGrid.CurrentCell = dgGrid.Rows[currRow+1].Cells[currCol];
						selectedHeight = RowIndex + dgGrid.CurrentCell.RowIndex - selectedRow + 1;
						SetSelectedCells();
					}
					if(dgGrid.CurrentCell.RowIndex==ROWS-1)
					{
						int currRow = int.Parse(dgGrid.Rows[0].HeaderCell.Value.ToString());
						if (currRow + ROWS <= NumRows)
						{
							RowIndex = currRow;
							for(int i=0; i<dgGrid.Rows.Count;i++)
							{
								DataGridViewRow dgrRow = dgGrid.Rows[i];
								int currIndex = currRow + i + 1;
								dgrRow.HeaderCell.Value = currIndex.ToString();
							}

							vScroll.Value = vScroll.Value + 1;
							dgGrid.Refresh();
						}
						else
						{
							vScroll.Maximum = vScroll.Value + 9;
						}
						selectedHeight = RowIndex + dgGrid.CurrentCell.RowIndex - selectedRow + 1;
						SetSelectedCells();
					}					
				}
				if (mouseY <= dgGrid.Top + dgGrid.ColumnHeadersHeight)
				{
					if (dgGrid.CurrentCell.RowIndex==0)
					{
						int currentFirstRow = int.Parse(dgGrid.Rows[0].HeaderCell.Value.ToString());
						if (currentFirstRow > 1)
						{
							RowIndex = currentFirstRow;
							for(int i=0; i<dgGrid.Rows.Count;i++)
							{
								DataGridViewRow dgrRow = dgGrid.Rows[i];
								int currIndex = currentFirstRow - 1 + i;
								dgrRow.HeaderCell.Value = currIndex.ToString();
							}
							vScroll.Value = vScroll.Value - 1;

							dgGrid.Refresh();
						}
						else
						{
							vScroll.Value = 0;
						}
					}

					// Upward height counterpart, recomputed on every tick in the top strip,
					// whether or not the window shifted.
					selectedHeight = RowIndex + dgGrid.CurrentCell.RowIndex - selectedRow - 1;
					SetSelectedCells();
				}
			}
		}
		
		/// <summary>
		/// Selects grid cells by pixel position against corners (x1, y1) and (x2, y2) in this
		/// control's coordinates, which is why each cell rectangle is offset by the grid's Top and
		/// Left. All tests use strict inequalities, so a corner lying exactly on a cell border
		/// matches no corner test. Cells are only ever set selected here, never cleared.
		/// </summary>
		private void SetSelectedCellsInRec(int x1, int y1, int x2, int y2)
		{
			for (int i = 0; i < dgGrid.Rows.Count; i++)
			{
				for (int j = 0; j < dgGrid.Columns.Count; j++)
				{
					Rectangle r = dgGrid.GetCellDisplayRectangle(j, i, false);
					int bottom = r.Bottom + dgGrid.Top;
					int top = r.Top + dgGrid.Top;
					int left = r.Left + dgGrid.Left;
					int right = r.Right + dgGrid.Left;
					if ((top < y1) && (left < x1) && (bottom > y1) && (right > x1))
					{
						dgGrid.Rows[i].Cells[j].Selected = true;
					}
					if ((top < y1) && (left < x2) && (bottom > y1) && (right > x2))
					{
						dgGrid.Rows[i].Cells[j].Selected = true;
					}
					if ((top < y2) && (left < x1) && (bottom > y2) && (right > x1))
					{
						dgGrid.Rows[i].Cells[j].Selected = true;
					}
					if ((top < y2) && (left < x2) && (bottom > y2) && (right > x2))
					{
						dgGrid.Rows[i].Cells[j].Selected = true;
					}
					if ((top > y1) && (left > x1) && (bottom < y2) && (right < x2))
					{
						dgGrid.Rows[i].Cells[j].Selected = true;
					}
					if ((top > y1) && (left > x1) && (bottom < y2) && (right > x1))
					{
						dgGrid.Rows[i].Cells[j].Selected = true;
					}
					if ((top > y1) && (left > x2) && (bottom < y2) && (right > x2))
					{
						dgGrid.Rows[i].Cells[j].Selected = true;
					}
					if ((top < y1) && (left > x1) && (bottom > y1) && (right < x2))
					{
						dgGrid.Rows[i].Cells[j].Selected = true;
					}
					if ((top < y2) && (left > x1) && (bottom > y2) && (right < x2))
					{
						dgGrid.Rows[i].Cells[j].Selected = true;
					}
				}
			}
		}
		
		public void SetControlParent(Control parent)
		{
			this.Parent = parent;
		}
 
		/// <summary>
		/// Returns the displayed character for a zero-based buffer cell, so the result depends on
		/// LayerNumber.
		/// </summary>
		public string GetCellValue(int posRow, int posCol)
		{
			string data = "";
			data = getCellData(posRow, posCol).ToString();
			return data;
		}

		/// <summary>
		/// Reads the raw colour byte straight from the buffer, without the layer logic GetCellValue
		/// goes through.
		/// </summary>
		public byte GetCellColour(int posRow, int posCol)
		{
			byte data = 0;
			data = bufferCell[posRow, posCol].CellColour;
			return data;
		}

		/// <summary>
		/// Snapshots the whole buffer as displayed characters at the current LayerNumber, so the
		/// array is NumRows by NumColumns whatever the window size.
		/// </summary>
		public char[,] GetTableValue()
		{
			int numOfRow = NumRows;
			int numOfCol = NumColumns;

			char[ , ] tableValue = new char[numOfRow, numOfCol];
			
			for (int i=0; i<numOfRow; i++)
			{
				for (int j=0; j<numOfCol; j++)
				{
					tableValue[i, j] = getCellData(i, j);
				}
			}
			return tableValue;
		}

		/// <summary>
		/// Resets the offsets and the selection to the top-left cell; the buffer contents and
		/// SequenceMode stay as they are.
		/// </summary>
		public void ClearSheet()
		{
			RowIndex = 0;
			ColumnIndex = 0;
			selectedColumn = 0;
			selectedRow = 0;
			selectedHeight = 1;
			selectedWidth = 1;
			SetSelectedCells();
			SelectFirstCell();
		}

		public void SelectFirstCell()
		{
			// Makes grid cell (0, 0) selected and current, then scrolls the window back to the
			// buffer's start.
			dgGrid.Rows[0].Cells[0].Selected = true;
			dgGrid.CurrentCell = dgGrid.Rows[0].Cells[0];
			MoveView(0, 0);
			dgGrid.Refresh();
		}
		
		public void HighLightCell(int startRow, int startCol, int height, int width)
		{
			// Plain rectangular highlight: leaves sequence mode, treats height and width as signed
			// extents from the start cell, and scrolls the window to the start.
			SequenceMode = false;
			selectedRow = startRow;
			selectedColumn = startCol;
			selectedWidth = width;
			selectedHeight = height;
			SetSelectedCells();
			MoveView(startRow, startCol);
		}

		public void HighLightCell(int frameRow, int frameColumn, int startRow, int startCol, int endRow, int endCol, int width, int length)
		{
			// Sequence highlight: the start and end cells are relative to the frame at (frameRow,
			// frameColumn), and width bounds the columns of the bands; SetSelectedCells draws the
			// shape.
			SequenceMode = true;
			sequenceFrameRow = frameRow;
			sequenceFrameColumn = frameColumn;
			sequenceStartRow = startRow;
			sequenceStartCol = startCol;
			sequenceEndRow = endRow;
			sequenceEndCol = endCol;
			sequenceWidth = width;
			sequenceLength = length;
			SetSelectedCells();
			MoveView(frameRow, frameColumn);
		}
		
		private void MoveView(int rowIdx, int colIdx )
		{
			// Sets the bar values, whose ValueChanged handlers clamp the offsets and renumber the
			// headers, and resets the grid's own scroll. A target at or past Maximum jumps to the
			// user-reachable end instead. Example: 100 buffer columns, 20 grid columns and Maximum
			// 89: column 50 gives ColumnIndex 50, 85 is clamped by hScroll_ValueChanged to 80, and
			// 95 sets the value 80.
			if(colIdx>=hScroll.Maximum)
			{
				hScroll.Value = hScroll.Maximum - hScroll.LargeChange + 1;
			}
			else
			{
				hScroll.Value = colIdx;
				dgGrid.FirstDisplayedScrollingColumnIndex = 0;
			}

			if(rowIdx>=vScroll.Maximum)
			{
				vScroll.Value = vScroll.Maximum - vScroll.LargeChange + 1;
			}
			else
			{
				vScroll.Value = rowIdx;
				dgGrid.FirstDisplayedScrollingRowIndex = 0;
			}
		}
		
		private void SetSelectedCells()
		{
			// Walks every cell in the window in buffer coordinates and sets or clears its Selected
			// flag, so the grid's selection mirrors the stored state and any other selection is
			// wiped.
			if (!SequenceMode)
			{
				int selectedColumnMin, selectedColumnMax;
				// Turns the signed extents into inclusive bounds. Example: anchor column 6 with
				// width -3 gives columns 4 to 6.
				if(selectedWidth<0)
				{
					selectedColumnMin = selectedColumn + selectedWidth + 1;
					selectedColumnMax = selectedColumn;
				}
				else
				{
					selectedColumnMin = selectedColumn;
					selectedColumnMax = selectedColumn + selectedWidth - 1 ;
				}

				int selectedRowMin, selectedRowMax;
				if(selectedHeight<0)
				{
					selectedRowMin = selectedRow + selectedHeight + 1;
					selectedRowMax = selectedRow;
				}
				else
				{
					selectedRowMin = selectedRow;
					selectedRowMax = selectedRow + selectedHeight - 1;
				}

				for(int i=RowIndex; i<RowIndex+dgGrid.Rows.Count; i++)
				{
					for(int j=ColumnIndex; j<ColumnIndex+dgGrid.Columns.Count;j++)
					{
						if( (i>=selectedRowMin) && (i<=selectedRowMax) && (j>=selectedColumnMin) && (j<=selectedColumnMax))
						{
							dgGrid.Rows[i-RowIndex].Cells[j-ColumnIndex].Selected = true;
						}
						else
						{
							dgGrid.Rows[i-RowIndex].Cells[j-ColumnIndex].Selected = false;
						}
					}
				}
			}
			else
			{
				for(int i=RowIndex; i<RowIndex+dgGrid.Rows.Count; i++)
				{
					for(int j=ColumnIndex; j<ColumnIndex+dgGrid.Columns.Count;j++)
					{
						// In the sequence shape each band is two rows tall. When start and end
						// share a row there is one band, from startCol to endCol.
						if (sequenceStartRow == sequenceEndRow)
						{
							if( (i >= sequenceFrameRow + sequenceStartRow) && (i <= sequenceFrameRow + sequenceStartRow + 1) && (j >= sequenceFrameColumn + sequenceStartCol) && (j <= sequenceFrameColumn + sequenceEndCol))
							{
								dgGrid.Rows[i-RowIndex].Cells[j-ColumnIndex].Selected = true;
							}
							else
							{
								dgGrid.Rows[i-RowIndex].Cells[j-ColumnIndex].Selected = false;
							}
						}
						else
						{
							// Otherwise there are three parts. Example: frame (10, 5), start (0,
							// 3), end (4, 2) and width 8 select rows 10-11 columns 8-11, rows
							// 12-13 columns 6-11, and rows 14-15 columns 6-7.
							if( (i >= sequenceFrameRow + sequenceStartRow) && (i <= sequenceFrameRow + sequenceStartRow + 1) && (j >= sequenceFrameColumn + sequenceStartCol) && (j < sequenceFrameColumn + sequenceWidth -1))
							{
								dgGrid.Rows[i-RowIndex].Cells[j-ColumnIndex].Selected = true;
							}
							else if((i > sequenceFrameRow + sequenceStartRow + 1) && (i < sequenceFrameRow + sequenceEndRow) && (j > sequenceFrameColumn) && (j < sequenceFrameColumn + sequenceWidth -1))
							{
								dgGrid.Rows[i-RowIndex].Cells[j-ColumnIndex].Selected = true;
							}
							else if((i >= sequenceFrameRow + sequenceEndRow) && (i <= sequenceFrameRow + sequenceEndRow + 1) && (j > sequenceFrameColumn) && (j <= sequenceFrameColumn + sequenceEndCol))
							{
								dgGrid.Rows[i-RowIndex].Cells[j-ColumnIndex].Selected = true;
							}
							else
							{
								dgGrid.Rows[i-RowIndex].Cells[j-ColumnIndex].Selected = false;
							}
						}
					}
				}
			}
		}
		
		public void ClearFrame(PFrame fr)
		{
			// The frame argument is not read; the call only selects the first cell and scrolls to
			// the buffer's start.
			SelectFirstCell();
		}
		
		public Cell GetCurrentCell()
		{
		    // Returns the selection anchor in zero-based buffer coordinates, not the grid's
		    // CurrentCell, so it stays put while a drag or Shift extends the selection.
		    Cell myCell = new Cell();
			myCell.numCol = selectedColumn;
			myCell.numRow = selectedRow;
			return myCell;
		}

		private char getCellData(int row, int column)
		{
			// Example: a CellValue of "AB" gives 'B' at LayerNumber 0, 'A' at 1, and '0' at 2 or
			// more. A cell holding one space shows '0' if its colour equals
			// util.getByteColor("background", 1), and a blank otherwise.
			char cellData = ' ';
			// String != compares contents, so any value other than a single space takes the layer
			// path.
			if (bufferCell[row, column].CellValue != " ")
			{
				int cellWidth = bufferCell[row, column].CellValue.Length;
				if(LayerNumber >= cellWidth)
				{
					cellData = '0';
				}
				else
				{
					cellData = bufferCell[row, column].CellValue[cellWidth-1-LayerNumber];
				}
			}
			else if(bufferCell[row, column].CellColour == util.getByteColor("background", 1))
			{
				cellData = '0';
			}
			return cellData;
		}

		/// <summary>
		/// Resets the offsets and the selection and rebuilds the grid at the buffer size capped to
		/// ROWS by COLUMNS; the scroll ranges from ucGridView_Resize are not recomputed here.
		/// Example: width 30 and height 10 give a grid of 10 rows and 20 columns.
		/// </summary>
		public void SetSize(int width, int height)
		{
			NumColumns = width;
			NumRows = height;

			RowIndex = 0;
			ColumnIndex = 0;
			selectedRow = 0;
			selectedColumn = 0;
			selectedHeight = 1;
			selectedWidth = 1;

			int rows = NumRows;
			int cols = NumColumns;

			if (rows > ROWS)
			{
				rows = ROWS;
			}

			if (cols > COLUMNS)
			{
				cols = COLUMNS;
			}

			initializeGrid(rows,cols);
		}

		public void SetData(BufferGeneralGrid[,] data)
		{
			// Keeps the caller's array itself, so later changes to it appear at the next repaint;
			// no Refresh is made here.
			bufferCell = data;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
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
            // ucGridView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.vScroll);
            this.Controls.Add(this.hScroll);
            this.Name = "ucGridView";
            this.Size = new System.Drawing.Size(676, 409);
            this.Load += new System.EventHandler(this.ucGridView_Load);
            this.Resize += new System.EventHandler(this.ucGridView_Resize);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgGrid)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
