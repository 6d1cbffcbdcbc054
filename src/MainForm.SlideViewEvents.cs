/*
 * Handles user actions in the slide design view of MainForm: deleting, selecting, copying and
 * moving slides, frames and control sequences, opening two configuration dialogs, and laying out
 * the tree panel. Selection lives in four shared indexes (selectedSlideIdx, selectedFrameIdx,
 * selectedSequenceIdx, selectedControlSequenceIdx), which the tree and ucSlide click handlers set
 * and the Delete key and details handlers read. Each deletion first records one undo entry in
 * undoType, undoObject, undoIndex and undoMethod, then renumbers the remaining objects so each
 * number equals list position plus one, and calls AddToTree. Tree nodes are matched to objects by
 * PSTreeNode.ID against a frame's Number or a slide's or control sequence's ID.
 */
using System;
using System.Windows.Forms;

namespace ValnoNo
{
    public partial class MainForm : UserControl
    {
        #region Event on Design Slide window
        /// <summary>
        /// Enable key Delte on Forrme.
        /// Delete Object is used.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void maintabControl_KeyDown(object sender,System.Windows.Forms.KeyEventArgs e)
        {
            // Only the Delete key is handled; once it is pressed, the block ends by clearing and
            // repainting ucSlide's current object, on whichever tab is showing.
            if (e.KeyCode == Keys.Delete)
            {
                // Deletion happens only while the slide view tab is selected; ucSlide's operator
                // type then decides whether frames and control sequences or slides are deleted.
                if (maintabControl.SelectedTab == maintabControl.TabPages["tabSlideView"])
                {
                    //delete frame and control sequence
                    if (ucSlide.GetOperatorType() == EnumOperator.SELECT_SEQUENCE)
                    {
                        // A frame is deleted only when one is selected; -1 means no selection.
                        // Both a frame and a control sequence would be removed in one press if
                        // both indexes were set, but the selection handlers in this file set the
                        // other index to -1 when they set one.
                        if (ListObjects.ListFrames.Count > 0 && selectedFrameIdx != -1)
                        {
                            PFrame tmpframe = (PFrame)ListObjects.ListFrames[selectedFrameIdx];
                            //undo frame.
                            EnableUndo(true);
                            // The undo slot holds one entry, so each delete overwrites the
                            // previous one; the clone is taken before the clearing calls, so it
                            // copies the frame as it stood, with its list position.
                            undoType = EnumUndoType.UNDO_FRAME;
                            undoObject = tmpframe.Clone();
                            undoIndex = selectedFrameIdx;
                            undoMethod = EnumUndoMethod.UNDO_DELETE;
                            //-------------
                            tmpframe.ClearDataOnSheets();
                            tmpframe.Clear();
                            // The frame is removed by reference; the tree loop below matches nodes
                            // by tmpframe.Number, which still holds the old number because
                            // renumbering happens only after the loop.
                            ListObjects.ListFrames.Remove(tmpframe);

                            //Remove tree node
                            for (int k = 0; k < treeView1.Nodes.Count; k++)
                            {
                                // A top-level node whose first child has no children of its own is
                                // itself treated as the frame node and removed whole; otherwise
                                // the frame is looked for among that node's children.
                                if (treeView1.Nodes[k].FirstNode != null)
                                {
                                    if (treeView1.Nodes[k].FirstNode.Nodes.Count == 0)
                                    {
                                        if (((PSTreeNode)treeView1.Nodes[k]).ID == tmpframe.Number)
                                        {
                                            treeView1.Nodes.RemoveAt(k);
                                        }
                                    }
                                    else
                                    {
                                        for (int j = 0; j < treeView1.Nodes[k].Nodes.Count; j++)
                                        {
                                            if (((PSTreeNode)treeView1.Nodes[k].Nodes[j]).ID == tmpframe.Number)
                                            {
                                                treeView1.Nodes[k].Nodes.RemoveAt(j);
                                            }
                                        }
                                    }
                                }
                            }
                            //============
                            for (int i = 0; i < ListObjects.ListFrames.Count; i++)
                            {
                                ((PFrame)ListObjects.ListFrames[i]).Number = i + 1;
                                ((PFrame)ListObjects.ListFrames[i]).UpdateID();
                            }
                            // The numbers are dense again at this point: deleting frame 2 of 4
                            // turns old frames 3 and 4 into 2 and 3. The selection is reset, so
                            // another Delete press removes nothing until something new is
                            // selected.
                            isSaved = false;
                            selectedFrameIdx = -1;
                            AddToTree();
                            ucSlide.DrawAllSlide();
                        }
                        // Control sequences follow the same steps as frames, using ID as the
                        // 1-based position; their tree nodes are not removed here, only AddToTree
                        // is called afterwards.
                        if (ListObjects.ListSequences.Count > 0 && selectedControlSequenceIdx != -1)
                        {
                            ControlSequence tmpSeq = (ControlSequence)ListObjects.ListSequences[selectedControlSequenceIdx];
                            //undo control sequence.
                            EnableUndo(true);
                            undoType = EnumUndoType.UNDO_CONTROL_SEQUENCE;
                            undoObject = tmpSeq.Clone();
                            undoIndex = selectedControlSequenceIdx;
                            undoMethod = EnumUndoMethod.UNDO_DELETE;
                            //-------------
                            tmpSeq.ClearData();
                            ListObjects.ListSequences.Remove(tmpSeq);
                            // With sequences 1, 2, 3 and number 2 deleted, the remaining two get
                            // IDs 1 and 2, which keeps selectedControlSequenceIdx = ID - 1 valid
                            // in the selection handlers.
                            for (int i = 0; i < ListObjects.ListSequences.Count; i++)
                            {
                                ((ControlSequence)ListObjects.ListSequences[i]).ID = i + 1;
                                ((ControlSequence)ListObjects.ListSequences[i]).UpdateID();
                            }
                            isSaved = false;
                            selectedControlSequenceIdx = -1;
                            AddToTree();
                            ucSlide.DrawAllSlide();
                        }
                    }
                    // Slide deletion runs only in slide-select mode; the operator type is read
                    // from ucSlide again here rather than reused from the check above.
                    if (ucSlide.GetOperatorType() == EnumOperator.SELECT_SLIDE)
                    {
                        //----delete slide----
                        if (ListObjects.ListSlides.Count > 0 && selectedSlideIdx != -1)
                        {
                            Slide tmpSlide = (Slide)ListObjects.ListSlides[selectedSlideIdx];
                            // The slide is cleared first; the undo clone below is then taken from
                            // this same object.
                            tmpSlide.ClearData();
                            for (int i = 0; i < ListObjects.ListSlides.Count; i++)
                            {
                                // The slide is found by ID rather than by selectedSlideIdx; as IDs
                                // are kept equal to position plus one, this reaches the same
                                // entry, and break stops at the first match.
                                if (((Slide)ListObjects.ListSlides[i]).ID == tmpSlide.ID)
                                {
                                    //undo slide.
                                    EnableUndo(true);
                                    undoType = EnumUndoType.UNDO_SLIDE;
                                    undoObject = ((Slide)ListObjects.ListSlides[i]).Clone();
                                    undoIndex = i;
                                    undoMethod = EnumUndoMethod.UNDO_DELETE;
                                    //-------------
                                    
                                    ListObjects.ListSlides.RemoveAt(i);
                                    break;
                                }
                            }
                            // IDs are reassigned from 1: deleting slide 1 of 3 turns IDs 2 and 3
                            // into 1 and 2.
                            for (int j = 0; j < ListObjects.ListSlides.Count; j++)
                            {
                                ((Slide)ListObjects.ListSlides[j]).ID = j + 1; //ID == Number
                                ((Slide)ListObjects.ListSlides[j]).UpdateID();
                            }
                            // ReGenerateBarcode runs after renumbering, so it sees the new slide
                            // IDs; this path does not call DrawAllSlide, and the canvas is
                            // repainted by DrawPaint below.
                            ReGenerateBarcode();
                            AddToTree();
                            isSaved = false;
                            selectedSlideIdx = -1;
                        }
                    }
                }
                // Runs on every Delete press, whatever tab or mode, so the canvas drops its
                // current object and repaints even when nothing was deleted.
                ucSlide.ClearCurrentObject();
                ucSlide.DrawPaint();
            }
        }

