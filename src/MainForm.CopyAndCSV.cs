/*
 * Pastes copied slides and control sequences, exports grid ranges to CSV, deletes selected objects
 * with an undo snapshot, opens property dialogs, and encrypts or decrypts files. A slide paste
 * clones the parent DesignerForm's copied frames and control sequences, moves them by their offset
 * from the old slide origin, and appends them to ListObjects before the slide itself. A paste call
 * with times other than 1 first removes the previous paste from the ends of the lists, so nothing
 * else may be appended between paste calls. CSV export builds a cell rectangle and hands it, with
 * the first sheet's table, to an frmExportCSV dialog.
 */
#region Using Directive

using System;
using System.IO;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Security.Cryptography;


#endregion


namespace ValnoNo
{
    public partial class MainForm : System.Windows.Forms.UserControl
    {
        #region copy feature ------------------------------------
        /// <summary>
        /// Places a pasted slide and its copied contents at the slide's current position. With
        /// times == 1 it only appends. Any other value first removes the last slide, the last
        /// listCopyFrames.Count frames and the last listCopyControlSequences.Count sequences,
        /// treating them as the earlier paste, then appends again at the new position. Each copied
        /// object keeps its offset from oldSlideRow/oldSlideColumn: a frame at row 10, column 5
        /// copied from a slide at 8, 4 has offset 2, 1, so pasting onto a slide at 20, 30 puts it
        /// at 22, 31.
        /// </summary>
        public void CopySlide(Slide slide, int times)
        {
            // Only exactly 1 takes the append-only path; 0, negative or larger values all take the
            // replace path below.
            if (times == 1)
            {
                //
                // copy the slide for the 1st times.
                //

                // First, copy the frames on the slide,
                // then copy the controls sequences on the slide,
                // Finally copy the slide.
                for (int i = 0; i < ((DesignerForm)parent).listCopyFrames.Count; i++)
                {
                    // Cloning leaves the entry in listCopyFrames unchanged, so later pastes can
                    // clone it again.
                    PFrame pFrame = ((PFrame)((DesignerForm)parent).listCopyFrames[i]).Clone();
                    // Offsets are computed from the clone's original start cell, before
                    // SetFramePosition moves it.
                    int offsetRow = pFrame.StartRow - ((DesignerForm)parent).oldSlideRow;
                    int offsetColumn = pFrame.StartColumn - ((DesignerForm)parent).oldSlideColumn;

                    // The buffer is assigned before SetCellBuffer and SetFramePosition, so the
                    // frame writes into this form's cell buffer rather than the one it was copied
                    // from.
                    pFrame.cBuffer = cellbuffer;
                    pFrame.SetCellBuffer();
                    // pFrame.SetFramePosition = (slide position) + offset
                    pFrame.SetFramePosition(slide.StartRow + offsetRow, slide.StartColumn + offsetColumn);
                    // Frame numbers run 1..Count, so Count + 1 is the next free number; this is
                    // set before the frame is added to the list.
                    pFrame.Number = this.ListObjects.ListFrames.Count + 1;
                    AddObjectToList(pFrame);
                    // The frame is written to the sheets only after it is in the list and
                    // positioned, then its own data is refreshed.
                    pFrame.UpdateDataToSheets();
                    pFrame.UpdateData();
                }


                // Control sequences are placed after the frames, using the same offset from the
                // old slide origin.
                for (int i = 0; i < ((DesignerForm)parent).listCopyControlSequences.Count; i++)
                {
                    ControlSequence controlSequence = ((ControlSequence)((DesignerForm)parent).listCopyControlSequences[i]).Clone();
                    int offsetRow = controlSequence.StartRow - ((DesignerForm)parent).oldSlideRow;
                    int offsetColumn = controlSequence.StartColumn - ((DesignerForm)parent).oldSlideColumn;
                    controlSequence.cBuffer = cellbuffer;
                    // set controlsequence.position = (slide position) + offset
                    controlSequence.SetPosition(slide.StartRow + offsetRow, slide.StartColumn + offsetColumn);
                    // IDs follow the same 1..Count rule as frame numbers, so the new sequence gets
                    // Count + 1.
                    controlSequence.ID = this.ListObjects.ListSequences.Count + 1;
                    AddObjectToList(controlSequence);
                    controlSequence.UpdateData();
                }

                // The slide is added last, after all its contents are in the lists.
                slide.ID = this.ListObjects.ListSlides.Count + 1;
                slide.cBuffer = cellbuffer;
                AddObjectToList(slide);
                // The tree is refreshed once, after the frames, sequences and slide are all in
                // place.
                AddToTree();
                ((DesignerForm)parent).EnableArrayTemplateMenu(false);
                slide.UpdateData(this.zoom);
                // Marks the document as changed and no longer empty.
                this.isSaved = false;
                this.isEmpty = false;
                // The pasted slide becomes the current object in the slide view, so a later paste
                // call can move it again.
                this.ucSlide.ResetCurrentObject(slide);

             }
            else
            {
                //
                // paste the copy slide to another place.
                // remove current copy slide.
                // and then add a new copy slide.
                // 

                // 1. clear the data of copy slide.
                ((Slide)ListObjects.ListSlides[ListObjects.ListSlides.Count - 1]).ClearData();
                // The slide being replaced is taken to be the last one in ListSlides; its data is
                // cleared before the entry is removed.
                ListObjects.ListSlides.RemoveAt(ListObjects.ListSlides.Count - 1);

                // 2. clear the copy frames on the slide.
                for (int i = 0; i < (((DesignerForm)parent).listCopyFrames).Count; i++)
                {
                    ((PFrame)ListObjects.ListFrames[ListObjects.ListFrames.Count - 1]).ClearDataOnSheets();
                    ((PFrame)ListObjects.ListFrames[ListObjects.ListFrames.Count - 1]).Clear();

                    // One frame and one top-level tree node are removed from the end for each
                    // copied frame, relying on the earlier paste's frames being the last entries
                    // in both.
                    ListObjects.ListFrames.RemoveAt(ListObjects.ListFrames.Count - 1);
                    // The tree node is removed together with its frame so the later AddToTree call
                    // starts from the remaining nodes.
                    treeView1.Nodes.RemoveAt(treeView1.Nodes.Count - 1);
                }

                // 3. clear the copy controlsequences on the slide.
                for (int i = 0; i < (((DesignerForm)parent).listCopyControlSequences).Count; i++)
                {
                    ((ControlSequence)ListObjects.ListSequences[ListObjects.ListSequences.Count - 1]).ClearData();                    
                    // Sequences are removed from the end in the same way; no tree nodes are
                    // removed for them here.
                    ListObjects.ListSequences.RemoveAt(ListObjects.ListSequences.Count - 1);
                }


                // 4. Paste the copy slide.
                // Same to copy the slide for the first times.
                for (int i = 0; i < (((DesignerForm)parent).listCopyFrames).Count; i++)
                {
                    // The objects are placed again exactly as in the first paste, now relative to
                    // the slide's new position.
                    PFrame pFrame = ((PFrame)((DesignerForm)parent).listCopyFrames[i]).Clone();
                    int offsetRow = pFrame.StartRow - ((DesignerForm)parent).oldSlideRow;
                    int offsetColumn = pFrame.StartColumn - ((DesignerForm)parent).oldSlideColumn;

                    pFrame.cBuffer = cellbuffer;
                    pFrame.SetCellBuffer();
                    
                    pFrame.SetFramePosition(slide.StartRow + offsetRow, slide.StartColumn + offsetColumn);
                    pFrame.Number = this.ListObjects.ListFrames.Count + 1;

                    AddObjectToList(pFrame);
                    pFrame.UpdateDataToSheets();
                    pFrame.UpdateData();
                }



                for (int i = 0; i < (((DesignerForm)parent).listCopyControlSequences).Count; i++)
                {
                    ControlSequence controlSequence = ((ControlSequence)((DesignerForm)parent).listCopyControlSequences[i]).Clone();
                    int offsetRow = controlSequence.StartRow - ((DesignerForm)parent).oldSlideRow;
                    int offsetColumn = controlSequence.StartColumn - ((DesignerForm)parent).oldSlideColumn;
                    controlSequence.cBuffer = cellbuffer;

                    controlSequence.SetPosition(slide.StartRow + offsetRow, slide.StartColumn + offsetColumn);
                    controlSequence.ID = this.ListObjects.ListSequences.Count + 1;

                    AddObjectToList(controlSequence);
                    controlSequence.UpdateData();
                }

                // Because the old slide was removed, Count + 1 gives the pasted slide the same ID
                // it had before, as long as no other slide was added in between.
                slide.ID = this.ListObjects.ListSlides.Count + 1;
                slide.cBuffer = cellbuffer;

                AddObjectToList(slide);
                AddToTree();
                slide.UpdateData(this.zoom);
                this.isSaved = false;
                this.isEmpty = false;
                this.ucSlide.ResetCurrentObject(slide); 
            }
            // Both paths end with a repaint of the slide view.
            this.ucSlide.DrawPaint();
        }

