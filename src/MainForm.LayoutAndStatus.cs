/*
 * Places a frame's import and stochastic sequences on a row-by-column occupancy grid. It records
 * where each sequence starts and ends and how many rows the frame uses. In grid mode it also
 * reserves the separator columns and rows between microarray blocks. The remaining members link
 * drawing objects to treeView1, run the printer export dialog, pass status text and progress steps
 * to the parent DesignerForm (moving status updates onto the UI thread), and start
 * background-control association for a frame.
 */
namespace ValnoNo
{
    using System;
    using System.Threading;
    using System.Windows.Forms;

    public partial class MainForm : UserControl
    {
        /// <summary>
        /// Computes placement in list order, first fit: every import sequence, then every
        /// stochastic sequence, scans row blocks top to bottom and columns left to right, and takes
        /// the first block whose cells are still free. StartSpot, EndSpot and frame.Height are
        /// written as side effects. Height holds whatever value the last placement wrote.
        /// </summary>
        private void RearrangePositionInFrame(ref PFrame frame)
        {
            // Occupancy map built fresh on each call: ' ' means free and '1' means taken by a
            // sequence or a grid separator. Its height is the fixed NUM_ROWS, and its width
            // follows the frame.
            var cells = new char[Parameters.NUM_ROWS, frame.Width];

            // init cells
            for (int i = 0; i < Parameters.NUM_ROWS; i++)
            {
                for (int j = 0; j < frame.Width; j++)
                {
                    cells[i, j] = ' ';
                }
            }

            // Earlier sequences in the list claim cells first, so list order decides which
            // positions later sequences can still get.
            for (int indexS = 0; indexS < frame.ListImportSequences.Count; indexS++)
            {
                var importSequence = (ImportSequence)frame.ListImportSequences[indexS];
                // count is the number of blocks placed so far for a long sequence. countForSingle
                // stops a short sequence from being placed more than once.
                int count = 0;
                int countForSingle = 0;
                // Steps through blocks of NumReplicas rows. The condition is the same as j +
                // NumReplicas < NUM_ROWS, so the row just below a block still exists when the test
                // is made. With NumReplicas 2, j runs 0, 2, 4 and so on.
                for (int j = 0; j + frame.NumReplicas - 1 < Parameters.NUM_ROWS - 1; j += frame.NumReplicas)
                {
                    // In grid mode this skips a separator row. With GridHeight 3, the rows where
                    // (j + 1) % 4 == 0 are 3, 7 and 11, so j = 7 moves to 8. Row 0 is exempt.
                    if ((j + 1) % (frame.GridHeight + 1) == 0 && j != 0 && frame.isApplyGrid)
                    {
                        j = j + 1;
                    }

                    // Set when any row of the block satisfies the separator test. For example,
                    // with GridHeight 3 and NumReplicas 2, j = 2 covers rows 2 and 3, and row 3
                    // gives (2 + 1 + 1) % 4 == 0. The flag is only used in grid mode.
                    bool gridHeightFlag = false;
                    for (int couT = 0; couT < frame.NumReplicas; couT++)
                    {
                        if ((j + couT + 1) % (frame.GridHeight + 1) == 0 && j != 0)
                        {
                            gridHeightFlag = true;
                        }
                    }

                    // Each column of the block is tried in turn. A long sequence takes one block
                    // per column until it has all the blocks it needs.
                    for (int k = 0; k < frame.Width; k++)
                    {
                        if (!frame.isApplyGrid)
                        {
                            // NormalArray
                            if (importSequence.Sequence.Length > frame.PeptideLength)
                            {
                                // long sequence
                                if (count < importSequence.Sequence.Length - (frame.PeptideLength - 1))
                                {
                                    // A long sequence needs Length - (PeptideLength - 1) blocks,
                                    // the number of PeptideLength-long windows in it. For example,
                                    // length 15 with PeptideLength 10 needs 6 blocks.
                                    int countTmp = 0;
                                    // The loop stops at the first occupied row. countTmp reaches
                                    // NumReplicas only if all rows of the block in this column are
                                    // free.
                                    for (countTmp = 0; countTmp < frame.NumReplicas; countTmp++)
                                    {
                                        if (cells[(j + countTmp), k] != ' ')
                                        {
                                            break;
                                        }
                                    }

                                    if (countTmp >= frame.NumReplicas)
                                    {
                                        // available
                                        if (count == 0)
                                        {
                                            // The start spot is set only by the first block placed
                                            // for this sequence.
                                            importSequence.StartSpot = new Spot(j, k);
                                        }

                                        for (int couT = 0; couT < frame.NumReplicas; couT++)
                                        {
                                            cells[(j + couT), k] = '1';
                                        }

                                        count++;
                                    }

                                    // This runs inside the count guard, so it fires once, right
                                    // after the last needed block is placed. Height becomes the
                                    // row below the block: j = 4 with NumReplicas 2 gives 6.
                                    if (count == importSequence.Sequence.Length - (frame.PeptideLength - 1))
                                    {
                                        importSequence.EndSpot = new Spot(j, k);
                                        frame.Height = j + frame.NumReplicas;
                                    }
                                }
                            }
                            else
                            {
                                // short sequence
                                int countTmp = 0;
                                // A short sequence, no longer than PeptideLength, takes one block,
                                // which is both its start and its end spot.
                                for (countTmp = 0; countTmp < frame.NumReplicas; countTmp++)
                                {
                                    if (cells[(j + countTmp), k] != ' ')
                                    {
                                        break;
                                    }
                                }

                                // countForSingle keeps the sequence to the first free block found.
                                // Later free columns and rows are passed over.
                                if (countTmp >= frame.NumReplicas && countForSingle == 0)
                                {
                                    importSequence.StartSpot = new Spot(j, k);
                                    importSequence.EndSpot = new Spot(j, k);

                                    for (int couT = 0; couT < frame.NumReplicas; couT++)
                                    {
                                        cells[(j + couT), k] = '1';
                                    }

                                    frame.Height = j + frame.NumReplicas;
                                    countForSingle++;
                                }
                            }
                        }
                        else
                        {
                            // Micro Array
                            // Horizontal Grid
                            if ((k + 1) % (frame.GridWidth + 1) == 0 && k != 0)
                            {
                                // Separator column. With GridWidth 4, columns 4, 9 and 14 satisfy
                                // (k + 1) % 5 == 0. These are marked taken so no sequence lands on
                                // them. When the block touches a separator row, the row below the
                                // block is marked as well.
                                for (int couT = 0; couT < frame.NumReplicas; couT++)
                                {
                                    cells[(j + couT), k] = '1';
                                }

                                if (gridHeightFlag)
                                {
                                    cells[(j + frame.NumReplicas), k] = '1';
                                }
                            }

                            // Vertical Grid
                            if (importSequence.Sequence.Length > frame.PeptideLength)
                            {
                                // long sequence
                                if (count < importSequence.Sequence.Length - (frame.PeptideLength - 1))
                                {
                                    // Availability check for grid mode. A block that does not
                                    // touch a separator row only needs its NumReplicas rows free.
                                    int countTmp = 0;
                                    if (!gridHeightFlag)
                                    {
                                        for (countTmp = 0; countTmp < frame.NumReplicas; countTmp++)
                                        {
                                            if (cells[(j + countTmp), k] != ' ')
                                            {
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A block that touches a separator row spans NumReplicas +
                                        // 1 rows. Occupied cells are allowed only on rows where (j
                                        // + countTmp) is a multiple of GridHeight + 1.
                                        for (countTmp = 0; countTmp < frame.NumReplicas + 1; countTmp++)
                                        {
                                            if (cells[(j + countTmp), k] != ' ' && (j + countTmp) % (frame.GridHeight + 1) != 0)
                                            {
                                                break;
                                            }
                                        }
                                    }

                                    // Because jump
                                    if (gridHeightFlag)
                                    {
                                        // Takes back the extra row. A full pass of NumReplicas + 1
                                        // rows then counts as NumReplicas (available). A break on
                                        // the extra row leaves NumReplicas - 1 (not available).
                                        countTmp--;
                                    }

                                    if (countTmp >= frame.NumReplicas)
                                    {
                                        // available
                                        if (count == 0)
                                        {
                                            importSequence.StartSpot = new Spot(j, k);
                                        }

                                        if (!gridHeightFlag)
                                        {
                                            for (int couT = 0; couT < frame.NumReplicas; couT++)
                                            {
                                                cells[(j + couT), k] = '1';
                                            }
                                        }
                                        else
                                        {
                                            // The extra row is claimed along with the block, so
                                            // the separator row it covers is marked taken.
                                            for (int couT = 0; couT < frame.NumReplicas + 1; couT++)
                                            {
                                                cells[(j + couT), k] = '1';
                                            }
                                        }

                                        count++;
                                    }

                                    if (count == importSequence.Sequence.Length - (frame.PeptideLength - 1))
                                    {
                                        importSequence.EndSpot = new Spot(j, k);
                                        // Height counts the extra row when the block touched a
                                        // separator row.
                                        frame.Height = j + frame.NumReplicas;
                                        if (gridHeightFlag)
                                        {
                                            frame.Height += 1;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // short sequence
                                int countTmp = 0;
                                if (!gridHeightFlag)
                                {
                                    for (countTmp = 0; countTmp < frame.NumReplicas; countTmp++)
                                    {
                                        if (cells[(j + countTmp), k] != ' ')
                                        {
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    for (countTmp = 0; countTmp < frame.NumReplicas + 1; countTmp++)
                                    {
                                        if (cells[(j + countTmp), k] != ' ' && (j + countTmp) % (frame.GridHeight + 1) != 0)
                                        {
                                            break;
                                        }
                                    }
                                }

                                // Because jump
                                if (gridHeightFlag)
                                {
                                    countTmp--;
                                }

                                if (countTmp >= frame.NumReplicas && countForSingle == 0)
                                {
                                    importSequence.StartSpot = new Spot(j, k);
                                    importSequence.EndSpot = new Spot(j, k);

                                    if (!gridHeightFlag)
                                    {
                                        for (int couT = 0; couT < frame.NumReplicas; couT++)
                                        {
                                            cells[(j + couT), k] = '1';
                                        }
                                    }
                                    else
                                    {
                                        for (int couT = 0; couT < frame.NumReplicas + 1; couT++)
                                        {
                                            cells[(j + couT), k] = '1';
                                        }
                                    }

                                    // For a short sequence in grid mode, Height is j + 1 +
                                    // NumReplicas, plus one more when the block touched a
                                    // separator row. For example, j = 0 with NumReplicas 2 gives
                                    // 3, or 4 with the flag set.
                                    frame.Height = j + 1 + frame.NumReplicas;
                                    if (gridHeightFlag)
                                    {
                                        frame.Height += 1;
                                    }

                                    countForSingle++;
                                }
                            }
                        }
                    }

                    // The next block starts after the extra row this block used. For example, j =
                    // 2 goes to 3 here, and the loop step then takes it to 5.
                    if (gridHeightFlag && frame.isApplyGrid)
                    {
                        j++;
                    }
                }
            }

            // apply stochastic sequences
            for (int indexS = 0; indexS < frame.ListStochastics.Count; indexS++)
            {
                // Stochastic sequences go into the cells left after import sequences. Each one
                // takes a single block, recorded as both its start and end spot.
                var stochasticSequence = (StochasticSequence)frame.ListStochastics[indexS];
                int countForSingle = 0;
                for (int row = 0; row + frame.NumReplicas - 1 < Parameters.NUM_ROWS - 1; row += frame.NumReplicas)
                {
                    // The same separator-row skip as for import sequences, but without the row-0
                    // exemption.
                    if ((row + 1) % (frame.GridHeight + 1) == 0 && frame.isApplyGrid)
                    {
                        row = row + 1;
                    }

                    bool gridHeightFlag = false;
                    for (int couT = 0; couT < frame.NumReplicas; couT++)
                    {
                        // Same separator-row test as for import sequences. Here it is computed for
                        // every block whether or not grid mode is on, but it only matters in grid
                        // mode.
                        if ((row + couT + 1) % (frame.GridHeight + 1) == 0)
                        {
                            gridHeightFlag = true;
                        }
                    }

                    for (int k = 0; k < frame.Width; k++)
                    {
                        if (frame.isApplyGrid)
                        {
                            // Microarray
                            // Horizontal Grid
                            if ((k + 1) % (frame.GridWidth + 1) == 0)
                            {
                                for (int couT = 0; couT < frame.NumReplicas; couT++)
                                {
                                    cells[(row + couT), k] = '1';
                                }

                                if (gridHeightFlag)
                                {
                                    cells[(row + frame.NumReplicas), k] = '1';
                                }
                            }

                            // Vertical Grid
                            int countTmp = 0;
                            if (!gridHeightFlag)
                            {
                                for (countTmp = 0; countTmp < frame.NumReplicas; countTmp++)
                                {
                                    if (cells[(row + countTmp), k] != ' ')
                                    {
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // Occupied cells are allowed only where (row + countTmp + 1) is a
                                // multiple of GridHeight + 1. That is the separator-row test used
                                // to set gridHeightFlag.
                                for (countTmp = 0; countTmp < frame.NumReplicas + 1; countTmp++)
                                {
                                    if (cells[(row + countTmp), k] != ' ' && (row + countTmp + 1) % (frame.GridHeight + 1) != 0)
                                    {
                                        break;
                                    }
                                }
                            }

                            // because jump
                            if (gridHeightFlag)
                            {
                                // Takes back the extra row so that a full NumReplicas + 1 pass
                                // counts as available.
                                countTmp--;
                            }

                            if (countTmp >= frame.NumReplicas && countForSingle == 0)
                            {
                                stochasticSequence.StartSpot = new Spot(row, k);
                                stochasticSequence.EndSpot = new Spot(row, k);

                                if (!gridHeightFlag)
                                {
                                    for (int couT = 0; couT < frame.NumReplicas; couT++)
                                    {
                                        cells[(row + couT), k] = '1';
                                    }
                                }
                                else
                                {
                                    for (int couT = 0; couT < frame.NumReplicas + 1; couT++)
                                    {
                                        cells[(row + couT), k] = '1';
                                    }
                                }

                                // Height is set to the row below the block, plus one if the block
                                // touched a separator row.
                                frame.Height = row + frame.NumReplicas;
                                if (gridHeightFlag)
                                {
                                    frame.Height += 1;
                                }

                                countForSingle++;
                            }
                        }
                        else
                        {
                            // NormalArray
                            int countTmp = 0;
                            if (countTmp >= frame.NumReplicas && cells[(row + countTmp), k] != ' ')
                            {
                                break;
                            }

                            // Without a grid, a block is treated as free when its first two rows
                            // in this column are blank. It then claims NumReplicas rows.
                            if (cells[row, k] == ' ' && cells[row + 1, k] == ' ' && countForSingle == 0)
                            {
                                stochasticSequence.StartSpot = new Spot(row, k);
                                stochasticSequence.EndSpot = new Spot(row, k);

                                for (int couT = 0; couT < frame.NumReplicas; couT++)
                                {
                                    cells[(row + couT), k] = '1';
                                }

                                frame.Height = row + frame.NumReplicas;
                                countForSingle++;
                            }
                        }
                    }

                    // Moves past the extra row used by a block that touched a separator row, as in
                    // the import pass.
                    if (gridHeightFlag && frame.isApplyGrid)
                    {
                        row++;
                    }
                }
            }
        }

        /// <summary>
        /// Selects the tree node that matches a frame or slide on the canvas. Top-level Type 0
        /// nodes are matched by slide ID, and their child nodes are matched by frame number.
        /// Top-level Type 1 nodes are matched directly by frame number.
        /// </summary>
        private void SelectNodeOnTree(DrawingObject obj)
        {
            // flagSelectOnTree stays raised while SelectedNode is changed from code and is cleared
            // at the end.
            this.flagSelectOnTree = true;

            if (obj is PFrame)
            {
                var frame = (PFrame)obj;
                for (int indexNode = 0; indexNode < this.treeView1.Nodes.Count; indexNode++)
                {
                    var tr1 = (PSTreeNode)this.treeView1.Nodes[indexNode];
                    // Frames that belong to a Type 0 node are searched among that node's children.
                    if (tr1.Type == 0)
                    {
                        for (int nodeindex = 0; nodeindex < tr1.Nodes.Count; nodeindex++)
                        {
                            var tr2 = (PSTreeNode)tr1.Nodes[nodeindex];
                            if (tr2.ID == frame.Number)
                            {
                                this.treeView1.SelectedNode = tr1.Nodes[nodeindex];
                                // This break leaves only the child loop. The scan of top-level
                                // nodes goes on, and a later match would replace the selection.
                                break;
                            }
                        }
                    }

                    // A top-level Type 1 node matching the frame number ends the whole search.
                    if (tr1.Type == 1 && tr1.ID == frame.Number)
                    {
                        this.treeView1.SelectedNode = tr1;
                        break;
                    }
                }
            }

            // Slides are matched only against top-level Type 0 nodes, by slide ID.
            if (obj is Slide)
            {
                var slide = (Slide)obj;
                for (int indexS = 0; indexS < this.treeView1.Nodes.Count; indexS++)
                {
                    var tr = (PSTreeNode)this.treeView1.Nodes[indexS];
                    if (tr.Type == 0 && tr.ID == slide.ID)
                    {
                        this.treeView1.SelectedNode = tr;
                        break;
                    }
                }
            }

            this.flagSelectOnTree = false;
        }

        /// <summary>
        /// Exports the design through the frmExportToPrinter2 dialog. Nothing happens when there
        /// are no frames and no sequences.
        /// </summary>
        public void ExportToPrinter2()
        {
            if (this.ListObjects.ListFrames.Count == 0 && this.ListObjects.ListSequences.Count == 0)
            {
                return;
            }

            ((DesignerForm)this.parent).UpdateStatusLabel("Exporting...");

            // The dialog gets the sheets, array and working-area sizes, synthesizer type, spot
            // geometry and printing units from this control before it is shown.
            var frmConvert = new frmExportToPrinter2();

            frmConvert.MySheets = this.MySheets;
            frmConvert.ArrayWidth = this.ArrayWidth;
            frmConvert.ArrayHeight = this.ArrayHeight;
            frmConvert.SynthesizerType = this.SynthesizerType;
            frmConvert.WorkingAreaWidthP = this.WorkingAreaWidthP;
            frmConvert.WorkingAreaHeightP = this.WorkingAreaHeightP;
            frmConvert.SpotWidth = this.SpotWidth;
            frmConvert.SpotHeight = this.SpotHeight;

            frmConvert.SpotHorizontalPixels = this.SpotHorizontalPixels;
            frmConvert.SpotHorizontalStart = this.SpotHorizontalStart;
            frmConvert.SpotVerticalPixels = this.SpotVerticalPixels;
            frmConvert.SpotVerticalStart = this.SpotVerticalStart;

            frmConvert.ListPrintingUnits = this.ListPrintingUnits;

            // ShowDialog blocks until the dialog closes. Only then is the status reset to "Ready"
            // and ExportSuccess read.
            frmConvert.ShowDialog();
            ((DesignerForm)this.parent).UpdateStatusLabel("Ready");
            if (frmConvert.ExportSuccess)
            {
                MessageBox.Show("Operation complete!", "Exporting to Peptide printer");
            }
        }

        /// <summary>
        /// Shows status text on the parent DesignerForm and can be called from any thread.
        /// </summary>
        private void UpdateStatus(string value)
        {
            // Off the UI thread, the call is queued back to this method with BeginInvoke and
            // returns at once. The label is then updated later on the UI thread.
            if (this.InvokeRequired)
            {
                var uh = new StringParameterDelegate(this.UpdateStatus);
                object[] aobj = { value };
                this.BeginInvoke(uh, aobj);
                return;
            }

            ((DesignerForm)this.parent).UpdateStatusLabel(value);
        }

        /// <summary>
        /// Advances the parent's progress by one step. Calls are serialized through stateLock, so
        /// steps from several callers do not overlap.
        /// </summary>
        private void UpdateCount()
        {
            lock (this.stateLock)
            {
                ((DesignerForm)this.parent).PerformStep();
            }
        }

        /// <summary>
        /// Advances the parent's progress and repaints it right away. It then holds the calling
        /// thread for 100 ms so each step stays visible.
        /// </summary>
        public void PerformStep()
        {
            ((DesignerForm)this.parent).PerformStep();
            ((DesignerForm)this.parent).Refresh();
            Thread.Sleep(100);
        }

        /// <summary>
        /// Only handles events with FunctionType 2 and SelectType 0. For those, it uses
        /// e.FrameIndex to index ListFrames, selects the matching top-level Type 1 tree node, and
        /// switches ucSlide into associate-background-controls mode for that frame.
        /// </summary>
        private void AssociateBackgroundControls_Handle(object sender, MyEventArgs e)
        {
            if (e.FunctionType == 2)
            {
                if ((int)e.SelectType == 0)
                {
                    var currentFrame = (PFrame)this.ListObjects.ListFrames[e.FrameIndex];
                    if (this.treeView1.Nodes.Count > 0)
                    {
                        for (int indexTree = 0; indexTree < this.treeView1.Nodes.Count; indexTree++)
                        {
                            var tr = (PSTreeNode)this.treeView1.Nodes[indexTree];
                            // Only top-level frame nodes are searched here. Frames stored under a
                            // slide node are not matched.
                            if (tr.Type == 1 && tr.ID == currentFrame.Number)
                            {
                                this.treeView1.SelectedNode = this.treeView1.Nodes[indexTree];
                                break;
                            }
                        }
                    }

                    if (currentFrame.ListSequences.Count > 0)
                    {
                        var sequence = (Sequence)currentFrame.ListSequences[0];
                    }

                    if (currentFrame.ListPermutations.Count > 0)
                    {
                        var sequence = (Permuation)currentFrame.ListPermutations[0];
                    }

                    if (currentFrame.ListImportSequences.Count > 0 || currentFrame.ListStochastics.Count > 0)
                    {
                        var frmAppImSequence = new frmEditFrame();
                        frmAppImSequence.ConfigurationFile = ((DesignerForm)this.parent).ConfigurationFile;
                    }

                    // This call is made whether or not a tree node matched.
                    this.ucSlide.setAssociateBackgroundControlsMode(true, currentFrame);
                }
            }
        }


        /// <summary>
        /// Standard Dispose override: the designer's components container is released only on an
        /// explicit dispose, not during finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
