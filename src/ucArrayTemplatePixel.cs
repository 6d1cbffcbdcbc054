/*
 * A WinForms user control for entering an array template: the array name and size in µm, the pixel
 * size in µm, the working-area origin in µm and its size in pixels, and the spot shape and size in
 * pixels with a printed sub-region. Each public property reads or writes a child control's Text
 * directly, and getters parse with Convert, so empty or non-numeric text makes them throw. Leave
 * handlers derive the read-only fields: working-area µm equals pixels times pixel size, and
 * columns or rows equal working-area pixels divided by spot pixels using integer division. They
 * also keep the printed-region spinners inside the spot's bounds and raise configurationChanged,
 * while checkChanged compares the fields with an ArrayTemplate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValnoNo
{
    /// <summary>
    /// Child controls are arranged by InitializeComponent into the Array, Pixel size, Working area
    /// and Spot group boxes, and the printed-region spinners sit inside Spot.
    /// </summary>
    public class ucArrayTemplatePixel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Last accepted spot width; numSpotWidth_Leave restores it when a new width is rejected,
        /// and both that handler and the SpotWidth setter update it.
        /// </summary>
        private int oldSpotWidth;
        /// <summary>
        /// Last accepted spot height, kept the same way as oldSpotWidth for numSpotHeight_Leave and
        /// the SpotHeight setter.
        /// </summary>
        private int oldSpotHeight;
        /// <summary>
        /// Set by every edit handler and cleared by the constructor, ClearAll and Load; setting
        /// properties from code does not raise it, because only Leave or selection events do.
        /// </summary>
        public bool configurationChanged;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox numSpotHeight;
        private System.Windows.Forms.ComboBox cboSpotShape;
        private System.Windows.Forms.TextBox numSpotWidth;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtSlideName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox numWidth;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox numHeight;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox numWorkAreaStartX;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox numWorkingAreaWithP;
        private System.Windows.Forms.TextBox numWorkAreaWidth;
        private System.Windows.Forms.TextBox numWorkAreaStartY;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox numWorkingAreaHeightP;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox numWorkAreaHeight;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox numPixelWidth;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox numPixelHeight;
        private System.Windows.Forms.NumericUpDown numHPixels;
        private System.Windows.Forms.NumericUpDown numHStart;
        private System.Windows.Forms.NumericUpDown numVPixels;
        private System.Windows.Forms.NumericUpDown numVStart;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox numWAColumns;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox numWARows;
  
        #region GROUP PARAMETER CONSTANT

        //PUBLIC PROPERTIES
        #region public properties
        public float ArrayWidth
        {
            // Convert.ToSingle and ToString both use the current culture, so text round-trips only
            // when the setter and the getter run under the same culture.
            get { return Convert.ToSingle(numWidth.Text.Trim()); }
            set { numWidth.Text = value.ToString(); }
        }

        public float ArrayHeight
        {
            get { return Convert.ToSingle(numHeight.Text.Trim()); }
            set { numHeight.Text = value.ToString(); }
        }


        public string  ArrayName
        {
            get { return txtSlideName.Text.Trim(); }
            set { txtSlideName.Text = value; }
        }
        
        public float PixelWidth
        {
            get { return Convert.ToSingle(numPixelWidth.Text.Trim()); }
            set { numPixelWidth.Text = value.ToString(); }
        }
        public float PixelHeight
        {
            get { return Convert.ToSingle(numPixelHeight.Text.Trim()); }
            set { numPixelHeight.Text = value.ToString(); }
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
        public int WorkingAreaWidthP
        {
            get { return Convert.ToInt32(numWorkingAreaWithP.Text.Trim()); }
            set { numWorkingAreaWithP.Text = value.ToString(); }
        }
        public int WorkingAreaHeightP
        {
            get { return Convert.ToInt32(numWorkingAreaHeightP.Text.Trim()); }
            set { numWorkingAreaHeightP.Text = value.ToString(); }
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

        /// <summary>
        /// Parsed as an integer and then widened to float, so the getter always yields a whole
        /// number.
        /// </summary>
        public float WorkingAreaColumns
        {
            get { return Convert.ToInt32(numWAColumns.Text.Trim()); }
            set { numWAColumns.Text = value.ToString(); }
        }

        /// <summary>
        /// Like WorkingAreaColumns, this is parsed with ToInt32 and returned as a float.
        /// </summary>
        public float WorkingAreaRows
        {
            get { return Convert.ToInt32(numWARows.Text.Trim()); }
            set { numWARows.Text = value.ToString(); }
        }

        /// <summary>
        /// The index follows the items added in InitializeComponent: 0 is Rectangle and 1 is
        /// Ellipse.
        /// </summary>
        public int SpotShape
        {
            get { return cboSpotShape.SelectedIndex; }
            set { cboSpotShape.SelectedIndex = value; }
        }
        public int SpotWidth
        {
            get { return Convert.ToInt32(numSpotWidth.Text.Trim()); }
            // Also records the value as the fallback, so a later rejected edit in
            // numSpotWidth_Leave reverts to the width loaded here.
            set { numSpotWidth.Text = value.ToString();
                oldSpotWidth = value;
            }
        }
        public int SpotHeight
        {
            get { return Convert.ToInt32(numSpotHeight.Text.Trim()); }
            // Also records the fallback height used by numSpotHeight_Leave when it rejects an
            // edit.
            set { numSpotHeight.Text = value.ToString();
                oldSpotHeight = value;
}
        }
        public int SpotHorizontalStart
        {
            // Reads the spinner's Text rather than its Value, so the result is whatever the box
            // currently shows.
            get { return Convert.ToInt32(numHStart.Text.Trim()); }
            set { numHStart.Text = value.ToString(); }
        }
        public int SpotHorizontalPixels
        {
            get { return Convert.ToInt32(numHPixels.Text.Trim()); }
            set { numHPixels.Text = value.ToString(); }
        }
        public int SpotVerticalStart
        {
            get { return Convert.ToInt32(numVStart.Text.Trim()); }
            set { numVStart.Text = value.ToString(); }
        }
        public int SpotVerticalPixels
        {
            get { return Convert.ToInt32(numVPixels.Text.Trim()); }
            set { numVPixels.Text = value.ToString(); }
        }
        #endregion

        #endregion

        #region CONSTRUCTOR
        public ucArrayTemplatePixel()
        {
            // Selecting index 0 moves the combo from -1, which fires
            // cboSpotShape_SelectedIndexChanged and sets configurationChanged; the next line
            // clears the flag again.
            InitializeComponent();
            cboSpotShape.SelectedIndex = 0;
            configurationChanged = false;

        }

        #endregion

        #region CONTROL PROPERTIES
        /// <summary>
        /// Empties every text field and returns each spinner to 1, its minimum, but leaves the
        /// spinner maxima as they were. isFullFill returns false afterwards.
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
            numWorkingAreaHeightP.Text = "";
            numWorkingAreaWithP.Text = "";
            numPixelWidth.Text =  "";
            numPixelHeight.Text = "";
            numSpotWidth.Text = "";
            numSpotHeight.Text = "";
            numHStart.Value = 1 ;
            numHPixels.Value = 1 ;
            numVStart.Value = 1 ;
            numVPixels.Value = 1 ;
            // This can fire the selection handler, which is why configurationChanged is cleared
            // only after it.
            cboSpotShape.SelectedIndex = 0;
            configurationChanged = false;
        }
        #endregion

        #region PUBLIC ROUTINE

        public void   FocusArrayName()
        {
            txtSlideName.Focus();
        }

        #endregion

        #region EVENT HANDLERS
        /// <summary>
        /// Example: 200 pixels with a pixel width of 1.5 gives a working width of "300", and with a
        /// spot width of 6 gives 200 / 6 = 33 columns, because integer division drops the
        /// remainder.
        /// </summary>
        private void numWorkingAreaWithP_Leave(object sender, System.EventArgs e)
        {
            if (numWorkingAreaWithP.Text != "")
            {
                double pw;
                // If the pixel width is empty or unparseable, the µm width keeps its old text, but
                // the column count is still updated.
                if (double.TryParse(numPixelWidth.Text.Trim(), out pw))
                {
                    double d = Convert.ToInt32(numWorkingAreaWithP.Text.Trim()) * pw;
                    numWorkAreaWidth.Text = d.ToString();
                }
                //update number of columns in working area
                if (numSpotWidth.Text != "")
                {
                    int WAWidth = Convert.ToInt32(numWorkingAreaWithP.Text);
                    int SpotWidth = Convert.ToInt32(numSpotWidth.Text.Trim());
                    // Both operands are int, so the division truncates before Convert.ToInt32,
                    // which has nothing left to round.
                    numWAColumns.Text = Convert.ToInt32(WAWidth / SpotWidth).ToString();
                }
                configurationChanged = true;
            }
        }

        /// <summary>
        /// A new pixel size changes only the µm width, not the column count, because columns depend
        /// on pixel counts alone. Nothing happens unless the working-area pixel width is filled and
        /// the pixel width parses.
        /// </summary>
        private void numPixelWidth_Leave(object sender, System.EventArgs e)
        {
            double pw;
            if ((numWorkingAreaWithP.Text != "") && double.TryParse(numPixelWidth.Text.Trim(), out pw))
            {
                double d = Convert.ToInt32(numWorkingAreaWithP.Text.Trim()) * pw;
                numWorkAreaWidth.Text = d.ToString();
                configurationChanged = true;
            }
        }

        /// <summary>
        /// Vertical counterpart of numWorkingAreaWithP_Leave: µm height = pixels × pixel height,
        /// and rows = pixels / spot height truncated, e.g. 150 / 4 = 37.
        /// </summary>
        private void numWorkingAreaHeightP_Leave(object sender, System.EventArgs e)
        {
            if (numWorkingAreaHeightP.Text != "")
            {
                //cal for working height
                double ph;
                if (double.TryParse(numPixelHeight.Text.Trim(), out ph))
                {
                    double d = Convert.ToInt32(numWorkingAreaHeightP.Text.Trim()) * ph;
                    numWorkAreaHeight.Text = d.ToString();
                }
                //update number of rows in working area
                if (numSpotHeight.Text != "")
                {
                    int WAHeight = Convert.ToInt32(numWorkingAreaHeightP.Text);
                    int SpotHeight = Convert.ToInt32(numSpotHeight.Text.Trim());
                    numWARows.Text = Convert.ToInt32(WAHeight / SpotHeight).ToString();
                }
                configurationChanged = true;
            }
        }

        /// <summary>
        /// Recomputes only the µm height, and only when both the pixel count and the pixel height
        /// are usable.
        /// </summary>
        private void numPixelHeight_Leave(object sender, System.EventArgs e)
        {
            double ph;
            if ((numWorkingAreaHeightP.Text != "") && double.TryParse(numPixelHeight.Text.Trim(), out ph))
            {
                double d = Convert.ToInt32(numWorkingAreaHeightP.Text.Trim()) * ph;
                numWorkAreaHeight.Text = d.ToString();
                configurationChanged = true;
            }
        }
        #endregion

        #region KEYPRESS EVENT HANDLRERS
        /// <summary>
        /// Allows digits and backspace through; marking any other key Handled stops it reaching the
        /// box, so neither a sign nor a decimal point can be typed.
        /// </summary>
        private void numIntControl_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((char.IsDigit(e.KeyChar))) return;
            if ((e.KeyChar == (Char)Keys.Back)) return;
            e.Handled = true;
        }

        /// <summary>
        /// Allows digits, '.' and backspace; no minus key gets through, so negative values cannot
        /// be typed.
        /// </summary>
        private void numFloatControl_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (!(char.IsDigit(e.KeyChar)))
            {
                if ((e.KeyChar == '.')) return;
                if ((e.KeyChar == (Char)Keys.Back)) return;
                e.Handled = true;
            }
        }

        #endregion

        /// <summary>
        /// Clears any flag raised while the control was being set up before it was first shown.
        /// </summary>
        private void ucArrayTemplatePixel_Load(object sender, System.EventArgs e)
        {
            configurationChanged = false;
        }

        /// <summary>
        /// Validates a new spot width, then narrows the horizontal printed-region spinners to fit
        /// it and refreshes the column count.
        /// </summary>
        private void numSpotWidth_Leave(object sender, System.EventArgs e)
        {
            if (numSpotWidth.Text != "")
            {
                int newValue = Convert.ToInt32(numSpotWidth.Text.Trim());
                // No minus sign can be typed, so in practice this turns 0 into 1, which also keeps
                // the column division from dividing by zero.
                if (newValue <1) { newValue = 1; numSpotWidth.Text=newValue.ToString();}
                // Example: with 5 printed pixels, a new width of 4 shows the warning and puts back
                // the previous width; nothing else changes and the flag is not raised.
                if (newValue < (int )numHPixels.Value) 
                {
                    MessageBox.Show("Spot's width cannot be smaller than those of printed region!", "Warning");
                    numSpotWidth.Text = oldSpotWidth.ToString();
                    return;
                }

                oldSpotWidth = newValue;
                //change max value of spot horizontal start position
                numHStart.Maximum=newValue;
                numHStart.Minimum = 1;
                //update the maximum for pixel
                numHPixels.Maximum=newValue+1-numHStart.Value;

                configurationChanged =true;
                //update number of columns in working area
                if (numWorkingAreaWithP.Text != "")
                {
                    int WAWidth = Convert.ToInt32(numWorkingAreaWithP.Text);
                    // Same truncating division as numWorkingAreaWithP_Leave, now using the
                    // accepted width.
                    numWAColumns.Text = Convert.ToInt32(WAWidth / newValue).ToString();
                }
            }
        }

        /// <summary>
        /// Vertical counterpart of numSpotWidth_Leave, checked against the printed pixel count and
        /// using oldSpotHeight as the fallback.
        /// </summary>
        private void numSpotHeight_Leave(object sender, System.EventArgs e)
        {
            if (numSpotHeight.Text != "")
            {
                int newValue = Convert.ToInt32(numSpotHeight.Text.Trim());
                if (newValue <1) { newValue = 1; numSpotHeight.Text=newValue.ToString();}
                if (newValue < (int) numVPixels.Value)
                {
                    MessageBox.Show("Spot's height cannot be smaller than those of printed region!", "Warning");
                    numSpotHeight.Text = oldSpotHeight.ToString();
                    return;
                }

                oldSpotHeight=newValue ;
                //change max value of spot vertical start position
                numVStart.Maximum = newValue;
                numVStart.Minimum = 1;
                //update the maximum for pixel
                numVPixels.Maximum =newValue+1-numVStart.Value;
                configurationChanged =true;
                //update number of rows in working area
                if (numWorkingAreaHeightP.Text != "")
                {
                    int WAHeight = Convert.ToInt32(numWorkingAreaHeightP.Text);
                    numWARows.Text = Convert.ToInt32(WAHeight / newValue).ToString();
                }
            }
        }

        /// <summary>
        /// Applies the same spinner bounds and column and row counts as the spot Leave handlers
        /// without clamping or rejecting, for values placed through the property setters, which
        /// raise no Leave. It also resets the pixel spinners' Minimum to 1 and does not touch
        /// configurationChanged.
        /// </summary>
        public void  SetConstraintPrintedRegion()
        {
            //change max value of spot horizontal start position
            if (numSpotWidth.Text != "")
            {
                int newValue = Convert.ToInt32(numSpotWidth.Text.Trim());
                numHStart.Maximum = newValue;
                numHStart.Minimum = 1;
                //update the maximum for pixel
                numHPixels.Maximum = newValue + 1 - numHStart.Value;
                numHPixels.Minimum = 1;

                //update number of columns in working area
                if (numWorkingAreaWithP.Text != "")
                {
                    int WAWidth = Convert.ToInt32(numWorkingAreaWithP.Text);
                    numWAColumns.Text = Convert.ToInt32(WAWidth / newValue).ToString();
                }
            }


            if (numSpotHeight.Text != "")
            {
                int newValue = Convert.ToInt32(numSpotHeight.Text.Trim());
                //change max value of spot vertical start position
                numVStart.Maximum = newValue;
                numVStart.Minimum = 1;
                //update the maximum for pixel
                numVPixels.Maximum = newValue + 1 - numVStart.Value;
                numVPixels.Minimum = 1;
                //update number of rows in working area
                if (numWorkingAreaHeightP.Text != "")
                {
                    int WAHeight = Convert.ToInt32(numWorkingAreaHeightP.Text);
                    numWARows.Text = Convert.ToInt32(WAHeight / newValue).ToString();
                }
            }
        }

        /// <summary>
        /// Moving the start shrinks or widens the room left for printed pixels: width 10 with start
        /// 8 allows at most 3. A larger current pixel count is pulled down to the new maximum.
        /// </summary>
        private void numHStart_Leave(object sender, System.EventArgs e)
        {
            if (numSpotWidth.Text != "")
            {
                int newValue = Convert.ToInt32(numSpotWidth.Text.Trim());
                numHPixels.Maximum = newValue + 1 - numHStart.Value;
            }
            // Raised even when the spot width is empty and no bound was changed.
            configurationChanged = true;

        }

        /// <summary>
        /// Vertical counterpart of numHStart_Leave, based on the spot height.
        /// </summary>
        private void numVStart_Leave(object sender, System.EventArgs e)
        {
            if (numSpotHeight.Text != "")
            {
                int newValue = Convert.ToInt32(numSpotHeight.Text.Trim());
                numVPixels.Maximum = newValue + 1 - numVStart.Value;
            }
            configurationChanged = true;
        } 
        /// <summary>
        /// Checks only that the inputs are non-empty, not that they parse. The derived µm sizes and
        /// the column and row counts are not checked because the handlers fill them in.
        /// </summary>
        public bool isFullFill ()
        {
            bool flag = true;
            // Spinner Text is checked as well, because the user can clear a NumericUpDown's box
            // even though its Value stays set.
            if (( txtSlideName.Text == "") ||
                    (numWidth.Text == "") ||
                    (numHeight.Text == "") ||
                    (numWorkAreaStartX.Text == "") ||
                    (numWorkAreaStartY.Text == "") ||
                    (numWorkingAreaWithP.Text == "") ||
                    (numWorkingAreaHeightP.Text == "") ||
                    (numPixelWidth.Text == "") ||
                    (numPixelHeight.Text == "") ||
                    (numSpotWidth.Text == "") ||
                    (numSpotHeight.Text == "") ||
                    (numHStart.Text == "") ||
                    (numHPixels.Text == "") ||
                    (numVStart.Text == "") ||
                    (numVPixels.Text == ""))  flag = false;

            return (flag);
        }

        private void numHPixels_Leave(object sender, System.EventArgs e)
        {
            configurationChanged = true; 
        }

        private void numVPixels_Leave(object sender, System.EventArgs e)
        {
            configurationChanged = true;
        }

        /// <summary>
        /// Also fires when SelectedIndex is set from code, such as by the constructor, ClearAll or
        /// the SpotShape setter.
        /// </summary>
        private void cboSpotShape_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            configurationChanged = true;
        }

        private void numWorkAreaStartY_Leave(object sender, System.EventArgs e)
        {
            configurationChanged = true;
        }

        private void numWorkAreaStartX_Leave(object sender, System.EventArgs e)
        {
            configurationChanged = true;
        }

        private void numHeight_Leave(object sender, System.EventArgs e)
        {
            configurationChanged = true;
        }

        private void numWidth_Leave(object sender, System.EventArgs e)
        {
            configurationChanged = true;
        }

        private void txtSlideName_Leave(object sender, System.EventArgs e)
        {
            configurationChanged = true;
        }

        /// <summary>
        /// Returns true when any of the 16 values differs from the template. The comparison is
        /// textual, against each template value's ToString, so "1.50" against 1.5 counts as a
        /// change even though the numbers are equal.
        /// </summary>
        public bool checkChanged(ArrayTemplate arr)
        {
            bool flag = false;
            if ((txtSlideName.Text != arr.Name) ||
           (numWidth.Text != arr.SlideWidth.ToString()) ||
            (numHeight.Text != arr.SlideHeight.ToString()) ||
            (numWorkAreaStartX.Text != arr.WorkingAreaX.ToString()) ||
            (numWorkAreaStartY.Text != arr.WorkingAreaY.ToString()) ||
            (numWorkingAreaWithP.Text != arr.WorkingAreaWidthP.ToString()) ||
            (numWorkingAreaHeightP.Text != arr.WorkingAreaHeightP.ToString()) ||
            (numPixelWidth.Text != arr.PixelWidth.ToString()) ||
            (numPixelHeight.Text != arr.PixelHeight.ToString()) ||
            (numSpotWidth.Text != arr.SpotWidth.ToString()) ||
            (numSpotHeight.Text != arr.SpotHeight.ToString())||
            (numHStart.Text != arr.SpotHorizontalStart.ToString()) ||
            (numHPixels.Text != arr.SpotHorizontalPixels.ToString()) ||
            (numVStart.Text != arr.SpotVerticalStart.ToString()) ||
            (numVPixels.Text != arr.SpotVerticalPixels.ToString()) ||
            (SpotShape != arr.SpotShape)
            ) flag = true;

            return flag;
        }
        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed child components are released only on an explicit Dispose, not when called
            // from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.numHPixels = new System.Windows.Forms.NumericUpDown();
            this.numHStart = new System.Windows.Forms.NumericUpDown();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.numVPixels = new System.Windows.Forms.NumericUpDown();
            this.numVStart = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.numSpotHeight = new System.Windows.Forms.TextBox();
            this.cboSpotShape = new System.Windows.Forms.ComboBox();
            this.numSpotWidth = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtSlideName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.numWidth = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.numHeight = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.numWorkAreaStartX = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.numWorkingAreaWithP = new System.Windows.Forms.TextBox();
            this.numWAColumns = new System.Windows.Forms.TextBox();
            this.numWorkAreaWidth = new System.Windows.Forms.TextBox();
            this.numWorkAreaStartY = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.numWorkingAreaHeightP = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.numWARows = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.numWorkAreaHeight = new System.Windows.Forms.TextBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numPixelWidth = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.numPixelHeight = new System.Windows.Forms.TextBox();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numHPixels)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHStart)).BeginInit();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numVPixels)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVStart)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.groupBox3);
            this.groupBox4.Controls.Add(this.numSpotHeight);
            this.groupBox4.Controls.Add(this.cboSpotShape);
            this.groupBox4.Controls.Add(this.numSpotWidth);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Location = new System.Drawing.Point(6, 229);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(410, 159);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Spot";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.groupBox5);
            this.groupBox3.Controls.Add(this.groupBox6);
            this.groupBox3.Location = new System.Drawing.Point(2, 64);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(404, 91);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Printed region";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.numHPixels);
            this.groupBox5.Controls.Add(this.numHStart);
            this.groupBox5.Controls.Add(this.label20);
            this.groupBox5.Controls.Add(this.label19);
            this.groupBox5.Location = new System.Drawing.Point(6, 17);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(192, 70);
            this.groupBox5.TabIndex = 0;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "X-Direction (horizontal)";
            // 
            // numHPixels
            // 
            this.numHPixels.Location = new System.Drawing.Point(110, 43);
            this.numHPixels.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numHPixels.Name = "numHPixels";
            this.numHPixels.Size = new System.Drawing.Size(75, 20);
            this.numHPixels.TabIndex = 1;
            this.numHPixels.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numHPixels.Leave += new System.EventHandler(this.numHPixels_Leave);
            // 
            // numHStart
            // 
            this.numHStart.Location = new System.Drawing.Point(110, 18);
            this.numHStart.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numHStart.Name = "numHStart";
            this.numHStart.Size = new System.Drawing.Size(75, 20);
            this.numHStart.TabIndex = 0;
            this.numHStart.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numHStart.Leave += new System.EventHandler(this.numHStart_Leave);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(3, 21);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 13);
            this.label20.TabIndex = 7;
            this.label20.Text = "Start pixel";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(3, 45);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(85, 13);
            this.label19.TabIndex = 9;
            this.label19.Text = "Number of pixels";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.numVPixels);
            this.groupBox6.Controls.Add(this.numVStart);
            this.groupBox6.Controls.Add(this.label14);
            this.groupBox6.Controls.Add(this.label15);
            this.groupBox6.Location = new System.Drawing.Point(207, 17);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(192, 70);
            this.groupBox6.TabIndex = 1;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Y-Direction (vertical)";
            // 
            // numVPixels
            // 
            this.numVPixels.Location = new System.Drawing.Point(110, 43);
            this.numVPixels.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numVPixels.Name = "numVPixels";
            this.numVPixels.Size = new System.Drawing.Size(75, 20);
            this.numVPixels.TabIndex = 1;
            this.numVPixels.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numVPixels.Leave += new System.EventHandler(this.numVPixels_Leave);
            // 
            // numVStart
            // 
            this.numVStart.Location = new System.Drawing.Point(110, 18);
            this.numVStart.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numVStart.Name = "numVStart";
            this.numVStart.Size = new System.Drawing.Size(75, 20);
            this.numVStart.TabIndex = 0;
            this.numVStart.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numVStart.Leave += new System.EventHandler(this.numVStart_Leave);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(8, 20);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 13);
            this.label14.TabIndex = 7;
            this.label14.Text = "Start pixel";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(8, 47);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(85, 13);
            this.label15.TabIndex = 9;
            this.label15.Text = "Number of pixels";
            // 
            // numSpotHeight
            // 
            this.numSpotHeight.Location = new System.Drawing.Point(319, 39);
            this.numSpotHeight.Name = "numSpotHeight";
            this.numSpotHeight.Size = new System.Drawing.Size(75, 20);
            this.numSpotHeight.TabIndex = 2;
            this.numSpotHeight.Leave += new System.EventHandler(this.numSpotHeight_Leave);
            this.numSpotHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numIntControl_KeyPress);
            // 
            // cboSpotShape
            // 
            this.cboSpotShape.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSpotShape.FormattingEnabled = true;
            this.cboSpotShape.Items.AddRange(new object[] {
            "Rectangle",
            "Ellipse"});
            this.cboSpotShape.Location = new System.Drawing.Point(118, 14);
            this.cboSpotShape.Name = "cboSpotShape";
            this.cboSpotShape.Size = new System.Drawing.Size(75, 21);
            this.cboSpotShape.TabIndex = 0;
            this.cboSpotShape.SelectedIndexChanged += new System.EventHandler(this.cboSpotShape_SelectedIndexChanged);
            // 
            // numSpotWidth
            // 
            this.numSpotWidth.Location = new System.Drawing.Point(118, 39);
            this.numSpotWidth.Name = "numSpotWidth";
            this.numSpotWidth.Size = new System.Drawing.Size(75, 20);
            this.numSpotWidth.TabIndex = 1;
            this.numSpotWidth.Leave += new System.EventHandler(this.numSpotWidth_Leave);
            this.numSpotWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numIntControl_KeyPress);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(217, 42);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(73, 13);
            this.label10.TabIndex = 14;
            this.label10.Text = "Height (pixels)";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(12, 42);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(70, 13);
            this.label11.TabIndex = 13;
            this.label11.Text = "Width (pixels)";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 17);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(38, 13);
            this.label9.TabIndex = 7;
            this.label9.Text = "Shape";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtSlideName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.numWidth);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.numHeight);
            this.groupBox1.Location = new System.Drawing.Point(6, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(410, 70);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Array";
            // 
            // txtSlideName
            // 
            this.txtSlideName.Location = new System.Drawing.Point(118, 14);
            this.txtSlideName.Name = "txtSlideName";
            this.txtSlideName.Size = new System.Drawing.Size(276, 20);
            this.txtSlideName.TabIndex = 0;
            this.txtSlideName.Leave += new System.EventHandler(this.txtSlideName_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Name";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Width (µm)";
            // 
            // numWidth
            // 
            this.numWidth.Location = new System.Drawing.Point(118, 43);
            this.numWidth.Name = "numWidth";
            this.numWidth.Size = new System.Drawing.Size(75, 20);
            this.numWidth.TabIndex = 1;
            this.numWidth.Leave += new System.EventHandler(this.numWidth_Leave);
            this.numWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numFloatControl_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(217, 46);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(61, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Height (µm)";
            // 
            // numHeight
            // 
            this.numHeight.Location = new System.Drawing.Point(319, 43);
            this.numHeight.Name = "numHeight";
            this.numHeight.Size = new System.Drawing.Size(75, 20);
            this.numHeight.TabIndex = 2;
            this.numHeight.Leave += new System.EventHandler(this.numHeight_Leave);
            this.numHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numFloatControl_KeyPress);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.numWorkAreaStartX);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.numWorkingAreaWithP);
            this.groupBox2.Controls.Add(this.numWAColumns);
            this.groupBox2.Controls.Add(this.numWorkAreaWidth);
            this.groupBox2.Controls.Add(this.numWorkAreaStartY);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.numWorkingAreaHeightP);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.numWARows);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.numWorkAreaHeight);
            this.groupBox2.Location = new System.Drawing.Point(6, 114);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(410, 115);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Working area";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(11, 19);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(62, 13);
            this.label8.TabIndex = 10;
            this.label8.Text = "Start X (µm)";
            // 
            // numWorkAreaStartX
            // 
            this.numWorkAreaStartX.Location = new System.Drawing.Point(118, 16);
            this.numWorkAreaStartX.Name = "numWorkAreaStartX";
            this.numWorkAreaStartX.Size = new System.Drawing.Size(75, 20);
            this.numWorkAreaStartX.TabIndex = 0;
            this.numWorkAreaStartX.Leave += new System.EventHandler(this.numWorkAreaStartX_Leave);
            this.numWorkAreaStartX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numFloatControl_KeyPress);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(12, 43);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(70, 13);
            this.label13.TabIndex = 10;
            this.label13.Text = "Width (pixels)";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(12, 92);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(98, 13);
            this.label18.TabIndex = 10;
            this.label18.Text = "Number of columns";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 67);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(58, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Width (µm)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(217, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(62, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Start Y (µm)";
            // 
            // numWorkingAreaWithP
            // 
            this.numWorkingAreaWithP.Location = new System.Drawing.Point(118, 40);
            this.numWorkingAreaWithP.Name = "numWorkingAreaWithP";
            this.numWorkingAreaWithP.Size = new System.Drawing.Size(75, 20);
            this.numWorkingAreaWithP.TabIndex = 2;
            this.numWorkingAreaWithP.Leave += new System.EventHandler(this.numWorkingAreaWithP_Leave);
            this.numWorkingAreaWithP.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numIntControl_KeyPress);
            // 
            // numWAColumns
            // 
            this.numWAColumns.Location = new System.Drawing.Point(118, 89);
            this.numWAColumns.Name = "numWAColumns";
            this.numWAColumns.ReadOnly = true;
            this.numWAColumns.Size = new System.Drawing.Size(75, 20);
            this.numWAColumns.TabIndex = 6;
            // 
            // numWorkAreaWidth
            // 
            this.numWorkAreaWidth.Location = new System.Drawing.Point(118, 64);
            this.numWorkAreaWidth.Name = "numWorkAreaWidth";
            this.numWorkAreaWidth.ReadOnly = true;
            this.numWorkAreaWidth.Size = new System.Drawing.Size(75, 20);
            this.numWorkAreaWidth.TabIndex = 4;
            // 
            // numWorkAreaStartY
            // 
            this.numWorkAreaStartY.Location = new System.Drawing.Point(319, 16);
            this.numWorkAreaStartY.Name = "numWorkAreaStartY";
            this.numWorkAreaStartY.Size = new System.Drawing.Size(75, 20);
            this.numWorkAreaStartY.TabIndex = 1;
            this.numWorkAreaStartY.Leave += new System.EventHandler(this.numWorkAreaStartY_Leave);
            this.numWorkAreaStartY.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numFloatControl_KeyPress);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(217, 43);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(73, 13);
            this.label12.TabIndex = 10;
            this.label12.Text = "Height (pixels)";
            // 
            // numWorkingAreaHeightP
            // 
            this.numWorkingAreaHeightP.Location = new System.Drawing.Point(319, 40);
            this.numWorkingAreaHeightP.Name = "numWorkingAreaHeightP";
            this.numWorkingAreaHeightP.Size = new System.Drawing.Size(75, 20);
            this.numWorkingAreaHeightP.TabIndex = 3;
            this.numWorkingAreaHeightP.Leave += new System.EventHandler(this.numWorkingAreaHeightP_Leave);
            this.numWorkingAreaHeightP.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numIntControl_KeyPress);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(217, 92);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(81, 13);
            this.label17.TabIndex = 10;
            this.label17.Text = "Number of rows";
            // 
            // numWARows
            // 
            this.numWARows.Location = new System.Drawing.Point(319, 89);
            this.numWARows.Name = "numWARows";
            this.numWARows.ReadOnly = true;
            this.numWARows.Size = new System.Drawing.Size(75, 20);
            this.numWARows.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(217, 67);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(61, 13);
            this.label7.TabIndex = 10;
            this.label7.Text = "Height (µm)";
            // 
            // numWorkAreaHeight
            // 
            this.numWorkAreaHeight.Location = new System.Drawing.Point(319, 64);
            this.numWorkAreaHeight.Name = "numWorkAreaHeight";
            this.numWorkAreaHeight.ReadOnly = true;
            this.numWorkAreaHeight.Size = new System.Drawing.Size(75, 20);
            this.numWorkAreaHeight.TabIndex = 5;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label2);
            this.groupBox7.Controls.Add(this.numPixelWidth);
            this.groupBox7.Controls.Add(this.label16);
            this.groupBox7.Controls.Add(this.numPixelHeight);
            this.groupBox7.Location = new System.Drawing.Point(6, 70);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(410, 44);
            this.groupBox7.TabIndex = 1;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Pixel size";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Width (µm)";
            // 
            // numPixelWidth
            // 
            this.numPixelWidth.Location = new System.Drawing.Point(118, 16);
            this.numPixelWidth.Name = "numPixelWidth";
            this.numPixelWidth.Size = new System.Drawing.Size(75, 20);
            this.numPixelWidth.TabIndex = 0;
            this.numPixelWidth.Leave += new System.EventHandler(this.numPixelWidth_Leave);
            this.numPixelWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numFloatControl_KeyPress);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(217, 19);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(61, 13);
            this.label16.TabIndex = 10;
            this.label16.Text = "Height (µm)";
            // 
            // numPixelHeight
            // 
            this.numPixelHeight.Location = new System.Drawing.Point(319, 16);
            this.numPixelHeight.Name = "numPixelHeight";
            this.numPixelHeight.Size = new System.Drawing.Size(75, 20);
            this.numPixelHeight.TabIndex = 1;
            this.numPixelHeight.Leave += new System.EventHandler(this.numPixelHeight_Leave);
            this.numPixelHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numFloatControl_KeyPress);
            // 
            // ucArrayTemplatePixel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Name = "ucArrayTemplatePixel";
            this.Size = new System.Drawing.Size(420, 394);
            this.Load += new System.EventHandler(this.ucArrayTemplatePixel_Load);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numHPixels)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHStart)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numVPixels)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVStart)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
