/*
 * Collects one peptide sequence, works out the block of rows and columns it needs, and places that
 * block as a new frame on a character grid of the array. Loading copies GridTable, builds the
 * input pages and shows the sequence page. Each change on that page recomputes the block height
 * and asks utilities for two free start cells, one searched left to right and one top to bottom;
 * the position panel offers them, and Next stays disabled until at least one exists. Next fills
 * the public frame field with the block's size and the chosen position, then closes the form.
 * Stepping back reopens stored items and rebuilds a second grid, frameGrid, from frame's lists.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValnoNo
{
    /// <summary>
    /// Summary description for frmWizard.
    /// </summary>
    public class frmWizard : System.Windows.Forms.Form
    {
        /// <summary>
        /// The array layout read by every position search and check, indexed [row, column]. It must
        /// be at least ArrayHeight by ArrayWidth, because CopyGrid and the searches walk that whole
        /// range.
        /// </summary>
        public char[,] GridTable = null;
        /// <summary>
        /// Element-by-element copy of GridTable taken at load. Because the elements are chars, a
        /// change to the copy never reaches GridTable.
        /// </summary>
        private char[,] workGrid = null;
        /// <summary>
        /// Grid the size of one frame, Parameters.NUM_ROWS high and frame.Width wide, rebuilt by
        /// updateSequencePermutation. The border and each placed block with its margin hold '1';
        /// free cells hold ' '. Back navigation searches it for start cells inside the frame.
        /// </summary>
        private char[,] frameGrid = null;
        /// <summary>
        /// Frames that already exist. ucNumber_EventHandle scans it so a new frame name can't
        /// repeat one of them.
        /// </summary>
        public ArrayList ListFrames = null;
        /// <summary>
        /// Passed unchanged to both start-cell searches over GridTable.
        /// </summary>
        public ArrayList ListSlides = null;
        /// <summary>
        /// The wizard pages. All are created in frmWizard_Load and placed on panel1, and only some
        /// are visible at any one time. Which ones are visible marks the current step.
        /// </summary>
        private ucInputNumber ucNumber;
        private ucSequenceInput ucSequence;
        private ucPermutationInput ucPermu;
        /// <summary>
        /// Start-position chooser for items inside the frame. Only back navigation fills it, with
        /// candidates found in frameGrid.
        /// </summary>
        private ucPositionControlWindow ucCW = null;
        private ucPositionFrame ucPosFrame;
        private ucFrameHeight ucHeight;
        /// <summary>
        /// Handed to ucNumber at load, so it must be set before the form is shown.
        /// </summary>
        public String ConfigurationFile;
        /// <summary>
        /// The frame being built. Load replaces it with a new PFrame, and butNext_Click fills its
        /// size, name, number, first sequence and position before closing the form.
        /// </summary>
        public PFrame frame = null;
        /// <summary>
        /// Zero-based index of the new frame. The default name and frame.Number both add one, so
        /// NumberFrame 2 gives "Frame 3" and number 3.
        /// </summary>
        public int NumberFrame;
        /// <summary>
        /// Provides the grid searches FindReadyCell_FromLtoR and FindReadyCell_FromTtoB and the
        /// check isReadyCell.
        /// </summary>
        private utilities util;
        private Cell framePos;
        /// <summary>
        /// Latest candidates from the left-to-right search (cell1) and the top-to-bottom search
        /// (cell2). Either is null when its search finds no room. Back navigation reads them again
        /// to learn the start the user picked.
        /// </summary>
        private Cell cell1, cell2;
        /// <summary>
        /// Step counter. Load sets it to 1, and butBack_Click lowers it and then compares it with
        /// numSequences + numPermutation.
        /// </summary>
        private int countNext;
        /// <summary>
        /// countSeqs and countPers count the sequences and permutations still to step back through.
        /// Back navigation lowers them one per press, and their values pick which page it shows
        /// next.
        /// </summary>
        private int countSeqs;
        private int countPers;
        /// <summary>
        /// Their sum is the countNext value at which going back reopens the last item stored in
        /// frame instead of saving the current page.
        /// </summary>
        private int numSequences, numPermutation;
        /// <summary>
        /// seqList and perList keep page values saved while stepping back. The item for count n
        /// sits at index n - 1: it is overwritten when the list is already long enough, otherwise
        /// it is appended.
        /// </summary>
        private ArrayList seqList;
        private ArrayList perList;
        /// <summary>
        /// ArrayWidth and ArrayHeight give the size of GridTable. CopyGrid reads them at load, and
        /// the searches use them as bounds.
        /// </summary>
        public int ArrayWidth;
        public int ArrayHeight;
        

        /// <summary>
        /// Holds every wizard page added at load. The pages share it and overlap, and their Visible
        /// flags decide which ones show.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button butCancel;
        /// <summary>
        /// Relabelled OK at load. It is enabled only after a search or check finds a usable
        /// position, and clicking it finishes the wizard.
        /// </summary>
        private System.Windows.Forms.Button butNext;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Builds only the designer controls. The wizard pages and state are created in
        /// frmWizard_Load, so the public fields must be set between construction and showing the
        /// form.
        /// </summary>
        public frmWizard()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Runs once when the form is first shown. It resets the lists and counters, copies the
        /// grid, builds all six pages with fixed positions and sizes, wires their events to this
        /// form's handlers, and leaves only the sequence page showing.
        /// </summary>
        private void frmWizard_Load(object sender, System.EventArgs e)
        {
            // New lists on each load, so values saved by back navigation never carry over from an
            // earlier showing.
            this.seqList = new ArrayList();
            this.perList = new ArrayList();
            
            // The designer text is replaced: pressing this button closes the form with the result,
            // so it reads OK.
            this.butNext.Text = "OK";

            // Needs GridTable, ArrayHeight and ArrayWidth to be set already. A GridTable smaller
            // than those sizes makes the copy throw IndexOutOfRangeException.
            this.CopyGrid();
            this.Text = "Overlapping spot family - Creating";
            this.butCancel.Text = Parameters.INPUT_FORM_BUTTON_CANCEL;
            // Disabled until a handler finds at least one start cell with room for the block.
            this.butNext.Enabled = false;
            
            countNext = 1;
            this.countSeqs = 0;
            this.countPers = 0;
            
            // Created here, so a PFrame assigned to frame before loading is replaced and lost.
            this.frame = new PFrame();
            this.util = new utilities();
            this.framePos = new Cell();

            this.ucNumber = new ucInputNumber();
            this.ucNumber.ConfigurationFile = this.ConfigurationFile;
            this.ucNumber.Location = new System.Drawing.Point(2, 70);
            this.ucNumber.Size = new System.Drawing.Size(542, 258);
            this.ucNumber.MyEvent += new FrameInputEventHandler(this.ucNumber_EventHandle);
            // Default name uses a one-based number: NumberFrame 0 shows "Frame 1".
            this.ucNumber.FrameName = "Frame " + (this.NumberFrame + 1);
            this.ucNumber.Visible = false;
            this.panel1.Controls.Add(this.ucNumber);


            // Placed at y 233, right under the sequence page (y 1, height 233), so the two stack.
            // It stays hidden until a sequence event has candidates to show.
            this.ucPosFrame = new ucPositionFrame();
            this.ucPosFrame.Location = new System.Drawing.Point(3, 233);
            this.ucPosFrame.Size = new System.Drawing.Size(437, 118);
            this.ucPosFrame.MyEvent += new CheckSuitablePositionEventHandler(this.ucPosFrame_EventHandle);
            this.ucPosFrame.Visible = false;
            this.panel1.Controls.Add(this.ucPosFrame);

            // The only page visible at start. Both its input event and its shift-leave event
            // recompute the block size and the candidates.
            this.ucSequence = new ucSequenceInput();
            this.ucSequence.Location = new System.Drawing.Point(2, 1);
            this.ucSequence.Size = new System.Drawing.Size(453, 233);
            this.ucSequence.MyEvent += new SequenceInputEventHandler(this.ucSequence_EventHandle);
            this.ucSequence.ShiftInputLeave += new ShiftInputLeaveEventHandler(this.ucSequenceShiftLeave_EventHandle);
            this.ucSequence.Visible = true;
            this.panel1.Controls.Add(this.ucSequence);

            // Hidden at start. Its event handler does nothing.
            this.ucPermu = new ucPermutationInput();
            this.ucPermu.Location = new System.Drawing.Point(2, 1);
            this.ucPermu.Size = new System.Drawing.Size(542, 258);
            this.ucPermu.MyEvent += new PermutationInputEventHandler(this.ucPermu_EventHandle);
            this.ucPermu.Visible = false;
            this.panel1.Controls.Add(this.ucPermu);
            
            // No event is wired for this page. Its radio states are read back directly by back
            // navigation.
            this.ucCW = new ucPositionControlWindow();
            this.ucCW.Location = new System.Drawing.Point(2, 258);
            this.ucCW.Size = new System.Drawing.Size(542, 118);
            this.ucCW.Visible = false;
            this.panel1.Controls.Add(this.ucCW);

            // The height page: its event searches GridTable using the frame width and height typed
            // into it.
            this.ucHeight = new ucFrameHeight();
            this.ucHeight.Location = new System.Drawing.Point(2, 61);
            this.ucHeight.Size = new System.Drawing.Size(542, 258);
            this.ucHeight.MyEvent += new FrameHeightEventHandler(this.ucHeight_EventHandle);
            this.ucHeight.Visible = false;
            this.panel1.Controls.Add(this.ucHeight);
        }

        private void ucPermu_EventHandle(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Searches GridTable from cell (0,0) across the whole array for room for a block of
        /// FrameHeight rows by FrameWidth columns, and fills the position panel. Unlike the
        /// sequence handlers, it leaves the panel's Visible flag as it is.
        /// </summary>
        private void ucHeight_EventHandle(object sender, System.EventArgs e)
        {
            int nCol = ucHeight.FrameWidth;
            int nRow = ucHeight.FrameHeight;
            cell1 = util.FindReadyCell_FromLtoR(nRow, nCol, GridTable, 0, 0, ArrayHeight, ArrayWidth, ListSlides);
            cell2 = util.FindReadyCell_FromTtoB(nRow, nCol, GridTable, 0, 0, ArrayHeight, ArrayWidth, ListSlides);

            // The panel is reset and its radio buttons re-enabled before any candidate is written,
            // so each search shows only its own results.
            ucPosFrame.ResetControl();
            ucPosFrame.EnableRadioButton(true);

            // Next is enabled if either search found a cell, and a failed search hides its own
            // choice. Only when both fail does the message appear with Next disabled.
            if (cell1 != null)
            {
                this.butNext.Enabled = true;
                ucPosFrame.SetCellValue(cell1, 1);
            }
            else
            {
                ucPosFrame.VisibleCell1 = false;
            }
            if (cell2 != null)
            {
                this.butNext.Enabled = true;
                ucPosFrame.SetCellValue(cell2, 2);
            }
            else
            {
                ucPosFrame.VisibleCell2 = false;
            }

            if ((cell1 == null) && (cell2 == null))
            {
                this.butNext.Enabled = false;
                ucPosFrame.LabelText = "There is no available space for this sequence!";
            }
        }

        /// <summary>
        /// Checks that the name typed on ucNumber doesn't match any frame in ListFrames.
        /// String.CompareTo is culture-sensitive and case-sensitive, so "Frame 1" and "frame 1"
        /// count as different.
        /// </summary>
        private void ucNumber_EventHandle(object sender, System.EventArgs e)
        {
            int i = 0;
            for (i = 0; i < this.ListFrames.Count; i++)
            {
                if (((PFrame)this.ListFrames[i]).Name.CompareTo(this.ucNumber.FrameName) == 0)
                    break;
            }
            // The loop exits early on a match, so i below Count means a duplicate was found. The
            // method then disables Next and returns.
            if (i < this.ListFrames.Count)
            {
                MessageBox.Show("Please enter a unique frame name.", "Defining frame");
                this.butNext.Enabled = false;
                return;
            }

            // A unique name enables Next only when ucNumber.Width is nonzero. A zero width leaves
            // Next as it was.
            if (this.ucNumber.Width != 0)
                this.butNext.Enabled = true;
        }

        /// <summary>
        /// Checks the start cell picked on the position panel against GridTable for a block the
        /// size of the sequence page (NumRows by NumColumns). A failed check disables Next and
        /// shows a message, and a passing check re-enables Next.
        /// </summary>
        private void ucPosFrame_EventHandle(object sender, System.EventArgs e)
        {
            int sWidth = ucSequence.NumColumns;
            int sHeight = ucSequence.NumRows;
            Cell pos = new Cell();
            // Cell 2 is read last, so it wins when both radios report checked. With neither
            // checked, pos stays a freshly constructed Cell.
            if (ucPosFrame.CheckCell1 == true)
            {
                pos = ucPosFrame.GetCellValue(1);
            }
            if (ucPosFrame.CheckCell2 == true)
            {
                pos = ucPosFrame.GetCellValue(2);
            }

            // The check runs only while the panel is showing, so a hidden panel leaves Next and
            // the label unchanged.
            if (ucPosFrame.Visible == true)
            {
                bool isReady = util.isReadyCell(pos.numRow, pos.numCol, sHeight, sWidth, GridTable, this.ArrayHeight, this.ArrayWidth);
                if (isReady == false)
                {
                    this.butNext.Enabled = false;
                    ucPosFrame.LabelText = "The position is not ready for sequence! Please choose another position.";
                    return;
                }
                this.butNext.Enabled = true;
                ucPosFrame.LabelText = "Start position";
            }
        }
       
        /// <summary>
        /// Works out how many rows the sequence block needs and offers two start cells in GridTable
        /// for it. Whether the panel shows each choice, and whether Next is enabled, follows
        /// whether each search succeeded.
        /// </summary>
        private void ucSequence_EventHandle(object sender, System.EventArgs e)
        {
            // A zero width becomes one column, so the rows calculation below never divides by
            // zero.
            if (ucSequence.NumColumns == 0)
                ucSequence.NumColumns = 1;
            int sWidth = ucSequence.NumColumns;
            // Spaces are removed before counting, so only sequence characters set the length.
            String sSequence = ucSequence.Sequence.Replace(" ", "");
            int shift = ucSequence.NumShift;
            
            // Number of peptide start positions for length L, peptide length P and shift s: (L -
            // P) / s + 1, plus one more when a remainder is left. Example: L 20, P 15, s 2 gives 5
            // / 2 = 2, plus 1 = 3, and the remainder 1 raises it to 4. NumShift must be nonzero,
            // or this division throws DivideByZeroException.
            int numShift = ((sSequence.Length - ucSequence.PeptideLength) / (shift)) + 1;
            // With s = 1 the remainder is always zero, so only larger shifts can add the extra
            // step.
            if ((shift != 1) && ((sSequence.Length - ucSequence.PeptideLength) % (shift) != 0))
                numShift++;
            
            // Rows are the positions spread over the width, rounded up, times the replica count.
            // Example: 4 positions over 3 columns gives ceil(1.33) = 2 rows, and 2 replicas make
            // 4.
            int sHeight = (int)Math.Ceiling((float)(numShift *1.0 / sWidth)) * ucSequence.NumReplicas;
            // sHeight is already whole, so Ceiling leaves it unchanged and the page gets exactly
            // sHeight rows.
            ucSequence.NumRows =(int) Math.Ceiling(sHeight * 1.0);

            // Both searches start at (0,0) and cover the full ArrayHeight by ArrayWidth. They
            // differ only in scan direction, so they can return the same cell or different ones.
            cell1 = util.FindReadyCell_FromLtoR(ucSequence.NumRows, sWidth, GridTable, 0, 0, ArrayHeight, ArrayWidth, ListSlides);
            cell2 = util.FindReadyCell_FromTtoB(ucSequence.NumRows, sWidth, GridTable, 0, 0, ArrayHeight, ArrayWidth, ListSlides);

            ucPosFrame.ResetControl();
            ucPosFrame.Visible = true;
            ucPosFrame.EnableRadioButton(true);

            if (cell1 != null)
            {
                this.butNext.Enabled = true;
                ucPosFrame.SetCellValue(cell1, 1);
            }
            else
            {
                ucPosFrame.VisibleCell1 = false;
            }
            if (cell2 != null)
            {
                this.butNext.Enabled = true;
                ucPosFrame.SetCellValue(cell2, 2);
            }
            else
            {
                ucPosFrame.VisibleCell2 = false;
            }

            if((cell1 == null) && (cell2 == null))
            {
                this.butNext.Enabled = false;
                ucPosFrame.LabelText = "There is no available space for this sequence!";
            }
        }

        /// <summary>
        /// Runs on ucSequence's ShiftInputLeave event. It repeats ucSequence_EventHandle's
        /// calculation and display step for step, so a change to one needs the same change in the
        /// other.
        /// </summary>
        private void ucSequenceShiftLeave_EventHandle(object sender, System.EventArgs e)
        {
            if (ucSequence.NumColumns == 0)
                ucSequence.NumColumns = 1;
            int sWidth = ucSequence.NumColumns;
            String sSequence = ucSequence.Sequence.Replace(" ", "");
            int shift = ucSequence.NumShift;

            // Same count as in ucSequence_EventHandle: L 20, P 15, s 2 gives 4 positions. A zero
            // shift throws here as well.
            int numShift = ((sSequence.Length - ucSequence.PeptideLength) / (shift)) + 1;
            if ((shift != 1) && ((sSequence.Length - ucSequence.PeptideLength) % (shift) != 0))
                numShift++;
            
            int sHeight = (int)Math.Ceiling((float)(numShift * 1.0 / sWidth)) * ucSequence.NumReplicas;
            ucSequence.NumRows = (int)Math.Ceiling(sHeight * 1.0);
            
            cell1 = util.FindReadyCell_FromLtoR(ucSequence.NumRows, sWidth, GridTable, 0, 0, ArrayHeight, ArrayWidth, ListSlides);
            cell2 = util.FindReadyCell_FromTtoB(ucSequence.NumRows, sWidth, GridTable, 0, 0, ArrayHeight, ArrayWidth, ListSlides);

            ucPosFrame.Visible = true;
            ucPosFrame.ResetControl();
            ucPosFrame.EnableRadioButton(true);

            if (cell1 != null)
            {
                this.butNext.Enabled = true;
                ucPosFrame.SetCellValue(cell1, 1);
            }
            else
            {
                ucPosFrame.VisibleCell1 = false;
            }
            if (cell2 != null)
            {
                this.butNext.Enabled = true;
                ucPosFrame.SetCellValue(cell2, 2);
            }
            else
            {
                ucPosFrame.VisibleCell2 = false;
            }

            if ((cell1 == null) && (cell2 == null))
            {
                this.butNext.Enabled = false;
                ucPosFrame.LabelText = "There is no available space for this sequence!";
            }
        }

        /// <summary>
        /// Fills workGrid with a new ArrayHeight by ArrayWidth array holding GridTable's values,
        /// one element at a time.
        /// </summary>
        private void CopyGrid()
        {
            this.workGrid = new char[this.ArrayHeight, this.ArrayWidth];

            for (int i = 0; i < this.ArrayHeight; i++)
            {
                for (int j = 0; j < this.ArrayWidth; j++)
                {
                    this.workGrid[i, j] = this.GridTable[i, j];
                }
            }
        }

        /// <summary>
        /// Replaces frameGrid with a new frameHeight by frameWidth array where every cell is ' ',
        /// meaning free. The border and blocks are marked afterwards by updateSequencePermutation.
        /// </summary>
        private void CreateFrameGrid(int frameHeight, int frameWidth)
        {
            this.frameGrid = new char[frameHeight, frameWidth];

            for (int i = 0; i < frameHeight; i++)
            {
                for (int j = 0; j < frameWidth; j++)
                {
                    this.frameGrid[i, j] = ' ';
                }
            }
        }
        /// <summary>
        /// Steps the wizard back one page. When countNext lands on numSequences + numPermutation,
        /// it reopens the last item stored in frame: the last permutation if numPermutation is
        /// above zero, otherwise the last sequence. That item is removed from frame, so its cells
        /// become free again. Otherwise it saves the current page into perList or seqList and loads
        /// the previous item, or returns to the frame page once the counts run out.
        /// </summary>
        private void butBack_Click(object sender, System.EventArgs e)
        {
            this.countNext--;
            bool isFullPermutation;
            int x;
            int y;

            // The decrement happens first, so the comparison sees the count of the step being
            // returned to.
            if (countNext == (numSequences + numPermutation))
            {
                this.ucPosFrame.VisibleCell1 = true;
                this.ucPosFrame.VisibleCell2 = true;
                if (numPermutation > 0)
                {
                    ucHeight.Visible = false;
                    this.ucPosFrame.Visible = false;
                    ucNumber.Visible = false;
                    ucSequence.Visible = false;
                    ucPermu.Visible = true;

                    ucCW.Visible = true;

                    this.ucPermu.ResetControls();
                    
                    ucPermu.PermutationName = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count - 1]).Name;
                    // Holds the stored permutation's isPartialPermutation flag. True restores the
                    // partial radio and shows the partial controls; false restores the full radio
                    // and hides them.
                    isFullPermutation = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count - 1]).isPartialPermutation;
                    if (isFullPermutation)
                    {
                        ucPermu.setRadioPartialPermutation(true);
                        ucPermu.PermutationConstant = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count - 1]).Sequence;
                        ucPermu.Permutable = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count - 1]).Permutable;
                        ucPermu.listPermutatedAminoAcids = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count - 1]).listPermutatedAminoAcids;
                        ucPermu.visiblePartialPermutation(true);
                    }
                    else
                    {
                        ucPermu.setRadioFullPermutation(true);
                        ucPermu.PermutationConstant = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count - 1]).Sequence;
                        ucPermu.Permutable = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count - 1]).Permutable;
                        ucPermu.listPermutatedAminoAcids = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count - 1]).listPermutatedAminoAcids;
                        ucPermu.visiblePartialPermutation(false);
                    }

                    // The removed item's start is kept so the matching candidate can be re-checked
                    // after the new search.
                    x = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count - 1]).StartRow;
                    y = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count - 1]).StartColumn;
                    
                    // Removed before the grid rebuild, so frameGrid no longer marks this block and
                    // its old start can be offered again.
                    frame.ListPermutations.RemoveAt(frame.ListPermutations.Count - 1);
                    updateSequencePermutation(frame, Parameters.NUM_ROWS, frame.Width);




                    // The search size comes from the Height and Width of a newly constructed
                    // Permuation.
                    Permuation pmut = new Permuation();
                    // This overload searches frameGrid within Parameters.NUM_ROWS by frame.Width,
                    // the same size that updateSequencePermutation gives the grid.
                    cell1 = util.FindReadyCell_FromLtoR(pmut.Height, pmut.Width, this.frameGrid, Parameters.NUM_ROWS, this.frame.Width);
                    cell2 = util.FindReadyCell_FromTtoB(pmut.Height, pmut.Width, this.frameGrid, Parameters.NUM_ROWS, this.frame.Width);

                    ucCW.ResetControl();
                    // Cells are zero-based but shown one-based: numRow 0 and numCol 4 display as
                    // "Row 1, Column 5".
                    ucCW.Cell1 = "Row " + (cell1.numRow + 1) + ", Column " + (cell1.numCol + 1);
                    ucCW.Cell2 = "Row " + (cell2.numRow + 1) + ", Column " + (cell2.numCol + 1);

                    // A radio is re-checked when its candidate equals the old start. Both are
                    // checked when the two searches return that same cell, and neither is checked
                    // when the old start isn't offered.
                    if (x == cell1.numRow && y == cell1.numCol)
                    {
                        ucCW.CheckCell1 = true;
                    }
                    if (x == cell2.numRow && y == cell2.numCol)
                    {
                        ucCW.CheckCell2 = true;
                    }
                    ucCW.EnableRadioButton(true);

                    this.butNext.Enabled = true;
                }
                else
                {
                    this.Text = "Entering sequence";

                    this.ucPermu.Visible = false;
                    this.ucHeight.Visible = false;
                    this.ucPosFrame.Visible = false;
                    this.ucNumber.Visible = false;

                    
                    this.ucCW.Visible = true;
                    this.ucSequence.Visible = true;
                    // Reloads the page with the last stored sequence's name, text, size and shift
                    // before that sequence is removed.
                    this.ucSequence.SequenceName = ((Sequence)this.frame.ListSequences[this.frame.ListSequences.Count - 1]).Name;
                    this.ucSequence.Sequence = ((Sequence)this.frame.ListSequences[this.frame.ListSequences.Count - 1]).Text;
                    this.ucSequence.NumColumns = ((Sequence)frame.ListSequences[frame.ListSequences.Count - 1]).NumColumns;
                    this.ucSequence.NumRows = ((Sequence)frame.ListSequences[frame.ListSequences.Count - 1]).NumRows;
                    this.ucSequence.NumShift = ((Sequence)frame.ListSequences[frame.ListSequences.Count - 1]).NumShift;

                    x = ((Sequence)frame.ListSequences[frame.ListSequences.Count - 1]).StartRow;
                    y = ((Sequence)frame.ListSequences[frame.ListSequences.Count - 1]).StartColumn;

                    this.frame.ListSequences.RemoveAt(this.frame.ListSequences.Count - 1);
                    updateSequencePermutation(this.frame, Parameters.NUM_ROWS, this.frame.Width);
                    
                    // The search size is the restored sequence's own rows and columns, so its old
                    // start can reappear as a candidate.
                    this.cell1 = util.FindReadyCell_FromLtoR(ucSequence.NumRows, ucSequence.NumColumns, this.frameGrid, Parameters.NUM_ROWS, this.frame.Width);
                    this.cell2 = util.FindReadyCell_FromTtoB(ucSequence.NumRows, ucSequence.NumColumns, this.frameGrid, Parameters.NUM_ROWS, this.frame.Width);
                    
                    ucCW.ResetControl();
                    ucCW.EnableRadioButton(true);
                    ucCW.Cell1 = "Row " + (cell1.numRow + 1) + ", Column " + (cell1.numCol + 1);
                    ucCW.Cell2 = "Row " + (cell2.numRow + 1) + ", Column " + (cell2.numCol + 1);
                    if (x == cell1.numRow && y == cell1.numCol)
                    {
                        ucCW.CheckCell1 = true;
                    }
                    if (x == cell2.numRow && y == cell2.numCol)
                    {
                        ucCW.CheckCell2 = true;
                    }
                    

                    this.butNext.Enabled = true;
                }
            }
            else
            {
                // More than one permutation remains: save the page as a permutation, then show the
                // previous permutation stored in frame.
                if (countPers > 1)
                {
                    Permuation newPermu = new Permuation();
                    newPermu.Name = ucPermu.PermutationName;
                    newPermu.Sequence = ucPermu.PermutationConstant.Replace(" ", "");
                    newPermu.isPartialPermutation = ucPermu.isPartialPermutation;
                    newPermu.Permutable = ucPermu.Permutable;
                    newPermu.listPermutatedAminoAcids = ucPermu.listPermutatedAminoAcids;
                    
                    // Start comes from the candidate whose radio is enabled and checked. Cell 2 is
                    // tested last and wins if both qualify; with neither, the Permuation keeps its
                    // constructed StartRow and StartColumn.
                    if (ucCW.EnableCell1 && ucCW.CheckCell1)
                    {
                        newPermu.StartColumn = cell1.numCol;
                        newPermu.StartRow = cell1.numRow;
                    }
                    if (ucCW.EnableCell2 && ucCW.CheckCell2)
                    {
                        newPermu.StartColumn = cell2.numCol;
                        newPermu.StartRow = cell2.numRow;
                    }

                    // Slot countPers - 1 is overwritten if it exists, otherwise the permutation is
                    // appended. Example: with two saved and countPers 3, the new one is added at
                    // index 2.
                    if (countPers <= this.perList.Count)
                    {
                        ((Permuation)this.perList[countPers - 1]).Name = newPermu.Name;
                        ((Permuation)this.perList[countPers - 1]).Sequence = newPermu.Sequence;
                        ((Permuation)this.perList[countPers - 1]).isPartialPermutation = newPermu.isPartialPermutation;
                        ((Permuation)this.perList[countPers - 1]).Permutable = newPermu.Permutable;
                        ((Permuation)this.perList[countPers - 1]).listPermutatedAminoAcids = newPermu.listPermutatedAminoAcids;
                        ((Permuation)this.perList[countPers - 1]).StartRow = newPermu.StartRow;
                        ((Permuation)this.perList[countPers - 1]).StartColumn = newPermu.StartColumn;
                    }
                    else
                    {
                        this.perList.Add(newPermu);
                    }
                    

                    // Lowered only after saving, so the index above uses the count of the page
                    // being left.
                    countPers--;

                    ucNumber.Visible = false;
                    ucSequence.Visible = false;
                    ucPermu.Visible = true;
                    this.ucPermu.ResetControls();

                    ucPermu.PermutationName = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count - 1]).Name;
                    isFullPermutation = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count - 1]).isPartialPermutation;
                    if (isFullPermutation)
                    {
                        ucPermu.setRadioPartialPermutation(true);
                        ucPermu.PermutationConstant = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count - 1]).Sequence;
                        ucPermu.Permutable = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count - 1]).Permutable;
                        ucPermu.listPermutatedAminoAcids = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count - 1]).listPermutatedAminoAcids;
                        ucPermu.visiblePartialPermutation(true);
                    }
                    else
                    {
                        ucPermu.setRadioFullPermutation(true);
                        ucPermu.PermutationConstant = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count - 1]).Sequence;
                        ucPermu.Permutable = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count - 1]).Permutable;
                        ucPermu.listPermutatedAminoAcids = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count - 1]).listPermutatedAminoAcids;
                        ucPermu.visiblePartialPermutation(false);
                    }


                    x = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count - 1]).StartRow;
                    y = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count - 1]).StartColumn;

                    frame.ListPermutations.RemoveAt(frame.ListPermutations.Count - 1);
                    // Rebuilt after the removal, so the search below treats the removed
                    // permutation's cells as free.
                    updateSequencePermutation(frame, Parameters.NUM_ROWS, frame.Width);


                    Permuation permu = new Permuation();
                    cell1 = util.FindReadyCell_FromLtoR(permu.Height, permu.Width, this.frameGrid, Parameters.NUM_ROWS, this.frame.Width);
                    cell2 = util.FindReadyCell_FromTtoB(permu.Height, permu.Width, this.frameGrid, Parameters.NUM_ROWS, this.frame.Width);

                    ucCW.ResetControl();
                    ucCW.Cell1 = "Row " + (cell1.numRow + 1) + ", Column " + (cell1.numCol + 1);
                    ucCW.Cell2 = "Row " + (cell2.numRow + 1) + ", Column " + (cell2.numCol + 1);
                    
                    if (x == cell1.numRow && y == cell1.numCol)
                    {
                        ucCW.CheckCell1 = true;
                    }
                    if (x == cell2.numRow && y == cell2.numCol)
                    {
                        ucCW.CheckCell2 = true;
                    }
                    ucCW.EnableRadioButton(true);

                    this.butNext.Enabled = true;
                }
                else if (countPers == 1)
                {
                    if (countSeqs > 0)
                    {
                        Permuation newPermu = new Permuation();
                        newPermu.Name = ucPermu.PermutationName;
                        newPermu.Sequence = ucPermu.PermutationConstant.Replace(" ", "");
                        newPermu.isPartialPermutation = ucPermu.isPartialPermutation;
                        newPermu.Permutable = ucPermu.Permutable;
                        newPermu.listPermutatedAminoAcids = ucPermu.listPermutatedAminoAcids;
                        if (ucCW.EnableCell1 && ucCW.CheckCell1)
                        {
                            newPermu.StartColumn = cell1.numCol;
                            newPermu.StartRow = cell1.numRow;
                        }
                        if (ucCW.EnableCell2 && ucCW.CheckCell2)
                        {
                            newPermu.StartColumn = cell2.numCol;
                            newPermu.StartRow = cell2.numRow;
                        }

                        if (countPers <= this.perList.Count)
                        {
                            ((Permuation)this.perList[countPers - 1]).Name = newPermu.Name;
                            ((Permuation)this.perList[countPers - 1]).Sequence = newPermu.Sequence;
                            ((Permuation)this.perList[countPers-1]).isPartialPermutation = newPermu.isPartialPermutation;
                            ((Permuation)this.perList[countPers-1]).Permutable = newPermu.Permutable;
                            ((Permuation)this.perList[countPers-1]).listPermutatedAminoAcids = newPermu.listPermutatedAminoAcids;
                            ((Permuation)this.perList[countPers - 1]).StartRow = newPermu.StartRow;
                            ((Permuation)this.perList[countPers - 1]).StartColumn = newPermu.StartColumn;
                        }
                        else
                        {
                            this.perList.Add(newPermu);
                        }

                        countPers--;

                        // Switches from the permutation page back to the sequence page and loads
                        // the last sequence stored in frame.
                        this.Text = "Entering sequence";
                        ucPermu.Visible = false;
                        ucSequence.Visible = true;                        
                        this.ucSequence.SequenceName = ((Sequence)this.frame.ListSequences[this.frame.ListSequences.Count - 1]).Name;
                        this.ucSequence.Sequence = ((Sequence)this.frame.ListSequences[this.frame.ListSequences.Count - 1]).Text;
                        this.ucSequence.NumColumns = ((Sequence)frame.ListSequences[frame.ListSequences.Count - 1]).NumColumns;
                        this.ucSequence.NumRows = ((Sequence)frame.ListSequences[frame.ListSequences.Count - 1]).NumRows;
                        this.ucSequence.NumShift = ((Sequence)frame.ListSequences[frame.ListSequences.Count - 1]).NumShift;

                        x = ((Sequence)frame.ListSequences[frame.ListSequences.Count - 1]).StartRow;
                        y = ((Sequence)frame.ListSequences[frame.ListSequences.Count - 1]).StartColumn;
                        
                        this.frame.ListSequences.RemoveAt(this.frame.ListSequences.Count - 1);
                        updateSequencePermutation(this.frame, Parameters.NUM_ROWS, this.frame.Width);

                        this.cell1 = util.FindReadyCell_FromLtoR(ucSequence.NumRows, ucSequence.NumColumns, this.frameGrid, Parameters.NUM_ROWS, this.frame.Width);
                        this.cell2 = util.FindReadyCell_FromTtoB(ucSequence.NumRows, ucSequence.NumColumns, this.frameGrid, Parameters.NUM_ROWS, this.frame.Width);

                        ucCW.ResetControl();
                        ucCW.EnableRadioButton(true);
                        ucCW.Cell1 = "Row " + (cell1.numRow + 1) + ", Column " + (cell1.numCol + 1);
                        ucCW.Cell2 = "Row " + (cell2.numRow + 1) + ", Column " + (cell2.numCol + 1);
                        
                        if (x == cell1.numRow && y == cell1.numCol)
                        {
                            ucCW.CheckCell1 = true;
                        }
                        if (x == cell2.numRow && y == cell2.numCol)
                        {
                            ucCW.CheckCell2 = true;
                        }
                        

                        this.butNext.Enabled = true;

                    }
                    else
                    {
                        // No sequences remain, so after saving, the wizard returns to the first
                        // step: the name and position pages.
                        Permuation newPermu = new Permuation();
                        newPermu.Name = ucPermu.PermutationName;
                        newPermu.Sequence = ucPermu.PermutationConstant.Replace(" ", "");
                        newPermu.isPartialPermutation = ucPermu.isPartialPermutation;
                        newPermu.Permutable = ucPermu.Permutable;
                        newPermu.listPermutatedAminoAcids = ucPermu.listPermutatedAminoAcids;
                        if (ucCW.EnableCell1 && ucCW.CheckCell1)
                        {
                            newPermu.StartColumn = cell1.numCol;
                            newPermu.StartRow = cell1.numRow;
                        }
                        if (ucCW.EnableCell2 && ucCW.CheckCell2)
                        {
                            newPermu.StartColumn = cell2.numCol;
                            newPermu.StartRow = cell2.numRow;
                        }

                        if (countPers <= this.perList.Count)
                        {
                            ((Permuation)this.perList[countPers - 1]).Name = newPermu.Name;
                            ((Permuation)this.perList[countPers - 1]).Sequence = newPermu.Sequence;
                            ((Permuation)this.perList[countPers-1]).isPartialPermutation = newPermu.isPartialPermutation;
                            ((Permuation)this.perList[countPers-1]).Permutable = newPermu.Permutable;
                            ((Permuation)this.perList[countPers-1]).listPermutatedAminoAcids = newPermu.listPermutatedAminoAcids;
                            ((Permuation)this.perList[countPers - 1]).StartRow = newPermu.StartRow;
                            ((Permuation)this.perList[countPers - 1]).StartColumn = newPermu.StartColumn;
                        }
                        else
                        {
                            this.perList.Add(newPermu);
                        }

                        countPers--;

                        this.Text = "Defining frame";
                        ucPermu.Visible = false;
                        ucNumber.Visible = true;
                        ucPosFrame.Visible = true;

                        this.ucCW.Visible = false;
                        // The name field gets the frame's stored name, which butNext_Click copies
                        // from the sequence name.
                        ucNumber.FrameName = frame.Name;
                        this.butNext.Enabled = true;

                        // Nothing is removed here. The rebuild only recomputes frameGrid and
                        // frame.Height from what frame still holds.
                        updateSequencePermutation(this.frame, Parameters.NUM_ROWS, this.frame.Width);

                    }
                }
                else if (countPers == 0)
                {
                    if (countSeqs > 1)
                    {
                        
                        Sequence newSeq = new Sequence();
                        newSeq.Name = ucSequence.SequenceName;
                        newSeq.Text = ucSequence.Sequence.Replace(" ", "");
                        // An odd row count is raised to the next even one: 5 becomes 6, while 4
                        // stays 4.
                        if (ucSequence.NumRows % 2 != 0)
                            newSeq.NumRows = ucSequence.NumRows + 1;
                        else
                            newSeq.NumRows = ucSequence.NumRows;
                        newSeq.NumColumns = ucSequence.NumColumns;
                        // Caps the shift when (P - 1) × shift exceeds the length of the page text,
                        // spaces included. Example: P 15, shift 3, length 30 gives 42 > 30, so
                        // shift becomes 30 / 14 = 2. A length of 10 gives 0, which is raised to 1.
                        // With P 1 the left side is zero, so the division is never reached. The
                        // capped value is written back to the page as well.
                        if ((frame.PeptideLength - 1) * ucSequence.NumShift > ucSequence.Sequence.Length)
                        {
                            ucSequence.NumShift = ucSequence.Sequence.Length/(frame.PeptideLength - 1);
                            if (ucSequence.NumShift == 0)
                                ucSequence.NumShift = 1;
                        }
                        newSeq.NumShift = ucSequence.NumShift;
                        if (ucCW.EnableCell1 && ucCW.CheckCell1)
                        {
                            newSeq.StartColumn = cell1.numCol;
                            newSeq.StartRow = cell1.numRow;
                        }
                        if (ucCW.EnableCell2 && ucCW.CheckCell2)
                        {
                            newSeq.StartColumn = cell2.numCol;
                            newSeq.StartRow = cell2.numRow;
                        }

                        // Same overwrite-or-append rule as for permutations, using countSeqs - 1
                        // as the slot.
                        if (countSeqs <= this.seqList.Count)
                        {
                            ((Sequence)this.seqList[countSeqs - 1]).Name = newSeq.Name;
                            ((Sequence)this.seqList[countSeqs - 1]).Text = newSeq.Text;
                            ((Sequence)this.seqList[countSeqs - 1]).NumRows = newSeq.NumRows;
                            ((Sequence)this.seqList[countSeqs - 1]).NumColumns = newSeq.NumColumns;
                            ((Sequence)this.seqList[countSeqs - 1]).StartRow = newSeq.StartRow;
                            ((Sequence)this.seqList[countSeqs - 1]).StartColumn = newSeq.StartColumn;
                            ((Sequence)this.seqList[countSeqs - 1]).NumShift = newSeq.NumShift;

                        }
                        else
                        {
                            this.seqList.Add(newSeq);
                        }

                        // Lowered after saving, then the page is refilled from the last sequence
                        // still stored in frame.
                        countSeqs--;
                        ucNumber.Visible = false;
                        ucPermu.Visible = false;
                        ucSequence.Visible = true;
                        this.ucSequence.SequenceName = ((Sequence)this.frame.ListSequences[this.frame.ListSequences.Count - 1]).Name;
                        this.ucSequence.Sequence = ((Sequence)this.frame.ListSequences[this.frame.ListSequences.Count - 1]).Text;
                        this.ucSequence.NumColumns = ((Sequence)frame.ListSequences[frame.ListSequences.Count - 1]).NumColumns;
                        this.ucSequence.NumRows = ((Sequence)frame.ListSequences[frame.ListSequences.Count - 1]).NumRows;
                        this.ucSequence.NumShift = ((Sequence)frame.ListSequences[frame.ListSequences.Count - 1]).NumShift;

                        x = ((Sequence)frame.ListSequences[frame.ListSequences.Count - 1]).StartRow;
                        y = ((Sequence)frame.ListSequences[frame.ListSequences.Count - 1]).StartColumn;

                        this.frame.ListSequences.RemoveAt(this.frame.ListSequences.Count - 1);
                        updateSequencePermutation(this.frame, Parameters.NUM_ROWS, this.frame.Width);

                        this.cell1 = util.FindReadyCell_FromLtoR(ucSequence.NumRows, ucSequence.NumColumns, this.frameGrid, Parameters.NUM_ROWS, this.frame.Width);
                        this.cell2 = util.FindReadyCell_FromTtoB(ucSequence.NumRows, ucSequence.NumColumns, this.frameGrid, Parameters.NUM_ROWS, this.frame.Width);
                        
                        ucCW.ResetControl();
                        ucCW.EnableRadioButton(true);
                        ucCW.Cell1 = "Row " + (cell1.numRow + 1) + ", Column " + (cell1.numCol + 1);
                        ucCW.Cell2 = "Row " + (cell2.numRow + 1) + ", Column " + (cell2.numCol + 1);
                        
                        if (x == cell1.numRow && y == cell1.numCol)
                        {
                            ucCW.CheckCell1 = true;
                        }
                        if (x == cell2.numRow && y == cell2.numCol)
                        {
                            ucCW.CheckCell2 = true;
                        }
                        

                        this.butNext.Enabled = true;
                    }
                    else if (countSeqs == 1)
                    {
                        Sequence newSeq = new Sequence();
                        newSeq.Name = ucSequence.SequenceName;
                        newSeq.Text = ucSequence.Sequence.Replace(" ", "");
                        if (ucSequence.NumRows % 2 != 0)
                            newSeq.NumRows = ucSequence.NumRows + 1;
                        else
                            newSeq.NumRows = ucSequence.NumRows;
                        newSeq.NumColumns = ucSequence.NumColumns;
                        if ((frame.PeptideLength - 1) * ucSequence.NumShift > ucSequence.Sequence.Length)
                        {
                            ucSequence.NumShift = ucSequence.Sequence.Length / (frame.PeptideLength - 1);
                            if (ucSequence.NumShift == 0)
                                ucSequence.NumShift = 1;
                        }
                        newSeq.NumShift = ucSequence.NumShift;
                        if (ucCW.EnableCell1 && ucCW.CheckCell1)
                        {
                            newSeq.StartColumn = cell1.numCol;
                            newSeq.StartRow = cell1.numRow;
                        }
                        if (ucCW.EnableCell2 && ucCW.CheckCell2)
                        {
                            newSeq.StartColumn = cell2.numCol;
                            newSeq.StartRow = cell2.numRow;
                        }

                        if (countSeqs <= this.seqList.Count)
                        {
                            ((Sequence)this.seqList[countSeqs - 1]).Name = newSeq.Name;
                            ((Sequence)this.seqList[countSeqs - 1]).Text = newSeq.Text;
                            ((Sequence)this.seqList[countSeqs - 1]).NumRows = newSeq.NumRows;
                            ((Sequence)this.seqList[countSeqs - 1]).NumColumns = newSeq.NumColumns;
                            ((Sequence)this.seqList[countSeqs - 1]).StartRow = newSeq.StartRow;
                            ((Sequence)this.seqList[countSeqs - 1]).StartColumn = newSeq.StartColumn;
                            ((Sequence)this.seqList[countSeqs - 1]).NumShift = newSeq.NumShift;

                        }
                        else
                        {
                            this.seqList.Add(newSeq);
                        }

                        this.Text = "Defining frame";
                        countSeqs--;
                        ucSequence.Visible = false;
                        ucNumber.Visible = true;
                        ucCW.Visible = false;
                        ucPosFrame.Visible = true;
                        this.ucNumber.FrameName = frame.Name;
                        this.butNext.Enabled = true;

                        // Recomputes frameGrid and frame.Height from the items still in frame.
                        // Nothing is removed in this branch.
                        updateSequencePermutation(this.frame, Parameters.NUM_ROWS, this.frame.Width);
                    }
                }
            }
        }

        /// <summary>
        /// Turns the sequence page into the frame's first sequence, sets the frame's size and
        /// identity from it, records where the frame sits in the array, and closes the form. Next
        /// is enabled only after a search or the position check succeeded.
        /// </summary>
        private void butNext_Click(object sender, System.EventArgs e)
        {
            Sequence newSeq = new Sequence();
            newSeq.Name = ucSequence.SequenceName;
            newSeq.Text = ucSequence.Sequence.Replace(" ", "");
            // A row count at or above Parameters.NUM_ROWS becomes NUM_ROWS - 2. That is the number
            // of rows left between the top and bottom border rows that updateBorderFrame draws on
            // a grid NUM_ROWS high. The page's own value changes too.
            if (ucSequence.NumRows >= Parameters.NUM_ROWS)            
                ucSequence.NumRows = Parameters.NUM_ROWS - 2;
            newSeq.NumRows = ucSequence.NumRows;
            newSeq.NumColumns = ucSequence.NumColumns;
            newSeq.PeptideLength = ucSequence.PeptideLength;
            // Same shift cap as in back navigation, using the page's peptide length: P 15, shift 3
            // and text length 30 give 2, and a zero result becomes 1.
            if ((newSeq.PeptideLength - 1) * ucSequence.NumShift > ucSequence.Sequence.Length)
            {
                ucSequence.NumShift = ucSequence.Sequence.Length / (newSeq.PeptideLength - 1);
                if (ucSequence.NumShift == 0)
                    ucSequence.NumShift = 1;
            }
            newSeq.NumShift = ucSequence.NumShift;
            // The frame takes its name from the sequence name, its width from the columns, and its
            // height from the rows as clamped above.
            this.frame.Name = ucSequence.SequenceName;
            this.frame.Width = ucSequence.NumColumns;
            this.frame.PeptideLength = ucSequence.PeptideLength;
            this.frame.NumReplicas = ucSequence.NumReplicas;
            this.frame.Number = this.NumberFrame + 1;
            this.frame.Height = ucSequence.NumRows;

            Cell pos = new Cell();
            // Cell 2 is read last and wins if both radios report checked. With neither checked,
            // pos stays a freshly constructed Cell.
            if (ucPosFrame.CheckCell1 == true)
            {
                pos = ucPosFrame.GetCellValue(1);
            }
            if (ucPosFrame.CheckCell2 == true)
            {
                pos = ucPosFrame.GetCellValue(2);
            }
            // The sequence starts at the frame's own origin. The frame's place in the array is
            // stored separately through SetFramePosition.
            newSeq.StartRow = 0 ;
            newSeq.StartColumn = 0;


            
            this.frame.ListSequences.Add(newSeq);
            this.frame.SetFramePosition(pos.numRow, pos.numCol);

            this.Close();
        }

        /// <summary>
        /// Rebuilds frameGrid from scratch: a blank grid, then the border, then every sequence and
        /// permutation in fr marked with a one-cell margin. fr.Height becomes the lowest block
        /// bottom (StartRow + rows), or 0 when fr holds nothing. Example: blocks at row 0 with 4
        /// rows and at row 6 with 2 rows give Height 8.
        /// </summary>
        private void updateSequencePermutation(PFrame fr, int frameHeight, int frameWidth)
        {
            this.CreateFrameGrid(frameHeight, frameWidth);
            
            // Reset first so removed items no longer count toward the height.
            fr.Height = 0;
            
            updateBorderFrame(fr, this.frameGrid, frameHeight, frameWidth);

            for (int i = 0; i < fr.ListSequences.Count; i++)
            {
                Sequence seq = ((Sequence)fr.ListSequences[i]);

                // updateGrid's return value isn't kept. frameGrid changes because updateGrid also
                // writes into the array passed in.
                updateGrid(seq.StartRow, seq.StartColumn, seq.NumRows,
                   seq.NumColumns, frameGrid, frameHeight, frameWidth);

                if (fr.Height < seq.StartRow + seq.NumRows)
                {
                    fr.Height = seq.StartRow + seq.NumRows;
                }
            }
            
            // Permutations use their Height and Width fields where sequences use NumRows and
            // NumColumns. They are marked the same way and also count toward fr.Height.
            for (int j = 0; j < fr.ListPermutations.Count; j++)
            {
                Permuation permu = ((Permuation)fr.ListPermutations[j]);

                updateGrid(permu.StartRow, permu.StartColumn, permu.Height,
                   permu.Width, this.frameGrid, frameHeight, frameWidth);
                if (fr.Height < permu.StartRow + permu.Height)
                {
                    fr.Height = permu.StartRow + permu.Height;
                }
            }
            
        }

        /// <summary>
        /// Writes '1' into every cell of the first and last columns and the first and last rows,
        /// and leaves the inside untouched. Example: a 4 by 5 grid keeps a 2 by 3 interior. The
        /// grid must be at least heightGrid by widthGrid.
        /// </summary>
        public void updateBorderFrame(PFrame fr, char[,] grid, int heightGrid, int widthGrid)
        {
            for (int i = 0; i < heightGrid; i++)
            {
                for (int j = 0; j < widthGrid; j++)
                {
                    if (j == 0 || j == widthGrid - 1)
                    {
                        grid[i, j] = '1';
                    }
                    if (i == 0 || i == heightGrid - 1)
                    {
                        grid[i, j] = '1';
                    }
                    
                }
            }
            
        }

        /// <summary>
        /// Returns a copy of grid with a rectangle set to '1', and sets the same cells in grid
        /// itself. The rectangle covers rows startRow - 1 through startRow + height and columns
        /// startCol - 1 through startCol + width, both inclusive: the block plus one cell on every
        /// side. Example: startRow 2 and height 3 mark rows 1 to 5. Indices outside the grid are
        /// skipped, because the loops only visit valid cells.
        /// </summary>
        public char[,] updateGrid(int startRow, int startCol, int height, int width, char[,] grid, int heightGrid, int widthGrid)
        {
            char[,] returnGrid = new char[heightGrid,widthGrid];

            for (int i = 0; i < heightGrid; i++)
            {
                for (int j = 0; j < widthGrid; j++)
                {
                    returnGrid[i, j] = grid[i, j];
                    if (i >= startRow - 1 && i <= startRow + height &&
                        j >= startCol - 1 && j <= startCol + width)
                    {
                        returnGrid[i, j] = '1';
                        grid[i, j] = '1';
                    }
                }
            }
            return returnGrid;
        }
        /// <summary>
        /// Closes without adding a sequence to frame or setting its position.
        /// </summary>
        private void butCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer components are released only on an explicit dispose. The base class handles
            // the form's own controls.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWizard));
            this.panel1 = new System.Windows.Forms.Panel();
            this.butCancel = new System.Windows.Forms.Button();
            this.butNext = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(-1, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(456, 362);
            this.panel1.TabIndex = 0;
            // 
            // butCancel
            // 
            this.butCancel.Location = new System.Drawing.Point(360, 371);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 23);
            this.butCancel.TabIndex = 3;
            this.butCancel.Text = "button1";
            this.butCancel.UseVisualStyleBackColor = true;
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // butNext
            // 
            this.butNext.Location = new System.Drawing.Point(274, 371);
            this.butNext.Name = "butNext";
            this.butNext.Size = new System.Drawing.Size(75, 23);
            this.butNext.TabIndex = 1;
            this.butNext.Text = "button1";
            this.butNext.UseVisualStyleBackColor = true;
            this.butNext.Click += new System.EventHandler(this.butNext_Click);
            // 
            // frmWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(456, 399);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butNext);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmWizard";
            this.Load += new System.EventHandler(this.frmWizard_Load);
            this.ResumeLayout(false);

        }
        #endregion



    }
}
