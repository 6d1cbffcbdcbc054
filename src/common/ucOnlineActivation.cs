/*
 * Shows an online-activation page whose information text and proxy-link text are decrypted through
 * secureString_ on the first activate() call and then kept, guarded by bComponentInitialized_.
 * Clicking the link sets nextPageID_ to the proxy-setting page and raises signalProxySetting.
 * After that, getPage() reports the proxy page to the wizard for any button other than BACK.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Security.Cryptography;

namespace ValnoNo.common
{
	public partial class ucOnlineActivation : System.Windows.Forms.UserControl
	{

		#region "user control variables"

		const string ProductOnlineActivationLabel 
			= "6aaa9bd13f451610165d2928db0392be7dfcffde94c6c0c410e230921632c1d6dce603ac6993376f44ad005e855deb344374e7b5bee069b559516c83549bfc051c4effefc22121e837f6a7ed2b2e4e67497c34a4f48eb6e8bb2d3e22fbc0ecda";
		const string ProxySettingLabel = "78b55b54d70294ab1193757966eadfc5";

		const string ActivationProgressLabel
			= "279e1a254b860af478ae0ae54113083e9556ee3b467ac10cddd6514d392f4f4fede3c2e025778d8491e9ef7759bdaf240a29e0ac28974dd9318d4d863a3196fc";

		public SecureStrings secureString_;
		public int previousPageID_;
		public int nextPageID_;

		public int proxySettingResult_;
		/// <summary>
		/// Raised from the link click after nextPageID_ already points at the proxy page, so a
		/// handler that calls getPage with a non-BACK type gets PageID.PROXYSETTING.
		/// </summary>
		public event ProxySettingEventHandler signalProxySetting;

		bool bComponentInitialized_;

		#endregion



		public ucOnlineActivation()
		{
			InitializeComponent();
			bComponentInitialized_ = false;
		}



		#region "user control function"

		/// <summary>
		/// Precondition: secureString_ must be assigned before the first call. The texts are filled
		/// only once; later calls only make the control visible and leave nextPageID_ unchanged.
		/// </summary>
		public void activate()
		{
			if (bComponentInitialized_ == false)
			{
				string dummy;
				secureString_.decryptString(ProductOnlineActivationLabel, out dummy);
				lblOnlineActivationInformation.Text = dummy;
				secureString_.decryptString(ProxySettingLabel, out dummy);
				lblProxySetting.Text = dummy;

				bComponentInitialized_ = true;
			}
			this.Visible = true;
		}

		private void lblProxySetting_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			nextPageID_ = PageID.PROXYSETTING;

			if (signalProxySetting != null)
			{
				EventArgs proxySettingEventArg = new EventArgs();
				signalProxySetting(this, proxySettingEventArg);
			}
		}

		public int getPage(int type)
		{
			int pageID = previousPageID_;
			if (type == MenuButton.BACK)
			{
				pageID = previousPageID_;
			}
			else
			{
				pageID = nextPageID_;
			}
			return pageID;
		}

		#endregion

	}
}

#region "event"
/// <summary>
/// Signature for signalProxySetting subscribers; the control passes itself and a new, empty
/// EventArgs.
/// </summary>
public delegate void ProxySettingEventHandler(object sender, EventArgs e);
#endregion
