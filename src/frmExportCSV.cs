/*
 * A Windows Forms dialog that writes a rectangular block of a string grid to a delimited text
 * file. The caller fills dataTable, the row and column bounds, cBuffer and ProjectName before
 * showing it. On load it fills in the current directory and a base file name. OK checks the name,
 * separator and folder, asks before replacing an existing file, then writes either one line per
 * grid row or a header plus one numbered line per non-blank cell. The progress bar advances once
 * per grid row, and the form closes only after a write completes.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace ValnoNo
{
	public class frmExportCSV : Form
	{
		/// <summary>
		/// Indexed [row, column]; every export reads cells from startRow..maxRow and
		/// startCol..maxCol, both ends inclusive.
		/// </summary>
		public string [,] dataTable;
		public int startCol;
		public int startRow;
		public int maxCol;
		public int maxRow;
		/// <summary>
		/// Optional source path set by the caller; Load reduces it to a bare name for the file name
		/// box.
		/// </summary>
		public string filename;
		public ArrayList ListFrames;
		/// <summary>
		/// Read with the same (row, column) pair as dataTable in the sequential layout.
		/// </summary>
		public CellBuffer cBuffer;
		/// <summary>
		/// Prefixed to mother and daughter names in the sequential layout.
		/// </summary>
		public string ProjectName;
		public bool isBarcodeSlide;
		
		private System.ComponentModel.IContainer components;
		private StatusStrip statusBar;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private ComboBox cboFileFormat;
		private ComboBox cboSeperator;
		private TextBox txtFolder;
		private TextBox txtFileName;
		private Button butBrowse;
		private Button butOK;
		private Button butCancel;
		private ToolStripStatusLabel statusLabel;
		private ToolStripProgressBar statusProgressBar;
		private Label label5;
		private ComboBox cboDataArrangement;
		private CheckBox chkIncludeBorder;
		private Label label6;
		
		public frmExportCSV()
		{
			InitializeComponent();
			filename = "";
			isBarcodeSlide = false;
		}
		
		/// <summary>
		/// Defaults to the sequential layout (index 1), the comma separator and the current working
		/// directory.
		/// </summary>
		void frmExportCSV_Load(object sender, EventArgs e)
		{
			statusLabel.Text = "";
			statusProgressBar.Visible = false;
			cboDataArrangement.SelectedIndex = 1;
			cboFileFormat.SelectedIndex = 0;
			cboSeperator.SelectedIndex = 0;
			txtFolder.Text = Directory.GetCurrentDirectory();
			if(filename == "")
			{
				filename = "untitled";
			}
			else
			{
				// Example: "C:\data\chip.v.txt" becomes "chip.v.txt", then "chip.v" below, because
				// only the text after the last dot is removed.
				filename = Path.GetFileName(filename);
				if(filename.Contains("."))
				{
					filename = filename.Substring(0,filename.LastIndexOf("."));
				}
			}
			
			txtFileName.Text = filename;
			
			//Remove control line export in peptide chip binding data mode
			this.Controls.Remove(chkIncludeBorder);
			this.Controls.Remove(label6);
		}
		
		void butBrowse_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog fDlg = new FolderBrowserDialog();
			if(fDlg.ShowDialog() == DialogResult.OK)
			{
				txtFolder.Text = fDlg.SelectedPath;
			}
		}
		
		void butOK_Click(object sender, EventArgs e)
		{
			statusLabel.Text = "Exporting";
			string FName = txtFileName.Text.Trim();
			if(FName == "")
			{
				MessageBox.Show("Please input file name!");
				return;
			}
			else
			{
				string FType;
				// Any name with a dot must end in exactly "csv", compared case-sensitively, so
				// "data.CSV" and "a.b" are rejected and "report" becomes "report.csv".
				if(FName.Contains("."))
				{
					FType = FName.Substring(FName.LastIndexOf(".")+1);
					if(FType.CompareTo("csv") != 0)
					{
						MessageBox.Show("Please use the extension CSV for file!");
						return;
					}
				}
				else
				{
					FName = FName + ".csv";
				}
			}
			
			//***Set seperator character
			string SplitChar = ",";
			if(cboSeperator.Text.Trim() == "")
			{
				MessageBox.Show("Please choose or input new seperator character!");
				return;
			}
			else
			{
				// A typed separator has no list index and is used as typed, e.g. "|". The three
				// list entries are swapped for their actual characters, since their display text
				// such as "Comma (,)" is not a separator.
				SplitChar = cboSeperator.Text.Trim();
				if(cboSeperator.SelectedIndex == 0)
				{
					SplitChar = ",";
				}
				if(cboSeperator.SelectedIndex == 1)
				{
					SplitChar = "\t";
				}
				if(cboSeperator.SelectedIndex == 2)
				{
					SplitChar = ";";
				}
			}
			
			//****Get file path and file name
			string folderName = txtFolder.Text.Trim();
			if(folderName == "")
			{
				MessageBox.Show("Please choose folder to save file!");
				return;
			}
			// The folder and name are joined with a backslash, so a folder already ending in one
			// yields a doubled separator.
			string filePath = folderName + "\\" + FName;
			
			//***check file existing
			if(File.Exists(filePath))
			{
				DialogResult result;
				result = MessageBox.Show("Do you want to replace the existing file?","Warning",MessageBoxButtons.YesNo);
				if(result == DialogResult.Yes)
				{
					try
					{	
						// FileMode.Create truncates the confirmed file before writing.
						Stream file = new FileStream(filePath,FileMode.Create,FileAccess.Write,FileShare.ReadWrite); 
		                StreamWriter sw = new StreamWriter(file);
		                statusProgressBar.Visible = true;
		                statusProgressBar.Minimum = 0;
						// Steps total maxRow - startRow + 1, which stays within this maximum
						// whenever startRow is at least 0.
						statusProgressBar.Maximum = maxRow + 1;
						statusProgressBar.Value = 0;
						statusProgressBar.Step = 1;
		                
						string str = "";
						// Spreadsheet layout: fields are joined with the separator, with none
						// after the last column. The 15-zero marker and a single space become
						// empty fields and are counted in k.
						if(cboDataArrangement.SelectedIndex == 0)
						{
							int k = 0;
							for(int i=startRow;i<=maxRow;i++)
							{
								string str1 = "";
								k = 0;
								str = "";
								int j;
								for(j=startCol;j<=maxCol-1;j++)
								{
									str1 = dataTable[i,j];
									//***To number** from ValnoNo 1.2.5
									if(str1 == "000000000000000")
									{
										str1 = "";
										k++;
									}
									if(str1 == " ")
									{
										str1 = "";
										k++;
									}
									
									str = str + str1;
									str = str + SplitChar;
								}
								// Writes the last column without a trailing separator; this holds
								// whenever startCol does not exceed maxCol.
								if(j == maxCol)
								{
									str1 = dataTable[i,j];
									//***To number** from ValnoNo 1.2.5
									if(str1 == "000000000000000")
									{
										str1 = "";
										k++;
									}
									if(str1 == " ")
									{
										str1 = "";
										k++;
									}
									str = str + str1;
								}
								// A row whose blanks number maxCol+1 is written as an empty line.
								// Example: startCol 0, maxCol 3 and four blank cells give an empty
								// line instead of ",,,". With startCol above 0 the count can never
								// reach this, so blank rows keep their separators.
								if(k != maxCol+1)
								{
									sw.WriteLine(str);
								}
								else
								{
									sw.WriteLine();
								}
								statusProgressBar.PerformStep();
							}
						}
						else
						{
							// Sequential layout: NrIndex runs on across rows, so numbers start at
							// 1 and stay continuous for the whole file.
							int NrIndex = 0;
							str = "Nr.";
							str = str + SplitChar;
							str = str + "Peptide sequence";
							str = str + SplitChar;
							str = str + "Mother name";
							str = str + SplitChar;
							str = str + "Barcode";
							str = str + SplitChar;
							str = str + "Daughter name";
							
							sw.WriteLine(str);
							
							str = "";
							for(int i=startRow;i<=maxRow;i++)
							{
								for(int j=startCol;j<=maxCol;j++)
								{
									string cseq = "";
									str = "";
									
									cseq = dataTable[i,j];
									
									// Fetched for every cell, including skipped ones.
									BufferGeneralGrid bgg = cBuffer.getCell(i,j);
									// Only a single-space cell is skipped; an empty string still
									// gets a numbered line.
									if(cseq != " ")
									{
										string motherData = "";
										string daughterData = "";
										string barcodeData = "";
										// Without a barcode, the mother, barcode and daughter
										// columns stay empty, but the line keeps all five fields.
										if(bgg.Barcode != "")
										{
											motherData = ProjectName + bgg.MotherName;
											daughterData = ProjectName + bgg.DaughterName;
											barcodeData = bgg.Barcode;
										}
										NrIndex++;
										str = str + NrIndex.ToString();
										str = str + SplitChar;
										str = str + cseq;
										str = str + SplitChar;
										str = str + motherData;
										str = str + SplitChar;
										str = str + barcodeData;
										str = str + SplitChar;
										str = str + daughterData;
									
										sw.WriteLine(str);
									}
								}
								statusProgressBar.PerformStep();
							}
						}
			             
		                // Closing the writer flushes it and closes the FileStream. Exceptions
		                // other than IOException are not caught here.
		                sw.Close();
					}
					catch(IOException)
					{
						MessageBox.Show("Cannot write file because it is used by another process!","Warning");
						return;
					}
				}
				else
				{
					// Declining the replacement leaves the dialog open, so another name or folder
					// can be chosen.
					return;
				}
			}
			else
			{
				// Same export as the replace branch; here the progress bar is set up before the
				// file is opened.
				statusProgressBar.Visible = true;
                statusProgressBar.Minimum = 0;
				statusProgressBar.Maximum = maxRow + 1;
				statusProgressBar.Value = 0;
				statusProgressBar.Step = 1;
				
				try
				{
					Stream file = new FileStream(filePath,FileMode.Create,FileAccess.Write,FileShare.ReadWrite); 
	                StreamWriter sw = new StreamWriter(file);
	                
	                string str = "";
					if(cboDataArrangement.SelectedIndex == 0)
					{
						int k = 0;
						for(int i=startRow;i<=maxRow;i++)
						{
							string str1 = "";
							k = 0;
							str = "";
							int j;
							for(j=startCol;j<=maxCol-1;j++)
							{
								str1 = dataTable[i,j];
								//***To number** from ValnoNo 1.2.5
								if(str1 == "000000000000000")
								{
									str1 = "";
									k++;
								}
								if(str1 == " ")
								{
									str1 = "";
									k++;
								}
								
								str = str + str1;
								str = str + SplitChar;
							}
							if(j == maxCol)
							{
								str1 = dataTable[i,j];
								//***To number** from ValnoNo 1.2.5
								if(str1 == "000000000000000")
								{
									str1 = "";
									k++;
								}
								if(str1 == " ")
								{
									str1 = "";
									k++;
								}
								str = str + str1;
							}
							if(k != maxCol+1)
							{
								sw.WriteLine(str);
							}
							else
							{
								sw.WriteLine();
							}
							statusProgressBar.PerformStep();
						}
					}
					else
					{
						//****Add colume head at first line
						str = "Nr.";
						str = str + SplitChar;
						str = str + "Peptide sequence";
						str = str + SplitChar;
						str = str + "Mother name";
						str = str + SplitChar;
						str = str + "Barcode";
						str = str + SplitChar;
						str = str + "Daughter name";
						
						sw.WriteLine(str);
						
						str = "";
						// Numbering restarts at 0 for each export, so the first data line is 1.
						int NrIndex = 0;
						for(int i=startRow;i<=maxRow;i++)
						{
							for(int j=startCol;j<=maxCol;j++)
							{
								string cseq = "";
								str = "";
								
								cseq = dataTable[i,j];
								
								BufferGeneralGrid bgg = cBuffer.getCell(i,j);
								if(cseq != " ")
								{
									string motherData = "";
									string daughterData = "";
									string barcodeData = "";
									if(bgg.Barcode != "")
									{
										motherData = ProjectName + bgg.MotherName;
										daughterData = ProjectName + bgg.DaughterName;
										barcodeData = bgg.Barcode;
									}
									NrIndex++;
									str = str + NrIndex.ToString();
									str = str + SplitChar;
									str = str + cseq;
									str = str + SplitChar;
									str = str + motherData;
									str = str + SplitChar;
									str = str + barcodeData;
									str = str + SplitChar;
									str = str + daughterData;
								
									sw.WriteLine(str);
								}
							}
							statusProgressBar.PerformStep();
						}
					}
		             
	                sw.Close();
				}
				catch(IOException)
				{
					MessageBox.Show("Cannot write file because it is used by another process!","Warning");
					return;
				}
			}
			
			// Reached only after a completed write; every validation failure or write failure
			// returns earlier and keeps the form open.
			Close();
		}
		
		void butCancel_Click(object sender, EventArgs e)
		{
			Close();
		}
		
		/// <summary>
		/// Enter in the file name box runs the same validation and export as the OK button.
		/// </summary>
		void txtFileName_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return)
			{
				butOK_Click(this,e);
			}
		}
		
		/// <summary>
		/// Disposes designer components along with the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Designer layout. chkIncludeBorder and label6 are added here but removed again in Load.
		/// cboSeperator has no DropDownList style, which lets the user type a custom separator.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportCSV));
			this.statusBar = new StatusStrip();
			this.statusLabel = new ToolStripStatusLabel();
			this.statusProgressBar = new ToolStripProgressBar();
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.cboFileFormat = new ComboBox();
			this.cboSeperator = new ComboBox();
			this.txtFolder = new TextBox();
			this.txtFileName = new TextBox();
			this.butBrowse = new Button();
			this.butOK = new Button();
			this.butCancel = new Button();
			this.label5 = new Label();
			this.cboDataArrangement = new ComboBox();
			this.chkIncludeBorder = new CheckBox();
			this.label6 = new Label();
			this.statusBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusBar
			// 
			this.statusBar.Items.AddRange(new ToolStripItem[] {
				this.statusLabel,
				this.statusProgressBar});
			this.statusBar.Location = new Point(0, 198);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new Size(449, 22);
			this.statusBar.TabIndex = 0;
			this.statusBar.Text = "statusStrip1";
			// 
			// statusLabel
			// 
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new Size(109, 17);
			this.statusLabel.Text = "toolStripStatusLabel1";
			// 
			// statusProgressBar
			// 
			this.statusProgressBar.Name = "statusProgressBar";
			this.statusProgressBar.Size = new Size(100, 16);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(20, 20);
			this.label1.Name = "label1";
			this.label1.Size = new Size(55, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "File format";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new Point(20, 73);
			this.label2.Name = "label2";
			this.label2.Size = new Size(101, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Seperator character";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new Point(20, 101);
			this.label3.Name = "label3";
			this.label3.Size = new Size(36, 13);
			this.label3.TabIndex = 1;
			this.label3.Text = "Folder";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new Point(20, 128);
			this.label4.Name = "label4";
			this.label4.Size = new Size(52, 13);
			this.label4.TabIndex = 1;
			this.label4.Text = "File name";
			// 
			// cboFileFormat
			// 
			this.cboFileFormat.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboFileFormat.FormattingEnabled = true;
			this.cboFileFormat.Items.AddRange(new object[] {
				"CSV file (CSV)"});
			this.cboFileFormat.Location = new Point(167, 17);
			this.cboFileFormat.Name = "cboFileFormat";
			this.cboFileFormat.Size = new Size(260, 21);
			this.cboFileFormat.TabIndex = 0;
			// 
			// cboSeperator
			// 
			this.cboSeperator.FormattingEnabled = true;
			this.cboSeperator.Items.AddRange(new object[] {
				"Comma (,)",
				"Tab",
				"Semi-colon (;)"});
			this.cboSeperator.Location = new Point(167, 70);
			this.cboSeperator.Name = "cboSeperator";
			this.cboSeperator.Size = new Size(260, 21);
			this.cboSeperator.TabIndex = 2;
			// 
			// txtFolder
			// 
			this.txtFolder.Location = new Point(167, 98);
			this.txtFolder.Name = "txtFolder";
			this.txtFolder.Size = new Size(229, 20);
			this.txtFolder.TabIndex = 3;
			// 
			// txtFileName
			// 
			this.txtFileName.Location = new Point(167, 125);
			this.txtFileName.Name = "txtFileName";
			this.txtFileName.Size = new Size(260, 20);
			this.txtFileName.TabIndex = 4;
			this.txtFileName.KeyDown += new KeyEventHandler(this.txtFileName_KeyDown);
			// 
			// butBrowse
			// 
			this.butBrowse.Location = new Point(402, 96);
			this.butBrowse.Name = "butBrowse";
			this.butBrowse.Size = new Size(25, 23);
			this.butBrowse.TabIndex = 4;
			this.butBrowse.Text = "...";
			this.butBrowse.UseVisualStyleBackColor = true;
			this.butBrowse.Click += new EventHandler(this.butBrowse_Click);
			// 
			// butOK
			// 
			this.butOK.Location = new Point(270, 169);
			this.butOK.Name = "butOK";
			this.butOK.Size = new Size(75, 23);
			this.butOK.TabIndex = 6;
			this.butOK.Text = "OK";
			this.butOK.UseVisualStyleBackColor = true;
			this.butOK.Click += new EventHandler(this.butOK_Click);
			// 
			// butCancel
			// 
			this.butCancel.Location = new Point(351, 169);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new Size(75, 23);
			this.butCancel.TabIndex = 7;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseVisualStyleBackColor = true;
			this.butCancel.Click += new EventHandler(this.butCancel_Click);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new Point(20, 47);
			this.label5.Name = "label5";
			this.label5.Size = new Size(92, 13);
			this.label5.TabIndex = 1;
			this.label5.Text = "Data arrangement";
			// 
			// cboDataArrangement
			// 
			this.cboDataArrangement.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboDataArrangement.FormattingEnabled = true;
			this.cboDataArrangement.Items.AddRange(new object[] {
				"Spreadsheet",
				"Sequential"});
			this.cboDataArrangement.Location = new Point(167, 44);
			this.cboDataArrangement.Name = "cboDataArrangement";
			this.cboDataArrangement.Size = new Size(260, 21);
			this.cboDataArrangement.TabIndex = 1;
			// 
			// chkIncludeBorder
			// 
			this.chkIncludeBorder.AutoSize = true;
			this.chkIncludeBorder.Location = new Point(167, 151);
			this.chkIncludeBorder.Name = "chkIncludeBorder";
			this.chkIncludeBorder.Size = new Size(15, 14);
			this.chkIncludeBorder.TabIndex = 5;
			this.chkIncludeBorder.UseVisualStyleBackColor = true;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new Point(20, 152);
			this.label6.Name = "label6";
			this.label6.Size = new Size(127, 13);
			this.label6.TabIndex = 1;
			this.label6.Text = "Include control sequence";
			// 
			// frmExportCSV
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(449, 220);
			this.Controls.Add(this.chkIncludeBorder);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.butBrowse);
			this.Controls.Add(this.txtFileName);
			this.Controls.Add(this.txtFolder);
			this.Controls.Add(this.cboDataArrangement);
			this.Controls.Add(this.cboSeperator);
			this.Controls.Add(this.cboFileFormat);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.statusBar);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmExportCSV";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Exporting";
			this.Load += new EventHandler(this.frmExportCSV_Load);
			this.statusBar.ResumeLayout(false);
			this.statusBar.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
