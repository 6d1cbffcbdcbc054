/*
 * Loads the border pattern strings from the configuration file into a list box when the form
 * opens, lets the user add and delete entries, and writes the whole list back on OK. The key
 * handler and the Add button together keep entries to the pattern letters, and Add also refuses
 * empty and duplicate text. Saving replaces only the pattern children and keeps the rest of the
 * XML document.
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
	/// Keeps the list of border patterns in the configuration file: the pattern children of the
	/// borderPattern element, which the frame wizards, the slide and frame dialogs and the marker
	/// control dialog offer in their pattern lists. OK writes the list back; Cancel leaves the
	/// file as it was.
	/// </summary>
	public class frmBorderPattern : Form
	{
		/// <summary>
		/// Both the Load handler and SavePatterns use this path, so the caller sets it before
		/// showing the form.
		/// </summary>
		public string ConfigurationFile;

		/// <summary>
		/// One letter per control peptide, as utilities.encodeBorderPattern codes them: X and Y are
		/// the two control peptides of a frame or slide, Z, O, U and W the further peptides of a
		/// marker control.
		/// </summary>
		private const string PatternLetters = "XYZOUW";

		private IContainer components;
		private Panel panel1;
		private Label label1;
		private ListBox lstPatterns;
		private Label label2;
		private TextBox txtPattern;
		private Button butAdd;
		private Button butDelete;
		private Label lblLetters;
		private Button butOK;
		private Button butCancel;

		public frmBorderPattern()
		{
			InitializeComponent();
		}

		private void frmBorderPattern_Load(object sender, EventArgs e)
		{
			// Clearing first means the list holds only what the file lists each time Load runs.
			lstPatterns.Items.Clear();
			ArrayList patterns = frmConfigureControlSequence.ReadItems(ConfigurationFile, "borderPattern", "pattern");
			for (int i = 0; i < patterns.Count; i++)
			{
				lstPatterns.Items.Add(((XmlNode)patterns[i]).InnerText);
			}
			// The other readers of the file fall back to XY when it lists no pattern.
			if (lstPatterns.Items.Count == 0)
			{
				lstPatterns.Items.Add("XY");
			}
			txtPattern.Text = "";
		}

		private void txtPattern_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Letters are taken in upper case; only the pattern letters, backspace and CTRL
			// combinations such as paste get through.
			e.KeyChar = Char.ToUpper(e.KeyChar);
			// Any other key is dropped by setting Handled; for example 'a' becomes 'A' and gets
			// through, while '1' is discarded.
			if (PatternLetters.IndexOf(e.KeyChar) >= 0 || e.KeyChar == '\b' || (Control.ModifierKeys & Keys.Control) != 0)
			{
				return;
			}
			e.Handled = true;
		}

		private void butAdd_Click(object sender, EventArgs e)
		{
			// Trimming and upper-casing make " xy " equal to a listed "XY" for the duplicate check
			// below.
			string pattern = txtPattern.Text.Trim().ToUpper();
			if (pattern == "")
			{
				MessageBox.Show("Please enter a border pattern!", "Warning");
				return;
			}
			// A pasted text is not filtered by the key handler, so it is checked here.
			for (int i = 0; i < pattern.Length; i++)
			{
				if (PatternLetters.IndexOf(pattern[i]) < 0)
				{
					MessageBox.Show("A border pattern may only hold the letters X, Y, Z, O, U and W!", "Warning");
					return;
				}
			}
			// The check is an exact string match, so a second "XY" is refused but "YX" counts as a
			// new pattern.
			if (lstPatterns.Items.Contains(pattern))
			{
				MessageBox.Show("This border pattern is already in the list!", "Warning");
				return;
			}
			lstPatterns.Items.Add(pattern);
			// Selecting the new entry lets Delete remove it straight away.
			lstPatterns.SelectedIndex = lstPatterns.Items.Count - 1;
			txtPattern.Text = "";
		}

		private void butDelete_Click(object sender, EventArgs e)
		{
			// With nothing selected SelectedIndex is -1 and nothing is removed. An emptied list is
			// still saved with no pattern element, and the next Load then shows XY again.
			if (lstPatterns.SelectedIndex >= 0)
			{
				lstPatterns.Items.RemoveAt(lstPatterns.SelectedIndex);
			}
		}

		private void butOK_Click(object sender, EventArgs e)
		{
			// If SavePatterns throws, the OK result is never set and Close is never called.
			SavePatterns();
			base.DialogResult = DialogResult.OK;
			Close();
		}

		private void butCancel_Click(object sender, EventArgs e)
		{
			// Nothing is written, so additions and deletions are lost.
			base.DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Replaces the pattern children of the first borderPattern element by the list. A file
		/// that does not exist yet is created with the default control sequences that the other
		/// readers write, and the XML declaration they expect in front of the root.
		/// </summary>
		private void SavePatterns()
		{
			XmlDocument document = new XmlDocument();
			if (File.Exists(ConfigurationFile))
			{
				document.Load(ConfigurationFile);
			}
			else
			{
				document.AppendChild(document.CreateXmlDeclaration("1.0", "utf-8", null));
				XmlElement configuration = document.CreateElement("configuration");
				document.AppendChild(configuration);
				XmlElement controls = document.CreateElement("listControlSequence");
				configuration.AppendChild(controls);
				XmlElement control1 = document.CreateElement("controlSequence");
				control1.InnerText = "0000GGGDYKDDDDK";
				controls.AppendChild(control1);
				XmlElement control2 = document.CreateElement("controlSequence");
				control2.InnerText = "00000YPYDVPDYAG";
				controls.AppendChild(control2);
			}
			XmlNode root = document.DocumentElement;
			// The indexer returns the first child element named borderPattern; when there is none,
			// one is appended to the root.
			XmlNode borders = root["borderPattern"];
			if (borders == null)
			{
				borders = document.CreateElement("borderPattern");
				root.AppendChild(borders);
			}
			// Walking backwards keeps the indexes valid while removing. Only children named
			// pattern go, so other children of borderPattern stay.
			for (int i = borders.ChildNodes.Count - 1; i >= 0; i--)
			{
				if (borders.ChildNodes[i].Name.CompareTo("pattern") == 0)
				{
					borders.RemoveChild(borders.ChildNodes[i]);
				}
			}
			// Patterns are written in list box order.
			for (int i = 0; i < lstPatterns.Items.Count; i++)
			{
				XmlElement pattern = document.CreateElement("pattern");
				pattern.InnerText = lstPatterns.Items[i].ToString();
				borders.AppendChild(pattern);
			}
			document.Save(ConfigurationFile);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmBorderPattern));
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.lstPatterns = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtPattern = new System.Windows.Forms.TextBox();
			this.butAdd = new System.Windows.Forms.Button();
			this.butDelete = new System.Windows.Forms.Button();
			this.lblLetters = new System.Windows.Forms.Label();
			this.butOK = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			base.SuspendLayout();
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.lstPatterns);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.txtPattern);
			this.panel1.Controls.Add(this.butAdd);
			this.panel1.Controls.Add(this.butDelete);
			this.panel1.Controls.Add(this.lblLetters);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(380, 230);
			this.panel1.TabIndex = 0;
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(13, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(82, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Border patterns";
			this.lstPatterns.FormattingEnabled = true;
			this.lstPatterns.Location = new System.Drawing.Point(16, 32);
			this.lstPatterns.Name = "lstPatterns";
			this.lstPatterns.Size = new System.Drawing.Size(260, 121);
			this.lstPatterns.TabIndex = 0;
			this.butDelete.Location = new System.Drawing.Point(290, 32);
			this.butDelete.Name = "butDelete";
			this.butDelete.Size = new System.Drawing.Size(75, 23);
			this.butDelete.TabIndex = 1;
			this.butDelete.Text = "Delete";
			this.butDelete.UseVisualStyleBackColor = true;
			this.butDelete.Click += new System.EventHandler(this.butDelete_Click);
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(13, 168);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(66, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "New pattern";
			this.txtPattern.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtPattern.Location = new System.Drawing.Point(90, 165);
			this.txtPattern.Name = "txtPattern";
			this.txtPattern.Size = new System.Drawing.Size(186, 20);
			this.txtPattern.TabIndex = 2;
			this.txtPattern.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPattern_KeyPress);
			this.butAdd.Location = new System.Drawing.Point(290, 163);
			this.butAdd.Name = "butAdd";
			this.butAdd.Size = new System.Drawing.Size(75, 23);
			this.butAdd.TabIndex = 3;
			this.butAdd.Text = "Add";
			this.butAdd.UseVisualStyleBackColor = true;
			this.butAdd.Click += new System.EventHandler(this.butAdd_Click);
			this.lblLetters.AutoSize = true;
			this.lblLetters.Location = new System.Drawing.Point(13, 197);
			this.lblLetters.Name = "lblLetters";
			this.lblLetters.Size = new System.Drawing.Size(330, 13);
			this.lblLetters.TabIndex = 0;
			this.lblLetters.Text = "One letter per control peptide: X, Y (frames, slides), Z, O, U, W (markers)";
			this.butOK.Location = new System.Drawing.Point(209, 236);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(75, 23);
			this.butOK.TabIndex = 4;
			this.butOK.Text = "OK";
			this.butOK.UseVisualStyleBackColor = true;
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			this.butCancel.Location = new System.Drawing.Point(290, 236);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(75, 23);
			this.butCancel.TabIndex = 5;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseVisualStyleBackColor = true;
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			base.CancelButton = this.butCancel;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(378, 268);
			base.Controls.Add(this.butOK);
			base.Controls.Add(this.butCancel);
			base.Controls.Add(this.panel1);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmBorderPattern";
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Border Pattern";
			base.Load += new System.EventHandler(this.frmBorderPattern_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
