/*
 * Keeps the designer's left-hand tree, a one-step undo, and the slide-view event handlers in step
 * with the shared ListObjects collections of slides, frames and control sequences. The slide
 * resize and move handlers store a clone of the slide, its list index and the kind of change in
 * undoType, undoObject, undoIndex and undoMethod, then enable the undo menu. UndoClick later reads
 * that same state to reinsert or swap back the object, resubscribe this form's handlers, renumber
 * the list and refresh. After most model changes AddToTree rebuilds the tree and ucSlide.DrawPaint
 * repaints. Other handlers export a slide to a GAL file, name or discard copied slides, show spot
 * details and open slide dialogs.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using LicProtector;

namespace ValnoNo
{
	public partial class MainForm : System.Windows.Forms.UserControl
	{
		#region some functions that help the slide view component
		//add to tree on the left of designer
		void AddToTree() {
			// Rebuilds the whole tree on each call. Each slide becomes a root node holding the
			// frames and control sequences it contains. Objects in no slide are then added as root
			// nodes. BeginUpdate/EndUpdate hold off repainting until the rebuild is finished.
			treeView1.BeginUpdate();
			treeView1.Nodes.Clear();
			// Record the ListFrames and ListSequences indices already placed under a slide. A
			// frame inside two slides is recorded twice, which the later membership search
			// tolerates.
			ArrayList listTemp = new ArrayList();
			ArrayList listTemp2 = new ArrayList();
			for(int j = 0; j < ListObjects.ListSlides.Count; j++) {
				Slide tS = (Slide) ListObjects.ListSlides[j];
				// The second PSTreeNode argument is 0 for slides, 1 for frames, 2 for imported
				// sequences and 3 for control sequences.
				PSTreeNode tNode1 = new PSTreeNode(tS.Name, 0, tS.ID);
				tNode1.ImageIndex = 0;
				tNode1.SelectedImageIndex = 0;
				for(int i = 0; i < ListObjects.ListFrames.Count; i++)
				{
					PFrame tF = (PFrame) ListObjects.ListFrames[i];
					if(tS.Contain(tF)) {
						PSTreeNode tNode2 = new PSTreeNode(tF.Name, 1, tF.Number);
						// The icon checks run in a fixed order and each later match overwrites the
						// earlier one. A frame with both overlapping sequences and stochastics
						// ends with image 4 and the tooltip "Stochastic".
						if(tF.ListSequences.Count > 0) {
							tNode2.ImageIndex = 1;
							tNode2.SelectedImageIndex = 1;
							tNode2.ToolTipText = "Overlapping";
						}
						if(tF.ListPermutations.Count > 0) {
							tNode2.ImageIndex = 2;
							tNode2.SelectedImageIndex = 2;
							tNode2.ToolTipText = "Substitution";
						}
						// Each imported sequence also becomes a child node under the frame node.
						for(int k = 0; k < tF.ListImportSequences.Count; k++) {
							tNode2.ImageIndex = 3;
							tNode2.SelectedImageIndex = 3;
							tNode2.ToolTipText = "Imported sequence";
							ImportSequence tSeq = (ImportSequence) tF.ListImportSequences[k];
							PSTreeNode tn = new PSTreeNode(tSeq.Name, 2);
							tn.ImageIndex = 1;
							tn.SelectedImageIndex = 1;
							tNode2.Nodes.Add(tn);
						}
						if(tF.ListStochastics.Count > 0) {
							tNode2.ImageIndex = 4;
							tNode2.SelectedImageIndex = 4;
							tNode2.ToolTipText = "Stochastic";
						}
						tNode1.Nodes.Add(tNode2);
						listTemp.Add(i);
					}
				}
				for(int i = 0; i < ListObjects.ListSequences.Count; i++)
				{
					ControlSequence tCon = (ControlSequence) ListObjects.ListSequences[i];
					if(tS.Contain(tCon)) {
						PSTreeNode tNode2 = new PSTreeNode(tCon.Name, 3, tCon.ID);
						// A ControlType other than 0 or 1 keeps the node's default image and gets
						// no tooltip.
						if(tCon.ControlType == 0) {
							tNode2.ImageIndex = 5;
							tNode2.SelectedImageIndex = 5;
							tNode2.ToolTipText = "Marker";
						}
						if(tCon.ControlType == 1) {
							tNode2.ImageIndex = 6;
							tNode2.SelectedImageIndex = 6;
							tNode2.ToolTipText = "Background";
						}
						tNode1.Nodes.Add(tNode2);
						listTemp2.Add(i);
					}
				}
				tNode1.Expand();
				treeView1.Nodes.Add(tNode1);
			}
			// A linear search of listTemp finds frames never placed under a slide. The search ends
			// with j equal to listTemp.Count only when index i was not recorded.
			for(int i = 0; i < ListObjects.ListFrames.Count; i++)
			{
				int j = 0;
				for(j = 0; j < listTemp.Count; j++) {
					if(i == (int) listTemp[j]) break;
				}
				if(j == listTemp.Count) {
					PFrame tF = (PFrame) ListObjects.ListFrames[i];
					PSTreeNode tNode2 = new PSTreeNode(tF.Name, 1, tF.Number);
					if(tF.ListSequences.Count > 0) {
						tNode2.ImageIndex = 1;
						tNode2.SelectedImageIndex = 1;
						tNode2.ToolTipText = "Overlapping";
					}
					if(tF.ListPermutations.Count > 0) {
						tNode2.ImageIndex = 2;
						tNode2.SelectedImageIndex = 2;
						tNode2.ToolTipText = "Substitution";
					}
					for(int k = 0; k < tF.ListImportSequences.Count; k++) {
						tNode2.ImageIndex = 3;
						tNode2.SelectedImageIndex = 3;
						tNode2.ToolTipText = "Imported sequence";
						ImportSequence tSeq = (ImportSequence) tF.ListImportSequences[k];
						PSTreeNode tn = new PSTreeNode(tSeq.Name, 2);
						tn.ImageIndex = 1;
						tn.SelectedImageIndex = 1;
						tNode2.Nodes.Add(tn);
					}
					if(tF.ListStochastics.Count > 0) {
						tNode2.ImageIndex = 4;
						tNode2.SelectedImageIndex = 4;
						tNode2.ToolTipText = "Stochastic";
					}
					treeView1.Nodes.Add(tNode2);
				}
			}
			// Same membership test for control sequences, using listTemp2.
			for(int i = 0; i < ListObjects.ListSequences.Count; i++)
			{
				int j = 0;
				for(j = 0; j < listTemp2.Count; j++) {
					if(i == (int) listTemp2[j]) break;
				}
				if(j == listTemp2.Count) {
					ControlSequence tCon = (ControlSequence) ListObjects.ListSequences[i];
					PSTreeNode tNode2 = new PSTreeNode(tCon.Name, 3, tCon.ID);
					if(tCon.ControlType == 0) {
						tNode2.ImageIndex = 5;
						tNode2.SelectedImageIndex = 5;
						tNode2.ToolTipText = "Marker";
					}
					if(tCon.ControlType == 1) {
						tNode2.ImageIndex = 6;
						tNode2.SelectedImageIndex = 6;
						tNode2.ToolTipText = "Background";
					}
					treeView1.Nodes.Add(tNode2);
				}
			}
			treeView1.EndUpdate();
		}
		#endregion
		
		/// <summary>
		/// Runs after the slide view reports a resize. Error 1 only shows a warning. Error 0
		/// records an undo entry: a clone of the listed slide, resized to the event's column, row,
		/// width and height, which UndoClick later swaps in for the list entry.
		/// </summary>
		private void ucSlide_SlideResize(object sender, SlideEventArgs e)
		{	
			// this message box is designed by ucSlideView slide resize function
			if(e.Error == 1) {
				MessageBox.Show("Valid slides should cover up frames, crossing is not allowed.", "Defining slide");
			}
			if(e.Error == 0) {
				// do undo
				EnableUndo(true);
				undoType = EnumUndoType.UNDO_SLIDE;
				// e.ID is 1-based, matching the ID = index + 1 numbering that UndoClick applies,
				// so the list index is e.ID-1.
				Slide tOldSlide = ((Slide) ListObjects.ListSlides[e.ID-1]).Clone();
				tOldSlide.Resize(e.Column, e.Row, e.Width, e.Height);
				
				undoObject = tOldSlide;
				undoIndex = e.ID-1;
				undoMethod = EnumUndoMethod.UNDO_CHANGE;
				
				UpdateSlideInformation(tOldSlide.Name, e.Row, e.Column, e.Width, e.Height);
				
				AddToTree();
				isSaved = false;
			}
			
			// return ucSlide to previous state
			ucSlide.ResetCurrentObject((Slide) ListObjects.ListSlides[e.ID-1]);
			ucSlide.DrawPaint();
		}
		
		/// <summary>
		/// Returns a copy of grid with the outline of every slide drawn as '9'. The input must be
		/// at least ArrayHeight by ArrayWidth. For a slide at row 2, column 3, width 4 and height
		/// 3, rows 2 and 4 get '9' in columns 3 to 6, and columns 3 and 6 get '9' in rows 2 to 4.
		/// Interior cells keep their copied value.
		/// </summary>
		char[,] UpdateSlidetoGridTable(char[,] grid)
		{
			char[,] newgrid = new char[ArrayHeight, ArrayWidth];
			// copy data
			for(int tRow = 0; tRow < ArrayHeight; tRow++)
			{
				for(int tCol = 0; tCol < ArrayWidth; tCol++)
				{
					newgrid[tRow, tCol] = grid[tRow, tCol];
				}
			}
			
			// update data
			for(int i = 0; i < ListObjects.ListSlides.Count; i++)
			{
				Slide tS = (Slide) ListObjects.ListSlides[i];
				for(int tRow = 0; tRow < ArrayHeight; tRow++)
				{
					for(int tCol = 0; tCol < ArrayWidth; tCol++)
					{
						// Cells of a slide outline that fall outside the grid are skipped, because
						// the loops only visit grid cells.
						if(tRow == tS.StartRow && tCol >= tS.StartColumn && tCol < tS.StartColumn + tS.Width)
						{
							// change the character to 9, to fix it
							newgrid[tRow, tCol] = '9';
						}
						
						if(tRow == tS.StartRow + tS.Height-1 && tCol >= tS.StartColumn && tCol < tS.StartColumn + tS.Width)
						{
							newgrid[tRow, tCol] = '9';
						}
						
						if(tCol == tS.StartColumn && tRow >= tS.StartRow && tRow < tS.StartRow + tS.Height)
						{
							newgrid[tRow, tCol] = '9';
						}
						
						if(tCol == tS.StartColumn + tS.Width-1 && tRow >= tS.StartRow && tRow < tS.StartRow + tS.Height)
						{
							newgrid[tRow, tCol] = '9';
						}
					}
				}
			}
			return newgrid;
		}
		
		/// <summary>
		/// Replays the single stored undo entry. UNDO_DELETE reinserts the stored object at
		/// undoIndex. UNDO_CHANGE inserts the stored object at undoIndex, which pushes the current
		/// object to undoIndex+1, then clears and removes that current object. Each branch disables
		/// the undo menu afterwards.
		/// </summary>
		public void UndoClick()
		{
			isSaved = false;
			if(undoType == EnumUndoType.UNDO_FRAME) {
				if(undoMethod == EnumUndoMethod.UNDO_DELETE) {
					// insert the frame to the list
					ListObjects.ListFrames.Insert(undoIndex, undoObject);
					PFrame tF = (PFrame) ListObjects.ListFrames[undoIndex];
					// Subscribes this form's handlers to the restored frame's sequences and
					// permutations, then to the frame itself, so their events reach this form.
					for(int i = 0; i < tF.ListSequences.Count; i++) {
						Sequence tSeq = (Sequence) tF.ListSequences[i];
						tSeq.PropertiesEvent += new PropertiesClickEventHandler(this.ViewProperties_EventHandle);
						tSeq.ViewDetailsEvent += new DetailsClickEventHandler(this.ucSlide_ViewDetailsEvent);
					}
					for(int i = 0; i < tF.ListPermutations.Count; i++) {
						Permuation tSeq = (Permuation) tF.ListPermutations[i];
						tSeq.PropertiesEvent += new PropertiesClickEventHandler(this.ViewProperties_EventHandle);
						tSeq.ViewDetailsEvent += new DetailsClickEventHandler(this.ucSlide_ViewDetailsEvent);
					}
					tF.ExportCSVEvent += new ExportFrameCSVEventHandler(this.FrameExportCSV_EventHandle);
					tF.DeleteEvent += new DeleteFrameEventHandler(this.ucSlide_DeleteEvent);
					tF.PropertiesEvent += new PropertiesClickEventHandler(this.ViewProperties_EventHandle);
					tF.ViewDetailsEvent += new DetailsClickEventHandler(this.ucSlide_ViewDetailsEvent);
					tF.AssociateBackgroundControlsEvent += new AssociateBackgroundControlsEventHandler(this.AssociateBackgroundControls_Handle);
					// update the frame number to object index
					for(int i = 0; i < ListObjects.ListFrames.Count; i++) {
						((PFrame)ListObjects.ListFrames[i]).Number = i+1;
						((PFrame)ListObjects.ListFrames[i]).UpdateID();
					}
					tF.UpdateDataToSheets();
					tF.UpdateData();
					AddToTree();
					EnableUndo(false);
					// Sheet 0 is a ucGeneralGrid and the other sheets are ucGridView, hence the
					// two casts.
					if(tabSheets.SelectedIndex > 0) {
						((ucGridView)MySheets[tabSheets.SelectedIndex]).SelectFirstCell();
					} else if (tabSheets.SelectedIndex == 0) {
						((ucGeneralGrid)MySheets[tabSheets.SelectedIndex]).SelectFirstCell();
					}
					ucSlide.ResetCurrentObject(tF);
				}
				if(undoMethod == EnumUndoMethod.UNDO_CHANGE) {
					ListObjects.ListFrames.Insert(undoIndex, undoObject);
					((PFrame)ListObjects.ListFrames[undoIndex]).Number = ((PFrame)ListObjects.ListFrames[undoIndex+1]).Number;
					PFrame tF = (PFrame) ListObjects.ListFrames[undoIndex];
					((PFrame) ListObjects.ListFrames[undoIndex+1]).Clear();
					((PFrame) ListObjects.ListFrames[undoIndex+1]).ClearDataOnSheets();
					ListObjects.ListFrames.RemoveAt(undoIndex+1);
					tF.UpdateDataToSheets();
					tF.UpdateData();
					tF.ExportCSVEvent += new ExportFrameCSVEventHandler(this.FrameExportCSV_EventHandle);
					tF.DeleteEvent += new DeleteFrameEventHandler(this.ucSlide_DeleteEvent);
					tF.PropertiesEvent += new PropertiesClickEventHandler(this.ViewProperties_EventHandle);
					tF.ViewDetailsEvent += new DetailsClickEventHandler(this.ucSlide_ViewDetailsEvent);
					tF.AssociateBackgroundControlsEvent += new AssociateBackgroundControlsEventHandler(this.AssociateBackgroundControls_Handle);
					// Passes the restored frame's position to the sequence information panel.
					UpdateSequenceInformation(tF.Name, tF.StartRow, tF.StartColumn, tF.Width, tF.Height);
					
					AddToTree();
					EnableUndo(false);
					if(tabSheets.SelectedIndex > 0) {
						((ucGridView)MySheets[tabSheets.SelectedIndex]).SelectFirstCell();
					} else if (tabSheets.SelectedIndex == 0) {
						((ucGeneralGrid)MySheets[tabSheets.SelectedIndex]).SelectFirstCell();
					}
					ucSlide.ClearCurrentObject();
					ucSlide.ResetCurrentObject(tF);
				}
				ucSlide.DrawPaint();
			}
			if(undoType == EnumUndoType.UNDO_CONTROL_SEQUENCE) {
				if(undoMethod == EnumUndoMethod.UNDO_DELETE) {
					// Restored control sequence; IDs are renumbered to index + 1 like frames.
					ListObjects.ListSequences.Insert(undoIndex, undoObject);
					ControlSequence tCon = (ControlSequence) ListObjects.ListSequences[undoIndex];
					tCon.SequenceResize += new SequenceResizeEventHandler(this.conSequence_SequenceResize);
					// update the object. the order remain unchanged
					for(int i = 0; i < ListObjects.ListSequences.Count; i++) {
						((ControlSequence)ListObjects.ListSequences[i]).ID = i + 1;
						((ControlSequence)ListObjects.ListSequences[i]).UpdateID();
					}
					tCon.UpdateData();
					EnableUndo(false);
				}
				if(undoMethod == EnumUndoMethod.UNDO_CHANGE) {
					// Same insert, copy the ID, clear and remove swap as the frame change, applied
					// to ListSequences.
					ListObjects.ListSequences.Insert(undoIndex, undoObject);
					((ControlSequence)ListObjects.ListSequences[undoIndex]).ID = ((ControlSequence)ListObjects.ListSequences[undoIndex+1]).ID;
					ControlSequence tCon = (ControlSequence) ListObjects.ListSequences[undoIndex];
					tCon.SequenceResize += new SequenceResizeEventHandler(this.conSequence_SequenceResize);
					((ControlSequence) ListObjects.ListSequences[undoIndex+1]).ClearData();
					ListObjects.ListSequences.RemoveAt(undoIndex+1);
					tCon.UpdateData();
					UpdateSequenceInformation(tCon.Name, tCon.StartRow, tCon.StartColumn, tCon.Width, tCon.Height);
					
					EnableUndo(false);
					ucSlide.ClearCurrentObject();
					ucSlide.ResetCurrentObject(tCon);
				}
				AddToTree();
			}
			if(undoType == EnumUndoType.UNDO_SLIDE) {
				if(undoMethod == EnumUndoMethod.UNDO_DELETE) {
					// A restored slide is resubscribed to the properties, GAL export, CSV export
					// and barcode import handlers, then all slide IDs are renumbered so e.ID-1
					// stays a valid index.
					ListObjects.ListSlides.Insert(undoIndex, undoObject);
					Slide tS = (Slide) ListObjects.ListSlides[undoIndex];
					tS.PropertiesEvent += new PropertiesClickEventHandler(this.ViewProperties_EventHandle);
					tS.Export += new ExportEventHandler(this.ucSlide_ExportGALFile);
					tS.ExportCSV += new ExportCSVEventHandler(this.ucSlide_ExportSlideCSVFile);
					tS.ImportBarcode += new ImportBarcodeEventHandler(this.MainForm_ImportBarcode);
					for(int i = 0; i < ListObjects.ListSlides.Count; i++) {
						((Slide) ListObjects.ListSlides[i]).ID = i + 1;
						((Slide) ListObjects.ListSlides[i]).UpdateID();
					}
					tS.UpdateData(zoom);
					AddToTree();
					// Barcodes are regenerated after the slide is back in the list and renumbered.
					ReGenerateBarcode();
					EnableUndo(false);
					ucSlide.ResetCurrentObject(tS);
				}
				if(undoMethod == EnumUndoMethod.UNDO_CHANGE) {
					ListObjects.ListSlides.Insert(undoIndex, undoObject);
					((Slide) ListObjects.ListSlides[undoIndex]).ID = ((Slide) ListObjects.ListSlides[undoIndex+1]).ID;
					Slide tS = (Slide) ListObjects.ListSlides[undoIndex];
					((Slide) ListObjects.ListSlides[undoIndex+1]).ClearData();
					
					// update position of frames that are in two slides
					updatePositionOfFrames((Slide)ListObjects.ListSlides[undoIndex+1], ((Slide)undoObject).StartRow, ((Slide)undoObject).StartColumn);
					ListObjects.ListSlides.RemoveAt(undoIndex+1);
					ucSlide.ClearCurrentObject();
					ucSlide.DrawPaint();
					((Slide) ListObjects.ListSlides[undoIndex]).UpdateData(zoom);
					AddToTree();
					UpdateSlideInformation(((Slide)ListObjects.ListSlides[undoIndex]).Name, 
					                       ((Slide)ListObjects.ListSlides[undoIndex]).StartRow, 
					                       ((Slide)ListObjects.ListSlides[undoIndex]).StartColumn, 
					                       ((Slide)ListObjects.ListSlides[undoIndex]).Width, 
					                       ((Slide)ListObjects.ListSlides[undoIndex]).Height);
					// The zoom start moves to the restored slide's top-left cell.
					startZoomRow = ((Slide)ListObjects.ListSlides[undoIndex]).StartRow;
					startZoomColumn = ((Slide)ListObjects.ListSlides[undoIndex]).StartColumn;
					EnableUndo(false);
					ucSlide.ResetCurrentObject(tS);
				}
				ucSlide.DrawPaint();
			}
			ucSlide.DrawPaint();
		}
		
		/// <summary>
		/// Moves the frames and control sequences recorded in listMovingFrames and
		/// listMovingSequences so they keep their offset from a slide's origin. The recorded items
		/// are clones, so the live objects are found by matching Number for frames and ID for
		/// sequences. Entries with no match are skipped. Example: a frame at row 10, column 12 on
		/// an old slide at 8, 10 has offset 2, 2. With a new origin of 20, 30 it moves to 22, 32.
		/// </summary>
		private void updatePositionOfFrames(Slide oldSlide, int newSlideRow, int newSlideColumn)
		{
			for(int i = 0; i < listMovingFrames.Count; i++) {
				int j = 0;
				for(j = 0; j < ListObjects.ListFrames.Count; j++) {
					if(((PFrame)ListObjects.ListFrames[j]).Number == ((PFrame)listMovingFrames[i]).Number) {
						break;
					}
				}
				// Phase one clears and repositions every match. No data is written back until
				// phase two below, so in this method no clear runs after a write.
				if(j < ListObjects.ListFrames.Count) {
					((PFrame)ListObjects.ListFrames[j]).Clear();
					((PFrame)ListObjects.ListFrames[j]).ClearDataOnSheets();
					int tRow = ((PFrame)ListObjects.ListFrames[j]).StartRow - oldSlide.StartRow;
					int tCol = ((PFrame)ListObjects.ListFrames[j]).StartColumn - oldSlide.StartColumn;
					((PFrame)ListObjects.ListFrames[j]).SetFramePosition(newSlideRow + tRow, newSlideColumn + tCol);
				}
			}
			for(int i = 0; i < listMovingSequences.Count; i++) {
				int j = 0;
				for(j = 0; j < ListObjects.ListSequences.Count; j++) {
					if(((ControlSequence)ListObjects.ListSequences[j]).ID == ((ControlSequence)listMovingSequences[i]).ID) {
						break;
					}
				}
				if(j < ListObjects.ListSequences.Count) {
					((ControlSequence)ListObjects.ListSequences[j]).ClearData();
					int tRow = ((ControlSequence)ListObjects.ListSequences[j]).StartRow - oldSlide.StartRow;
					int tCol = ((ControlSequence)ListObjects.ListSequences[j]).StartColumn - oldSlide.StartColumn;
					((ControlSequence)ListObjects.ListSequences[j]).SetPosition(newSlideRow + tRow, newSlideColumn + tCol);
				}
			}
			
			// Phase two finds the same live objects again and writes their data at the new
			// positions.
			for(int i = 0; i < listMovingFrames.Count; i++) {
				int j = 0;
				for(j = 0; j < ListObjects.ListFrames.Count; j++) {
					if(((PFrame)ListObjects.ListFrames[j]).Number == ((PFrame)listMovingFrames[i]).Number) {
						break;
					}
				}
				if(j < ListObjects.ListFrames.Count) {
					((PFrame)ListObjects.ListFrames[j]).UpdateData();
					((PFrame)ListObjects.ListFrames[j]).UpdateDataToSheets();
				}
			}
			for(int i = 0; i < listMovingSequences.Count; i++) {
				int j = 0;
				for(j = 0; j < ListObjects.ListSequences.Count; j++) {
					if(((ControlSequence)ListObjects.ListSequences[j]).ID == ((ControlSequence)listMovingSequences[i]).ID) {
						break;
					}
				}
				if(j < ListObjects.ListSequences.Count) {
					((ControlSequence)ListObjects.ListSequences[j]).UpdateData();
				}
			}
			
			ucSlide.DrawPaint();
		}
		
		/// <summary>
		/// Builds a new ArrayList holding the same element references; the elements are not cloned.
		/// Type 0 casts each element to PFrame and type 1 to Slide, so an element of another class
		/// throws InvalidCastException. Any other type value returns an empty list.
		/// </summary>
		private ArrayList CopyList(ArrayList list, int type)
		{
			ArrayList tList = new ArrayList();
			if(type == 0) { // frame
				for(int i = 0; i < list.Count; i++) {
					PFrame tFrame = (PFrame)list[i];
					tList.Add(tFrame);
				}
			}
			if(type == 1) {
				for(int i = 0; i < list.Count; i++) {
					Slide tF = (Slide) list[i];
					tList.Add(tF);
				}
			}
			return tList;
		}
		
		
		/// <summary>
		/// Undo menu state is kept by the parent DesignerForm.
		/// </summary>
		private void EnableUndo(bool value) {
			((DesignerForm)parent).EnableUndoMenu(value);
		}
		
		/// <summary>
		/// Unlike the resize and move handlers, e.ID is used here directly as a 0-based index.
		/// Out-of-range IDs are ignored.
		/// </summary>
		private void ucSlide_ExportGALFile(object sender, SlideEventArgs e)
		{
			if(e.ID >= 0 && e.ID < ListObjects.ListSlides.Count)
			{
				Slide tSlide = (Slide) ListObjects.ListSlides[e.ID];
				ArrayList list = new ArrayList();
				// Scans the slide's cells row by row. For each cell it adds the frames, then the
				// control sequences, that start there, so the written list is in row-major start
				// order. Objects must lie inside the slide to be added.
				for(int i = tSlide.StartRow; i < tSlide.StartRow + tSlide.Height; i++) {
					for(int j = tSlide.StartColumn; j < tSlide.StartColumn + tSlide.Width; j++) {
						// get info of sequences
						for(int k = 0; k < ListObjects.ListFrames.Count; k++) {
							PFrame tFrame = (PFrame) ListObjects.ListFrames[k];
							if(tSlide.Contain(tFrame) && tFrame.StartColumn == j && tFrame.StartRow == i) {
								list.Add(tFrame);
							}
						}
						// get info of controls
						for(int k = 0; k < ListObjects.ListSequences.Count; k++) {
							ControlSequence tCon = (ControlSequence) ListObjects.ListSequences[k];
							if(tSlide.Contain(tCon) && tCon.StartColumn == j && tCon.StartRow == i) {
								list.Add(tCon);
							}
						}
					}
				}
				((DesignerForm)parent).UpdateStatusLabel("Exporting...");
				
				SaveFileDialog SaveFileDlg = new SaveFileDialog();
				SaveFileDlg.Filter = Parameters.GAL_FILES;
				// If the dialog is cancelled nothing is written, but the progress bar is still
				// disabled and the status is reset below.
				if(SaveFileDlg.ShowDialog() == DialogResult.OK)
				{
					((DesignerForm)parent).SetStartedValueStatusProgressBar(0, list.Count, 1);
					string fileName = SaveFileDlg.FileName;
					GALFile galfile = new GALFile(fileName);
					galfile.DistantX = SpotDistantX;
					galfile.DistantY = SpotDistantY;
					galfile.SpotDiameter = SpotDiameter;
					galfile.X0 = SpotX0;
					galfile.Y0 = SpotY0;
					// GAL writing reads peptide data from sheet 0, the general grid.
					galfile.pepSeq = (ucGeneralGrid) MySheets[0];
					galfile.progressbar = ((DesignerForm)parent).GetStatusProgressBar();
					galfile.WriteFile(list, tSlide);
					MessageBox.Show("Operation complete!", "Exporting to GAL file");
				}
				((DesignerForm)parent).EnableStatusProgressBar(false);
				((DesignerForm)parent).UpdateStatusLabel("Ready");
			}
		}
		
		/// <summary>
		/// The slide view tab enables the array-view toolbar and disables CSV. The sequence tab
		/// enables CSV only while sheet 0, the general grid, is selected.
		/// </summary>
		void maintabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(maintabControl.SelectedTab == maintabControl.TabPages["tabSlideView"]) {
				ucSlide.DrawPaint();
				((DesignerForm)parent).EnableCSVMenu(false);
				((DesignerForm)parent).EnableToolStripArrayView(true);
			}
			if(maintabControl.SelectedTab == maintabControl.TabPages["tabSequence"]) {
				if(tabSheets.SelectedIndex == 0) {
					((DesignerForm)parent).EnableCSVMenu(true);
				} else {
					((DesignerForm)parent).EnableCSVMenu(false);
				}
				((DesignerForm)parent).EnableToolStripArrayView(false);
			}
		}
		
		/// <summary>
		/// Move counterpart of ucSlide_SlideResize. It records a clone of the slide set to the
		/// event's row and column as the change to undo. It also records clones of the frames and
		/// sequences that moved with the slide, which updatePositionOfFrames uses during undo.
		/// </summary>
		private void ucSlide_SlidePosChanged(object sender, MovingSlideEventArgs e)
		{	
			if(e.Error == 0) {
				// do undo
				EnableUndo(true);
				undoType = EnumUndoType.UNDO_SLIDE;
				Slide tOldSlide = ((Slide) ListObjects.ListSlides[e.ID-1]).Clone();
				tOldSlide.SetSlidePosition(e.Row, e.Column);
		
				undoObject = tOldSlide;
				undoIndex = e.ID-1;
				undoMethod = EnumUndoMethod.UNDO_CHANGE;
				
				// MoveBarcode gets the clone and the live slide.
				MoveBarcode(tOldSlide, (Slide)ListObjects.ListSlides[e.ID-1]);
				
				// do undo for negative frame
				listMovingFrames = new ArrayList();
				for(int i = 0; i < e.listMovingFrames.Count; i++) {
					listMovingFrames.Add(((PFrame)e.listMovingFrames[i]).Clone());
				}
				listMovingSequences = new ArrayList();
				for(int i = 0; i < e.listMovingSequences.Count; i++) {
					listMovingSequences.Add(((ControlSequence)e.listMovingSequences[i]).Clone());
				}
				
				UpdateSlideInformation(((Slide)ListObjects.ListSlides[e.ID-1]).Name, 
				                       ((Slide)ListObjects.ListSlides[e.ID-1]).StartRow, 
				                       ((Slide)ListObjects.ListSlides[e.ID-1]).StartColumn, 
				                       ((Slide)ListObjects.ListSlides[e.ID-1]).Width, 
				                       ((Slide)ListObjects.ListSlides[e.ID-1]).Height);
				// The zoom start follows the slide's current origin.
				startZoomRow = ((Slide)ListObjects.ListSlides[e.ID-1]).StartRow;
				startZoomColumn = ((Slide)ListObjects.ListSlides[e.ID-1]).StartColumn;
				AddToTree();
				isSaved = false;
			}
			
			// return ucSlide to previous state
			ucSlide.ResetCurrentObject((Slide) ListObjects.ListSlides[e.ID-1]);
			ucSlide.DrawPaint();
		}
		
		/// <summary>
		/// Handles a copied slide by asking for its name. A non-empty name is given to slide
		/// e.ID-1, which is then subscribed to this form's handlers and selected. An empty name
		/// clears and removes the last slide in the list. The two branches act on the same slide
		/// only when the copy is the last one.
		/// </summary>
		void ucSlide_SlideCopied(object sender, SlideEventArgs e) {
			ucSlide.DrawPaint();
			frmEnterFrameName dlg = new frmEnterFrameName();
			dlg.Type = 1; // slide
			dlg.ListSlides = ListObjects.ListSlides;
			dlg.ShowDialog();
			if(dlg.ObjectName != "") {
				Slide tT = (Slide) ListObjects.ListSlides[e.ID-1];
				tT.Name = dlg.ObjectName;
				tT.PropertiesEvent += new PropertiesClickEventHandler(this.ViewProperties_EventHandle);
				tT.Export += new ExportEventHandler(this.ucSlide_ExportGALFile);
				tT.ExportCSV += new ExportCSVEventHandler(this.ucSlide_ExportSlideCSVFile);
				tT.ImportBarcode += new ImportBarcodeEventHandler(this.MainForm_ImportBarcode);
				AddToTree();
				isSaved = false;
				// A named slide means the design is no longer empty.
				isEmpty = false;
				ucSlide.ResetCurrentObject(tT);
			} else {
				Slide tT = (Slide) ListObjects.ListSlides[ListObjects.ListSlides.Count-1];
				tT.ClearData();
				ListObjects.ListSlides.RemoveAt(ListObjects.ListSlides.Count-1);
			}
			ucSlide.DrawPaint();
		}
		
		/// <summary>
		/// Shows details for a clicked spot from the cell buffer. Mother, daughter and barcode
		/// values are passed only when the spot lies in a slide whose barcodes were imported. A
		/// non-empty mother name gets the project name as prefix.
		/// </summary>
		private void ucSlide_ViewSpot(object sender, SpotEventArgs e)
		{
			ucSlide.SelectSpot(e.Row, e.Column);
			
			BufferGeneralGrid tGeneralGrid = cellbuffer.getCell(e.Row, e.Column);
			int tSlideIdx = cellbuffer.getSlideIdx(e.Row, e.Column);
			if(tSlideIdx > -1)
			{
				if(((Slide) ListObjects.ListSlides[tSlideIdx]).importedBarcode == true) {
					string motherName = "";
					if(tGeneralGrid.MotherName != "") {
						motherName = ProjectName + tGeneralGrid.MotherName;
					}
					string daughterName = "";
					if(tGeneralGrid.MotherName != "") {
						daughterName = ProjectName + tGeneralGrid.DaughterName;
					}
					UpdateSpotInformation(tGeneralGrid.CellValue, e.Row, e.Column, motherName, daughterName, tGeneralGrid.Barcode);
				} else {
					UpdateSpotInformation(tGeneralGrid.CellValue, e.Row, e.Column, "", "", "");
				}
			} else {
				UpdateSpotInformation(tGeneralGrid.CellValue, e.Row, e.Column, "", "", "");
			}
			// update cell in general form
			startZoomRow = e.Row;
			startZoomColumn = e.Column;
			// Selecting a spot clears any slide or frame selection by setting both indices to -1.
			selectedSlideIdx = -1;
			selectedFrameIdx = -1;
		}
		
		
		
		/// <summary>
		/// Menu entry with the same behaviour as NewSlideClick.
		/// </summary>
		void newSlideToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			frmChooseSlide dlg = new frmChooseSlide();
			dlg.ConfigurationFile = ((DesignerForm)this.parent).ConfigurationFile;
			// The slide is created with the chosen size only when the dialog is closed with OK.
			if (dlg.ShowDialog() == DialogResult.OK)
				NewSlide(dlg.SlideWidth, dlg.SlideHeight);
		}
		public void NewSlideClick() {
			frmChooseSlide dlg = new frmChooseSlide();
			dlg.ConfigurationFile = ((DesignerForm)this.parent).ConfigurationFile;
			if (dlg.ShowDialog() == DialogResult.OK)
				NewSlide(dlg.SlideWidth, dlg.SlideHeight);
		}
		
		/// <summary>
		/// The configuration dialog's result is not read; its effect comes only from what the
		/// dialog itself does with the configuration file.
		/// </summary>
		void microscopeSlideToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			frmSlideConfiguration dlg = new frmSlideConfiguration();
			dlg.ConfigurationFile = ((DesignerForm)this.parent).ConfigurationFile;
			dlg.ShowDialog();
		}
		/// <summary>
		/// Same dialog as the microscope slide menu entry, for callers outside the menu.
		/// </summary>
		public void ConfigurationMicroscopeSlide() {
			frmSlideConfiguration dlg = new frmSlideConfiguration();
			dlg.ConfigurationFile = ((DesignerForm)this.parent).ConfigurationFile;
			dlg.ShowDialog();
		}
		
		/// <summary>
		/// On activation, selects tabPag, makes tabCtrl visible if hidden, and repaints the slide
		/// view.
		/// </summary>
		void MainForm_Activated(object sender, System.EventArgs e)
		{
			tabCtrl.SelectedTab = tabPag;
			if(!tabCtrl.Visible) tabCtrl.Visible = true;
			ucSlide.DrawPaint();
		}
	}
}
