/*
 * Keeps the list of control sequences in the configuration file's listControlSequence section,
 * edited through a list box and a text box. Load reads the entries into ListControlSequences. Each
 * Add or Remove changes that list, rewrites the whole section from it with SaveToConfigureFile,
 * and then refreshes the list box, so list and box indices stay equal. The static helpers
 * LoadConfiguration, ReadItems and NewSection read and rebuild sections of the file, and the
 * properties dialog also uses ReadItems. Typed input is upper-cased and limited to amino-acid
 * letters and '0'.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace ValnoNo
{
	/// <summary>
	/// Configuration of the control sequences that the control sequence, slide and frame dialogs
	/// offer: the controlSequence entries of listControlSequence in the configuration file. Every
	/// accepted add, edit or removal is written straight to the file. The caller sets
	/// ConfigurationFile before showing it.
	/// </summary>
	public class frmConfigureControlSequence : Form
	{
		public string ConfigurationFile;
		private ArrayList ListControlSequences;
		private utilities util;

		private IContainer components;
		private Panel panel1;
		private ListBox listBoxSequences;
		private Label label1;
		private TextBox txtSequence;
		private Button butNew;
		private Button butAdd;
		private Button butRemove;
		private Button butClose;

		public frmConfigureControlSequence()
		{
			InitializeComponent();
			util = new utilities();
			ListControlSequences = new ArrayList();
		}

		/// <summary>
		/// The configuration file as a document. A missing file gives an empty configuration root,
		/// written out on the first save.
		/// </summary>
		internal static XmlDocument LoadConfiguration(string file)
		{
			XmlDocument doc = new XmlDocument();
			if (File.Exists(file))
			{
				// The reader is closed once the document is loaded, which releases the file before
				// a later Save writes the same path.
				XmlReader reader = XmlReader.Create(file);
				doc.Load(reader);
				reader.Close();
			}
			else
			{
				doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
				doc.AppendChild(doc.CreateElement("configuration"));
			}
			return doc;
		}

		/// <summary>
		/// Every item element of every section element under the root, in document order, as the
		/// other readers of the file collect them.
		/// </summary>
		internal static ArrayList ReadItems(string file, string section, string item)
		{
			ArrayList items = new ArrayList();
			XmlNode root = LoadConfiguration(file).DocumentElement;
			// An empty list results when the document has no root element.
			for (int i = 0; root != null && i < root.ChildNodes.Count; i++)
			{
				if (root.ChildNodes[i].Name.CompareTo(section) != 0)
					continue;
				for (int j = 0; j < root.ChildNodes[i].ChildNodes.Count; j++)
				{
					if (root.ChildNodes[i].ChildNodes[j].Name.CompareTo(item) == 0)
						items.Add(root.ChildNodes[i].ChildNodes[j]);
				}
			}
			return items;
		}

		/// <summary>
		/// Replaces all section elements of the root by one empty section element, in the place of
		/// the first one (or last when there was none), and returns it.
		/// </summary>
		internal static XmlElement NewSection(XmlDocument doc, string section)
		{
			XmlNode root = doc.DocumentElement;
			XmlElement newSection = doc.CreateElement(section);
			XmlNode first = null;
			// The loop walks backwards, and each match replaces the remembered one, which lies
			// after it and is removed; only nodes at higher indices are removed, so i stays valid.
			// Example: with sections at children 1 and 4, at i=4 first is node 4; at i=1 node 4 is
			// removed and first becomes node 1, which is then replaced.
			for (int i = root.ChildNodes.Count - 1; i >= 0; i--)
			{
				if (root.ChildNodes[i].Name.CompareTo(section) != 0)
					continue;
				if (first != null)
					root.RemoveChild(first);
				first = root.ChildNodes[i];
			}
			if (first != null)
				root.ReplaceChild(newSection, first);
			else
				root.AppendChild(newSection);
			return newSection;
		}

		private void frmConfigureControlSequence_Load(object sender, EventArgs e)
		{
			ListControlSequences.Clear();
			ArrayList nodes = ReadItems(ConfigurationFile, "listControlSequence", "controlSequence");
			for (int i = 0; i < nodes.Count; i++)
				ListControlSequences.Add(((XmlNode)nodes[i]).InnerText);
			ShowListControlSequences();
		}

		private void ShowListControlSequences()
		{
			listBoxSequences.Items.Clear();
			for (int i = 0; i < ListControlSequences.Count; i++)
				listBoxSequences.Items.Add(ListControlSequences[i]);
		}

		private void SaveToConfigureFile()
		{
			XmlDocument doc = LoadConfiguration(ConfigurationFile);
			XmlElement list = NewSection(doc, "listControlSequence");
			for (int i = 0; i < ListControlSequences.Count; i++)
			{
				XmlElement node = doc.CreateElement("controlSequence");
				node.InnerText = (string)ListControlSequences[i];
				list.AppendChild(node);
			}
			// Save writes the whole loaded document back, so sections other than
			// listControlSequence are kept as they were read.
			doc.Save(ConfigurationFile);
		}

		/// <summary>
		/// A control sequence holds amino acids of the configuration and '0' for an empty layer,
		/// as in 0000GGGDYKDDDDK.
		/// </summary>
		private bool isValidSequence(string sequence)
		{
			if (sequence == "")
				return false;
			for (int i = 0; i < sequence.Length; i++)
			{
				if (sequence[i] != '0' && !util.isAminoAcid(sequence[i]))
					return false;
			}
			return true;
		}

		/// <summary>
		/// With a row selected the entry is replaced in place, otherwise a new entry is appended.
		/// </summary>
		private void butAdd_Click(object sender, EventArgs e)
		{
			// Trimming and upper-casing before the check means text such as " gggdyk " is
			// validated and stored as GGGDYK.
			string sequence = txtSequence.Text.Trim().ToUpper();
			if (!isValidSequence(sequence))
			{
				MessageBox.Show("Please enter a control sequence of amino acids, with 0 for an empty position!", "Warning");
				return;
			}
			int selIndex = listBoxSequences.SelectedIndex;
			// The duplicate test skips the selected row, so saving an entry unchanged is not
			// reported as a duplicate of itself.
			for (int i = 0; i < ListControlSequences.Count; i++)
			{
				if (i != selIndex && sequence.CompareTo((string)ListControlSequences[i]) == 0)
				{
					MessageBox.Show("This control sequence is already in the list!", "Warning");
					return;
				}
			}
			if (selIndex >= 0)
				ListControlSequences[selIndex] = sequence;
			else
			{
				ListControlSequences.Add(sequence);
				selIndex = ListControlSequences.Count - 1;
			}
			SaveToConfigureFile();
			ShowListControlSequences();
			// Refilling the box cleared its selection; reselecting the edited or added row makes a
			// following Add replace that entry instead of appending.
			listBoxSequences.SelectedIndex = selIndex;
		}

		private void butNew_Click(object sender, EventArgs e)
		{
			txtSequence.Text = "";
			// With no selection the next Add appends.
			listBoxSequences.ClearSelected();
			txtSequence.Focus();
		}

		/// <summary>
		/// The last entry stays: the control sequence dialog selects the first entry of the list.
		/// </summary>
		private void butRemove_Click(object sender, EventArgs e)
		{
			int selIndex = listBoxSequences.SelectedIndex;
			if (selIndex < 0)
				return;
			if (ListControlSequences.Count == 1)
			{
				MessageBox.Show("At least one control sequence is needed!", "Warning");
				return;
			}
			ListControlSequences.RemoveAt(selIndex);
			SaveToConfigureFile();
			ShowListControlSequences();
			// After the refill no row is selected, so a following Add appends.
			txtSequence.Text = "";
		}

		private void butClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void listBoxSequences_SelectedIndexChanged(object sender, EventArgs e)
		{
			// An index of -1, as after ClearSelected, leaves the typed text alone.
			if (listBoxSequences.SelectedIndex >= 0)
				txtSequence.Text = (string)ListControlSequences[listBoxSequences.SelectedIndex];
		}

		/// <summary>
		/// Amino-acid letters (upper-cased as typed), '0', backspace and Ctrl combinations such as
		/// paste get through.
		/// </summary>
		private void txtSequence_KeyPress(object sender, KeyPressEventArgs e)
		{
			char key = char.ToUpper(e.KeyChar);
			// Only letters reach isAminoAcid; digits other than 0 and other characters fall to the
			// next test.
			if (key == '0' || (char.IsLetter(key) && util.isAminoAcid(key)))
				e.KeyChar = key;
			else if (e.KeyChar != '\b' && (Control.ModifierKeys & Keys.Control) == 0)
				e.Handled = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfigureControlSequence));
			this.panel1 = new System.Windows.Forms.Panel();
			this.listBoxSequences = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtSequence = new System.Windows.Forms.TextBox();
			this.butNew = new System.Windows.Forms.Button();
			this.butAdd = new System.Windows.Forms.Button();
			this.butRemove = new System.Windows.Forms.Button();
			this.butClose = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.listBoxSequences);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.txtSequence);
			this.panel1.Controls.Add(this.butNew);
			this.panel1.Controls.Add(this.butAdd);
			this.panel1.Controls.Add(this.butRemove);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(400, 250);
			this.panel1.TabIndex = 0;
			// 
			// listBoxSequences
			// 
			this.listBoxSequences.FormattingEnabled = true;
			this.listBoxSequences.Location = new System.Drawing.Point(20, 16);
			this.listBoxSequences.Name = "listBoxSequences";
			this.listBoxSequences.Size = new System.Drawing.Size(260, 160);
			this.listBoxSequences.TabIndex = 0;
			this.listBoxSequences.SelectedIndexChanged += new System.EventHandler(this.listBoxSequences_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(20, 194);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(92, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Control sequence";
			// 
			// txtSequence
			// 
			this.txtSequence.Location = new System.Drawing.Point(20, 212);
			this.txtSequence.Name = "txtSequence";
			this.txtSequence.Size = new System.Drawing.Size(260, 20);
			this.txtSequence.TabIndex = 2;
			this.txtSequence.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSequence_KeyPress);
			// 
			// butNew
			// 
			this.butNew.Location = new System.Drawing.Point(300, 16);
			this.butNew.Name = "butNew";
			this.butNew.Size = new System.Drawing.Size(75, 23);
			this.butNew.TabIndex = 3;
			this.butNew.Text = "New";
			this.butNew.UseVisualStyleBackColor = true;
			this.butNew.Click += new System.EventHandler(this.butNew_Click);
			// 
			// butAdd
			// 
			this.butAdd.Location = new System.Drawing.Point(300, 210);
			this.butAdd.Name = "butAdd";
			this.butAdd.Size = new System.Drawing.Size(75, 23);
			this.butAdd.TabIndex = 4;
			this.butAdd.Text = "Add";
			this.butAdd.UseVisualStyleBackColor = true;
			this.butAdd.Click += new System.EventHandler(this.butAdd_Click);
			// 
			// butRemove
			// 
			this.butRemove.Location = new System.Drawing.Point(300, 45);
			this.butRemove.Name = "butRemove";
			this.butRemove.Size = new System.Drawing.Size(75, 23);
			this.butRemove.TabIndex = 5;
			this.butRemove.Text = "Remove";
			this.butRemove.UseVisualStyleBackColor = true;
			this.butRemove.Click += new System.EventHandler(this.butRemove_Click);
			// 
			// butClose
			// 
			this.butClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butClose.Location = new System.Drawing.Point(300, 258);
			this.butClose.Name = "butClose";
			this.butClose.Size = new System.Drawing.Size(75, 23);
			this.butClose.TabIndex = 6;
			this.butClose.Text = "Close";
			this.butClose.UseVisualStyleBackColor = true;
			this.butClose.Click += new System.EventHandler(this.butClose_Click);
			// 
			// frmConfigureControlSequence
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.butClose;
			this.ClientSize = new System.Drawing.Size(400, 290);
			this.Controls.Add(this.butClose);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmConfigureControlSequence";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Control sequences";
			this.Load += new System.EventHandler(this.frmConfigureControlSequence_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
