/*
 * Offers a choice between activating the product and continuing the evaluation, with an evaluation
 * note that includes remainingDays_. The first activate() decrypts all texts through secureString_
 * and checks the activate button, whose CheckedChanged event runs radioButtonChanged() to set the
 * page targets. From then on each selection change updates nextPageID_, and getPage() returns it
 * for any button other than BACK.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Security.Cryptography;
namespace ValnoNo.common
{
	public partial class ucWelcome : System.Windows.Forms.UserControl
	{

		#region "user control variables"

		const string ActivatePSA = "78c84476a6ae1909cd86eb58a9ebcfb060a343eefad7eb00ca41e60d9134ea0d";
		const string InformationActivatePSA
			= "4e9b286b7009aba29add57cafcf64c421a54c458de4af235214dfde35c512752e9a8b0ec906f276b5f8e2bc6a81b08d8133e153c6bd674cc918e0f1d135712f4";
		const string EvaluatePSA = "a3eff40955928984cd86eb58a9ebcfb060a343eefad7eb00ca41e60d9134ea0d";
		const string InformationEvaluationVersion1 = "1502effaa7df3af8516446bdf3de9f9b90584129e2b6eed836aa3172917236d5fb9ebd27a03e187a";
		const string InformationEvaluationVersion2 = "6724b1ffb251e5bf7a54de06348d3be7";

		public SecureStrings secureString_;
		public int previousPageID_;
		public int nextPageID_;
		/// <summary>
		/// Read only by the first activate(), so it must be set before that call to appear in the
		/// evaluation text.
		/// </summary>
		public int remainingDays_;

		bool bComponentInitialized_;

		#endregion


		public ucWelcome()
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
				secureString_.decryptString("611fd5e0f6d5e95ae350f018935452164efc7f457c38ff1b1a54c458de4af235928712d52d76c947",
					out dummy);
				lblPerchaseSerialNumber.Text = dummy;

				secureString_.decryptString(ActivatePSA, out dummy);
				rdActivatePSD_.Text = dummy;
				// Checking this button raises CheckedChanged, so nextPageID_ and previousPageID_
				// are set here before the user touches anything.
				rdActivatePSD_.Checked = true;

				secureString_.decryptString(InformationActivatePSA, out dummy);
				lblActivateInformation.Text = dummy;

				secureString_.decryptString(EvaluatePSA, out dummy);
				rdEvaluationPSD_.Text = dummy;

				string tmp1;
				string tmp2;
				secureString_.decryptString(InformationEvaluationVersion1, out tmp1);
				secureString_.decryptString(InformationEvaluationVersion2, out tmp2);
				// The number goes between two decrypted parts; with remainingDays_ = 14, the text
				// is tmp1 + "14" + tmp2.
				string tmp = tmp1 + remainingDays_ + tmp2;
				lblEvaluationInformation.Text = tmp;

				bComponentInitialized_ = true;
			}
			this.Visible = true;
		}

		/// <summary>
		/// On a switch, both buttons' handlers call this, once for the button that is unchecked and
		/// once for the one that is checked. Because it reads the current Checked state, both calls
		/// leave the same targets.
		/// </summary>
		private void radioButtonChanged()
		{
			if (rdActivatePSD_.Checked == true)
			{
				nextPageID_ = PageID.ACTIVATIONASSISTANT1;
			}
			else
			{
				nextPageID_ = PageID.ACTIVATIONASSISTANT2;
			}
			previousPageID_ = PageID.WELCOME;
		}

		private void rdActivatePSD__CheckedChanged(object sender, EventArgs e)
		{
			radioButtonChanged();
		}

		private void rdEvaluationPSD__CheckedChanged(object sender, EventArgs e)
		{
			radioButtonChanged();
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
