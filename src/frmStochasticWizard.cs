/*
 * Builds one stochastic spot family frame through a multi-step wizard. The steps collect the frame
 * settings, optional grid settings and amino acid percentages, call a native library for random
 * sequences, and lay each sequence's start spot into a local character grid to find the frame
 * height. The user then picks a start position on the array before the form closes. The step is
 * held in countNext: butNext_Click advances it and butBack_Click rewinds it, and each step only
 * shows or hides the user controls that the Load handler added to panel1. The Load handler reads
 * ConfigurationFile and NumberFrame, and the position steps read GridTable, ArrayHeight,
 * ArrayWidth and ListSlides, so the caller sets them before showing the form and reads the filled
 * frame afterward.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ValnoNo
{
    public partial class frmStochasticWizard : Form
    {
        #region Declaration for generating stochastic sequences
        /// <summary>
        /// Returns a pointer to numSeqs consecutive pointers, each to an ANSI string; step 3 of
        /// butNext_Click reads it that way, with P taken from ucConfigure.getPercentageList.
        /// </summary>
        [DllImport("PSUtility.dll", EntryPoint = "generateStochasticSequences")]
        static extern IntPtr generateStochasticSequences(float[] P, int numSeqs, int seqLength);
        /// <summary>
        /// Called with the same numSeqs only after every returned string has been copied into
        /// listSequences; the returned pointers are not read after this call.
        /// </summary>
        [DllImport("PSUtility.dll", EntryPoint = "unloadStochasticSequences")]
        static extern void unloadStochasticSequences(int numSeqs);
        #endregion

        #region Variables Area

        /// <summary>
        /// The step controls are created once in the Load handler and all share panel1; moving
        /// between steps only flips their Visible flags.
        /// </summary>
        private ucDefiningStochastic ucDefine;
        private ucConfigureStochastic ucConfigure;
        private ucFrameHeight ucHeight;
        private ucPositionFrame ucPosFrame;
        private ucApplyGrid ucGrid;

        /// <summary>
        /// GridTable, bounded by ArrayHeight and ArrayWidth, is passed together with ListSlides to
        /// the utilities searches that look for a free place for the frame.
        /// </summary>
        public char[,] GridTable;
        public ArrayList ListSlides;
        public ArrayList ListFrames;

        /// <summary>
        /// Used as NumberFrame + 1 both for the default frame name and for frame.Number, so 0 gives
        /// "Spot family 1".
        /// </summary>
        public int NumberFrame;
        /// <summary>
        /// Created fresh in the Load handler and filled step by step; step 4 completes it right
        /// before the form closes.
        /// </summary>
        public PFrame frame;
        /// <summary>
        /// NUM_ROWS rows by frame.Width columns, where ' ' marks a free cell and '1' a cell taken
        /// by a start spot or a gridline; it is reset to all blanks at step 1 and by every Back
        /// click.
        /// </summary>
        private char[,] frameGrid;

        /// <summary>
        /// Candidate start cells for the frame, one from a left-to-right search and one from a
        /// top-to-bottom search, filled by ucHeight_EventHandle.
        /// </summary>
        private Cell cell1, cell2;
        private utilities util;
        /// <summary>
        /// Value after each click: 0 shows the define step, 1 the grid step (or the configure step
        /// when no grid is used), 2 the configure step with a grid, 3 the position step; 4
        /// finishes.
        /// </summary>
        private int countNext;
        /// <summary>
        /// Read from ucDefine at step 1 and passed unchanged to the native generator at step 3;
        /// numSeqs also bounds the pointer reads.
        /// </summary>
        private int numSeqs, seqLength;
        private ArrayList listSequences;

        /// <summary>
        /// Handed to ucDefine and ucGrid in the Load handler, so a value set after the form has
        /// loaded is not seen by them.
        /// </summary>
        public string ConfigurationFile = "";

        public int ArrayWidth = 0;
        public int ArrayHeight = 0;

        /// <summary>
        /// Set from ucDefine.isApplyGrid at step 1; both the Next and Back handlers branch on it to
        /// include or skip the grid step.
        /// </summary>
        private bool usingGrid;

        #endregion

        #region Constructor

        public frmStochasticWizard()
        {
            InitializeComponent();

            util = new utilities();
            listSequences = new ArrayList();
            usingGrid = false;
        }

        #endregion

        #region Dialog events

        /// <summary>
        /// Sets up the first step: only ucDefine is visible and Back is disabled, because there is
        /// no earlier step.
        /// </summary>
        private void frmStochasticWizard_Load(object sender, EventArgs e)
        {
            statusbarLabel.Text = "";
            statusProgressbar.Visible = false;

            countNext = 0;

            butBack.Text = "<Back";
            butNext.Text = "Next>";
            butCancel.Text = "Cancel";
            this.Text = "Stochastic spot family - Creating";

            ucDefine = new ucDefiningStochastic();
            ucDefine.ConfigurationFile = ConfigurationFile;
            ucDefine.Location = new Point(63, 66);
            ucDefine.Size = new Size(542, 282);
            ucDefine.Visible = true;
            // The default name counts from NumberFrame, so NumberFrame 2 gives "Spot family 3".
            ucDefine.FrameName = "Spot family " + (NumberFrame + 1).ToString();
            this.panel1.Controls.Add(ucDefine);

            ucConfigure = new ucConfigureStochastic();
            ucConfigure.Location = new Point(0, 0);
            ucConfigure.Size = new Size(674, 525);
            ucConfigure.Visible = false;
            this.panel1.Controls.Add(ucConfigure);

            ucPosFrame = new ucPositionFrame();
            ucPosFrame.Location = new Point(40, 171);
            ucPosFrame.Size = new Size(542, 118);
            // ucPosFrame reports position edits to ucPosFrame_EventHandle, which rechecks the
            // position and gates the Next button.
            ucPosFrame.MyEvent += new CheckSuitablePositionEventHandler(ucPosFrame_EventHandle);
            ucPosFrame.Visible = false;
            this.panel1.Controls.Add(ucPosFrame);

            ucHeight = new ucFrameHeight();
            ucHeight.Location = new Point(40, 61);
            ucHeight.Size = new Size(542, 258);
            // ucHeight reports size edits to ucHeight_EventHandle, which searches the array again
            // for positions that fit the new size.
            ucHeight.MyEvent += new FrameHeightEventHandler(ucHeight_EventHandle);
            ucHeight.Visible = false;
            this.panel1.Controls.Add(ucHeight);

            ucGrid = new ucApplyGrid();
            ucGrid.ConfigurationFile = ConfigurationFile;
            ucGrid.Location = new Point(63, 66);
            ucGrid.Size = new Size(542, 282);
            ucGrid.Visible = false;
            this.panel1.Controls.Add(ucGrid);

            frame = new PFrame();

            butBack.Enabled = false;            
        }

        /// <summary>
        /// Repeats the position search after the user changes the frame size: height is the row
        /// count and width the column count, and both searches start at array cell (0, 0).
        /// </summary>
        private void ucHeight_EventHandle(object sender, EventArgs e)
        {
            int col = ucHeight.FrameWidth;
            int row = ucHeight.FrameHeight;

            cell1 = util.FindReadyCell_FromLtoR(row, col, GridTable, 0, 0, ArrayHeight, ArrayWidth, ListSlides);
            cell2 = util.FindReadyCell_FromTtoB(row, col, GridTable, 0, 0, ArrayHeight, ArrayWidth, ListSlides);

            ucPosFrame.ResetControl();
            ucPosFrame.EnableRadioButton(true);

            // Each search that found a cell is offered as its own option; a search that failed has
            // its option hidden instead.
            if (cell1 != null)
            {
                butNext.Enabled = true;
                ucPosFrame.SetCellValue(cell1, 1);
            }
            else
                ucPosFrame.VisibleCell1 = false;

            if (cell2 != null)
            {
                butNext.Enabled = true;
                ucPosFrame.SetCellValue(cell2, 2);
            }
            else
                ucPosFrame.VisibleCell2 = false;

            // Next stays enabled as long as at least one search succeeded; only when both fail is
            // the user blocked with a message.
            if (cell1 == null && cell2 == null)
            {
                butNext.Enabled = false;
                ucPosFrame.LabelText = "There is no available space for this sequence!";
            }
        }

        /// <summary>
        /// Checks the position the user chose against the current frame size. If both options are
        /// checked the second one wins, and if neither is checked a freshly constructed Cell is
        /// tested.
        /// </summary>
        private void ucPosFrame_EventHandle(object sender, EventArgs e)
        {
            int col = ucHeight.FrameWidth;
            int row = ucHeight.FrameHeight;
            Cell cell = new Cell();

            if (ucPosFrame.CheckCell1)
            {
                cell = ucPosFrame.GetCellValue(1);
            }
            if (ucPosFrame.CheckCell2)
            {
                cell = ucPosFrame.GetCellValue(2);
            }

            // The cell gives the top-left start, and row and col give the frame's height and width
            // within the ArrayHeight by ArrayWidth table.
            bool isReady = util.isReadyCell(cell.numRow, cell.numCol,
                row, col, GridTable, ArrayHeight, ArrayWidth);
            if (!isReady)
            {
                butNext.Enabled = false;
                ucPosFrame.LabelText = "The position is not ready for frame! Please choose another position.";
                return;
            }
            else
            {
                butNext.Enabled = true;
                ucPosFrame.LabelText = "Start position";
            }
        }

        /// <summary>
        /// Runs the wizard's steps in order within a single click. Each block checks countNext, and
        /// a step that fails validation decrements it again and returns, so the next click repeats
        /// the same step.
        /// </summary>
        private void butNext_Click(object sender, EventArgs e)
        {
            countNext++;

            // When countNext equals 1, that is ucDefineFrame
            if (countNext == 1)
            {
                frame.Name = ucDefine.FrameName;
                frame.Width = ucDefine.FrameWidth;
                frame.ControlSequence1 = ucDefine.ControlSequence1;
                frame.ControlSequence2 = ucDefine.ControlSequence2;

                // A blank or whitespace-only border pattern becomes "XY" in both ucDefine and the
                // frame, so the define screen also shows the default if the user goes back.
                if (ucDefine.BorderPattern.Trim() == "")
                {
                    ucDefine.BorderPattern = "XY";
                    frame.BorderPattern = "XY";
                }
                else
                    frame.BorderPattern = ucDefine.BorderPattern;

                numSeqs = ucDefine.NumSequences;
                seqLength = ucDefine.PeptideLength;
                frame.PeptideLength = ucDefine.PeptideLength;
                frame.NumReplicas = ucDefine.NumReplicas;

                // A zero for either value keeps the wizard on the define step and leaves Back as
                // it was.
                if (numSeqs == 0 || seqLength == 0)
                {
                    MessageBox.Show("Number of sequences and Sequence length must be more than 0!", "Error");
                    countNext--;
                    return;
                }
                else
                {
                    butBack.Enabled = true;
                    // The grid is rebuilt here so that repeating step 1, possibly with a new
                    // width, always starts from an empty layout.
                    frameGrid = new char[Parameters.NUM_ROWS, frame.Width];

                    for (int i = 0; i < Parameters.NUM_ROWS; i++)
                        for (int j = 0; j < frame.Width; j++)
                            frameGrid[i, j] = ' ';


                    usingGrid = ucDefine.isApplyGrid;
                    frame.isApplyGrid = usingGrid;

                    if (usingGrid)
                    {
                        ucDefine.Visible = false;
                        ucGrid.Visible = true;

                        ucGrid.ControlSequence1 = frame.ControlSequence1;
                        ucGrid.ControlSequence2 = frame.ControlSequence2;
                        ucGrid.BorderPattern = frame.BorderPattern;

                        this.Text = "Defining grid";
                    }
                    else
                    {
                        // Each sequence is counted as two cells, so with Width 10 and 60 sequences
                        // the check passes only if NUM_ROWS is at least 12; with a grid, step 2
                        // makes its own estimate instead.
                        if (numSeqs*2 > Parameters.NUM_ROWS*frame.Width)
                        {
                            MessageBox.Show("A frame cannot contains a lot of number of sequences!", "Error");
                            countNext--;
                            return;
                        }

                        // Skip defining grid step
                        ucDefine.Visible = false;
                        butBack.Enabled = true;
                        this.Text = "Stochastic spot family - Creating";
                        ucConfigure.Visible = true;
                        statusbarLabel.Text = "Configuring";
                    }
                }
            }

            if (usingGrid)
            {
                // Setting step of configure grid
                if (countNext == 2)
                {
                    // Zero is rejected for both sizes, and GridHeight is also a divisor in the
                    // estimate below.
                    if (ucGrid.GridHeight == 0 || ucGrid.GridWidth == 0)
                    {
                        if (ucGrid.GridHeight == 0)
                            MessageBox.Show("Please do not use Zero for grid height!", "Error");
                        if (ucGrid.GridWidth == 0)
                            MessageBox.Show("Please do not use Zero for grid width!", "Error");
                        countNext--;
                        return;
                    }
                    else
                    {
                        this.Text = "Stochastic spot family - Creating";

                        frame.GridWidth = ucGrid.GridWidth;
                        frame.GridHeight = ucGrid.GridHeight;
                        frame.GridControlSequence1 = ucGrid.ControlSequence1;
                        frame.GridControlSequence2 = ucGrid.ControlSequence2;
                        frame.GridBorderPattern = ucGrid.BorderPattern;

                        // Estimates the rows the sequences need, at two cells each, with gridline
                        // columns and gridline rows left out. Every (GridWidth + 1)th column is a
                        // gridline, as drawn below: Width 12 and GridWidth 3 give 3 gridline
                        // columns, 40 sequences give 80/9 = 8 rows, and GridHeight 5 adds 1 more,
                        // for 9 rows.
                        int widthOfFrame = frame.Width / (frame.GridWidth + 1);
                        int numSpaceInFrame = numSeqs * 2 / (frame.Width - widthOfFrame);
                        numSpaceInFrame = numSpaceInFrame + numSpaceInFrame/frame.GridHeight;

                        // When the estimated rows exceed NUM_ROWS, the wizard stays on the grid
                        // step.
                        if (numSpaceInFrame > Parameters.NUM_ROWS)
                            {
                                MessageBox.Show("A frame cannot contains a lot of number of sequences!", "Error");
                                countNext--;
                                return;
                            }

                        ucGrid.Visible = false;
                        ucConfigure.Visible = true;
                        statusbarLabel.Text = "Configuring";
                    }
                }
            }
            else
            {
                // Without a grid, the configure screen was already shown at 1, so 2 is bumped to 3
                // and the configure step runs in this same click.
                if (countNext == 2)
                {
                    countNext++;
                }
            }


            // Validates the percentages, generates the sequences, places their start spots to work
            // out the frame height, and then moves to the position step.
            if (countNext == 3)
            {
                this.Text = "Stochastic spot family - Creating";

                // The percentages must add up to exactly 100, otherwise the configure step
                // repeats.
                if (ucConfigure.SumPercentage != 100)
                {
                    MessageBox.Show("The collective probability of all amino acids must be 100%!", "Error");
                    countNext--;
                    return;                  
                }
                else
                {
                    // Call method to generate sequence
                    float[] P = ucConfigure.getPercentageList();
                    IntPtr arr_sequences = generateStochasticSequences(P, numSeqs, seqLength);

                    // Cleared so that running this step again after Back replaces the earlier
                    // sequences rather than adding to them.
                    listSequences.Clear();
                    for (int i = 0; i < numSeqs; i++)
                    {
                        // Entries are read at a stride of IntPtr.Size, the pointer size of the
                        // process: sequence i sits at byte offset IntPtr.Size*i, so the third one
                        // is read at offset 16 in a 64-bit process.
                        IntPtr seqPtr = Marshal.ReadIntPtr(arr_sequences, IntPtr.Size*i);

                        // PtrToStringAnsi reads up to the null terminator and makes a managed
                        // string, so the results stay valid after the unload call below.
                        string seqOut = Marshal.PtrToStringAnsi(seqPtr);
                        listSequences.Add(seqOut);
                    }

                    unloadStochasticSequences(numSeqs);

                    int numSpotInSeqs = 0;
                    for (int seqIndex = 0; seqIndex < listSequences.Count; seqIndex++)
                    {
                        if (listSequences[seqIndex].ToString().Length > frame.PeptideLength)
                            numSpotInSeqs = numSpotInSeqs + listSequences[seqIndex].ToString().Length - (frame.PeptideLength - 1);
                        else
                            numSpotInSeqs++;
                    }

                    // The progress bar gets one step per sequence, from 0 up to the sequence
                    // count.
                    statusProgressbar.Visible = true;
                    statusProgressbar.Minimum = 0;
                    statusProgressbar.Maximum = listSequences.Count;
                    statusProgressbar.Value = 0;
                    statusProgressbar.Step = 1;

                    // Draw sequence from start position

                    frame.ListStochastics.Clear();

                    for (int i = 0; i < listSequences.Count; i++)
                    {
                        // Each sequence takes the first free place found scanning rows top to
                        // bottom and columns left to right, and its start and end spot are the
                        // same cell.
                        StochasticSequence seq = new StochasticSequence();
                        string seqName = "Sequence " + (i + 1).ToString();
                        seq.Name = seqName;
                        seq.Sequence = listSequences[i].ToString();
                        seq.Width = frame.Width;

                        // Once a sequence is placed, drawFlag stops any further placement for it,
                        // but the loops keep running so gridlines are still drawn. A sequence that
                        // finds no free place is still added, with StartSpot left as the new
                        // object had it.
                        int drawFlag = 0; // 0: not yet, 1: finish
                        // The row advances by NumReplicas and stops while row + NumReplicas is
                        // still below NUM_ROWS, which keeps the extra row index written for a
                        // horizontal gridline inside the array.
                        for (int row = 0; row + frame.NumReplicas - 1 < Parameters.NUM_ROWS - 1; row = row + frame.NumReplicas)
                        {   
                            // Check if row is in grid of this frame                            
                            if ((row+1)%(frame.GridHeight+1) == 0 && frame.isApplyGrid)
                                row++;

                            // Is true when one of the NumReplicas rows starting at row is a
                            // gridline row; with GridHeight 3, rows 3, 7 and 11 are gridline rows,
                            // because (row + 1) % 4 == 0.
                            bool hasGridAtRow = false;
                            for (int i2 = 0; i2 < frame.NumReplicas; i2++)
                            {
                                if ((row + i2 + 1) % (frame.GridHeight + 1) == 0)
                                {
                                    hasGridAtRow = true;
                                    break;
                                }
                            }
                    
                            for (int col = 0; col < frame.Width; col++)
                            {                                
                                if (frame.isApplyGrid)
                                {   
                                    // With GridWidth 3, columns 3, 7 and 11 are gridline columns.
                                    // Marking them before the emptiness check below makes that
                                    // check find them occupied.
                                    if ((col + 1) % (frame.GridWidth + 1) == 0)
                                    {
                                        // Draw vertical gridlines
                                        for (int k = 0; k < frame.NumReplicas; k++)
                                        {
                                            frameGrid[row + k, col] = '1';
                                        }  
            
                                        // Draw horizontal gridlines
                                        if (hasGridAtRow)
                                        {
                                            frameGrid[row + frame.NumReplicas, col] = '1';
                                        }
                                    }

                                    // Check if the position is empty                            
                                    int countReplicasOfGrid = 0;
                                    if (!hasGridAtRow)
                                    {
                                        while (countReplicasOfGrid < frame.NumReplicas)
                                        {
                                            if (frameGrid[row + countReplicasOfGrid, col] != ' ')
                                                break;
                                            countReplicasOfGrid++;
                                        }                                        
                                    }
                                    else
                                    {
                                        // When a gridline row falls inside the block, one extra
                                        // row is scanned and a marked gridline cell counts as
                                        // free. The decrement after the loop takes that row back
                                        // out, so the count is compared against the replica rows
                                        // alone.
                                        while (countReplicasOfGrid < frame.NumReplicas+1)
                                        {
                                            if ((frameGrid[row + countReplicasOfGrid, col] != ' ') &&
                                                ((row + countReplicasOfGrid + 1) % (frame.GridHeight + 1) != 0))
                                                break;
                                            countReplicasOfGrid++;
                                        }    
                                    }

                                    // Choose start spot of sequence
                                    if (hasGridAtRow)
                                        countReplicasOfGrid--;

                                    if (countReplicasOfGrid >= frame.NumReplicas &&
                                        drawFlag == 0)
                                    {
                                        seq.StartSpot = new Spot(row, col);
                                        seq.EndSpot = new Spot(row, col);

                                        // Draw position for start cell
                                        if (!hasGridAtRow)
                                        {
                                            for (int k = 0; k < frame.NumReplicas; k++)
                                            {
                                                frameGrid[row + k, col] = '1';
                                            }
                                        }
                                        else
                                        {
                                            for (int k = 0; k < frame.NumReplicas+1; k++)
                                            {
                                                frameGrid[row + k, col] = '1';
                                            }
                                        }

                                        // Because later sequences can only take places later in
                                        // the scan order, the last one placed sets the final
                                        // height. For example, with Width 4, NumReplicas 2 and no
                                        // grid, sequences 1 to 4 fill row 0 and the fifth starts
                                        // at row 2, giving Height 4.
                                        frame.Height = row + frame.NumReplicas;
                                        if (hasGridAtRow)
                                            frame.Height++;
                                        drawFlag = 1;
                                    }
                                }
                                else // without grid
                                {
                                    // Check if the position is empty
                                    int countReplicasOfGrid = 0;
                                    while (countReplicasOfGrid < frame.NumReplicas)
                                    {
                                        if (frameGrid[row + countReplicasOfGrid, col] != ' ')
                                            break;
                                        countReplicasOfGrid++;
                                    }

                                    // Choose start spot of sequence
                                    if (frameGrid[row, col] == ' ' && frameGrid[row+1,col] == ' ' && drawFlag == 0)
                                    {
                                        seq.StartSpot = new Spot(row, col);
                                        seq.EndSpot = new Spot(row, col);

                                        // Draw position for start cell
                                        for (int k = 0; k < frame.NumReplicas; k++)
                                        {
                                            frameGrid[row + k, col] = '1';
                                        }
                                        // Height counts the rows down to the bottom of this
                                        // sequence's replica block.
                                        frame.Height = row + frame.NumReplicas;
                                        drawFlag = 1;
                                    }
                                }                       
                            }

                            // Check if row is in grid of this frame                            
                            if (hasGridAtRow && frame.isApplyGrid)
                                row++;     
                        }

                        frame.ListStochastics.Add(seq);
                        statusProgressbar.PerformStep();
                    }

                    statusProgressbar.Visible = false;
                    statusbarLabel.Text = "";

                    // Moves to the position step, starting ucHeight at the computed height and the
                    // frame width.
                    ucGrid.Visible = false;
                    ucConfigure.Visible = false;
                    ucPosFrame.Visible = true;
                    ucHeight.Visible = true;
                    ucHeight.FrameHeight = frame.Height;
                    ucHeight.FrameWidth = frame.Width;

                    int row_temp = frame.Height;
                    int col_temp = frame.Width;

                    // These locals hide the fields of the same name. Step 4 reads the chosen cell
                    // back from ucPosFrame, not from them.
                    Cell cell1 = util.FindReadyCell_FromLtoR(row_temp, col_temp, GridTable, 0, 0, ArrayHeight, ArrayWidth, ListSlides);
                    Cell cell2 = util.FindReadyCell_FromTtoB(row_temp, col_temp, GridTable, 0, 0, ArrayHeight, ArrayWidth, ListSlides);

                    ucPosFrame.ResetControl();
                    ucPosFrame.EnableRadioButton(true);
                    if (cell1 != null)
                    {
                        butNext.Enabled = true;
                        ucPosFrame.LabelText = "Start position";
                        ucPosFrame.SetCellValue(cell1, 1);
                    }
                    else
                        ucPosFrame.VisibleCell1 = false;

                    if (cell2 != null)
                    {
                        butNext.Enabled = true;
                        ucPosFrame.LabelText = "Start position";
                        ucPosFrame.SetCellValue(cell2, 2);
                    }
                    else
                        ucPosFrame.VisibleCell2 = false;

                    // With no candidate at all, both Next and the position control are disabled,
                    // so the user can only go back or cancel.
                    if (cell1 == null && cell2 == null)
                    {
                        butNext.Enabled = false;
                        ucPosFrame.LabelText = "There is no available space for this sequence! Please check the previous steps!";
                        ucPosFrame.Enabled = false;
                    }

                    // A frame narrower than 3 columns blocks the position step in the same way.
                    if (frame.Width < 3)
                    {
                        butNext.Enabled = false;
                        ucPosFrame.LabelText = "There is no available space for this sequence! Please check the previous steps!";
                        ucPosFrame.Enabled = false;
                    }

                    // The button is relabelled because the next click runs step 4 and closes the
                    // form.
                    butNext.Text = "Finish>";
                }
            }

            if (countNext == 4)
            {
                frame.Number = NumberFrame + 1;              
                // Height is taken from ucHeight rather than from the computed value, so a size the
                // user edited on the last screen is the one stored.
                frame.Height = ucHeight.FrameHeight;

                Cell c = new Cell();
                // As in ucPosFrame_EventHandle, the second option wins when both are checked.
                if (ucPosFrame.CheckCell1)
                    c = ucPosFrame.GetCellValue(1);
                if (ucPosFrame.CheckCell2)
                    c = ucPosFrame.GetCellValue(2);

                frame.SetFramePosition(c.numRow, c.numCol);

                this.Close();
            }
        }
        #endregion

        /// <summary>
        /// Decrements countNext first and then shows the screen for the new value. Every branch
        /// rebuilds frameGrid as blank at frame.Width, so the next generation run starts from an
        /// empty layout.
        /// </summary>
        private void butBack_Click(object sender, EventArgs e)
        {
            countNext--;
            // Coming back from the position step, the configure screen returns, Next gets its
            // label back, and both candidate options are made visible again for the next search.
            if (countNext == 2)
            {
                this.Text = "Stochastic spot family - Creating";
                ucPosFrame.Visible = false;
                ucHeight.Visible = false;
                ucConfigure.Visible = true;

                butNext.Text = "Next>";
                butNext.Enabled = true;
                ucPosFrame.VisibleCell1 = true;
                ucPosFrame.VisibleCell2 = true;

                statusbarLabel.Text = "Configuring";

                frameGrid = new char[Parameters.NUM_ROWS, frame.Width];

                for (int i = 0; i < Parameters.NUM_ROWS; i++)
                    for (int j = 0; j < frame.Width; j++)
                        frameGrid[i, j] = ' ';
            }

            if (usingGrid)
            {
                // With a grid, 1 is the grid step, so the configure screen is swapped for ucGrid.
                if (countNext == 1)
                {
                    ucConfigure.Visible = false;
                    ucGrid.Visible = true;
                    this.Text = "Defining grid";

                    frameGrid = new char[Parameters.NUM_ROWS, frame.Width];

                    for (int i = 0; i < Parameters.NUM_ROWS; i++)
                        for (int j = 0; j < frame.Width; j++)
                            frameGrid[i, j] = ' ';
                }
            }
            else
            {
                // Without a grid, 1 has no screen of its own on the way back, so it drops to 0 and
                // the define step below is shown.
                if (countNext == 1)
                {
                    countNext--;

                    frameGrid = new char[Parameters.NUM_ROWS, frame.Width];

                    for (int i = 0; i < Parameters.NUM_ROWS; i++)
                        for (int j = 0; j < frame.Width; j++)
                            frameGrid[i, j] = ' ';
                }
            }
                  
            // The define step is the first one, so Back is disabled again.
            if (countNext == 0)
            {
                this.Text = "Stochastic spot family - Creating";
                ucConfigure.Visible = false;
                ucDefine.Visible = true;

                statusbarLabel.Text = "";

                butBack.Enabled = false;

                frameGrid = new char[Parameters.NUM_ROWS, frame.Width];

                for (int i = 0; i < Parameters.NUM_ROWS; i++)
                    for (int j = 0; j < frame.Width; j++)
                        frameGrid[i, j] = ' ';
            }                        
        }

        /// <summary>
        /// Closes without running step 4, so frame.Number and the frame position are not set by
        /// this form.
        /// </summary>
        private void butCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