        /// <summary>
        /// Adds a pasted control sequence. Unlike CopySlide, the passed object itself is added, not
        /// a clone. With times == 1 it is appended; with any other value the last entry in
        /// ListSequences is cleared and removed first, treating it as the earlier paste, and the
        /// object is then appended again.
        /// </summary>
        public void CopyControlSequence(ControlSequence con, int times)
        {
            if (times == 1)
            {
                //
                // add the copy control sequence for the 1st times.
                //

                con.ID = this.ListObjects.ListSequences.Count + 1;
                // The buffer is assigned before UpdateData so the sequence writes into this form's
                // cells.
                con.cBuffer = cellbuffer;
             
                AddObjectToList(con);
                AddToTree();
                con.UpdateData();
                this.isSaved = false;
                this.isEmpty = false;
                ((DesignerForm)parent).EnableArrayTemplateMenu(false);
            }
            else
            {
                //
                // remove the copy control sequence.
                //
                ((ControlSequence)ListObjects.ListSequences[ListObjects.ListSequences.Count - 1]).ClearData();
                // The sequence being replaced is taken to be the last in ListSequences; its data
                // is cleared before removal.
                ListObjects.ListSequences.RemoveAt(ListObjects.ListSequences.Count - 1);

                //
                // add the copy control sequence back.
                //
                con.ID = this.ListObjects.ListSequences.Count + 1;
                // After the removal, Count + 1 gives the same ID as before if no other sequence
                // was added in between.
                con.cBuffer = cellbuffer;

                AddObjectToList(con);
                AddToTree();
                con.UpdateData();
                this.isSaved = false;
                this.isEmpty = false;
            }
            // Both paths repaint the slide view.
            this.ucSlide.DrawPaint();
        }

        /// <summary>
        /// Enables the paste menu on the parent DesignerForm and records the same state in
        /// PasteMenuEnabled.
        /// </summary>
        public void enablePasteMenu()
        {
            ((DesignerForm)parent).EnablePasteMenu(true);
            PasteMenuEnabled = true;
        }
        #endregion

