using System;

namespace ValnoNo
{
	/// <summary>
	/// Constants shared by the model, the drawing and the dialogs.
	/// </summary>
	public class Parameters
	{
		//Zoom levels in percent: the overview, the normal and the enlarged view
		public const int Zoom0 = 50;
		public const int Zoom1 = 100;
		public const int Zoom2 = 400;

		//Slide view geometry: half the spot pitch and the spot's half-extents, in pixels
		public const float SlideView_XDistant = 5;
		public const float SlideView_YDistant = 5;
		public const float SlideView_RX = 4;
		public const float SlideView_RY = 4;

		//The same at the overview zoom (Zoom0)
		public const float SlideView_XDistant0 = 2.5f;
		public const float SlideView_YDistant0 = 2.5f;
		public const float SlideView_RX0 = 2;
		public const float SlideView_RY0 = 2;

		//Size of the cell buffer
		public const int NUM_ROWS = 400;
		public const int NUM_COLUMNS = 400;
		public const int NUM_SHEETS = 21;

		//Peptide lengths
		public const int Dynamic_Length_Min = 15;
		public const int Dynamic_Length_Max = 20;

		public const string FIRST_SHEET_NAME = "Slide view";
		public const string SHEET_NAME = "Layer";
		public const string INPUT_FORM_BUTTON_CANCEL = "Cancel";

		//File dialog filters
		public const string VALNONO_FILES = "ValnoNo files (*.vnn)|*.vnn";
		public const string GAL_FILES = "GAL files (*.gal)|*.gal";
		public const string CSV_FILES = "CSV files (*.csv)|*.csv";

		//Format of the saved design files
		public const string VERSION = "1.1.4.0";

		//Where the configuration file lives
		public const string CompanyName = "ValnoNo";
		public const string ProductName = "ValnoNo";
		public const string ApplicationName = "Designer";
		public const string ConfigurationFileName = "configuration.xml";
	}
}
