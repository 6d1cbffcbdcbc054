/*
 * Writes the open project to a text file as space-separated lines and manages which file path the
 * project uses. The menu handler builds every line itself. For each frame in
 * ListObjects.ListFrames it writes a header line, then that frame's sequence, permutation,
 * import-sequence and stochastic lines in that order, and after all frames it writes one line per
 * slide. When the shared field file is empty, the handler first asks for a path through a save
 * dialog, then stores it in file and shows the name without its extension as the control text and
 * tab title. SaveFile and SaveFileAs hand the writing to saveToFile and do the same path and title
 * bookkeeping. SaveFileAs always asks for a path.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml.XPath;

namespace ValnoNo
{
    public partial class MainForm : UserControl
    {
        /// <summary>
        /// Runs when the Save menu item is chosen. An empty file means no path has been picked yet,
        /// so the dialog branch is taken. Otherwise StreamWriter(file, false) opens the known path
        /// in overwrite mode, so the old contents are replaced without a prompt.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            /// <summary>
            /// This will save the projects changes
            /// </summary>
            //If the file name is blank, it will run the save as command
            if (file != "")
            {
                //We will use the new() C# 2.0 code to create a new steam to create the file.txt document
                StreamWriter stream = new StreamWriter(file, false);

                // Notice, there is a space at the end of every variable. Do not remove the spaceing or confusion will occur.
                String writTxt = "";
                // Each frame becomes a block of lines: its header, then ListSequences.Count
                // sequence lines and ListPermutations.Count permutation lines, then its import and
                // stochastic lines. No separator is written between blocks, so the counts in the
                // header are the only thing that marks where one frame's lines end.
                for (int exp = 0; exp < ListObjects.ListFrames.Count; exp++)
                {

                    
                    writTxt = "";
                    PFrame expt = (PFrame)ListObjects.ListFrames[exp];
                    // The header starts with the sequence and permutation counts and ends with the
                    // import and stochastic counts, fields 1 to 14 in the trailing comments.
                    // Example: a frame named "Frame A" with 2 sequences, 1 permutation and no grid
                    // gives "2 1 Frame_A ... 0 0". That line is followed by 2 sequence lines and 1
                    // permutation line.
                    writTxt = writTxt + expt.ListSequences.Count.ToString() + " ";//1
                    writTxt = writTxt + expt.ListPermutations.Count.ToString() + " ";//2
                    // Spaces in the name become underscores so the name stays a single token in
                    // the space-separated line. For example, "Frame A" is written as "Frame_A".
                    // The other objects below use the same rule for their names.
                    writTxt = writTxt + expt.Name.Replace(" ", "_") + " ";//3
                    writTxt = writTxt + expt.StartRow.ToString() + " ";//4
                    writTxt = writTxt + expt.StartColumn.ToString() + " ";//5
                    writTxt = writTxt + expt.FirstRow.ToString() + " ";//6
                    writTxt = writTxt + expt.FirstColumn.ToString() + " ";//7
                    writTxt = writTxt + expt.Height.ToString() + " ";//8
                    writTxt = writTxt + expt.Width.ToString() + " ";//9
                    writTxt = writTxt + expt.ControlSequence1 + " ";//10
                    writTxt = writTxt + expt.ControlSequence2 + " ";//11
                    writTxt = writTxt + expt.BorderPattern + " ";//12
                    writTxt = writTxt + expt.ListImportSequences.Count.ToString() + " ";//13
                    // No space follows the 14th field, so a frame without a grid ends its header
                    // with exactly 14 tokens.
                    writTxt = writTxt + expt.ListStochastics.Count.ToString();//14
                    
                    
                    
                    String app_Grid = "";
                    if (expt.isApplyGrid)
                    {
                        app_Grid = "1";
                    }
                    else { app_Grid = "0"; }
                    // Grid settings are appended only when the grid is on. The header then grows
                    // from 14 to 20 tokens: a separating space, the flag, height, width, two
                    // control sequences and the border pattern. Inside this block app_Grid is
                    // always "1".
                    if (expt.isApplyGrid)
                    {
                        writTxt += " ";
                        writTxt = writTxt + app_Grid + " ";
                        writTxt = writTxt + expt.GridHeight.ToString() + " ";
                        writTxt = writTxt + expt.GridWidth.ToString() + " ";
                        writTxt = writTxt + expt.GridControlSequence1 + " ";
                        writTxt = writTxt + expt.GridControlSequence2 + " ";
                        writTxt += expt.GridBorderPattern;
                    }


                    // The header is written before any of the frame's sub-lines, which all follow
                    // it directly.
                    stream.WriteLine(writTxt);
                    //Write out the next few lines  12
                    //We will write out the Number of rows and column. In addition
                    // we write the start row and start column.
                    

                    for (int seq = 0; seq < expt.ListSequences.Count; seq++)
                    {
                        // Each sequence line has seven tokens: name, text, start row, start
                        // column, row count, column count and shift. It has no trailing space.
                        writTxt = "";
                        Sequence seq1 = (Sequence)expt.ListSequences[seq];
                        writTxt = writTxt + seq1.Name.Replace(" ", "_") + " ";
                        writTxt = writTxt + seq1.Text + " ";
                        writTxt = writTxt + seq1.StartRow.ToString() + " ";
                        writTxt = writTxt + seq1.StartColumn.ToString() + " ";
                        writTxt = writTxt + seq1.NumRows.ToString() + " ";
                        writTxt = writTxt + seq1.NumColumns.ToString() + " ";
                        writTxt += seq1.NumShift.ToString();
                        stream.WriteLine(writTxt);

                    }

                    for (int perm = 0; perm < expt.ListPermutations.Count; perm++)
                    {
                        // A permutation line has a variable length. It holds five fixed tokens,
                        // then one 0 or 1 per Permutable entry, then, for a partial permutation,
                        // the entries of listPermutatedAminoAcids. Every token here is followed by
                        // a space, so the line ends with one.
                        writTxt = "";
                        Permuation seq1 = (Permuation)expt.ListPermutations[perm];
                        writTxt = writTxt + seq1.Name.Replace(" ", "_") + " ";
                        writTxt = writTxt + seq1.Sequence + " ";
                        writTxt = writTxt + seq1.StartRow.ToString() + " ";
                        writTxt = writTxt + seq1.StartColumn.ToString() + " ";
                        // bool.ToString writes "True" or "False" here, unlike the 0 and 1 used for
                        // the Permutable flags below.
                        writTxt = writTxt + seq1.isPartialPermutation.ToString() + " ";

                        for (int chk = 0; chk < seq1.Permutable.Count; chk++)
                        {
                            // Each Permutable entry is unboxed as bool, so an entry of any other
                            // type throws InvalidCastException at this point.
                            bool addCheck = (bool)seq1.Permutable[chk];
                            if (addCheck) { writTxt += "1 "; }
                            else { writTxt += "0 "; }
                        }
                       
                        // For full permutation and partial permutation.
                        if (seq1.isPartialPermutation)
                        {
                            // Example: with Permutable holding true, false, true and a partial
                            // permutation whose two entries print as A and G, the line ends "...
                            // True 1 0 1 A G ". A full permutation line stops after the flags.
                            for (int partPerm = 0; partPerm < seq1.listPermutatedAminoAcids.Count; partPerm++)
                            {
                                writTxt = writTxt + seq1.listPermutatedAminoAcids[partPerm].ToString() + " ";

                            }

                        }

                        stream.WriteLine(writTxt);

                    }

                    // Import-sequence lines have nine tokens: name, sequence, start row, start
                    // column, width, then the row and column of StartSpot and then of EndSpot.
                    // They have no trailing space.
                    for (int impSeq1 = 0; impSeq1 < expt.ListImportSequences.Count; impSeq1++)
                    {
                        writTxt = "";
                        ImportSequence seq1 = (ImportSequence)expt.ListImportSequences[impSeq1];
                        writTxt = writTxt + seq1.Name.Replace(" ", "_") + " ";
                        writTxt = writTxt + seq1.Sequence + " ";
                        writTxt = writTxt + seq1.StartRow.ToString() + " ";
                        writTxt = writTxt + seq1.StartColumn.ToString() + " ";
                        writTxt = writTxt + seq1.Width.ToString() + " ";
                        writTxt = writTxt + seq1.StartSpot.Row.ToString() + " ";
                        writTxt = writTxt + seq1.StartSpot.Column.ToString() + " ";
                        writTxt = writTxt + seq1.EndSpot.Row.ToString() + " ";
                        writTxt += seq1.EndSpot.Column.ToString();
                        stream.WriteLine(writTxt);
                    }


                    // Stochastic lines use the same nine-token layout as import lines and come
                    // after them within the frame block.
                    for (int stoc = 0; stoc < expt.ListStochastics.Count; stoc++)
                    {
                        writTxt = "";
                        StochasticSequence sto = (StochasticSequence)expt.ListStochastics[stoc];
                        writTxt = writTxt + sto.Name.Replace(" ", "_") + " ";
                        writTxt = writTxt + sto.Sequence + " ";
                        writTxt = writTxt + sto.StartRow.ToString() + " ";
                        writTxt = writTxt + sto.StartColumn.ToString() + " ";
                        writTxt = writTxt + sto.Width.ToString() + " ";
                        writTxt = writTxt + sto.StartSpot.Row.ToString() + " ";
                        writTxt = writTxt + sto.StartSpot.Column.ToString() + " ";
                        writTxt = writTxt + sto.EndSpot.Row.ToString() + " ";
                        writTxt += sto.EndSpot.Column.ToString();
                        stream.WriteLine(writTxt);
                    }


                }

                // Slides are written after every frame block, eight tokens each. No slide count is
                // written, so the slide lines are the ones left after the last frame's counted
                // lines. With no frames, the file holds only slide lines.
                for (int slide = 0; slide < ListObjects.ListSlides.Count; slide++)
                {
                    Slide slid = (Slide)ListObjects.ListSlides[slide];
                    writTxt = "";
                    writTxt = writTxt + slid.Name.Replace(" ", "_") + " ";
                    writTxt = writTxt + slid.StartRow.ToString() + " ";
                    writTxt = writTxt + slid.StartColumn.ToString() + " ";
                    writTxt = writTxt + slid.Width.ToString() + " ";
                    writTxt = writTxt + slid.Height.ToString() + " ";
                    writTxt = writTxt + slid.ControlSequence1 + " ";
                    writTxt = writTxt + slid.ControlSequence2 + " ";
                    writTxt += slid.BorderPattern;
                    stream.WriteLine(writTxt);
                }
                //This will close the file.
                stream.Close();
                // Reached only after every frame and slide line has been written and the file
                // closed.
                isSaved = true;
            }
            else
            {
                // No path is known yet, so one is requested. If the dialog is cancelled, nothing
                // is written and file stays empty, so the next Save asks again.
                SaveFileDialog sav = new SaveFileDialog();
                // The filter string from Parameters limits which files the dialog lists.
                sav.Filter = Parameters.VALNONO_FILES;
                if (sav.ShowDialog() == DialogResult.OK)
                {
                    String fil = sav.FileName;
                    // The single-argument StreamWriter constructor also overwrites an existing
                    // file rather than appending to it.
                    StreamWriter stream = new StreamWriter(fil);

                    // Notice, there is a space at the end of every variable. Do not remove the spaceing or confusion will occur.
                    String writTxt = "";
                    // This loop and the slide loop below repeat the known-path branch line for
                    // line. When the file format changes, both copies must be changed the same way
                    // or the two save paths will produce different files.
                    for (int exp = 0; exp < ListObjects.ListFrames.Count; exp++)
                    {


                        writTxt = "";
                        PFrame expt = (PFrame)ListObjects.ListFrames[exp];
                        writTxt = writTxt + expt.ListSequences.Count.ToString() + " ";//1
                        writTxt = writTxt + expt.ListPermutations.Count.ToString() + " ";//2
                        writTxt = writTxt + expt.Name.Replace(" ", "_") + " ";//3
                        writTxt = writTxt + expt.StartRow.ToString() + " ";//4
                        writTxt = writTxt + expt.StartColumn.ToString() + " ";//5
                        writTxt = writTxt + expt.FirstRow.ToString() + " ";//6
                        writTxt = writTxt + expt.FirstColumn.ToString() + " ";//7
                        writTxt = writTxt + expt.Height.ToString() + " ";//8
                        writTxt = writTxt + expt.Width.ToString() + " ";//9
                        writTxt = writTxt + expt.ControlSequence1 + " ";//10
                        writTxt = writTxt + expt.ControlSequence2 + " ";//11
                        writTxt = writTxt + expt.BorderPattern + " ";//12
                        writTxt = writTxt + expt.ListImportSequences.Count.ToString() + " ";//13
                        writTxt = writTxt + expt.ListStochastics.Count.ToString();//14

                        String app_Grid="";
                        if (expt.isApplyGrid)
                        {
                            app_Grid = "1";
                        }
                        else { app_Grid = "0"; }
                        if (expt.isApplyGrid)
                        {
                            writTxt += " ";
                            writTxt = writTxt + app_Grid + " ";
                            writTxt = writTxt + expt.GridHeight.ToString() + " ";
                            writTxt = writTxt + expt.GridWidth.ToString() + " ";
                            writTxt = writTxt + expt.GridControlSequence1 + " ";
                            writTxt = writTxt + expt.GridControlSequence2 + " ";
                            writTxt += expt.GridBorderPattern;
                        }


                        stream.WriteLine(writTxt);
                        //Write out the next few lines  12
                        //We will write out the Number of rows and column. In addition
                        // we write the start row and start column.


                        for (int seq = 0; seq < expt.ListSequences.Count; seq++)
                        {
                            writTxt = "";
                            Sequence seq1 = (Sequence)expt.ListSequences[seq];
                            writTxt = writTxt + seq1.Name.Replace(" ", "_") + " ";
                            writTxt = writTxt + seq1.Text + " ";
                            writTxt = writTxt + seq1.StartRow.ToString() + " ";
                            writTxt = writTxt + seq1.StartColumn.ToString() + " ";
                            writTxt = writTxt + seq1.NumRows.ToString() + " ";
                            writTxt = writTxt + seq1.NumColumns.ToString() + " ";
                            writTxt += seq1.NumShift.ToString();
                            stream.WriteLine(writTxt);

                        }

                        for (int perm = 0; perm < expt.ListPermutations.Count; perm++)
                        {
                            writTxt = "";
                            Permuation seq1 = (Permuation)expt.ListPermutations[perm];
                            writTxt = writTxt + seq1.Name.Replace(" ", "_") + " ";
                            writTxt = writTxt + seq1.Sequence + " ";
                            writTxt = writTxt + seq1.StartRow.ToString() + " ";
                            writTxt = writTxt + seq1.StartColumn.ToString() + " ";
                            writTxt = writTxt + seq1.isPartialPermutation.ToString() + " ";

                            for (int chk = 0; chk < seq1.Permutable.Count; chk++)
                            {
                                bool addCheck = (bool)seq1.Permutable[chk];
                                if (addCheck) { writTxt += "1 "; }
                                else { writTxt += "0 "; }
                            }

                            // For full permutation and partial permutation.
                            if (seq1.isPartialPermutation)
                            {
                                for (int partPerm = 0; partPerm < seq1.listPermutatedAminoAcids.Count; partPerm++)
                                {
                                    writTxt = writTxt + seq1.listPermutatedAminoAcids[partPerm].ToString() + " ";

                                }

                            }

                            stream.WriteLine(writTxt);

                        }

                        for (int impSeq1 = 0; impSeq1 < expt.ListImportSequences.Count; impSeq1++)
                        {
                            writTxt = "";
                            ImportSequence seq1 = (ImportSequence)expt.ListImportSequences[impSeq1];
                            writTxt = writTxt + seq1.Name.Replace(" ", "_") + " ";
                            writTxt = writTxt + seq1.Sequence + " ";
                            writTxt = writTxt + seq1.StartRow.ToString() + " ";
                            writTxt = writTxt + seq1.StartColumn.ToString() + " ";
                            writTxt = writTxt + seq1.Width.ToString() + " ";
                            writTxt = writTxt + seq1.StartSpot.Row.ToString() + " ";
                            writTxt = writTxt + seq1.StartSpot.Column.ToString() + " ";
                            writTxt = writTxt + seq1.EndSpot.Row.ToString() + " ";
                            writTxt += seq1.EndSpot.Column.ToString();
                            stream.WriteLine(writTxt);
                        }


                        for (int stoc = 0; stoc < expt.ListStochastics.Count; stoc++)
                        {
                            writTxt = "";
                            StochasticSequence sto = (StochasticSequence)expt.ListStochastics[stoc];
                            writTxt = writTxt + sto.Name.Replace(" ", "_") + " ";
                            writTxt = writTxt + sto.Sequence + " ";
                            writTxt = writTxt + sto.StartRow.ToString() + " ";
                            writTxt = writTxt + sto.StartColumn.ToString() + " ";
                            writTxt = writTxt + sto.Width.ToString() + " ";
                            writTxt = writTxt + sto.StartSpot.Row.ToString() + " ";
                            writTxt = writTxt + sto.StartSpot.Column.ToString() + " ";
                            writTxt = writTxt + sto.EndSpot.Row.ToString() + " ";
                            writTxt += sto.EndSpot.Column.ToString();
                            stream.WriteLine(writTxt);
                        }


                    }

                    for (int slide = 0; slide < ListObjects.ListSlides.Count; slide++)
                    {
                        Slide slid = (Slide)ListObjects.ListSlides[slide];
                        writTxt = "";
                        writTxt = writTxt + slid.Name.Replace(" ", "_") + " ";
                        writTxt = writTxt + slid.StartRow.ToString() + " ";
                        writTxt = writTxt + slid.StartColumn.ToString() + " ";
                        writTxt = writTxt + slid.Width.ToString() + " ";
                        writTxt = writTxt + slid.Height.ToString() + " ";
                        writTxt = writTxt + slid.ControlSequence1 + " ";
                        writTxt = writTxt + slid.ControlSequence2 + " ";
                        writTxt += slid.BorderPattern;
                        stream.WriteLine(writTxt);
                    }
                    //This will close the file.
                    stream.Close();
                    // Here, as in the known-path branch above, the flag is set only after the file
                    // is closed.
                    isSaved = true;

                    // This takes the file name without its folder, then removes everything
                    // from the last dot onward. For example, "C:\\Data\\my slide.txt" becomes "my
                    // slide". If the name has no dot, LastIndexOf returns -1 and Remove throws.
                    String stri2 = Path.GetFileName(fil);
                    this.Text = stri2.Remove(stri2.LastIndexOf("."));

                    // Need to change the title of Tab Page.
                    this.setTabPageText(this.tabPag, this.Text);


                    // Storing the chosen path makes the next Save take the first branch and write
                    // to this file without asking.
                    file = fil;
                }
            }
        }

        // Will save the file even if there is no file name.
        public void SaveFile()
        {
            // Only the path choice is handled here; saveToFile does the writing. With a known path
            // it writes straight there, otherwise it asks for a path first.
            if (file != "")
            {
                this.saveToFile(file);
            }
            else
            {
                // If the dialog is cancelled, nothing is written and file, Text and ProjectName
                // keep their values.
                SaveFileDialog sav = new SaveFileDialog();
                sav.Filter = Parameters.VALNONO_FILES;
                if (sav.ShowDialog() == DialogResult.OK)
                {
                    String fil = sav.FileName;
                    this.saveToFile(fil);
                    String stri2 = Path.GetFileName(fil);
                    // Text and ProjectName get the same extension-free name. For
                    // "D:\\x\\run.one.txt" both become "run.one", because only the last dot is
                    // cut.
                    this.Text = stri2.Remove(stri2.LastIndexOf("."));

                    // Need to change the title of Tab Page.
                    this.setTabPageText(this.tabPag, this.Text);


                    // Once this path is kept, later calls take the first branch and skip the
                    // dialog.
                    file = fil;
                    String tempProj = Path.GetFileName(fil);
                    this.ProjectName = tempProj.Remove(tempProj.LastIndexOf("."));
                }
            }

        }

        // Will save the file even if there is no filename, however it will ask for
        // a file name.
        public void SaveFileAs()
        {
            // The dialog is always shown, even when a path is known, so the project can be written
            // under a new name. On OK the new path replaces file, and later saves go to it.
            SaveFileDialog sav = new SaveFileDialog();
            // When no path is set yet, the name is the empty string. The dialog then opens with
            // no name filled in. For "C:\\a\\b.txt", the name
            // offered is "b.txt".
            sav.FileName = Path.GetFileName(file);
            sav.Filter = Parameters.VALNONO_FILES;
            if (sav.ShowDialog() == DialogResult.OK)
            {
                String fil = sav.FileName;
                // Writing happens before file, Text and ProjectName are updated, so if saveToFile
                // throws, those keep their old values.
                this.saveToFile(fil);
                String stri2 = Path.GetFileName(fil);
                this.Text = stri2.Remove(stri2.LastIndexOf("."));
                // Need to change the title of Tab Page.
                this.setTabPageText(this.tabPag, this.Text);

                
                file = fil;
                String tempProj = Path.GetFileName(fil);
                // ProjectName is derived from the new path the same way as Text, so the two stay
                // equal after a Save As.
                this.ProjectName = tempProj.Remove(tempProj.LastIndexOf("."));
            }

        }
    }
}