        /// <summary>
        /// Centres a tab caption in a field of about 20 characters, padded with spaces and shifted
        /// two places left. For "Sheet1" (6 characters): leftOffset = (20 - 6) / 2 - 2 = 5 and
        /// rightOffset = 20 - 6 - 5 = 9, giving 5 spaces, the text, then 9 spaces. At 16 characters
        /// leftOffset is 0 and rightOffset is 4. From 17 characters on, leftOffset is negative and
        /// the text is cut to 16 characters plus "...".
        /// </summary>
        private void setTabPageText(TabPage tp, String formText)
        {
            int len = formText.Length;
            // Integer division truncates toward zero, so 15 characters also give leftOffset (5 /
            // 2) - 2 = 0.
            int leftOffset = (20 - len) / 2 - 2;
            int rightOffset = 20 - len - leftOffset;
            String text = "";

            if (leftOffset < 0)
            {
                // Keeps the first 16 characters and appends an ellipsis, so a cut caption is 19
                // characters long.
                if (formText.Length > 16)
                {
                    text = formText.Substring(0, 16);
                    text += "...";           
                }
                else
                {
                    text = formText;
                }
                    
            }
            else
            {
                for (int i = 0; i < leftOffset; i++)
                {
                    text += " ";
                }

                text += formText;

                // rightOffset is at least 4 whenever leftOffset is not negative; the check only
                // guards the loop.
                if (rightOffset > 0)
                {
                    for (int i = 0; i < rightOffset; i++)
                    {
                        text += " ";
                    }
                }
            } //end of if (leftOffset)

            tp.Text = text;
        }

        /// <summary>
        /// The CSV menu is enabled only on the first sheet tab, the same sheet that every export
        /// below reads through MySheets[0].
        /// </summary>
        private void tabSheets_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (tabSheets.SelectedIndex == 0)
                ((DesignerForm)this.parent).EnableCSVMenu(true);
            else
                ((DesignerForm)this.parent).EnableCSVMenu(false);
        }