        /// <summary>
        /// Display Control Sequence Configuration form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void controlSequenceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the dialog modally with the owning form's configuration file; the cast
            // requires parent to be a DesignerForm and throws otherwise.
            frmConfigureControlSequence ConfigControlSeq = new frmConfigureControlSequence();
            ConfigControlSeq.ConfigurationFile = ((DesignerForm)parent).ConfigurationFile;
            ConfigControlSeq.ShowDialog();
        }
        /// <summary>
        /// Display Border Pattern Screen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void borderPatternToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same pattern as the control sequence dialog: modal, fed the DesignerForm's
            // configuration file.
            frmBorderPattern formBorderPattern = new frmBorderPattern();
            formBorderPattern.ConfigurationFile = ((DesignerForm)parent).ConfigurationFile;
            formBorderPattern.ShowDialog();
        }
        /// <summary>
        /// Display Control Squence Screen
        /// </summary>
        public void ConfigurationControlSequence()
        {
            // Public twin of the menu handler above, letting other classes open the same dialog.
            frmConfigureControlSequence ConfigControlSeq = new frmConfigureControlSequence();
            ConfigControlSeq.ConfigurationFile = ((DesignerForm)parent).ConfigurationFile;
            ConfigControlSeq.ShowDialog();
        }
        /// <summary>
        /// Display Border Pattern Screen
        /// </summary>
        public void ConfigurationBorderPattern()
        {
            // Public twin of the border pattern menu handler, with the same cast on parent.
            frmBorderPattern formBorderPattern = new frmBorderPattern();
            formBorderPattern.ConfigurationFile = ((DesignerForm)parent).ConfigurationFile;
            formBorderPattern.ShowDialog();
        }
        /// <summary>
        /// Select Elements on Design slide. It can be Slide, Frame or Sequence
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The cast assumes the selected node is a PSTreeNode; its Type picks which list is
            // searched below.
            PSTreeNode node = (PSTreeNode)treeView1.SelectedNode;
            // Node types as AddToTree sets them: 0 slide, 1 frame, 2 imported sequence, 3 control.
            if (node.Type == 0)
            {
                for (int i = 0; i < ListObjects.ListSlides.Count; i++)
                {
                    Slide slide = (Slide)ListObjects.ListSlides[i];
                    if (node.ID == slide.ID)
                    {
                        // ResetCurrentObject hands the slide to ucSlide, then the information tab,
                        // the slide fields and the grid scroll position follow it.
                        ucSlide.ResetCurrentObject(slide);
                        tabInformation.SelectedTab = tabPageSlide;
                        UpdateSlideInformation(slide.Name, slide.StartRow, slide.StartColumn,
                            slide.Width, slide.Height);
                        MoveArrayView(slide.StartRow, slide.StartColumn);
                        selectedFrameIdx = -1;
                        selectedSequenceIdx = -1;
                        // The index is derived from the ID, relying on IDs equal to position plus
                        // one as the delete handlers keep them: a slide with ID 3 gives index 2.
                        selectedSlideIdx = slide.ID - 1;
                        selectedControlSequenceIdx = -1;
                    }
                }
            }
            if (node.Type == 1)
            {
                for (int i = 0; i < ListObjects.ListFrames.Count; i++)
                {
                    PFrame frame = (PFrame)ListObjects.ListFrames[i];
                    // Sheet 0 is cast to ucGeneralGrid and every later sheet to ucGridView, so the
                    // loop stops above 0 and the first sheet is highlighted after it.
                    // HighLightCell takes height before width, while UpdateSequenceInformation
                    // takes width before height.
                    if (node.ID == frame.Number)
                    {
                        //highlight
                        for (int j = MySheets.Count - 1; j > 0; j--)
                        {
                            ((ucGridView)MySheets[j]).HighLightCell(frame.StartRow, frame.StartColumn,
                                frame.Height, frame.Width);
                        }
                        ((ucGeneralGrid)MySheets[0]).HighLightCell(frame.StartRow, frame.StartColumn,
                            frame.Height, frame.Width);
                        //--------

                        ucSlide.ResetCurrentObject(frame);
                        tabInformation.SelectedTab = tabPageSequence;
                        UpdateSequenceInformation(frame.Name, frame.StartRow, frame.StartColumn,
                            frame.Width, frame.Height);
                        MoveArrayView(frame.StartRow, frame.StartColumn);
                        selectedFrameIdx = frame.Number - 1;
                        selectedSequenceIdx = -1;
                        selectedSlideIdx = -1;
                        selectedControlSequenceIdx = -1;
                    }
                }
            }
            if (node.Type == 2)
            {
                for (int i = 0; i < ListObjects.ListFrames.Count; i++)
                {
                    PFrame frame = (PFrame)ListObjects.ListFrames[i];
                    // An imported sequence node is matched through its parent frame node, and
                    // node.Index, its position among siblings, indexes the frame's
                    // ListImportSequences, which relies on the children appearing in that list's
                    // order.
                    if (((PSTreeNode)node.Parent).ID == frame.Number)
                    {
                        //highlight
                        ImportSequence seq = (ImportSequence)frame.ListImportSequences[node.Index];
                        // Unlike a frame, a sequence is highlighted with its start and end spots
                        // and width, while the information panel still shows the whole frame's
                        // position and size.
                        for (int j = MySheets.Count - 1; j > 0; j--)
                        {
                            ((ucGridView)MySheets[j]).HighLightCell(seq.StartRow, seq.StartColumn,
                                seq.StartSpot.Row, seq.StartSpot.Column,
                                seq.EndSpot.Row, seq.EndSpot.Column, seq.Width,
                                seq.Sequence.Length - 14);
                        }
                        ((ucGeneralGrid)MySheets[0]).HighLightCell(seq.StartRow, seq.StartColumn,
                           seq.StartSpot.Row, seq.StartSpot.Column,
                           seq.EndSpot.Row, seq.EndSpot.Column, seq.Width,
                           seq.Sequence.Length - 14);
                        //--------

                        ucSlide.ResetCurrentObject(frame);
                        tabInformation.SelectedTab = tabPageSequence;
                        UpdateSequenceInformation(frame.Name, frame.StartRow, frame.StartColumn,
                            frame.Width, frame.Height);
                        MoveArrayView(frame.StartRow, frame.StartColumn);
                        selectedFrameIdx = frame.Number - 1;
                        selectedSequenceIdx = -1;
                        selectedSlideIdx = -1;
                        selectedControlSequenceIdx = -1;
                    }
                }
            }
            if (node.Type == 3)
            {
                for (int i = 0; i < ListObjects.ListSequences.Count; i++)
                {
                    ControlSequence controlSeq = (ControlSequence)ListObjects.ListSequences[i];
                    // Control sequences are matched by ID and stored as index ID - 1, the same
                    // rule the delete path keeps when renumbering.
                    if (node.ID == controlSeq.ID)
                    {
                        ucSlide.ResetCurrentObject(controlSeq);
                        tabInformation.SelectedTab = tabPageSequence;
                        UpdateSequenceInformation(controlSeq.Name, controlSeq.StartRow, controlSeq.StartColumn,
                            controlSeq.Width, controlSeq.Height);
                        MoveArrayView(controlSeq.StartRow, controlSeq.StartColumn);
                        selectedFrameIdx = -1;
                        selectedSequenceIdx = -1;
                        selectedSlideIdx = -1;
                        selectedControlSequenceIdx = controlSeq.ID - 1;
                    }
                }
            }
            // One repaint after whichever branch ran, so the new current object appears on the
            // canvas.
            ucSlide.DrawPaint();
        }
        /// <summary>
        /// View probe detail when Double clicking on a object/probe on Design slide.
        /// it can be Slide, Frame, Sequence or Permutation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucSlide_ViewDetailsEvent(object sender, MyEventArgs e)
        {
            // Only double clicks act. The view switches to main tab 1 and to the sheet tab at
            // index MySheets.Count, just past the grid sheets; setting SelectedNode raises
            // AfterSelect, so treeView1_AfterSelect does the highlighting and panel updates.
            if (e.FunctionType == (int)EnumFunction.DOUBLE_CLICK)
            {
                maintabControl.SelectedIndex = 1;
                tabSheets.SelectedIndex = MySheets.Count;
                // FrameIndex is a list position into ListFrames; the tree is searched by that
                // frame's Number, in both the top-level and the grouped layout.
                if (e.SelectType == EnumType.FRAME)
                {
                    PFrame frame = (PFrame)ListObjects.ListFrames[e.FrameIndex];
                    for (int i = 0; i < treeView1.Nodes.Count; i++)
                    {
                        PSTreeNode node = (PSTreeNode)treeView1.Nodes[i];
                        if (node.FirstNode != null)
                        {
                            if (node.FirstNode.Nodes.Count == 0)
                            {
                                if ((node.ID) == frame.Number)
                                {
                                    treeView1.SelectedNode = node;
                                    treeView1.Select();
                                }
                            }
                            else
                            {
                                for (int j = 0; j < node.Nodes.Count; j++)
                                {
                                    if (((PSTreeNode)node.Nodes[j]).ID == frame.Number)
                                    {
                                        treeView1.SelectedNode = node.Nodes[j];
                                        treeView1.Select();
                                    }
                                }
                            }
                        }
                    }
                }
                // A plain sequence is the child at SeqIndex under its frame's node.
                if (e.SelectType == EnumType.SEQUENCE)
                {
                    PFrame frame = (PFrame)ListObjects.ListFrames[e.FrameIndex];
                    for (int i = 0; i < treeView1.Nodes.Count; i++)
                    {
                        PSTreeNode node = (PSTreeNode)treeView1.Nodes[i];

                        // Nodes.Count != 0 checks the same condition as FirstNode != null in the
                        // frame branch, so FirstNode is safe to read on the next line.
                        if (node.Nodes.Count != 0)
                        {
                            if (node.FirstNode.Nodes.Count == 0)
                            {
                                if ((node.ID) == frame.Number)
                                {
                                    treeView1.SelectedNode = node.Nodes[e.SeqIndex];
                                    treeView1.Select();
                                }
                            }
                            else
                            {
                                for (int j = 0; j < node.Nodes.Count; j++)
                                {
                                    if (((PSTreeNode)node.Nodes[j]).ID == frame.Number)
                                    {
                                        treeView1.SelectedNode = node.Nodes[j].Nodes[e.SeqIndex];
                                        treeView1.Select();
                                    }
                                }
                            }
                        }
                    }
                }
                if (e.SelectType == EnumType.PERMUTATION)
                {
                    PFrame frame = (PFrame)ListObjects.ListFrames[e.FrameIndex];
                    // Permutations sit in the tree after the frame's plain sequences, so the child
                    // index is offset: a frame with 3 sequences and permutation 1 maps to child 4.
                    int index = frame.ListSequences.Count + e.SeqIndex;
                    for (int i = 0; i < treeView1.Nodes.Count; i++)
                    {
                        PSTreeNode node = (PSTreeNode)treeView1.Nodes[i];
                        if (node.Nodes.Count != 0)
                        {
                            if (node.FirstNode.Nodes.Count == 0)
                            {
                                if ((node.ID) == frame.Number)
                                {
                                    treeView1.SelectedNode = node.Nodes[index];
                                    treeView1.Select();
                                }
                            }
                            else
                            {
                                for (int j = 0; j < node.Nodes.Count; j++)
                                {
                                    if (((PSTreeNode)node.Nodes[j]).ID == frame.Number)
                                    {
                                        treeView1.SelectedNode = node.Nodes[j].Nodes[index];
                                        treeView1.Select();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Click on Element on Design slide. It can be Slide, Frame, Sequence or Permutation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucSlide_SelectedObjectEvent(object sender, MyEventArgs e)
        {
            // Keeps the selection indexes in step with a single click on ucSlide. Unlike the tree
            // handler, this one highlights the grids itself, remembers the zoom start cell and
            // toggles the parent's copy and CSV menus.
            if (e.FunctionType == (int)EnumFunction.SELECT)
            {
                if (e.SelectType == EnumType.FRAME)
                {
                    // FrameIndex is a list position, not a frame number, so no minus-one
                    // conversion is needed here.
                    selectedFrameIdx = e.FrameIndex;
                    selectedSequenceIdx = -1;
                    selectedSlideIdx = -1;
                    selectedControlSequenceIdx = -1;
                    PFrame frame = (PFrame)ListObjects.ListFrames[e.FrameIndex];
                    UpdateSequenceInformation(frame.Name, frame.StartRow, frame.StartColumn,
                        frame.Width, frame.Height);
                    // startZoomRow and startZoomColumn keep the top-left cell of the latest
                    // selection, whatever its kind.
                    startZoomRow = frame.StartRow;
                    startZoomColumn = frame.StartColumn;
                    for (int i = MySheets.Count - 1; i > 0; i--)
                    {
                        ((ucGridView)MySheets[i]).HighLightCell(frame.StartRow, frame.StartColumn,
                            frame.Height, frame.Width);
                    }
                    ((ucGeneralGrid)MySheets[0]).HighLightCell(frame.StartRow, frame.StartColumn,
                        frame.Height, frame.Width);
                    ((DesignerForm)parent).EnableCopyMenu(true);
                    ((DesignerForm)parent).EnableCSVMenu(true);
                    SelectNodeOnTree(frame);
                }
                if (e.SelectType == EnumType.SEQUENCE)
                {
                    PFrame frame = (PFrame)ListObjects.ListFrames[e.FrameIndex];
                    // SeqIndex indexes the frame's ListSequences. The panel gets NumColumns and
                    // NumRows as width and height, and the grids highlight the whole parent frame,
                    // not just the sequence.
                    Sequence seq = (Sequence)frame.ListSequences[e.SeqIndex];
                    selectedFrameIdx = e.FrameIndex;
                    selectedSequenceIdx = e.SeqIndex;
                    selectedSlideIdx = -1;
                    selectedControlSequenceIdx = -1;
                    UpdateSequenceInformation(seq.Name, seq.StartRow, seq.StartColumn,
                        seq.NumColumns, seq.NumRows);
                    startZoomRow = seq.StartRow;
                    startZoomColumn = seq.StartColumn;
                    for (int i = MySheets.Count - 1; i > 0; i--)
                    {
                        ((ucGridView)MySheets[i]).HighLightCell(frame.StartRow, frame.StartColumn,
                            frame.Height, frame.Width);
                    }
                    ((ucGeneralGrid)MySheets[0]).HighLightCell(frame.StartRow, frame.StartColumn,
                        frame.Height, frame.Width);
                    ((DesignerForm)parent).EnableCSVMenu(false);
                }
                if (e.SelectType == EnumType.PERMUTATION)
                {
                    PFrame frame = (PFrame)ListObjects.ListFrames[e.FrameIndex];
                    Permuation seq = (Permuation)frame.ListPermutations[e.SeqIndex];
                    selectedFrameIdx = e.FrameIndex;
                    // selectedSequenceIdx uses the tree's combined numbering, plain sequences
                    // first: with 2 sequences, permutation 0 is stored as 2. butDetails_Click uses
                    // this value directly as a child index in the tree.
                    selectedSequenceIdx = frame.ListSequences.Count + e.SeqIndex;
                    selectedSlideIdx = -1;
                    selectedControlSequenceIdx = -1;
                    UpdateSequenceInformation(seq.Name, seq.StartRow, seq.StartColumn,
                        seq.Width, seq.Height);
                    startZoomRow = seq.StartRow;
                    startZoomColumn = seq.StartColumn;
                    for (int i = MySheets.Count - 1; i > 0; i--)
                    {
                        ((ucGridView)MySheets[i]).HighLightCell(frame.StartRow, frame.StartColumn,
                            frame.Height, frame.Width);
                    }
                    ((ucGeneralGrid)MySheets[0]).HighLightCell(frame.StartRow, frame.StartColumn,
                        frame.Height, frame.Width);
                    ((DesignerForm)parent).EnableCSVMenu(false);
                }

                // For slides and control sequences, FrameIndex carries the index into ListSlides
                // or ListSequences rather than into ListFrames.
                if (e.SelectType == EnumType.SLIDE)
                {
                    selectedFrameIdx = -1;
                    selectedControlSequenceIdx = -1;
                    selectedSlideIdx = e.FrameIndex;
                    Slide slide = (Slide)ListObjects.ListSlides[selectedSlideIdx];
                    UpdateSlideInformation(slide.Name, slide.StartRow, slide.StartColumn,
                        slide.Width, slide.Height);
                    startZoomRow = slide.StartRow;
                    startZoomColumn = slide.StartColumn;
                    ((DesignerForm)parent).EnableCopyMenu(true);
                    ((DesignerForm)parent).EnableCSVMenu(true);
                    SelectNodeOnTree(slide);
                }
                if (e.SelectType == EnumType.CONTROL_SEQ)
                {
                    selectedSlideIdx = -1;
                    selectedFrameIdx = -1;
                    selectedControlSequenceIdx = e.FrameIndex;
                    // The control sequence branch enables only the copy menu; it leaves the CSV
                    // menu in whatever state it already had.
                    ControlSequence Seq = (ControlSequence)ListObjects.ListSequences[selectedControlSequenceIdx];
                    UpdateSequenceInformation(Seq.Name, Seq.StartRow, Seq.StartColumn, Seq.Width, Seq.Height);
                    startZoomRow = Seq.StartRow;
                    startZoomColumn = Seq.StartColumn;
                    ((DesignerForm)parent).EnableCopyMenu(true);
                    SelectNodeOnTree(Seq);

                }
            }
            // Focus returns to maintabControl after every event, selection or not, so keyboard
            // input such as Delete goes to it.
            maintabControl.Select();
        }

        /// <summary>
        /// Delete Frame
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucSlide_DeleteEvent(object sender, MyEventArgs e)
        {
            // Deletes by the list position from the event; an index outside ListFrames does
            // nothing. The steps mirror the Delete key path, but the frame is removed by index and
            // the canvas is not redrawn here.
            int frameIdx = e.FrameIndex;
            if (frameIdx >= 0 && frameIdx < ListObjects.ListFrames.Count)
            {
                PFrame tmpframe = (PFrame)ListObjects.ListFrames[frameIdx];
                //undo
                EnableUndo(true);
                undoType = EnumUndoType.UNDO_FRAME;
                undoObject = tmpframe.Clone();
                undoIndex = frameIdx;
                undoMethod = EnumUndoMethod.UNDO_DELETE;
                //----
                tmpframe.ClearDataOnSheets();
                tmpframe.Clear();
                ListObjects.ListFrames.RemoveAt(frameIdx);
                ucSlide.ClearCurrentObject();
                
                // Tree nodes are still matched by the deleted frame's old Number, since
                // renumbering comes after this loop.
                for (int i = 0; i < treeView1.Nodes.Count; i++)
                {
                    if (treeView1.Nodes[i].FirstNode != null)
                    {
                        if (treeView1.Nodes[i].FirstNode.Nodes.Count == 0)
                        {
                            if (((PSTreeNode)treeView1.Nodes[i]).ID == tmpframe.Number)
                            {
                                treeView1.Nodes.RemoveAt(i);
                            }
                        }
                        else
                        {
                            for (int j = 0; j < treeView1.Nodes[i].Nodes.Count; j++)
                            {
                                if (((PSTreeNode)treeView1.Nodes[i].Nodes[j]).ID == tmpframe.Number)
                                {
                                    treeView1.Nodes[i].Nodes.RemoveAt(j);
                                }
                            }
                        }
                    }
                }
                
                // Renumbering from 1 keeps Number equal to position plus one, which
                // FramePositionChanged and FrameCopy rely on when they subtract one.
                for (int i = 0; i < ListObjects.ListFrames.Count; i++)
                {
                    ((PFrame)ListObjects.ListFrames[i]).Number = i + 1;
                    ((PFrame)ListObjects.ListFrames[i]).UpdateID();
                }
                
                isSaved = false;
                selectedFrameIdx = -1;
                AddToTree();
            }
        }

        /// <summary>
        /// Frame/Slide is changed after changing its Details on Properties control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucSlide_FramePositionChanged(object sender, FrameEventArgs e)
        {
            // FrameID is 1-based: frame 3 is ListFrames[2].
            PFrame frame = (PFrame)ListObjects.ListFrames[e.FrameID - 1];
            //undo frame.
            EnableUndo(true);
            undoType = EnumUndoType.UNDO_FRAME;
            undoObject = null;
            // The undo entry is a clone of the frame with its position set to e.Row and e.Column,
            // recorded as a change rather than a delete.
            PFrame undoframe = frame.Clone();
            undoframe.SetFramePosition(e.Row, e.Column);
            //------------
            undoObject = undoframe;
            undoIndex = e.FrameID - 1;
            undoMethod = EnumUndoMethod.UNDO_CHANGE;
            //-------------
           
            AddToTree();
            isSaved = false;
        }

        private void ucSlide_FramePositionChanging(object sender, FrameEventArgs e)
        {
            // While a frame is moving, only the information panel shows the live row and column;
            // IDs outside 1 to ListFrames.Count are ignored.
            if (e.FrameID > 0 && e.FrameID <= ListObjects.ListFrames.Count)
            {
                PFrame frame = (PFrame)ListObjects.ListFrames[e.FrameID - 1];
                UpdateSequenceInformation(frame.Name, e.Row, e.Column, frame.Width, frame.Height);
            }
        }
        /// <summary>
        /// Copy a frame/slide by pressing CTRL key and "click" on frame/slide
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ucSlide_FrameCopy(object sender, FrameEventArgs e)
        {
            // Asks for a name for the copy. A non-empty name keeps the copy: the frame at
            // IDCopyFrame - 1 gets the name and this form's handlers, on itself and on each of its
            // sequences and permutations. An empty name discards the copy.
            ucSlide.DrawPaint();
            frmEnterFrameName FrameName = new frmEnterFrameName();
            FrameName.ListFrames = ListObjects.ListFrames;
            FrameName.ShowDialog();
            if (FrameName.ObjectName != "")
            {
                PFrame frame = (PFrame)ListObjects.ListFrames[e.IDCopyFrame - 1];
                frame.Name = FrameName.ObjectName;
                for (int j = 0; j < frame.ListSequences.Count; j++)
                {
                    Sequence temp = (Sequence)frame.ListSequences[j];
                    temp.PropertiesEvent += new PropertiesClickEventHandler(ViewProperties_EventHandle);
                    temp.ViewDetailsEvent += new DetailsClickEventHandler(ucSlide_ViewDetailsEvent);
                }
                for (int j = 0; j < frame.ListPermutations.Count; j++)
                {
                    Permuation temp = (Permuation)frame.ListPermutations[j];
                    temp.PropertiesEvent += new PropertiesClickEventHandler(ViewProperties_EventHandle);
                    temp.ViewDetailsEvent += new DetailsClickEventHandler(ucSlide_ViewDetailsEvent);
                }
                frame.ExportCSVEvent += new ExportFrameCSVEventHandler(FrameExportCSV_EventHandle);
                frame.DeleteEvent += new DeleteFrameEventHandler(ucSlide_DeleteEvent);
                frame.PropertiesEvent += new PropertiesClickEventHandler(ViewProperties_EventHandle);
                frame.ViewDetailsEvent += new DetailsClickEventHandler(ucSlide_ViewDetailsEvent);
                frame.AssociateBackgroundControlsEvent += new AssociateBackgroundControlsEventHandler(AssociateBackgroundControls_Handle);
                AddToTree();
                ucSlide.ResetCurrentObject(frame);

            }
            else
            {
                // The discarded copy is cleared on the sheets and removed from the list; no undo
                // entry is recorded for it.
                PFrame frame = (PFrame)ListObjects.ListFrames[ListObjects.ListFrames.Count - 1]; //copy Frame is the last one.
                frame.Clear();
                frame.ClearDataOnSheets();
                ListObjects.ListFrames.RemoveAt(ListObjects.ListFrames.Count - 1);
                
            }
            ucSlide.DrawPaint(); 
            // isSaved is set to false even when the copy was discarded.
            isSaved = false;
        }
        #endregion
        /// <summary>
        /// Design area and Tree are resized after adjusting spliter between 2 area.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            // The tree fills the panel above the spot information box and leaves a 30 px gap. For
            // example, with a panel height of 600 and a box height of 150, the tree is 420 high
            // and the box starts at y 450. The height is read from Size: Mono's SplitterPanel.Height
            // is 0 while the panel is hidden, as in a design whose tab is not selected.
            treeView1.Size = new System.Drawing.Size(326, splitContainer2.Panel1.Size.Height - groupBoxSpotInformation.Height - 30);
            groupBoxSpotInformation.Location = new System.Drawing.Point(5, (splitContainer2.Panel1.Size.Height - groupBoxSpotInformation.Height));
        }

        private void splitContainer2_Resize(object sender, EventArgs e)
        {
            
        }

        private void splitContainer2_Panel1_Resize(object sender, EventArgs e)
        {
          
        }
        /// <summary>
        /// Double click on Frame/slide to view its sequence on gridview.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void butDetails_Click(object sender, System.EventArgs e)
        {
            
            // Works like a double click on the canvas: switch to main tab 1 and the sheet tab just
            // past the grid sheets, then select tree nodes from the stored selection.
            maintabControl.SelectedIndex = 1;
            tabSheets.SelectedIndex = MySheets.Count;
            if (ucSlide.GetOperatorType() == EnumOperator.SELECT_SEQUENCE)
            {
                // A frame selection takes priority over a control sequence. For a control
                // sequence, no tree node is selected; the grids are highlighted directly instead.
                if (selectedFrameIdx != -1)
                {
                    PFrame frame = (PFrame)ListObjects.ListFrames[selectedFrameIdx];
                    if (treeView1.Nodes.Count > 0)
                    {
                        for (int i = 0; i < treeView1.Nodes.Count; i++)
                        {
                            if (treeView1.Nodes[i].Nodes.Count > 0)
                            {
                                if (treeView1.Nodes[i].FirstNode.Nodes.Count == 0)
                                {
                                    if (((PSTreeNode)treeView1.Nodes[i]).ID == frame.Number)
                                    {
                                        // break ends the search after a top-level frame match; in
                                        // the grouped layout the loop keeps going over every
                                        // child.
                                        treeView1.SelectedNode = treeView1.Nodes[i]; break;
                                    }
                                }
                                else
                                {
                                    for (int j = 0; j < treeView1.Nodes[i].Nodes.Count; j++)
                                    {
                                        if (((PSTreeNode)treeView1.Nodes[i].Nodes[j]).ID == frame.Number)
                                        {
                                            treeView1.SelectedNode = treeView1.Nodes[i].Nodes[j];
                                        }
                                    }
                                }
                            }
                        }
                    }
                    treeView1.Select();
                }
                else
                    if (selectedControlSequenceIdx != -1)
                    {
                        ControlSequence controlSeq = (ControlSequence)ListObjects.ListSequences[selectedControlSequenceIdx];
                        for (int j = MySheets.Count - 1; j > 0; j--)
                        {
                            ((ucGridView)MySheets[j]).HighLightCell(controlSeq.StartRow, controlSeq.StartColumn,
                                controlSeq.Height, controlSeq.Width);
                        }
                        ((ucGeneralGrid)MySheets[0]).HighLightCell(controlSeq.StartRow, controlSeq.StartColumn,
                            controlSeq.Height, controlSeq.Width);
                    }
            }
            // When a sequence or permutation is also selected, this second pass replaces the frame
            // node chosen above with its child at selectedSequenceIdx, which holds the combined
            // sequence-then-permutation index.
            if (ucSlide.GetOperatorType() == EnumOperator.SELECT_SEQUENCE && selectedFrameIdx != -1 && selectedSequenceIdx != -1)
            {
                PFrame frame = (PFrame)ListObjects.ListFrames[selectedFrameIdx];
                if (treeView1.Nodes.Count > 0)
                {
                    for (int i = 0; i < treeView1.Nodes.Count; i++)
                    {
                        if (treeView1.Nodes[i].Nodes.Count > 0)
                        {
                            if (treeView1.Nodes[i].FirstNode.Nodes.Count == 0)
                            {
                                if (((PSTreeNode)treeView1.Nodes[i]).ID == frame.Number)
                                {
                                    treeView1.SelectedNode = treeView1.Nodes[i].Nodes[selectedSequenceIdx]; break;
                                }
                            }
                            else
                            {
                                for (int j = 0; j < treeView1.Nodes[i].Nodes.Count; j++)
                                {
                                    if (((PSTreeNode)treeView1.Nodes[i].Nodes[j]).ID == frame.Number)
                                    {
                                        treeView1.SelectedNode = treeView1.Nodes[i].Nodes[j].Nodes[selectedSequenceIdx];
                                    }
                                }
                            }
                        }
                    }
                }
                treeView1.Select();
            }
        }
    }
}
