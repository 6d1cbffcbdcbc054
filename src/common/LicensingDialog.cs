/*
 * Runs a licensing wizard inside one fixed-size form. Nine page controls are stacked at the same
 * spot in panelWizard, and activateWizardPage shows one of them by number, hides the others and
 * rearranges the bottom buttons. Moving between pages goes through getShowPage, which asks the
 * current page's control where Next or Back leads. Online activation, applying proxy settings and
 * fetching them are handed to the host through the four signal events, and the host answers
 * through public methods such as setErrorInformation, showProxySetting and slotActivationFinished.
 * Outline texts, the title, the help target and messages are kept encrypted and decrypted through
 * one shared SecureStrings instance that every page control also receives.
 */
namespace ValnoNo.common
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class LicensingDialog : System.Windows.Forms.Form
	{
		#region Constants
		// Strings for outline box in several pages
		private const string WelcomeOutline						= "cbe63071d9f50a162fff65ddbeedb6716a4b807d02413faef147f56851c77e52";
		/// <summary>
		/// Each outline constant is ciphertext, never shown as it stands: activateWizardPage picks
		/// one per page number and decrypts it into lblOutlineMessage_.
		/// </summary>
		private const string EvaluationTimeExpiredOutline		= "97dded876f918ee31947fdd68e8cb49d86d5e4293f75095b5852a3bbb76bead0";
		private const string EnteringSerialNumberOutline		= "2aa5e77cc88128b63114adf26356fd74af41e08a2159d114";
		private const string OnlineActivationInProgressOutline	= "2aa5e77cc88128b63114adf26356fd745358942190e71047720258a01cae6a86";
		private const string SuccessfulActivationOutline		= "2aa5e77cc88128b63114adf26356fd74ff0916eae5417f0bab1ef87b6334f7a5";
		private const string FailedActivationOutline			= "2aa5e77cc88128b63114adf26356fd747b824bf1eb7aaa00990627d2ce9fc71c";
		private const string LicensingInformationOutline		= "50dfb57981772fc6f4348db57f5c69452d115f5e99deee65";
		private const string ProxySettingOutline				= "562b2afe79f81d561193757966eadfc5";
		private const string SystemDateChangedOutline			= "056d6aae889079b0e8be74451796e13715a434b5b5372f8639197097378c7736f2e3ba4c65d96b03";
		private const string LicenseFileChangedOutline			= "30bb5e897e2a21b798cb277c3203fa5f46ef456f509e60b111cd3dc1fcd3e1a4e97cd7777861ea76";
		// Renew License Button Text
		private const string RenewLicenseLabel					= "8afe59f1d074ba2eaae78d1769c126e9";
		
		// Help button
		private const string ActivationHelpPage					= "2111f5faba8a7b1f6c129adf0c63a99d76b989aaf1ca63c09caf24f1da3e00b44bca7f69f57e401d24f936700c91400f";

		/// <summary>
		/// Decrypted and shown by slotButtonNextPressed when the serial number page still has an
		/// empty field.
		/// </summary>
		private const string FillInAllFieldsMessage				= "f705738a431610b17521094cad908cd50ddf910e06d1a54f7cf67ac76cf7b344dadfcaef6592d8787ee1385894697a64";
		#endregion

		#region EventHandler
		/// <summary>
		/// Raised by slotButtonNextPressed once every serial number field is filled; the host can
		/// then read the entries through getFirstName, getSerialNumber and the other getters.
		/// </summary>
		public event OnlineActivationEventHandler signalOnlineActivation;

		/// <summary>
		/// Raised by the Activate button, which activateWizardPage makes visible only on page 4.
		/// </summary>
		public event ActivateLicenseEventHandler signalActivateLicense;

		/// <summary>
		/// Raised by OK on the proxy page, with Type, Server and Port copied from the proxy page
		/// control.
		/// </summary>
		public event SettingProxyEventHandler signalSettingProxy;

		/// <summary>
		/// Asks the host for the current proxy values; the host is expected to answer with
		/// showProxySetting, which fills the proxy page and advances.
		/// </summary>
		public event ShowProxySettingEventHandler signalShowProxySetting;
		#endregion

		#region Members
		public string serialNumber_;
		/// <summary>
		/// Tells the caller how the dialog closed: End sets it true, while reaching page 10 closes
		/// with it false.
		/// </summary>
		public bool isCancel_;
		private SecureStrings secureString_;
		/// <summary>
		/// Copied into the welcome page control only when setupUI runs, so setRemainingDays must
		/// come before setPage.
		/// </summary>
		private int remainingDays_;
		private callarel.LicenseeInfo licensee_;
		/// <summary>
		/// Filled by OK on the reset key page and emptied by Cancel; the host reads it through
		/// getResetKey.
		/// </summary>
		private string sResetKey_;
		/// <summary>
		/// Chooses which outline page 9 shows and is copied into the reset key control in setupUI.
		/// </summary>
		private int resetKeyType_;
		/// <summary>
		/// Page number in the 1 to 10 range used by activateWizardPage's switch; the button
		/// handlers compare it with the WIZARD_PAGE constants to decide what OK, Cancel and Next
		/// do.
		/// </summary>
		private int currentPage_;
		/// <summary>
		/// Set only by setLicenseeInfo; setupUI passes licensee_ to the information page only when
		/// this is true.
		/// </summary>
		private bool hasLicenseeInformation_;

		private ucWelcome welcomeWidget_;
		private ucProductActivation serialNumberWidget_;
		private ucFailedActivation failedActivationWidget_;
		private ucSuccessfulActivation successfulActivationWidget_;
		private ucEvaluationExpired evaluationExpiredWidget_;
		private ucOnlineActivation activationProgressWidget_;
		private ucLicensingInformation licenseInformationWidget_;
		private ucProxySetting proxySettingWidget_;
		private ucEnteringResetKey enterResetKeyWidget_;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panelWizard;
		private System.Windows.Forms.Button butRenewLicense_;
		private System.Windows.Forms.Button butEnd_;
		private System.Windows.Forms.Button butNext_;
		private System.Windows.Forms.Label lblOutlineMessage_;
		private System.Windows.Forms.Button butBack_;
		private System.Windows.Forms.Button butCancel_;
		private System.Windows.Forms.Button butOK_;
		private System.Windows.Forms.Button butActivate_;
		private System.Windows.Forms.Button butHelp;
		#endregion

		#region Constructor and Destructor
		public LicensingDialog()
		{
			InitializeComponent();

			this.sResetKey_					= "";
			this.hasLicenseeInformation_	= false;

			this.secureString_				= new SecureStrings();
			// The key has to be set before the first decryptString call below and before setupUI
			// hands this instance to the page controls.
			this.secureString_.setPublicKey("k1c5X3H1Ux91PVho");

			string sTitle;
			this.secureString_.decryptString("a1522adefc31dc6d2cff0a2cada6f05517b60f1b4e53212c", out sTitle);	// Licensing Window Title
			this.Text						= sTitle;

			this.isCancel_					= false;
		}
		#endregion
		#region public functions
		/// <summary>
		/// Creates all nine page controls, gives each the shared secureString_ and the state stored
		/// so far, stacks them at (0,0) in panelWizard, hides them, then shows currentPage_.
		/// Nothing in the other methods works before this has run, because the page controls are
		/// only created here.
		/// </summary>
		public void setupUI()
		{
			// welcome widget
			this.lblOutlineMessage_.Text = LicensingDialog.WelcomeOutline;
			this.welcomeWidget_			= new ucWelcome();
			this.welcomeWidget_.secureString_ = this.secureString_;
			this.welcomeWidget_.remainingDays_ = this.remainingDays_;
			this.welcomeWidget_.Location = new Point(0, 0);

			// entering serial number
			this.serialNumberWidget_	= new ucProductActivation();
			this.serialNumberWidget_.secureString_ = this.secureString_;
			this.serialNumberWidget_.Location = new Point(0, 0);

			// failed activation
			this.failedActivationWidget_	= new ucFailedActivation();
			this.failedActivationWidget_.secureString_ = this.secureString_;
			this.failedActivationWidget_.Location = new Point(0, 0);

			// successful activation
			this.successfulActivationWidget_	= new ucSuccessfulActivation();
			this.successfulActivationWidget_.secureString_ = this.secureString_;
			this.successfulActivationWidget_.Location = new Point(0, 0);

			// evaluation period expired
			this.evaluationExpiredWidget_ = new ucEvaluationExpired();
			this.evaluationExpiredWidget_.secureString_ = this.secureString_;
			this.evaluationExpiredWidget_.Location = new Point(0, 0);

			// online activation in progress
			this.activationProgressWidget_	= new ucOnlineActivation();
			this.activationProgressWidget_.secureString_ = this.secureString_;
			this.activationProgressWidget_.Location = new Point(0, 0);
			// Start of the proxy path: the progress page's signalProxySetting leads to
			// slotProxySetting, which forwards the request to the host.
			this.activationProgressWidget_.signalProxySetting += new ProxySettingEventHandler(this.activationProgress_ProxySetting);

			// licensing information
			this.licenseInformationWidget_ = new ucLicensingInformation();
			this.licenseInformationWidget_.secureString_ = this.secureString_;
			this.licenseInformationWidget_.Location = new Point(0, 0);
			if (this.hasLicenseeInformation_)
			{
				this.licenseInformationWidget_.setLicenseeInfo(this.licensee_);
			}
			// The information page's renew signal comes back to LicenseInformation_RenewLicense,
			// which advances the wizard.
			this.licenseInformationWidget_.signalRenewLicense += new RenewLicenseEventHandler(this.LicenseInformation_RenewLicense);

			// Proxy Setting 
			this.proxySettingWidget_		= new ucProxySetting();
			this.proxySettingWidget_.secureString_ = this.secureString_;
			this.proxySettingWidget_.Location = new Point(0, 0);

			// System Date Changed 
			this.enterResetKeyWidget_		= new ucEnteringResetKey();
			this.enterResetKeyWidget_.secureString_ = this.secureString_;
			this.enterResetKeyWidget_.resetKeyType_ = this.resetKeyType_;
			this.enterResetKeyWidget_.Location = new Point(0, 0);
		
			// button;
			this.butActivate_.Text = "Activate";
			this.butActivate_.Visible = false;
			this.butOK_.Text = "OK";
			this.butCancel_.Text = "Cancel";
			this.butBack_.Text = "Back";
			this.butNext_.Text = "Next";
			this.butEnd_.Text = "End";
	
			// Renew License
			string sRenewLicense;
			this.secureString_.decryptString(LicensingDialog.RenewLicenseLabel, out sRenewLicense);
			this.butRenewLicense_.Text = sRenewLicense;

			this.panelWizard.Controls.Add(welcomeWidget_);
			this.panelWizard.Controls.Add(serialNumberWidget_);
			this.panelWizard.Controls.Add(failedActivationWidget_);
			this.panelWizard.Controls.Add(successfulActivationWidget_);
			this.panelWizard.Controls.Add(evaluationExpiredWidget_);
			this.panelWizard.Controls.Add(activationProgressWidget_);
			this.panelWizard.Controls.Add(licenseInformationWidget_);
			this.panelWizard.Controls.Add(proxySettingWidget_);
			this.panelWizard.Controls.Add(enterResetKeyWidget_);
			
			// All pages start hidden; the activateWizardPage call at the end shows exactly one.
			this.welcomeWidget_.Visible				= false;
			this.serialNumberWidget_.Visible		= false;
			this.failedActivationWidget_.Visible	= false;
			this.successfulActivationWidget_.Visible= false;
			this.evaluationExpiredWidget_.Visible	= false;
			this.activationProgressWidget_.Visible	= false;
			this.licenseInformationWidget_.Visible	= false;
			this.proxySettingWidget_.Visible		= false;
			this.enterResetKeyWidget_.Visible		= false;

			this.activateWizardPage(this.currentPage_);
		}

		/// <summary>
		/// Shows one page. It first resets everything to a default layout, with every page and
		/// extra button hidden and Next and End shown at (246,230) and (340,230), and each case
		/// then overrides only what differs. For example, page 8 hides Next and End and puts OK and
		/// Cancel on those same two spots. Page numbers outside 1 to 10 leave every page hidden
		/// with the default buttons.
		/// </summary>
		public void activateWizardPage(int page)
		{
			// Take all wizard pages away.
			this.welcomeWidget_.Visible				= false;
			this.serialNumberWidget_.Visible		= false;
			this.failedActivationWidget_.Visible	= false;
			this.successfulActivationWidget_.Visible= false;
			this.evaluationExpiredWidget_.Visible	= false;
			this.activationProgressWidget_.Visible	= false;
			this.licenseInformationWidget_.Visible	= false;
			this.proxySettingWidget_.Visible		= false;
			this.enterResetKeyWidget_.Visible		= false;

			// Holds the encrypted outline chosen by the switch; it is decrypted once after the
			// switch.
			string uitextupduate = "";
			// Disable butRenewLicense 
			this.butRenewLicense_.Visible			= false;
			// Disable two setting dialog buttons
			this.butOK_.Visible						= false;
			this.butCancel_.Visible					= false;
			// Disable butActivate
			this.butActivate_.Visible				= false;
			// Disable butBack.
			this.butBack_.Visible					= false;
			this.butBack_.Text						= "Back";
			// Enable butNext.
			this.butNext_.Visible					= true;
			this.butNext_.Enabled					= true;
			// Enable butEnd.
			this.butEnd_.Enabled					= true;
			this.butEnd_.Text						= "End";
			this.butEnd_.Visible					= true;
			// Set position for Next/End
			this.butNext_.Location					= new Point(246, 230);
			this.butEnd_.Location					= new Point(340, 230);
			// Activate the correct wizard page.
			switch(page)
			{
				case 1:
					{
						this.welcomeWidget_.activate();
						uitextupduate = LicensingDialog.WelcomeOutline;
						// Records on the serial number page which page led to it: 1 here, 2 for
						// the expired page and 7 for the information page.
						this.serialNumberWidget_.previousPageID_ = 1;
					}
					break;
				case 2:
					{
						this.evaluationExpiredWidget_.activate();
						uitextupduate = LicensingDialog.EvaluationTimeExpiredOutline;
						this.serialNumberWidget_.previousPageID_ = 2;
					}
					break;
				case 3:
					{
						this.serialNumberWidget_.activate();
						this.butBack_.Visible			= false;
						uitextupduate = LicensingDialog.EnteringSerialNumberOutline;
					}
					break;
				case 4:
					{
						this.activationProgressWidget_.activate();
						// Next and End stay disabled while activation runs; the Activate button is
						// the only way forward until the host reports back.
						this.butNext_.Enabled			= false;
						this.butEnd_.Enabled			= false;
						// Add Activate button.
						this.butActivate_.Text			= "Activate";
						this.butActivate_.Visible		= true;
						this.butActivate_.Location		= new Point(16, 230);
						uitextupduate = LicensingDialog.OnlineActivationInProgressOutline;
					}
					break;
				case 5:
					{
						this.successfulActivationWidget_.activate();
						uitextupduate = LicensingDialog.SuccessfulActivationOutline;
					}
					break;
				case 6:
					{
						this.failedActivationWidget_.activate();
						this.butNext_.Visible			= false;
						this.butBack_.Visible			= true;
						this.butBack_.Location			= new Point(152, 230);
						uitextupduate = LicensingDialog.FailedActivationOutline;
					}
					break;
				case 7:
					{
						this.licenseInformationWidget_.activate();
						// Renew License is offered only when the information page reports a
						// node-locked license.
						if (this.licenseInformationWidget_.licType_ == (int)callarel.LicensingLib.LicenseInfo.
							LicensingType.NodeLocked)
						{
							this.butRenewLicense_.Location = new Point(142, 230);
							this.butRenewLicense_.Visible = true;
						}
						uitextupduate				= LicensingDialog.LicensingInformationOutline;
						this.butNext_.Visible			= false;
						this.butEnd_.Text				= "OK";
						this.serialNumberWidget_.previousPageID_ = 7;
					}
					break;
				case 8:
					{
						this.proxySettingWidget_.activate();
						this.butNext_.Visible			= false;
						this.butEnd_.Visible			= false;
						this.butOK_.Visible				= true;
						this.butCancel_.Visible			= true;

						this.butOK_.Location			= new Point(246, 230);
						this.butCancel_.Location		= new Point(340, 230);

						uitextupduate = LicensingDialog.ProxySettingOutline;
					}
					break;
				case 9:
					{
						this.enterResetKeyWidget_.activate();
						this.butNext_.Visible			= false;
						this.butEnd_.Visible			= false;
						this.butOK_.Visible				= true;
						this.butCancel_.Visible			= true;

						this.butOK_.Location			= new Point(246, 230);
						this.butCancel_.Location		= new Point(340, 230);
						// The same reset key page serves two cases, told apart only by the outline
						// text chosen from resetKeyType_.
						if (this.resetKeyType_ == (int)callarel.LicensingLib.WarningNotification.WARNING_NOTIFICATION.WARNING_TIME_CHANGED)
						{
							uitextupduate = LicensingDialog.SystemDateChangedOutline;
						}
						else
						{
							uitextupduate = LicensingDialog.LicenseFileChangedOutline;
						}
					}
					break;
				case 10:
					// Page 10 is the end of the wizard: the form closes as a normal finish and
					// returns early, so no outline is decrypted.
					this.isCancel_					= false;
					this.Close();
					return;
			}
			string uitextupdate;
			secureString_.decryptString(uitextupduate, out uitextupdate);
			this.lblOutlineMessage_.Text			= uitextupdate;
		}

		/// <summary>
		/// Asks the control of the given page where the button type leads and returns that page
		/// number. Pages outside 1 to 9 come back unchanged, so 10 stays 10 and activateWizardPage
		/// then closes the form.
		/// </summary>
		public int getShowPage(int type, int page)
		{
			int pageRelative = page;

			switch (page)
			{
				case 1:	// Welcome page
					pageRelative					= this.welcomeWidget_.getPage(type);
					break;
				case 2:	// EvaluationTimeExpired page
					pageRelative					= this.evaluationExpiredWidget_.getPage(type);
					break;
				case 3:	// Product activation page
					pageRelative					= this.serialNumberWidget_.getPage(type);
					break;
				case 4:	// Activating page
					pageRelative					= this.activationProgressWidget_.getPage(type);
					break;
				case 5:	// SuccessfulActivation page
					pageRelative					= this.successfulActivationWidget_.getPage(type);
					break;
				case 6:	// FailedActivation page
					pageRelative					= this.failedActivationWidget_.getPage(type);
					break;
				case 7:	// Licensing Information page
					pageRelative					= this.licenseInformationWidget_.getPage(type);
					break;
				case 8:	// Proxy Setting
					pageRelative					= this.proxySettingWidget_.getPage(type);
					break;
				case 9:	// Entering reset key
					pageRelative					= this.enterResetKeyWidget_.getPage(type);
					break;
			}
			return pageRelative;
		}
		#endregion
		#region Event Handlers Definition
		private void butHelp_Click(object sender, System.EventArgs e)
		{
			string sUrl;
			this.secureString_.decryptString(ActivationHelpPage, out sUrl);
			// Process.Start hands the decrypted string to the shell, which opens it with the
			// default handler.
			System.Diagnostics.Process.Start(sUrl);
		}

		private void butActivate__Click(object sender, System.EventArgs e)
		{
			// Disable Activate button to prevent from being pressed.
			this.butActivate_.Enabled				= false;
			// Send the signal to start activation;
			if (signalActivateLicense != null)
			{
				// The null test before this matters because raising an event that has no handlers
				// throws NullReferenceException.
				LicensingEventArgs args				= new LicensingEventArgs();
				this.signalActivateLicense(this, args);
			}
		}

		private void butRenewLicense__Click(object sender, System.EventArgs e)
		{
			this.slotRenewLicense();
		}

		private void butNext__Click(object sender, System.EventArgs e)
		{
			this.slotButtonNextPressed();
		}

		private void butEnd__Click(object sender, System.EventArgs e)
		{
			this.isCancel_							= true;
			this.Close();
		}

		private void butBack__Click(object sender, System.EventArgs e)
		{
			this.butActivate_.Enabled				= true;
			// Back is shown only on the failed activation page, so this returns to whichever page
			// that control names.
			this.currentPage_						= getShowPage(callarel.LicensingLib.UCConstants.WIZARD_BUTTON_BACK, currentPage_);
			this.activateWizardPage(currentPage_);
		}

		/// <summary>
		/// OK first does the work of the current page, either sending the proxy values to the host
		/// or storing the reset key, and then advances like Next.
		/// </summary>
		private void butOK__Click(object sender, System.EventArgs e)
		{
			if (this.currentPage_					== (int)callarel.LicensingLib.UCConstants.WIZARD_PAGE.WP_PROXY_SETTING)
			{
				if (signalSettingProxy != null)
				{
					LicensingEventArgs args			= new LicensingEventArgs();
					args.Type						= this.proxySettingWidget_.proxyType_;
					args.Server						= this.proxySettingWidget_.getProxyAddress();
					args.Port						= this.proxySettingWidget_.getProxyPort();
					this.signalSettingProxy(this, args);
				}
			}
			else if (this.currentPage_				== (int)callarel.LicensingLib.UCConstants.WIZARD_PAGE.WP_INPUT_RESET_KEY)
			{
				this.sResetKey_						= this.enterResetKeyWidget_.getResetKey();
			}
			this.slotButtonNextPressed();
		}

		private void butCancel__Click(object sender, System.EventArgs e)
		{
			if (this.currentPage_ == (int)callarel.LicensingLib.UCConstants.WIZARD_PAGE.WP_PROXY_SETTING)
			{
				// Records on the progress page that the proxy dialog was cancelled, before the
				// wizard moves on.
				this.activationProgressWidget_.proxySettingResult_ = 
						(int)callarel.LicensingLib.UCConstants.WIZARD_BUTTON.WB_CANCEL;
			}
			this.sResetKey_							= "";
			this.slotButtonNextPressed();
		}

		#endregion
		#region slots
		/// <summary>
		/// Common Next handling. On the serial number page it does not change the page: it either
		/// warns about empty fields or raises signalOnlineActivation and leaves moving on to the
		/// host, which does so through slotShowOnlineActivationDialog. On every other page it moves
		/// to the next page.
		/// </summary>
		public void slotButtonNextPressed()
		{
			// If the user pressed "OK" on the activation with serial number page, the serial number has not been empty
			if (this.currentPage_ == (int)callarel.LicensingLib.UCConstants.WIZARD_PAGE.WP_ENTERING_SERIAL_NUMBER)
			{
				if (this.serialNumberWidget_.isHasEmptyField())
				{
					string sTitle;
					this.secureString_.decryptString("a1522adefc31dc6d2cff0a2cada6f05517b60f1b4e53212c", out sTitle);	// Licensing Window Title

					string sMessage;
					this.secureString_.decryptString(LicensingDialog.FillInAllFieldsMessage, out sMessage);
					 
					//  Show message.
					MessageBox.Show(sMessage, sTitle);
					// Returning here keeps the user on the serial number page until every field is
					// filled.
					return;
				}
			
				if (this.signalOnlineActivation != null)
				{
					LicensingEventArgs args			= new LicensingEventArgs();
					this.signalOnlineActivation(this, args);
				}
			}
			else
			{
				this.showNextPage();
			}
		}

		public void slotProxySetting()
		{
			if (this.signalShowProxySetting != null)
			{
				LicensingEventArgs args				= new LicensingEventArgs();
				this.signalShowProxySetting(this, args);
			}
		}

		/// <summary>
		/// Loads the host's proxy values into the proxy page, then goes through the common Next
		/// handling.
		/// </summary>
		public void showProxySetting(int type, string address, string port)
		{
			this.proxySettingWidget_.setProxySetting(type, address, port);
			this.slotButtonNextPressed();
		}

		/// <summary>
		/// Called by the host when activation ends; enables Activate again before moving to the
		/// next page.
		/// </summary>
		public void slotActivationFinished()
		{
			// Re-enable activate button.
			this.butActivate_.Enabled				= true;
			this.slotButtonNextPressed();
		}

		/// <summary>
		/// The next page comes from the current page's control, so the order of the wizard is set
		/// by each page's getPage rather than by this class.
		/// </summary>
		public void showNextPage()
		{
			this.currentPage_						= getShowPage(callarel.LicensingLib.UCConstants.WIZARD_BUTTON_NEXT, currentPage_);
			this.activateWizardPage(currentPage_);
		}

		/// <summary>
		/// The getters read the live fields of the serial number page, so they are only valid after
		/// setupUI and before that control is replaced by another setPage.
		/// </summary>
		public string getFirstName()
		{
			return this.serialNumberWidget_.FirstName();
		}

		public string getLastName()
		{
			return this.serialNumberWidget_.LastName();
		}

		public string getOrganization()
		{
			return this.serialNumberWidget_.Organization();
		}

		public string getEmailAddress()
		{
			return this.serialNumberWidget_.EmailAddress();
		}

		public string getSerialNumber()
		{
			return this.serialNumberWidget_.SerialNumber();
		}

		/// <summary>
		/// Rebuilds every page control through setupUI and opens the wizard at the given page, so
		/// any remaining days, reset key type or licensee must be set first.
		/// </summary>
		public void setPage(int value)
		{
			this.currentPage_ = value;
			this.setupUI();
		}

		/// <summary>
		/// The host reports the activation result here before advancing. For example, errorCode 0
		/// sets the progress page's nextPageID_ to WP_SUCCESSFUL_ACTIVATION, while errorCode 5
		/// stores the code and message on the failed page and sets nextPageID_ to
		/// WP_FAILED_ACTIVATION.
		/// </summary>
		public void setErrorInformation(int errorCode, string errorMessage)
		{
			// NoError
			if (errorCode == 0)
			{
				this.activationProgressWidget_.nextPageID_	= (int)callarel.LicensingLib.UCConstants.WIZARD_PAGE.WP_SUCCESSFUL_ACTIVATION;
			}
			else
			{
				this.failedActivationWidget_.errorCode_		= errorCode;
				this.failedActivationWidget_.errorMessage_	= errorMessage;
				this.activationProgressWidget_.nextPageID_	= (int)callarel.LicensingLib.UCConstants.WIZARD_PAGE.WP_FAILED_ACTIVATION;
			}
		}

		public void slotShowOnlineActivationDialog()
		{
			this.showNextPage();
		}

		public void slotShowCompletedDialog()
		{
			this.showNextPage();
		}

		public void setRemainingDays(int value)
		{
			this.remainingDays_ = value;
		}

		public void slotUpdateAnimation()
		{
		}

		/// <summary>
		/// Sets the flag before calling setPage(7), because setupUI passes licensee_ to the
		/// information page only when the flag is already true.
		/// </summary>
		public void setLicenseeInfo(callarel.LicenseeInfo licensee)
		{
			this.licensee_							= licensee;
			this.hasLicenseeInformation_			= true;
			this.setPage(7);
		}

		public string getResetKey()
		{
			return this.sResetKey_;
		}

		public void setResetKeyType(int type)
		{
			this.resetKeyType_						= type;
		}

		/// <summary>
		/// Passes the renew request to the information page; its signalRenewLicense, hooked in
		/// setupUI, leads back to LicenseInformation_RenewLicense.
		/// </summary>
		public void slotRenewLicense()
		{
			this.licenseInformationWidget_.slotRenewLicense();
		}
		
		private void LicenseInformation_RenewLicense(object sender, System.EventArgs e)
		{
			this.slotButtonNextPressed();
		}

		private void activationProgress_ProxySetting(object sender, System.EventArgs e)
		{
			this.slotProxySetting();
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is disposed only on an explicit Dispose, and never from the
			// finalizer path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Sets the fixed layout of the form; setupUI and activateWizardPage then set the button
		/// captions, visibility and positions that are used while the wizard runs.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicensingDialog));
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelWizard = new System.Windows.Forms.Panel();
			this.butRenewLicense_ = new System.Windows.Forms.Button();
			this.butEnd_ = new System.Windows.Forms.Button();
			this.butNext_ = new System.Windows.Forms.Button();
			this.butBack_ = new System.Windows.Forms.Button();
			this.butCancel_ = new System.Windows.Forms.Button();
			this.butOK_ = new System.Windows.Forms.Button();
			this.butActivate_ = new System.Windows.Forms.Button();
			this.lblOutlineMessage_ = new System.Windows.Forms.Label();
			this.butHelp = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.butHelp);
			this.panel1.Controls.Add(this.lblOutlineMessage_);
			this.panel1.Location = new System.Drawing.Point(-1, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(450, 42);
			this.panel1.TabIndex = 0;
			// 
			// panelWizard
			// 
			this.panelWizard.Location = new System.Drawing.Point(0, 42);
			this.panelWizard.Name = "panelWizard";
			this.panelWizard.Size = new System.Drawing.Size(446, 187);
			this.panelWizard.TabIndex = 1;
			// 
			// butRenewLicense_
			// 
			this.butRenewLicense_.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.butRenewLicense_.Location = new System.Drawing.Point(142, 230);
			this.butRenewLicense_.Name = "butRenewLicense_";
			this.butRenewLicense_.TabIndex = 3;
			this.butRenewLicense_.Text = "Renew License";
			this.butRenewLicense_.Size = new System.Drawing.Size(90, 23);
			this.butRenewLicense_.UseVisualStyleBackColor = true;
			this.butRenewLicense_.Click += new System.EventHandler(this.butRenewLicense__Click);
			// 
			// butEnd_
			// 
			this.butEnd_.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.butEnd_.Location = new System.Drawing.Point(340, 231);
			this.butEnd_.Name = "butEnd_";
			this.butEnd_.TabIndex = 6;
			this.butEnd_.Text = "Renew License";
			this.butEnd_.Size = new System.Drawing.Size(90, 23);
			this.butEnd_.UseVisualStyleBackColor = true;
			this.butEnd_.Click += new System.EventHandler(this.butEnd__Click);
			// 
			// butNext_
			// 
			this.butNext_.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.butNext_.Location = new System.Drawing.Point(246, 230);
			this.butNext_.Name = "butNext_";
			this.butNext_.TabIndex = 5;
			this.butNext_.Text = "Renew License";
			this.butNext_.Size = new System.Drawing.Size(90, 23);
			this.butNext_.UseVisualStyleBackColor = true;
			this.butNext_.Click += new System.EventHandler(this.butNext__Click);
			// 
			// butBack_
			// 
			this.butBack_.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.butBack_.Location = new System.Drawing.Point(152, 258);
			this.butBack_.Name = "butBack_";
			this.butBack_.TabIndex = 4;
			this.butBack_.Text = "Renew License";
			this.butBack_.Size = new System.Drawing.Size(90, 23);
			this.butBack_.UseVisualStyleBackColor = true;
			this.butBack_.Click += new System.EventHandler(this.butBack__Click);
			// 
			// butCancel_
			// 
			this.butCancel_.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.butCancel_.Location = new System.Drawing.Point(340, 259);
			this.butCancel_.Name = "butCancel_";
			this.butCancel_.TabIndex = 8;
			this.butCancel_.Text = "Renew License";
			this.butCancel_.Size = new System.Drawing.Size(90, 23);
			this.butCancel_.UseVisualStyleBackColor = true;
			this.butCancel_.Click += new System.EventHandler(this.butCancel__Click);
			// 
			// butOK_
			// 
			this.butOK_.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.butOK_.Location = new System.Drawing.Point(246, 258);
			this.butOK_.Name = "butOK_";
			this.butOK_.TabIndex = 7;
			this.butOK_.Text = "Renew License";
			this.butOK_.Size = new System.Drawing.Size(90, 23);
			this.butOK_.UseVisualStyleBackColor = true;
			this.butOK_.Click += new System.EventHandler(this.butOK__Click);
			// 
			// butActivate_
			// 
			this.butActivate_.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.butActivate_.Location = new System.Drawing.Point(16, 230);
			this.butActivate_.Name = "butActivate_";
			this.butActivate_.TabIndex = 2;
			this.butActivate_.Text = "Renew License";
			this.butActivate_.Size = new System.Drawing.Size(90, 23);
			this.butActivate_.UseVisualStyleBackColor = true;
			this.butActivate_.Click += new System.EventHandler(this.butActivate__Click);
			// 
			// lblOutlineMessage_
			// 
			this.lblOutlineMessage_.AutoSize = true;
			this.lblOutlineMessage_.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblOutlineMessage_.Location = new System.Drawing.Point(13, 11);
			this.lblOutlineMessage_.Name = "label1";
			this.lblOutlineMessage_.TabIndex = 0;
			this.lblOutlineMessage_.Text = "label1";
			this.lblOutlineMessage_.Size = new System.Drawing.Size(52, 17);
			// 
			// butHelp
			// 
			this.butHelp.Location = new System.Drawing.Point(407, 8);
			this.butHelp.Name = "butHelp";
			this.butHelp.Size = new System.Drawing.Size(23, 23);
			this.butHelp.TabIndex = 1;
			this.butHelp.Text = "?";
			this.butHelp.UseVisualStyleBackColor = true;
			this.butHelp.Click += new System.EventHandler(this.butHelp_Click);
			// 
			// LicensingDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(447, 260);
			this.Controls.Add(this.butOK_);
			this.Controls.Add(this.butNext_);
			this.Controls.Add(this.butCancel_);
			this.Controls.Add(this.butBack_);
			this.Controls.Add(this.butEnd_);
			this.Controls.Add(this.butActivate_);
			this.Controls.Add(this.butRenewLicense_);
			this.Controls.Add(this.panelWizard);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Form1";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
