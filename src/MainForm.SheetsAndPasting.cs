/*
 * Handles the designer's Properties and zoom buttons, the sheet tabs, and the callbacks that edit
 * dialogs and frame pastes make back into the form. The Properties handler picks a dialog from the
 * slide tool's operator type and from the selected frame, sequence, control-sequence or slide
 * index. Before opening the dialog it selects the matching tree node and stores a clone in the
 * undo fields. An updateStatus overload then writes the edit into ListObjects, renames that
 * selected node, refreshes sheets and the slide view, and clears isSaved. MySheets and
 * tabSheets.TabPages stay index-aligned: position 0 holds the ucGeneralGrid and later positions
 * hold ucGridView layer sheets, which the casts on SelectedIndex rely on. Frame copy and cut
 * callbacks append the pasted frame; on a repeated paste (times other than 1) they first remove
 * the last frame in the list and its tree node.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;

namespace ValnoNo
{   
	public partial class MainForm : UserControl
	{
        /// <summary>
        /// The three top-level if blocks are independent. With SELECT_SEQUENCE and both a frame and
        /// a sequence selected, the first block opens the frame-level dialogs and then the second
        /// block opens the sequence or permutation dialog as well.
        /// </summary>
        public void butProperties_Click(object sender, System.EventArgs e)
        {
            // A selected frame takes precedence over a selected control sequence; the
            // control-sequence dialog opens only when selectedFrameIdx is -1.
            if (ucSlide.GetOperatorType() == EnumOperator.SELECT_SEQUENCE)
            {
                if (selectedFrameIdx != -1)
                {
                    PFrame sframe = (PFrame)ListObjects.ListFrames[selectedFrameIdx];

                    // The tree has two shapes. A top node whose first child has no children of its
                    // own is a frame whose children are its sequences. Otherwise the top node is a
                    // slide whose children are frames. AddToTree gives frames no sequence nodes, so
                    // SelectNodeOnTree below then selects the frame node, at the top or under its
                    // slide, so that updateTreeView later renames the right node.
                    if (treeView1.Nodes.Count > 0)
                    {
                        for (int k = 0; k < treeView1.Nodes.Count; k++)
                        {
                            if (treeView1.Nodes[k].Nodes.Count > 0)
                            {
                                if (treeView1.Nodes[k].FirstNode.Nodes.Count == 0)
                                {
                                    if (((PSTreeNode)treeView1.Nodes[k]).ID == sframe.Number)
                                    {
                                        treeView1.SelectedNode = treeView1.Nodes[k];
                                        break;
                                    }
                                }
                                else
                                {
                                    // This inner loop has no break, and the outer loop goes on to
                                    // the remaining top nodes, so if several frame nodes share the
                                    // ID the last one scanned stays selected.
                                    for (int m = 0; m < treeView1.Nodes[k].Nodes.Count; m++)
                                    {
                                        if (((PSTreeNode)treeView1.Nodes[k].Nodes[m]).ID == sframe.Number)
                                        {
                                            treeView1.SelectedNode = treeView1.Nodes[k].Nodes[m];
                                        }                                            
                                    }
                                }
                            }
                        }
                    }

                    SelectNodeOnTree(sframe);

                    // The clone is taken before any dialog can change the frame, so the undo
                    // fields hold the pre-edit state, with undoIndex giving its position in
                    // ListFrames.
                    undoType = EnumUndoType.UNDO_FRAME;
                    undoObject = null;
                    undoObject = ((PFrame)ListObjects.ListFrames[selectedFrameIdx]).Clone();
                    undoIndex = selectedFrameIdx;
                    undoMethod = EnumUndoMethod.UNDO_CHANGE;

                    //OPEN FRAME FORM TO EDIT
                    if (sframe.ListSequences.Count > 0)
                    {
                        // The dialogs here are modal and run one after another. A frame with both
                        // sequences and permutations gets the sequence dialog and then the
                        // permutation dialog, each opened on entry 0 of its list.
                        Sequence sequence = (Sequence)sframe.ListSequences[0];
                        frmEditSequence frmEditSequence = new frmEditSequence();
                        frmEditSequence.CurrentSequence = sequence;
                        frmEditSequence.SequenceIndex = 0;
                        frmEditSequence.CurrentFrame = sframe;
                        frmEditSequence.frmParent = this;
                        frmEditSequence.ShowDialog();
                    }

                    //OPEN FRAME FORM TO EDIT
                    if (sframe.ListPermutations.Count > 0)
                    {
                        Permuation permuatationFrame = (Permuation)sframe.ListPermutations[0];
                        frmEditPermutation frmEditPermutation = new frmEditPermutation();
                        frmEditPermutation.CurrentPermutation = permuatationFrame;
                        frmEditPermutation.PermutationIndex = 0;
                        frmEditPermutation.CurrentFrame = sframe;
                        frmEditPermutation.frmParent = this;
                        frmEditPermutation.ShowDialog();
                    }

                    // One frame dialog covers both imported and stochastic content. If both lists
                    // are non-empty, the stochastic title wins because it is assigned last.
                    if (sframe.ListImportSequences.Count > 0 || sframe.ListStochastics.Count > 0)
                    {
                        frmEditFrame frmEditFrame = new frmEditFrame();
                        // parent must be a DesignerForm here; any other type makes the cast throw
                        // InvalidCastException.
                        frmEditFrame.ConfigurationFile = ((DesignerForm)parent).ConfigurationFile;

                        if (sframe.ListImportSequences.Count > 0)
                        {
                            frmEditFrame.Title = "Imported properties";
                        }
                        if (sframe.ListStochastics.Count > 0)
                        {
                            frmEditFrame.Title = "Stochastics properties";
                    }
                        // CurrentFrame is the live entry in ListFrames, not the undo clone, so
                        // edits made by the dialog land on the listed frame.
                        frmEditFrame.FrameIndex = selectedFrameIdx;
                        frmEditFrame.ListFrames = ListObjects.ListFrames;
                        frmEditFrame.CurrentFrame = (PFrame)ListObjects.ListFrames[selectedFrameIdx];
                        frmEditFrame.frmParent = this;
                        frmEditFrame.ShowDialog();
                    }
                }
                else if (selectedControlSequenceIdx != -1)
                {
                    ControlSequence csequence = (ControlSequence)ListObjects.ListSequences[selectedControlSequenceIdx];

                    frmControlSequenceProperties frmEditFrame = new frmControlSequenceProperties();
                    frmEditFrame.ConfigurationFile = ((DesignerForm)parent).ConfigurationFile;

                    // The last entry of MySheets must be a ucGridView layer sheet. If only the
                    // general grid at index 0 exists, the cast throws.
                    frmEditFrame.GridTable = ((ucGridView)MySheets[MySheets.Count-1]).GetTableValue();
                    frmEditFrame.ListSlides = ListObjects.ListSlides;

                    frmEditFrame.conSequence = (ControlSequence)ListObjects.ListSequences[selectedControlSequenceIdx];
                    frmEditFrame.Type = frmEditFrame.conSequence.ControlType;
                    frmEditFrame.ArrayWidth = ArrayWidth;
                    frmEditFrame.ArrayHeight = ArrayHeight;
                    frmEditFrame.DisableWidthHeight();

                    // Only the control sequence's Name is written back into the list entry after
                    // the modal dialog closes.
                    frmEditFrame.ShowDialog();
                    
                    ((ControlSequence)ListObjects.ListSequences[selectedControlSequenceIdx]).Name = frmEditFrame.conSequence.Name;
                }
            }

            //Sequences are in Frame
            if (ucSlide.GetOperatorType() == EnumOperator.SELECT_SEQUENCE && selectedFrameIdx != -1 && selectedSequenceIdx != -1)
            {
                PFrame sframe = (PFrame)ListObjects.ListFrames[selectedFrameIdx];

                undoType = EnumUndoType.UNDO_FRAME;
                undoObject = null;
                undoObject = ((PFrame)ListObjects.ListFrames[selectedFrameIdx]).Clone();
                undoIndex = selectedFrameIdx;
                undoMethod = EnumUndoMethod.UNDO_CHANGE;

                // A frame node's children are its sequences followed by its permutations, in the
                // order AddToTree(PFrame) adds them, so selectedSequenceIdx indexes that combined
                // list.
                if (treeView1.Nodes.Count > 0)
                {
                    for (int k = 0; k < treeView1.Nodes.Count; k++)
                    {
                        if (treeView1.Nodes[k].Nodes.Count > 0)
                        {
                            if (treeView1.Nodes[k].FirstNode.Nodes.Count == 0)
                            {
                                if (((PSTreeNode)treeView1.Nodes[k]).ID == sframe.Number)
                                {
                                    // Nodes[selectedSequenceIdx] throws
                                    // ArgumentOutOfRangeException if the index is at or beyond the
                                    // frame node's child count.
                                    treeView1.SelectedNode = treeView1.Nodes[k].Nodes[selectedSequenceIdx];
                                    break;
                                }
                            }
                            else
                            {
                                for (int m = 0; m < treeView1.Nodes[k].Nodes.Count; m++)
                                {
                                    if (((PSTreeNode)treeView1.Nodes[k].Nodes[m]).ID == sframe.Number)
                                    {
                                        treeView1.SelectedNode = treeView1.Nodes[k].Nodes[m].Nodes[selectedSequenceIdx];
                                    }
                                }
                            }
                        }
                    }
                }

                // The combined index is split here. With 2 sequences and 1 permutation, index 1
                // opens sequence 1, and index 2 opens permutation 2 - 2 = 0.
                if (selectedSequenceIdx < sframe.ListSequences.Count)
                {
                    // SelectedNode.Index equals selectedSequenceIdx once the loop above has
                    // selected the child node. If no frame node matched, SelectedNode is whatever
                    // was selected before.
                    Sequence sequence = (Sequence)sframe.ListSequences[treeView1.SelectedNode.Index];

                    frmEditSequence frmEditSequence = new frmEditSequence();
                    frmEditSequence.CurrentSequence = sequence;
                    frmEditSequence.SequenceIndex = treeView1.SelectedNode.Index;
                    frmEditSequence.CurrentFrame = sframe;
                    frmEditSequence.frmParent = this;
                    frmEditSequence.ShowDialog();
                }
                else
                {
                    int index = selectedSequenceIdx - sframe.ListSequences.Count;
                    Permuation permuatationFrame = (Permuation)sframe.ListPermutations[index];
                    frmEditPermutation frmEditPermutation = new frmEditPermutation();
                    frmEditPermutation.CurrentPermutation = permuatationFrame;
                    frmEditPermutation.PermutationIndex = index;
                    frmEditPermutation.CurrentFrame = sframe;
                    frmEditPermutation.frmParent = this;
                    frmEditPermutation.ShowDialog();
                }
            }

            if (ucSlide.GetOperatorType() == EnumOperator.SELECT_SLIDE && selectedSlideIdx != -1)
            {
                Slide slide = (Slide)ListObjects.ListSlides[selectedSlideIdx];

                if (treeView1.Nodes.Count > 0)
                {
                    for (int k = 0; k < treeView1.Nodes.Count; k++)
                    {
                        if (treeView1.Nodes[k].Nodes.Count > 0)
                        {
                            // A top node whose first child has children of its own is a slide
                            // holding frames. A childless top node is also compared by ID below,
                            // which covers a slide with nothing under it.
                            if (treeView1.Nodes[k].FirstNode.Nodes.Count != 0)
                            {
                                if (((PSTreeNode)treeView1.Nodes[k]).ID == slide.ID)
                                {
                                    treeView1.SelectedNode = treeView1.Nodes[k];
                                    break;
                                }
                            }
                        }
                        else
                        {
                            if (((PSTreeNode)treeView1.Nodes[k]).ID == slide.ID)
                            {
                                treeView1.SelectedNode = treeView1.Nodes[k];
                                break;
                            }
                        }
                    }
                }

                // This is the same undo pattern as for frames, but the clone is of the slide and
                // undoIndex indexes ListSlides.
                undoType = EnumUndoType.UNDO_SLIDE;
                undoObject = null;
                undoObject = ((Slide)ListObjects.ListSlides[selectedSlideIdx]).Clone();
                undoIndex = selectedSlideIdx;
                undoMethod = EnumUndoMethod.UNDO_CHANGE;

                frmEditSlideProperties frmEditDesign = new frmEditSlideProperties();
                frmEditDesign.ConfigurationFile = ((DesignerForm)parent).ConfigurationFile;
                frmEditDesign.SlideIndex = selectedSlideIdx;
                frmEditDesign.ListSlides = ListObjects.ListSlides;
                frmEditDesign.CurrentSlide = (Slide)ListObjects.ListSlides[selectedSlideIdx];
                frmEditDesign.frmParent = this;
                frmEditDesign.ShowDialog();
            }
        }

        /// <summary>
        /// Zoom-in steps Zoom0 to Zoom1 to Zoom2 and does nothing at Zoom2. The spot information
        /// tab is added only on entering Zoom1 from Zoom0, matching its removal when zooming out to
        /// Zoom0.
        /// </summary>
        public void butZoomIn_Click(object sender, System.EventArgs e)
        {
            if (zoom == Parameters.Zoom0)
            {
                zoom = Parameters.Zoom1;
                // ChangeZoom receives the start row and column that UpdateSlideProperties stored
                // from the selected slide, each reduced by one.
                ucSlide.ChangeZoom(startZoomRow-1, startZoomColumn-1, zoom);
                AddSpotInformationTab();

                ((DesignerForm)parent).EnableToolStripButZoomOut(true);
                ((DesignerForm)parent).EnableToolStripButZoomIn(true);
            }
            else if (zoom == Parameters.Zoom1)
            {
                zoom = Parameters.Zoom2;
                ucSlide.ChangeZoom(startZoomRow-1, startZoomColumn-1, zoom);

                ((DesignerForm)parent).EnableToolStripButZoomOut(true);
                ((DesignerForm)parent).EnableToolStripButZoomIn(false);
            }
        }

        /// <summary>
        /// zoomLevel bounds zooming out. At 2 nothing happens; at 1 the view can go from Zoom2 back
        /// to Zoom1 but no further; at 0 it can return all the way to Zoom0.
        /// </summary>
        public void butZoomOut_Click(object sender, System.EventArgs e)
        {
            if (zoom == Parameters.Zoom2 && zoomLevel != 2)
            {
                zoom = Parameters.Zoom1;
                ucSlide.ChangeZoom(startZoomRow-1, startZoomColumn-1, zoom);

                // For example, with zoomLevel 1 at Zoom2, one click lands on Zoom1, which is this
                // level's floor, so zoom-out is disabled and zoom-in stays enabled.
                if (zoomLevel == 1)
                {
                    ((DesignerForm)parent).EnableToolStripButZoomOut(false);
                    ((DesignerForm)parent).EnableToolStripButZoomIn(true);
                }
                if (zoomLevel == 0)
                {
                    ((DesignerForm)parent).EnableToolStripButZoomOut(true);
                    ((DesignerForm)parent).EnableToolStripButZoomIn(true);
                }
            }
            else if (zoom == Parameters.Zoom1 && zoomLevel == 0)
            {
                zoom = Parameters.Zoom0;
                ucSlide.ChangeZoom(startZoomRow-1, startZoomColumn-1, zoom);

                RemoveSpotInformationTab();
                ((DesignerForm)parent).EnableToolStripButZoomOut(false);
                ((DesignerForm)parent).EnableToolStripButZoomIn(true);
            }
        }

		private void setSpotSize(float rx, float ry, float xdistant, float ydistant)
		{
		}

        /// <summary>
        /// These toolbar buttons forward to the matching menu handlers, passing this form as the
        /// sender instead of the button.
        /// </summary>
        public void butOverlapping_Click(object sender, System.EventArgs e)
        {
            this.inputToolStripMenuItem_Click(this, e);
        }

        public void butPermutation_Click(object sender, System.EventArgs e)
        {
            this.permutationToolStripMenuItem_Click(this, e);
        }

        public void butImported_Click(object sender, System.EventArgs e)
        {
            this.importProteinListToolStripMenuItem_Click(this, e);
        }

        public void butStochastic_Click(object sender, System.EventArgs e)
        {
            this.addStochasticPeptidesToolStripMenuItem_Click(this, e);
        }

        private void chkShowGrid_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		#region modes
        private void rdFrameMode_CheckedChanged(object sender, System.EventArgs e)
		{
			
		}

		private void rdSequenceMode_CheckedChanged(object sender, System.EventArgs e)
		{
			
		}

		private void rdSlideMode_CheckedChanged(object sender, System.EventArgs e)
		{
			
		}

		private void rdSpotMode_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}
		#endregion 		

		private void LoadStringToForm()
		{}

		#region sheets
		/// <summary>
		/// CreateSheetName reads TabCount before the new page is added, so the name reflects the
		/// tab count before the add. AddTab only adds a tab page and puts no entry in MySheets.
		/// </summary>
		private void AddTab()
		{
			TabPage myTabPage = new TabPage();	
			string sheetName = CreateSheetName();
			myTabPage.Text = sheetName;

			tabSheets.SelectedTab = myTabPage;
			tabSheets.TabPages.Add(myTabPage);
		}
		//add a control sheet
		private void AddGrid(int index)
		{
			TabPage myTabPage = new TabPage();	
			string sheetName = CreateSheetName();
			myTabPage.Text = sheetName;

            // Index 0 builds the general grid, whose cell selections raise ucSlide_ViewSpot. Any
            // other index builds a layer grid. Both are appended to MySheets in step with the tab
            // page added at the end.
            if (index != 0)
            {
                ucGridView uc1 = new ucGridView(ArrayWidth, ArrayHeight);
                uc1.Dock = DockStyle.Fill;
                uc1.SetControlParent(myTabPage);
                uc1.SetData(cellbuffer.celldata);

                // TabCount is read before this page is added, so later layers get lower numbers.
                // With dynamic_length_min 5 and one tab already present, layerNumber is 5 and
                // LayerNumber becomes 4; with two tabs it becomes 3.
                int layerNumber = dynamic_length_min + 1 - tabSheets.TabCount;
                uc1.LayerNumber = layerNumber - 1;

                MySheets.Add(uc1);
            }
            else if (index == 0) //General mode (0 - peptide)
            {
                ucGeneralGrid uc1 = new ucGeneralGrid(ArrayWidth, ArrayHeight);
                uc1.Dock = DockStyle.Fill;
                uc1.SetControlParent(myTabPage);
                uc1.SetData(cellbuffer.celldata);
                uc1.SelectedCellEvent +=new CellSelectedEventHandler(ucSlide_ViewSpot);

                MySheets.Add(uc1);  
            }

            tabSheets.SelectedTab = myTabPage;
            tabSheets.TabPages.Add(myTabPage);
		}

		//remove a sheet
		private void RemoveGrid(int idx)
		{
			// The tab page and its grid are removed at the same index to keep MySheets and
			// TabPages aligned; idx must be valid in both lists.
			tabSheets.TabPages.RemoveAt(idx);
			MySheets.RemoveAt(idx);
		}

		//create a sheet object

		private void insertGrid()
		{
			TabPage myTabPage = new TabPage();
			
			string sheetName;
			// The new sheet's number comes from the MySheets count before insertion. With 3
			// sheets, the new one is named SHEET_NAME followed by " 3" and given LayerNumber 2.
			int layerNumber = MySheets.Count;

            sheetName = Parameters.SHEET_NAME + " " + layerNumber;
            myTabPage.Text = sheetName;

            ucGridView uc1 = new ucGridView(ArrayWidth, ArrayHeight);
            uc1.Dock = DockStyle.Fill;
            uc1.SetControlParent(myTabPage);
            uc1.SetData(cellbuffer.celldata);

			
			uc1.LayerNumber = layerNumber - 1;
			uc1.SetSize(ArrayWidth, ArrayHeight);
			
			// The grid and its tab both go to position 1, right after the general grid at 0, so
			// each new layer sits in front of the layers already there.
			MySheets.Insert(1, uc1);

			InsertTabPage(tabSheets, myTabPage, 1);
				
		}

      

		/// <summary>
        /// Inserts a <see cref="TabPage"/> at a specific index on a <see cref="TabControl"/>. This method also selects the TabPage after it's inserted.
		/// </summary>
		/// <param name="tabControl1">The <see cref="TabControl"/> to insert the <see cref="TabPage"/> into.</param>
		/// <param name="tabpage">The <see cref="TabPage"/> to insert.</param>
		/// <param name="index">The index to insert the TabPage.</param>
		private void InsertTabPage(TabControl tabControl1, TabPage tabpage, int index)
		{
			// Index may range from 0 to TabCount inclusive; TabCount means append at the end, in
			// which case no swapping is done.
			if(index < 0 || index > tabControl1.TabCount)
				throw new ArgumentException("Index out of Range.");

			// Add the TabPage to the end of our collection.
            tabControl1.TabPages.Add(tabpage);

			// Check if they want the tab at the end of the collection
			if(index < tabControl1.TabCount - 1)
			{
				// Push our page backwards in the collection by swapping him with the page he will now replace.
				do
				{
                    // The page moves left one swap at a time until it reaches index. With 4 tabs
                    // and index 1, it is appended at 4 and swapped to 3, 2 and then 1.
                    SwapTabPages(tabControl1, tabpage, tabControl1.TabPages[tabControl1.TabPages.IndexOf(tabpage) - 1]);
				}while(tabControl1.TabPages.IndexOf(tabpage) != index);
			}
			tabControl1.SelectedTab = tabpage;
		}

		/// <summary>
		/// Swaps TabPages in a TabControl
		/// </summary>
        /// <param name="tabControl1">The <see cref="TabControl"/> to swap the <see cref="TabPage"/>s in.</param>
		/// <param name="tp1">The first <see cref="TabPage"/>.</param>
		/// <param name="tp2">The second <see cref="TabPage"/>.</param>
        private void SwapTabPages(TabControl tabControl1, TabPage tp1, TabPage tp2)
		{
			if(!tabControl1.TabPages.Contains(tp1) || !tabControl1.TabPages.Contains(tp2))
				throw new ArgumentException("TabPages must be in the TabControls TabPageCollection.");

			// Both indices are read before either move. After the first move, IndexOf would give
			// a different position. Each page is removed and inserted at the other's index: Mono's
			// TabControl drops pages when the indexer is given a page already in the collection.
			int Index1 = tabControl1.TabPages.IndexOf(tp1);
			int Index2 = tabControl1.TabPages.IndexOf(tp2);

			// As InsertTabPage calls it, tp1 is at 3 and tp2 at 2. Inserting tp1 at 2 pushes tp2
			// to 3; removing tp2 and inserting it at 3 leaves it there, so the two have traded
			// places.
			tabControl1.TabPages.Remove(tp1);
			tabControl1.TabPages.Insert(Index2, tp1);
			tabControl1.TabPages.Remove(tp2);
			tabControl1.TabPages.Insert(Index1, tp2);
		}

		private string CreateSheetName()
		{
			// calculate an integer to determine number of tab
			// e.g. sheetName= Sheet1, Sheet2, ...
			int layerNumber = dynamic_length_min + 1 - tabSheets.TabCount;

			string sheetName;
			// The first tab (TabCount 0) gives dynamic_length_min + 1 and takes FIRST_SHEET_NAME.
			// With dynamic_length_min 5, the next tab gives layer 5 and the one after gives 4.
			if (layerNumber == dynamic_length_min + 1)
			{
				sheetName = Parameters.FIRST_SHEET_NAME;
			}
			else
				sheetName = Parameters.SHEET_NAME + " " + layerNumber;

			return sheetName;
		}
		#endregion

		//This function adds node object to the treeview
        private void AddToTree(PFrame fr)
        {
            //Displays node labled as "frame" and sub node labled as the sequence
            TreeNode node = new TreeNode(fr.Name);			

            //Adds named nodes to treeview
            for (int j = 0; j < fr.ListSequences.Count; j++)
            {
                // Sequence names are added before permutation names. butProperties_Click relies on
                // this order when it splits selectedSequenceIdx between ListSequences and
                // ListPermutations.
                Sequence seq = (Sequence)fr.ListSequences[j];
                TreeNode subnode = new TreeNode(seq.Name);
                node.Nodes.Add(subnode);
            }

            //Create permutation's subnodes
            for (int j = 0; j < fr.ListPermutations.Count; j++)
            {
                Permuation per = (Permuation)fr.ListPermutations[j];
                TreeNode subnode = new TreeNode(per.Name);
                //add subnode to node
                node.Nodes.Add(subnode);
            }

            // The node is expanded before it is added, so its children show as soon as it appears
            // in the tree.
            node.Expand();
            //add node to treeview
            treeView1.Nodes.Add(node);
            
        }

        //This method replaces old frame with the new one and preserves its index
        //in the list object. 
        private void updateFrameInList(ArrayList list, int index, PFrame frameUpdate)
        {
            ((PFrame)list[index]).Name = frameUpdate.Name;
			
			((PFrame)list[index]).ControlSequence1 = frameUpdate.ControlSequence1;
			((PFrame)list[index]).ControlSequence2 = frameUpdate.ControlSequence2;
			((PFrame)list[index]).BorderPattern = frameUpdate.BorderPattern;
        }

        /// <summary>
        /// Called back after a frame edit. It enables undo, updates the listed frame, renames the
        /// selected tree node, adds layer sheets when the frame's peptide length exceeds the
        /// current layer count, then pushes data to the sheets and redraws.
        /// </summary>
        public void updateStatus(PFrame frame, int frameIndex)
        {
            EnableUndo(true);

			// updateFrameInList copies only the name, both control sequences and the border
			// pattern onto the existing list entry. The entry object itself stays in ListFrames.
			updateFrameInList(ListObjects.ListFrames, frameIndex, frame);

            /* CHANGE TREE VIEW !!! */
            updateTreeView(treeView1.SelectedNode, frame.Name);

            //Check which if which frame has longest peptides and then set up maxPeptideLength
            if (maxPeptideLength < frame.PeptideLength)
                maxPeptideLength = frame.PeptideLength;

            // Layer sheets are MySheets.Count - 1, since index 0 is the general grid. With 4
            // sheets and maxPeptideLength 6, the loop inserts 6 - 3 = 3 grids. The count is copied
            // first because insertGrid grows MySheets during the loop.
            if ((MySheets.Count - 1) < maxPeptideLength)
            {
                int MySheetsCount = MySheets.Count - 1;
                for (int l = 0; l < (maxPeptideLength - MySheetsCount); l++)
                {
                    insertGrid();
                    // insertGrid puts the new grid at index 1, so filling sheet 1 fills the sheet
                    // just inserted.
                    cellbuffer.UpdateDataToNewSheet(1, ListObjects.ListFrames);
                }

                // Each insertion selects its new tab, so the general grid tab is reselected
                // afterwards.
                tabSheets.SelectedIndex = 0;
            }


            frame.UpdateDataToSheets();
            frame.UpdateData();
            ucSlide.DrawPaint();
            
            //for frames
            isSaved = false;

            // Index 0 is the general grid and higher indices are layer grids. A SelectedIndex of
            // -1, meaning no tab, skips both branches.
            if (tabSheets.SelectedIndex > 0)
            {
                ((ucGridView)MySheets[tabSheets.SelectedIndex]).SelectFirstCell();
            }
            else if (tabSheets.SelectedIndex == 0)
            {
                ((ucGeneralGrid)MySheets[tabSheets.SelectedIndex]).SelectFirstCell();
            }
        }  

        //changes slide parameters
        public void updateStatus(Slide slide, int index)
        {
            // The slide counterpart of the frame overload: the same four properties are copied
            // onto the listed slide. UpdateData receives the current zoom so the slide is rebuilt
            // at the level on screen.
            EnableUndo(true);

            ((Slide)ListObjects.ListSlides[index]).Name = slide.Name;  
            ((Slide)ListObjects.ListSlides[index]).ControlSequence1 = slide.ControlSequence1;
            ((Slide)ListObjects.ListSlides[index]).ControlSequence2 = slide.ControlSequence2;
            ((Slide)ListObjects.ListSlides[index]).BorderPattern = slide.BorderPattern;

            /* CHANGE TREE VIEW !!! */
            updateTreeView(treeView1.SelectedNode, slide.Name);
			
			slide.UpdateData(zoom);
			ucSlide.DrawPaint();
            
            //for frames
            isSaved = false;

            if (tabSheets.SelectedIndex > 0)
            {
                ((ucGridView)MySheets[tabSheets.SelectedIndex]).SelectFirstCell();
            }
            else if (tabSheets.SelectedIndex == 0)
            {
                ((ucGeneralGrid)MySheets[tabSheets.SelectedIndex]).SelectFirstCell();
            }
        }

        //changes sequence propeties in given frame object
        public void updateStatus(PFrame frame, Sequence seq)
        {
            /* CHANGE TREE VIEW !!! */
            updateTreeView(treeView1.SelectedNode, seq.Name);

            // Unlike the frame and slide overloads, this one writes nothing into ListObjects and
            // adds no sheets. It only relabels the selected node and pushes the frame's data to
            // the sheets.
            frame.UpdateDataToSheets();
            
            //for frames
            isSaved = false;

            if (tabSheets.SelectedIndex > 0)
            {
                ((ucGridView)MySheets[tabSheets.SelectedIndex]).SelectFirstCell();
            }
            else if (tabSheets.SelectedIndex == 0)
            {
                ((ucGeneralGrid)MySheets[tabSheets.SelectedIndex]).SelectFirstCell();
            }

            // EnableUndo runs last in the sequence, import, stochastic and permutation overloads,
            // whereas the frame and slide overloads call it first.
            EnableUndo(true);
        }

        //updates peptide properties in given frame object
        public void updateStatus(PFrame frame, ImportSequence seq)
        {
            /* CHANGE TREE VIEW !!! */
            updateTreeView(treeView1.SelectedNode, seq.Name);
            
            //gui when change sequences
            frame.UpdateDataToSheets();
            
            //for frames
            isSaved = false;

            if (tabSheets.SelectedIndex > 0)
            {
                ((ucGridView)MySheets[tabSheets.SelectedIndex]).SelectFirstCell();
            }
            else if (tabSheets.SelectedIndex == 0)
            {
                ((ucGeneralGrid)MySheets[tabSheets.SelectedIndex]).SelectFirstCell();
            }

            EnableUndo(true); 
        }

        //updates peptide properties in given frame object
        public void updateStatus(PFrame frame, StochasticSequence seq)
        {
            /* CHANGE TREE VIEW !!! */
            updateTreeView(treeView1.SelectedNode, seq.Name);

            //gui when change sequences
            frame.UpdateDataToSheets();

            //for frames
            isSaved = false;

            if (tabSheets.SelectedIndex > 0)
            {
                ((ucGridView)MySheets[tabSheets.SelectedIndex]).SelectFirstCell();
            }
            else if (tabSheets.SelectedIndex == 0)
            {
                ((ucGeneralGrid)MySheets[tabSheets.SelectedIndex]).SelectFirstCell();
            }

            EnableUndo(true);
        }

        //updates peptide properties in given frame object
        public void updateStatus(PFrame frame, Permuation per)
        {
            /* CHANGE TREE VIEW !!! */
            updateTreeView(treeView1.SelectedNode, per.Name);

            //gui when change sequences
            frame.UpdateDataToSheets();

            //for frames
            isSaved = false;

            if (tabSheets.SelectedIndex > 0)
            {
                ((ucGridView)MySheets[tabSheets.SelectedIndex]).SelectFirstCell();
            }
            else if (tabSheets.SelectedIndex == 0)
            {
                ((ucGeneralGrid)MySheets[tabSheets.SelectedIndex]).SelectFirstCell();
            }

            EnableUndo(true);
        }
        //This function updates the treeview's current name
        private void updateTreeView(TreeNode node, string nodeName)
        {
            // This needs a selected node: a null node throws NullReferenceException. The
            // updateStatus overloads pass treeView1.SelectedNode, which butProperties_Click sets
            // before opening a dialog.
            node.Text = nodeName;
        }

        /// <summary>
        /// times is 1 for the first paste, which appends the frame as a new last frame numbered
        /// Count + 1. A later paste first removes the last frame from the sheets, the list and the
        /// tree, then adds the new one in its place.
        /// </summary>
        public void updateCopyFrame(PFrame frame, int times)
        {
            if (times == 1)
            {
                // For example, with 3 frames the first paste becomes frame 4. A second paste
                // removes that frame 4 and the last tree node, and the new copy is numbered 4
                // again.
                frame.Number = ListObjects.ListFrames.Count + 1;
                AddObjectToList(frame);
                AddToTree();
                // Only the first paste attaches the shared cell buffer and disables the array
                // template menu.
                frame.cBuffer = cellbuffer;
                frame.SetCellBuffer();
                frame.UpdateDataToSheets();
                frame.UpdateData();
                isSaved = false;
                isEmpty = false;
                ((DesignerForm)parent).EnableArrayTemplateMenu(false);
                ucSlide.ResetCurrentObject(frame);
            }
            else
            {
                ((PFrame)ListObjects.ListFrames[ListObjects.ListFrames.Count -1 ]).ClearDataOnSheets();
                ((PFrame)ListObjects.ListFrames[ListObjects.ListFrames.Count -1 ]).Clear();
                ListObjects.ListFrames.RemoveAt(ListObjects.ListFrames.Count - 1);

                // The last top-level tree node is taken to be the node of the frame just removed
                // from the list.
                treeView1.Nodes.RemoveAt(treeView1.Nodes.Count - 1);
                
                frame.Number = ListObjects.ListFrames.Count + 1;
                AddObjectToList(frame);
                AddToTree();
                frame.UpdateDataToSheets();
                frame.UpdateData();
                isSaved = false;
                isEmpty = false;
                ucSlide.ResetCurrentObject(frame);
            }

			ucSlide.DrawPaint();

            if (tabSheets.SelectedIndex > 0)
            {
                ((ucGridView)MySheets[tabSheets.SelectedIndex]).SelectFirstCell();
            }
            else if (tabSheets.SelectedIndex == 0)
            {
                ((ucGeneralGrid)MySheets[tabSheets.SelectedIndex]).SelectFirstCell();
            }
        }

        /// <summary>
        /// Cut-and-paste: on the first paste (times 1) the original is removed only while
        /// clearFrame is 0, and clearFrame is then incremented. A later paste replaces the last
        /// frame in the list, as in updateCopyFrame.
        /// </summary>
        public void updateCutFrame(PFrame cutframe, PFrame copyframe, int times)
        {
            if (times == 1)
            {
                // The number is the current count because the original is removed before the copy
                // is appended. With 4 frames, cutting frame 2 gives the copy Number 4, the rest
                // become 1 to 3, and the copy is appended fourth.
                copyframe.Number = ListObjects.ListFrames.Count;
                //if copyframe is intend to cut, they deleted the original frame
                if (cutframe != null && clearFrame == 0)
                {
                    // Number - 1 is the list index, which holds only while frames are numbered
                    // 1..Count in list order; the renumbering loop below restores that after the
                    // removal.
                    ListObjects.ListFrames.RemoveAt(cutframe.Number - 1);
                    //Delete the node of the original frame
                    for (int i = 0; i < treeView1.Nodes.Count; i++)
                    {
                        // Nodes are matched by name: first top-level nodes, then children of slide
                        // nodes. The break in the inner loop leaves only that loop, so the outer
                        // scan continues.
                        if (treeView1.Nodes[i].Text.CompareTo(cutframe.Name) == 0)
                        {
                            treeView1.Nodes.RemoveAt(i);
                            break;
                        }
                        else
                        {
                            if ((treeView1.Nodes[i].Nodes.Count != 0) && (treeView1.Nodes[i].FirstNode.Nodes.Count != 0))
                            {
                                for (int j = 0; j < treeView1.Nodes[i].Nodes.Count; j++)
                                {
                                    if (treeView1.Nodes[i].Nodes[j].Text.CompareTo(cutframe.Name) == 0)
                                    {
                                        treeView1.Nodes[i].Nodes.RemoveAt(j);
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    //fixing the number array
                    for (int i = 0; i < ListObjects.ListFrames.Count; i++)
                    {
                        ((PFrame)ListObjects.ListFrames[i]).Number = i + 1;
                        ((PFrame)ListObjects.ListFrames[i]).UpdateID();
                    }
                    cutframe.ClearDataOnSheets();
                    cutframe.Clear();
                    clearFrame = clearFrame + 1;
                }
            }
            else
            {
                // The last frame is kept in tempFrame so its name can still be matched against the
                // tree after it leaves the list.
                PFrame tempFrame = (PFrame)ListObjects.ListFrames[ListObjects.ListFrames.Count - 1];
                ((PFrame)ListObjects.ListFrames[ListObjects.ListFrames.Count - 1]).ClearDataOnSheets();
                ((PFrame)ListObjects.ListFrames[ListObjects.ListFrames.Count - 1]).Clear();
                ListObjects.ListFrames.RemoveAt(ListObjects.ListFrames.Count - 1);
                
                //Delete the node of the original frame
                for (int i = 0; i < treeView1.Nodes.Count; i++)
                {
                    if (treeView1.Nodes[i].Text.CompareTo(tempFrame.Name) == 0)
                    {
                        treeView1.Nodes.RemoveAt(i);
                        break;
                    }
                    else
                    {
                        if ((treeView1.Nodes[i].Nodes.Count != 0) && (treeView1.Nodes[i].FirstNode.Nodes.Count != 0))
                        {
                            for (int j = 0; j < treeView1.Nodes[i].Nodes.Count; j++)
                            {
                                if (treeView1.Nodes[i].Nodes[j].Text.CompareTo(tempFrame.Name) == 0)
                                {
                                    treeView1.Nodes[i].Nodes.RemoveAt(j);
                                    break;
                                }
                            }
                        }
                    }
                }

                // Here the previous paste has already been removed, so the copy takes Count + 1
                // and lands at the end of the list.
                copyframe.Number = ListObjects.ListFrames.Count + 1;
                
            }
            

            AddObjectToList(copyframe);
            AddToTree();
            copyframe.UpdateDataToSheets();
            copyframe.UpdateData();
            ucSlide.ResetCurrentObject(copyframe);
                        
            ucSlide.DrawPaint();
            
            //for frames
            isSaved = false;

            if (tabSheets.SelectedIndex > 0)
            {
                ((ucGridView)MySheets[tabSheets.SelectedIndex]).SelectFirstCell();
            }
            else if (tabSheets.SelectedIndex == 0)
            {
                ((ucGeneralGrid)MySheets[tabSheets.SelectedIndex]).SelectFirstCell();
            }
        }


        /// <summary>
        /// Frame data is cleared only from the general grid at index 0; layer sheets are not
        /// touched here.
        /// </summary>
        private void ClearDataOnSheets(PFrame fr)
		{
			((ucGeneralGrid)MySheets[0]).ClearFrame(fr);
		}



		/// <summary>
		/// The table is read from the last layer sheet and converted by UpdateSlidetoGridTable into
		/// a two-dimensional char grid.
		/// </summary>
		public char [,] getGrid()
		{
			//grid
			return UpdateSlidetoGridTable(((ucGridView)MySheets[MySheets.Count-1]).GetTableValue());
		}

		/// <summary>
		/// With no tab selected (SelectedIndex -1), a new default Cell is returned instead of a
		/// grid's current cell.
		/// </summary>
		public Cell GetCurrentCell()
		{
			Cell cell = new Cell();
			
			if (tabSheets.SelectedIndex == 0)
			{
				cell = ((ucGeneralGrid)MySheets[tabSheets.SelectedIndex]).GetCurrentCell();
			}
			else if (tabSheets.SelectedIndex > 0)
			{
				cell = ((ucGridView)MySheets[tabSheets.SelectedIndex]).GetCurrentCell();
			}

			return cell;
		}

		private void ucSlide_SlideCreated(object sender, SlideEventArgs e)
		{
			// Error 1 discards the drawn slide with a message. Error 0 opens its properties
			// dialog. Any other value only leads to the redraw and focus below.
			if (e.Error == 1)
			{
				MessageBox.Show("Valid slides should cover up spot families, crossing is not allowed.", "Defining slide");
				ucSlide.ClearCurrentObject();
			}

			if (e.Error == 0)
			{
				frmSlideProperties frmSlider = new frmSlideProperties();
                frmSlider.ConfigurationFile = ((DesignerForm)parent).ConfigurationFile;
				// Slide IDs are 1-based positions in ListSlides, so ID 1 is entry 0.
				frmSlider.SlideObject = (Slide)ListObjects.ListSlides[e.ID - 1];
				frmSlider.frmParent = this;
				frmSlider.ShowDialog();
				
			}
			ucSlide.DrawPaint();
            maintabControl.Focus();
		}		

		/// <summary>
		/// Finds the listed slide with the same ID, wires its event handlers, copies the edited
		/// properties onto it, and makes it the current selection. Frame, sequence and
		/// control-sequence indices are reset to -1.
		/// </summary>
		public void UpdateSlideProperties(Slide sl)
        {
            for (int i = 0; i < ListObjects.ListSlides.Count; i++)
            {
                Slide ss = (Slide)ListObjects.ListSlides[i];
                if (ss.ID == sl.ID)
                {
                    ss.PropertiesEvent+=new PropertiesClickEventHandler(ViewProperties_EventHandle);
					ss.Export+=new ExportEventHandler(ucSlide_ExportGALFile);
					ss.ExportCSV+=new ExportCSVEventHandler(ucSlide_ExportSlideCSVFile);
					ss.ImportBarcode+=new ImportBarcodeEventHandler(MainForm_ImportBarcode);
					
					ss.Name = sl.Name;
                    ss.ControlSequence1 = sl.ControlSequence1;
                    ss.ControlSequence2 = sl.ControlSequence2;
                    ss.BorderPattern = sl.BorderPattern;
					
					// UpdateData receives the current zoom, as in the slide updateStatus overload.
					ss.UpdateData(zoom);
					
					isSaved = false;
					isEmpty = false;
                    ucSlide.ResetCurrentObject(ss);

					ReGenerateBarcode();

					selectedFrameIdx=-1;
					selectedSequenceIdx=-1;
                    // ID - 1 turns the 1-based slide ID into its ListSlides index, the form
                    // butProperties_Click expects.
                    selectedSlideIdx = ss.ID - 1;
                    selectedControlSequenceIdx=-1;

					UpdateSlideInformation(ss.Name, ss.StartRow, ss.StartColumn, ss.Width, ss.Height);

					// These values feed the ChangeZoom calls in the zoom handlers, so zooming
					// follows the slide just updated.
					startZoomRow = ss.StartRow;
					startZoomColumn = ss.StartColumn;

					((DesignerForm)parent).EnableCSVMenu(true);

					((DesignerForm)parent).EnableCopyMenu(true);
                }
			}

			// AddToTree runs after the loop whether or not a slide with the matching ID was found.
			AddToTree();
            maintabControl.Select();
        }

        /// <summary>
        /// ID is 1-based. The slide's data is cleared before it leaves ListSlides, and the slide
        /// tool's current object is cleared afterwards.
        /// </summary>
        public void DeleteSlide(int ID)
        {
            ((Slide)ListObjects.ListSlides[ID-1]).ClearData();
            ListObjects.ListSlides.RemoveAt(ID - 1);
			isSaved = false;
			ucSlide.ClearCurrentObject();
        }
        
		/// <summary>
		/// The information tab at index 0 is selected before the slide tool starts a new slide of
		/// width w and height h.
		/// </summary>
		public void NewSlide(int w, int h)
		{
			SelectTabInformation(0);
			ucSlide.NewSlide(w, h);
		}

        
	}

    }
