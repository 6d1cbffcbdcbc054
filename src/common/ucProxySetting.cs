/*
 * Lets the user pick one of three proxy modes and, for an explicit proxy, enter an address and
 * port. setProxySetting() stores the starting values, and the first activate() copies them into
 * the controls after decrypting their texts through secureString_. Checking a radio button runs
 * slotRadioButtonChanged(), which keeps proxyType_ in step with the selection and enables the
 * address and port boxes only for the explicit-proxy mode. The wizard reads getProxyAddress() and
 * getProxyPort(), and uses getPage(), whose forward target activate() resets to the
 * online-activation page.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Security.Cryptography;
namespace ValnoNo.common
{
	public partial class ucProxySetting : System.Windows.Forms.UserControl
	{

		#region "user control variables"

		const string UseSystemSettingLabel = "e41f2aa4e173fd9e8d1c65e3cac87f6650e2e7259379339c";
		const string NotUseProxyLabel = "0fc593a90d7c8b803ed370353b0ddb2a6819722de562e4f28a243f9aa36bde9d";
		const string UseProxyLabel = "b5437428709fcdbdf444b1b0589202f9833652d3887a3bc3";
		const string AddressLabel = "cac8120d9895291e";
		const string PortLabel = "a49d5500155060d8";

		public SecureStrings secureString_;
		public int previousPageID_;
		public int nextPageID_;

		bool bComponentInitialized_;

		/// <summary>
		/// Holds a ProxyType value; besides setProxySetting, the radio handlers overwrite it
		/// whenever the selection changes.
		/// </summary>
		public int proxyType_;
		string address_;
		string port_;

		#endregion


		public ucProxySetting()
		{
			InitializeComponent();
			bComponentInitialized_ = false;
		}



		#region "user control functions"

		public void activate()
		{
			if (bComponentInitialized_ == false)
			{
				string dummy;
				secureString_.decryptString(UseSystemSettingLabel, out dummy);
				rdSystemSetting.Text = dummy;
				secureString_.decryptString(NotUseProxyLabel, out dummy);
				rdNoProxy.Text = dummy;
				secureString_.decryptString(UseProxyLabel, out dummy);
				rdUseProxyServer.Text = dummy;
				secureString_.decryptString(AddressLabel, out dummy);
				lblAddress.Text = dummy;
				secureString_.decryptString(PortLabel, out dummy);
				lblPort.Text = dummy;

				// All three buttons start unchecked, so checking one raises CheckedChanged and
				// slotRadioButtonChanged re-derives proxyType_. Any stored value other than the
				// system-setting or no-proxy value selects the explicit-proxy button and so
				// becomes ProxyType.USE_PROXY_SETTING.
				if (proxyType_ == ProxyType.USE_SYSTEM_SETTING)
				{
					rdSystemSetting.Checked = true;
				}
				else if (proxyType_ == ProxyType.NO_PROXY)
				{
					rdNoProxy.Checked = true;
				}
				else
				{
					rdUseProxyServer.Checked = true;
				}
				txtAddress.Text = address_;
				txtPort.Text = port_;

				bComponentInitialized_ = true;
			}

			nextPageID_ = PageID.ONLINEACTIVATION;
			this.Visible = true;
		}

		private void slotRadioButtonChanged()
		{
			bool bProxySetting = false;
			if (rdSystemSetting.Checked == true)
			{
				proxyType_ = ProxyType.USE_SYSTEM_SETTING;
			}
			else if (rdNoProxy.Checked == true)
			{
				proxyType_ = ProxyType.NO_PROXY;
			}
			else
			{
				proxyType_ = ProxyType.USE_PROXY_SETTING;
				bProxySetting = true;
			}
			txtAddress.Enabled = bProxySetting;
			txtPort.Enabled = bProxySetting;
		}

		public string getProxyAddress()
		{
			return txtAddress.Text;
		}

		/// <summary>
		/// An empty box gives 0. Any other text goes through Convert.ToInt32, which throws
		/// FormatException for text that is not a number and OverflowException for values outside
		/// the int range.
		/// </summary>
		public int getProxyPort()
		{
			string dummy = "0";
			if ((txtPort.Text != ""))
			{
				dummy = txtPort.Text;
			}
			return Convert.ToInt32(dummy);
		}

		/// <summary>
		/// Must be called before the first activate(); after that the stored values no longer reach
		/// the controls.
		/// </summary>
		public void setProxySetting(int type, string address, string port)
		{
			proxyType_ = type;
			address_ = address;
			port_ = port;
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

		private void rdSystemSetting_CheckedChanged(object sender, EventArgs e)
		{
			slotRadioButtonChanged();
		}

		private void rdNoProxy_CheckedChanged(object sender, EventArgs e)
		{
			slotRadioButtonChanged();
		}

		private void rdUseProxyServer_CheckedChanged(object sender, EventArgs e)
		{
			slotRadioButtonChanged();
		}

		#endregion

	}
}
