/*
 * Collects a serial number, first and last name, organization and email address for product
 * activation. On the first activate() the labels are filled with texts decrypted through
 * secureString_, and each call points nextPageID_ at the online-activation page. Callers read the
 * typed values through the accessor methods, can check isHasEmptyField() before moving on, and ask
 * getPage() which page BACK or the other button leads to.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Security.Cryptography;
namespace ValnoNo.common
{
	public partial class ucProductActivation : System.Windows.Forms.UserControl
	{

		#region "user control variable"

		const string NameLabel = "b1e8a130a5e92d37";
		const string FirstNameLabel = "5ec9e4a67ff870665862daf8787154eb";
		const string LastNameLabel = "1b520f3bc3f991dadbf906351411a028";
		const string EmailAddressLabel = "f480404e13a0a6fa9b5094e8f5bb5d39";

		public SecureStrings secureString_;
		public int previousPageID_;
		public int nextPageID_;

		bool bComponentInitialized_;

		#endregion


		public ucProductActivation()
		{
			InitializeComponent();
			bComponentInitialized_ = false;
		}



		#region "user control function"

		/// <summary>
		/// Precondition: secureString_ is assigned before the first call. The label texts are set
		/// once, but nextPageID_ is reset on every call, so the forward target is
		/// PageID.ONLINEACTIVATION whenever this page is shown.
		/// </summary>
		public void activate()
		{
			if (bComponentInitialized_ == false)
			{
				string dummy;
				secureString_.decryptString("7c2f89f9d55530fecc89b3857ad034c7", out dummy);
				lblSerialNumber.Text = dummy;
				secureString_.decryptString(FirstNameLabel, out dummy);
				lblFirstName.Text = dummy;
				secureString_.decryptString(LastNameLabel, out dummy);
				lblLastName.Text = dummy;
				secureString_.decryptString("d40f8e326dc46e7e85c8ed60f7f69a8d", out dummy);
				lblOrganization.Text = dummy;
				secureString_.decryptString(EmailAddressLabel, out dummy);
				lblEmailAddress.Text = dummy;
				secureString_.decryptString("611fd5e0f6d5e95ae350f018935452164efc7f457c38ff1b1a54c458de4af235928712d52d76c947",
					out dummy);
				lblPerchaseSerialNumber.Text = dummy;

				bComponentInitialized_ = true;
			}

			nextPageID_ = PageID.ONLINEACTIVATION;
			this.Visible = true;
		}

		/// <summary>
		/// Each accessor returns the text box content as it is at the moment of the call.
		/// </summary>
		public string SerialNumber()
		{
			return txtSerialNumber.Text;
		}

		public string FirstName()
		{
			return txtFirstName.Text;
		}

		public string LastName()
		{
			return txtLastName.Text;
		}

		public string Organization()
		{
			return txtOrganization.Text;
		}

		public string EmailAddress()
		{
			return txtEmailAddress.Text;
		}

		/// <summary>
		/// Returns true as soon as any one of the five boxes is empty. Only an exact empty string
		/// counts, so a box holding only spaces is treated as filled.
		/// </summary>
		public bool isHasEmptyField()
		{
			bool isEmpty = false;
			if (txtSerialNumber.Text == "" || txtFirstName.Text == "" || txtLastName.Text == "" || txtOrganization.Text == "" ||
					txtEmailAddress.Text == "")
			{
				isEmpty = true;
			}
			return isEmpty;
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

		/// <summary>
		/// Opens a fixed web page through Process.Start, which hands the address to the system's
		/// default handler.
		/// </summary>
		private void lblPerchaseSerialNumber_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			string targetURL = "http://www.vendor.example/pricing-ordering";
			System.Diagnostics.Process.Start(targetURL);
		}

		#endregion
	}
}
