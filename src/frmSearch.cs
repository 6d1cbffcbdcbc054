/*
 * Shows a modal dialog where the user picks one of five search kinds with radio buttons and types
 * a value for it. Each radio handler lays out one wide box or two labelled narrow boxes, attaches
 * a matching keystroke filter and records the kind in type. butOK_Click checks the entry, copies
 * it into the matching public field and closes the form only when the entry passes, leaving
 * pressOK true for the caller to read. Before showing the dialog, the caller must set X0, Y0,
 * ArrayWidth and ArrayHeight, because the bound checks read them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

namespace ValnoNo
{   
	/// <summary>
	/// After the form closes, pressOK tells the caller whether a valid OK closed it, and type tells
	/// which of Barcode, X and Y, Row and Column, MotherName or DaughterName holds the criterion.
	/// Fields of the other kinds keep whatever they held before.
	/// </summary>
	public class frmSearch : Form
	{
        public string Barcode;
        public string MotherName;
        public string DaughterName;
        /// <summary>
        /// X and Y are written by float.TryParse in butOK_Click, so a refused entry can still
        /// change them: a failed parse sets them to 0, and a value that fails the bound check stays
        /// stored.
        /// </summary>
        public float X;
        public float Y;
        /// <summary>
        /// Row and Column are written by int.TryParse in butOK_Click in the same way, so they can
        /// change even when the entry is refused.
        /// </summary>
        public int Row;
        public int Column;
        public int type;    // 0: barcode; 1: XY; 2: Row and Column; 3: Mother name; 4: Daughter name
        /// <summary>
        /// ArrayWidth and ArrayHeight are the upper bounds for Column and Row. They start at 0, and
        /// while they are 0 every row or column is refused.
        /// </summary>
        public int ArrayWidth;
        public int ArrayHeight;
        /// <summary>
        /// X0 and Y0 are the lowest X and Y that butOK_Click accepts. The Leave handlers check
        /// against util's X0 and Y0 instead, which are separate values.
        /// </summary>
        public float X0;
        public float Y0;
        public float DistantX;
        public float DistantY;
        public float SpotDiameter;
        /// <summary>
        /// Created in the constructor. Only its X0 and Y0 are read here, in the Leave handlers.
        /// </summary>
        utilities util;
        /// <summary>
        /// Becomes true only when butOK_Click accepts the entry and closes the form. Every refusal
        /// resets it to false, and Cancel leaves the false value set by the constructor.
        /// </summary>
        public bool pressOK;

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton rdDaughterName;
		private System.Windows.Forms.RadioButton rdMotherName;
		private System.Windows.Forms.RadioButton rdRowColumn;
		private System.Windows.Forms.RadioButton rdXY;
		private System.Windows.Forms.RadioButton rdBarcode;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtValue1;
		private System.Windows.Forms.TextBox txtValue2;
		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.Button butCancel;
        /// <summary>
        /// lblValue1, lblValue2 and txtValue2 sit on the form only in the two-value modes. The
        /// single-value modes remove them, so Controls.Contains reflects the layout on show.
        /// </summary>
        private System.Windows.Forms.Label lblValue1;
		private System.Windows.Forms.Label lblValue2;

		private System.ComponentModel.IContainer components;

        public frmSearch()
        {
            // The search kind and the layout are set in frmSearch_Load, not here, so type keeps
            // its default until the form loads.
            InitializeComponent();

            util = new utilities();
            pressOK = false;
        }

        /// <summary>
        /// Checking rdBarcode raises its CheckedChanged, which strips the designer layout down to
        /// one wide box. OK starts disabled until TextBox_TextChanged sees text.
        /// </summary>
        private void frmSearch_Load(object sender, System.EventArgs e)
        {
            rdBarcode.Checked = true;
            type = 0;
            butOK.Enabled = false;
        }

        /// <summary>
        /// Barcode mode uses one wide box with both keystroke filters removed, so any character can
        /// be typed. The handler has no Checked test, so it runs on check and uncheck alike and
        /// sets type to 0 each time.
        /// </summary>
        private void rdBarcode_CheckedChanged(object sender, System.EventArgs e)
        {
            txtValue1.Location = new Point(18, 111);
            txtValue1.Name = "txtValue1";
            txtValue1.Size = new Size(341, 20);
            txtValue1.TabIndex = 1;
            // Removing a handler that was never attached has no effect, so both removals work
            // whatever mode came before.
            txtValue1.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(floatTextBox_KeyPress);
            txtValue1.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(numberTextBox_KeyPress);
            txtValue1.TextChanged += new System.EventHandler(this.TextBox_TextChanged);

            // All four controls are removed first so every mode starts from the same empty area,
            // and only the controls it needs are added back.
            if (this.Controls.Contains(this.lblValue2) == true)
            {
                this.Controls.Remove(this.lblValue2);
            }
            if (this.Controls.Contains(this.lblValue1) == true)
            {
                this.Controls.Remove(this.lblValue1);
            }
            if (this.Controls.Contains(this.txtValue2) == true)
            {
                this.Controls.Remove(this.txtValue2);
            }
            if (this.Controls.Contains(this.txtValue1) == true)
            {
                this.Controls.Remove(this.txtValue1);
            }
            this.Controls.Add(this.txtValue1);

            type = 0;
        }

        /// <summary>
        /// XY mode shows two narrow boxes labelled in millimetres, each with the float filter.
        /// </summary>
        private void rdXY_CheckedChanged(object sender, System.EventArgs e)
        {
            // CheckedChanged also fires on the button being unchecked, which must not add its filter.
            if (!rdXY.Checked) return;
            lblValue1.AutoSize = true;
            lblValue1.Location = new Point(21, 114);
            lblValue1.Text = "X (mm)";

            lblValue2.AutoSize = true;
            lblValue2.Location = new Point(205, 114);
            lblValue2.Text = "Y (mm)";

            txtValue1.Location = new Point(61, 111);
            txtValue1.Name = "txtValue1";
            txtValue1.Size = new Size(100, 20);
            txtValue1.TabIndex = 1;
            // The number filter is taken off before the float filter goes on, so a box coming from
            // Row and Column mode ends up with only one filter.
            txtValue1.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(numberTextBox_KeyPress);
            txtValue1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(floatTextBox_KeyPress);
            txtValue1.TextChanged += new System.EventHandler(this.TextBox_TextChanged);

            txtValue2.Location = new Point(250, 111);
            txtValue2.Name = "txtValue2";
            txtValue2.Size = new Size(100, 20);
            txtValue2.TabIndex = 2;
            txtValue2.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(numberTextBox_KeyPress);
            txtValue2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(floatTextBox_KeyPress);
            txtValue2.TextChanged += new System.EventHandler(this.TextBox_TextChanged);

            if (this.Controls.Contains(this.lblValue2) == true)
            {
                this.Controls.Remove(this.lblValue2);
            }
            if (this.Controls.Contains(this.lblValue1) == true)
            {
                this.Controls.Remove(this.lblValue1);
            }
            if (this.Controls.Contains(this.txtValue2) == true)
            {
                this.Controls.Remove(this.txtValue2);
            }
            if (this.Controls.Contains(this.txtValue1) == true)
            {
                this.Controls.Remove(this.txtValue1);
            }
            this.Controls.Add(this.lblValue1);
            this.Controls.Add(this.txtValue1);
            this.Controls.Add(this.lblValue2);
            this.Controls.Add(this.txtValue2);

            type = 1;
        }

        /// <summary>
        /// Row and Column mode uses the same two-box layout as XY but with the digit-only filter,
        /// so neither a sign nor a decimal point can be typed.
        /// </summary>
        private void rdRowColumn_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!rdRowColumn.Checked) return;
            lblValue1.AutoSize = true;
            lblValue1.Location = new Point(21, 114);
            lblValue1.Text = "Row";

            lblValue2.AutoSize = true;
            lblValue2.Location = new Point(205, 114);
            lblValue2.Text = "Column";

            txtValue1.Location = new Point(61, 111);
            txtValue1.Name = "txtValue1";
            txtValue1.Size = new Size(100, 20);
            txtValue1.TabIndex = 1;
            txtValue1.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(floatTextBox_KeyPress);
            txtValue1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(numberTextBox_KeyPress);
            txtValue1.TextChanged += new System.EventHandler(this.TextBox_TextChanged);

            txtValue2.Location = new Point(250, 111);
            txtValue2.Name = "txtValue2";
            txtValue2.Size = new Size(100, 20);
            txtValue2.TabIndex = 2;
            txtValue2.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(floatTextBox_KeyPress);
            txtValue2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(numberTextBox_KeyPress);
            txtValue2.TextChanged += new System.EventHandler(this.TextBox_TextChanged);

            if (this.Controls.Contains(this.lblValue2) == true)
            {
                this.Controls.Remove(this.lblValue2);
            }
            if (this.Controls.Contains(this.lblValue1) == true)
            {
                this.Controls.Remove(this.lblValue1);
            }
            if (this.Controls.Contains(this.txtValue2) == true)
            {
                this.Controls.Remove(this.txtValue2);
            }
            if (this.Controls.Contains(this.txtValue1) == true)
            {
                this.Controls.Remove(this.txtValue1);
            }
            this.Controls.Add(this.lblValue1);
            this.Controls.Add(this.txtValue1);
            this.Controls.Add(this.lblValue2);
            this.Controls.Add(this.txtValue2);

            type = 2;
        }

        /// <summary>
        /// Mother name mode uses the same unfiltered wide box as barcode mode. It also has no
        /// Checked test, so it sets type to 3 on both check and uncheck.
        /// </summary>
        private void rdMotherName_CheckedChanged(object sender, System.EventArgs e)
        {
            txtValue1.Location = new Point(18, 111);
            txtValue1.Name = "txtValue1";
            txtValue1.Size = new Size(341, 20);
            txtValue1.TabIndex = 1;
            txtValue1.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(floatTextBox_KeyPress);
            txtValue1.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(numberTextBox_KeyPress);
            txtValue1.TextChanged += new System.EventHandler(this.TextBox_TextChanged);

            if (this.Controls.Contains(this.lblValue2) == true)
            {
                this.Controls.Remove(this.lblValue2);
            }
            if (this.Controls.Contains(this.lblValue1) == true)
            {
                this.Controls.Remove(this.lblValue1);
            }
            if (this.Controls.Contains(this.txtValue2) == true)
            {
                this.Controls.Remove(this.txtValue2);
            }
            if (this.Controls.Contains(this.txtValue1) == true)
            {
                this.Controls.Remove(this.txtValue1);
            }
            this.Controls.Add(this.txtValue1);

            type = 3;
        }

        /// <summary>
        /// Daughter name mode uses the same unfiltered wide box. It sets type to 4 on both check
        /// and uncheck.
        /// </summary>
        private void rdDaughterName_CheckedChanged(object sender, System.EventArgs e)
        {
            txtValue1.Location = new Point(18, 111);
            txtValue1.Name = "txtValue1";
            txtValue1.Size = new Size(341, 20);
            txtValue1.TabIndex = 1;
            txtValue1.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(floatTextBox_KeyPress);
            txtValue1.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(numberTextBox_KeyPress);
            txtValue1.TextChanged += new System.EventHandler(this.TextBox_TextChanged);

            if (this.Controls.Contains(this.lblValue2) == true)
            {
                this.Controls.Remove(this.lblValue2);
            }
            if (this.Controls.Contains(this.lblValue1) == true)
            {
                this.Controls.Remove(this.lblValue1);
            }
            if (this.Controls.Contains(this.txtValue2) == true)
            {
                this.Controls.Remove(this.txtValue2);
            }
            if (this.Controls.Contains(this.txtValue1) == true)
            {
                this.Controls.Remove(this.txtValue1);
            }
            this.Controls.Add(this.txtValue1);

            type = 4;
        }

        /// <summary>
        /// Reads the box or boxes for the current type and stores the values in the public fields.
        /// A refusal shows a message, sets pressOK to false and keeps the dialog open.
        /// </summary>
        private void butOK_Click(object sender, System.EventArgs e)
        {
            if (type == 0)  // Barcode search
            {
                // The text is trimmed before it is stored, so a box holding only spaces still
                // enables OK but yields an empty Barcode.
                Barcode = txtValue1.Text.Trim();
                pressOK = true;
            }
            if (type == 1)  // XY search
            {
                pressOK = true;
                // Both boxes are re-checked here because TextBox_TextChanged enables OK from
                // whichever single box changed. In XY mode, typing only in the second box enables
                // OK. The boxes take a '.' decimal point, so the values are read in the invariant
                // culture; text that is no number, such as "1.2.3", is refused like an empty box.
                if (txtValue1.Text.Trim() == "" || txtValue2.Text.Trim() == ""
                    || !float.TryParse(txtValue1.Text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out X)
                    || !float.TryParse(txtValue2.Text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out Y))
                {
                    MessageBox.Show("Please input value to search!");
                    pressOK = false;
                }
                else
                {
                    // Example: with X0 at 5, an entry of 3.5 is refused, while 5 passes because
                    // the test is strictly less than. X is checked before Y, so only the first
                    // failing coordinate is reported.
                    if (X < this.X0)
                    {
                        MessageBox.Show("The supported position starts from " + this.X0.ToString() + "!");
                        pressOK = false;
                        return;
                    }
                    if (Y < this.Y0)
                    {
                        MessageBox.Show("The supported position starts from " + this.Y0.ToString() + "!");
                        pressOK = false;
                        return;
                    }
                }
            }
            if (type == 2)  // Row and Column search
            {
                pressOK = true;
                // Text that is no whole number that fits an int is refused like an empty box.
                if (txtValue1.Text.Trim() == "" || txtValue2.Text.Trim() == ""
                    || !int.TryParse(txtValue1.Text.Trim(), out Row) || !int.TryParse(txtValue2.Text.Trim(), out Column))
                {
                    MessageBox.Show("Please input value to search!");
                    pressOK = false;
                }
                else
                {
                    // Example: with ArrayHeight at 10, rows 1 to 10 pass and 0 or 11 are refused.
                    // The row is checked before the column, and either failure puts focus on the
                    // first box.
                    if (Row < 1 || Row > this.ArrayHeight)
                    {
                        MessageBox.Show("Supported row and column are between 1 and 394!");
                        txtValue1.Focus();
                        pressOK = false;
                        return;
                    }
                    if (Column < 1 || Column > this.ArrayWidth)
                    {
                        MessageBox.Show("Supported row and column are between 1 and 394!");
                        txtValue1.Focus();
                        pressOK = false;
                        return;
                    }
                }
            }
            if (type == 3)  // Mother name search
            {
                // Names are stored trimmed, with no test beyond OK having been enabled.
                MotherName = txtValue1.Text.Trim();
                pressOK = true;
            }
            if (type == 4)  // Daughter name search
            {
                DaughterName = txtValue1.Text.Trim();
                pressOK = true;
            }
            // pressOK is true here only when the branch for the current type found nothing to
            // refuse.
            if (this.pressOK)
            {
                this.Close();
            }        
        }

        /// <summary>
        /// Closes without touching pressOK or any search field, so the caller sees pressOK as
        /// false.
        /// </summary>
        private void butCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Returns true only for text that is exactly empty. Spaces count as content.
        /// </summary>
        private bool IsEmptyTextbox(TextBox txt)
        {
            if (txt.Text == "")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Char.IsDigit also accepts decimal digits of other scripts, not only 0 to 9.
        /// </summary>
        private void numberTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Only allow digits.
            if (Char.IsDigit(e.KeyChar))
            {
                return;
            }

            // Allow backspace.
            if (e.KeyChar == 8)
            {
                return;
            }

            // Do not allow this character.
            e.Handled = true;
        }

        /// <summary>
        /// The '.' may be typed more than once, and a minus sign is refused, so negative
        /// coordinates cannot be typed.
        /// </summary>
        private void floatTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Only allow backspace,
            // digits and the decimal point.
            if (Char.IsDigit(e.KeyChar) == false && e.KeyChar != '.' && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// KeyPress is raised before the typed character reaches the box, so Text here still holds
        /// the text from before the keystroke.
        /// </summary>
        private void TextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (((TextBox)sender).Text != "")
            {
                butOK.Enabled = true;
            }
            else
            {
                butOK.Enabled = false;
            }
        }

        /// <summary>
        /// Looks only at the box that changed. In the two-box modes, clearing one box disables OK
        /// even if the other holds text, and typing in either box enables it.
        /// </summary>
        private void TextBox_TextChanged(object sender, System.EventArgs e)
        {
            if (((TextBox)sender).Text != "")
            {
                butOK.Enabled = true;
            }
            else
            {
                butOK.Enabled = false;
            }
        }

        /// <summary>
        /// Checks the first box when it loses focus. XY mode compares against util.X0 rather than
        /// the X0 field, and Row and Column mode checks the range 1 to ArrayHeight.
        /// Convert.ToSingle and Convert.ToInt32 read with the current culture and throw on text
        /// that is no number, unlike the TryParse calls in butOK_Click.
        /// </summary>
        private void TextBox1_Leave(object sender, System.EventArgs e)
        {
            if (type == 1)
            {
                if (txtValue1.Text != "")
                {
                    float position = Convert.ToSingle(txtValue1.Text.Trim());
                    if (position < this.util.X0)
                    {
                        MessageBox.Show("The supported position starts from " + this.util.X0.ToString() + "!");
                        butOK.Enabled = false;
                        return;
                    }
                    butOK.Enabled = true;
                }
                else
                {
                    MessageBox.Show("Please input value to search!");
                    butOK.Enabled = false;
                }
            }
            if (type == 2)
            {
                if (txtValue1.Text != "")
                {
                    // This local Row hides the Row field, so this check stores nothing. The field
                    // is set only in butOK_Click.
                    int Row = Convert.ToInt32(txtValue1.Text.Trim());
                    if (Row < 1 || Row > this.ArrayHeight)
                    {
                        MessageBox.Show("Supported row is between 1 and 394!");
                        txtValue1.Focus();
                        butOK.Enabled = false;
                        return;
                    }
                    butOK.Enabled = true;
                }
                else
                {
                    MessageBox.Show("Please input value to search!");
                    txtValue1.Focus();
                    butOK.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Checks the second box against util.Y0 in XY mode and against 1 to ArrayWidth in Row and
        /// Column mode. Focus goes back to the box on an XY refusal but not on a column refusal.
        /// </summary>
        private void TextBox2_Leave(object sender, System.EventArgs e)
        {
            if (type == 1)
            {
                if (txtValue2.Text != "")
                {
                    float position = Convert.ToSingle(txtValue2.Text.Trim());
                    if (position < this.util.Y0)
                    {
                        MessageBox.Show("The supported position starts from " + this.util.Y0.ToString() + "!");
                        txtValue2.Focus();
                        butOK.Enabled = false;
                        return;
                    }
                    butOK.Enabled = true;
                }
                else
                {
                    MessageBox.Show("Please input value to search!");
                    txtValue2.Focus();
                    butOK.Enabled = false;
                }
            }
            if (type == 2)
            {
                if (txtValue2.Text != "")
                {
                    // This local Column hides the Column field, so the field is set only in
                    // butOK_Click.
                    int Column = Convert.ToInt32(txtValue2.Text.Trim());
                    if (Column < 1 || Column > this.ArrayWidth)
                    {
                        MessageBox.Show("Supported column is between 1 and 394!");
                        butOK.Enabled = false;
                        return;
                    }
                    butOK.Enabled = true;
                }
                else
                {
                    MessageBox.Show("Please input value to search!");
                    butOK.Enabled = false;
                }
            }
        }

        /// <summary>
        /// components is disposed only when disposing is true, meaning a call through Dispose() and
        /// not from the finalizer. base.Dispose runs in both cases.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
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
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSearch));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdDaughterName = new System.Windows.Forms.RadioButton();
            this.rdMotherName = new System.Windows.Forms.RadioButton();
            this.rdRowColumn = new System.Windows.Forms.RadioButton();
            this.rdXY = new System.Windows.Forms.RadioButton();
            this.rdBarcode = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.txtValue1 = new System.Windows.Forms.TextBox();
            this.txtValue2 = new System.Windows.Forms.TextBox();
            this.butOK = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.lblValue1 = new System.Windows.Forms.Label();
            this.lblValue2 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdDaughterName);
            this.groupBox1.Controls.Add(this.rdMotherName);
            this.groupBox1.Controls.Add(this.rdRowColumn);
            this.groupBox1.Controls.Add(this.rdXY);
            this.groupBox1.Controls.Add(this.rdBarcode);
            this.groupBox1.Location = new System.Drawing.Point(13, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(360, 70);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Search";
            // 
            // rdDaughterName
            // 
            this.rdDaughterName.AutoSize = true;
            this.rdDaughterName.Location = new System.Drawing.Point(244, 42);
            this.rdDaughterName.Name = "rdDaughterName";
            this.rdDaughterName.Size = new System.Drawing.Size(98, 17);
            this.rdDaughterName.TabIndex = 4;
            this.rdDaughterName.TabStop = true;
            this.rdDaughterName.Text = "Daughter name";
            this.rdDaughterName.UseVisualStyleBackColor = true;
            this.rdDaughterName.CheckedChanged += new System.EventHandler(this.rdDaughterName_CheckedChanged);
            // 
            // rdMotherName
            // 
            this.rdMotherName.AutoSize = true;
            this.rdMotherName.Location = new System.Drawing.Point(244, 19);
            this.rdMotherName.Name = "rdMotherName";
            this.rdMotherName.Size = new System.Drawing.Size(87, 17);
            this.rdMotherName.TabIndex = 3;
            this.rdMotherName.TabStop = true;
            this.rdMotherName.Text = "Mother name";
            this.rdMotherName.UseVisualStyleBackColor = true;
            this.rdMotherName.CheckedChanged += new System.EventHandler(this.rdMotherName_CheckedChanged);
            // 
            // rdRowColumn
            // 
            this.rdRowColumn.AutoSize = true;
            this.rdRowColumn.Location = new System.Drawing.Point(115, 42);
            this.rdRowColumn.Name = "rdRowColumn";
            this.rdRowColumn.Size = new System.Drawing.Size(105, 17);
            this.rdRowColumn.TabIndex = 2;
            this.rdRowColumn.TabStop = true;
            this.rdRowColumn.Text = "Row and column";
            this.rdRowColumn.UseVisualStyleBackColor = true;
            this.rdRowColumn.CheckedChanged += new System.EventHandler(this.rdRowColumn_CheckedChanged);
            // 
            // rdXY
            // 
            this.rdXY.AutoSize = true;
            this.rdXY.Location = new System.Drawing.Point(115, 19);
            this.rdXY.Name = "rdXY";
            this.rdXY.Size = new System.Drawing.Size(63, 17);
            this.rdXY.TabIndex = 1;
            this.rdXY.TabStop = true;
            this.rdXY.Text = "X and Y";
            this.rdXY.UseVisualStyleBackColor = true;
            this.rdXY.CheckedChanged += new System.EventHandler(this.rdXY_CheckedChanged);
            // 
            // rdBarcode
            // 
            this.rdBarcode.AutoSize = true;
            this.rdBarcode.Location = new System.Drawing.Point(19, 19);
            this.rdBarcode.Name = "rdBarcode";
            this.rdBarcode.Size = new System.Drawing.Size(65, 17);
            this.rdBarcode.TabIndex = 0;
            this.rdBarcode.TabStop = true;
            this.rdBarcode.Text = "Barcode";
            this.rdBarcode.UseVisualStyleBackColor = true;
            this.rdBarcode.CheckedChanged += new System.EventHandler(this.rdBarcode_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 93);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Value:";
            // 
            // txtValue1
            // 
            this.txtValue1.Location = new System.Drawing.Point(72, 111);
            this.txtValue1.Name = "txtValue1";
            this.txtValue1.Size = new System.Drawing.Size(100, 20);
            this.txtValue1.TabIndex = 1;
            // 
            // txtValue2
            // 
            this.txtValue2.Location = new System.Drawing.Point(257, 111);
            this.txtValue2.Name = "txtValue2";
            this.txtValue2.Size = new System.Drawing.Size(100, 20);
            this.txtValue2.TabIndex = 2;
            // 
            // butOK
            // 
            this.butOK.Location = new System.Drawing.Point(210, 141);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(75, 23);
            this.butOK.TabIndex = 3;
            this.butOK.Text = "OK";
            this.butOK.UseVisualStyleBackColor = true;
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // butCancel
            // 
            this.butCancel.Location = new System.Drawing.Point(291, 141);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 23);
            this.butCancel.TabIndex = 4;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // lblValue1
            // 
            this.lblValue1.AutoSize = true;
            this.lblValue1.Location = new System.Drawing.Point(21, 114);
            this.lblValue1.Name = "lblValue1";
            this.lblValue1.Size = new System.Drawing.Size(35, 13);
            this.lblValue1.TabIndex = 5;
            this.lblValue1.Text = "label2";
            // 
            // lblValue2
            // 
            this.lblValue2.AutoSize = true;
            this.lblValue2.Location = new System.Drawing.Point(205, 114);
            this.lblValue2.Name = "lblValue2";
            this.lblValue2.Size = new System.Drawing.Size(35, 13);
            this.lblValue2.TabIndex = 5;
            this.lblValue2.Text = "label2";
            // 
            // frmSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(386, 169);
            this.Controls.Add(this.lblValue2);
            this.Controls.Add(this.lblValue1);
            this.Controls.Add(this.txtValue2);
            this.Controls.Add(this.txtValue1);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSearch";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Find";
            this.Load += new System.EventHandler(this.frmSearch_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
