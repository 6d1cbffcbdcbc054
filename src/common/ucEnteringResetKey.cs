/*
 * Shows a page with a message label, a prompt label and a text box for a reset key. On the first
 * activate() call it decrypts both label texts through the shared secureString_ object, choosing
 * the message by resetKeyType_. It caches the result, so later calls only reset the page IDs and
 * show the control. The owner must assign secureString_ and resetKeyType_ before the first
 * activate(). getResetKey() returns whatever was typed, and getPage() maps a navigation type to a
 * page ID.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValnoNo.common
{
    public class ucEnteringResetKey : UserControl
    {
        const string SystemDateChangedLabel = "961fc0c40c27310e5f27eb9dc29708b7280d7ff98be1cdef9677f3bb9ed90094447791782cb062b1d1cb764adb5572d7ceabbabe620b775c32ffcc047a5ab28f031cf01611cae69f743ad9509c1b6d8b52409943a87a9de48d96a28f2a2f7c7bae75d20fe875087d0bca468c862d3e697a54de06348d3be7";
        const string LicenseFileChangedLabel = "961fc0c40c27925ea7bfb6d1a85d8add1254be96eb3657dfc4f652c16b12570f820cd4b7bb55869dcb761694a2d15bb11e5cce7b942235a47aeb1b9f570abd1f7d4d930964d3be5db3b9c2219c87d50d1c1090fa4115325bfa760908df54852afb94607e51daae3e5b4cc175a334a7dbcdcb2756680e05b72a10ce648c35b042";
        const string ResetKeyLabel = "151e338d0c7a903517cc02439e674bdc";

        public SecureStrings secureString_;
        public int previousPageID_;
        public int nextPageID_;
        /// <summary>
        /// Set once the labels hold decrypted text. Later activate() calls skip decryption, so a
        /// change to resetKeyType_ after the first activation no longer changes the message.
        /// </summary>
        bool bComponentInitialized_;
        public int resetKeyType_;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblSystemDateChange;
        private System.Windows.Forms.Label lblResetKey;
        private System.Windows.Forms.TextBox txtResetKey;

        #region Constructors
        public ucEnteringResetKey()
        {
            InitializeComponent();
            bComponentInitialized_ = false;
        }
        #endregion
        public void activate()
        {
            if( bComponentInitialized_ == false ) {
                string sLabel;
                string encryptTmp;
                // resetKeyType_ 110 picks the first message. Every other value, including the
                // default 0, gets the second.
                if( resetKeyType_ == 110 ) {
                    encryptTmp = SystemDateChangedLabel;
                }
                else {
                    encryptTmp = LicenseFileChangedLabel;
                }
                secureString_.decryptString( encryptTmp, out sLabel );
                lblSystemDateChange.Text = sLabel;

                string sTmp;
                secureString_.decryptString( ResetKeyLabel, out sTmp );
                lblResetKey.Text = sTmp;
                bComponentInitialized_ = true;
            }

            // Both IDs are reset to 10 on every activation, so after activate() getPage returns 10
            // whatever type it is given.
            previousPageID_ = 10;
            nextPageID_ = 10;
            this.Visible = true;
        }

        public string getResetKey() { return txtResetKey.Text; }

        /// <summary>
        /// Returns previousPageID_ when type is 90 and nextPageID_ for any other value. The first
        /// assignment to page is always overwritten.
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
            this.lblSystemDateChange = new System.Windows.Forms.Label();
            this.lblResetKey = new System.Windows.Forms.Label();
            this.txtResetKey = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblSystemDateChange
            // 
            this.lblSystemDateChange.Location = new System.Drawing.Point( 13, 10 );
            this.lblSystemDateChange.Name = "lblSystemDateChange";
            this.lblSystemDateChange.Size = new System.Drawing.Size( 420, 33 );
            this.lblSystemDateChange.TabIndex = 0;
            this.lblSystemDateChange.Text = "label1";
            // 
            // lblResetKey
            // 
            this.lblResetKey.AutoSize = true;
            this.lblResetKey.Location = new System.Drawing.Point( 13, 48 );
            this.lblResetKey.Name = "lblResetKey";
            this.lblResetKey.Size = new System.Drawing.Size( 41, 15 );
            this.lblResetKey.TabIndex = 1;
            this.lblResetKey.Text = "label1";
            // 
            // txtResetKey
            // 
            this.txtResetKey.Location = new System.Drawing.Point( 102, 45 );
            this.txtResetKey.Name = "txtResetKey";
            this.txtResetKey.Size = new System.Drawing.Size( 327, 21 );
            this.txtResetKey.TabIndex = 2;
            // 
            // ucEnteringResetKey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 7F, 15F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.txtResetKey );
            this.Controls.Add( this.lblResetKey );
            this.Controls.Add( this.lblSystemDateChange );
            this.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.Name = "ucEnteringResetKey";
            this.Size = new System.Drawing.Size( 446, 186 );
            this.ResumeLayout( false );
            this.PerformLayout();
        }
    }
}
