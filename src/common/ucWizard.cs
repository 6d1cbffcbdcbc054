using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValnoNo.common
{
	/// <summary>
    /// This is a base class for user controls that are used as
    /// pages in a wizard.
	/// </summary>
	public class ucWizard : System.Windows.Forms.UserControl {
        /// <summary>
        /// Zero until assigned. This class only stores the page IDs and never reads them.
        /// </summary>
        public int previousPageID_ = 0;

        public int nextPageID_ = 0;

        /// <summary>
        /// Starts false, and nothing in this class sets it.
        /// </summary>
        public bool bComponentInitialized_ = false;


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ucWizard() {


			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {

			// Managed components are released only on explicit disposal, not from the finalizer.
			if( disposing ) {
				if(components != null ) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion
	}
}
