using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using System.Text;

namespace ValnoNo
{
	/// <summary>
	/// Class for holding global resources
	/// </summary>
	public class utilities
	{

		#region properties

		//Array for containing all amino-acids object
		public ArrayList ListAminoAcids;

		//Starting cordinate x spot
		public float X0;

		//Starting cordinate y spot
		public float Y0;

		//Distance between 2 spots in x direction
		public float DistantX;

		//Distance between 2 spots in y direction
		public float DistantY;

		//Diameter of spot (on the slide)
		public float SpotDiameter;

		//The minimum dynamic length
		public int dynamic_length_min;

		//The maximum dynamic length
		public int dynamic_length_max;

		//location of configuration file for reading
		public string ConfigurationFile;

		/// <summary>
		/// Slots 14 and 15 are fixed as black and white because getByteColor and getColor return
		/// those indices as defaults; reordering this table shifts every color code.
		/// </summary>
		public string[] hexColors = new string[] {
													 "1b5aee",
													 "88a6ec",
													 "bbcbf2",
													 "636363",
													 "7e7e7e",
													 "d6d6d6",
													 "008a19",
													 "00bb22",
													 "d3f0cf",
													 "6c4f29",
													 "bb9069",
													 "e5ded7",
													 "0000ff",
													 "ff0000",
													 "000000", // the 15. index must be a real black
													 "ffffff"  // the 16. index must be a real white
												 };


		#endregion

		#region methods

		//Main constructor for initiate this class
		public utilities()
		{
			//building the location of the configuration file
			ConfigurationFile = InstallConfigurationFile();

			//Initializing a new array with amino_acids
			ListAminoAcids = new ArrayList();


			//Reading from Configuation file
			XmlReader myreader = XmlReader.Create(ConfigurationFile);
			XmlDocument MyDoc = new XmlDocument();
			MyDoc.Load(myreader);
			myreader.Close();

			// The root is taken as the node after the first one, so the file is expected to begin
			// with an XML declaration; without it the real root is skipped and nothing is loaded.
			XmlNode root = MyDoc.FirstChild.NextSibling;

			if (root != null)
			{
				// Settings are matched by element name, so their order in the file does not
				// matter; a repeated spot or dynamic_length element overwrites the earlier values.
				for (int i = 0; i < root.ChildNodes.Count; i++)
				{
					//Read the amino-acids data
					if (root.ChildNodes[i].Name.CompareTo("amino_acid_codes") == 0)
					{
						XmlNode tmpNode = root.ChildNodes[i];

						// List position becomes the amino acid index used by getAminoAcid and
						// getAminoAcideIndex, so file order sets the codes stored in the grid.
						for (int j = 0; j < tmpNode.ChildNodes.Count; j++)
						{
							if (tmpNode.ChildNodes[j].Name.CompareTo("amino_acid") == 0)
							{
								XmlNode tmp = tmpNode.ChildNodes[j];

								AminoAcids myItem = new AminoAcids();
								// A missing attribute throws a null reference here, and a badly
								// formatted number throws a format exception; both stop the
								// constructor.
								myItem.Priority = Convert.ToInt32(tmp.Attributes["priority"].Value);
								myItem.OLC = tmp.Attributes["olc"].Value;
								myItem.Weight = Convert.ToDouble(tmp.Attributes["weight"].Value);
								myItem.Deriv_Weight = Convert.ToDouble(tmp.Attributes["deriv_weight"].Value);
								myItem.Name = tmp.Attributes["name"].Value;
								myItem.Synthesizer_Code = Convert.ToInt32(tmp.Attributes["synthesizer_code"].Value);

								// Indices are stored as bytes and 254 and 255 are reserved, so at
								// most 254 amino acids can be told apart.
								ListAminoAcids.Add(myItem);
							}
						}

					}

					//Read spot parameters
					if (root.ChildNodes[i].Name.CompareTo("spot") == 0)
					{
						XmlNode spotNode = root.ChildNodes[i];

						if (spotNode != null)
						{
							//Setting spot parameters from configuration
							this.X0 = Convert.ToSingle(spotNode.Attributes["x"].Value);
							this.Y0 = Convert.ToSingle(spotNode.Attributes["y"].Value);
							this.DistantX = Convert.ToSingle(spotNode.Attributes["distant_x"].Value);
							this.DistantY = Convert.ToSingle(spotNode.Attributes["distant_y"].Value);
							this.SpotDiameter = Convert.ToSingle(spotNode.Attributes["spot_diameter"].Value);
						}

					}

					//Read Dynamic length parameters
					if (root.ChildNodes[i].Name.CompareTo("dynamic_length") == 0)
					{
						this.dynamic_length_min = Convert.ToInt32(root.ChildNodes[i].Attributes["minimum"].Value);
						this.dynamic_length_max = Convert.ToInt32(root.ChildNodes[i].Attributes["maximum"].Value);
					}

				}
			}
		}


