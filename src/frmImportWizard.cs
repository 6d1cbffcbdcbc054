/*
 * A wizard form that turns a protein list file into a new spot-family frame and a start position
 * for it on the slide grid. The Next button drives a step counter. Step 1 reads and checks the
 * sequences. An optional page then defines a grid. Step 2 lays each sequence out as spots in a
 * private frame grid and works out the frame height. Two candidate start cells are then looked up
 * in the caller's GridTable, and the last step stores the chosen one in `frame` and closes. The
 * Back button moves the counter down and resets what the later steps built.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ValnoNo
{
    /// <summary>
    /// The public fields below are never assigned in this class, so whoever opens the form must set
    /// them before it loads; `frame` holds the result after the form closes.
    /// </summary>
    public class frmImportWizard : System.Windows.Forms.Form
    {
        #region Variables
        /// <summary>
        /// Occupancy table of the whole array. It is only read here, by the utilities search and
        /// readiness calls, with ArrayHeight and ArrayWidth as its bounds.
        /// </summary>
        public char[,] GridTable;
        /// <summary>
        /// Passed unchanged to both start-cell searches.
        /// </summary>
        public System.Collections.ArrayList ListSlides;
        public System.Collections.ArrayList ListFrames;
        /// <summary>
        /// Zero-based; the default name shows NumberFrame + 1, and the finished frame gets the same
        /// number.
        /// </summary>
        public int NumberFrame;
        ucImportProtein ucImport;
        ucFrameHeight ucHeight;
        ucPositionFrame ucPosFrame;
        ucApplyGrid ucGrid;

        /// <summary>
        /// Handed to the import page and the grid page, which load their own settings from it.
        /// </summary>
        public string ConfigurationFile;
        /// <summary>
        /// Result object, created fresh in the Load handler and filled in step by step until Finish
        /// sets its position.
        /// </summary>
        public PFrame frame;

        /// <summary>
        /// Scratch layout of NUM_ROWS rows by frame.Width columns, where ' ' is free and '1' is
        /// taken. Step 1 allocates it and Back resets it to the grid page, so step 2 always starts
        /// from an empty frame.
        /// </summary>
        private char[,] frameGrid;
        /// <summary>
        /// Set only by the height-change handler; step 2 declares locals with the same names, so
        /// these keep the last handler result.
        /// </summary>
        private Cell cell1, cell2;

        utilities util;
        /// <summary>
        /// Wizard step counter. Each Next click adds one before the step runs, a failed check
        /// subtracts it again, and Back subtracts one. 1 is the grid page, 2 lays out spots and
        /// shows the position page, and 3 finishes.
        /// </summary>
        int countNext;
        string proteinFile;
        bool usingGrid;
        /// <summary>
        /// ImportSequence objects parsed in step 1 and laid out in step 2; only the Name and
        /// Sequence from the file are kept.
        /// </summary>
        System.Collections.ArrayList listseqs;
        /// <summary>
        /// Bounds of GridTable for the search calls; they must match its real size.
        /// </summary>
        public int ArrayWidth;
        public int ArrayHeight;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button butBack;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butNext;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel statusbarLabel;
        private System.Windows.Forms.ToolStripProgressBar statusProgressbar;
        #endregion

        /// <summary>
        /// The last imported file path starts empty and the grid option starts off until step 1
        /// reads it from the import page.
        /// </summary>
        public frmImportWizard()
        {
            InitializeComponent();
            util = new utilities();
            proteinFile = "";
            usingGrid = false;
        }

        /// <summary>
        /// Builds the four page controls into the same panel with only the import page visible,
        /// wires the height and position change events, and starts a new frame. Back is disabled
        /// because there is no earlier page.
        /// </summary>
        private void frmImportWizard_Load(object sender, System.EventArgs e)
        {
            // The designer sets placeholder texts, which are replaced here.
            statusbarLabel.Text = "";
            statusProgressbar.Visible = false;
            countNext = 0;

            butBack.Text = "<Back";
            butNext.Text = "Next>";
            butCancel.Text = "Cancel";

            ucImport = new ucImportProtein();
            ucImport.ConfigurationFile = ConfigurationFile;
            ucImport.Location = new System.Drawing.Point(2, 70);
            ucImport.Size = new System.Drawing.Size(542, 221);
            // Default frame name built from the one-based number.
            ucImport.FrameName = "Spot family " + (NumberFrame + 1).ToString();
            panel1.Controls.Add(ucImport);

            ucGrid = new ucApplyGrid();
            ucGrid.ConfigurationFile = ConfigurationFile;
            ucGrid.Location = new System.Drawing.Point(2, 60);
            ucGrid.Size = new System.Drawing.Size(542, 282);
            ucGrid.Visible = false;
            panel1.Controls.Add(ucGrid);

            ucPosFrame = new ucPositionFrame();
            ucPosFrame.Location = new System.Drawing.Point(2, 171);
            ucPosFrame.Size = new System.Drawing.Size(542, 118);
            // Each position change is checked against GridTable by ucPosFrame_EventHandle.
            ucPosFrame.MyEvent += new CheckSuitablePositionEventHandler(ucPosFrame_EventHandle);
            ucPosFrame.Visible = false;
            panel1.Controls.Add(ucPosFrame);

            ucHeight = new ucFrameHeight();
            ucHeight.Location = new System.Drawing.Point(2, 61);
            ucHeight.Size = new System.Drawing.Size(542, 258);
            // A height change searches again for start cells in ucHeight_EventHandle.
            ucHeight.MyEvent += new FrameHeightEventHandler(ucHeight_EventHandle);
            ucHeight.Visible = false;
            panel1.Controls.Add(ucHeight);

            frame = new PFrame();
            butBack.Enabled = false;
        }
        // Event handler for change frame height
        void ucHeight_EventHandle(object sender, System.EventArgs e)
        {
            // Searches GridTable again for the current height and width, once left to right and
            // once top to bottom, both from cell (0, 0). Each cell found becomes option 1 or 2 on
            // the position page and enables Next; a missing one hides its option.
            int w = ucHeight.FrameWidth;
            int h = ucHeight.FrameHeight;

            //Find 2 position
            cell1 = util.FindReadyCell_FromLtoR(h, w, GridTable, 0, 0, ArrayHeight, ArrayWidth, ListSlides);
            cell2 = util.FindReadyCell_FromTtoB(h, w, GridTable, 0, 0, ArrayHeight, ArrayWidth, ListSlides);

            // Clear the old options before filling in new ones, so a cell from an earlier height
            // is never left on show.
            ucPosFrame.ResetControl();
            ucPosFrame.EnableRadioButton(true);

            if (cell1 != null)
            {
                butNext.Enabled = true;
                ucPosFrame.SetCellValue(cell1, 1);
            }
            else
            {
                ucPosFrame.VisibleCell1 = false;
            }

            if (cell2 != null)
            {
                butNext.Enabled = true;
                ucPosFrame.SetCellValue(cell2, 2);
            }
            else
            {
                ucPosFrame.VisibleCell2 = false;
            }

            // Only when both searches fail is Next disabled and the user told there is no room.
            if (cell1 == null && cell2 == null)
            {
                butNext.Enabled = false;
                ucPosFrame.LabelText = "There is no available space for this sequence!";
            }


        }
        // Event handler for change frame position
        void ucPosFrame_EventHandle(object sender, System.EventArgs e)
        {
            // Takes the cell from whichever option is checked; option 2 is read last, so it wins
            // if both report checked. The cell is then tested with isReadyCell for the current
            // height and width, and Next follows the result.
            int w = ucHeight.FrameWidth;
            int h = ucHeight.FrameHeight;

            // A default Cell is used only if neither option is checked.
            Cell cell = new Cell();
            if (ucPosFrame.CheckCell1)
            {
                cell = ucPosFrame.GetCellValue(1);
            }
            if (ucPosFrame.CheckCell2)
            {
                cell = ucPosFrame.GetCellValue(2);
            }

            bool isready = util.isReadyCell(cell.numRow, cell.numCol, h, w, GridTable, ArrayHeight, ArrayWidth);
            if (isready == false)
            {
                butNext.Enabled = false;
                ucPosFrame.LabelText = "The position is not ready for frame! Please choose another position.";
            }
            else
            {
                butNext.Enabled = true;
                ucPosFrame.LabelText = "Start position";
            }

        }

        /// <summary>
        /// Runs the current step after raising the counter. The step blocks are plain ifs in order,
        /// so one click can run more than one: without a grid, step 1 raises the counter to 2
        /// itself and step 2 runs in the same click. Every early return lowers the counter first,
        /// which undoes the click.
        /// </summary>
        private void butNext_Click(object sender, System.EventArgs e)
        {
            countNext++;
            statusbarLabel.Text = "Reading...";

            // Step 1: copy the frame settings from the import page, read the file, and check each
            // sequence on its own against the frame's capacity.
            if (countNext == 1)
            {
                //Read protein list
                if (ucImport.ProteinFile == "")
                {
                    MessageBox.Show("Please choose Protein file!", "Warning");
                    countNext--;
                    return;
                }

                //Setting information for new frame
                butBack.Enabled = true;
                frame.Name = ucImport.FrameName;
                frame.Width = ucImport.FrameWidth;
                frame.ControlSequence1 = ucImport.ControlSequence1;
                frame.ControlSequence2 = ucImport.ControlSequence2;

                // A blank border pattern defaults to "XY" on both the page and the frame, so later
                // steps and the grid page see the same value.
                if (ucImport.BorderPattern.Trim() == "")
                {
                    ucImport.BorderPattern = "XY";
                    frame.BorderPattern = "XY";
                }
                else
                {
                    frame.BorderPattern = ucImport.BorderPattern;
                }

                frame.PeptideLength = ucImport.PeptideLength;
                frame.NumReplicas = ucImport.NumReplicas;

                // New empty layout as wide as the frame; step 1 never writes it, so it only serves
                // as the capacity count below.
                frameGrid = new char[Parameters.NUM_ROWS, frame.Width];
                for (int i = 0; i < Parameters.NUM_ROWS; i++)
                {
                    for (int j = 0; j < frame.Width; j++)
                    {
                        frameGrid[i, j] = ' ';
                    }
                }
                string filename = ucImport.ProteinFile;
                proteinFile = ucImport.ProteinFile;
                listseqs = new ArrayList();
                ArrayList texts = new ArrayList();

                // The file is opened with FileShare.ReadWrite so it can still be read while
                // another program has it open. Empty lines and lines starting with '#' are dropped
                // before any parsing.
                System.IO.Stream filestream = new FileStream(filename, FileMode.Open, FileAccess.Read,
                   FileShare.ReadWrite);
                StreamReader streamreader = new StreamReader(filestream);
                string s = "";
                while ((s = streamreader.ReadLine()) != null)
                {
                    if (s != "")
                    {
                        if (s[0].CompareTo('#') != 0)
                        {
                            texts.Add(s);
                        }
                    }
                }
                streamreader.Close();
                statusbarLabel.Visible = true;
                statusProgressbar.Visible = true;
                statusProgressbar.Minimum = 0;
                statusProgressbar.Maximum = texts.Count;
                statusProgressbar.Value = 0;
                statusProgressbar.Step = 1;
                int count = 0;
                // A first line whose three trimmed fields are exactly "Sequence identifier",
                // "Sequence description" and "Sequence" is a header and is skipped by starting at
                // index 1.
                if (texts.Count > 0 && texts[0].ToString().Trim() != "" && texts[0].ToString().IndexOf(',') >= 0)
                {
                    string[] arr1 = new string[3];
                    arr1[0] = texts[0].ToString().Substring(0, texts[0].ToString().IndexOf(','));
                    arr1[1] = texts[0].ToString().Substring(texts[0].ToString().IndexOf(',') + 1, texts[0].ToString().LastIndexOf(',') - texts[0].ToString().IndexOf(',') - 1);
                    arr1[2] = texts[0].ToString().Substring(texts[0].ToString().LastIndexOf(',') + 1);
                    if (arr1[0].Trim().CompareTo("Sequence identifier") == 0 && arr1[1].Trim().CompareTo("Sequence description") == 0 && arr1[2].Trim().CompareTo("Sequence") == 0)
                    {
                        count = 1;
                    }
                }
                // Each line is split at its first and last comma, so the description may hold
                // commas: "P1,kinase, human,ACDE" gives "P1", "kinase, human" and "ACDE". A line
                // with no comma after position 0 is skipped, but the progress bar still steps for
                // it.
                for (; count < texts.Count; count++)
                {
                    if (texts[count].ToString().Trim() != "" && texts[count].ToString().IndexOf(',') > 0 && texts[count].ToString().LastIndexOf(',') != texts[count].ToString().Length)
                    {
                        string[] arr = new string[3];
                        arr[0] = texts[count].ToString().Substring(0, texts[count].ToString().IndexOf(','));
                        arr[1] = texts[count].ToString().Substring(texts[count].ToString().IndexOf(',') + 1, texts[count].ToString().LastIndexOf(',') - texts[count].ToString().IndexOf(',') - 1);
                        arr[2] = texts[count].ToString().Substring(texts[count].ToString().LastIndexOf(',') + 1);
                        if (arr.Length != 3)
                        {
                            MessageBox.Show("Protein list file is wrong format!", "Error");
                            countNext--;
                            if (countNext == 0)
                            {
                                butBack.Enabled = false;
                            }
                            return;
                        }

                        // Rows with an empty identifier or sequence are skipped without error.
                        if (arr[0] != "" && arr[2] != "")
                        {
                            // Every character of the sequence must be in
                            // util.getStringAminoAcids(); the first one that is not rejects the
                            // whole file.
                            for(int i = 0; i< arr[2].Length; i++)
                            {
                                char aa = arr[2][i];
                                if(!util.getStringAminoAcids().Contains(aa.ToString()))
                                {
                                    MessageBox.Show("Protein list file is wrong format!", "Error");
                                    countNext--;
                                    if (countNext == 0)
                                    {
                                        butBack.Enabled = false;
                                    }
                                    return;                                    
                                }
                            }
                            ImportSequence importSequence = new ImportSequence();
                            importSequence.Name = arr[0];
                            importSequence.Sequence = arr[2];
                            importSequence.Width = frame.Width;
                            // Counts free spots in the empty frame: bands of NumReplicas rows from
                            // row 0, each column of a band being one spot. With 10 rows and 3
                            // replicas, the bands start at rows 0, 3 and 6, so a width of 4 gives
                            // 12 spots.
                            int avaiSpotNumber = 0;
                            for (int ns = 0; ns < Parameters.NUM_ROWS - 1 && ns + frame.NumReplicas <= Parameters.NUM_ROWS; ns += frame.NumReplicas)
                            {
                                for (int ms = 0; ms < frame.Width; ms++)
                                {
                                    int sp = 0;
                                    for (sp = 0; sp < frame.NumReplicas; sp++)
                                    {
                                        if (frameGrid[ns + sp, ms] != ' ')
                                            break;
                                    }
                                    if (sp >= frame.NumReplicas)
                                    {
                                        avaiSpotNumber++;
                                    }
                                }
                            }
                            // A sequence longer than PeptideLength fails when fewer than its
                            // length minus PeptideLength spots are free; with length 10 and
                            // PeptideLength 8, that means fewer than 2. Any shorter sequence only
                            // needs one spot.
                            if (importSequence.Sequence.Length > frame.PeptideLength)
                            {
                                if (avaiSpotNumber < importSequence.Sequence.Length - frame.PeptideLength)
                                {
                                    //error
                                    statusbarLabel.Text = "";
                                    statusProgressbar.Visible = false;
                                    MessageBox.Show("Out of available space with the protein list!", "Error");
                                    countNext--;
                                    if (countNext == 0)
                                    {
                                        butBack.Enabled = false;
                                    }
                                    // A failure clears the frame's list, so no partial import from
                                    // an earlier pass is left behind.
                                    frame.ListImportSequences.Clear();
                                    return;
                                }
                            }
                            else
                            {
                                if(avaiSpotNumber<1)
                                {
                                    statusbarLabel.Text = "";
                                    statusProgressbar.Visible = false;
                                    MessageBox.Show("Out of available space with the protein list!", "Error");
                                    countNext--;
                                    if (countNext == 0)
                                    {
                                        butBack.Enabled = false;
                                    }
                                    frame.ListImportSequences.Clear();
                                    return;                                    
                                }
                            }
                            listseqs.Add(importSequence);
                        }
                    }
                    statusProgressbar.PerformStep();
                }
                statusProgressbar.Visible = false;
                statusbarLabel.Text = "";
                // The grid choice is read only after the whole file has passed.
                usingGrid = ucImport.isApplyGrid;
                frame.isApplyGrid = usingGrid;
                if (usingGrid)
                {
                    // With a grid, stop on the grid page and seed it with the frame's control
                    // sequences and border pattern. Without one, the counter jumps to 2 so the
                    // layout step runs now.
                    if (countNext == 1)
                    {
                        ucImport.Visible = false;
                        ucGrid.Visible = true;
                        ucGrid.ControlSequence1 = frame.ControlSequence1;
                        ucGrid.ControlSequence2 = frame.ControlSequence2;
                        ucGrid.BorderPattern = frame.BorderPattern;
                        this.Text = "Defining grid";
                    }
                }
                else
                {
                    if (countNext == 1)
                    {
                        countNext++;
                    }
                }
            }

            // Step 2: record the grid settings if any, then place every sequence in frameGrid in
            // file order. Later sequences continue after the spots taken by earlier ones.
            if (countNext == 2)
            {
                //create frame
                if (frame.isApplyGrid)
                {
                    // A zero grid height or width is refused, with one message for each zero
                    // value, and the click is undone.
                    if (ucGrid.GridHeight == 0 || ucGrid.GridWidth == 0)
                    {
                        if (ucGrid.GridHeight == 0)
                        {
                            MessageBox.Show("Please do not use Zero for grid height!", "Error");
                        }
                        if (ucGrid.GridWidth == 0)
                        {
                            MessageBox.Show("Please do not use Zero for grid width!", "Error");
                        }
                        countNext--;
                        return;
                    }
                    else
                    {
                        frame.GridWidth = ucGrid.GridWidth;
                        frame.GridHeight = ucGrid.GridHeight;
                        frame.GridControlSequence1 = ucGrid.ControlSequence1;
                        frame.GridControlSequence2 = ucGrid.ControlSequence2;
                        frame.GridBorderPattern = ucGrid.BorderPattern;
                    }
                }
                this.Text = "Imported spot family - Creating";
                statusbarLabel.Visible = true;
                statusProgressbar.Visible = true;
                statusProgressbar.Minimum = 0;
                statusProgressbar.Maximum = listseqs.Count;
                statusProgressbar.Value = 0;
                statusProgressbar.Step = 1;


                int countSeqs = 0;
                // The list is rebuilt from listseqs each time this step runs, so going Back and
                // Next again does not add sequences twice.
                frame.ListImportSequences.Clear();
                while (countSeqs < listseqs.Count)
                {
                    ImportSequence importSequence = (ImportSequence)listseqs[countSeqs];
                    // countaa counts spots placed for a long sequence; countsave keeps a short
                    // sequence to a single spot.
                    int countaa = 0;
                    int countsave = 0;
                    // Bands of NumReplicas rows are scanned top to bottom, and each band's columns
                    // left to right. A band must end before the last row of frameGrid.
                    for (int ns = 0; (ns + frame.NumReplicas - 1) < Parameters.NUM_ROWS - 1; ns += frame.NumReplicas)
                    {
                        // With a grid, a row r where (r + 1) % (GridHeight + 1) == 0 is a
                        // separator row, and a band never starts on one. With GridHeight 4 these
                        // are rows 4, 9, 14 and so on.
                        if((ns+1) % (frame.GridHeight+1) == 0 && ns != 0 && frame.isApplyGrid)
                        {
                            ns = ns + 1;
                        }
                        // apply is true when the band covers a separator row. With GridHeight 4
                        // and 3 replicas, the band at row 3 covers row 4, so it claims rows 3 to 6
                        // and the next band starts at row 7.
                        bool apply = false;
                        for (int sp = 0; sp < frame.NumReplicas; sp++)
                        {
                            if ((ns + sp + 1) % (frame.GridHeight + 1) == 0 && ns != 0)
                            {
                                apply = true;
                            }
                        }
                        for (int ms = 0; ms < frame.Width; ms++)
                        {
                            
                            if (frame.isApplyGrid == false)
                            {
                                // Without a grid, each free band-column (NumReplicas free cells)
                                // takes one peptide and is marked '1'. The first spot sets
                                // StartSpot, and the spot that reaches the count sets EndSpot and
                                // the frame height.
                                if (importSequence.Sequence.Length > frame.PeptideLength)
                                {
                                    //sequnece = 4, peptideLength = 3: sequence can use 2 time with 1 position = 4 - (3 - 1)
                                    if (countaa < importSequence.Sequence.Length - (frame.PeptideLength - 1))
                                    {
                                        int sp = 0;
                                        for (sp = 0; sp < frame.NumReplicas; sp++)
                                        {
                                            if (frameGrid[ns + sp, ms] != ' ')
                                                break;
                                        }
                                        if (sp >= frame.NumReplicas)
                                        {
                                            if (countaa == 0)
                                            {
                                                importSequence.StartSpot = new Spot(ns, ms);
                                            }
                                            for (int ps = 0; ps < frame.NumReplicas; ps++)
                                            {
                                                frameGrid[ns + ps, ms] = '1';
                                            }
                                            countaa++;
                                        }
                                        if (countaa == importSequence.Sequence.Length - (frame.PeptideLength - 1))
                                        {
                                            importSequence.EndSpot = new Spot(ns, ms);
                                            // Height runs to the bottom of the band holding the
                                            // last spot, so the last sequence placed decides the
                                            // final value.
                                            frame.Height = ns + frame.NumReplicas;
                                        }
                                    }
                                }
                                else
                                {
                                    // A sequence no longer than PeptideLength takes only the first
                                    // free band-column, which is both its start and its end spot.
                                    int ps = 0;
                                    for (ps = 0; ps < frame.NumReplicas; ps++)
                                    {
                                        if (frameGrid[ns + ps, ms] != ' ')
                                            break;
                                    }
                                    if (ps >= frame.NumReplicas && countsave == 0)
                                    {
                                        importSequence.StartSpot = new Spot(ns, ms);
                                        importSequence.EndSpot = new Spot(ns, ms);
                                        for (int sp = 0; sp < frame.NumReplicas; sp++)
                                        {
                                            frameGrid[ns + sp, ms] = '1';
                                        }
                                        frame.Height = ns + frame.NumReplicas;
                                        countsave++;
                                    }
                                }
                            }
                            else //if apply grid
                            {
                                // With a grid, a column c where (c + 1) % (GridWidth + 1) == 0 is
                                // a separator. It is marked taken before the free check so no
                                // peptide lands there; with GridWidth 5 these are columns 5, 11,
                                // 17 and so on.
                                if((ms+1)%(frame.GridWidth +1) == 0 && ms!=0)
                                {
                                    for (int sp = 0; sp < frame.NumReplicas; sp++)
                                    {
                                        frameGrid[ns + sp, ms] = '1';
                                    }
                                    if(apply)
                                    {
                                        frameGrid[ns + frame.NumReplicas, ms] = '1';
                                    }
                                }
                                if (importSequence.Sequence.Length > frame.PeptideLength)
                                {
                                    if (countaa < importSequence.Sequence.Length - (frame.PeptideLength - 1))
                                    {
                                        int sp = 0;
                                        if(!apply)
                                        {
                                            for (sp = 0; sp < frame.NumReplicas; sp++)
                                            {
                                                if (frameGrid[ns + sp, ms] != ' ')
                                                    break;
                                            }
                                        }
                                        else
                                        {
                                            // In a band with a separator, NumReplicas + 1 rows are
                                            // checked, and a taken cell in a row where (ns + sp) %
                                            // (GridHeight + 1) == 0 does not block the spot.
                                            for (sp = 0; sp < frame.NumReplicas + 1; sp++)
                                            {
                                                if (frameGrid[ns + sp,ms] != ' ' && (ns+sp) % (frame.GridHeight+1) !=0 )
                                                    break;
                                            }                                            
                                        }
                                        // A full pass over NumReplicas + 1 rows ends at
                                        // NumReplicas + 1. The decrement brings it back to
                                        // NumReplicas, so the same >= test works for both kinds of
                                        // band.
                                        if (apply)
                                            sp--;
                                        if (sp >= frame.NumReplicas)
                                        {
                                            if (countaa == 0)
                                            {
                                                importSequence.StartSpot = new Spot(ns, ms);
                                            }
                                            if (!apply)
                                            {
                                                for (int ps = 0; ps < frame.NumReplicas; ps++)
                                                {
                                                    frameGrid[ns + ps, ms] = '1';
                                                }
                                            }
                                            else
                                            {
                                                // The extra row in this band is marked as well, so
                                                // later sequences cannot use it.
                                                for (int ps = 0; ps < frame.NumReplicas + 1; ps++)
                                                {
                                                    frameGrid[ns + ps, ms] = '1';
                                                }                                                    
                                            }
                                            countaa++;
                                        }
                                        if (countaa == importSequence.Sequence.Length - (frame.PeptideLength - 1))
                                        {
                                            importSequence.EndSpot = new Spot(ns, ms);
                                            frame.Height = ns + frame.NumReplicas;
                                            // Height counts the separator row inside the last
                                            // band.
                                            if (apply)
                                            {
                                                frame.Height = frame.Height + 1;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    int ps = 0;
                                    if (!apply)
                                    {
                                        for (ps = 0; ps < frame.NumReplicas; ps++)
                                        {
                                            if (frameGrid[ns + ps, ms] != ' ')
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        for (ps = 0; ps < frame.NumReplicas + 1; ps++)
                                        {
                                            if (frameGrid[ns +ps, ms] != ' ' && (ns+ps)%(frame.GridHeight+1)!=0)
                                                break;
                                        }
                                    }
                                    if (apply)
                                        ps--;
                                    if (ps >= frame.NumReplicas && countsave == 0)
                                    {
                                        importSequence.StartSpot = new Spot(ns, ms);
                                        importSequence.EndSpot = new Spot(ns, ms);
                                        if (!apply)
                                        {
                                            for (int sp = 0; sp < frame.NumReplicas; sp++)
                                            {
                                                frameGrid[ns + sp, ms] = '1';
                                            }
                                        }
                                        else
                                        {
                                            for (int sp = 0; sp < frame.NumReplicas + 1; sp++)
                                            {
                                                frameGrid[ns + sp, ms] = '1';
                                            }
                                        }
                                        frame.Height = ns + frame.NumReplicas;
                                        if (apply)
                                        {
                                            frame.Height = frame.Height + 1;
                                        }
                                        countsave++;
                                    }
                                }
                            }
                        }
                        // Skip the extra row a separator band took, so the next band starts below
                        // it.
                        if (apply && frame.isApplyGrid)
                            ns = ns + 1;
                    }
                    frame.ListImportSequences.Add(importSequence);
                    countSeqs++;
                    statusProgressbar.PerformStep();
                }
                statusProgressbar.Visible = false;
                statusbarLabel.Text = "";
                // Show the last page: the height editor and the start-position choice together.
                ucImport.Visible = false;
                ucGrid.Visible = false;
                ucPosFrame.Visible = true;
                ucHeight.Visible = true;

                // The editor starts from the computed height; the user can change it, and that
                // change reruns the start-cell search.
                ucHeight.FrameHeight = frame.Height;
                ucHeight.FrameWidth = frame.Width;

                //Find 2 position
                int h = frame.Height; int w = frame.Width;
                Cell cell1 = util.FindReadyCell_FromLtoR(h, w, GridTable, 0, 0, ArrayHeight, ArrayWidth, ListSlides);
                Cell cell2 = util.FindReadyCell_FromTtoB(h, w, GridTable, 0, 0, ArrayHeight, ArrayWidth, ListSlides);
                ucPosFrame.ResetControl();
                ucPosFrame.EnableRadioButton(true);

                if (cell1 != null)
                {
                    butNext.Enabled = true;
                    ucPosFrame.LabelText = "Start position";
                    ucPosFrame.SetCellValue(cell1, 1);
                }
                else
                {
                    ucPosFrame.VisibleCell1 = false;
                }

                if (cell2 != null)
                {
                    butNext.Enabled = true;
                    ucPosFrame.LabelText = "Start position";
                    ucPosFrame.SetCellValue(cell2, 2);
                }
                else
                {
                    ucPosFrame.VisibleCell2 = false;
                }

                // With no cell from either search, Next is disabled and the position page is
                // locked.
                if (cell1 == null && cell2 == null)
                {
                    butNext.Enabled = false;
                    ucPosFrame.LabelText = "There is no available space for this sequence! Please check the previous steps!";
                    ucPosFrame.Enabled = false;
                }

                // A frame narrower than 3 columns also locks the position page, whatever the
                // searches found.
                if (frame.Width < 3)
                {
                    ucPosFrame.LabelText = "There is no available space for this sequence! Please check the previous steps!";
                    ucPosFrame.Enabled = false;
                }

                // The next click runs step 3.
                butNext.Text = "Finish>";
            }

            // Step 3: store the number, the height as last edited, and the checked start cell. The
            // cell is chosen the same way as in the position handler, then the form closes.
            if (countNext == 3)
            {
                frame.Number = NumberFrame + 1;
                frame.Height = ucHeight.FrameHeight;

                Cell cell = new Cell();
                if (ucPosFrame.CheckCell1)
                {
                    cell = ucPosFrame.GetCellValue(1);
                }
                if (ucPosFrame.CheckCell2)
                {
                    cell = ucPosFrame.GetCellValue(2);
                }
                frame.SetFramePosition(cell.numRow, cell.numCol);

                Close();
                return;
            }
        }

        /// <summary>
        /// Steps back one page. On the grid page, the layout is cleared so step 2 can place the
        /// spots again from scratch. Without a grid, step 1 skipped page 1, so a second decrement
        /// lands on the file page. Back on the file page, the frame's sequence list is cleared and
        /// both position options are shown again.
        /// </summary>
        private void butBack_Click(object sender, System.EventArgs e)
        {
            countNext--;
            if (usingGrid)
            {
                if (countNext == 1)
                {
                    ucPosFrame.Visible = false;
                    ucHeight.Visible = false;
                    ucGrid.Visible = true;
                    butNext.Text = "Next>";
                    this.Text = "Defining grid";
                    frameGrid = new char[Parameters.NUM_ROWS, frame.Width];
                    for (int i = 0; i < Parameters.NUM_ROWS; i++)
                    {
                        for (int j = 0; j < frame.Width; j++)
                        {
                            frameGrid[i, j] = ' ';
                        }
                    }
                }
            }
            else
            {
                if (countNext == 1)
                {
                    countNext--;
                }
            }
            if (countNext == 0)
            {
                ucPosFrame.Visible = false;
                ucHeight.Visible = false;
                ucImport.Visible = true;
                butNext.Text = "Next>";
                butBack.Enabled = false;
                butNext.Enabled = true;
                ucPosFrame.VisibleCell1 = true;
                ucPosFrame.VisibleCell2 = true;
                frame.ListImportSequences.Clear();
            }
        }

        /// <summary>
        /// Closes without finishing; `frame` keeps whatever the earlier steps had set.
        /// </summary>
        private void butCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Frees designer components before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout: the page panel, the three buttons and a status strip with a label and
        /// progress bar. The button captions are replaced in the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportWizard));
            this.panel1 = new System.Windows.Forms.Panel();
            this.butBack = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.butNext = new System.Windows.Forms.Button();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusbarLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusProgressbar = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(0, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(551, 392);
            this.panel1.TabIndex = 4;
            // 
            // butBack
            // 
            this.butBack.Location = new System.Drawing.Point(294, 400);
            this.butBack.Name = "butBack";
            this.butBack.Size = new System.Drawing.Size(75, 23);
            this.butBack.TabIndex = 6;
            this.butBack.Text = "button1";
            this.butBack.UseVisualStyleBackColor = true;
            this.butBack.Click += new System.EventHandler(this.butBack_Click);
            // 
            // butCancel
            // 
            this.butCancel.Location = new System.Drawing.Point(454, 400);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 23);
            this.butCancel.TabIndex = 7;
            this.butCancel.Text = "button1";
            this.butCancel.UseVisualStyleBackColor = true;
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // butNext
            // 
            this.butNext.Location = new System.Drawing.Point(368, 400);
            this.butNext.Name = "butNext";
            this.butNext.Size = new System.Drawing.Size(75, 23);
            this.butNext.TabIndex = 5;
            this.butNext.Text = "button1";
            this.butNext.UseVisualStyleBackColor = true;
            this.butNext.Click += new System.EventHandler(this.butNext_Click);
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.panel1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.butBack);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.butNext);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.butCancel);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(551, 430);
            this.toolStripContainer1.Location = new System.Drawing.Point(0, -1);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(551, 452);
            this.toolStripContainer1.TabIndex = 8;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusbarLabel,
            this.statusProgressbar});
            this.statusStrip1.Location = new System.Drawing.Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(551, 22);
            this.statusStrip1.TabIndex = 0;
            // 
            // statusbarLabel
            // 
            this.statusbarLabel.Name = "statusbarLabel";
            this.statusbarLabel.Size = new System.Drawing.Size(109, 17);
            this.statusbarLabel.Text = "toolStripStatusLabel1";
            // 
            // statusProgressbar
            // 
            this.statusProgressbar.Name = "statusProgressbar";
            this.statusProgressbar.Size = new System.Drawing.Size(100, 16);
            // 
            // frmImportWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(551, 452);
            this.Controls.Add(this.toolStripContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImportWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Imported spot family - Creating";
            this.Load += new System.EventHandler(this.frmImportWizard_Load);
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