        #region "export csv file"
        /// <summary>
        /// Exports a rectangle of the first sheet's table to CSV through frmExportCSV. Which
        /// rectangle depends on what is selected: the whole used area on the sequence tab, the
        /// selected frame, or the selected slide's contents. If none of the three conditions holds,
        /// nothing happens.
        /// </summary>
        public void ExportToCSVFile()
        {
            // Whole-array case: the range starts at cell 0, 0 and ends at the farthest cell
            // covered by any frame or control sequence.
            if ((maintabControl.SelectedTab == maintabControl.TabPages["tabSequence"]) && (tabSheets.SelectedIndex == 0))
            {
                int maxCol = 0;
                int maxRow = 0;
                for (int i = 0; i < ListObjects.ListFrames.Count; i++)
                {
                    PFrame pframe = (PFrame)ListObjects.ListFrames[i];
                    // StartColumn + Width - 1 is the last column covered; for a frame at column 3
                    // with width 4, that is column 6.
                    if ((pframe.StartColumn + pframe.Width - 1) > maxCol)
                        maxCol = pframe.StartColumn + pframe.Width - 1;
                    if ((pframe.StartRow + pframe.Height - 1) > maxRow)
                        maxRow = pframe.StartRow + pframe.Height - 1;
                }

                for (int i = 0; i < ListObjects.ListSequences.Count; i++)
                {
                    ControlSequence con = (ControlSequence)ListObjects.ListSequences[i];
                    if ((con.StartColumn + con.Width - 1) > maxCol)
                        maxCol = con.StartColumn + con.Width - 1;
                    if ((con.StartRow + con.Height - 1) > maxRow)
                        maxRow = con.StartRow + con.Height - 1;
                }

                // maxCol starts at 0 and only grows, so this keeps it at 0 when no object reaches
                // past column 0.
                if (maxCol + 1 <= 1)
                    maxCol = 0;
                // Clamps to the last array column; with ArrayWidth 24 and objects reaching column
                // 30, maxCol becomes 23.
                if (maxCol + 1 > this.ArrayWidth)
                    maxCol = this.ArrayWidth - 1;

                if (maxRow + 1 <= 1)
                    maxRow = 0;
                // Rows are clamped to ArrayHeight - 1 in the same way.
                if (maxRow + 1 > this.ArrayHeight)
                    maxRow = this.ArrayHeight - 1;
 
                frmExportCSV csvForm = new frmExportCSV();
                csvForm.dataTable = ((ucGeneralGrid)MySheets[0]).GetTableValue();
                csvForm.startCol = 0;
                csvForm.startRow = 0;
                csvForm.maxCol = maxCol;
                csvForm.maxRow = maxRow;
                csvForm.ListFrames = ListObjects.ListFrames;
                // The current file name is passed only when one is set; otherwise the dialog keeps
                // its own default.
                if (this.file != "")
                    csvForm.filename = this.file;
                csvForm.cBuffer = cellbuffer;
                csvForm.ProjectName = this.ProjectName;
                csvForm.ShowDialog();
            }
            else if ((GetSelectedTabInformation() == 1) && (selectedFrameIdx != -1) && (selectedSequenceIdx == -1))
            {
                // Single-frame case, taken only when a frame is selected and no sequence is; the
                // range is exactly the frame's rectangle, for example columns 2..6 for a frame at
                // column 2 with width 5.
                PFrame selectedFrame = (PFrame)ListObjects.ListFrames[selectedFrameIdx];
                frmExportCSV csvForm = new frmExportCSV();
                csvForm.dataTable = ((ucGeneralGrid)MySheets[0]).GetTableValue();
                csvForm.startCol = selectedFrame.StartColumn;
                csvForm.startRow = selectedFrame.StartRow;
                csvForm.maxCol = selectedFrame.StartColumn + selectedFrame.Width - 1;
                csvForm.maxRow = selectedFrame.StartRow + selectedFrame.Height - 1;
                // The frame's name is used as the default file name.
                csvForm.filename = selectedFrame.Name;
                csvForm.ListFrames = ListObjects.ListFrames;
                csvForm.cBuffer = cellbuffer;
                csvForm.ProjectName = this.ProjectName;
                csvForm.ShowDialog();
            }
            else if ((GetSelectedTabInformation() == 0) && (selectedSlideIdx != -1))
            {
                // Slide case: the range starts at the slide's top-left cell and grows to cover
                // every frame and sequence the slide contains. With no contained objects it is the
                // single cell at the slide's start.
                Slide selectedSlide = (Slide)ListObjects.ListSlides[selectedSlideIdx];
                // maxCol and maxRow start at the slide's origin, not its far edge, so the range
                // ends at the last contained object rather than at the slide's width or height.
                int maxCol = selectedSlide.StartColumn;
                int maxRow = selectedSlide.StartRow;

                for (int i = 0; i < ListObjects.ListFrames.Count; i++)
                {
                    PFrame pframe = (PFrame)ListObjects.ListFrames[i];
                    // Objects outside the slide, as decided by Contain, do not widen the range.
                    if (selectedSlide.Contain(pframe))
                    {
                        if ((pframe.StartColumn + pframe.Width - 1) > maxCol)
                            maxCol = pframe.StartColumn + pframe.Width - 1;
                        if ((pframe.StartRow + pframe.Height - 1) > maxRow)
                            maxRow = pframe.StartRow + pframe.Height - 1;
                    }
                }

                for (int i = 0; i < ListObjects.ListSequences.Count; i++)
                {
                    ControlSequence con = (ControlSequence)ListObjects.ListSequences[i];
                    if (selectedSlide.Contain(con))
                    {
                        if ((con.StartColumn + con.Width - 1) > maxCol)
                            maxCol = con.StartColumn + con.Width - 1;
                        if ((con.StartRow + con.Height - 1) > maxRow)
                            maxRow = con.StartRow + con.Height - 1;
                    }
                }

                frmExportCSV csvForm = new frmExportCSV();
                csvForm.dataTable = ((ucGeneralGrid)MySheets[0]).GetTableValue();
                csvForm.startCol = selectedSlide.StartColumn;
                csvForm.startRow = selectedSlide.StartRow;
		  csvForm.maxCol = maxCol;
                csvForm.maxRow = maxRow;
                csvForm.filename = selectedSlide.Name;
                csvForm.ListFrames = ListObjects.ListFrames;
                csvForm.cBuffer = cellbuffer;
                csvForm.ProjectName = this.ProjectName;
                // The imported-barcode flag is passed only for a slide exactly 24 wide and 16
                // high; other slides leave the dialog's value unchanged.
                if ((selectedSlide.Width == 24) && (selectedSlide.Height == 16))
                {
                    csvForm.isBarcodeSlide = selectedSlide.importedBarcode;
                }
                csvForm.ShowDialog();
            }
        }
        /// <summary>
        /// Same slide export as in ExportToCSVFile, but triggered from the slide view with the
        /// slide chosen by e.ID, used directly as a list index. Out-of-range IDs are ignored.
        /// </summary>
        private void ucSlide_ExportSlideCSVFile(object sender, SlideEventArgs e)
        {
            // e.ID is treated as a zero-based position in ListSlides, not as the slide's own
            // 1-based ID.
            if ((e.ID >= 0) && (e.ID < ListObjects.ListSlides.Count))
            {
                Slide selectedSlide = (Slide)ListObjects.ListSlides[e.ID];
                int maxCol = selectedSlide.StartColumn;
                int maxRow = selectedSlide.StartRow;

                for (int i = 0; i < ListObjects.ListFrames.Count; i++)
                {
                    PFrame pframe = (PFrame)ListObjects.ListFrames[i];
                    if (selectedSlide.Contain(pframe))
                    {
                        if ((pframe.StartColumn + pframe.Width - 1) > maxCol)
                            maxCol = pframe.StartColumn + pframe.Width - 1;
                        if ((pframe.StartRow + pframe.Height - 1) > maxRow)
                            maxRow = pframe.StartRow + pframe.Height - 1;
                    }
                }

                for (int i = 0; i < ListObjects.ListSequences.Count; i++)
                {
                    ControlSequence con = (ControlSequence)ListObjects.ListSequences[i];
                    if (selectedSlide.Contain(con))
                    {
                        if ((con.StartColumn + con.Width - 1) > maxCol)
                            maxCol = con.StartColumn + con.Width - 1;
                        if ((con.StartRow + con.Height - 1) > maxRow)
                            maxRow = con.StartRow + con.Height - 1;
                    }
                }

                frmExportCSV csvForm = new frmExportCSV();
                csvForm.dataTable = ((ucGeneralGrid)MySheets[0]).GetTableValue();
                csvForm.startCol = selectedSlide.StartColumn;
                csvForm.startRow = selectedSlide.StartRow;
                csvForm.maxCol = maxCol;
                csvForm.maxRow = maxRow;
                csvForm.filename = selectedSlide.Name;
                csvForm.ListFrames = ListObjects.ListFrames;
                csvForm.cBuffer = cellbuffer;
                csvForm.ProjectName = this.ProjectName;

                // As in ExportToCSVFile, the barcode flag is set only for 24 × 16 slides.
                if ((selectedSlide.Width == 24) && (selectedSlide.Height == 16))
                {
                    csvForm.isBarcodeSlide = selectedSlide.importedBarcode;
                }
                csvForm.ShowDialog();
            }
        }

