using System;
using System.Windows.Forms;

namespace ValnoNo
{
    /// <summary>
    /// First page of the stochastic wizard: the spot family's name, number of sequences, width,
    /// control sequences, border pattern and peptide length come from the frame input page
    /// ucInputNumber, which reads its choices and the peptide length bounds from the
    /// configuration file; this page adds the replication mode and whether a grid is applied.
    /// </summary>
    public class ucDefiningStochastic : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private ucInputNumber ucNumber;
        private Label label1;
        private ComboBox cboReplicationMode;
        private Label label2;
        private CheckBox chkApplyGrid;

        public ucDefiningStochastic()
        {
            InitializeComponent();
            // Double spot is the default, as on the other wizards' frame pages.
            cboReplicationMode.SelectedIndex = 1;
        }

        /// <summary>
        /// Must be set before the control loads, because the input page reads or creates this file
        /// when it loads.
        /// </summary>
        public string ConfigurationFile
        {
            get { return ucNumber.ConfigurationFile; }
            set { ucNumber.ConfigurationFile = value; }
        }

        public string FrameName
        {
            get { return ucNumber.FrameName; }
            set { ucNumber.FrameName = value; }
        }

        public int NumSequences
        {
            get { return ucNumber.NumSequences; }
            set { ucNumber.NumSequences = value; }
        }

        public int FrameWidth
        {
            get { return ucNumber.FrameWidth; }
            set { ucNumber.FrameWidth = value; }
        }

        public string ControlSequence1
        {
            get { return ucNumber.ControlSequence1; }
        }

        public string ControlSequence2
        {
            get { return ucNumber.ControlSequence2; }
        }

        public string BorderPattern
        {
            get { return ucNumber.BorderPattern; }
            set { ucNumber.BorderPattern = value; }
        }

        public int PeptideLength
        {
            get { return ucNumber.PeptideLength; }
            set { ucNumber.PeptideLength = value; }
        }

        /// <summary>
        /// Items 0 to 2 are one to three replicas of each sequence.
        /// </summary>
        public int NumReplicas
        {
            get
            {
                if (cboReplicationMode.SelectedIndex < 0)
                    return 2;
                return cboReplicationMode.SelectedIndex + 1;
            }
        }

        public bool isApplyGrid
        {
            get { return chkApplyGrid.Checked; }
        }

        /// <summary>
        /// ucInputNumber raises MyEvent, without checking for a listener, whenever its name or width
        /// field is left. The stochastic wizard checks these values on Next, so nothing is done here.
        /// </summary>
        private void ucNumber_EventHandle(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ucNumber = new ValnoNo.ucInputNumber();
            this.label1 = new System.Windows.Forms.Label();
            this.cboReplicationMode = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkApplyGrid = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // ucNumber
            // 
            this.ucNumber.Location = new System.Drawing.Point(0, 0);
            this.ucNumber.Name = "ucNumber";
            this.ucNumber.Size = new System.Drawing.Size(542, 224);
            this.ucNumber.TabIndex = 0;
            this.ucNumber.MyEvent += new ValnoNo.FrameInputEventHandler(this.ucNumber_EventHandle);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(27, 227);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Replication mode";
            // 
            // cboReplicationMode
            // 
            this.cboReplicationMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReplicationMode.FormattingEnabled = true;
            this.cboReplicationMode.Items.AddRange(new object[] {
            "Single spot",
            "Double spot",
            "Triple spot"});
            this.cboReplicationMode.Location = new System.Drawing.Point(173, 224);
            this.cboReplicationMode.Name = "cboReplicationMode";
            this.cboReplicationMode.Size = new System.Drawing.Size(105, 21);
            this.cboReplicationMode.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(27, 254);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Apply grid";
            // 
            // chkApplyGrid
            // 
            this.chkApplyGrid.AutoSize = true;
            this.chkApplyGrid.Location = new System.Drawing.Point(173, 254);
            this.chkApplyGrid.Name = "chkApplyGrid";
            this.chkApplyGrid.Size = new System.Drawing.Size(15, 14);
            this.chkApplyGrid.TabIndex = 4;
            this.chkApplyGrid.UseVisualStyleBackColor = true;
            // 
            // ucDefiningStochastic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkApplyGrid);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cboReplicationMode);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ucNumber);
            this.Name = "ucDefiningStochastic";
            this.Size = new System.Drawing.Size(542, 282);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
