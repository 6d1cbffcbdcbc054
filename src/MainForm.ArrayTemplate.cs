/*
 * Sets up the slide array and its spot geometry and exports the drawn slide as an image.
 * LoadDefaultArraySize reads the default <array> template from the configuration XML into the
 * form's fields and converts lengths to micrometres; SaveCurrentArrayTemplate fills the same
 * fields from an ArrayTemplate object instead. SetArrayTemplate then sizes the cell buffer,
 * chooses a zoom level from the array size, and pushes size and data to ucSlide and every
 * worksheet. GetPrintedImage and ExportToImage convert those micrometre fields into the millimetre
 * and pixel values ucSlide draws with.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace ValnoNo
{
	/// <summary>
	/// User Control of the Main Form.
	/// </summary>	
	public partial class MainForm : System.Windows.Forms.UserControl
	    {
		/// <summary>
		/// Applies a new array size in a fixed order: cell buffer, zoom choice, slide view,
		/// worksheets, then the redraw. ucSlide.DrawPaint runs last so it draws with the new size
		/// and zoom already in place.
		/// </summary>
		public void SetArrayTemplate(int width, int height)
		{
			ArrayWidth = width;
			ArrayHeight = height;

			// The buffer is resized before ucSlide gets it, so the slide and the worksheets filled
			// below both read the new dimensions from the same cellbuffer.
			cellbuffer.setArraySize(ArrayWidth, ArrayHeight);
			ucSlide.cBuffer = cellbuffer;
			
		    // THE ARRAY DEFINES THE ZOOM
		    
		    // The larger band decides: an array wide or high enough for it keeps zoom level 0
		    // even when its other side lies in the middle band.
		    if(ArrayWidth > 160 || ArrayHeight > 130)
		    {
		        // The spot tab is added only when leaving Zoom0. Every branch below sets Zoom1 or
		        // Zoom2, so later calls skip the add unless zoom is set back to Zoom0.
		        if(zoom == Parameters.Zoom0) // THERE WAS NO ZOOM
		        {
		            AddSpotInformationTab();
		        }
		        zoom = Parameters.Zoom1;
		        zoomLevel = 0;

		        // Zoom level 0 can zoom both ways, level 1 can only zoom in, and level 2 disables
		        // both buttons.
		        ToolStripButZoomInEnabled = true;
		        ToolStripButZoomOutEnabled = true;
		    }
		    else if(ArrayWidth > 40 && ArrayWidth <= 160 || ArrayHeight > 32 && ArrayHeight <= 130)
		    {
		        if(zoom == Parameters.Zoom0) // THERE WAS NO ZOOM
		        {
		            AddSpotInformationTab();
		        }
		        zoom = Parameters.Zoom1;
		        zoomLevel = 1;

		        ToolStripButZoomInEnabled = true;
		        ToolStripButZoomOutEnabled = false;
		    }
		    
		    // This is a separate if, but the three conditions never overlap and every size meets
		    // exactly one of them. For example, 200x50 meets the first (level 0), 100x20 the
		    // second (level 1), 30x50 the second through its height, and 30x20 this one (level 2).
		    if(ArrayWidth <= 40 && ArrayHeight <= 32)
		    {
		        if(zoom == Parameters.Zoom0) // THERE WAS NO ZOOM
		        {
		            AddSpotInformationTab();
		        }
		        
		        zoom = Parameters.Zoom2;
		        zoomLevel = 2;

		        ToolStripButZoomInEnabled = false;
		        ToolStripButZoomOutEnabled = false;
		    }
		    
		    // The level is copied to ucSlide before ChangeZoom, so the slide applies the new zoom
		    // with a matching level. ChangeZoom(0,0,…) starts the view at the first row and
		    // column.
		    ucSlide.zoomLevel = this.zoomLevel;

			ucSlide.ChangeZoom(0,0,zoom);
			ucSlide.setArraySize(ArrayWidth, ArrayHeight);
			
			// LOAD THE SLIDE DATA IN WORKSHEETS
			for(int i = 0; i < MySheets.Count; i++)
			{
				// Sheet 0 must be a ucGeneralGrid and every other sheet a ucGridView, or the cast
				// throws InvalidCastException. All sheets get the same cellbuffer.celldata.
				if(i == 0)
				{
					((ucGeneralGrid)(MySheets[0])).SetSize(ArrayWidth, ArrayHeight);
					((ucGeneralGrid)(MySheets[0])).SetData(cellbuffer.celldata);
				}
				else
				{
					((ucGridView)(MySheets[i])).SetSize(ArrayWidth, ArrayHeight);
					((ucGridView)(MySheets[i])).SetData(cellbuffer.celldata);
				}
			}

			// The sheet list and tree are attached after the sheets are loaded, so the buffer
			// holds references to the refilled sheets.
			cellbuffer.Sheets = MySheets;
			cellbuffer.mainTree = treeView1;

			// DRAW THE ARRAY
			ucSlide.DrawPaint();
		}


		/// <summary>
		/// ValnoNo Main Configuration.
		/// </summary>
		public void ConfigurationArrayTemplate()
		{
			// Opens the template configuration as a modal dialog with the current file path and
			// array size. Nothing is read back from the dialog after it closes.
			frmArrayTemplateConfiguration ft = new frmArrayTemplateConfiguration();
			ft.ConfigurationFile = ((DesignerForm)parent).ConfigurationFile;
			ft.ArrayWidth = ArrayWidth;
			ft.ArrayHeight = ArrayHeight;
			
			ft.ShowDialog();
		}

		/// <summary>
		/// Load the default array size.
		/// </summary>
		private void LoadDefaultArraySize()
		{
			
			// Reads the whole configuration file into an XmlDocument and closes the reader before
			// walking the nodes.
			System.Xml.XmlReader reader = System.Xml.XmlReader.Create(ConfigurationFile);
			System.Xml.XmlDocument mdoc = new System.Xml.XmlDocument();
			mdoc.Load(reader);
			reader.Close();
			
			// THE LIST OF FILE
			System.Xml.XmlNode node = mdoc.FirstChild.NextSibling; // <configuration>
			// FirstChild.NextSibling is taken as the root element, so the file is expected to
			// start with one node, such as the XML declaration, before it. Only <template>
			// children of that root, and only their <array> children, are examined.
			if(node != null)
			{
				for (int i = 0; i < node.ChildNodes.Count; i++)
				{
					if (node.ChildNodes[i].Name.CompareTo("template") == 0)
					{
						System.Xml.XmlNode nm_template = node.ChildNodes[i];

						for (int j = 0; j < nm_template.ChildNodes.Count; j++)
						{
							if (nm_template.ChildNodes[j].Name.CompareTo("array") == 0)
							{
							    // Every <array> needs a "default" attribute, or reading its Value
							    // throws NullReferenceException. Only arrays with default="1" are
							    // loaded. The loop does not stop at the first match, so if several
							    // are marked default, the last one sets the globals.
							    System.Xml.XmlNode nm_array = nm_template.ChildNodes[j];
							    
							    // DEFAULT TEMPLATE --- default == 1
                                if(nm_array.Attributes["default"].Value == "1")
						        {
						            // Type defaults to 0 (piezoelectric) when the "type" attribute
						            // is absent. A type other than 0 or 1 fills no template fields
						            // and only sets SynthesizerType below.
						            ArrayTemplate array_template = new ArrayTemplate();
						            
					                array_template.Type = 0; // PIEZOELECTRIC		            
						            if (nm_array.Attributes["type"] != null)
						                array_template.Type = Convert.ToInt32(nm_array.Attributes["type"].Value);

					                // GET THE UNIT --- 0:MM or 1:UM
						            if (nm_array.Attributes["unit"] != null)
						                unit = Convert.ToInt32(nm_array.Attributes["unit"].Value);
						            else
						                unit = 0;
                                    
                                    // CONVERT TO UMETER
                                    int unit2um = 1;
                                    // A unit of 0 means millimetres. Lengths are multiplied by
                                    // 1000 and unit is stored as 1, so the fields always hold
                                    // micrometres. For example, width="75" becomes 75000. Any
                                    // other unit value keeps factor 1 and is stored as read.
                                    if(unit == 0)
                                    {
                                        unit2um *= 1000;
                                        unit = 1;
                                    }

						            
						            // LOAD TEMPLATE DATA IN STRUCT
						            // GET ARRAY TEMPLATE
					                if (array_template.Type == 0) // PIEZOELECTRIC 
					                {
					                    // Every attribute read here must be present, or the
					                    // missing one throws. Each length is scaled to micrometres
					                    // with unit2um.
					                    array_template.Name = nm_array.Attributes["name"].Value;
					                    array_template.SlideWidth = Convert.ToSingle(nm_array.Attributes["width"].Value) * unit2um;
					                    array_template.SlideHeight = Convert.ToSingle(nm_array.Attributes["height"].Value) * unit2um;
					                    // WORKING AREA MAY BE SMALLER THAN SLIDE SIZE
					                    array_template.WorkingAreaX = Convert.ToSingle(nm_array.Attributes["work_x"].Value) * unit2um;
					                    array_template.WorkingAreaY = Convert.ToSingle(nm_array.Attributes["work_y"].Value) * unit2um;
					                    array_template.WorkingAreaWidth = Convert.ToSingle(nm_array.Attributes["work_width"].Value) * unit2um;
					                    array_template.WorkingAreaHeight = Convert.ToSingle(nm_array.Attributes["work_height"].Value) * unit2um;
					                    // POINT 0:0
					                    array_template.X0 = Convert.ToSingle(nm_array.Attributes["spot_x"].Value) * unit2um;
					                    array_template.Y0 = Convert.ToSingle(nm_array.Attributes["spot_y"].Value) * unit2um;
					                    array_template.DistantX = Convert.ToSingle(nm_array.Attributes["distant_x"].Value) * unit2um;
					                    array_template.DistantY = Convert.ToSingle(nm_array.Attributes["distant_y"].Value) * unit2um;
					                    array_template.SpotDiameter = Convert.ToSingle(nm_array.Attributes["spot_diameter"].Value) * unit2um;
					                    array_template.Default = Convert.ToInt32(nm_array.Attributes["default"].Value);
					                    
					                }

					                // GET ARRAY TEMPLATE
					                if (array_template.Type == 1) // LASER BASED 
					                {
					                    array_template.Name = nm_array.Attributes["name"].Value;
					                    array_template.SlideWidth = Convert.ToSingle(nm_array.Attributes["width"].Value) * unit2um;
					                    array_template.SlideHeight = Convert.ToSingle(nm_array.Attributes["height"].Value) * unit2um;
					                    // WORKING AREA MAY BE SMALLER THAN SLIDE SIZE
					                    array_template.WorkingAreaX = Convert.ToSingle(nm_array.Attributes["work_x"].Value) * unit2um;
					                    array_template.WorkingAreaY = Convert.ToSingle(nm_array.Attributes["work_y"].Value) * unit2um;
					                    array_template.WorkingAreaWidth = Convert.ToSingle(nm_array.Attributes["work_width"].Value) * unit2um;
					                    array_template.WorkingAreaHeight = Convert.ToSingle(nm_array.Attributes["work_height"].Value) * unit2um;
										// Pixel counts and spot attributes are stored unscaled as
										// integers. Only the physical sizes are multiplied by
										// unit2um.
										array_template.WorkingAreaWidthP = Convert.ToInt32(nm_array.Attributes["work_width_pixel"].Value);
										array_template.WorkingAreaHeightP = Convert.ToInt32(nm_array.Attributes["work_height_pixel"].Value);
					                    array_template.PixelWidth = Convert.ToSingle(nm_array.Attributes["pixel_width"].Value) * unit2um;
					                    array_template.PixelHeight = Convert.ToSingle(nm_array.Attributes["pixel_height"].Value) * unit2um;
										array_template.SpotShape = Convert.ToInt32(nm_array.Attributes["spot_shape"].Value);
										array_template.SpotWidth = Convert.ToInt32(nm_array.Attributes["spot_width"].Value);
										array_template.SpotHeight = Convert.ToInt32(nm_array.Attributes["spot_height"].Value);
										array_template.SpotHorizontalStart = Convert.ToInt32(nm_array.Attributes["spot_horizontal_start"].Value);
										array_template.SpotHorizontalPixels = Convert.ToInt32(nm_array.Attributes["spot_horizontal_pixels"].Value);
										array_template.SpotVerticalStart = Convert.ToInt32(nm_array.Attributes["spot_vertical_start"].Value);
										array_template.SpotVerticalPixels = Convert.ToInt32(nm_array.Attributes["spot_vertical_pixels"].Value);
					                    // LOAD PRINTING UNITS
					                    array_template.Default = Convert.ToInt32(nm_array.Attributes["default"].Value);
					                    
					                    // Both the template's list and the form's list are cleared
					                    // first, so the units of the last default laser array
					                    // replace any earlier ones.
					                    array_template.ListPrintingUnits.Clear();
					                    ListPrintingUnits.Clear();
					                    for (int ip = 0; ip < nm_array.ChildNodes.Count; ip++)
										{
					                        System.Xml.XmlNode pu_node = nm_array.ChildNodes[ip];
					                        
					                        // Each child node of the <array> element becomes one
					                        // PrintingUnit, and the same object is added to both
					                        // lists.
					                        PrintingUnit pu = new PrintingUnit();
					                        pu.Name = pu_node.Attributes["name"].Value;
										    pu.SpotHorizontalStart = Convert.ToInt32(pu_node.Attributes["spot_horizontal_start"].Value);
										    pu.SpotHorizontalPixels = Convert.ToInt32(pu_node.Attributes["spot_horizontal_pixels"].Value);
										    pu.SpotVerticalStart = Convert.ToInt32(pu_node.Attributes["spot_vertical_start"].Value);
										    pu.SpotVerticalPixels = Convert.ToInt32(pu_node.Attributes["spot_vertical_pixels"].Value);
										    
										    array_template.ListPrintingUnits.Add(pu);
										    ListPrintingUnits.Add(pu);
					                    }
					                }

                                    //  LOAD GLOBAL TEMPLATE PARAMETERS
                                    SynthesizerType = array_template.Type;

                                    if(array_template.Type == 0) // PIEZOELECTRIC
                                    {
					                    SlideName = array_template.Name;
					                    SlideWidth = array_template.SlideWidth;
					                    SlideHeight = array_template.SlideHeight;
					                    WorkingAreaX = array_template.WorkingAreaX;
					                    WorkingAreaY = array_template.WorkingAreaY;
					                    WorkingAreaWidth = array_template.WorkingAreaWidth;
					                    WorkingAreaHeight = array_template.WorkingAreaHeight;
					                    SpotX0 = array_template.X0;
					                    SpotY0 = array_template.Y0;
					                    SpotDistantX = array_template.DistantX;
					                    SpotDistantY = array_template.DistantY;
					                    SpotDiameter = array_template.SpotDiameter;
					                    
										// The spot count per side is the working area divided by
										// the spot pitch, rounded to the nearest integer. For
										// example, work_width 18 mm gives 18000 µm, and with
										// distant_x 0.5 mm (500 µm) the result is 36 columns. A
										// pitch of 0 gives infinity, and Convert.ToInt32 then
										// throws OverflowException.
										ArrayWidth = Convert.ToInt32(array_template.WorkingAreaWidth / array_template.DistantX);
										ArrayHeight = Convert.ToInt32(array_template.WorkingAreaHeight / array_template.DistantY);
                                    }

                                    if(array_template.Type == 1) // LASER BASED
                                    {
					                    SlideName = array_template.Name;
					                    SlideWidth = array_template.SlideWidth;
					                    SlideHeight = array_template.SlideHeight;
					                    WorkingAreaX = array_template.WorkingAreaX;
					                    WorkingAreaY = array_template.WorkingAreaY;
					                    
					                    PixelWidth = array_template.PixelWidth;
					                    PixelHeight = array_template.PixelHeight;
										WorkingAreaWidthP = array_template.WorkingAreaWidthP;
										WorkingAreaHeightP = array_template.WorkingAreaHeightP;
										
										// For laser templates the working area size is rebuilt
										// from pixel count times pixel size, not taken from
										// work_width and work_height. For example, 1000 pixels of
										// 2 µm gives 2000 µm.
										WorkingAreaWidth = array_template.WorkingAreaWidthP * array_template.PixelWidth;
										WorkingAreaHeight = array_template.WorkingAreaHeightP * array_template.PixelHeight;
										SpotShape = array_template.SpotShape;
										SpotWidth = array_template.SpotWidth;
										SpotHeight = array_template.SpotHeight;
										SpotHorizontalStart = array_template.SpotHorizontalStart;
										SpotHorizontalPixels = array_template.SpotHorizontalPixels;
										SpotVerticalStart = array_template.SpotVerticalStart;
										SpotVerticalPixels = array_template.SpotVerticalPixels;
					                    
					                    // Spot origin, pitch and diameter are derived from pixel
					                    // units. For example, SpotWidth 30 with PixelWidth 2 µm
					                    // gives a pitch and diameter of 60 µm, and
					                    // SpotHorizontalStart 10 gives X0 = 20 µm.
					                    SpotX0 = SpotHorizontalStart * PixelWidth;
					                    SpotY0 = SpotVerticalStart * PixelHeight;
					                    SpotDistantX = SpotWidth * PixelWidth;
					                    SpotDistantY = SpotHeight * PixelHeight;
					                    SpotDiameter = SpotWidth * PixelWidth;

										// Both operands are int, so this is integer division and
										// truncates before the conversion. For example, 1000 / 30
										// gives 33. A SpotWidth or SpotHeight of 0 throws
										// DivideByZeroException.
										ArrayWidth = Convert.ToInt32(array_template.WorkingAreaWidthP / array_template.SpotWidth);
										ArrayHeight = Convert.ToInt32(array_template.WorkingAreaHeightP / array_template.SpotHeight);
                                    }

								}

							}
						}
					}
				}
			}
			
		}
		
		/// <summary>
		/// Save current array template.
		/// </summary>
		/// <param name="at">Array Template.</param>
		public void SaveCurrentArrayTemplate(ArrayTemplate at)
		{
            // Fills the same fields as LoadDefaultArraySize, from an ArrayTemplate already in
            // micrometres. Unlike the loader, it leaves ArrayWidth and ArrayHeight unchanged, and
            // for laser templates it copies WorkingAreaWidth and WorkingAreaHeight directly
            // instead of deriving them from pixels.
            SynthesizerType = at.Type;
            // Unit 1 marks the stored lengths as micrometres, matching what the loader leaves
            // after conversion.
            unit = 1;
            
            if(SynthesizerType == 0) // PIEZOELECTRIC
            {
	            SlideName = at.Name;
	            SlideWidth = at.SlideWidth;
	            SlideHeight = at.SlideHeight;
	            WorkingAreaX = at.WorkingAreaX;
	            WorkingAreaY = at.WorkingAreaY;
	            WorkingAreaWidth = at.WorkingAreaWidth;
	            WorkingAreaHeight = at.WorkingAreaHeight;
	            SpotX0 = at.X0;
	            SpotY0 = at.Y0;
	            SpotDistantX = at.DistantX;
	            SpotDistantY = at.DistantY;
	            SpotDiameter = at.SpotDiameter;
        	}

            if(SynthesizerType == 1) // LASER BASED
            {
	            SlideName = at.Name;
	            SlideWidth = at.SlideWidth;
	            SlideHeight = at.SlideHeight;
	            WorkingAreaX = at.WorkingAreaX;
	            WorkingAreaY = at.WorkingAreaY;
	            WorkingAreaWidth = at.WorkingAreaWidth;
	            WorkingAreaHeight = at.WorkingAreaHeight;

				WorkingAreaWidthP = at.WorkingAreaWidthP;
				WorkingAreaHeightP = at.WorkingAreaHeightP;
	            PixelWidth = at.PixelWidth;
	            PixelHeight = at.PixelHeight;
				SpotShape = at.SpotShape;
				SpotWidth = at.SpotWidth;
				SpotHeight = at.SpotHeight;
				SpotHorizontalStart = at.SpotHorizontalStart;
				SpotHorizontalPixels = at.SpotHorizontalPixels;
				SpotVerticalStart = at.SpotVerticalStart;
				SpotVerticalPixels = at.SpotVerticalPixels;
						
					            // LOAD PRINTING UNITS
				ListPrintingUnits.Clear();
				// The form's list receives the same PrintingUnit objects that the template holds,
				// not copies, so a later edit to a unit shows through both.
				for(int z = 0; z < at.ListPrintingUnits.Count; z++)
				{
				    PrintingUnit pu = (PrintingUnit)at.ListPrintingUnits[z];
				    ListPrintingUnits.Add(pu);
				}

	            // Spot geometry is recomputed from pixel units exactly as in the loader, which
	            // overrides the X0, DistantX and SpotDiameter values of the template.
	            SpotX0 = SpotHorizontalStart * PixelWidth;
	            SpotY0 = SpotVerticalStart * PixelHeight;
	            SpotDistantX = SpotWidth * PixelWidth;
	            SpotDistantY = SpotHeight * PixelHeight;
	            SpotDiameter = SpotWidth * PixelWidth;
        	}
		}

		
		/// <summary>
		/// Paint handler with no body; painting is done by ucSlide.DrawPaint.
		/// </summary>
		private void MainForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}


		/// <summary>
		/// SequenceID is 1-based, so ID - 1 indexes ListSequences. Only an undo record is built
		/// here: a clone placed at the reported row and column, with its list index. The sequence
		/// in ListSequences is not changed by this handler.
		/// </summary>
		private void ucSlide_CSPositionChanged(object sender, SequenceEventArgs e)
		{
			ControlSequence cs = (ControlSequence)ListObjects.ListSequences[e.SequenceID-1];

			EnableUndo(true);
			undoType = EnumUndoType.UNDO_CONTROL_SEQUENCE;
			undoObject = null;
			
			// The clone keeps the position change separate from the stored sequence object, so the
			// undo record does not share state with it.
			ControlSequence ncs = cs.Clone();
			ncs.SetPosition(e.Row,e.Column);
			undoObject = ncs;
			undoIndex = e.SequenceID-1;
			undoMethod = EnumUndoMethod.UNDO_CHANGE;
			
			// Rebuilds the tree and marks the project unsaved after the move.
			AddToTree();
			isSaved = false;
		}
		
		/// <summary>
		/// Blanks every text box in the slide, frame and spot groups of the information panel.
		/// </summary>
		private void ClearInformation()
		{
			txtSlideName.Text = "";
			txtSlideRow.Text = "";
			txtSlideColumn.Text = "";
			txtSlideX0.Text = "";
			txtSlideY0.Text = "";
			txtSlideWidth.Text = "";
			txtSlideHeight.Text = "";
			
			txtFrameName.Text = "";
			txtFrameRow.Text = "";
			txtFrameColumn.Text = "";
			txtFrameX0.Text = "";
			txtFrameY0.Text = "";
			txtFrameWidth.Text = "";
			txtFrameHeight.Text = "";

			txtSpotSequence.Text = "";
			txtSpotRow.Text = "";
			txtSpotColumn.Text = "";
			txtSpotX.Text = "";
			txtSpotY.Text = "";
			txtSpotMotherName.Text = "";
			txtSpotDaughterName.Text = "";
			txtSpotBarcode.Text = "";
		}
		
		/// <summary>
		/// Select moves focus to the tab control after switching the page.
		/// </summary>
		public void SelectTabInformation(int idx)
		{
			tabInformation.SelectedIndex = idx;
			tabInformation.Select();
		}
		
		
		public int GetSelectedTabInformation()
		{
			return tabInformation.SelectedIndex;
		}
		
		/// <summary>
		/// Used by SetArrayTemplate when zoom leaves Zoom0. RemoveSpotInformationTab takes the same
		/// page back out.
		/// </summary>
		public void AddSpotInformationTab()
		{
			tabInformation.TabPages.Add(tabPageSpot);
		}
		
		public void RemoveSpotInformationTab()
		{
			tabInformation.TabPages.Remove(tabPageSpot);
		}

		/// <summary>
		/// Gets the printed image.
		/// </summary>
		/// <returns>
		/// The printed image.
		/// </returns>
		public Bitmap GetPrintedImage()
		{
			// Output is drawn at double scale when twice the slide size stays under 210000 by
			// 297000 µm. For example, a 75000 x 25000 µm slide gives 150000 and 50000, so factor
			// becomes 2.
			int factor = 1;
			
			if(SlideWidth*2 < 210000 && SlideHeight*2 < 297000)
			{
				factor = 2;
			}

			// Spot values become millimetres as floats, scaled by factor. For example, a pitch of
			// 500 µm with factor 2 gives 1.0.
			float ispot_x0 = SpotX0 / (1000.0f) * factor;
			float ispot_y0 = SpotY0 / (1000.0f) * factor;
			float ispot_distantx = SpotDistantX / (1000.0f) * factor;
			float ispot_distanty = SpotDistantY / (1000.0f) * factor;
			float ispot_diameter = SpotDiameter / (1000.0f) * factor;
			
			// The working area in millimetres is rounded to an integer before factor is applied.
			// For example, 18400 µm gives 18, then 36.
			int iarray_width = Convert.ToInt32(WorkingAreaWidth / (1000.0f)) * factor;
			int iarray_height = Convert.ToInt32(WorkingAreaHeight / (1000.0f)) * factor;
			
			// Slide geometry is expressed in steps of 0.254 mm, rounded, then scaled. For example,
			// 75000 µm is 75 mm, 75 / 0.254 ≈ 295.3, which rounds to 295 and becomes 590 with
			// factor 2.
			int slide_width = Convert.ToInt32((SlideWidth / (1000.0f) / 0.254f)) * factor;
			int slide_height = Convert.ToInt32((SlideHeight / (1000.0f) / 0.254f)) * factor;
			
			int slide_x0 = Convert.ToInt32((WorkingAreaX / (1000.0f) / 0.254f)) * factor;
			int slide_y0 = Convert.ToInt32((WorkingAreaY / (1000.0f) / 0.254f)) * factor;
			int slide_workwidth = Convert.ToInt32((WorkingAreaWidth / (1000.0f) / 0.254f)) * factor;
			int slide_workheight = Convert.ToInt32((WorkingAreaHeight / (1000.0f) / 0.254f)) * factor;

			// ucSlide receives two scales: spot and array values in millimetres, and slide and
			// working-area values in 0.254 mm steps.
			return ucSlide.GetPrintedImage(ProjectName, ispot_x0, ispot_y0, ispot_distantx, ispot_distanty, ispot_diameter, 
			                               slide_width, slide_height, slide_x0, slide_y0, slide_workwidth, slide_workheight,
			                               iarray_width, iarray_height);
		}


		/// <summary>
		/// Export to image.
		/// </summary>
		/// <param name="filename">
		/// The full path where the file will be exported.A <see cref="System.String"/>
		/// </param>
		public void ExportToImage(string filename)
		{
			// Performs the same conversion as GetPrintedImage, step for step, but writes the
			// result to filename through ucSlide.ExportBitmap. A change to one conversion has to
			// be made in both methods so the saved and printed images match.
			int factor = 1;
			
			if(SlideWidth*2 < 210000 && SlideHeight*2 < 297000)
			{
				factor = 2;
			}

			float ispot_x0 = SpotX0 / (1000.0f) * factor;
			float ispot_y0 = SpotY0 / (1000.0f) * factor;
			float ispot_distantx = SpotDistantX / (1000.0f) * factor;
			float ispot_distanty = SpotDistantY / (1000.0f) * factor;
			float ispot_diameter = SpotDiameter / (1000.0f) * factor;
			
			int iarray_width = Convert.ToInt32(WorkingAreaWidth / (1000.0f)) * factor;
			int iarray_height = Convert.ToInt32(WorkingAreaHeight / (1000.0f)) * factor;
			
			int slide_width = Convert.ToInt32((SlideWidth / (1000.0f) / 0.254f)) * factor;
			int slide_height = Convert.ToInt32((SlideHeight / (1000.0f) / 0.254f)) * factor;
			
			int slide_x0 = Convert.ToInt32((WorkingAreaX / (1000.0f) / 0.254f)) * factor;
			int slide_y0 = Convert.ToInt32((WorkingAreaY / (1000.0f) / 0.254f)) * factor;
			int slide_workwidth = Convert.ToInt32((WorkingAreaWidth / (1000.0f) / 0.254f)) * factor;
			int slide_workheight = Convert.ToInt32((WorkingAreaHeight / (1000.0f) / 0.254f)) * factor;

			ucSlide.ExportBitmap(filename, ProjectName, ispot_x0, ispot_y0, ispot_distantx, ispot_distanty, ispot_diameter, 
			                     slide_width, slide_height, slide_x0, slide_y0, slide_workwidth, slide_workheight,
			                     iarray_width, iarray_height);
		}
		
		private void MoveArrayView(int row, int column)
		{
		    // Does nothing while the selection comes from the tree (flagSelectOnTree) or while
		    // zoom is Zoom0.
		    if(!flagSelectOnTree && zoom != Parameters.Zoom0) // ZOOM 50% => MOVE THE SLIDE VIEW
			{
				// Row and column arrive 1-based and are passed to ChangeZoom 0-based. At level 0
				// the view always moves to the selected cell.
				if(zoomLevel == 0)
				{
					ucSlide.ChangeZoom(row-1, column-1, zoom);
				}
				// At level 1 the view moves only when zoom is Zoom2. Level 2 never moves the view.
				if(zoomLevel == 1 && zoom == Parameters.Zoom2)
				{
					ucSlide.ChangeZoom(row-1, column-1, zoom);
				}
			}
		}
		
		/// <summary>
		/// Empty method; calling it has no effect.
		/// </summary>
		public void SpotSizeDistantConfiguration()
		{
		}
	}
}
