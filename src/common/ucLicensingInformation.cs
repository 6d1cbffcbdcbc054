/*
 * Shows licence details whose layout depends on licType_. Field captions are decrypted through
 * secureString_, and field values are copied from a LicenseeInfo. The owner calls
 * setLicenseeInfo() before the first activate(), because activate() builds the labels only once
 * and later calls just show the control. Types 11 and 12 show the name, organization and serial
 * rows, and type 12 adds a date row and a link. Type 10 hides those rows, moves its caption and
 * date up and shows its own caption. slotRenewLicense() sets nextPageID_ to 3 and raises
 * signalRenewLicense.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using callarel;
using System.Globalization;

namespace ValnoNo.common
{
    public class ucLicensingInformation : UserControl
    {
        const string LicenseeLabel = "d8bc9138c6c8ef307a54de06348d3be7";
        const string LicenseValidTimeLabel = "50dfb57981772fc6da55208e66626073ac6439203ee73b68";
        const string ProlongSerialNumberLabel = "1502effaa7df3af88d6b1bfdffc7947a666363edccaff862d47d9a0f694f3c923fa873f26971dd0f18117c762005fa68c77d0ae4d6d197167985df40d2fb1ce54f4292b5fc4bcb44e83ee1290435d14441326794e50d23bc";
        const string DemoVersionLabel = "9676c4bcd557f45111864b189262892d";
        const string EvaluationTimeValidLabel = "97dded876f918ee3bf974c7864a4dc0dda55208e66626073e2a8f72856a3461a";

        /// <summary>
        /// Raised by slotRenewLicense() with this control as sender and an empty EventArgs.
        /// </summary>
        public event RenewLicenseEventHandler signalRenewLicense;

        public SecureStrings secureString_;
        public int previousPageID_;
        public int nextPageID_;
        /// <summary>
        /// Once true, activate() no longer rebuilds the labels, so values passed to
        /// setLicenseeInfo() after the first activation never reach the screen.
        /// </summary>
        bool bComponentInitialized_;
        /// <summary>
        /// Public, so it can be set directly, but setLicenseeInfo() overwrites it with the
        /// licence's type cast to int.
        /// </summary>
        public int licType_;
        string licenseeName_;
        string organization_;
        string serialNumber_;
        DateTime validTime_;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblLicensee;
        private System.Windows.Forms.Label lblName_;
        private System.Windows.Forms.Label lblOrganization;
        private System.Windows.Forms.Label lblOrganization_;
        private System.Windows.Forms.Label lblSerialText;
        private System.Windows.Forms.Label lblSerialNumber_;
        private System.Windows.Forms.Label lblLicenseValid;
        private System.Windows.Forms.Label lblLicenseValidTime_;
        private System.Windows.Forms.LinkLabel lblAboutProlongSN;
        private System.Windows.Forms.Label lblDemoVersion;

        #region Constructors
        public ucLicensingInformation()
        {
            InitializeComponent();

            bComponentInitialized_ = false;
        }
        #endregion
        public void activate()
        {
            if( bComponentInitialized_ == false ) {
                // Dates use the short date pattern of the current UI culture, so the same date
                // reads differently from one culture to another.
                System.Globalization.DateTimeFormatInfo dateFormat = System.Globalization.CultureInfo.CurrentUICulture.DateTimeFormat;
                if( licType_ == 11 || licType_ == 12 ) {
                    lblLicensee.Visible = true;
                    lblName_.Visible = true;
                    lblOrganization.Visible = true;
                    lblOrganization_.Visible = true;
                    lblSerialText.Visible = true;
                    lblSerialNumber_.Visible = true;
                    lblDemoVersion.Visible = false;

                    string sTmp;
                    secureString_.decryptString( LicenseeLabel, out sTmp );
                    lblLicensee.Text = sTmp;
                    lblName_.Text = licenseeName_;

                    secureString_.decryptString( "d40f8e326dc46e7e85c8ed60f7f69a8d", out sTmp );
                    lblOrganization.Text = sTmp;
                    lblOrganization_.Text = organization_;

                    secureString_.decryptString( "7c2f89f9d55530fecc89b3857ad034c7", out sTmp );
                    lblSerialText.Text = sTmp;
                    lblSerialNumber_.Text = serialNumber_;

                    // Only type 12 gets the date row and the link. For type 11 they are hidden
                    // explicitly, because InitializeComponent leaves them visible.
                    if( licType_ == 12 ) {
                        lblLicenseValid.Visible  = true;
                        lblLicenseValidTime_.Visible = true;
                        lblAboutProlongSN.Visible = true;

                        string encryptTmp;
                        secureString_.decryptString( LicenseValidTimeLabel, out encryptTmp );
                        lblLicenseValid.Text = encryptTmp;
                        // .Date drops the time of day before formatting, so only the calendar day
                        // is shown.
                        lblLicenseValidTime_.Text = validTime_.Date.ToString( dateFormat.ShortDatePattern );

                        secureString_.decryptString( ProlongSerialNumberLabel, out encryptTmp );
                        lblAboutProlongSN.Text = encryptTmp;
                        // The link covers characters 66 to 69 of the decrypted text and replaces
                        // the start 0, length 6 range set in InitializeComponent.
                        lblAboutProlongSN.LinkArea = new LinkArea( 66, 4 );
                    }
                    else {
                        lblLicenseValid.Visible = false;
                        lblLicenseValidTime_.Visible = false;
                        lblAboutProlongSN.Visible = false;
                    }
                }
                else if( licType_ == 10 ) {
                    lblLicensee.Visible = false;
                    lblName_.Visible = false;
                    lblOrganization.Visible = false;
                    lblOrganization_.Visible = false;
                    lblSerialText.Visible = false;
                    lblSerialNumber_.Visible = false;
                    lblLicenseValid.Visible = true;
                    lblLicenseValidTime_.Visible = true;
                    lblAboutProlongSN.Visible = false;
                    lblDemoVersion.Visible = true;

                    // The rows move up because the name, organization and serial rows above them
                    // are hidden. The date value sits at x 180 rather than the x 142 set in
                    // InitializeComponent.
                    lblDemoVersion.Location = new System.Drawing.Point( 13, 9 );
                    lblLicenseValid.Location = new System.Drawing.Point( 13, 35 );
                    lblLicenseValidTime_.Location = new System.Drawing.Point( 180, 35 );

                    string sTmp;
                    secureString_.decryptString( DemoVersionLabel, out sTmp );
                    lblDemoVersion.Text = sTmp;

                    string encryptTmp;
                    secureString_.decryptString( EvaluationTimeValidLabel, out encryptTmp );
                    lblLicenseValid.Text = encryptTmp;
                    lblLicenseValidTime_.Text = validTime_.Date.ToString( dateFormat.ShortDatePattern );
                }

                // Set even when licType_ matches no branch, so an unknown type keeps the
                // InitializeComponent texts and visibility, and they are never rebuilt.
                bComponentInitialized_ = true;
            }

            this.Visible = true;
        }

        /// <summary>
        /// Sets the forward target before raising the event, so a handler that calls getPage() with
        /// a type other than 90 already gets 3.
        /// </summary>
        public void slotRenewLicense()
        {
            nextPageID_ = 3;

            // Skips raising when no handler is attached, because invoking a null delegate would
            // throw.
            if( signalRenewLicense != null ) {
                EventArgs e = new EventArgs();
                signalRenewLicense( this, e );
            }
        }

        public void setLicenseeInfo( LicenseeInfo licensee )
        {
            licType_ = ( int )licensee.licenseType_;
            // The first and last names are joined by a space, and a null part concatenates as
            // empty. For example, first name "A" with a null last name gives "A ".
            licenseeName_ = licensee.sFirstName_ + " " + licensee.sLastName_;
            organization_ = licensee.sOrganization_;
            serialNumber_ = licensee.sSerialNumber_;
            // This date feeds the date row, which activate() shows for types 10 and 12.
            validTime_ = licensee.expiredOnDate_;
        }

        /// <summary>
        /// Type 90 returns previousPageID_, which only the owner sets. Any other value returns
        /// nextPageID_, which is 3 once slotRenewLicense() has run.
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
        /// Handles clicks inside the link area, which activate() moves for type 12. The handler
        /// opens a fixed web address with Process.Start.
        /// </summary>
        private void lblAboutProlongSN_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            System.Diagnostics.Process.Start( "http://www.slides-vendor.example/valnono/pricing-ordering" );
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
            this.lblLicensee = new System.Windows.Forms.Label();
            this.lblName_ = new System.Windows.Forms.Label();
            this.lblOrganization = new System.Windows.Forms.Label();
            this.lblOrganization_ = new System.Windows.Forms.Label();
            this.lblSerialText = new System.Windows.Forms.Label();
            this.lblSerialNumber_ = new System.Windows.Forms.Label();
            this.lblLicenseValid = new System.Windows.Forms.Label();
            this.lblLicenseValidTime_ = new System.Windows.Forms.Label();
            this.lblAboutProlongSN = new System.Windows.Forms.LinkLabel();
            this.lblDemoVersion = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblLicensee
            // 
            this.lblLicensee.AutoSize = true;
            this.lblLicensee.Location = new System.Drawing.Point( 13, 10 );
            this.lblLicensee.Name = "lblLicensee";
            this.lblLicensee.Size = new System.Drawing.Size( 41, 15 );
            this.lblLicensee.TabIndex = 0;
            this.lblLicensee.Text = "label1";
            // 
            // lblName_
            // 
            this.lblName_.AutoSize = true;
            this.lblName_.Location = new System.Drawing.Point( 142, 10 );
            this.lblName_.Name = "lblName_";
            this.lblName_.Size = new System.Drawing.Size( 41, 15 );
            this.lblName_.TabIndex = 1;
            this.lblName_.Text = "label1";
            // 
            // lblOrganization
            // 
            this.lblOrganization.AutoSize = true;
            this.lblOrganization.Location = new System.Drawing.Point( 13, 40 );
            this.lblOrganization.Name = "lblOrganization";
            this.lblOrganization.Size = new System.Drawing.Size( 41, 15 );
            this.lblOrganization.TabIndex = 2;
            this.lblOrganization.Text = "label1";
            // 
            // lblOrganization_
            // 
            this.lblOrganization_.AutoSize = true;
            this.lblOrganization_.Location = new System.Drawing.Point( 142, 40 );
            this.lblOrganization_.Name = "lblOrganization_";
            this.lblOrganization_.Size = new System.Drawing.Size( 41, 15 );
            this.lblOrganization_.TabIndex = 3;
            this.lblOrganization_.Text = "label1";
            // 
            // lblSerialText
            // 
            this.lblSerialText.AutoSize = true;
            this.lblSerialText.Location = new System.Drawing.Point( 13, 70 );
            this.lblSerialText.Name = "lblSerialText";
            this.lblSerialText.Size = new System.Drawing.Size( 41, 15 );
            this.lblSerialText.TabIndex = 4;
            this.lblSerialText.Text = "label1";
            // 
            // lblSerialNumber_
            // 
            this.lblSerialNumber_.AutoSize = true;
            this.lblSerialNumber_.Location = new System.Drawing.Point( 142, 70 );
            this.lblSerialNumber_.Name = "lblSerialNumber_";
            this.lblSerialNumber_.Size = new System.Drawing.Size( 41, 15 );
            this.lblSerialNumber_.TabIndex = 5;
            this.lblSerialNumber_.Text = "label1";
            // 
            // lblLicenseValid
            // 
            this.lblLicenseValid.AutoSize = true;
            this.lblLicenseValid.Location = new System.Drawing.Point( 13, 100 );
            this.lblLicenseValid.Name = "lblLicenseValid";
            this.lblLicenseValid.Size = new System.Drawing.Size( 41, 15 );
            this.lblLicenseValid.TabIndex = 6;
            this.lblLicenseValid.Text = "label1";
            // 
            // lblLicenseValidTime_
            // 
            this.lblLicenseValidTime_.AutoSize = true;
            this.lblLicenseValidTime_.Location = new System.Drawing.Point( 142, 100 );
            this.lblLicenseValidTime_.Name = "lblLicenseValidTime_";
            this.lblLicenseValidTime_.Size = new System.Drawing.Size( 41, 15 );
            this.lblLicenseValidTime_.TabIndex = 7;
            this.lblLicenseValidTime_.Text = "label1";
            // 
            // lblAboutProlongSN
            // 
            this.lblAboutProlongSN.LinkArea = new System.Windows.Forms.LinkArea( 0, 6 );
            this.lblAboutProlongSN.Location = new System.Drawing.Point( 142, 130 );
            this.lblAboutProlongSN.Name = "lblAboutProlongSN";
            this.lblAboutProlongSN.Size = new System.Drawing.Size( 288, 38 );
            this.lblAboutProlongSN.TabIndex = 9;
            this.lblAboutProlongSN.TabStop = true;
            this.lblAboutProlongSN.Text = "label1";
            this.lblAboutProlongSN.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.lblAboutProlongSN_LinkClicked );
            // 
            // lblDemoVersion
            // 
            this.lblDemoVersion.AutoSize = true;
            this.lblDemoVersion.Location = new System.Drawing.Point( 13, 153 );
            this.lblDemoVersion.Name = "lblDemoVersion";
            this.lblDemoVersion.Size = new System.Drawing.Size( 41, 15 );
            this.lblDemoVersion.TabIndex = 8;
            this.lblDemoVersion.Text = "label1";
            // 
            // ucLicensingInformation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 7F, 15F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.lblAboutProlongSN );
            this.Controls.Add( this.lblSerialNumber_ );
            this.Controls.Add( this.lblLicenseValidTime_ );
            this.Controls.Add( this.lblLicenseValid );
            this.Controls.Add( this.lblSerialText );
            this.Controls.Add( this.lblOrganization_ );
            this.Controls.Add( this.lblOrganization );
            this.Controls.Add( this.lblDemoVersion );
            this.Controls.Add( this.lblName_ );
            this.Controls.Add( this.lblLicensee );
            this.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.Name = "ucLicensingInformation";
            this.Size = new System.Drawing.Size( 446, 186 );
            this.ResumeLayout( false );
            this.PerformLayout();
        }
    }
}
