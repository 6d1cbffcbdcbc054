/*
 * Shows a single success message, decrypted through secureString_ on the first activate(). Every
 * activate() points nextPageID_ at PageID.ACTIVATIONASSISTANT2, so getPage() sends any button
 * other than BACK there.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Security.Cryptography;
namespace ValnoNo.common
{
	public partial class ucSuccessfulActivation : System.Windows.Forms.UserControl
	{

		#region "user control variables"

		const string ActivationSuccess
			= "0da9b37e67ab844e016aa6bd8806d30289c4760bb9777d88c225942f3acad92831cb8b4d83dc7d899cc8ee7042d2d90ba1522adefc31dc6d2cff0a2cada6f0558a243f9aa36bde9d";

		public SecureStrings secureString_;
		public int previousPageID_;
		public int nextPageID_;

		bool bComponentInitialized_;

		#endregion


		public ucSuccessfulActivation()
		{
			InitializeComponent();
			bComponentInitialized_ = false;
		}



		#region "user control function"

		public void activate()
		{
			if (bComponentInitialized_ == false)
			{
				string dummy;
				secureString_.decryptString(ActivationSuccess, out dummy);
				lblSuccessfullActivation.Text = dummy;

				bComponentInitialized_ = true;
			}
			nextPageID_ = PageID.ACTIVATIONASSISTANT2;
			this.Visible = true;
		}

		/// <summary>
		/// BACK returns previousPageID_, and every other button type returns nextPageID_. For
		/// example, a non-BACK type after activate() yields PageID.ACTIVATIONASSISTANT2.
		/// </summary>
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