        /// <summary>
        /// Exports the rectangle of the frame at e.FrameIndex, exactly as in the single-frame case
        /// of ExportToCSVFile. Indexes outside ListFrames are ignored.
        /// </summary>
        private void ucSlide_ExportFrameCSVFile(object sender, MyEventArgs e)
        {
            if ((e.FrameIndex >= 0) && (e.FrameIndex < ListObjects.ListFrames.Count))
            {
                int index = e.FrameIndex;
                PFrame selectedFrame = (PFrame)ListObjects.ListFrames[index];
                frmExportCSV csvForm = new frmExportCSV();
                csvForm.dataTable = ((ucGeneralGrid)MySheets[0]).GetTableValue();
                csvForm.startCol = selectedFrame.StartColumn;
                csvForm.startRow = selectedFrame.StartRow;
                csvForm.maxCol = selectedFrame.StartColumn + selectedFrame.Width - 1;
                csvForm.maxRow = selectedFrame.StartRow + selectedFrame.Height - 1;
                csvForm.filename = selectedFrame.Name;
                csvForm.ListFrames = ListObjects.ListFrames;
                csvForm.cBuffer = cellbuffer;
                csvForm.ProjectName = this.ProjectName;
                csvForm.ShowDialog();
            }
        }
        #endregion

        /// <summary>
        /// Sets the Control.Parent property, which is a different member from the lowercase parent
        /// that the other methods cast to DesignerForm.
        /// </summary>
        public void SetControlParent(System.Windows.Forms.Control parent)
        {
            this.Parent = parent;
        }

        /// <summary>
        /// Selecting the form only repaints the slide view.
        /// </summary>
        public void SelectForm()
        {
            this.ucSlide.DrawPaint();
        }

        private void ucSlide_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        private void tabSlideView_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        /// <summary>
        /// Repaints when the slide view loses focus.
        /// </summary>
        private void ucSlide_Leave(object sender, System.EventArgs e)
        {
            this.ucSlide.DrawPaint();
        }

        /// <summary>
        /// Encrypts a file with 128-bit Rijndael and then deletes the plaintext file. The key bytes
        /// are the UTF-8 bytes of key, cut to 16 bytes or padded with zero bytes: a 3-byte key
        /// fills the first 3 bytes and leaves 13 zeros. The same 16 bytes serve as both key and IV.
        /// DecryptFile must derive the key the same way to read the result.
        /// </summary>
        private void EncryptFile(string fileToEncrypt, string encryptedFile, string key)
        {
            byte[] AESkey = System.Text.Encoding.UTF8.GetBytes(key);
            byte[] AESIV = new byte[16];
            // Only the first 16 key bytes are used; anything longer is ignored.
            int length = AESkey.Length;
            if (length > AESIV.Length)
                length = AESIV.Length;
            System.Array.Copy(AESkey, AESIV, length);

            FileStream fsCrypt = new FileStream(encryptedFile, FileMode.Create);
            RijndaelManaged RMCrypto = new RijndaelManaged();
            // ECB encrypts each 16-byte block on its own and does not use the IV, so the IV
            // setting has no effect on the output.
            RMCrypto.Mode = CipherMode.ECB;
            // PKCS7 padding always adds 1..16 bytes, so the encrypted file is longer than the
            // input and a multiple of 16 bytes.
            RMCrypto.Padding = PaddingMode.PKCS7;
            // KeySize is set before Key, and the 16-byte array matches the 128-bit size.
            RMCrypto.KeySize = 128;
            RMCrypto.BlockSize = 128;
            RMCrypto.Key = AESIV;
            RMCrypto.IV = AESIV;

            CryptoStream cs = new CryptoStream(fsCrypt, RMCrypto.CreateEncryptor(), CryptoStreamMode.Write);

            FileStream fsIn = new FileStream(fileToEncrypt, FileMode.Open);

            int data;
            // Copies the input one byte at a time through the CryptoStream, which encrypts each
            // complete block as it fills.
            while ((data = fsIn.ReadByte()) != -1)
            {
                cs.WriteByte((byte)data);
            }
            fsIn.Close();
            // Closing the CryptoStream writes the final padded block, so it must be closed before
            // the underlying file stream.
            cs.Close();
            fsCrypt.Close();
            // The input file is deleted after encryption, leaving only the encrypted copy.
            System.IO.File.Delete(fileToEncrypt);
        }

        /// <summary>
        /// Reverses EncryptFile with the same key derivation, writing the plaintext to outFile.
        /// Returns false if anything inside the try fails; for example, a wrong key usually shows
        /// up as invalid padding on the last block. The output file is created before decryption
        /// starts, so a failure can leave it empty or partly written. The encrypted input is kept.
        /// </summary>
        private bool DecryptFile(string cryptedFile, string outFile, string key)
        {
            // Both files are opened before the try block, so errors opening them propagate to the
            // caller instead of returning false.
            FileStream fsCrypt = new FileStream(cryptedFile, FileMode.Open);
            FileStream fsOut = new FileStream(outFile, FileMode.Create);

            try
            {
                byte[] AESkey = System.Text.Encoding.UTF8.GetBytes(key);
                byte[] AESIV = new byte[16];
                int length = AESkey.Length;
                if (length > AESIV.Length)
                    length = AESIV.Length;
                System.Array.Copy(AESkey, AESIV, length);
                RijndaelManaged RMCrypto = new RijndaelManaged();
                RMCrypto.Mode = CipherMode.ECB;
                RMCrypto.Padding = PaddingMode.PKCS7;
                RMCrypto.KeySize = 128;
                RMCrypto.BlockSize = 128;
                RMCrypto.Key = AESIV;
                RMCrypto.IV = AESIV;
                CryptoStream cs = new CryptoStream(fsCrypt, RMCrypto.CreateDecryptor(), CryptoStreamMode.Read);

                int data;
                // Each ReadByte on the CryptoStream returns decrypted plaintext; the padding is
                // stripped when the last block is read.
                while ((data = cs.ReadByte()) != -1)
                    fsOut.WriteByte((byte)data);

                fsOut.Close();
                cs.Close();
                fsCrypt.Close();
            }
            catch (System.Exception)
            {
                // On failure, the file streams are closed so the files are not left open.
                fsOut.Close();
                fsCrypt.Close();
                return false;
            }

            return true;
        }

