using System;
using System.Windows.Forms;

namespace ValnoNo
{
    public partial class TestForm : Form
    {
        private TabControl tabCtrl;
        private TabPage tabPag;

        // a flag which determine if the parent is closing
        public bool parentClosing;

        public bool cancelFlag;

        // thuoc tinh ghi nhan tab hien hanh
        public TabPage TabPag
        {
            get { return this.tabPag; }
            set { this.tabPag = value; }
        }

        // thuoc tinh gan TabCtrl cua chinh no
        public TabControl TabCtrl
        {
            set { this.tabCtrl = value; }
        }

        public TestForm()
        {
            InitializeComponent();
        }

        private void TestForm_Load(object sender, EventArgs e)
        {
            this.parentClosing = false;
            this.cancelFlag = false;
        }

        /// <summary>
        /// Activating this child brings its own tab to the front, so TabCtrl and TabPag must both
        /// be assigned before the form is first activated.
        /// </summary>
        private void TestForm_Activated(object sender, EventArgs e)
        {
            this.tabCtrl.SelectedTab = this.tabPag;

            if (!this.tabCtrl.Visible)
                this.tabCtrl.Visible = true;
        }
    }
}
