using System;

namespace ValnoNo
{
	/// <summary>
	/// Constants shared by the model, the drawing and the dialogs.
	/// </summary>
	public class Parameters
	{
		//Zoom levels in percent: the overview, the normal and the enlarged view (ucSlideView
		//compares zoom with 50, 100 and 400 and divides Zoom1 and Zoom2 by 100 for the image ratio)
		public const int Zoom0 = 50;
		public const int Zoom1 = 100;
		public const int Zoom2 = 400;

		//Slide view geometry in pixels: a spot's cell is 2 * Distant wide, and the spot is drawn and
		//hit-tested at the cell centre with half-extents RX and RY
		public const float SlideView_XDistant = 5;
		public const float SlideView_YDistant = 5;
		public const float SlideView_RX = 3;
		public const float SlideView_RY = 3;

		//The same in the overview image (Zoom0); setArraySize shrinks the pitch for large arrays
		public const float SlideView_XDistant0 = 2;
		public const float SlideView_YDistant0 = 2;
		public const float SlideView_RX0 = 1.5f;
		public const float SlideView_RY0 = 1.5f;

		//Largest array: rows and columns run from 1 to 394
		public const int NUM_ROWS = 394;
		public const int NUM_COLUMNS = 394;
		//The general sheet and one layer sheet per peptide position (20 amino acid positions)
		public const int NUM_SHEETS = 21;

		//Peptide lengths offered when the configuration file has no dynamic_length element
		public const int Dynamic_Length_Min = 15;
		public const int Dynamic_Length_Max = 20;

		public const string FIRST_SHEET_NAME = "General";
		public const string SHEET_NAME = "Sheet";
		public const string INPUT_FORM_BUTTON_CANCEL = "Cancel";

		//File dialog filters
		public const string VALNONO_FILES = "ValnoNo designs (*.psf)|*.psf";
		public const string GAL_FILES = "GAL files (*.gal)|*.gal";
		public const string CSV_FILES = "CSV files (*.csv)|*.csv";

		//Format written into saved designs; openFile reads "1.1.4.0" as 1140, the current format
		public const string VERSION = "1.1.4.0";

		//Where the configuration file lives: LocalApplicationData\CompanyName\ProductName\ApplicationName\
		public const string CompanyName = "ValnoNo";
		public const string ProductName = "ValnoNo";
		public const string ApplicationName = "Designer";
		public const string ConfigurationFileName = "configuration.xml";
	}
}
