using callarel;

namespace ValnoNo
{
	public partial class DesignerForm
	{
		// The licence object that SingleInstanceController set up and checked before the window
		// opened.
		public LicenseCSharp psLicense_;

		partial void ShowLicenseInformation()
		{
			if (psLicense_ != null)
			{
				psLicense_.showLicenseInformation("PSM002");
			}
		}
	}
}