		/// <summary>
		/// Path of the configuration file, LocalApplicationData\CompanyName\ProductName\ApplicationName\
		/// ConfigurationFileName. When none is there yet, the folder is made and the configuration
		/// file shipped beside the program is copied into it.
		/// </summary>
		public static string InstallConfigurationFile()
		{
			string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Parameters.CompanyName, Parameters.ProductName, Parameters.ApplicationName, Parameters.ConfigurationFileName);
			if (!System.IO.File.Exists(path))
			{
				System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
				System.IO.File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Parameters.ConfigurationFileName), path);
			}
			return path;
		}

		/// <summary>
		/// Encoding border pattern
		/// </summary>
		/// <param name="borderPattern"></param>
		/// <returns></returns>
		public byte[] encodeBorderPattern(string borderPattern)
		{
			// Output length always equals the input length, one byte per character; an empty
			// pattern gives an empty array.
			byte[] result = new byte[borderPattern.Length];

			for (int i = 0; i < borderPattern.Length; i++)
			{
				switch (borderPattern[i])
				{
					case 'X': result[i] = 0;
						break;

					case 'Y': result[i] = 1;
						break;

					case 'Z': result[i] = 2;
						break;

					case 'O': result[i] = 3;
						break;

					case 'U': result[i] = 4;
						break;

					case 'W': result[i] = 5;
						break;

					// V and every unknown character give 0, the same code as X.
					case 'V': result[i] = 0;
						break;

					default: result[i] = 0;
						break;
				}

			}

			return result;
		}


		/// <summary>
		/// Returning all border colors defined on the configuration file
		/// </summary>
		/// <returns></returns>
		public byte[] getBorderColors()
		{
			// Index 2 is not read, so the result holds slide colors 0, 1, 3, 4, 5 and 6 in that
			// order.
			byte bs1 = this.getByteColor("slide", 0);
			byte bs2 = this.getByteColor("slide", 1);
			byte bm1 = this.getByteColor("slide", 3);
			byte bm2 = this.getByteColor("slide", 4);
			byte bl1 = this.getByteColor("slide", 5);
			byte bl2 = this.getByteColor("slide", 6);

			byte[] result = new byte[6] { bs1, bs2, bm1, bm2, bl1, bl2 };
			return result;
		}


		/// <summary>
		/// Retrieving object color from configuration
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		public byte getByteColor(string obj, int type)
		{
			// Any unknown object name or type falls through to 15, the white slot in hexColors.
			byte result = 15; // the default is white
			if (obj == "overlapping")
			{
				if (type == 0)
					result = 0;
				if (type == 1)
					result = 1;
				if (type == 2)
					result = 2;
			}
			if (obj == "permutation")
			{
				if (type == 0)
					result = 3;
				if (type == 1)
					result = 4;
				if (type == 2)
					result = 5;
			}
			if (obj == "imported")
			{
				if (type == 0)
					result = 6;
				if (type == 1)
					result = 7;
				if (type == 2)
					result = 8;
			}
			if (obj == "stochastic")
			{
				if (type == 0)
					result = 9;
				if (type == 1)
					result = 10;
				if (type == 2)
					result = 11;
			}
			if (obj == "slide")
			{
				switch (type)
				{
					case 0: result = 12;
						break;
					case 1: result = 13;
						break;
					case 2: result = 15;
						break;
					case 3: result = 7;
						break;
					case 4: result = 10;
						break;
					case 5: result = 1;
						break;
					case 6: result = 4;
						break;
					default: result = 12;
						break;
				}
			}
			if (obj == "clear")
			{
				if (type == 0)
				{
					result = 14;
				}
				if (type == 1)
				{
					result = 15;
				}
			}
			if (obj == "background")
			{
				if (type == 0)
				{
					result = 14;
				}
				if (type == 1)
				{
					result = 15;
				}
			}

			return result;
		}


		/// <summary>
		/// Retrieving Color value depending on index
		/// </summary>
		/// <param name="idx"></param>
		/// <returns></returns>
		public Color getColor(byte idx)
		{
			// A byte is never below zero, so only indices of 16 or more are changed, to white.
			if ((idx < 0) || (idx >= this.hexColors.Length))
			{
				idx = 15; // this is the WHITE color
			}

			string hexColor = hexColors[idx];

			return HexStringToColor(hexColor);
		}


		/// <summary>
		/// Return converting HexString to Color value
		/// </summary>
		/// <param name="hexColor"></param>
		/// <returns></returns>
		public Color HexStringToColor(string hexColor)
		{
			// The hex string gets a leading hash sign so FromHtml reads it as RGB, for example
			// "ff0000" gives pure red.
			Color result = ColorTranslator.FromHtml("#" + hexColor);
			return result;
		}

		/// <summary>
		/// Converting Color value to amino-acid associated
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public char getAminoAcid(int index)
		{
			// 255 means an empty cell and 254 the digit zero; these reserved codes match
			// getAminoAcideIndex.
			if (index == 255)
			{
				return ' ';
			}
			if (index == 254)
			{
				return '0';
			}
			if ((index >= 0) && (index < ListAminoAcids.Count))
			{
				AminoAcids tmp = (AminoAcids)ListAminoAcids[index];

				// Only the first character of the code is returned, so a multi-letter code is cut
				// to one letter.
				return tmp.OLC[0];
			}


			// Indices out of range are shown as an empty cell rather than raising an error.
			return ' ';
		}

		/// <summary>
		/// Converting char to index
		/// </summary>
		/// <param name="amino"></param>
		/// <returns></returns>
		public byte getAminoAcideIndex(char amino)
		{
			// An unknown letter maps to 255, the same code as a space, so it reads back as empty.
			byte result = Convert.ToByte(255);

			if (amino == ' ')
			{
				return Convert.ToByte(255);
			}
			else if (amino == '0')
			{
				return Convert.ToByte(254);
			}
			else
			{
				// The first matching entry wins if the same code appears twice in the settings.
				for (int i = 0; i < ListAminoAcids.Count; i++)
				{
					AminoAcids tmp = (AminoAcids)ListAminoAcids[i];
					if (tmp.OLC.CompareTo(amino.ToString()) == 0)
					{
						result = Convert.ToByte(i);
						break;
					}
				}
			}

			return result;
		}


		/// <summary>
		/// Getting number of amino-acids defined
		/// </summary>
		/// <returns></returns>
		public int getNumberOfAminoAcids()
		{
			return ListAminoAcids.Count;
		}


		/// <summary>
		/// Getting a string contains all amino-acids defined
		/// </summary>
		/// <returns></returns>
		public string getStringAminoAcids()
		{
			string result = "";

			for (int i = 0; i < ListAminoAcids.Count; i++)
			{
				AminoAcids tmp = (AminoAcids)ListAminoAcids[i];
				result = result + tmp.OLC;
			}

			return result;
		}


		/// <summary>
		/// Checking if a char is an amino-acid
		/// </summary>
		/// <param name="ch"></param>
		/// <returns></returns>
		public bool isAminoAcid(char ch)
		{
			bool result = false;

			for (int i = 0; i < ListAminoAcids.Count; i++)
			{
				AminoAcids tmp = (AminoAcids)ListAminoAcids[i];
				if (tmp.OLC.CompareTo(ch.ToString()) == 0)
				{
					result = true;
					return result;
				}
			}

			return result;
		}


		/// <summary>
		/// Checking if a char is an amino-acid
		/// </summary>
		/// <param name="ch"></param>
		/// <returns></returns>
		public bool checkAminoAcid(char ch)
		{
			bool result = false;

			for (int i = 0; i < ListAminoAcids.Count; i++)
			{
				AminoAcids tmp = (AminoAcids)ListAminoAcids[i];
				if (tmp.OLC.CompareTo(ch.ToString()) == 0)
				{
					result = true;
					return result;
				}
			}

			return result;
		}


		/// <summary>
		/// Checking if a slide could be inserted well before inserting into grid
		/// </summary>
		/// <param name="startRow"></param>
		/// <param name="startCol"></param>
		/// <param name="height"></param>
		/// <param name="width"></param>
		/// <param name="gridTab"></param>
		/// <param name="heightGrid"></param>
		/// <param name="widthGrid"></param>
		/// <returns></returns>
		public bool isReadyCell(int startRow, int startCol, int height, int width,
								char[,] gridTab, int heightGrid, int widthGrid)
		{
			// The block covers rows startRow to startRow + height - 1; for example, row 3 with
			// height 2 needs a grid of at least 5 rows.
			if (startRow + height > heightGrid)
			{
				return false;
			}
			if (startCol + width > widthGrid)
			{
				return false;
			}

			string tmp;
			for (int i = startCol; i < startCol + width; i++)
			{
				for (int j = startRow; j < startRow + height; j++)
				{
					// A cell counts as free only when it holds a space; any other character,
					// including the null character, blocks it.
					tmp = gridTab[j, i].ToString();
					if (tmp.CompareTo(" ") != 0)
					{
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Looking for a ready cell in the frame
		/// </summary>
		/// <param name="heightCW"></param>
		/// <param name="widthCW"></param>
		/// <param name="gridTab"></param>
		/// <param name="gridHeight"></param>
		/// <param name="gridWidth"></param>
		/// <returns></returns>
		public Cell FindReadyCell_FromTtoB(int heightCW, int widthCW, char[,] gridTab, int gridHeight, int gridWidth)
		{
			// Returns null when nothing fits; otherwise the top-left corner of the first free
			// block.
			Cell result = new Cell();

			if (widthCW > gridWidth)
			{
				return null;
			}
			if (heightCW > gridHeight)
			{
				return null;
			}


			string tmp;
			// The scan runs column by column, top to bottom, so the leftmost column with room
			// wins.
			for (int i = 0; i < gridWidth; i++)
			{
				for (int j = 0; j < gridHeight; j++)
				{
					tmp = gridTab[j, i].ToString();
					int idx = i;
					int idy = j;
					// The break leaves only the current column; later columns are still scanned.
					if ((idx + widthCW > gridWidth) || (idy + heightCW > gridHeight))
					{
						break;
					}

					//The current spot is free
					if (tmp == " ")
					{
						//checking for surrouding spots are free

						//Horizontal judgement
						idx = i;
						for (; idx < i + widthCW; idx++)
						{
							//Vertical judgement
							idy = j;
							for (; idy < j + heightCW; idy++)
							{
								//There are some occupied
								if (gridTab[idy, idx].ToString().CompareTo(" ") != 0)
								{
									break;
								}
							}
							//Found one occupied cell
							if (idy < j + heightCW)
							{
								break;
							}
						}

						//Found completely free cell
						if ((idx == i + widthCW) && (idy == j + heightCW))
						{
							result.numRow = j;
							result.numCol = i;
							return result;
						}
					}
				}
			}
			return null;

		}

		/// <summary>
		/// Looking for a ready cell in the frame
		/// </summary>
		/// <param name="heightCW"></param>
		/// <param name="widthCW"></param>
		/// <param name="gridTab"></param>
		/// <param name="gridHeight"></param>
		/// <param name="gridWidth"></param>
		/// <returns></returns>
		public Cell FindReadyCell_FromLtoR(int heightCW, int widthCW, char[,] gridTab, int gridHeight, int gridWidth)
		{
			Cell result = new Cell();

			if (widthCW > gridWidth)
			{
				return null;
			}
			if (heightCW > gridHeight)
			{
				return null;
			}


			string tmp;
			// The scan runs row by row, left to right, so the topmost row with room wins.
			for (int i = 0; i < gridHeight; i++)
			{
				for (int j = 0; j < gridWidth; j++)
				{
					tmp = gridTab[i, j].ToString();
					int idx = j;
					int idy = i;
					if ((idx + widthCW > gridWidth) || (idy + heightCW > gridHeight))
					{
						break;
					}

					//The current spot is free
					if (tmp == " ")
					{
						//checking for surrouding spots are free

						//Horizontal judgement
						idx = j;
						for (; idx < j + widthCW; idx++)
						{
							//Vertical judgement
							idy = i;
							for (; idy < i + heightCW; idy++)
							{
								//There are some occupied
								if (gridTab[idy, idx].ToString().CompareTo(" ") != 0)
								{
									break;
								}
							}
							//Found one occupied cell
							if (idy < i + heightCW)
							{
								break;
							}
						}

						//Found completely free cell
						if ((idx == j + widthCW) && (idy == i + heightCW))
						{
							result.numRow = i;
							result.numCol = j;
							return result;
						}
					}
				}
			}
			return null;

		}



		/// <summary>
		/// Founding first avalaible cell by going from top to bottom
		/// </summary>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <param name="gridTab"></param>
		/// <param name="startRow"></param>
		/// <param name="startCol"></param>
		/// <param name="numRow"></param>
		/// <param name="numCol"></param>
		/// <returns></returns>
		public Cell FindReadyCell_FromTtoB(int height, int width, char[,] gridTab, int startRow, int startCol, int numRow, int numCol)
		{
			Cell result = new Cell();

			int widthCW = width;
			int heightCW = height;
			// The size test allows a block one wider and taller than the area; the loop bound
			// below is what really keeps the block inside.
			if (widthCW > (numCol + 1))// Not starting at position (0,0)
			{
				return null;
			}
			if (heightCW > (numRow + 1))// Not starting at position (0,0)
			{
				return null;
			}


			string tmp;
			// The search stays inside the rectangle that starts at startRow and startCol and spans
			// numRow by numCol cells.
			for (int i = startCol; i < startCol + numCol; i++)
			{
				for (int j = startRow; j < startRow + numRow; j++)
				{
					tmp = gridTab[j, i].ToString();
					int idx = i;
					int idy = j;
					// The limit is the end of the sub-area, not of the whole grid.
					if ((idx + widthCW > startCol + numCol) || (idy + heightCW > startRow + numRow))
					{
						break;
					}

					//The current spot is free
					if (tmp == " ")
					{
						//checking for surrouding spots are free

						//Horizontal judgement
						idx = i;
						for (; idx < i + widthCW; idx++)
						{
							//Vertical judgement
							idy = j;
							for (; idy < j + heightCW; idy++)
							{
								//There are some occupied
								if (gridTab[idy, idx].ToString().CompareTo(" ") != 0)
								{
									break;
								}
							}
							//Found one occupied cell
							if (idy < j + heightCW)
							{
								break;
							}
						}

						//Found completely free cell
						if ((idx == i + widthCW) && (idy == j + heightCW))
						{
							result.numRow = j;
							result.numCol = i;
							return result;
						}
					}
				}
			}
			return null;

		}


		/// <summary>
		/// Founding first avalaible cell by going from left to right
		/// </summary>
		/// <param name="height"></param>
		/// <param name="width"></param>
		/// <param name="gridTab"></param>
		/// <param name="startRow"></param>
		/// <param name="startCol"></param>
		/// <param name="numRow"></param>
		/// <param name="numCol"></param>
		/// <returns></returns>
		public Cell FindReadyCell_FromLtoR(int height, int width, char[,] gridTab, int startRow, int startCol, int numRow, int numCol)
		{
			Cell result = new Cell();

			int widthCW = width;
			int heightCW = height;
			if (widthCW > (numCol + 1))// Not starting at position (0,0)
			{
				return null;
			}
			if (heightCW > (numRow + 1))// Not starting at position (0,0)
			{
				return null;
			}


			string tmp;
			for (int i = startRow; i < startRow + numRow; i++)
			{
				for (int j = startCol; j < startCol + numCol; j++)
				{
					tmp = gridTab[i, j].ToString();
					int idx = j;
					int idy = i;
					if ((idx + widthCW > startCol + numCol) || (idy + heightCW > startRow + numRow))
					{
						break;
					}

					//The current spot is free
					if (tmp == " ")
					{
						//checking for surrouding spots are free

						//Horizontal judgement
						idx = j;
						for (; idx < j + widthCW; idx++)
						{
							//Vertical judgement
							idy = i;
							for (; idy < i + heightCW; idy++)
							{
								//There are some occupied
								if (gridTab[idy, idx].ToString().CompareTo(" ") != 0)
								{
									break;
								}
							}
							//Found one occupied cell
							if (idy < i + heightCW)
							{
								break;
							}
						}

						//Found completely free cell
						if ((idx == j + widthCW) && (idy == i + heightCW))
						{
							result.numRow = i;
							result.numCol = j;
							return result;
						}
					}
				}
			}
			return null;
		}


		/// <summary>
		/// Founding first avalaible cell by going from top to bottom
		/// also check for each cell to be not in any slide
		/// </summary>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <param name="gridTab"></param>
		/// <param name="startRow"></param>
		/// <param name="startCol"></param>
		/// <param name="numRow"></param>
		/// <param name="numCol"></param>
		/// <param name="ListSlides"></param>
		/// <returns></returns>
		public Cell FindReadyCell_FromTtoB(int height, int width, char[,] gridTab, int startRow, int startCol, int numRow, int numCol, ArrayList ListSlides)
		{
			Cell result = new Cell();

			int widthCW = width;
			int heightCW = height;
			if (widthCW > (numCol + 1))// Not starting at position (0,0)
			{
				return null;
			}
			if (heightCW > (numRow + 1))// Not starting at position (0,0)
			{
				return null;
			}


			string tmp;
			for (int i = startCol; i < startCol + numCol; i++)
			{
				for (int j = startRow; j < startRow + numRow; j++)
				{
					tmp = gridTab[j, i].ToString();
					int idx = i;
					int idy = j;
					if ((idx + widthCW > startCol + numCol) || (idy + heightCW > startRow + numRow))
					{
						break;
					}

					//The current spot is free
					if (tmp == " ")
					{
						//checking for surrouding spots are free

						//Horizontal judgement
						idx = i;
						for (; idx < i + widthCW; idx++)
						{
							//Vertical judgement
							idy = j;
							for (; idy < j + heightCW; idy++)
							{
								//There are some occupied
								if (gridTab[idy, idx].ToString().CompareTo(" ") != 0)
								{
									break;
								}
							}
							//Found one occupied cell
							if (idy < j + heightCW)
							{
								break;
							}
						}

						//Found completely free cell
						if ((idx == i + widthCW) && (idy == j + heightCW))
						{
							//checking if a slide exist inside this cell
							int index1 = 0;
							// A free block is also rejected when it partly overlaps an existing
							// slide; lying wholly inside one slide is allowed.
							for (; index1 < ListSlides.Count; index1++)
							{
								Slide tmpSlide = (Slide)ListSlides[index1];

								if (isSlideCrossFrame(tmpSlide, j, i, widthCW, heightCW))
								{
									break;
								}
							}
							//Found a free cell
							if (index1 == ListSlides.Count)
							{
								result.numRow = j;
								result.numCol = i;
								return result;
							}

						}
					}
				}
			}
			return null;

		}


		/// <summary>
		/// Founding first avalaible cell by going from left to right
		/// </summary>
		/// <param name="height"></param>
		/// <param name="width"></param>
		/// <param name="gridTab"></param>
		/// <param name="startRow"></param>
		/// <param name="startCol"></param>
		/// <param name="numRow"></param>
		/// <param name="numCol"></param>
		/// <returns></returns>
		public Cell FindReadyCell_FromLtoR(int height, int width, char[,] gridTab, int startRow, int startCol, int numRow, int numCol, ArrayList ListSlides)
		{
			Cell result = new Cell();

			int widthCW = width;
			int heightCW = height;
			if (widthCW > (numCol + 1))// Not starting at position (0,0)
			{
				return null;
			}
			if (heightCW > (numRow + 1))// Not starting at position (0,0)
			{
				return null;
			}


			string tmp;
			for (int i = startRow; i < startRow + numRow; i++)
			{
				for (int j = startCol; j < startCol + numCol; j++)
				{
					tmp = gridTab[i, j].ToString();
					int idx = j;
					int idy = i;
					if ((idx + widthCW > startCol + numCol) || (idy + heightCW > startRow + numRow))
					{
						break;
					}

					//The current spot is free
					if (tmp == " ")
					{
						//checking for surrouding spots are free

						//Horizontal judgement
						idx = j;
						for (; idx < j + widthCW; idx++)
						{
							//Vertical judgement
							idy = i;
							for (; idy < i + heightCW; idy++)
							{
								//There are some occupied
								if (gridTab[idy, idx].ToString().CompareTo(" ") != 0)
								{
									break;
								}
							}
							//Found one occupied cell
							if (idy < i + heightCW)
							{
								break;
							}
						}

						//Found completely free cell
						if ((idx == j + widthCW) && (idy == i + heightCW))
						{
							//checking if a slide exist inside this cell
							int index1 = 0;
							for (; index1 < ListSlides.Count; index1++)
							{
								Slide tmpSlide = (Slide)ListSlides[index1];

								// Row and column are passed in this order here, matching the
								// parameters of isSlideCrossFrame.
								if (isSlideCrossFrame(tmpSlide, i, j, widthCW, heightCW))
								{
									break;
								}
							}
							//Found a free cell
							if (index1 == ListSlides.Count)
							{
								result.numRow = i;
								result.numCol = j;
								return result;
							}
						}
					}
				}
			}
			return null;
		}


		/// <summary>
		/// check all point inside a slide
		/// </summary>
		/// <param name="dslide"></param>
		/// <param name="row"></param>
		/// <param name="column"></param>
		/// <returns></returns>
		private bool isSlideCrossFrame(Slide dslide, int row, int column, int width, int height)
		{
			bool result = false;

			// A block with all four corners inside the slide is wholly contained and counts as no
			// crossing.
			if (dslide.isInside(row, column) && dslide.isInside(row, column + width - 1) && dslide.isInside(row + height - 1, column) && dslide.isInside(row + height - 1, column + width - 1))
			{
				result = false;
			}
			else
			{
				// Each corner of the block that lies inside the slide marks a partial overlap.
				if (dslide.isInside(row, column))
				{
					result = true;
				}
				if (dslide.isInside(row, column + width - 1))
				{
					result = true;
				}
				if (dslide.isInside(row + height - 1, column))
				{
					result = true;
				}
				if (dslide.isInside(row + height - 1, column + width - 1))
				{
					result = true;
				}
				// These four tests catch a slide corner lying inside the block.
				if ((row <= dslide.StartRow) && (row + height > dslide.StartRow) && (column <= dslide.StartColumn) && (column + width > dslide.StartColumn))
				{
					result = true;
				}
				if ((row <= dslide.StartRow) && (row + height > dslide.StartRow) && (column <= dslide.StartColumn + dslide.Width - 1) && (column + width > dslide.StartColumn + dslide.Width - 1))
				{
					result = true;
				}
				if ((row <= dslide.StartRow + dslide.Height - 1) && (row + height > dslide.StartRow + dslide.Height - 1) && (column <= dslide.StartColumn) && (column + width > dslide.StartColumn))
				{
					result = true;
				}
				if ((row <= dslide.StartRow + dslide.Height - 1) && (row + height > dslide.StartRow + dslide.Height - 1) && (column <= dslide.StartColumn + dslide.Width - 1) && (column + width > dslide.StartColumn + dslide.Width - 1))
				{
					result = true;
				}
				// The last two tests catch cross-shaped overlaps where neither shape has a corner
				// inside the other.
				if ((dslide.StartRow > row) && (dslide.StartRow < row + height - 1) && (dslide.StartRow + dslide.Height - 1 < row + height - 1) && (dslide.StartColumn < column) && (dslide.StartColumn + dslide.Width - 1 > column + width - 1))
				{
					result = true;
				}
				if ((dslide.StartRow < row) && (dslide.StartRow + dslide.Height - 1 > row + height - 1) && (dslide.StartColumn > column) && (dslide.StartColumn < column + width - 1) && (dslide.StartColumn + dslide.Width - 1 < column + width - 1))
				{
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Reloading amino acids after configuration was changed
		/// </summary>
		public void updateConfiguration()
		{
			//Initializing a new array with amino_acids
			ListAminoAcids = new ArrayList();

			XmlReader myreader = XmlReader.Create(ConfigurationFile);
			XmlDocument MyDoc = new XmlDocument();
			MyDoc.Load(myreader);
			myreader.Close();

			// This expects the same layout as the constructor: an XML declaration first, then the
			// root.
			XmlNode root = MyDoc.FirstChild.NextSibling;

			if (root != null)
			{
				for (int i = 0; i < root.ChildNodes.Count; i++)
				{
					//If amino-acids data is ready
					if (root.ChildNodes[i].Name.CompareTo("amino_acid_codes") == 0)
					{
						XmlNode tmpNode = root.ChildNodes[i];

						for (int j = 0; j < tmpNode.ChildNodes.Count; j++)
						{
							if (tmpNode.ChildNodes[j].Name.CompareTo("amino_acid") == 0)
							{
								XmlNode tmp = tmpNode.ChildNodes[j];

								AminoAcids myItem = new AminoAcids();
								myItem.Priority = Convert.ToInt32(tmp.Attributes["priority"].Value);
								myItem.OLC = tmp.Attributes["olc"].Value;
								myItem.Weight = Convert.ToDouble(tmp.Attributes["weight"].Value);
								myItem.Deriv_Weight = Convert.ToDouble(tmp.Attributes["deriv_weight"].Value);
								myItem.Name = tmp.Attributes["name"].Value;
								myItem.Synthesizer_Code = Convert.ToInt32(tmp.Attributes["synthesizer_code"].Value);

								ListAminoAcids.Add(myItem);
							}
						}

					}

					//If spot parameters are ready, Initializing initial
					if (root.ChildNodes[i].Name.CompareTo("spot") == 0)
					{
						XmlNode spotNode = root.ChildNodes[i];

						if (spotNode != null)
						{
							//Setting spot parameters from configuration
							this.X0 = Convert.ToSingle(spotNode.Attributes["x"].Value);
							this.Y0 = Convert.ToSingle(spotNode.Attributes["y"].Value);
							this.DistantX = Convert.ToSingle(spotNode.Attributes["distant_x"].Value);
							this.DistantY = Convert.ToSingle(spotNode.Attributes["distant_y"].Value);
							this.SpotDiameter = Convert.ToSingle(spotNode.Attributes["spot_diameter"].Value);
						}

					}

					//If dynamic length is ready, Initializing initial
					if (root.ChildNodes[i].Name.CompareTo("dynamic_length") == 0)
					{
						this.dynamic_length_min = Convert.ToInt32(root.ChildNodes[i].Attributes["minimum"].Value);
						this.dynamic_length_max = Convert.ToInt32(root.ChildNodes[i].Attributes["maximum"].Value);
					}

				}
			}

		}

		#endregion

	}
}
