using System;
using System.Windows.Forms;

namespace ValnoNo
{
    /// <summary>
    /// Input panel for one spot-based array template, all lengths in µm: the array, its working
    /// area and the spot grid (first spot X0/Y0, spot distances, spot diameter). Leave handlers
    /// derive the working area's column and row counts from its size and the spot distances, the
    /// same way frmArrayTemplateConfiguration fills them when a template is selected.
    /// </summary>
    public class ucArrayTemplateSpot : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBox1;
        private Label label1;
        private TextBox txtSlideName;
        private Label label2;
        private TextBox numWidth;
        private Label label3;
        private TextBox numHeight;
        private GroupBox groupBox2;
        private Label label4;
        private TextBox numWorkAreaStartX;
        private Label label5;
        private TextBox numWorkAreaStartY;
        private Label label6;
        private TextBox numWorkAreaWidth;
        private Label label7;
        private TextBox numWorkAreaHeight;
        private Label label8;
        private TextBox numWAColumns;
        private Label label9;
        private TextBox numWARows;
        private GroupBox groupBox3;
        private Label label10;
        private TextBox numX0;
        private Label label11;
        private TextBox numY0;
        private Label label12;
        private TextBox numDistantX;
        private Label label13;
        private TextBox numDistantY;
        private Label label14;
        private TextBox numSpotDiameter;

        #region public properties
        // Each getter parses the current text and throws FormatException on empty or non-numeric
        // text, so call isFullFill first.
        public string ArrayName
        {
            get { return txtSlideName.Text.Trim(); }
            set { txtSlideName.Text = value; }
        }

        public float ArrayWidth
        {
            get { return Convert.ToSingle(numWidth.Text.Trim()); }
            set { numWidth.Text = value.ToString(); }
        }

        public float ArrayHeight
        {
            get { return Convert.ToSingle(numHeight.Text.Trim()); }
            set { numHeight.Text = value.ToString(); }
        }

        public float WorkingAreaX
        {
            get { return Convert.ToSingle(numWorkAreaStartX.Text.Trim()); }
            set { numWorkAreaStartX.Text = value.ToString(); }
        }

        public float WorkingAreaY
        {
            get { return Convert.ToSingle(numWorkAreaStartY.Text.Trim()); }
            set { numWorkAreaStartY.Text = value.ToString(); }
        }

        public float WorkingAreaWidth
        {
            get { return Convert.ToSingle(numWorkAreaWidth.Text.Trim()); }
            set { numWorkAreaWidth.Text = value.ToString(); }
        }

        public float WorkingAreaHeight
        {
            get { return Convert.ToSingle(numWorkAreaHeight.Text.Trim()); }
            set { numWorkAreaHeight.Text = value.ToString(); }
        }

        public float X0
        {
            get { return Convert.ToSingle(numX0.Text.Trim()); }
            set { numX0.Text = value.ToString(); }
        }

        public float Y0
        {
            get { return Convert.ToSingle(numY0.Text.Trim()); }
            set { numY0.Text = value.ToString(); }
        }

        public float DistantX
        {
            get { return Convert.ToSingle(numDistantX.Text.Trim()); }
            set { numDistantX.Text = value.ToString(); }
        }

        public float DistantY
        {
            get { return Convert.ToSingle(numDistantY.Text.Trim()); }
            set { numDistantY.Text = value.ToString(); }
        }

        public float SpotDiameter
        {
            get { return Convert.ToSingle(numSpotDiameter.Text.Trim()); }
            set { numSpotDiameter.Text = value.ToString(); }
        }

        /// <summary>
        /// Derived counts, shown read-only; isFullFill does not check them.
        /// </summary>
        public float WorkingAreaColumns
        {
            // The count is read as an int and widened to float. The box stays empty until both a
            // size and its distance have been read or the setter ran, and after ClearAll, and then
            // this getter throws FormatException.
            get { return Convert.ToInt32(numWAColumns.Text.Trim()); }
            set { numWAColumns.Text = value.ToString(); }
        }

