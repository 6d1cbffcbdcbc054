using System;
using System.Windows.Forms;

namespace ValnoNo
{
	static class Program
	{
		/// <summary>
		/// Starts the designer behind the licence check: the program ends when the licence object
		/// could not be set up or module PSM002 is not licensed. Otherwise the single-instance
		/// controller runs with the command line, and the licence object is disposed at exit.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			SingleInstanceController controller = new SingleInstanceController();
			try
			{
				if (controller.licenseObjCreated() && controller.psLicense().verifyLicenseWithOnlineActivation("PSM002"))
				{
					controller.Run(args);
				}
			}
			finally
			{
				if (controller.psLicense() != null)
				{
					controller.psLicense().Dispose();
				}
			}
		}
	}
}
