/*
 * Shows one frame's properties in a dialog, lets the user rename it, and commits the change
 * through Apply or OK. On load, the form reads CurrentFrame, picks a layout based on which of the
 * frame's lists has entries, hides the unused count row and moves the rows below it up. Apply and
 * OK trim the typed name, refuse it if another frame in ListFrames already has it, then store the
 * peptide length and pass the frame to frmParent.updateStatus with FrameIndex. The edit handlers
 * and the buttons share applyFlag and the Apply button's enabled state. CurrentFrame, ListFrames,
 * frmParent, Title and LabelText must be set before the form is shown, because Load and the
 * buttons read them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.IO;


namespace ValnoNo
{
	public partial class frmEditFrame : System.Windows.Forms.Form
	{
		/// <summary>
		/// The frame being edited. The constructor gives it a default PFrame. Load and the buttons
		/// then read and change this object in place, so the caller's reference sees the renamed
		/// frame.
		/// </summary>
		public ValnoNo.PFrame CurrentFrame ;
		/// <summary>
		/// Passed unchanged to frmParent.updateStatus so the parent knows which of its frames was
		/// updated.
		/// </summary>
		public int FrameIndex ;
		/// <summary>
		/// Every entry is cast to PFrame in isSameName, so the list must hold only PFrame objects,
		/// including the frame being edited.
		/// </summary>
		public ArrayList ListFrames;
		public ValnoNo.MainForm frmParent ;
		/// <summary>
		/// True only after a successful Apply with no edit since. Every edit handler sets it back
		/// to false, and OK skips its own update while it is true.
		/// </summary>
		private bool applyFlag;

        public string ConfigurationFile;
		public utilities util;
        public string Title;
        public string LabelText;
        private Panel panel1;
        private Button butCancel;
        private Button butOK;
        private TextBox txtFrameName;
        private Label label7;
        private TextBox numHeight;
        private TextBox numWidth;
        private Label label4;
        private TextBox numPermutations;
        private Label label3;
        private TextBox numSequences;
        private Label label2;
        private Label label1;
        private Button butApply;
        private GroupBox groupBox1;
        private TextBox txtFrameColumn;
        private TextBox txtFrameRow;
        private Label label10;
        private Label label9;
		private TextBox numPeptideLength;
		private Label label11;

		/// <summary>
		/// InitializeComponent must run first because it creates butApply and the other controls
		/// that later handlers use.
		/// </summary>
		public frmEditFrame()
		{
			InitializeComponent();
			this.util = new utilities();
			CurrentFrame = new PFrame();
			applyFlag = false;
		}
		/// <summary>
		/// Filters keys for a sequence box. A letter passes only if util.isAminoAcid accepts it.
		/// Backspace, space, '0' and Ctrl chords also pass, and any other key is swallowed. Only a
		/// lowercase amino-acid letter is turned to uppercase and marks the form dirty; an
		/// uppercase one passes without touching Apply.
		/// </summary>
		private void txtControlSequence1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (Char.IsLetter(e.KeyChar) && util.isAminoAcid(e.KeyChar)) 
			{
				if (Char.IsLower(e.KeyChar))
				{
					e.KeyChar = Char.ToUpper(e.KeyChar);
					this.butApply.Enabled = true;
					this.applyFlag = false;
					
				}	
			}
			else 
			{
				// Char code 8 is backspace.
				if (e.KeyChar == 8) 
				{
					this.butApply.Enabled = true;
					this.applyFlag = false;
				}
				else 
				{
					if ((e.KeyChar == ' ') || (e.KeyChar == '0'))
					{
						this.butApply.Enabled = true;
						this.applyFlag = false;
					}
					else
					{
						// Lets Ctrl chords through, so copy and paste work in the box.
						if ((Control.ModifierKeys & Keys.Control) != 0) 	
						{
							this.butApply.Enabled = true;
							this.applyFlag = false;
						}
						else 
						{
							e.Handled = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Applies the same key filter and dirty marking as txtControlSequence1_KeyPress, for the
		/// second sequence box.
		/// </summary>
		private void txtControlSequence2_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (Char.IsLetter(e.KeyChar) && util.isAminoAcid(e.KeyChar)) 
			{
				if (Char.IsLower(e.KeyChar))
				{
					e.KeyChar = Char.ToUpper(e.KeyChar);
					this.butApply.Enabled = true;
					this.applyFlag = false;
					
				}	
			}
			else 
			{
				if (e.KeyChar == 8) 
				{
					this.butApply.Enabled = true;
					this.applyFlag = false;
				}
				else 
				{
					if ((e.KeyChar == ' ') || (e.KeyChar == '0'))
					{
						this.butApply.Enabled = true;
						this.applyFlag = false;
					}
					else
					{
						if ((Control.ModifierKeys & Keys.Control) != 0) 	
						{
							this.butApply.Enabled = true;
							this.applyFlag = false;
						}
						else 
						{
							e.Handled = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Apply starts disabled, so it becomes active only after an edit handler marks the form
		/// dirty.
		/// </summary>
		private void frmEditFrame_Load(object sender, System.EventArgs e)
		{
            this.Text = this.Title;
            label1.Text = this.LabelText;
			butApply.Enabled = false;

			txtFrameName.Text = CurrentFrame.Name;

			// Imported sequences take priority over the other lists: the permutations row is
			// removed and every row below it moves up 24 pixels, into the slot of the row above.
			// The panel shrinks from 225 to 198 pixels, and the buttons move from y 231 to 204.
			if (CurrentFrame.ListImportSequences.Count > 0) 
			{
                numSequences.Text = CurrentFrame.ListImportSequences.Count.ToString();
                numPermutations.Text = "0";
				
				this.panel1.Controls.Remove(this.label2);
				this.panel1.Controls.Remove(this.numPermutations);
			
				this.label3.Location = new System.Drawing.Point(34, 67);
				
				this.numWidth.Location = new System.Drawing.Point(180, 64);
			
				this.label4.Location = new System.Drawing.Point(34, 91);
				
                this.numHeight.Location = new System.Drawing.Point(180, 88);

				this.label11.Location = new System.Drawing.Point(34, 115);
				this.numPeptideLength.Location = new System.Drawing.Point(180, 112);

                //
                // groupBox1
                //
                this.groupBox1.Location = new System.Drawing.Point(28, 133);

                // 
                // panel1
                // 
                this.panel1.Size = new System.Drawing.Size(549, 198);

				//
				// butOK
				//
				this.butOK.Location = new System.Drawing.Point(288, 204);
				
				//
				// butCancel
				//
				this.butCancel.Location = new System.Drawing.Point(370, 204);
				
				//
				// butApply
				//
				this.butApply.Location = new System.Drawing.Point(451, 204);

				this.Size = new System.Drawing.Size(554, 265);	
			}
			else 
			{
                // Stochastics, if there are no imported sequences, get the same compact layout,
                // with their count in the top row.
                if (CurrentFrame.ListStochastics.Count > 0)
                {
                    numSequences.Text = CurrentFrame.ListStochastics.Count.ToString();
                    numPermutations.Text="0";
                    
                    this.panel1.Controls.Remove(this.label2);
                    this.panel1.Controls.Remove(this.numPermutations);
                
                    this.label3.Location = new System.Drawing.Point(34, 67);
                    
                    this.numWidth.Location = new System.Drawing.Point(180, 64);
                
                    this.label4.Location = new System.Drawing.Point(34, 91);
                    
                    this.numHeight.Location = new System.Drawing.Point(180, 88);

                    this.label11.Location = new System.Drawing.Point(34, 115);
                    this.numPeptideLength.Location = new System.Drawing.Point(180, 112);

                    //
                    // groupBox1
                    //
                    this.groupBox1.Location = new System.Drawing.Point(28, 133);

                    // 
                    // panel1
                    // 
                    this.panel1.Size = new System.Drawing.Size(549, 198);

                    //
                    // butOK
                    //
                    this.butOK.Location = new System.Drawing.Point(288, 204);
                    
                    //
                    // butCancel
                    //
                    this.butCancel.Location = new System.Drawing.Point(370, 204);
                    
                    //
                    // butApply
                    //
                    this.butApply.Location = new System.Drawing.Point(451, 204);

                    this.Size = new System.Drawing.Size(554, 265);
                }
                else 
                {
                    // Only here does the permutations field show a real count; the two earlier
                    // branches write "0" into a row they then remove.
                    numSequences.Text = CurrentFrame.ListSequences.Count.ToString();
                    numPermutations.Text = CurrentFrame.ListPermutations.Count.ToString();
                    // These two checks are not exclusive: when both lists have entries, both
                    // layout changes run one after the other.
                    if (CurrentFrame.ListSequences.Count > 0)
                    {
                        this.panel1.Controls.Remove(this.label2);
                        this.panel1.Controls.Remove(this.numPermutations);

                        this.label3.Location = new System.Drawing.Point(34, 67);

                        this.numWidth.Location = new System.Drawing.Point(180, 64);

                        this.label4.Location = new System.Drawing.Point(34, 91);

                        this.numHeight.Location = new System.Drawing.Point(180, 88);

                        this.label11.Location = new System.Drawing.Point(34, 115);
                        this.numPeptideLength.Location = new System.Drawing.Point(180, 112);

                        //
                        // groupBox1
                        //
                        this.groupBox1.Location = new System.Drawing.Point(28, 133);

                        // 
                        // panel1
                        // 
                        this.panel1.Size = new System.Drawing.Size(549, 198);

                        //
                        // butOK
                        //
                        this.butOK.Location = new System.Drawing.Point(288, 204);

                        //
                        // butCancel
                        //
                        this.butCancel.Location = new System.Drawing.Point(370, 204);

                        //
                        // butApply
                        //
                        this.butApply.Location = new System.Drawing.Point(451, 204);

                        this.Size = new System.Drawing.Size(554, 265);	
                    }
                    // With permutations present, the spot-family row is removed instead, and the
                    // permutations row takes the top slot at y 40.
                    if (CurrentFrame.ListPermutations.Count > 0)
                    {
                        this.panel1.Controls.Remove(this.label1);
                        this.panel1.Controls.Remove(this.numSequences);

                        //
                        // label2
                        //
                        this.label2.Location = new System.Drawing.Point(34, 43);

                        //
                        // numPermutations
                        //
                        this.numPermutations.Location = new System.Drawing.Point(180, 40);

                        //
                        // label3
                        //
                        this.label3.Location = new System.Drawing.Point(34, 67);

                        //
                        // numWidth
                        //
                        this.numWidth.Location = new System.Drawing.Point(180, 64);

                        //
                        // label4
                        //
                        this.label4.Location = new System.Drawing.Point(34, 91);

                        //
                        // numHeight
                        //
                        this.numHeight.Location = new System.Drawing.Point(180, 88);

                        //
                        // label11
                        //
                        this.label11.Location = new System.Drawing.Point(34, 115);
                        this.numPeptideLength.Location = new System.Drawing.Point(180, 112);

                        //
                        // groupBox1
                        //
                        this.groupBox1.Location = new System.Drawing.Point(28, 133);

                        // 
                        // panel1
                        // 
                        this.panel1.Size = new System.Drawing.Size(549, 198);

                        //
                        // butOK
                        //
                        this.butOK.Location = new System.Drawing.Point(288, 204);

                        //
                        // butCancel
                        //
                        this.butCancel.Location = new System.Drawing.Point(370, 204);

                        //
                        // butApply
                        //
                        this.butApply.Location = new System.Drawing.Point(451, 204);

                        this.Size = new System.Drawing.Size(554, 265);
                    }
                }
			}

			numWidth.Text=CurrentFrame.Width.ToString();
			numHeight.Text=CurrentFrame.Height.ToString();
			// StartRow and StartColumn are shown one-based: a StartRow of 0 displays as "1".
			txtFrameRow.Text = (CurrentFrame.StartRow + 1).ToString();
			txtFrameColumn.Text = (CurrentFrame.StartColumn + 1).ToString();
			numPeptideLength.Text = CurrentFrame.PeptideLength.ToString();
		}

		/// <summary>
		/// Writes a fixed XML document to the ConfigurationFile path, creating or overwriting it.
		/// The root "configuration" holds a "listControlSequence" element with two
		/// "controlSequence" children and a "borderPattern" element with one "pattern" child. Each
		/// WriteEndElement closes the most recently opened element, so their order must match the
		/// start calls.
		/// </summary>
		private void CreateConfigurationFile()
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.IndentChars = ("    ");
			XmlWriter configFile = XmlWriter.Create(ConfigurationFile, settings);
			configFile.WriteStartElement("configuration");
			configFile.WriteStartElement("listControlSequence");
			configFile.WriteElementString("controlSequence", "0000GGGDYKDDDDK");
			configFile.WriteElementString("controlSequence", "00000YPYDVPDYAG");
			configFile.WriteEndElement();
			
			configFile.WriteStartElement("borderPattern");
			configFile.WriteElementString("pattern", "XY");
			configFile.WriteEndElement();
			
			configFile.WriteEndElement();
			
			configFile.Flush();
			// Close also ends the document and releases the file, so the path can be opened again
			// afterwards.
			configFile.Close();
		}
		private void butOK_Click(object sender, System.EventArgs e)
		{
			// When Apply has already committed and nothing has changed since, OK only closes the
			// form.
			if (this.applyFlag == false) 
			{
				// The name is trimmed before the uniqueness check, so "A " and "A" count as the
				// same name. A refused name gives the frame its old name back.
				string oldName = CurrentFrame.Name;
				CurrentFrame.Name = this.txtFrameName.Text.Trim();
				// Check if name is unique 
				if (this.isSameName(CurrentFrame))
				{
					CurrentFrame.Name = oldName;
					MessageBox.Show("Please enter a unique frame name!", "Warning");
					return;
				}
				// numPeptideLength is read-only, so this normally converts the value Load wrote.
				// Convert.ToInt32 throws if the text is not a whole number.
				CurrentFrame.PeptideLength = Convert.ToInt32(this.numPeptideLength.Text.Trim());
			
				frmParent.updateStatus(CurrentFrame, this.FrameIndex);
			}
			this.Close();
		}

		/// <summary>
		/// Closes without writing anything. Any earlier Apply has already changed CurrentFrame and
		/// called frmParent.updateStatus, and that is not undone.
		/// </summary>
		private void butCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}


		/// <summary>
		/// Performs the same name check and commit as OK, but keeps the dialog open and disables
		/// Apply until the next edit.
		/// </summary>
		private void butApply_Click(object sender, System.EventArgs e)
		{
			string oldName = CurrentFrame.Name;
			CurrentFrame.Name = this.txtFrameName.Text.Trim();
			// Check if name is unique 
			if (this.isSameName(CurrentFrame))
			{
				CurrentFrame.Name = oldName;
				MessageBox.Show("Please enter a unique frame name!", "Warning");
				return;
			}
			// The flag is set once the name is accepted, so OK will not push a second update for
			// this Apply, yet checks again after a refused one.
			this.applyFlag = true;
			CurrentFrame.PeptideLength = Convert.ToInt32(this.numPeptideLength.Text.Trim());
			
			frmParent.updateStatus(CurrentFrame, this.FrameIndex);
			butApply.Enabled = false;

		}

		/// <summary>
		/// Returns true if any other frame in ListFrames has exactly the same name. The frame being
		/// edited is skipped by matching Number. For example, with frames 1 "A" and 2 "B", renaming
		/// frame 2 to "A" returns true, but renaming frame 1 to "A" returns false. String.CompareTo
		/// is case-sensitive, so "a" and "A" count as different names.
		/// </summary>
		private bool isSameName(PFrame fr) 
		{
			bool flag = false;
			for (int i = 0; i < ListFrames.Count; i++)
			{
				if ((((PFrame)(ListFrames[i])).Number != fr.Number) && 
					(((PFrame)(ListFrames[i])).Name.CompareTo(fr.Name)==0)) 
				{
					flag = true;
					break;	
				}
			}
			return flag;
		}

		private void txtFrameName_TextChanged(object sender, System.EventArgs e)
		{
		}

		private void txtControlSequence1_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void txtControlSequence2_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Any character typed into the name box marks the form dirty, even if the text ends up the
		/// same.
		/// </summary>
		private void txtFrameName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			this.butApply.Enabled = true;
			this.applyFlag = false;
		}

		/// <summary>
		/// Changing this selection marks the form dirty, so a later OK commits the change again.
		/// </summary>
		private void cboControlSequence1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.butApply.Enabled = true;
			this.applyFlag = false;
		}

		private void cboControlSequence2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.butApply.Enabled = true;
			this.applyFlag = false;
		}

		private void cboBorderPattern_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.butApply.Enabled = true;
			this.applyFlag = false;
		}

		/// <summary>
		/// Allows only digits and backspace (code 8); everything else, including Ctrl chords such
		/// as Ctrl+V, is swallowed.
		/// </summary>
		private void numPeptideLength_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (Char.IsDigit(e.KeyChar)) 
			{
				return;
			}
			else 
			{
				if (e.KeyChar == 8) 
				{
					return;
				}
				else 
				{
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Checks the value when focus leaves the box. A number outside 5 to 25 inclusive, such as
		/// 30 or 4, is reset to 15 and a warning is shown. A value of 5 or 25 is kept.
		/// </summary>
		private void numPeptideLength_Leave(object sender, System.EventArgs e)
		{
			try 
            {
				int curPeptideLength = int.Parse(numPeptideLength.Text);
				if ((curPeptideLength < 5) || (curPeptideLength > 25)) 
				{
					numPeptideLength.Text = "15" ;
					MessageBox.Show("Currently supported peptide length is between 5 and 25!");
				}
			}
			catch (Exception) 
			{
			
			}
		}

        
	}
}
