/*
 * Shows one label carrying errorMessage_, which the owner sets before calling activate(). Unlike
 * the other pages, it copies the text on every activation and decrypts nothing, so a new message
 * shows each time the page is reopened.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValnoNo.common
{
    public class ucFailedActivation : UserControl
    {
        public SecureStrings secureString_;
        public int previousPageID_;
        public int nextPageID_;
        bool bComponentInitialized_;
        public string errorMessage_;
        public int errorCode_;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblFailedActivation;

        #region Constructors
        public ucFailedActivation()
        {
            InitializeComponent();

            bComponentInitialized_ = false;
        }
        #endregion
        public void activate()
        {
            // previousPageID_ is forced to 4 on each activation, while nextPageID_ stays as the
            // owner set it, which is 0 by default.
            previousPageID_ = 4;

            lblFailedActivation.Text = errorMessage_;

            this.Visible = true;
        }

        /// <summary>
        /// Type 90 returns previousPageID_, which is 4 after activate(). Any other value returns
        /// nextPageID_.
        /// </summary>
        public int getPage( int type )
        {
            int page = previousPageID_;

            if( type == 90 ) {
                page = previousPageID_;
            }
            else {
                page = nextPageID_;
            }

            return page;
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.lblFailedActivation = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblFailedActivation
            // 
            this.lblFailedActivation.Location = new System.Drawing.Point( 13, 10 );
            this.lblFailedActivation.Name = "lblFailedActivation";
            this.lblFailedActivation.Size = new System.Drawing.Size( 426, 36 );
            this.lblFailedActivation.TabIndex = 1;
            this.lblFailedActivation.Text = "label1";
            // 
            // ucFailedActivation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 7F, 15F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.lblFailedActivation );
            this.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.Name = "ucFailedActivation";
            this.Size = new System.Drawing.Size( 446, 186 );
            this.ResumeLayout( false );
        }
    }
}
