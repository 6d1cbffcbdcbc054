/*
 * Shows a message label and a link label whose texts are decrypted from fixed strings through the
 * shared secureString_ object on the first activate() call only. Clicking the link opens a fixed
 * web address with Process.Start. activate() sets nextPageID_ to 3 each time, while
 * previousPageID_ is left to the owner, and getPage() chooses between the two.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace ValnoNo.common
{
    public class ucEvaluationExpired : UserControl
    {
        const string UsingProductInformation = "6aaa9bd13f451610b364d6b8429dc28abcf7cfb4604172394a83e42a9500c4742cff97b8e4a421a7479b8040b29b67dbb85c90a9e6c4f814cdf74e6f17b1affa22490e8dab313c063d064f57f68a95a7";

        public SecureStrings secureString_;
        public int previousPageID_;
        public int nextPageID_;
        /// <summary>
        /// Guards the one-time decryption, so showing the page again reuses the label texts.
        /// </summary>
        bool bComponentInitialized_;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblExpiredTimeEvaluation;
        private System.Windows.Forms.LinkLabel lblPerchaseSerialNumber;

        #region Constructors
        public ucEvaluationExpired()
        {
            InitializeComponent();

            bComponentInitialized_ = false;
        }
        #endregion
        public void activate()
        {
            if( bComponentInitialized_ == false ) {
                string sExpiredTimeEvaluation;
                secureString_.decryptString( UsingProductInformation, out sExpiredTimeEvaluation );
                lblExpiredTimeEvaluation.Text = sExpiredTimeEvaluation;

                string perchaseSerialNumer;
                secureString_.decryptString( "611fd5e0f6d5e95ae350f018935452164efc7f457c38ff1b1a54c458de4af235928712d52d76c947", out perchaseSerialNumer );
                lblPerchaseSerialNumber.Text = perchaseSerialNumer;

                bComponentInitialized_ = true;
            }

            // Only the forward target is fixed here. previousPageID_ keeps whatever the owner set,
            // or 0 if it was never set.
            nextPageID_ = 3;

            this.Visible = true;
        }

        /// <summary>
        /// Type 90 gives previousPageID_ and any other value gives nextPageID_ (3 after
        /// activate()). The initial assignment is always replaced.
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

        /// <summary>
        /// Fires only for clicks inside the LinkArea set in InitializeComponent, which is start 6
        /// and length 4, so characters 6 to 9 of the decrypted label text.
        /// </summary>
        private void lblPerchaseSerialNumber_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            Process.Start( "http://www.slides-vendor.example/valnono/pricing-ordering" );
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
            this.lblExpiredTimeEvaluation = new System.Windows.Forms.Label();
            this.lblPerchaseSerialNumber = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // lblExpiredTimeEvaluation
            // 
            this.lblExpiredTimeEvaluation.Location = new System.Drawing.Point( 13, 10 );
            this.lblExpiredTimeEvaluation.Name = "lblExpiredTimeEvaluation";
            this.lblExpiredTimeEvaluation.Size = new System.Drawing.Size( 413, 36 );
            this.lblExpiredTimeEvaluation.TabIndex = 0;
            this.lblExpiredTimeEvaluation.Text = "label1";
            // 
            // lblPerchaseSerialNumber
            // 
            this.lblPerchaseSerialNumber.AutoSize = true;
            this.lblPerchaseSerialNumber.LinkArea = new System.Windows.Forms.LinkArea( 6, 4 );
            this.lblPerchaseSerialNumber.Location = new System.Drawing.Point( 13, 48 );
            this.lblPerchaseSerialNumber.Name = "lblPerchaseSerialNumber";
            this.lblPerchaseSerialNumber.Size = new System.Drawing.Size( 38, 19 );
            this.lblPerchaseSerialNumber.TabIndex = 1;
            this.lblPerchaseSerialNumber.Text = "label1";
            this.lblPerchaseSerialNumber.UseCompatibleTextRendering = true;
            this.lblPerchaseSerialNumber.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.lblPerchaseSerialNumber_LinkClicked );
            // 
            // ucEvaluationExpired
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 7F, 15F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.lblPerchaseSerialNumber );
            this.Controls.Add( this.lblExpiredTimeEvaluation );
            this.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.Name = "ucEvaluationExpired";
            this.Size = new System.Drawing.Size( 446, 186 );
            this.ResumeLayout( false );
            this.PerformLayout();
        }
    }
}
