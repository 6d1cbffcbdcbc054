/*
 * A TabControl whose window can be laid out right-to-left. Mirror stores a flag, and the
 * CreateParams override adds extended window styles whenever the handle is created while that flag
 * is set.
 */
namespace ValnoNo
{
    using System.Windows.Forms;
    using System.ComponentModel;

    public class MirroredTabControl : System.Windows.Forms.TabControl
    {
        // Fields
        private IContainer components;
        private bool m_Mirror;

        // Methods
        public MirroredTabControl()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new Container();
        }

        // Properties
        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                System.Windows.Forms.CreateParams createParams = base.CreateParams;
                if (this.Mirror)
                {
                    // 0x500000 combines the Win32 extended styles WS_EX_LAYOUTRTL (0x400000) and
                    // WS_EX_NOINHERITLAYOUT (0x100000), so this window is mirrored without passing
                    // the mirrored layout on to child windows.
                    createParams.ExStyle |= 0x500000;
                }
                return createParams;
            }
        }
        [DefaultValue(false)]
        public bool Mirror
        {
            get
            {
                return this.m_Mirror;
            }
            set
            {
                // Only an actual change recreates the handle; assigning the current value again
                // does nothing.
                if (this.m_Mirror != value)
                {
                    this.m_Mirror = value;
                    // CreateParams is only read when the window handle is created, so recreating it
                    // is what makes a changed Mirror value take effect.
                    this.RecreateHandle();
                }
            }
        }
    }
}
