/*
 * Shows a slide's size and start position read-only, and offers its name and three drop-down lists
 * for editing. Load fills the lists from the configuration file and then clears the edit state
 * that filling raised. Each edit runs Edited, which enables Apply and clears applyFlag. Apply and
 * OK both go through UpdateSlide, which checks the name against ListSlides before writing
 * anything, and applyFlag lets OK skip a second update when Apply has already stored the current
 * state.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace ValnoNo
{
	/// <summary>
	/// Properties of a slide on the array: its name, control sequences and combination pattern,
	/// with its size and start position shown. The caller sets ConfigurationFile, SlideIndex,
	/// ListSlides, CurrentSlide (the slide in ListSlides at SlideIndex) and frmParent; OK and
	/// Apply write the edited fields into CurrentSlide and hand it to frmParent.updateStatus.
	/// </summary>
	public class frmEditSlideProperties : Form
	{
		public string ConfigurationFile;
		public Slide CurrentSlide;
		public int SlideIndex;
		/// <summary>
		/// Read only by the duplicate-name check.
		/// </summary>
		public ArrayList ListSlides;
		public MainForm frmParent;
		/// <summary>
		/// Set once Apply has handed the slide over; an edit after it clears it again.
		/// </summary>
		private bool applyFlag;

		private IContainer components;
		private Panel panel1;
		private Label label7;
		private TextBox txtName;
		private Label label3;
		private TextBox numWidth;
		private Label label4;
		private TextBox numHeight;
		private Label label5;
		private ComboBox cboControlSequence1;
		private Label label6;
		private ComboBox cboControlSequence2;
		private Label label8;
		private ComboBox cboBorderPattern;
		private GroupBox groupBox1;
		private Label label9;
		private TextBox txtFrameRow;
		private Label label10;
		private TextBox txtFrameColumn;
		private Button butOK;
		private Button butCancel;
		private Button butApply;

		public frmEditSlideProperties()
		{
			InitializeComponent();
			applyFlag = false;
		}

		/// <summary>
		/// Offers the entries of the configuration file and selects the slide's own value, which
		/// is added to the list when the file no longer holds it.
		/// </summary>
		private void FillCombo(ComboBox combo, string section, string item, string value)
		{
			// Each returned node's InnerText becomes one entry, so ConfigurationFile must be set
			// before Load runs.
			ArrayList nodes = frmConfigureControlSequence.ReadItems(ConfigurationFile, section, item);
			combo.Items.Clear();
			for (int i = 0; i < nodes.Count; i++)
				combo.Items.Add(((XmlNode)nodes[i]).InnerText);
			// A null or empty value is not added, so it ends up selected only if the file itself
			// lists it; a value the file lacks, such as a pattern removed from it, is appended and
			// selected.
			if (!string.IsNullOrEmpty(value) && !combo.Items.Contains(value))
				combo.Items.Add(value);
			combo.SelectedItem = value;
		}

		private void frmEditSlideProperties_Load(object sender, EventArgs e)
		{
			txtName.Text = CurrentSlide.Name;
			numWidth.Text = CurrentSlide.Width.ToString();
			numHeight.Text = CurrentSlide.Height.ToString();
			// StartRow and StartColumn are zero-based and are shown one-based.
			txtFrameRow.Text = (CurrentSlide.StartRow + 1).ToString();
			txtFrameColumn.Text = (CurrentSlide.StartColumn + 1).ToString();
			FillCombo(cboControlSequence1, "listControlSequence", "controlSequence", CurrentSlide.ControlSequence1);
			FillCombo(cboControlSequence2, "listControlSequence", "controlSequence", CurrentSlide.ControlSequence2);
			FillCombo(cboBorderPattern, "borderPattern", "pattern", CurrentSlide.BorderPattern);
			// Filling the boxes raised the change handlers; nothing is edited yet.
			applyFlag = false;
			butApply.Enabled = false;
		}

		/// <summary>
		/// The name must be given and differ from the other slides' names; the slide is left
		/// unchanged otherwise.
		/// </summary>
		private bool UpdateSlide()
		{
			string name = txtName.Text.Trim();
			if (name == "" || isSameName(name))
			{
				MessageBox.Show("Please enter a unique slide name!", "Warning");
				return false;
			}
			// All three fields are written before updateStatus runs, so the main window sees the
			// complete edit.
			CurrentSlide.Name = name;
			// An empty selection keeps what the slide holds.
			if (cboControlSequence1.SelectedIndex >= 0)
				CurrentSlide.ControlSequence1 = cboControlSequence1.Text;
			if (cboControlSequence2.SelectedIndex >= 0)
				CurrentSlide.ControlSequence2 = cboControlSequence2.Text;
			if (cboBorderPattern.SelectedIndex >= 0)
				CurrentSlide.BorderPattern = cboBorderPattern.Text;
			// There is no null check here, so frmParent must be set before OK or Apply is pressed.
			frmParent.updateStatus(CurrentSlide, SlideIndex);
			return true;
		}

		private bool isSameName(string name)
		{
			// The skip uses reference inequality, so CurrentSlide must be the very object stored
			// in ListSlides; a copy would match its own unchanged name and be refused.
			for (int i = 0; i < ListSlides.Count; i++)
			{
				Slide slide = (Slide)ListSlides[i];
				// String.CompareTo compares case-sensitively under the current culture, so "Slide
				// A" and "slide a" count as different names.
				if (slide != CurrentSlide && name.CompareTo(slide.Name) == 0)
					return true;
			}
			return false;
		}

		private void butOK_Click(object sender, EventArgs e)
		{
			// After an Apply with nothing edited since, the slide is already up to date.
			if (!applyFlag && !UpdateSlide())
				return;
			// A refused name returns above, which leaves the form open behind the warning.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void butCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void butApply_Click(object sender, EventArgs e)
		{
			// If the name is refused, Apply stays enabled and applyFlag keeps its value, so the
			// user can correct the name and try again.
			if (UpdateSlide())
			{
				applyFlag = true;
				butApply.Enabled = false;
			}
		}

		/// <summary>
		/// Handles the name box's TextChanged event and the three lists' SelectedIndexChanged
		/// events.
		/// </summary>
		private void Edited(object sender, EventArgs e)
		{
			applyFlag = false;
			butApply.Enabled = true;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditSlideProperties));
			this.panel1 = new System.Windows.Forms.Panel();
			this.label7 = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.numWidth = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.numHeight = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.cboControlSequence1 = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.cboControlSequence2 = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.cboBorderPattern = new System.Windows.Forms.ComboBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtFrameRow = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txtFrameColumn = new System.Windows.Forms.TextBox();
			this.butOK = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.butApply = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.txtName);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.numWidth);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.numHeight);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.cboControlSequence1);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.cboControlSequence2);
			this.panel1.Controls.Add(this.label8);
			this.panel1.Controls.Add(this.cboBorderPattern);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(549, 264);
			this.panel1.TabIndex = 3;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(34, 19);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(35, 13);
			this.label7.TabIndex = 0;
			this.label7.Text = "Name";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(180, 16);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(335, 20);
			this.txtName.TabIndex = 1;
			this.txtName.TextChanged += new System.EventHandler(this.Edited);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(34, 47);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(98, 13);
			this.label3.TabIndex = 2;
			this.label3.Text = "Number of columns";
			// 
			// numWidth
			// 
			this.numWidth.BackColor = System.Drawing.SystemColors.Control;
			this.numWidth.Location = new System.Drawing.Point(180, 44);
			this.numWidth.Name = "numWidth";
			this.numWidth.ReadOnly = true;
			this.numWidth.Size = new System.Drawing.Size(335, 20);
			this.numWidth.TabIndex = 3;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(34, 75);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(81, 13);
			this.label4.TabIndex = 4;
			this.label4.Text = "Number of rows";
			// 
			// numHeight
			// 
			this.numHeight.BackColor = System.Drawing.SystemColors.Control;
			this.numHeight.Location = new System.Drawing.Point(180, 72);
			this.numHeight.Name = "numHeight";
			this.numHeight.ReadOnly = true;
			this.numHeight.Size = new System.Drawing.Size(335, 20);
			this.numHeight.TabIndex = 5;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(34, 103);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(99, 13);
			this.label5.TabIndex = 6;
			this.label5.Text = "Control sequence 1";
			// 
			// cboControlSequence1
			// 
			this.cboControlSequence1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboControlSequence1.FormattingEnabled = true;
			this.cboControlSequence1.Location = new System.Drawing.Point(180, 100);
			this.cboControlSequence1.Name = "cboControlSequence1";
			this.cboControlSequence1.Size = new System.Drawing.Size(335, 21);
			this.cboControlSequence1.TabIndex = 7;
			this.cboControlSequence1.SelectedIndexChanged += new System.EventHandler(this.Edited);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(34, 131);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(99, 13);
			this.label6.TabIndex = 8;
			this.label6.Text = "Control sequence 2";
			// 
			// cboControlSequence2
			// 
			this.cboControlSequence2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboControlSequence2.FormattingEnabled = true;
			this.cboControlSequence2.Location = new System.Drawing.Point(180, 128);
			this.cboControlSequence2.Name = "cboControlSequence2";
			this.cboControlSequence2.Size = new System.Drawing.Size(335, 21);
			this.cboControlSequence2.TabIndex = 9;
			this.cboControlSequence2.SelectedIndexChanged += new System.EventHandler(this.Edited);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(34, 159);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(101, 13);
			this.label8.TabIndex = 10;
			this.label8.Text = "Combination pattern";
			// 
			// cboBorderPattern
			// 
			this.cboBorderPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBorderPattern.FormattingEnabled = true;
			this.cboBorderPattern.Location = new System.Drawing.Point(180, 156);
			this.cboBorderPattern.Name = "cboBorderPattern";
			this.cboBorderPattern.Size = new System.Drawing.Size(335, 21);
			this.cboBorderPattern.TabIndex = 11;
			this.cboBorderPattern.SelectedIndexChanged += new System.EventHandler(this.Edited);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.txtFrameRow);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.txtFrameColumn);
			this.groupBox1.Location = new System.Drawing.Point(28, 192);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(495, 50);
			this.groupBox1.TabIndex = 12;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Start position";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(44, 22);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(29, 13);
			this.label9.TabIndex = 0;
			this.label9.Text = "Row";
			// 
			// txtFrameRow
			// 
			this.txtFrameRow.Location = new System.Drawing.Point(94, 19);
			this.txtFrameRow.Name = "txtFrameRow";
			this.txtFrameRow.ReadOnly = true;
			this.txtFrameRow.Size = new System.Drawing.Size(100, 20);
			this.txtFrameRow.TabIndex = 1;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(282, 22);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(42, 13);
			this.label10.TabIndex = 2;
			this.label10.Text = "Column";
			// 
			// txtFrameColumn
			// 
			this.txtFrameColumn.Location = new System.Drawing.Point(342, 19);
			this.txtFrameColumn.Name = "txtFrameColumn";
			this.txtFrameColumn.ReadOnly = true;
			this.txtFrameColumn.Size = new System.Drawing.Size(100, 20);
			this.txtFrameColumn.TabIndex = 3;
			// 
			// butOK
			// 
			this.butOK.Location = new System.Drawing.Point(288, 272);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(75, 23);
			this.butOK.TabIndex = 4;
			this.butOK.Text = "OK";
			this.butOK.UseVisualStyleBackColor = true;
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			// 
			// butCancel
			// 
			this.butCancel.Location = new System.Drawing.Point(370, 272);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(75, 23);
			this.butCancel.TabIndex = 5;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseVisualStyleBackColor = true;
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// butApply
			// 
			this.butApply.Location = new System.Drawing.Point(451, 272);
			this.butApply.Name = "butApply";
			this.butApply.Size = new System.Drawing.Size(75, 23);
			this.butApply.TabIndex = 6;
			this.butApply.Text = "Apply";
			this.butApply.UseVisualStyleBackColor = true;
			this.butApply.Click += new System.EventHandler(this.butApply_Click);
			// 
			// frmEditSlideProperties
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(549, 304);
			this.Controls.Add(this.butApply);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEditSlideProperties";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Slide properties";
			this.Load += new System.EventHandler(this.frmEditSlideProperties_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