        #region "keydown event"
        /// <summary>
        /// Handles the Delete key on the slide view tab. In sequence-select mode it can remove both
        /// the selected frame and the selected control sequence in one press. In slide-select mode
        /// it removes the selected slide. Before each removal, a clone is stored in the single set
        /// of undo fields, so only the last deletion can be undone. After a removal, the remaining
        /// items are renumbered 1..Count so that Count + 1 stays the next free number, as CopySlide
        /// and CopyControlSequence expect.
        /// </summary>
        private void MainForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (maintabControl.SelectedTab == maintabControl.TabPages["tabSlideView"])
                {
                    EnumOperator op = ucSlide.GetOperatorType();

                    if (op == EnumOperator.SELECT_SEQUENCE)
                    {
                        // The selected index must not be -1; each deleted type resets its index to
                        // -1 afterwards.
                        if (ListObjects.ListFrames.Count > 0 && selectedFrameIdx != -1)
                        {
                            PFrame selectedFrame = (PFrame)ListObjects.ListFrames[selectedFrameIdx];

                            EnableUndo(true);
                            undoType = EnumUndoType.UNDO_FRAME;
                            // The undo snapshot is cloned before the frame's data is cleared, so
                            // it still holds the frame's contents.
                            undoObject = selectedFrame.Clone();
                            undoIndex = selectedFrameIdx;
                            undoMethod = EnumUndoMethod.UNDO_DELETE;

                            selectedFrame.ClearDataOnSheets();
                            selectedFrame.Clear();

                            ListObjects.ListFrames.Remove(selectedFrame);

                            // Frame nodes are either top-level nodes whose first child has no
                            // children, or nodes one level down under a grouping node. Both
                            // layouts are searched for the node whose ID equals the frame's
                            // Number.
                            for (int i = 0; i < treeView1.Nodes.Count; i++)
                            {
                                // Top-level nodes without children are skipped.
                                if (treeView1.Nodes[i].FirstNode != null)
                                {
                                    if (treeView1.Nodes[i].FirstNode.Nodes.Count == 0)
                                    {
                                        if (((PSTreeNode)treeView1.Nodes[i]).ID == selectedFrame.Number)
                                        {
                                            treeView1.Nodes.RemoveAt(i);
                                        }
                                    }
                                    else
                                    {
                                        for (int j = 0; j < treeView1.Nodes[i].Nodes.Count; j++)
                                        {
                                            if (((PSTreeNode)treeView1.Nodes[i].Nodes[j]).ID == selectedFrame.Number)
                                            {
                                                treeView1.Nodes[i].Nodes.RemoveAt(j);
                                            }
                                        }
                                    }
                                }
                            }

                            // Renumbering runs after the tree search, because the search matches
                            // on the deleted frame's old Number.
                            for (int i = 0; i < ListObjects.ListFrames.Count; i++)
                            {
                                ((PFrame)ListObjects.ListFrames[i]).Number = i + 1;
                                ((PFrame)ListObjects.ListFrames[i]).UpdateID();
                            }

                            this.isSaved = false;
                            selectedFrameIdx = -1;

                            AddToTree();
                            ucSlide.DrawAllSlide();
                        }

                        // This check is separate from the frame check, so one Delete press can
                        // remove both a frame and a control sequence.
                        if (ListObjects.ListSequences.Count > 0 && selectedControlSequenceIdx != -1)
                        {
                            ControlSequence selectedControlSequence = (ControlSequence)ListObjects.ListSequences[selectedControlSequenceIdx];

                            EnableUndo(true);
                            undoType = EnumUndoType.UNDO_CONTROL_SEQUENCE;
                            undoObject = selectedControlSequence.Clone();
                            undoIndex = selectedControlSequenceIdx;
                            undoMethod = EnumUndoMethod.UNDO_DELETE;

                            selectedControlSequence.ClearData();

                            ListObjects.ListSequences.Remove(selectedControlSequence);

                            // IDs are renumbered 1..Count after removal, and UpdateID writes each
                            // new ID back.
                            for (int i = 0; i < ListObjects.ListSequences.Count; i++)
                            {
                                ((ControlSequence)ListObjects.ListSequences[i]).ID = i + 1;
                                ((ControlSequence)ListObjects.ListSequences[i]).UpdateID();
                            }

                            this.isSaved = false;
                            selectedControlSequenceIdx = -1;

                            AddToTree();
                            ucSlide.DrawAllSlide();
                        }
                    }

                    if (op == EnumOperator.SELECT_SLIDE)
                    {
                        if (ListObjects.ListSlides.Count > 0 && selectedSlideIdx != -1)
                        {
                            Slide selectedSlide = (Slide)ListObjects.ListSlides[selectedSlideIdx];
                            // The slide's data is cleared before the slide is located in the list
                            // by its ID.
                            selectedSlide.ClearData();

                            for (int i = 0; i < ListObjects.ListSlides.Count; i++)
                            {
                                // The slide is found by comparing IDs; the first match is
                                // snapshotted for undo and removed, and the loop stops.
                                if (((Slide)ListObjects.ListSlides[i]).ID == selectedSlide.ID)
                                {
                                    EnableUndo(true);
                                    undoType = EnumUndoType.UNDO_SLIDE;
                                    undoObject = ((Slide)ListObjects.ListSlides[i]).Clone();
                                    undoIndex = i;
                                    undoMethod = EnumUndoMethod.UNDO_DELETE;
                                    ListObjects.ListSlides.RemoveAt(i);
                                    break;
                                }
                            }
                            
                            for (int i = 0; i < ListObjects.ListSlides.Count; i++)
                            {
                                ((Slide)ListObjects.ListSlides[i]).ID = i + 1;
                                ((Slide)ListObjects.ListSlides[i]).UpdateID();
                            }

                            // After slides are removed and renumbered, barcodes are regenerated.
                            ReGenerateBarcode();

                            AddToTree();
                            this.isSaved = false;
                            selectedSlideIdx = -1;
                        }
                    }
                }
                // The current object is cleared and the view repainted on any Delete press,
                // including off the slide view tab.
                this.ucSlide.ClearCurrentObject();
                this.ucSlide.DrawPaint();
            }
        }
        #endregion

        #region "MainForm Moved"
        /// <summary>
        /// Same frame export as ucSlide_ExportFrameCSVFile, wired to a different event; indexes
        /// outside ListFrames are ignored.
        /// </summary>
        private void FrameExportCSV_EventHandle(object sender, MyEventArgs e)
        {
            if ((e.FrameIndex >= 0) && (e.FrameIndex < ListObjects.ListFrames.Count))
            {
                int index = e.FrameIndex;
                PFrame selectedFrame = (PFrame)ListObjects.ListFrames[index];
                frmExportCSV csvForm = new frmExportCSV();
                csvForm.dataTable = ((ucGeneralGrid)MySheets[0]).GetTableValue();
                csvForm.startCol = selectedFrame.StartColumn;
                csvForm.startRow = selectedFrame.StartRow;
                csvForm.maxCol = selectedFrame.StartColumn + selectedFrame.Width - 1;
                csvForm.maxRow = selectedFrame.StartRow + selectedFrame.Height - 1;
                csvForm.filename = selectedFrame.Name;
                csvForm.ListFrames = ListObjects.ListFrames;
                csvForm.cBuffer = cellbuffer;
                csvForm.ProjectName = this.ProjectName;
                csvForm.ShowDialog();
            }
        }

        /// <summary>
        /// Opens property editors when e.FunctionType is 1; other values do nothing. Depending on
        /// e.SelectType, it selects the matching tree node, stores a clone of the frame or slide as
        /// a change-undo snapshot, and shows the matching modal dialog. e.FrameIndex is used as an
        /// index into ListFrames, or into ListSlides for slides, and is not range-checked here.
        /// </summary>
        private void ViewProperties_EventHandle(object sender, MyEventArgs e)
        {
            if (e.FunctionType == 1)
            {
                if (e.SelectType == EnumType.FRAME)
                {
                    PFrame selectFrame = (PFrame)ListObjects.ListFrames[e.FrameIndex];

                    if (treeView1.Nodes.Count > 0)
                    {
                        for (int i = 0; i < treeView1.Nodes.Count; i++)
                        {
                            PSTreeNode node = (PSTreeNode)treeView1.Nodes[i];
                            // Top-level frame nodes are recognised by Type 1 and an ID equal to
                            // the frame's Number.
                            if (node.Type == 1 && node.ID == selectFrame.Number)
                            {
                                treeView1.SelectedNode = treeView1.Nodes[i];
                                break;
                            }
                        }
                    }

                    // The snapshot is taken before any dialog opens, so it holds the frame as it
                    // was before editing.
                    undoType = EnumUndoType.UNDO_FRAME;
                    undoObject = null;
                    undoObject = ((PFrame)ListObjects.ListFrames[e.FrameIndex]).Clone();
                    undoIndex = e.FrameIndex;
                    undoMethod = EnumUndoMethod.UNDO_CHANGE;

                    // A frame can open several dialogs in a row: the first sequence editor, then
                    // the first permutation editor, then the frame editor, each shown only if its
                    // list is not empty.
                    if (selectFrame.ListSequences.Count > 0)
                    {
                        Sequence seq = (Sequence)selectFrame.ListSequences[0];
                        frmEditSequence frm = new frmEditSequence();

                        frm.CurrentSequence = seq;
                        frm.SequenceIndex = 0;
                        frm.CurrentFrame = selectFrame;
                        frm.frmParent = this;
                        frm.ShowDialog();
                    }

                    if (selectFrame.ListPermutations.Count > 0)
                    {
                        Permuation perm = (Permuation)selectFrame.ListPermutations[0];
                        frmEditPermutation frm = new frmEditPermutation();

                        frm.CurrentPermutation = perm;
                        frm.PermutationIndex = 0;
                        frm.CurrentFrame = selectFrame;
                        frm.frmParent = this;
                        frm.ShowDialog();
                    }

                    if (selectFrame.ListImportSequences.Count > 0 || selectFrame.ListStochastics.Count > 0)
                    {
                        frmEditFrame frm = new frmEditFrame();
                        frm.ConfigurationFile = ((DesignerForm)this.parent).ConfigurationFile;

                        if (selectFrame.ListImportSequences.Count > 0)
                        {
                            frm.Title = "Imported spot family - Properties";
                            frm.LabelText = "Number of spot families";
                        }
                        // If a frame has both imported sequences and stochastics, this second
                        // assignment wins, so the stochastics title and label are shown.
                        if (selectFrame.ListStochastics.Count > 0)
                        {
                            frm.Title = "Stochastics spot family - Properties";
                            frm.LabelText = "Number of spots";
                        }
                        frm.FrameIndex = e.FrameIndex;
                        frm.ListFrames = ListObjects.ListFrames;
                        frm.CurrentFrame = (PFrame)ListObjects.ListFrames[e.FrameIndex];
                        frm.frmParent = this;
                        frm.ShowDialog();
                    }
                }

                if (e.SelectType == EnumType.SEQUENCE)
                {
                    PFrame selectFrame = (PFrame)ListObjects.ListFrames[e.FrameIndex];

                    undoType = EnumUndoType.UNDO_FRAME;
                    undoObject = null;
                    undoObject = ((PFrame)ListObjects.ListFrames[e.FrameIndex]).Clone();
                    undoIndex = e.FrameIndex;
                    undoMethod = EnumUndoMethod.UNDO_CHANGE;

                    if (treeView1.Nodes.Count > 0)
                    {
                        for (int i = 0; i < treeView1.Nodes.Count; i++)
                        {
                            if (treeView1.Nodes[i].Nodes.Count > 0)
                            {
                                // Frame nodes are matched by their text against the frame's name,
                                // either at the top level or one level down. e.SeqIndex then picks
                                // the child node that is the sequence.
                                if (treeView1.Nodes[i].FirstNode.Nodes.Count == 0)
                                {
                                    if (treeView1.Nodes[i].Text.CompareTo(selectFrame.Name) == 0)
                                    {
                                            treeView1.SelectedNode = treeView1.Nodes[i].Nodes[e.SeqIndex];
                                        break;
                                    }
                                }
                                else
                                {
                                    for (int j = 0; j < treeView1.Nodes[i].Nodes.Count; j++)
                                    {
                                        if (treeView1.Nodes[i].Nodes[j].Text.CompareTo(selectFrame.Name) == 0)
                                        {
                                            treeView1.SelectedNode = treeView1.Nodes[i].Nodes[j].Nodes[e.SeqIndex];
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The sequence is chosen by the selected tree node's Index, so the selection
                    // made above decides which sequence opens.
                    Sequence seq = (Sequence)selectFrame.ListSequences[treeView1.SelectedNode.Index];
                    frmEditSequence frmSequence = new frmEditSequence();

                    frmSequence.CurrentSequence = seq;
                    frmSequence.SequenceIndex = treeView1.SelectedNode.Index;
                    frmSequence.CurrentFrame = selectFrame;
                    frmSequence.frmParent = this;
                    frmSequence.ShowDialog();
                }

                if (e.SelectType == EnumType.PERMUTATION)
                {
                    PFrame selectFrame = (PFrame)ListObjects.ListFrames[e.FrameIndex];

                    undoType = EnumUndoType.UNDO_FRAME;
                    undoObject = null;
                    undoObject = ((PFrame)ListObjects.ListFrames[e.FrameIndex]).Clone();
                    undoIndex = e.FrameIndex;
                    undoMethod = EnumUndoMethod.UNDO_CHANGE;

                    if (treeView1.Nodes.Count > 0)
                    {
                        for (int i = 0; i < treeView1.Nodes.Count; i++)
                        {
                            if (treeView1.Nodes[i].Nodes.Count > 0)
                            {
                                if (treeView1.Nodes[i].FirstNode.Nodes.Count == 0)
                                {
                                    if (treeView1.Nodes[i].Text.CompareTo(selectFrame.Name) == 0)
                                    {
                                        // A frame node lists its sequences first and its
                                        // permutations after them, so permutation k is child
                                        // ListSequences.Count + k. With 3 sequences, e.SeqIndex 1
                                        // selects child 4.
                                        treeView1.SelectedNode = treeView1.Nodes[i].Nodes[selectFrame.ListSequences.Count + e.SeqIndex];
                                        break;
                                    }
                                }
                                else
                                {
                                    for (int j = 0; j < treeView1.Nodes[i].Nodes.Count; j++)
                                    {
                                        if (treeView1.Nodes[i].Nodes[j].Text.CompareTo(selectFrame.Name) == 0)
                                        {
                                            treeView1.SelectedNode = treeView1.Nodes[i].Nodes[j].Nodes[selectFrame.ListSequences.Count + e.SeqIndex];
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The permutation itself is taken directly from e.SeqIndex, not from the tree
                    // selection.
                    Permuation perm = (Permuation)selectFrame.ListPermutations[e.SeqIndex];
                    frmEditPermutation frmPermutation = new frmEditPermutation();

                    frmPermutation.CurrentPermutation = perm;
                    frmPermutation.PermutationIndex = e.SeqIndex;
                    frmPermutation.CurrentFrame = selectFrame;
                    frmPermutation.frmParent = this;
                    frmPermutation.ShowDialog();
                }

                if (e.SelectType == EnumType.SLIDE)
                {
                    // For slides, e.FrameIndex is an index into ListSlides.
                    Slide selectedSlide = (Slide)ListObjects.ListSlides[e.FrameIndex];

                    if (treeView1.Nodes.Count > 0)
                    {
                        for (int i = 0; i < treeView1.Nodes.Count; i++)
                        {
                            PSTreeNode node = (PSTreeNode)treeView1.Nodes[i];
                            // Top-level slide nodes are recognised by Type 0 and an ID equal to
                            // the slide's ID.
                            if (node.Type == 0 && node.ID == selectedSlide.ID)
                            {
                                treeView1.SelectedNode = treeView1.Nodes[i];
                                break;
                            }
                        }
                    }

                    // Slide edits store a slide clone for undo, taken before the dialog opens.
                    undoType = EnumUndoType.UNDO_SLIDE;
                    undoObject = null;
                    undoObject = ((Slide)ListObjects.ListSlides[e.FrameIndex]).Clone();
                    undoIndex = e.FrameIndex;
                    undoMethod = EnumUndoMethod.UNDO_CHANGE;

                    frmEditSlideProperties frmEditSlide = new frmEditSlideProperties();
                    frmEditSlide.ConfigurationFile = ((DesignerForm)this.parent).ConfigurationFile;
                    frmEditSlide.SlideIndex = e.FrameIndex;
                    // The dialog receives the full slide list and the slide's index, as well as
                    // the slide itself.
                    frmEditSlide.ListSlides = ListObjects.ListSlides;
                    frmEditSlide.CurrentSlide = (Slide)ListObjects.ListSlides[e.FrameIndex];
                    frmEditSlide.frmParent = this;
                    frmEditSlide.ShowDialog();
                }
            }
        } 
        #endregion
    }
}