        public float WorkingAreaRows
        {
            get { return Convert.ToInt32(numWARows.Text.Trim()); }
            set { numWARows.Text = value.ToString(); }
        }
        #endregion

        public ucArrayTemplateSpot()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Leaves every box empty, so isFullFill returns false and every numeric getter throws
        /// until the boxes are filled again.
        /// </summary>
        public void ClearAll()
        {
            txtSlideName.Text = "";
            numWidth.Text = "";
            numHeight.Text = "";
            numWorkAreaStartX.Text = "";
            numWorkAreaStartY.Text = "";
            numWorkAreaWidth.Text = "";
            numWorkAreaHeight.Text = "";
            numWAColumns.Text = "";
            numWARows.Text = "";
            numX0.Text = "";
            numY0.Text = "";
            numDistantX.Text = "";
            numDistantY.Text = "";
            numSpotDiameter.Text = "";
        }

        public void FocusArrayName()
        {
            txtSlideName.Focus();
        }

        /// <summary>
        /// Only the fields the user types into are checked, not the derived counts.
        /// </summary>
        public bool isFullFill()
        {
            bool flag = true;
            // Only an exactly empty box counts as missing; a box holding only spaces passes.
            if ((txtSlideName.Text == "") ||
                (numWidth.Text == "") ||
                (numHeight.Text == "") ||
                (numWorkAreaStartX.Text == "") ||
                (numWorkAreaStartY.Text == "") ||
                (numWorkAreaWidth.Text == "") ||
                (numWorkAreaHeight.Text == "") ||
                (numX0.Text == "") ||
                (numY0.Text == "") ||
                (numDistantX.Text == "") ||
                (numDistantY.Text == "") ||
                (numSpotDiameter.Text == "")) flag = false;

            return flag;
        }

        /// <summary>
        /// Compares the text of each field with the stored value's ToString, so a value typed in
        /// another form ("2.50" against 2.5) counts as a change.
        /// </summary>
        public bool checkChanged(ArrayTemplate arr)
        {
            bool flag = false;
            // The Width and Height boxes are compared with the template's SlideWidth and
            // SlideHeight, and the name is compared untrimmed, unlike ArrayName. The derived
            // counts are not compared.
            if ((txtSlideName.Text != arr.Name) ||
                (numWidth.Text != arr.SlideWidth.ToString()) ||
                (numHeight.Text != arr.SlideHeight.ToString()) ||
                (numWorkAreaStartX.Text != arr.WorkingAreaX.ToString()) ||
                (numWorkAreaStartY.Text != arr.WorkingAreaY.ToString()) ||
                (numWorkAreaWidth.Text != arr.WorkingAreaWidth.ToString()) ||
                (numWorkAreaHeight.Text != arr.WorkingAreaHeight.ToString()) ||
                (numX0.Text != arr.X0.ToString()) ||
                (numY0.Text != arr.Y0.ToString()) ||
                (numDistantX.Text != arr.DistantX.ToString()) ||
                (numDistantY.Text != arr.DistantY.ToString()) ||
                (numSpotDiameter.Text != arr.SpotDiameter.ToString())
                ) flag = true;

            return flag;
        }

        /// <summary>
        /// Columns are the working width over the X distance, rounded as the dialog does: 18000 /
        /// 1500 gives 12. An empty, unreadable or zero value leaves the count as it was.
        /// </summary>
        private void UpdateColumnsRows(object sender, EventArgs e)
        {
            float size, distance;
            // The distance > 0 test keeps out a division by zero, which would give infinity, and
            // Convert.ToInt32 throws OverflowException on infinity.
            if (float.TryParse(numWorkAreaWidth.Text.Trim(), out size) &&
                float.TryParse(numDistantX.Text.Trim(), out distance) && distance > 0)
                numWAColumns.Text = Convert.ToInt32(size / distance).ToString();
            // Rows are derived apart from columns, from the height and the Y distance, so a box
            // that fails to parse on one side leaves the other count updated.
            if (float.TryParse(numWorkAreaHeight.Text.Trim(), out size) &&
                float.TryParse(numDistantY.Text.Trim(), out distance) && distance > 0)
                numWARows.Text = Convert.ToInt32(size / distance).ToString();
        }

