/*
 * A WinForms user control collects the settings for importing a protein file: the file path, frame
 * name, column count, peptide length, replication mode and grid flag. Its properties read and
 * write the child controls directly rather than keeping copies. On Load it sets defaults and reads
 * the allowed peptide length range from an XML configuration file, writing a default file first if
 * none exists. The peptide length box's Leave handler then clamps typed values to that range.
 * ConfigurationFile must be set before the control loads, because Load reads or creates that path.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Xml;

namespace ValnoNo
{
	// ============================================================================
	//  Provides the protein importation user interface
	// ============================================================================
	public class ucImportProtein : System.Windows.Forms.UserControl

	{
	#region Constructor, Destructor
		public ucImportProtein()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
	#endregion

	#region 'Properties'

		public string ProteinFile
		{
			get { return txtProteinFile.Text; }
			set { txtProteinFile.Text = value; }
		}

		public string FrameName
		{
			get { return txtFrameName.Text.Trim(); }
			set { txtFrameName.Text = value; }
		}

		public int FrameWidth
		{
			get
			{
                // An empty box is written back as "0" so that int.Parse does not throw. The
                // KeyPress filter only lets digits and backspace be typed into this box.
                if (numWidth.Text == "") numWidth.Text = "0";
				return int.Parse(numWidth.Text.Trim());
			}
			set { numWidth.Text = value.ToString(); }
		}

		/// <summary>
		/// These three properties always return an empty string and discard any assigned value.
		/// </summary>
		public string ControlSequence1
		{
			get { return ("");}
			set { ;}
		}

		public string ControlSequence2
		{
			get { return ("");}	
			set { ;}
		}

		public string BorderPattern
		{
			get { return ("");}	
			set { ;}
		}

		public bool isApplyGrid
		{
			get { return (chkApplyGrid.Checked);}
		}

		public int PeptideLength
		{
			get
			{
                // An empty box falls back to "15", the same default that Load puts in the box.
                if (numPeptideLength.Text == "") numPeptideLength.Text = "15";
				return int.Parse(numPeptideLength.Text.Trim());
			}
			set { numPeptideLength.Text = value.ToString(); }
		}

		public int NumReplicas
		{
			get
			{
				// Indices 0, 1 and 2 map to 1, 2 and 3 replicas. Any other index, including -1
				// when nothing is selected, yields the default of 2.
				int numReplicas = 2;
				if(cboReplicationMode.SelectedIndex == 0)
					numReplicas = 1;
				if(cboReplicationMode.SelectedIndex == 1)
					numReplicas = 2;
				if(cboReplicationMode.SelectedIndex == 2)
					numReplicas = 3;
				return(numReplicas);
			}
			set
			{
				// Values 1 to 3 select indices 0 to 2. A value of 0 sets index -1 and clears the
				// selection, so the getter then returns 2. Values below 0 or above 3 make
				// SelectedIndex throw ArgumentOutOfRangeException.
				cboReplicationMode.SelectedIndex = value -1;
			}
		}
	#endregion

		public string ConfigurationFile;
		/// <summary>
		/// These bounds are filled in by Load. They stay 0 if the file has no dynamic_length
		/// element.
		/// </summary>
		private int dynamic_length_min;
		private int dynamic_length_max;

		private void ucImportProtein_Load(object sender, System.EventArgs e)
		{
			numPeptideLength.Text = "15";
			cboReplicationMode.SelectedIndex = 1;
			//-----1. Read the dynamic peptide length range from the configuration file
			//-----2. Create the configuration file if the configuration file is not existing
            if (File.Exists(ConfigurationFile))
            {
                XmlReader objXMLReader = XmlReader.Create(ConfigurationFile);
                XmlDocument objXMLDocument = new XmlDocument();
                objXMLDocument.Load(objXMLReader);
                objXMLReader.Close();

                // XmlWriter writes an XML declaration by default, so in a file made by
                // CreateConfigurationFile the first node is that declaration and its next sibling
                // is the configuration root.
                XmlNode objXMLNode_Dynamic_length = objXMLDocument.FirstChild.NextSibling;
                if (objXMLNode_Dynamic_length != null)
                {
                    // Every child is scanned, so if dynamic_length appears more than once the last
                    // occurrence wins.
                    for (int i = 0; i < objXMLNode_Dynamic_length.ChildNodes.Count; i++)
                    {
                        if (objXMLNode_Dynamic_length.ChildNodes[i].Name.CompareTo("dynamic_length") == 0)
                        {
                            dynamic_length_min = Convert.ToInt32(objXMLNode_Dynamic_length.ChildNodes[i].Attributes["minimum"].Value);
                            dynamic_length_max = Convert.ToInt32(objXMLNode_Dynamic_length.ChildNodes[i].Attributes["maximum"].Value);
                        }
                    }
                }
            }
            else
            {
                // The bounds are taken straight from Parameters, the same values just written to
                // the new file, so the file does not need to be read back.
                CreateConfigurationFile();
                dynamic_length_min = Parameters.Dynamic_Length_Min;
                dynamic_length_max = Parameters.Dynamic_Length_Max;
            }
		}
		
		//*****************************************************
		//  Create configuration file
		//*****************************************************
		private void CreateConfigurationFile()
		{
			XmlWriterSettings objXMLSetting = new XmlWriterSettings();
			objXMLSetting.Indent = true;
			objXMLSetting.IndentChars = "    ";
			XmlWriter objXMLWriter = XmlWriter.Create(ConfigurationFile, objXMLSetting);

			// The root holds two control sequences, one border pattern, and a dynamic_length
			// element whose attributes Load reads back. Load reads only dynamic_length.
			objXMLWriter.WriteStartElement("configuration");

			objXMLWriter.WriteStartElement("listControlSequence");
			objXMLWriter.WriteElementString("controlSequence", "0000GGGDYKDDDDK");
			objXMLWriter.WriteElementString("controlSequence", "00000YPYDVPDYAG");
			objXMLWriter.WriteEndElement();

			objXMLWriter.WriteStartElement("borderPattern");
			objXMLWriter.WriteElementString("pattern", "XY");
			objXMLWriter.WriteEndElement();

			objXMLWriter.WriteStartElement("dynamic_length");
            objXMLWriter.WriteAttributeString("minimum", Parameters.Dynamic_Length_Min.ToString());
            objXMLWriter.WriteAttributeString("maximum", Parameters.Dynamic_Length_Max.ToString());
			objXMLWriter.WriteEndElement();

			objXMLWriter.WriteEndElement();

			// Close completes the open elements and releases the file so that later reads can open
			// it.
			objXMLWriter.Flush();
			objXMLWriter.Close();
		}

		private void butBrowse_Click(object sender, System.EventArgs e)
		{
			var openFileDialog = new OpenFileDialog();

			openFileDialog.Filter = Parameters.CSV_FILES;
	
			DialogResult result = openFileDialog.ShowDialog();
			if (result == DialogResult.OK)
			{
				string sProteinLocation = openFileDialog.FileName;

                // The box is changed only when the dialog returns OK, so cancelling keeps the
                // previous path.
                txtProteinFile.Text = sProteinLocation;
			}
		
		}

		/// <summary>
		/// This handler also serves numPeptideLength, as wired in InitializeComponent. Digits and
		/// backspace (char 8) pass through; every other key is marked handled and dropped, so
		/// typing "-" inserts nothing.
		/// </summary>
		private void numWidth_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(char.IsDigit(e.KeyChar))
				return;
			if(e.KeyChar == 8)
				return;

			e.Handled = true;
		}
        
		/// <summary>
		/// With a range of 10 to 20, typing 25 resets the box to 20 and shows the message. An empty
		/// box becomes "0" and is raised to 10. Parse errors, such as too many digits, are caught
		/// and the text is left unchanged.
		/// </summary>
		private void numPeptideLength_Leave(object sender, System.EventArgs e)
		{
			try
			{
				if(numPeptideLength.Text == "")
					numPeptideLength.Text = "0";
				int intNumber = int.Parse(numPeptideLength.Text);
				if(intNumber < dynamic_length_min)
				{
					numPeptideLength.Text = dynamic_length_min.ToString();
					MessageBox.Show("Currently supported peptide length is between " + dynamic_length_min.ToString() + " and " + dynamic_length_max.ToString() + "!");
				}
				if(intNumber > dynamic_length_max)
				{
					numPeptideLength.Text = dynamic_length_max.ToString();
					MessageBox.Show("Currently supported peptide length is between " + dynamic_length_min.ToString() + " and " + dynamic_length_max.ToString() + "!");
				}
			}
			catch(Exception ex)
			{

			}
		}


		#region Windows Form Designer generated code
		protected override void Dispose( bool disposing )
		{
			// The components container is disposed only on an explicit Dispose call, not during
			// finalization.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.txtFrameName = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.numWidth = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtProteinFile = new System.Windows.Forms.TextBox();
            this.butBrowse = new System.Windows.Forms.Button();
            this.chkApplyGrid = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.numPeptideLength = new System.Windows.Forms.TextBox();
            this.cboReplicationMode = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtFrameName
            // 
            this.txtFrameName.Location = new System.Drawing.Point(165, 40);
            this.txtFrameName.Name = "txtFrameName";
            this.txtFrameName.Size = new System.Drawing.Size(342, 20);
            this.txtFrameName.TabIndex = 0;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(36, 43);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 13);
            this.label7.TabIndex = 19;
            this.label7.Text = "Name";
            // 
            // numWidth
            // 
            this.numWidth.Location = new System.Drawing.Point(165, 93);
            this.numWidth.Name = "numWidth";
            this.numWidth.Size = new System.Drawing.Size(273, 20);
            this.numWidth.TabIndex = 3;
            this.numWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numWidth_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(36, 96);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(98, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "Number of columns";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(36, 69);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 19;
            this.label1.Text = "Name";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(36, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 19;
            this.label2.Text = "Protein file";
            // 
            // txtProteinFile
            // 
            this.txtProteinFile.Location = new System.Drawing.Point(165, 66);
            this.txtProteinFile.Name = "txtProteinFile";
            this.txtProteinFile.Size = new System.Drawing.Size(273, 20);
            this.txtProteinFile.TabIndex = 1;
            // 
            // butBrowse
            // 
            this.butBrowse.Location = new System.Drawing.Point(442, 64);
            this.butBrowse.Name = "butBrowse";
            this.butBrowse.Size = new System.Drawing.Size(65, 23);
            this.butBrowse.TabIndex = 2;
            this.butBrowse.Text = "Browse...";
            this.butBrowse.UseVisualStyleBackColor = true;
            this.butBrowse.Click += new System.EventHandler(this.butBrowse_Click);
            // 
            // chkApplyGrid
            // 
            this.chkApplyGrid.AutoSize = true;
            this.chkApplyGrid.Location = new System.Drawing.Point(165, 174);
            this.chkApplyGrid.Name = "chkApplyGrid";
            this.chkApplyGrid.Size = new System.Drawing.Size(15, 14);
            this.chkApplyGrid.TabIndex = 8;
            this.chkApplyGrid.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(36, 174);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 13);
            this.label8.TabIndex = 33;
            this.label8.Text = "Apply grid";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(36, 123);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(75, 13);
            this.label9.TabIndex = 13;
            this.label9.Text = "Peptide length";
            // 
            // numPeptideLength
            // 
            this.numPeptideLength.Location = new System.Drawing.Point(165, 120);
            this.numPeptideLength.Name = "numPeptideLength";
            this.numPeptideLength.Size = new System.Drawing.Size(273, 20);
            this.numPeptideLength.TabIndex = 7;
            this.numPeptideLength.Leave += new System.EventHandler(this.numPeptideLength_Leave);
            this.numPeptideLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numWidth_KeyPress);
            // 
            // cboReplicationMode
            // 
            this.cboReplicationMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReplicationMode.FormattingEnabled = true;
            this.cboReplicationMode.Items.AddRange(new object[] {
            "Single spot",
            "Double spot",
            "Triple spot"});
            this.cboReplicationMode.Location = new System.Drawing.Point(165, 146);
            this.cboReplicationMode.Name = "cboReplicationMode";
            this.cboReplicationMode.Size = new System.Drawing.Size(105, 21);
            this.cboReplicationMode.TabIndex = 37;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(36, 149);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 13);
            this.label4.TabIndex = 36;
            this.label4.Text = "Replication mode";
            // 
            // ucImportProtein
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboReplicationMode);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.chkApplyGrid);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.butBrowse);
            this.Controls.Add(this.txtProteinFile);
            this.Controls.Add(this.txtFrameName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.numPeptideLength);
            this.Controls.Add(this.numWidth);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label3);
            this.Name = "ucImportProtein";
            this.Size = new System.Drawing.Size(542, 234);
            this.Load += new System.EventHandler(this.ucImportProtein_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox txtFrameName;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox numWidth;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtProteinFile;
		private System.Windows.Forms.Button butBrowse;
		private System.Windows.Forms.CheckBox chkApplyGrid;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox numPeptideLength;
		private System.Windows.Forms.ComboBox cboReplicationMode;
		private System.Windows.Forms.Label label4;
	}
}
