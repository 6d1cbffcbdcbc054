/*
 * Runs the close, GAL-export, cut, copy, paste, delete and properties actions of one designer tab,
 * driven from the main menu and from the project tree's context menu. Two clipboards are involved.
 * One is local to this form: CopyFrame plus cutFlag and clearFrame, filled from the tree. The
 * other is shared through the parent DesignerForm (copySlide, listCopyFrames,
 * listCopyControlSequences, copyFrame, copyControlSequence) and filled from the slide view, so
 * another tab can paste it. PasteClick checks those slots in a fixed order and hands a clone to a
 * position dialog that gets this form as frmParent. Tree actions find frames by node text against
 * Name, or by PSTreeNode.ID against frame Number.
 */
#region

using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace ValnoNo
{
	public partial class MainForm : System.Windows.Forms.UserControl
	{
		#region Main Menu Operations
		/// <summary>
		/// Returns false only when the user cancels, here or in the save dialog; the caller must then
		/// keep the form open. Any other answer goes on to close or reset the tab.
		/// </summary>
		public bool CloseForm ()
		{
			// Answering No sets isSaved, so the prompt is not shown again by a later check. Yes
			// calls SaveFile, and a save that leaves the design unsaved counts as Cancel.
			if (!isSaved)
			{
				DialogResult ds = MessageBox.Show ("Do you want to save the changes you made?", "ValnoNo Designer",
				                                   MessageBoxButtons.YesNoCancel);
				if (ds == DialogResult.Yes)
				{
					SaveFile ();
					if (!isSaved) ds = DialogResult.Cancel;
				}
				if (ds == DialogResult.No)
				{
					isSaved = true;
				}
				if (ds == DialogResult.Cancel)
				{
				    // cancelFlag is left set for other code to read; nothing in these methods
				    // clears it.
				    cancelFlag = true;
				    return false;
				}
			}
			// When the parent's childCount is above 2, this tab page is disposed and SubChildForm
			// is called on the parent. Otherwise the tab is kept and reset.
			if (((DesignerForm) parent).childCount > 2)
			{
				tabPag.Dispose ();
                ((DesignerForm)parent).SubChildForm();
			}
			else
			{
                // While parentClosing is set, no new project is built for a tab that is about to
                // go away with its parent.
                if (parentClosing == false)
                {
                    newProject();
                    // Clearing OpenFileName after newProject leaves the reset tab with no file
                    // behind it, so a later save has no file name to reuse.
                    OpenFileName = "";
                }
			}
		    // Reached after a successful Yes, after No, and when the design was already saved.
		    return true;
		}

		/// <summary>
		/// Lets the user pick a slide, gathers the frames and control sequences that the slide
		/// contains and that start inside its area, and writes them to a GAL file together with
		/// this form's spot geometry.
		/// </summary>
		public void ExportToGALFile ()
		{
			frmExportGALFile fEGF = new frmExportGALFile ();
			// The dialog is handed the live slide list, and its SelectedIndex indexes that same
			// list below.
			fEGF.ListSlides = this.ListObjects.ListSlides;
			fEGF.ShowDialog ();
			// -1 means no slide was chosen; then nothing is collected and the status bar is left
			// as it was.
			if (fEGF.SelectedIndex != -1)
			{
				Slide selectedSlide = (Slide) this.ListObjects.ListSlides[fEGF.SelectedIndex];
				ArrayList selectedObject = new ArrayList ();
				// Walks the slide cell by cell, row by row and then column by column. For each
				// cell it adds every contained frame, then every contained sequence, whose start
				// is exactly that cell. So selectedObject is ordered by start row, then start
				// column. Example: StartRow 3 and Height 2 visit rows 3 and 4 only.
				for (int i = selectedSlide.StartRow; i < selectedSlide.StartRow + selectedSlide.Height; i++)
				{
					for (int j = selectedSlide.StartColumn; j < selectedSlide.StartColumn + selectedSlide.Width; j++)
					{
						// Both object lists are scanned once per cell, so the work grows with
						// slide area times list length.
						for (int k = 0; k < this.ListObjects.ListFrames.Count; k++)
						{
							PFrame pf = (PFrame) this.ListObjects.ListFrames[k];
							// Contain alone is not enough: the start-cell test puts each object in
							// the list once, at its own start cell.
							if (selectedSlide.Contain (pf) && pf.StartColumn == j && pf.StartRow == i)
							{
								selectedObject.Add (pf);
							}
						}
						for (int k = 0; k < this.ListObjects.ListSequences.Count; k++)
						{
							ControlSequence cs = (ControlSequence) this.ListObjects.ListSequences[k];
							if (selectedSlide.Contain (cs) && cs.StartColumn == j && cs.StartRow == i)
							{
								selectedObject.Add (cs);
							}
						}
					}
				}
				((DesignerForm) parent).UpdateStatusLabel ("Exporting...");
				// If this dialog is cancelled, nothing is written, but the progress bar is still
				// disabled and the status reset below.
				SaveFileDialog saveFileDialog1 = new SaveFileDialog ();
				saveFileDialog1.Filter = Parameters.GAL_FILES;

				if (saveFileDialog1.ShowDialog () == DialogResult.OK)
				{
					((DesignerForm) parent).SetStartedValueStatusProgressBar (0, selectedObject.Count, 1);
					string strFileName = saveFileDialog1.FileName;
					GALFile gf = new GALFile (strFileName);
                    // Spot spacing, diameter and origin are copied from this form's settings onto
                    // the writer before WriteFile.
                    gf.DistantX = SpotDistantX;
                    gf.DistantY = SpotDistantY;
                    gf.SpotDiameter = SpotDiameter;
                    gf.X0 = SpotX0;
                    gf.Y0 = SpotY0;
					// The first sheet is cast to ucGeneralGrid here; the cast fails if sheet 0 is
					// of another type.
					gf.pepSeq = (ucGeneralGrid) this.MySheets[0];
					gf.progressbar = ((DesignerForm) parent).GetStatusProgressBar ();
					// The writer receives the objects in the scan order built above, together with
					// the chosen slide.
					gf.WriteFile (selectedObject, selectedSlide);
                    MessageBox.Show("Operation complete!", "Exporting to GAL file");
                }
                ((DesignerForm) parent).EnableStatusProgressBar (false);
				((DesignerForm) parent).UpdateStatusLabel ("Ready");
			}
		}


        #endregion

        #region Project TreeView Operations

        /// <summary>
        /// Selecting on mouse down makes a following right click act on the node under the cursor
        /// and not on the previous selection.
        /// </summary>
        private void treeView1_MouseDown(object sender, MouseEventArgs e)
        {
            SetSelectedNodeByPosition(treeView1, e.X, e.Y);
            if (treeView1.SelectedNode == null)
                return;
        }


        /// <summary>
        /// Only a right-button release inside the selected node's bounds opens the context menu,
        /// and only for nodes of Type 1 or 2. Other node types and buttons get no menu.
        /// </summary>
        private void treeView1_MouseUp(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Right:
                    if (treeView1.SelectedNode != null)
                    {
                        if (treeView1.SelectedNode.Bounds.Contains(e.X, e.Y))
                        {
                            PSTreeNode node = (PSTreeNode)treeView1.SelectedNode;
                            if (node.Type == 1)
                            {
                                // For both node types only Properties is shown; cut, copy, paste,
                                // delete and the separator-like item are hidden.
                                this.cutToolStripMenuItem.Visible = false;
                                this.copyToolStripMenuItem.Visible = false;
                                this.pasteToolStripMenuItem.Visible = false;
                                this.deleteToolStripMenuItem.Visible = false;
                                this.toolStripMenuItem2.Visible = false;
                                this.propertiesToolStripMenuItem.Visible = true;
                                // Paste is only switched off here while CopyFrame is null; the cut
                                // and copy handlers switch it back on.
                                if (CopyFrame == null)
                                    pasteToolStripMenuItem.Enabled = false;
                                tvContextMenu.Show(treeView1, new Point(e.X, e.Y));
                            }
                            if (node.Type == 2)
                            {
                                this.cutToolStripMenuItem.Visible = false;
                                this.copyToolStripMenuItem.Visible = false;
                                this.pasteToolStripMenuItem.Visible = false;
                                this.deleteToolStripMenuItem.Visible = false;
                                this.toolStripMenuItem2.Visible = false;
                                this.propertiesToolStripMenuItem.Visible = true;
                                if (CopyFrame == null)
                                    pasteToolStripMenuItem.Enabled = false;
                                tvContextMenu.Show(treeView1, new Point(e.X, e.Y));
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Selects the node at the given point, or clears the selection when the point hits no
        /// node.
        /// </summary>
        private void SetSelectedNodeByPosition(TreeView tv, int mouseX, int mouseY)
        {
            TreeNode nodeUnderMouse = null;
            try
            {
                // The coordinates come from MouseEventArgs, which are already relative to the
                // tree, and relPt is used as given.
                Point relPt = new Point(mouseX, mouseY);
                tv.PointToClient(relPt);
                nodeUnderMouse = tv.GetNodeAt(relPt);

                // Assigned before the null check, so a click on empty space leaves the tree with
                // no selection.
                tv.SelectedNode = nodeUnderMouse;

                if (nodeUnderMouse == null)
                    return;

                // Both returns leave whatever selection was set above. Any exception in this block
                // is swallowed and leaves the selection as far as it got.
                if (!nodeUnderMouse.Bounds.Contains(relPt))
                    return;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Marks the frame named by the selected node as cut: a clone goes to CopyFrame, cutFlag is
        /// raised, clearFrame is reset to 0, the node and its children turn gray, and paste is
        /// enabled here and in the parent.
        /// </summary>
        private void cutMainMenuItem_Click(object sender, System.EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                // A root node qualifies only when it has children whose first child has no
                // children of its own. A non-root node qualifies when it has any children.
                if (treeView1.SelectedNode.Parent == null)
                {
                    if (treeView1.SelectedNode.Nodes.Count != 0 && treeView1.SelectedNode.FirstNode.Nodes.Count == 0)
                    {
                        this.cutFlag = true;
                        this.clearFrame = 0;
                        // The loop does not stop at the first match. If several frames share the
                        // node's text, the last one ends up in CopyFrame.
                        for (int i = 0; i < this.ListObjects.ListFrames.Count; i++)
                        {
                            PFrame frame = (PFrame)this.ListObjects.ListFrames[i];
                            if (treeView1.SelectedNode.Text.CompareTo(frame.Name) == 0)
                            {
                                this.CopyFrame = ((PFrame)this.ListObjects.ListFrames[i]).Clone ();
                                treeView1.SelectedNode.ForeColor = System.Drawing.Color.Gray;
                                for (int j = 0; j < treeView1.SelectedNode.Nodes.Count; j++)
                                {
                                    treeView1.SelectedNode.Nodes[j].ForeColor = Color.Gray;
                                }

                                ((DesignerForm)parent).EnablePasteMenu(true);
                                pasteToolStripMenuItem.Enabled = true;
                            }
                        }
                    }
                }
                else
                {
                    if (treeView1.SelectedNode.Nodes.Count != 0)
                    {
                        this.cutFlag = true;
                        this.clearFrame = 0;
                        for (int i = 0; i < this.ListObjects.ListFrames.Count; i++)
                        {
                            PFrame frame = (PFrame)this.ListObjects.ListFrames[i];
                            if (treeView1.SelectedNode.Text.CompareTo(frame.Name) == 0)
                            {
                                this.CopyFrame = ((PFrame)this.ListObjects.ListFrames[i]).Clone();
                                treeView1.SelectedNode.ForeColor = System.Drawing.Color.Gray;
                                for (int j = 0; j < treeView1.SelectedNode.Nodes.Count; j++)
                                {
                                    treeView1.SelectedNode.Nodes[j].ForeColor = Color.Gray;
                                }

                                ((DesignerForm)parent).EnablePasteMenu(true);
                                pasteToolStripMenuItem.Enabled = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Public counterpart of the main-menu cut handler, with the same checks and state changes,
        /// so the parent form can trigger a cut.
        /// </summary>
        public void CutClick()
        {
            if (treeView1.SelectedNode != null)
            {
                if (treeView1.SelectedNode.Parent == null)
                {
                    if (treeView1.SelectedNode.Nodes.Count != 0 && treeView1.SelectedNode.FirstNode.Nodes.Count == 0)
                    {
                        cutFlag = true;
                        clearFrame = 0;
                        for (int i = 0; i < ListObjects.ListFrames.Count; i++)
                        {
                            PFrame frame = (PFrame)ListObjects.ListFrames[i];
                            if (treeView1.SelectedNode.Text.CompareTo(frame.Name) == 0)
                            {
                                CopyFrame = ((PFrame)ListObjects.ListFrames[i]).Clone();
                                treeView1.SelectedNode.ForeColor = Color.Gray;
                                for (int j = 0; j < treeView1.SelectedNode.Nodes.Count; j++)
                                {
                                    treeView1.SelectedNode.Nodes[j].ForeColor = Color.Gray;
                                }

                                ((DesignerForm)parent).EnablePasteMenu(true);
                                pasteToolStripMenuItem.Enabled = true;
                            }
                        }
                    }
                }
                else
                {
                    if (treeView1.SelectedNode.Nodes.Count != 0)
                    {
                        cutFlag = true;
                        clearFrame = 0;
                        for (int i = 0; i < ListObjects.ListFrames.Count; i++)
                        {
                            PFrame frame = (PFrame)ListObjects.ListFrames[i];
                            if (treeView1.SelectedNode.Text.CompareTo(frame.Name) == 0)
                            {
                                CopyFrame = ((PFrame)ListObjects.ListFrames[i]).Clone();
                                treeView1.SelectedNode.ForeColor = Color.Gray;
                                for (int j = 0; j < treeView1.SelectedNode.Nodes.Count; j++)
                                {
                                    treeView1.SelectedNode.Nodes[j].ForeColor = Color.Gray;
                                }

                                ((DesignerForm)parent).EnablePasteMenu(true);
                                pasteToolStripMenuItem.Enabled = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// In the slide view, copies into the parent's shared slots. Elsewhere, copies the frame
        /// named by the tree node into the local CopyFrame as a plain copy. Unlike CopyClick, it
        /// leaves listCopyControlSequences and copyControlSequence as they are.
        /// </summary>
        private void copyMainMenuItem_Click(object sender, System.EventArgs e)
        {
            if (maintabControl.SelectedTab == this.tabSlideView)
            {
                // GetSelectedTabInformation is called again for each test: 0 selects the slide
                // branch and 1 the frame branch.
                if (GetSelectedTabInformation() == 0)
                {
                    if (selectedSlideIdx != -1)
                    {
                        ((DesignerForm)parent).listCopyFrames.Clear();
                        Slide slide = (Slide)ListObjects.ListSlides[selectedSlideIdx];
                        ((DesignerForm)parent).copySlide = slide.Clone();
                        // Every frame the slide contains is cloned, so later edits on the sheet do
                        // not change what is pasted.
                        for (int i = 0; i < ListObjects.ListFrames.Count; i++)
                        {
                            PFrame frame = (PFrame)ListObjects.ListFrames[i];
                            if (slide.Contain(frame))
                            {
                                ((DesignerForm)parent).listCopyFrames.Add(frame.Clone());
                            }
                        }

                        ((DesignerForm)parent).copyFrame = null;
                        ((DesignerForm)parent).enableChildrenPasteMenu();
                    }
                }
                // Copying a single frame sets copySlide to null, so PasteClick does not take the
                // slide branch.
                if (GetSelectedTabInformation() == 1)
                {
                    if (selectedFrameIdx != -1)
                    {
                        PFrame frame = (PFrame)ListObjects.ListFrames[selectedFrameIdx];
                        ((DesignerForm)parent).copyFrame = frame.Clone();
                        ((DesignerForm)parent).copySlide = null;
                        ((DesignerForm)parent).enableChildrenPasteMenu();
                    }
                }
            }
            else
            {
                if (treeView1.SelectedNode != null)
                {
                    if (treeView1.SelectedNode.Parent == null)
                    {
                        if (treeView1.SelectedNode.Nodes.Count != 0 && treeView1.SelectedNode.FirstNode.Nodes.Count == 0)
                        {
                            // cutFlag false makes the later paste a copy. clearFrame and gray node
                            // colors from an earlier cut stay as they were.
                            this.cutFlag = false;
                            for (int i = 0; i < this.ListObjects.ListFrames.Count; i++)
                            {
                                PFrame frame = (PFrame)this.ListObjects.ListFrames[i];
                                if (treeView1.SelectedNode.Text.CompareTo(frame.Name) == 0)
                                {
                                    this.CopyFrame = ((PFrame)this.ListObjects.ListFrames[i]).Clone();
                                    ((DesignerForm)parent).EnablePasteMenu(true);
                                    pasteToolStripMenuItem.Enabled = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (treeView1.SelectedNode.Nodes.Count != 0)
                        {
                            this.cutFlag = false;
                            for (int i = 0; i < this.ListObjects.ListFrames.Count; i++)
                            {
                                PFrame frame = (PFrame)this.ListObjects.ListFrames[i];
                                if (treeView1.SelectedNode.Text.CompareTo(frame.Name) == 0)
                                {
                                    this.CopyFrame = ((PFrame)this.ListObjects.ListFrames[i]).Clone();
                                    ((DesignerForm)parent).EnablePasteMenu(true);
                                    pasteToolStripMenuItem.Enabled = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Public copy entry point. It follows the main-menu handler but also copies control
        /// sequences into the shared slots and clears the slots that do not apply.
        /// </summary>
        public void CopyClick()
        {
            if (maintabControl.SelectedTab == this.tabSlideView)
            {
                if (GetSelectedTabInformation() == 0)
                {
                    if (selectedSlideIdx != -1)
                    {
                        ((DesignerForm)parent).listCopyFrames.Clear();
                        ((DesignerForm)parent).listCopyControlSequences.Clear();
                        // The slide is cloned, then every contained frame and every contained
                        // control sequence is cloned into the parent's lists. copyFrame and
                        // copyControlSequence are nulled so PasteClick picks the slide.
                        Slide slide = (Slide)ListObjects.ListSlides[selectedSlideIdx];
                        ((DesignerForm)parent).copySlide = slide.Clone();
                        for (int i = 0; i < ListObjects.ListFrames.Count; i++)
                        {
                            PFrame frame = (PFrame)ListObjects.ListFrames[i];
                            if (slide.Contain (frame))
                            {
                                ((DesignerForm)parent).listCopyFrames.Add(frame.Clone());
                            }
                        }
                        for (int i = 0; i < ListObjects.ListSequences.Count; i++)
                        {
                            ControlSequence cs = (ControlSequence) ListObjects.ListSequences[i];
                            if (slide.Contain(cs))
                            {
                                ((DesignerForm)parent).listCopyControlSequences.Add(cs.Clone());
                            }
                        }
                        ((DesignerForm)parent).copyFrame = null;
                        ((DesignerForm)parent).copyControlSequence = null;
                        ((DesignerForm)parent).enableChildrenPasteMenu();
                    }
                }
                // Both selected indices are tested. When a frame and a control sequence are both
                // selected, the sequence branch runs last and nulls copyFrame, so the sequence is
                // what gets pasted.
                if (GetSelectedTabInformation() == 1)
                {
                    if (selectedFrameIdx != -1)
                    {
                        PFrame frame = (PFrame)ListObjects.ListFrames[selectedFrameIdx];
                        ((DesignerForm)parent).copyFrame = frame.Clone();
                        ((DesignerForm)parent).copySlide = null;
                        ((DesignerForm)parent).copyControlSequence = null;
                        ((DesignerForm)parent).enableChildrenPasteMenu();
                    }
                    if (selectedControlSequenceIdx != -1)
                    {
                        ControlSequence controlSequence = (ControlSequence)ListObjects.ListSequences[selectedControlSequenceIdx];
                        ((DesignerForm)parent).copyControlSequence = controlSequence.Clone ();
                        ((DesignerForm)parent).copyFrame = null;
                        ((DesignerForm)parent).copySlide = null;
                        ((DesignerForm)parent).enableChildrenPasteMenu();
                    }
                }
            }
            else
            {
                if (treeView1.SelectedNode != null)
                {
                    if (treeView1.SelectedNode.Parent == null)
                    {
                        if (treeView1.SelectedNode.Nodes.Count != 0 && treeView1.SelectedNode.FirstNode.Nodes.Count == 0)
                        {
                            cutFlag = false;
                            for (int i = 0; i < ListObjects.ListFrames.Count; i++)
                            {
                                PFrame frame = (PFrame)ListObjects.ListFrames[i];
                                if (treeView1.SelectedNode.Text.CompareTo(frame.Name) == 0)
                                {
                                    CopyFrame = ((PFrame)ListObjects.ListFrames[i]).Clone();
                                    ((DesignerForm)parent).EnablePasteMenu(true);
                                    pasteToolStripMenuItem.Enabled = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (treeView1.SelectedNode.Nodes.Count != 0)
                        {
                            this.cutFlag = false;
                            for (int i = 0; i < this.ListObjects.ListFrames.Count; i++)
                            {
                                PFrame frame = (PFrame)this.ListObjects.ListFrames[i];
                                if (treeView1.SelectedNode.Text.CompareTo(frame.Name) == 0)
                                {
                                    this.CopyFrame = ((PFrame)this.ListObjects.ListFrames[i]).Clone();
                                    ((DesignerForm)parent).EnablePasteMenu(true);
                                    pasteToolStripMenuItem.Enabled = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks the clipboards in order: shared slide, shared frame, shared control sequence,
        /// then the local CopyFrame. The first one that is set opens its placement dialog with a
        /// clone and ends the method. Where the dialog places the object is decided inside that
        /// dialog.
        /// </summary>
        public void PasteClick()
        {
            // The copied slide's original start column and row are stored on the parent before the
            // dialog, so its old position stays available while the slide is placed.
            if (((DesignerForm)parent).copySlide != null)
            {
                ((DesignerForm)parent).oldSlideColumn = ((DesignerForm)parent).copySlide.StartColumn;
                ((DesignerForm)parent).oldSlideRow = ((DesignerForm)parent).copySlide.StartRow;
                // maxPeptideLength is a field and only ever grows, so one long frame keeps later
                // pastes checking against its length.
                if (((DesignerForm)parent).listCopyFrames.Count > 0)
                {
                    for (int i = 0; i < ((DesignerForm)parent).listCopyFrames.Count; i++)
                    {
                        PFrame frame = (PFrame)((DesignerForm)parent).listCopyFrames[i];
                        if (maxPeptideLength < frame.PeptideLength)
                            maxPeptideLength = frame.PeptideLength;
                    }
                    // Sheets past the first are compared with the longest peptide. Example: 3
                    // sheets give Count - 1 = 2; a maximum of 5 makes length 3, so insertGrid runs
                    // 3 times, each followed by UpdateDataToNewSheet. The first sheet is selected
                    // afterwards.
                    if (MySheets.Count - 1 < maxPeptideLength)
                    {
                        for (int i = MySheets.Count - 1, length = maxPeptideLength - i; length > 0; length--)
                        {
                            insertGrid();
                            cellbuffer.UpdateDataToNewSheet(1, ListObjects.ListFrames);
                        }
                        tabSheets.SelectedIndex = 0;
                    }
                }

                // The dialog reads the table of the last sheet and the live slide list, and gets
                // its own clone so the shared copySlide can be pasted again.
                frmChooseSlidePosition obj = new frmChooseSlidePosition();
                obj.frmParent = this;
                obj.GridTable = ((ucGridView)this.MySheets[this.MySheets.Count - 1]).GetTableValue();
                obj.ListSlides = ListObjects.ListSlides;
                obj.copySlide = ((DesignerForm)parent).copySlide.Clone ();
                obj.ShowDialog();
                return;
            }

            // Same sheet growth as for a slide, but driven by the single shared frame's peptide
            // length.
            if (((DesignerForm)parent).copyFrame != null)
            {
                if (maxPeptideLength < ((DesignerForm)parent).copyFrame.PeptideLength)
                    maxPeptideLength = ((DesignerForm)parent).copyFrame.PeptideLength;
                if (MySheets.Count - 1 < maxPeptideLength)
                {
                    for (int i = MySheets.Count - 1, length = maxPeptideLength - i; length > 0; length--)
                    {
                        insertGrid();
                        cellbuffer.UpdateDataToNewSheet(1, ListObjects.ListFrames);
                    }
                    tabSheets.SelectedIndex = 0;
                }

                frmChooseFramePosition obj = new frmChooseFramePosition();
                // currentCell stays null, so a shared-frame paste gives the dialog no starting
                // cell, unlike the local paste below.
                Cell currentCell = null;
                obj.GridTable = ((ucGridView) this.MySheets[this.MySheets.Count - 1]).GetTableValue();
                obj.ListSlides = ListObjects.ListSlides;
                obj.ListFrames = ListObjects.ListFrames;
                obj.CurrentCell = currentCell;
                obj.CopyFrame = ((DesignerForm)parent).copyFrame.Clone();
                obj.frmParent = this;
                obj.ShowDialog();
                return;
            }

            // Pasting a control sequence does not check peptide length or add sheets.
            if (((DesignerForm)parent).copyControlSequence != null)
            {
                frmControlSequencePosition obj = new frmControlSequencePosition();
                obj.frmParent = this;
                obj.GridTable = ((ucGridView)this.MySheets[this.MySheets.Count - 1]).GetTableValue();
                obj.ListSlides = ListObjects.ListSlides;
                obj.ListSequences = ListObjects.ListSequences;
                obj.copyControlSequence = ((DesignerForm)parent).copyControlSequence.Clone();
                obj.ShowDialog();
                return;
            }

            // The starting cell comes from the selected sheet: sheet 0 is read as ucGeneralGrid,
            // the others as ucGridView. SelectedIndex -1 leaves it null.
            if (CopyFrame != null)
            {
                frmChooseFramePosition obj = new frmChooseFramePosition();
                Cell currentCell = null;
                if (tabSheets.SelectedIndex == 0)
                {
                    currentCell = ((ucGeneralGrid) this.MySheets[tabSheets.SelectedIndex]).GetCurrentCell();
                }
                else if (tabSheets.SelectedIndex > 0)
                {
                    currentCell = ((ucGridView) this.MySheets[tabSheets.SelectedIndex]).GetCurrentCell();
                }
                // The two branches differ only in cutMode, which tells the dialog that the frame
                // comes from a cut.
                if (cutFlag == false)
                {
                    obj.GridTable = ((ucGridView) this.MySheets[this.MySheets.Count - 1]).GetTableValue();
                    obj.ListSlides = ListObjects.ListSlides;
                    obj.ListFrames = ListObjects.ListFrames;
                    obj.CurrentCell = currentCell;
                    obj.CopyFrame = CopyFrame.Clone();
                    obj.frmParent = this;
                    obj.ShowDialog();
                }
                else
                {
                    obj.cutMode = true;
                    obj.GridTable = ((ucGridView) this.MySheets[this.MySheets.Count - 1]).GetTableValue();
                    obj.ListSlides = ListObjects.ListSlides;
                    obj.ListFrames = ListObjects.ListFrames;
                    obj.CurrentCell = currentCell;
                    obj.CopyFrame = CopyFrame.Clone();
                    obj.frmParent = this;
                    obj.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Context-menu copy. It reads SelectedNode directly; the menu is only shown by MouseUp
        /// while a node is selected.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (treeView1.SelectedNode.Parent == null)
            {
                if (treeView1.SelectedNode.Nodes.Count != 0 && treeView1.SelectedNode.FirstNode.Nodes.Count == 0)
                {
                    this.cutFlag = false;
                    for (int i = 0; i < this.ListObjects.ListFrames.Count; i++)
                    {
                        PFrame frame = (PFrame)this.ListObjects.ListFrames[i];
                        if (treeView1.SelectedNode.Text.CompareTo(frame.Name) == 0)
                        {
                            this.CopyFrame = ((PFrame)this.ListObjects.ListFrames[i]).Clone();
                            ((DesignerForm)parent).EnablePasteMenu(true);
                            pasteToolStripMenuItem.Enabled = true;
                        }
                    }
                }
            }
            else
            {
                if (treeView1.SelectedNode.Nodes.Count != 0)
                {
                    this.cutFlag = false;
                    for (int i = 0; i < this.ListObjects.ListFrames.Count; i++)
                    {
                        PFrame frame = (PFrame)this.ListObjects.ListFrames[i];
                        if (treeView1.SelectedNode.Text.CompareTo(frame.Name) == 0)
                        {
                            this.CopyFrame = ((PFrame)this.ListObjects.ListFrames[i]).Clone();
                            ((DesignerForm)parent).EnablePasteMenu(true);
                            pasteToolStripMenuItem.Enabled = true;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Context-menu paste from this form's own CopyFrame.
        /// </summary>
        private void pasteToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (this.CopyFrame != null)
            {
                frmChooseFramePosition obj = new frmChooseFramePosition();
                Cell currentCell = null;
                // The cell under the current selection becomes the dialog's starting cell, read
                // the same way as in PasteClick.
                if (tabSheets.SelectedIndex == 0)
                {
                    currentCell = ((ucGeneralGrid) this.MySheets[tabSheets.SelectedIndex]).GetCurrentCell();
                }
                else if (tabSheets.SelectedIndex > 0)
                {
                    currentCell = ((ucGridView) this.MySheets[tabSheets.SelectedIndex]).GetCurrentCell();
                }
                // cutMode is set only when the last tree action was a cut.
                if (this.cutFlag == false)
                {
                    obj.GridTable = ((ucGridView) this.MySheets[this.MySheets.Count - 1]).GetTableValue();
                    obj.ListSlides = ListObjects.ListSlides;
                    obj.ListFrames = ListObjects.ListFrames;
                    obj.CurrentCell = currentCell;
                    obj.CopyFrame = this.CopyFrame.Clone();
                    obj.frmParent = this;
                    obj.ShowDialog();
                }
                else
                {
                    obj.cutMode = true;
                    obj.GridTable = ((ucGridView) this.MySheets[this.MySheets.Count - 1]).GetTableValue();
                    obj.ListSlides = ListObjects.ListSlides;
                    obj.ListFrames = ListObjects.ListFrames;
                    obj.CurrentCell = currentCell;
                    obj.CopyFrame = this.CopyFrame.Clone();
                    obj.frmParent = this;
                    obj.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Context-menu cut with the same checks and state changes as CutClick.
        /// </summary>
        private void cutToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (treeView1.SelectedNode.Parent == null)
            {
                if (treeView1.SelectedNode.Nodes.Count != 0 && treeView1.SelectedNode.FirstNode.Nodes.Count == 0)
                {
                    this.cutFlag = true;
                    this.clearFrame = 0;
                    for (int i = 0; i < this.ListObjects.ListFrames.Count; i++)
                    {
                        PFrame frame = (PFrame)this.ListObjects.ListFrames[i];
                        if (treeView1.SelectedNode.Text.CompareTo(frame.Name) == 0)
                        {
                            this.CopyFrame = ((PFrame)this.ListObjects.ListFrames[i]).Clone();
                            treeView1.SelectedNode.ForeColor = System.Drawing.Color.Gray;
                            for (int j = 0; j < treeView1.SelectedNode.Nodes.Count; j++)
                            {
                                treeView1.SelectedNode.Nodes[j].ForeColor = Color.Gray;
                            }

                            ((DesignerForm)parent).EnablePasteMenu(true);
                            pasteToolStripMenuItem.Enabled = true;
                        }
                    }
                }
            }
            else
            {
                if (treeView1.SelectedNode.Nodes.Count != 0)
                {
                    this.cutFlag = true;
                    this.clearFrame = 0;
                    for (int i = 0; i < this.ListObjects.ListFrames.Count; i++)
                    {
                        PFrame frame = (PFrame)this.ListObjects.ListFrames[i];
                        if (treeView1.SelectedNode.Text.CompareTo(frame.Name) == 0)
                        {
                            this.CopyFrame = ((PFrame)this.ListObjects.ListFrames[i]).Clone();
                            treeView1.SelectedNode.ForeColor = System.Drawing.Color.Gray;
                            for (int j = 0; j < treeView1.SelectedNode.Nodes.Count; j++)
                            {
                                treeView1.SelectedNode.Nodes[j].ForeColor = Color.Gray;
                            }

                            ((DesignerForm)parent).EnablePasteMenu(true);
                            pasteToolStripMenuItem.Enabled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Type 1 nodes are matched to a frame by ID against Number. A clone of the frame is saved
        /// as an UNDO_CHANGE undo entry, then one dialog opens in turn for each kind of content the
        /// frame has, so one call can show several dialogs.
        /// </summary>
        private void propertiesToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            PSTreeNode psNode = (PSTreeNode)treeView1.SelectedNode;
            if (psNode.Type == 1)
            {
                for (int i = 0; i < this.ListObjects.ListFrames.Count; i++)
                {
                    if (psNode.ID == ((PFrame)this.ListObjects.ListFrames[i]).Number)
                    {
                        this.undoType = EnumUndoType.UNDO_FRAME;
                        this.undoObject = null;
                        this.undoObject = ((PFrame)this.ListObjects.ListFrames[i]).Clone();
                        this.undoIndex = i;
                        this.undoMethod = EnumUndoMethod.UNDO_CHANGE;
                        PFrame frame = (PFrame)this.ListObjects.ListFrames[i];
                        if (frame.ListSequences.Count > 0)
                        {
                            // Only the first sequence, and below the first permutation, is opened
                            // for editing; index 0 is passed along with it.
                            Sequence sequence = (Sequence)frame.ListSequences[0];
                            frmEditSequence NewspotDialog = new frmEditSequence();
                            NewspotDialog.CurrentSequence = sequence;
                            NewspotDialog.SequenceIndex = 0;
                            NewspotDialog.CurrentFrame = frame;
                            NewspotDialog.frmParent = this;
                            NewspotDialog.ShowDialog ();
                        }
                        if (frame.ListPermutations.Count > 0)
                        {
                            Permuation perm = (Permuation)frame.ListPermutations[0];
                            frmEditPermutation NewPermDialog = new frmEditPermutation();
                            NewPermDialog.CurrentPermutation = perm;
                            NewPermDialog.PermutationIndex = 0;
                            NewPermDialog.CurrentFrame = frame;
                            NewPermDialog.frmParent = this;
                            NewPermDialog.ShowDialog ();
                        }
                        if (frame.ListImportSequences.Count > 0)
                        {
                            // Imported and stochastic frames share frmEditFrame and differ only by
                            // Title. Each gets the frame's index and the live frame list.
                            frmEditFrame importedSpotFamilyDialog = new frmEditFrame();
                            importedSpotFamilyDialog.ConfigurationFile = ((DesignerForm)parent).ConfigurationFile;
                            importedSpotFamilyDialog.Title = "Imported properties";
                            importedSpotFamilyDialog.FrameIndex = i;
                            importedSpotFamilyDialog.ListFrames = ListObjects.ListFrames;
                            importedSpotFamilyDialog.CurrentFrame = (PFrame)ListObjects.ListFrames[i];
                            importedSpotFamilyDialog.frmParent = this;
                            importedSpotFamilyDialog.ShowDialog ();
                        }
                        if (frame.ListStochastics.Count > 0)
                        {
                            frmEditFrame stochasticFrameDialog = new frmEditFrame();
                            stochasticFrameDialog.ConfigurationFile = ((DesignerForm)parent).ConfigurationFile;
                            stochasticFrameDialog.Title = "Stochastic properties";
                            stochasticFrameDialog.FrameIndex = i;
                            stochasticFrameDialog.ListFrames = ListObjects.ListFrames;
                            stochasticFrameDialog.CurrentFrame = (PFrame)ListObjects.ListFrames[i];
                            stochasticFrameDialog.frmParent = this;
                            stochasticFrameDialog.ShowDialog ();
                        }
                    }
                }
            }
            // A Type 2 node is found through its parent's ID. Its own Index picks the imported
            // sequence, so node order under the parent has to match ListImportSequences.
            if (psNode.Type == 2)
            {
                for (int i = 0; i < this.ListObjects.ListFrames.Count; i++)
                {
                    if (((PSTreeNode)psNode.Parent).ID == ((PFrame)this.ListObjects.ListFrames[i]).Number)
                    {
                        PFrame frame = (PFrame)this.ListObjects.ListFrames[i];
                        this.undoType = EnumUndoType.UNDO_FRAME;
                        this.undoObject = null;
                        this.undoObject = ((PFrame)this.ListObjects.ListFrames[i]).Clone();
                        this.undoIndex = i;
                        this.undoMethod = EnumUndoMethod.UNDO_CHANGE;
                        // The edit dialog opens only for frames with imported sequences and no
                        // stochastic entries; other Type 2 nodes get no dialog.
                        if (frame.ListImportSequences.Count != 0 && frame.ListStochastics.Count == 0)
                        {
                            ImportSequence stochasticFrame = (ImportSequence)frame.ListImportSequences[psNode.Index];
                            frmEditImportedSpotFamilies stochasticFrameDialog = new frmEditImportedSpotFamilies();
                            stochasticFrameDialog.CurrentSequence = stochasticFrame;
                            stochasticFrameDialog.SequenceIndex = psNode.Index;
                            stochasticFrameDialog.CurrentFrame = frame;
                            stochasticFrameDialog.frmParent = this;
                            stochasticFrameDialog.ShowDialog ();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the frame matched by node ID, keeps a clone for undo, renumbers the rest and
        /// rebuilds the tree.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                if (treeView1.SelectedNode.Parent == null)
                {
                    if (treeView1.SelectedNode.Nodes.Count != 0 && treeView1.SelectedNode.FirstNode.Nodes.Count == 0)
                    {
                        for (int i = 0; i < this.ListObjects.ListFrames.Count; i++)
                        {
                            if (((PSTreeNode)treeView1.SelectedNode).ID == ((PFrame)this.ListObjects.ListFrames[i]).Number)
                            {
                                PFrame frame = (PFrame)this.ListObjects.ListFrames[i];
                                // The undo clone is taken before ClearDataOnSheets and Clear, so
                                // undo keeps the frame's full data and its old position in
                                // undoIndex.
                                EnableUndo(true);

                                undoType = EnumUndoType.UNDO_FRAME;
                                undoObject = null;
                                undoObject = frame.Clone();
                                undoIndex = i;
                                undoMethod = EnumUndoMethod.UNDO_DELETE;

                                // Sheet data is cleared while the frame is still in the list.
                                // Clear runs only after the remaining frames are renumbered.
                                frame.ClearDataOnSheets();
                                this.ListObjects.ListFrames.RemoveAt(i);

                                this.treeView1.Nodes.Remove(this.treeView1.SelectedNode);
                                // Numbers are rewritten as 1..n in list order. Example: deleting
                                // frame 2 of 4 turns 3 and 4 into 2 and 3, which is why the tree
                                // is rebuilt afterwards.
                                for (int j = 0; j < this.ListObjects.ListFrames.Count; j++)
                                {
                                    ((PFrame)this.ListObjects.ListFrames[j]).Number = j + 1;
                                    ((PFrame)this.ListObjects.ListFrames[j]).UpdateID ();

                                }
                                frame.Clear();

                                // Stops at the first match, because RemoveAt has already shifted
                                // the list.
                                break;
                            }
                        }
                    }
                }
                else
                {
                    if (treeView1.SelectedNode.Nodes.Count != 0)
                    {
                        for (int i = 0; i < this.ListObjects.ListFrames.Count; i++)
                        {
                            if (((PSTreeNode)treeView1.SelectedNode).ID == ((PFrame)this.ListObjects.ListFrames[i]).Number)
                            {
                                PFrame frame = (PFrame)this.ListObjects.ListFrames[i];
                                EnableUndo(true);

                                undoType = EnumUndoType.UNDO_FRAME;
                                undoObject = null;
                                undoObject = frame.Clone();
                                undoIndex = i;
                                undoMethod = EnumUndoMethod.UNDO_DELETE;

                                frame.ClearDataOnSheets();
                                this.ListObjects.ListFrames.RemoveAt(i);

                                // A child node is removed from its parent's collection, since the
                                // tree's top-level Nodes holds only roots.
                                this.treeView1.SelectedNode.Parent.Nodes.Remove(this.treeView1.SelectedNode);
                                for (int j = 0; j < this.ListObjects.ListFrames.Count; j++)
                                {
                                    ((PFrame)this.ListObjects.ListFrames[j]).Number = j + 1;
                                    ((PFrame)this.ListObjects.ListFrames[j]).UpdateID();

                                }
                                frame.Clear();
                                break;
                            }
                        }
                    }
                }
                // The tree is rebuilt even when no frame matched, so node IDs follow the current
                // Numbers.
                AddToTree ();
            }
        }

        /// <summary>
        /// Key presses on the tree are not acted on here.
        /// </summary>
        private void treeView1_KeyDown(object sender, KeyEventArgs e)
        {
        }
        #endregion
    }
}
