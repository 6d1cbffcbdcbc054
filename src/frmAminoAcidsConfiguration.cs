/*
 * A Windows Forms dialog that edits an ordered list of AminoAcids entries (priority, OLC, weight,
 * deriv weight, name, synthesizer code), shows it in a list view and keeps it in the
 * amino_acid_codes section of the XML file named by ConfigurationFile. On load the list is read
 * from that file and drawn. Each add, remove, move and import then changes ListAminoAcidCodes and
 * the list view at the same index, so row i of the view stands for entry i of the list, and
 * rewrites the XML file. Import and Export move the list to and from a tab-separated .der text
 * file with one header line. The Advanced check box switches the view between four and seven
 * columns, and each code path that builds rows picks the subitem count from it.
 */
namespace ValnoNo
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class frmAminoAcidsConfiguration : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds AminoAcids objects in display order. Index i matches row i of listViewAminoAcids,
		/// and the handlers that change one change the other at the same index.
		/// </summary>
		public System.Collections.ArrayList ListAminoAcidCodes;
		/// <summary>
		/// Path of the XML configuration file. It must be set before the form loads: Load reads it
		/// only if it exists, and each edit rewrites it through SaveToConfigureFile, which loads
		/// the existing file first.
		/// </summary>
		public string ConfigurationFile;

		private System.Windows.Forms.Button butImport;
		private System.Windows.Forms.Button butSave;
		private System.Windows.Forms.ListView listViewAminoAcids;
		private System.Windows.Forms.Button butNew;
		private System.Windows.Forms.Button butAdd;
		private System.Windows.Forms.Button butClose;
		private System.Windows.Forms.Button butRemove;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		/// <summary>
		/// numPriority and txtSynthesizerCode share the numPriority_KeyPress filter (digits and
		/// backspace); numWeight and numDerivWeight share numWeight_KeyPress (digits, dot,
		/// backspace).
		/// </summary>
		private System.Windows.Forms.TextBox numPriority;
		private System.Windows.Forms.TextBox numWeight;
		private System.Windows.Forms.TextBox txtOLC;
		private System.Windows.Forms.TextBox txtAcidName;
		private System.Windows.Forms.TextBox numDerivWeight;
		private System.Windows.Forms.Label label6;
		/// <summary>
		/// When checked, the view shows seven columns including priority and weights;
		/// ShowListAminoAcids and the add and move handlers read it to pick the row layout.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.Button butMoveUp;
		private System.Windows.Forms.Button butMoveDown;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtSynthesizerCode;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The list is created empty here and filled from the configuration file in the Load
		/// handler, so code run between construction and Load sees no entries.
		/// </summary>
		public frmAminoAcidsConfiguration()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			ListAminoAcidCodes = new ArrayList ();
		}

        /// <summary>
        /// Replaces the list with entries from a .der file the user picks. The first line is
        /// skipped as a header and each later line is split on tabs; a line is used only if it has
        /// exactly six fields, so blank or short lines are dropped without notice. Example:
        /// "3\tA\t89.09\t0\tAlanine\t5" becomes priority 3, OLC A, weight 89.09, deriv weight 0,
        /// name Alanine, code 5.
        /// </summary>
        private void butImport_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "(*.der)|*.der";

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // FileShare.ReadWrite lets the file be opened while another process has it open
                // for writing.
                System.IO.Stream reader = new System.IO.FileStream(openFileDialog.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
                System.IO.StreamReader reader2 = new System.IO.StreamReader(reader);
                // The import replaces the whole list. Lines are read into a separate list first,
                // and entries and edit fields are cleared only after every line has been read.
                System.Collections.ArrayList importedAcids = new System.Collections.ArrayList();

                string str = "";
                int i = 0;
                while ((str = reader2.ReadLine()) != null)
                {
                    i++;
                    if (i != 1)
                    {
                        string[] words = str.Split(new char[] {'\t'});
                        if (words.Length == 6)
                        {
                            AminoAcids acid = new AminoAcids();
                            // A non-numeric field throws FormatException here. That stops the
                            // import and the current list is kept.
                            try
                            {
                                acid.Priority = Convert.ToInt32(words[0]);
                                acid.OLC = words[1];
                                acid.Weight = Convert.ToDouble(words[2]);
                                acid.Deriv_Weight = Convert.ToDouble(words[3]);
                                acid.Name = words[4];
                                acid.Synthesizer_Code = Convert.ToInt32(words[5]);
                            }
                            catch (FormatException)
                            {
                                reader2.Close();
                                MessageBox.Show("The file contains a non-numeric value where a number is expected. Nothing was imported.", "Warning");
                                return;
                            }
                            importedAcids.Add(acid);
                        }
                    }
                }

                // The list and the view are both rebuilt and the edit fields cleared, so no field
                // still shows values from a replaced entry.
                ListAminoAcidCodes.Clear();
                ListAminoAcidCodes.AddRange(importedAcids);
                listViewAminoAcids.Items.Clear();
                this.numPriority.Text = "";
                this.numWeight.Text = "";
                this.numDerivWeight.Text = "";
                this.txtOLC.Text = "";
                this.txtAcidName.Text = "";
                this.txtSynthesizerCode.Text = "";

                // The imported list is written to the configuration file before it is drawn.
                SaveToConfigureFile(ListAminoAcidCodes);
                ShowListAminoAcids(ListAminoAcidCodes, checkBox1.Checked);
            }
        }

        /// <summary>
        /// Builds the four basic columns, the same as the unchecked layout in
        /// checkBox1_CheckedChanged, then loads and draws the stored list if the configuration file
        /// exists; otherwise the list stays empty.
        /// </summary>
        private void frmAminoAcidsConfiguration_Load(object sender, System.EventArgs e)
        {
            System.Windows.Forms.ColumnHeader colHdrIndex = new ColumnHeader();
            colHdrIndex.Text = "Index";
            System.Windows.Forms.ColumnHeader colHdrOLC = new ColumnHeader();
            colHdrOLC.Text = "OLC";
            System.Windows.Forms.ColumnHeader colHdrName = new ColumnHeader();
            colHdrName.Text = "Name";
            colHdrName.Width = 220;
            System.Windows.Forms.ColumnHeader colHdrSynthesizerCode = new ColumnHeader();
            colHdrSynthesizerCode.Text = "Synthesizer's code";
            colHdrSynthesizerCode.Width = 130;
            this.listViewAminoAcids.Columns.AddRange(new ColumnHeader[]{colHdrIndex, colHdrOLC, colHdrName, colHdrSynthesizerCode});

            if (System.IO.File.Exists(this.ConfigurationFile))
            {
                GetListAminoAcids(this.ConfigurationFile);
                ShowListAminoAcids(ListAminoAcidCodes, checkBox1.Checked);
            }
        }

        /// <summary>
        /// Rewrites the configuration file with the given list. The whole document is loaded, its
        /// first amino_acid_codes section under the root is removed, and a new section holding one
        /// amino_acid element per entry is appended. Other content of the file is kept. The file
        /// must already exist and parse as XML, since it is loaded before anything is written.
        /// </summary>
        private void SaveToConfigureFile (System.Collections.ArrayList listAminoAcids)
        {
            System.Xml.XmlReader reader = System.Xml.XmlReader.Create(ConfigurationFile);
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(reader);
            reader.Close();

            // The node after the first top-level node is taken as the root; in a file that begins
            // with an XML declaration directly followed by the root element, this is the root.
            System.Xml.XmlNode node = doc.FirstChild.NextSibling;
            // If the document has no second top-level node, nothing is changed but the file is
            // still saved back.
            if (node != null)
            {
                int i = 0;
                System.Xml.XmlNode node2 = node;
                for (i = 0; i < node.ChildNodes.Count; i++)
                {
                    node2 = node.ChildNodes[i];
                    // Only the first amino_acid_codes child is removed; the loop stops at it.
                    if (node2.Name.CompareTo("amino_acid_codes") == 0)
                    {
                        node.RemoveChild(node2);
                        break;
                    }
                }
                // The attribute names written here are the ones GetListAminoAcids reads. Numbers
                // are written with ToString and read back with Convert, both using the current
                // culture.
                System.Xml.XmlNode node3 = doc.CreateElement("amino_acid_codes");
                for (int j = 0; j < listAminoAcids.Count; j++)
                {
                    AminoAcids acid = (AminoAcids) listAminoAcids[j];
                    System.Xml.XmlNode node4 = doc.CreateElement ("amino_acid");
                    System.Xml.XmlAttribute priority = doc.CreateAttribute("priority");
                    priority.Value = acid.Priority.ToString();
                    node4.Attributes.Append (priority);
                    System.Xml.XmlAttribute OLC = doc.CreateAttribute("olc");
                    OLC.Value = acid.OLC;
                    node4.Attributes.Append (OLC);
                    System.Xml.XmlAttribute weight = doc.CreateAttribute("weight");
                    weight.Value = acid.Weight.ToString();
                    node4.Attributes.Append(weight);
                    System.Xml.XmlAttribute derivWeight = doc.CreateAttribute("deriv_weight");
                    derivWeight.Value = acid.Deriv_Weight.ToString();
                    node4.Attributes.Append(derivWeight);
                    System.Xml.XmlAttribute name = doc.CreateAttribute("name");
                    name.Value = acid.Name;
                    node4.Attributes.Append(name);
                    System.Xml.XmlAttribute synthesizerCode = doc.CreateAttribute("synthesizer_code");
                    synthesizerCode.Value = acid.Synthesizer_Code.ToString();
                    node4.Attributes.Append(synthesizerCode);
                    node3.AppendChild (node4);

                }
                // Appending puts the section after any other children of the root, so its position
                // in the file can change on the first save.
                node.AppendChild(node3);
            }

            doc.Save(ConfigurationFile);
        }

        /// <summary>
        /// Clears ListAminoAcidCodes and fills it from the file, reading the same second top-level
        /// node SaveToConfigureFile writes to. Unlike the save, it walks every amino_acid_codes
        /// child, so entries from several such sections are appended in file order. Children with
        /// other names are skipped.
        /// </summary>
        private void GetListAminoAcids (string filename)
        {
            ListAminoAcidCodes.Clear();

            System.Xml.XmlReader reader = System.Xml.XmlReader.Create(filename);
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(reader);
            reader.Close();

            System.Xml.XmlNode node = doc.FirstChild.NextSibling;
            if (node != null)
            {
                int i = 0;
                for (i = 0; i < node.ChildNodes.Count; i++)
                {
                    if (node.ChildNodes[i].Name.CompareTo("amino_acid_codes") == 0)
                    {
                        System.Xml.XmlNode node9 = node.ChildNodes[i];
                        for (int j = 0; j < node9.ChildNodes.Count; j++)
                        {
                            if (node9.ChildNodes[j].Name.CompareTo("amino_acid") == 0)
                            {
                                System.Xml.XmlNode node8 = node9.ChildNodes[j];
                                // Each amino_acid element needs all six attributes: the attribute
                                // indexer returns null for a missing name, and reading Value from
                                // it throws.
                                AminoAcids acid = new AminoAcids();
                                acid.Priority = Convert.ToInt32(node8.Attributes["priority"].Value);
                                acid.OLC = node8.Attributes["olc"].Value;
                                acid.Weight = Convert.ToDouble (node8.Attributes["weight"].Value);
                                acid.Deriv_Weight = Convert.ToDouble(node8.Attributes["deriv_weight"].Value);
                                acid.Name = node8.Attributes["name"].Value;
                                acid.Synthesizer_Code = Convert.ToInt32(node8.Attributes["synthesizer_code"].Value);
                                ListAminoAcidCodes.Add(acid);
                            }
                        }
                    }
                }


            }
        }
        /// <summary>
        /// Redraws the whole view from the list. The first subitem is the 1-based position, not a
        /// stored field; then come OLC, name and synthesizer code, and in advanced mode priority,
        /// weight and deriv weight, the same order as the columns checkBox1_CheckedChanged adds.
        /// Example: the third entry shows index "3".
        /// </summary>
        private void ShowListAminoAcids (System.Collections.ArrayList listAminoAcids, bool advancedMode)
        {
            this.listViewAminoAcids.Items.Clear();
            for (int i = 0; i < listAminoAcids.Count; i ++)
            {
                AminoAcids acid = (AminoAcids) listAminoAcids[i];
                System.Windows.Forms.ListViewItem item = new ListViewItem();
                if (advancedMode)
                {
                    string[] value = { Convert.ToString(i + 1), acid.OLC, acid.Name, acid.Synthesizer_Code.ToString(), acid.Priority.ToString(), acid.Weight.ToString(), acid.Deriv_Weight.ToString() };
                    item = new ListViewItem(value);
                }
                else
                {
                    string[] value = { Convert.ToString(i + 1), acid.OLC, acid.Name, acid.Synthesizer_Code.ToString() };
                    item = new ListViewItem(value);
                }

                this.listViewAminoAcids.Items.Add(item);
            }
        }

        /// <summary>
        /// Exports the current list to a .der file the user picks; the configuration file is not
        /// touched.
        /// </summary>
        private void butSave_Click(object sender, System.EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "(*.der)|*.der";

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                SaveToDerFile(saveFileDialog.FileName, ListAminoAcidCodes);
            }
        }
        /// <summary>
        /// Writes a header line and then one tab-separated line per entry, in the field order
        /// butImport_Click reads (priority, OLC, weight, deriv weight, name, synthesizer code), so
        /// an exported file can be imported again. StreamWriter overwrites an existing file.
        /// </summary>
        private void SaveToDerFile(string filename, System.Collections.ArrayList listAminoAcids)
        {
            System.IO.StreamWriter output = new System.IO.StreamWriter (filename);
            string str = "Priority\tOLC\tweight\tderiv weight\tname\tSynthesizer's code";
            output.WriteLine (str);
            for (int i = 0; i < listAminoAcids.Count; i ++)
            {
                AminoAcids acid = (AminoAcids) listAminoAcids[i];
                str = "";
                str = str + acid.Priority.ToString();
                str = str + "\t";
                str = str + acid.OLC;
                str = str + "\t";
                str = str + acid.Weight.ToString();
                str = str + "\t";
                str = str + acid.Deriv_Weight.ToString();
                str = str + "\t";
                str = str + acid.Name;
                str = str + "\t";
                str = str + acid.Synthesizer_Code;
                output.WriteLine (str);
            }
            output.Flush();
            output.Close();
        }

        /// <summary>
        /// Key filter for numPriority and txtSynthesizerCode: digits and backspace (char 8) pass,
        /// and setting Handled drops every other key.
        /// </summary>
        private void numPriority_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (char.IsDigit (e.KeyChar) == true)
            {

            }
            else if (e.KeyChar == 8)
            {
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Key filter for numWeight and numDerivWeight: digits, '.' and backspace pass; every other
        /// key is dropped.
        /// </summary>
        private void numWeight_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (char.IsDigit (e.KeyChar) == true)
            {

            }
            else if (e.KeyChar == '.')
            {
            }
            else if (e.KeyChar == 8)
            {
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Adds a new entry, or replaces the selected one when a row is selected. OLC, name and
        /// synthesizer code must be non-empty, and OLC and synthesizer code must each be unique in
        /// the list. After the change the row is selected and the configuration file is rewritten.
        /// </summary>
        private void butAdd_Click(object sender, System.EventArgs e)
        {
            if (this.txtOLC.Text == "")
            {
                MessageBox.Show ("Please input in OLC of amino acid!", "Warning");
                return;
            }
            if (this.txtAcidName.Text == "")
            {
                System.Windows.Forms.MessageBox.Show ("Please input name of amino acid!", "Warning");
                return;
            }
            if (this.txtSynthesizerCode.Text == "")
            {
                System.Windows.Forms.MessageBox.Show("Please input in Synthesizer's code of amino acid!", "Warning");
                return;
            }
            int priority = 0;
            double Weight = 0 ;
            double derivWeight = 0;
            // Empty numeric fields fall back to 0 instead of being rejected.
            if (this.numPriority.Text != "")
                priority = Convert.ToInt32(this.numPriority.Text.Trim());
            if (this.numWeight.Text != "")
                Weight = Convert.ToDouble(this.numWeight.Text.Trim());
            if (this.numDerivWeight.Text != "")
                derivWeight = Convert.ToDouble(this.numDerivWeight.Text.Trim());
            AminoAcids acid = new AminoAcids();
            acid.Priority = priority;
            acid.OLC = this.txtOLC.Text.Trim();
            acid.Weight = Weight;
            acid.Deriv_Weight = derivWeight;
            acid.Name = this.txtAcidName.Text.Trim();
            acid.Synthesizer_Code = Convert.ToInt32 (this.txtSynthesizerCode.Text.Trim());
            // With a selection, the entry at selIndex is replaced. The duplicate checks skip i ==
            // selIndex, so the row may keep its own OLC or code, but a match on any other row
            // rejects the edit.
            if (this.listViewAminoAcids.SelectedIndices.Count > 0)
            {
                int selIndex = this.listViewAminoAcids.SelectedIndices[0];
                for (int i = 0; i < ListAminoAcidCodes.Count; i ++)
                {
                    if (((AminoAcids) this.ListAminoAcidCodes[i]).OLC.CompareTo(this.txtOLC.Text.Trim()) == 0)
                    {
                        if (i != selIndex)
                        {
                            System.Windows.Forms.MessageBox.Show("This OLC is already in the list of amino acids! Please input a new OLC.", "Warning");
                            return;
                        }
                    }
                    if (((AminoAcids)ListAminoAcidCodes[i]).Synthesizer_Code == Convert.ToInt32 (this.txtSynthesizerCode.Text.Trim()))
                    {
                        if (i != selIndex)
                        {
                            System.Windows.Forms.MessageBox.Show("This Synthesizer's code is already in the list of amino acids! Please input a new Synthesizer's code.", "Warning");
                            return;
                        }
                    }
                }

                if (checkBox1.Checked)
                {
                    // The new row goes in at selIndex and pushes the old row to selIndex + 1,
                    // which is then removed; the list gets the same insert-then-remove. Example:
                    // editing index 2 of five rows inserts at 2, removes the old row now at 3, and
                    // the count stays five.
                    this.listViewAminoAcids.Items.Insert(selIndex, new ListViewItem (new string[] { Convert.ToString(selIndex + 1), this.txtOLC.Text.Trim(), this.txtAcidName.Text.Trim(), this.txtSynthesizerCode.Text.Trim(), priority.ToString(), Weight.ToString(), derivWeight.ToString() }));
                }
                else
                {
                    this.listViewAminoAcids.Items.Insert(selIndex, new ListViewItem (new string[] { Convert.ToString(selIndex + 1), this.txtOLC.Text.Trim(), this.txtAcidName.Text.Trim(), this.txtSynthesizerCode.Text.Trim() }));
                }
                this.listViewAminoAcids.Items.RemoveAt(selIndex + 1);
                ListAminoAcidCodes.Insert(selIndex, acid);
                ListAminoAcidCodes.RemoveAt(selIndex + 1);
                // Reselecting the edited row keeps the next Add in replace mode for it. Setting
                // Selected raises SelectedIndexChanged, which reloads the fields from the entry
                // just stored.
                this.listViewAminoAcids.Select();
                this.listViewAminoAcids.Items[selIndex].Selected = true;
            }
            else
            {
                // Without a selection every entry is checked, and any OLC or code match rejects
                // the add.
                for (int i = 0; i < ListAminoAcidCodes.Count; i ++)
                {
                    if (((AminoAcids) this.ListAminoAcidCodes[i]).OLC.CompareTo(this.txtOLC.Text.Trim()) == 0)
                    {
                         System.Windows.Forms.MessageBox.Show("This OLC is already in the list of amino acids! Please input a new OLC.", "Warning");
                         return;
                    }
                    if (((AminoAcids)ListAminoAcidCodes[i]).Synthesizer_Code == Convert.ToInt32(this.txtSynthesizerCode.Text.Trim()))
                    {
                        System.Windows.Forms.MessageBox.Show("This Synthesizer's code is already in the list of amino acids! Please input a new Synthesizer's code.", "Warning");
                        return;
                    }
                }
                // The entry is added to the list before the row is selected, so the
                // SelectedIndexChanged handler raised below finds it at the last index.
                ListAminoAcidCodes.Add(acid);
                if (checkBox1.Checked)
                {
                    // The index column gets Count + 1, the 1-based position the new row will take.
                    this.listViewAminoAcids.Items.Add(new ListViewItem (new string[] { (this.listViewAminoAcids.Items.Count + 1).ToString(), this.txtOLC.Text.Trim(), this.txtAcidName.Text.Trim(), this.txtSynthesizerCode.Text.Trim(), priority.ToString(), Weight.ToString(), derivWeight.ToString() }));
                }
                else
                {
                    this.listViewAminoAcids.Items.Add(new ListViewItem (new string[] { (this.listViewAminoAcids.Items.Count + 1).ToString(), this.txtOLC.Text.Trim(), this.txtAcidName.Text.Trim(), this.txtSynthesizerCode.Text.Trim() }));
                }
                this.listViewAminoAcids.Select();
                this.listViewAminoAcids.Items[this.listViewAminoAcids.Items.Count - 1].Selected = true;
                // Scrolls so the new last row is visible.
                this.listViewAminoAcids.EnsureVisible(this.listViewAminoAcids.Items.Count - 1);
            }
            // Runs after both branches; rejected input returns earlier and never reaches it.
            SaveToConfigureFile(ListAminoAcidCodes);
        }

        /// <summary>
        /// Clears the fields and the selection, so the next Add appends a new entry instead of
        /// replacing one.
        /// </summary>
        private void butNew_Click(object sender, System.EventArgs e)
        {
            this.numPriority.Text = "";
            this.numWeight.Text = "";
            this.numDerivWeight.Text = "";
            this.txtOLC.Text = "";
            this.txtAcidName.Text = "";
            this.txtSynthesizerCode.Text = "";
            this.listViewAminoAcids.SelectedItems.Clear();
        }

        /// <summary>
        /// Deletes the selected entry from the view and the list at the same index, saves,
        /// renumbers the index column, and clears the fields and selection. With no selection
        /// nothing happens.
        /// </summary>
        private void butRemove_Click(object sender, System.EventArgs e)
        {
            if (listViewAminoAcids.SelectedIndices.Count > 0)
            {
                int selIndex = this.listViewAminoAcids.SelectedIndices[0];
                if (selIndex >= 0 || selIndex < listViewAminoAcids.Items.Count)
                {
                    this.listViewAminoAcids.Items.RemoveAt(selIndex);
                    ListAminoAcidCodes.RemoveAt(selIndex);
                    SaveToConfigureFile(ListAminoAcidCodes);
                    // Renumbering is needed because the rows after the removed one keep their old
                    // 1-based labels.
                    ResetIndex ();
                    this.numPriority.Text = "";
                    this.numWeight.Text = "";
                    this.numDerivWeight.Text = "";
                    this.txtOLC.Text = "";
                    this.txtAcidName.Text = "";
                    this.txtSynthesizerCode.Text = "";
                    this.listViewAminoAcids.SelectedItems.Clear();
                }
            }
        }
        /// <summary>
        /// Sets the first column of each row to its 1-based position. Example: after removing the
        /// second of four rows, the labels 1, 3, 4 become 1, 2, 3.
        /// </summary>
        private void ResetIndex ()
        {
            for (int i = 0; i < this.listViewAminoAcids.Items.Count; i ++)
            {
                this.listViewAminoAcids.Items[i].SubItems[0].Text = (i + 1).ToString();
            }
        }

        private void butClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Copies the selected entry into the edit fields. The index is checked against the list
        /// count, so a row with no matching entry leaves the fields as they are.
        /// </summary>
        private void listViewAminoAcids_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.listViewAminoAcids.SelectedItems.Count > 0)
            {
                int selIndex = this.listViewAminoAcids.SelectedIndices[0];
                if (selIndex >= 0 && selIndex < ListAminoAcidCodes.Count)
                {
                    AminoAcids acid = (AminoAcids) ListAminoAcidCodes[selIndex];
                    this.numPriority.Text = acid.Priority.ToString();
                    this.txtOLC.Text = acid.OLC;
                    this.txtAcidName.Text = acid.Name;
                    this.numWeight.Text = acid.Weight.ToString();
                    this.numDerivWeight.Text = acid.Deriv_Weight.ToString();
                    this.txtSynthesizerCode.Text = acid.Synthesizer_Code.ToString();
                }
            }
        }

        /// <summary>
        /// Backspace always passes, and so does any key typed while Shift is held. Any other key is
        /// dropped once the box has text, so without Shift only one character can go into an empty
        /// box. Example: with "A" in the box, typing "b" is dropped but Shift+B adds "B".
        /// </summary>
        private void txtOLC_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == 8)
            {
            }
            else if ((System.Windows.Forms.Control.ModifierKeys & Keys.Shift) > 0)
            {
            }
            else
            {
                TextBox box = (TextBox) sender;
                if (box.Text.Length > 0)
                    e.Handled = true;
            }
        }

        private void butAdvance_Click(object sender, System.EventArgs e)
        {
            
        }
        /// <summary>
        /// Rebuilds the columns for the chosen mode and redraws every row, since rows built for the
        /// other layout have a different number of subitems. In advanced mode the columns are added
        /// as Index, OLC, Name, Synthesizer's code, Priority, Weight, Deriv weight, the subitem
        /// order ShowListAminoAcids uses, whatever order the headers are created in.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.checkBox1.Checked)
            {
                this.listViewAminoAcids.Columns.Clear();
                System.Windows.Forms.ColumnHeader colHdrIndex = new ColumnHeader();
                colHdrIndex.Text = "Index";
                System.Windows.Forms.ColumnHeader colHdrPriority = new ColumnHeader();
                colHdrPriority.Text = "Priority";
                System.Windows.Forms.ColumnHeader colHdrOLC = new ColumnHeader();
                colHdrOLC.Text = "OLC";
                System.Windows.Forms.ColumnHeader colHdrWeight = new ColumnHeader();
                colHdrWeight.Text = "Weight";
                System.Windows.Forms.ColumnHeader colHdrDerivWeight = new ColumnHeader();
                colHdrDerivWeight.Text = "Deriv weight";
                colHdrDerivWeight.Width = 80;
                System.Windows.Forms.ColumnHeader colHdrName = new ColumnHeader();
                colHdrName.Text = "Name";
                colHdrName.Width = 100;
                System.Windows.Forms.ColumnHeader colHdrSynthesizerCode = new ColumnHeader();
                colHdrSynthesizerCode.Text = "Synthesizer's code";
                colHdrSynthesizerCode.Width = 120;
                this.listViewAminoAcids.Columns.AddRange(new ColumnHeader[]{colHdrIndex, colHdrOLC, colHdrName, colHdrSynthesizerCode, colHdrPriority, colHdrWeight, colHdrDerivWeight});
                this.ShowListAminoAcids(ListAminoAcidCodes, checkBox1.Checked);
            }
            else
            {
                // The same four columns as in the Load handler.
                this.listViewAminoAcids.Columns.Clear();
                System.Windows.Forms.ColumnHeader colHdrIndex = new ColumnHeader();
                colHdrIndex.Text = "Index";
                System.Windows.Forms.ColumnHeader colHdrOLC = new ColumnHeader();
                colHdrOLC.Text = "OLC";
                System.Windows.Forms.ColumnHeader colHdrName = new ColumnHeader();
                colHdrName.Text = "Name";
                colHdrName.Width = 220;
                System.Windows.Forms.ColumnHeader colHdrSynthesizerCode = new ColumnHeader();
                colHdrSynthesizerCode.Text = "Synthesizer's code";
                colHdrSynthesizerCode.Width = 130;
                this.listViewAminoAcids.Columns.AddRange(new ColumnHeader[]{colHdrIndex, colHdrOLC, colHdrName, colHdrSynthesizerCode});
                this.ShowListAminoAcids(ListAminoAcidCodes, checkBox1.Checked);
            }
        }

        /// <summary>
        /// Swaps the selected entry with the one above it, in the view and the list, then reselects
        /// it. Example with [A, B, C] and B selected (index 1): A is inserted at 2, giving [A, B,
        /// A, C]; B's label becomes "1" and the copy of A gets "2"; index 0 is removed, leaving [B,
        /// A, C] with B selected. The first row cannot move up.
        /// </summary>
        private void butMoveUp_Click(object sender, System.EventArgs e)
        {
            if (listViewAminoAcids.SelectedIndices.Count > 0)
            {
                int selIndex = this.listViewAminoAcids.SelectedIndices[0];
                if (selIndex > 0 && selIndex < ListAminoAcidCodes.Count)
                {
                    AminoAcids acid = (AminoAcids) ListAminoAcidCodes [selIndex - 1];
                    AminoAcids acid2 = (AminoAcids) ListAminoAcidCodes[selIndex];
                    ListAminoAcidCodes.Insert(selIndex + 1, acid);
                    if (checkBox1.Checked)
                    {
                        this.listViewAminoAcids.Items.Insert(selIndex + 1, new ListViewItem (new string[] { (selIndex + 1).ToString(), acid.OLC, acid.Name, acid.Synthesizer_Code.ToString(), acid.Priority.ToString(), acid.Weight.ToString(), acid.Deriv_Weight.ToString() }));
                    }
                    else
                    {
                        this.listViewAminoAcids.Items.Insert(selIndex + 1, new ListViewItem (new string[] { (selIndex + 1).ToString(), acid.OLC, acid.Name, acid.Synthesizer_Code.ToString() }));
                    }
                    this.listViewAminoAcids.Items[selIndex].SubItems[0].Text = (selIndex).ToString() ;
                    this.listViewAminoAcids.Items.RemoveAt(selIndex - 1);
                    this.listViewAminoAcids.Select();
                    this.listViewAminoAcids.Items[selIndex - 1].Selected = true;
                    ListAminoAcidCodes.RemoveAt(selIndex - 1);
                }
            }
            // Saves even when nothing moved, such as with no selection or the first row selected.
            SaveToConfigureFile(ListAminoAcidCodes);
        }

        /// <summary>
        /// Swaps the selected entry with the one below it. Example with [A, B, C] and A selected
        /// (index 0): a row for B labelled "1" is inserted at 0, giving [B, A, B, C]; A's label
        /// becomes "2"; the old B at index 2 is removed and A is selected at index 1. The list
        /// drops B at 1 and reinserts it at 0, giving [B, A, C]. The last row cannot move down.
        /// </summary>
        private void butMoveDown_Click(object sender, System.EventArgs e)
        {
            if (listViewAminoAcids.SelectedIndices.Count > 0)
            {
                int selIndex = this.listViewAminoAcids.SelectedIndices[0];
                if (selIndex < listViewAminoAcids.Items.Count - 1 && selIndex < ListAminoAcidCodes.Count - 1)
                {
                    AminoAcids acid = (AminoAcids) ListAminoAcidCodes [selIndex];
                    AminoAcids acid2 = (AminoAcids) ListAminoAcidCodes [selIndex + 1];
                    if (checkBox1.Checked)
                    {
                        this.listViewAminoAcids.Items.Insert(selIndex, new ListViewItem (new string[] { (selIndex + 1).ToString(), acid2.OLC, acid2.Name, acid2.Synthesizer_Code.ToString(), acid2.Priority.ToString(), acid2.Weight.ToString(), acid2.Deriv_Weight.ToString() }));
                    }
                    else
                    {
                        this.listViewAminoAcids.Items.Insert(selIndex, new ListViewItem (new string[] { (selIndex + 1).ToString(), acid2.OLC, acid2.Name, acid2.Synthesizer_Code.ToString() }));
                    }
                    this.listViewAminoAcids.Items[selIndex + 1].SubItems[0].Text = (selIndex + 2).ToString() ;
                    this.listViewAminoAcids.Items.RemoveAt(selIndex + 2);
                    this.listViewAminoAcids.Select();
                    this.listViewAminoAcids.Items[selIndex + 1].Selected = true;
                    ListAminoAcidCodes.RemoveAt(selIndex + 1);
                    ListAminoAcidCodes.Insert(selIndex, acid2);
                }
            }
            // Saves even when nothing moved, such as with no selection or the last row selected.
            SaveToConfigureFile(ListAminoAcidCodes);
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// InitializeComponent does not assign components, so it stays null and only the base
			// disposal runs.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAminoAcidsConfiguration));
			this.butImport = new System.Windows.Forms.Button();
			this.butSave = new System.Windows.Forms.Button();
			this.listViewAminoAcids = new System.Windows.Forms.ListView();
			this.butNew = new System.Windows.Forms.Button();
			this.butAdd = new System.Windows.Forms.Button();
			this.butClose = new System.Windows.Forms.Button();
			this.butRemove = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.numPriority = new System.Windows.Forms.TextBox();
			this.numWeight = new System.Windows.Forms.TextBox();
			this.txtOLC = new System.Windows.Forms.TextBox();
			this.txtAcidName = new System.Windows.Forms.TextBox();
			this.numDerivWeight = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.butMoveUp = new System.Windows.Forms.Button();
			this.butMoveDown = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.txtSynthesizerCode = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// butImport
			// 
			this.butImport.Location = new System.Drawing.Point(555, 235);
			this.butImport.Name = "butImport";
			this.butImport.Size = new System.Drawing.Size(75, 23);
			this.butImport.TabIndex = 13;
			this.butImport.Text = "Import";
			this.butImport.UseVisualStyleBackColor = true;
			this.butImport.Click += new System.EventHandler(this.butImport_Click);
			// 
			// butSave
			// 
			this.butSave.Location = new System.Drawing.Point(555, 264);
			this.butSave.Name = "butSave";
			this.butSave.Size = new System.Drawing.Size(75, 23);
			this.butSave.TabIndex = 14;
			this.butSave.Text = "Export";
			this.butSave.UseVisualStyleBackColor = true;
			this.butSave.Click += new System.EventHandler(this.butSave_Click);
			// 
			// listViewAminoAcids
			// 
			this.listViewAminoAcids.FullRowSelect = true;
			this.listViewAminoAcids.GridLines = true;
			this.listViewAminoAcids.Location = new System.Drawing.Point(12, 93);
			this.listViewAminoAcids.MultiSelect = false;
			this.listViewAminoAcids.Name = "listViewAminoAcids";
			this.listViewAminoAcids.Size = new System.Drawing.Size(532, 362);
			this.listViewAminoAcids.TabIndex = 7;
			this.listViewAminoAcids.UseCompatibleStateImageBehavior = false;
			this.listViewAminoAcids.View = System.Windows.Forms.View.Details;
			this.listViewAminoAcids.SelectedIndexChanged += new System.EventHandler(this.listViewAminoAcids_SelectedIndexChanged);
			// 
			// butNew
			// 
			this.butNew.Location = new System.Drawing.Point(555, 122);
			this.butNew.Name = "butNew";
			this.butNew.Size = new System.Drawing.Size(75, 23);
			this.butNew.TabIndex = 9;
			this.butNew.Text = "New";
			this.butNew.UseVisualStyleBackColor = true;
			this.butNew.Click += new System.EventHandler(this.butNew_Click);
			// 
			// butAdd
			// 
			this.butAdd.Location = new System.Drawing.Point(555, 93);
			this.butAdd.Name = "butAdd";
			this.butAdd.Size = new System.Drawing.Size(75, 23);
			this.butAdd.TabIndex = 8;
			this.butAdd.Text = "Add";
			this.butAdd.UseVisualStyleBackColor = true;
			this.butAdd.Click += new System.EventHandler(this.butAdd_Click);
			// 
			// butClose
			// 
			this.butClose.Location = new System.Drawing.Point(555, 293);
			this.butClose.Name = "butClose";
			this.butClose.Size = new System.Drawing.Size(75, 23);
			this.butClose.TabIndex = 15;
			this.butClose.Text = "Close";
			this.butClose.UseVisualStyleBackColor = true;
			this.butClose.Click += new System.EventHandler(this.butClose_Click);
			// 
			// butRemove
			// 
			this.butRemove.Location = new System.Drawing.Point(555, 151);
			this.butRemove.Name = "butRemove";
			this.butRemove.Size = new System.Drawing.Size(75, 23);
			this.butRemove.TabIndex = 10;
			this.butRemove.Text = "Remove";
			this.butRemove.UseVisualStyleBackColor = true;
			this.butRemove.Click += new System.EventHandler(this.butRemove_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(401, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(95, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "Synthesizer\'s code";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(14, 15);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(28, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "OLC";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(206, 41);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(41, 13);
			this.label3.TabIndex = 3;
			this.label3.Text = "Weight";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(401, 41);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(66, 13);
			this.label4.TabIndex = 3;
			this.label4.Text = "Deriv weight";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(206, 15);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(35, 13);
			this.label5.TabIndex = 3;
			this.label5.Text = "Name";
			// 
			// numPriority
			// 
			this.numPriority.Location = new System.Drawing.Point(57, 38);
			this.numPriority.Name = "numPriority";
			this.numPriority.Size = new System.Drawing.Size(132, 20);
			this.numPriority.TabIndex = 3;
			this.numPriority.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numPriority_KeyPress);
			// 
			// numWeight
			// 
			this.numWeight.Location = new System.Drawing.Point(254, 38);
			this.numWeight.Name = "numWeight";
			this.numWeight.Size = new System.Drawing.Size(132, 20);
			this.numWeight.TabIndex = 4;
			this.numWeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numWeight_KeyPress);
			// 
			// txtOLC
			// 
			this.txtOLC.Location = new System.Drawing.Point(57, 12);
			this.txtOLC.Name = "txtOLC";
			this.txtOLC.Size = new System.Drawing.Size(132, 20);
			this.txtOLC.TabIndex = 0;
			this.txtOLC.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOLC_KeyPress);
			// 
			// txtAcidName
			// 
			this.txtAcidName.Location = new System.Drawing.Point(254, 12);
			this.txtAcidName.Name = "txtAcidName";
			this.txtAcidName.Size = new System.Drawing.Size(132, 20);
			this.txtAcidName.TabIndex = 1;
			// 
			// numDerivWeight
			// 
			this.numDerivWeight.Location = new System.Drawing.Point(498, 38);
			this.numDerivWeight.Name = "numDerivWeight";
			this.numDerivWeight.Size = new System.Drawing.Size(132, 20);
			this.numDerivWeight.TabIndex = 5;
			this.numDerivWeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numWeight_KeyPress);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(14, 68);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(95, 13);
			this.label6.TabIndex = 3;
			this.label6.Text = "List of Amino acids";
			// 
			// checkBox1
			// 
			this.checkBox1.AutoSize = true;
			this.checkBox1.Location = new System.Drawing.Point(132, 67);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(75, 17);
			this.checkBox1.TabIndex = 6;
			this.checkBox1.Text = "Advanced";
			this.checkBox1.UseVisualStyleBackColor = true;
			this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// butMoveUp
			// 
			this.butMoveUp.Location = new System.Drawing.Point(555, 179);
			this.butMoveUp.Name = "butMoveUp";
			this.butMoveUp.Size = new System.Drawing.Size(75, 23);
			this.butMoveUp.TabIndex = 11;
			this.butMoveUp.Text = "Move up";
			this.butMoveUp.UseVisualStyleBackColor = true;
			this.butMoveUp.Click += new System.EventHandler(this.butMoveUp_Click);
			// 
			// butMoveDown
			// 
			this.butMoveDown.Location = new System.Drawing.Point(555, 207);
			this.butMoveDown.Name = "butMoveDown";
			this.butMoveDown.Size = new System.Drawing.Size(75, 23);
			this.butMoveDown.TabIndex = 12;
			this.butMoveDown.Text = "Move down";
			this.butMoveDown.UseVisualStyleBackColor = true;
			this.butMoveDown.Click += new System.EventHandler(this.butMoveDown_Click);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(14, 41);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(38, 13);
			this.label7.TabIndex = 3;
			this.label7.Text = "Priority";
			// 
			// txtSynthesizerCode
			// 
			this.txtSynthesizerCode.Location = new System.Drawing.Point(498, 12);
			this.txtSynthesizerCode.Name = "txtSynthesizerCode";
			this.txtSynthesizerCode.Size = new System.Drawing.Size(132, 20);
			this.txtSynthesizerCode.TabIndex = 2;
			this.txtSynthesizerCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numPriority_KeyPress);
			// 
			// frmAminoAcidsConfiguration
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(642, 466);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.numDerivWeight);
			this.Controls.Add(this.txtAcidName);
			this.Controls.Add(this.txtOLC);
			this.Controls.Add(this.numWeight);
			this.Controls.Add(this.txtSynthesizerCode);
			this.Controls.Add(this.numPriority);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.listViewAminoAcids);
			this.Controls.Add(this.butRemove);
			this.Controls.Add(this.butClose);
			this.Controls.Add(this.butAdd);
			this.Controls.Add(this.butNew);
			this.Controls.Add(this.butSave);
			this.Controls.Add(this.butMoveDown);
			this.Controls.Add(this.butMoveUp);
			this.Controls.Add(this.butImport);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAminoAcidsConfiguration";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Alphabet configuration";
			this.Load += new System.EventHandler(this.frmAminoAcidsConfiguration_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
