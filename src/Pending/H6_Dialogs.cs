// PLACEHOLDER ONLY so that the rest compiles while this part is written; delete it when the real classes land.
using System;
using System.Windows.Forms;
namespace ValnoNo
{
	public class frmImportBarcode : Form
	{
		public dynamic ListRacks;
	}
	public class frmExportGALFile : Form
	{
		public dynamic ListSlides;
		public dynamic SelectedIndex;
	}
	public class frmExportToPrinter : Form
	{
		public dynamic ArrayHeight;
		public dynamic ArrayWidth;
		public dynamic ExportSuccess;
		public dynamic MySheets;
	}
	public class frmExportToPrinter2 : Form
	{
		public dynamic ArrayHeight;
		public dynamic ArrayWidth;
		public dynamic ExportSuccess;
		public dynamic ListPrintingUnits;
		public dynamic MySheets;
		public dynamic SpotHeight;
		public dynamic SpotHorizontalPixels;
		public dynamic SpotHorizontalStart;
		public dynamic SpotVerticalPixels;
		public dynamic SpotVerticalStart;
		public dynamic SpotWidth;
		public dynamic SynthesizerType;
		public dynamic WorkingAreaHeightP;
		public dynamic WorkingAreaWidthP;
	}
	public class frmPrintingUnitsConfiguration : Form
	{
		public dynamic SpotHeight;
		public dynamic SpotHorizontalPixels;
		public dynamic SpotHorizontalStart;
		public dynamic SpotShape;
		public dynamic SpotVerticalPixels;
		public dynamic SpotVerticalStart;
		public dynamic SpotWidth;
		public dynamic Template;
	}
	public class frmChooseArrayTemplate : Form
	{
		public dynamic ArrayHeight;
		public dynamic ArrayWidth;
		public dynamic ConfigurationFile;
	}
	public class frmAbout : Form
	{
	}
}
