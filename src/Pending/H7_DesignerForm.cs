// PLACEHOLDER ONLY so that the rest compiles while this part is written; delete it when the real classes land.
using System;
using System.Windows.Forms;
namespace ValnoNo
{
	public class DesignerForm : Form
	{
		public DesignerForm(string file) { }
		public dynamic ConfigurationFile;
		public dynamic EnableArrayTemplateMenu;
		public dynamic EnableCSVMenu;
		public dynamic EnableCopyMenu;
		public dynamic EnableCutMenu;
		public dynamic EnableNewSlideMenu;
		public dynamic EnablePasteMenu;
		public dynamic EnableStatusProgressBar;
		public dynamic EnableToolStripArrayView;
		public dynamic EnableToolStripButZoomIn;
		public dynamic EnableToolStripButZoomOut;
		public dynamic EnableUndoMenu;
		public dynamic GetStatusProgressBar;
		public dynamic LoadFile;
		public dynamic PerformStep;
		public dynamic SetStartedValueStatusProgressBar;
		public dynamic SubChildForm;
		public dynamic UpdateStatusLabel;
		public dynamic childCount;
		public dynamic copyControlSequence;
		public dynamic copyFrame;
		public dynamic copySlide;
		public dynamic enableChildrenPasteMenu;
		public dynamic listCopyControlSequences;
		public dynamic listCopyFrames;
		public dynamic oldSlideColumn;
		public dynamic oldSlideRow;
		public dynamic psLicense_;
	}
}
namespace ValnoNo { public partial class MainForm { private void InitializeComponent() { } } }
