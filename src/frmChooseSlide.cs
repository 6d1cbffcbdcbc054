/*
 * Lists the microscope slides read from the configuration file in a drop-down, shows the chosen
 * slide's columns and rows in read-only boxes, and on OK copies them to the public fields for the
 * caller. Load fills ListMicroscopeSlides and the combo box in the same order, so a combo index is
 * also an index into that list for the selection and OK handlers. With no slide configured, OK is
 * disabled and a notice is shown instead.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValnoNo
{
	/// <summary>
	/// Chooses the microscope slide that a new slide is drawn with. The caller sets
	/// ConfigurationFile, and after OK reads SlideWidth (columns) and SlideHeight (rows) of the
	/// chosen slide; both stay 0 when the dialog is closed without OK.
	/// </summary>
	public class frmChooseSlide : Form
	{
		public string ConfigurationFile;
		public int SlideWidth;
		public int SlideHeight;
		private ArrayList ListMicroscopeSlides;

		private IContainer components;
		private Panel panel1;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label lblInform;
		private ComboBox cboSlide;
		private TextBox numWidth;
		private TextBox numHeight;
		private Button butOK;
		private Button butCancel;

		public frmChooseSlide()
		{
			InitializeComponent();
			ListMicroscopeSlides = new ArrayList();
		}

		private void frmChooseSlide_Load(object sender, EventArgs e)
		{
			SlideWidth = 0;
			SlideHeight = 0;
			// The combo box is rebuilt from this list on each load, so its items and the list stay
			// index-aligned.
			ListMicroscopeSlides = frmSlideConfiguration.ReadMicroscopeSlides(ConfigurationFile);
			cboSlide.Items.Clear();
			for (int i = 0; i < ListMicroscopeSlides.Count; i++)
				cboSlide.Items.Add(((Slide)ListMicroscopeSlides[i]).Name);
			if (cboSlide.Items.Count > 0)
			{
				// Selecting index 0 raises SelectedIndexChanged, which fills the two read-only
				// boxes with the first slide's size.
				cboSlide.SelectedIndex = 0;
			}
			else
			{
				lblInform.Text = "No microscope slide is configured.";
				butOK.Enabled = false;
			}
		}

		private void cboSlide_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Guards the index of -1 that the box reports while nothing is selected.
			if (cboSlide.SelectedIndex < 0)
				return;
			Slide slide = (Slide)ListMicroscopeSlides[cboSlide.SelectedIndex];
			numWidth.Text = slide.Width.ToString();
			numHeight.Text = slide.Height.ToString();
		}

		private void butOK_Click(object sender, EventArgs e)
		{
			// With no selection, OK does nothing and leaves the dialog open with both fields at 0.
			if (cboSlide.SelectedIndex < 0)
				return;
			Slide slide = (Slide)ListMicroscopeSlides[cboSlide.SelectedIndex];
			SlideWidth = slide.Width;
			SlideHeight = slide.Height;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void butCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChooseSlide));
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lblInform = new System.Windows.Forms.Label();
			this.cboSlide = new System.Windows.Forms.ComboBox();
			this.numWidth = new System.Windows.Forms.TextBox();
			this.numHeight = new System.Windows.Forms.TextBox();
			this.butOK = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.cboSlide);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.numWidth);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.numHeight);
			this.panel1.Controls.Add(this.lblInform);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(400, 130);
			this.panel1.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(30, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(85, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Microscope slide";
			// 
			// cboSlide
			// 
			this.cboSlide.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSlide.FormattingEnabled = true;
			this.cboSlide.Location = new System.Drawing.Point(150, 16);
			this.cboSlide.Name = "cboSlide";
			this.cboSlide.Size = new System.Drawing.Size(220, 21);
			this.cboSlide.TabIndex = 1;
			this.cboSlide.SelectedIndexChanged += new System.EventHandler(this.cboSlide_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(30, 47);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(98, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Number of columns";
			// 
			// numWidth
			// 
			this.numWidth.BackColor = System.Drawing.SystemColors.Control;
			this.numWidth.Location = new System.Drawing.Point(150, 44);
			this.numWidth.Name = "numWidth";
			this.numWidth.ReadOnly = true;
			this.numWidth.Size = new System.Drawing.Size(220, 20);
			this.numWidth.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(30, 73);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(81, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "Number of rows";
			// 
			// numHeight
			// 
			this.numHeight.BackColor = System.Drawing.SystemColors.Control;
			this.numHeight.Location = new System.Drawing.Point(150, 70);
			this.numHeight.Name = "numHeight";
			this.numHeight.ReadOnly = true;
			this.numHeight.Size = new System.Drawing.Size(220, 20);
			this.numHeight.TabIndex = 5;
			// 
			// lblInform
			// 
			this.lblInform.AutoSize = true;
			this.lblInform.Location = new System.Drawing.Point(30, 103);
			this.lblInform.Name = "lblInform";
			this.lblInform.Size = new System.Drawing.Size(0, 13);
			this.lblInform.TabIndex = 6;
			// 
			// butOK
			// 
			this.butOK.Location = new System.Drawing.Point(214, 138);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(75, 23);
			this.butOK.TabIndex = 7;
			this.butOK.Text = "OK";
			this.butOK.UseVisualStyleBackColor = true;
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			// 
			// butCancel
			// 
			this.butCancel.Location = new System.Drawing.Point(295, 138);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(75, 23);
			this.butCancel.TabIndex = 8;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseVisualStyleBackColor = true;
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// frmChooseSlide
			// 
			this.AcceptButton = this.butOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(400, 170);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmChooseSlide";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New slide";
			this.Load += new System.EventHandler(this.frmChooseSlide_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