        /// <summary>
        /// Only digits, '.' and Backspace get through.
        /// </summary>
        private void numFloatControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            // No minus sign or comma passes, so a typed value is never negative and uses '.' as
            // its decimal point.
            if (!(char.IsDigit(e.KeyChar)))
            {
                if ((e.KeyChar == '.')) return;
                if ((e.KeyChar == (Char)Keys.Back)) return;
                e.Handled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds one label and box pair and adds both to the group box. The label is passed by ref
        /// so the class field ends up holding the new Label. Only editable boxes get the key
        /// filter.
        /// </summary>
        private TextBox AddField(GroupBox box, ref Label label, string text, int x, int y, bool readOnly)
        {
            label = new Label();
            label.AutoSize = true;
            // The label sits 3 px lower than its box so its text lines up with the box's text.
            label.Location = new System.Drawing.Point(x, y + 3);
            label.Text = text;
            TextBox field = new TextBox();
            // The box sits 107 px right of its label, the same offset as the hand-placed name box
            // (11 to 118), so all boxes in a column line up.
            field.Location = new System.Drawing.Point(x + 107, y);
            field.Size = new System.Drawing.Size(75, 20);
            field.ReadOnly = readOnly;
            if (!readOnly)
                field.KeyPress += new KeyPressEventHandler(this.numFloatControl_KeyPress);
            box.Controls.Add(label);
            box.Controls.Add(field);
            return field;
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(6, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(410, 70);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Array";
            this.label1 = new System.Windows.Forms.Label();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 17);
            this.label1.Text = "Name";
            this.txtSlideName = new System.Windows.Forms.TextBox();
            this.txtSlideName.Location = new System.Drawing.Point(118, 14);
            this.txtSlideName.Name = "txtSlideName";
            this.txtSlideName.Size = new System.Drawing.Size(276, 20);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtSlideName);
            this.numWidth = AddField(groupBox1, ref label2, "Width (µm)", 11, 43, false);
            this.numHeight = AddField(groupBox1, ref label3, "Height (µm)", 212, 43, false);
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(6, 72);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(410, 97);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Working area";
            this.numWorkAreaStartX = AddField(groupBox2, ref label4, "Start X (µm)", 11, 16, false);
            this.numWorkAreaStartY = AddField(groupBox2, ref label5, "Start Y (µm)", 212, 16, false);
            this.numWorkAreaWidth = AddField(groupBox2, ref label6, "Width (µm)", 11, 42, false);
            this.numWorkAreaHeight = AddField(groupBox2, ref label7, "Height (µm)", 212, 42, false);
            this.numWAColumns = AddField(groupBox2, ref label8, "Number of columns", 11, 68, true);
            this.numWARows = AddField(groupBox2, ref label9, "Number of rows", 212, 68, true);
            this.numWorkAreaWidth.Leave += new System.EventHandler(this.UpdateColumnsRows);
            this.numWorkAreaHeight.Leave += new System.EventHandler(this.UpdateColumnsRows);
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(6, 171);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(410, 97);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Spot";
            this.numX0 = AddField(groupBox3, ref label10, "First spot X (µm)", 11, 16, false);
            this.numY0 = AddField(groupBox3, ref label11, "First spot Y (µm)", 212, 16, false);
            this.numDistantX = AddField(groupBox3, ref label12, "Distance X (µm)", 11, 42, false);
            this.numDistantY = AddField(groupBox3, ref label13, "Distance Y (µm)", 212, 42, false);
            this.numSpotDiameter = AddField(groupBox3, ref label14, "Diameter (µm)", 11, 68, false);
            this.numDistantX.Leave += new System.EventHandler(this.UpdateColumnsRows);
            this.numDistantY.Leave += new System.EventHandler(this.UpdateColumnsRows);
            // 
            // ucArrayTemplateSpot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "ucArrayTemplateSpot";
            this.Size = new System.Drawing.Size(420, 281);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
