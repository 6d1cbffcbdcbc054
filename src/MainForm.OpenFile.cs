/*
 * Loads a saved design into this control and replaces whatever was open before. openFile first
 * clears the tree, the object lists, the cell buffer, the undo state and every grid sheet. It then
 * tries DecryptFile into a side file. If that succeeds it reads the XML from the side file;
 * otherwise it loads the input itself as XML, and if that parse throws it reads the file as
 * whitespace-separated text lines. Each XML path reads the root attributes for geometry according
 * to the file version, calls SetArrayTemplate, and walks the "slide" elements, building Slide,
 * PFrame and ControlSequence objects that share the one cellbuffer and are registered through
 * AddObjectToList. Afterwards the tree, drawing, tab title, sheet count and barcodes are
 * refreshed, and the parent DesignerForm's progress is stepped throughout; an exception inside the
 * try lands in one handler that deletes the side file and returns false.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Interop.LicProtector;
using Microsoft.VisualBasic;


namespace ValnoNo
{
	public partial class MainForm : System.Windows.Forms.UserControl
	{		
		/// <summary>
		/// Returns true once the file is loaded and the view refreshed, and false when anything
		/// inside the try throws. The reset steps run before parsing and are not rolled back. A
		/// failed load therefore leaves the earlier design cleared and may leave some objects from
		/// the new file already added.
		/// </summary>
		public bool openFile(string filename)
		{
			// The zoom origin goes back to row and column 0, so the new design is shown from its
			// top-left corner.
			startZoomRow = 0;
			startZoomColumn = 0;
			SelectTabInformation(1);

			// The tree is emptied here and rebuilt by AddToTree only after every object has been
			// read.
			if (treeView1.Nodes != null) treeView1.Nodes.Clear();
			// ListFrameName must start empty, because the duplicate-name rule below counts its
			// entries. With an empty list, the first frame carrying a given name keeps that name
			// unchanged.
			ListFrameName.Clear();
			ListObjects.Clear();
			cellbuffer.Clear();
			ucSlide.ClearCurrentObject();
			// -1 in these three indexes means nothing is selected in the new design.
			selectedFrameIdx = -1;
			selectedSlideIdx = -1;
			selectedControlSequenceIdx = -1;
			// These counters are set per frame line only by the text reader. Resetting them here
			// keeps values from an earlier load from reaching it.
			numImportSequences = 0;
			numStochasticSequences = 0;
			// Starts at 0 because the version attribute below can only raise it, and the
			// sheet-adding step near the end compares the sheet count against it.
			maxPeptideLength = 0;

			// The copied frame and the undo object belong to the old design. They are dropped so
			// that paste and undo cannot reach objects that are no longer listed.
			CopyFrame = null;
			undoObject = null;
			EnableUndo(false);

			((ucGeneralGrid)MySheets[0]).ClearSheet();
			// Sheet 0 is cast to ucGeneralGrid and every later sheet to ucGridView, so the general
			// grid must stay at index 0.
			for (int i = 1; i < MySheets.Count; i++)
			{
				((ucGridView)MySheets[i]).ClearSheet();
			}
			((DesignerForm)this.parent).PerformStep();

			// The handler at the end of this try covers all three readers, so a missing attribute,
			// a bad number or a missing line in any format gives the same message and a false
			// result.
			try
			{
				// Decrypted content goes to a side file next to the input. It is deleted on the
				// success path further down and in the error handler.
				string filename_tmp = filename + "tmp";

				// A true result from DecryptFile selects the encrypted path, which reads from the
				// side file. A false result sends the original file to the plain XML reader and,
				// failing that, to the text reader.
				if (DecryptFile(filename, filename_tmp, cryptoKey))
				{		
					// The encrypted path reads no "unit" or "synthesizer_type" attribute. Its
					// scaled branches always multiply by 1000.
					XmlDocument doc = new XmlDocument();
					// With no resolver, external entities and DTDs referenced by the file are not
					// fetched while it loads.
					doc.XmlResolver = null;
					doc.Load(filename_tmp);

					// A root without a version attribute goes to ReadPSFFile. The version branches
					// and the slide walk below are skipped, but the common steps after them (tree,
					// title, sheets, barcodes) still run.
					if (doc.DocumentElement.Attributes["version"] == null)
					{
						((DesignerForm)this.parent).UpdateStatusLabel("Migrating data to new format");
						ReadPSFFile(doc);
					}
					else
					{
						if (doc.DocumentElement.Attributes["analyzer"] != null)
						{
							// A missing analyzer attribute sets the flag to 0, so a value from the
							// previous file never carries over.
							fromAnalyzer = Convert.ToInt32(doc.DocumentElement.Attributes["analyzer"].Value);
						}
						else
						{
							fromAnalyzer = 0;
						}

						// A missing attribute gives 15. A present one can only raise the value,
						// which starts at 0, so "12" gives 12 and "20" gives 20.
						if (doc.DocumentElement.Attributes["max_peptide_length"] == null)
						{
							maxPeptideLength = 15;
						}
						else
						{
							int temp_max_pep_len = Convert.ToInt32(doc.DocumentElement.Attributes["max_peptide_length"].Value);
							if (maxPeptideLength < temp_max_pep_len) maxPeptideLength = temp_max_pep_len;
						}

						// The five-character check scales the converted number before it is
						// compared with the thresholds 717 and 820 below. A version string of
						// another length is compared as ConvertVersion returns it.
						int filever = ConvertVersion(doc.DocumentElement.Attributes["version"].Value);
						string stringver = doc.DocumentElement.Attributes["version"].Value;
						if (stringver.Length == 5) filever *= 10;

						// This path never reads a synthesizer type, so every encrypted file loads
						// as type 0.
						SynthesizerType = 0;			
						// From 820 on, all geometry is read from the root and multiplied by 1000.
						// For example spot_distantx "0.5" becomes 500, and work_width "20" becomes
						// 20000.
						if (filever >= 820 && doc.DocumentElement.Attributes["spot_x0"] != null)
						{							
							// Once spot_x0 is present, every attribute in this block is required.
							// A missing one throws on .Value and ends in the handler.
							SpotX0 = Convert.ToSingle(doc.DocumentElement.Attributes["spot_x0"].Value) * 1000;
							SpotY0 = Convert.ToSingle(doc.DocumentElement.Attributes["spot_y0"].Value) * 1000;
							SpotDistantX = Convert.ToSingle(doc.DocumentElement.Attributes["spot_distantx"].Value) * 1000;
							SpotDistantY = Convert.ToSingle(doc.DocumentElement.Attributes["spot_distanty"].Value) * 1000;
							SpotDiameter = Convert.ToSingle(doc.DocumentElement.Attributes["spot_diameter"].Value) * 1000;
							SlideName = doc.DocumentElement.Attributes["name"].Value;								 

							SlideWidth = Convert.ToSingle(doc.DocumentElement.Attributes["slide_width"].Value) * 1000;
							SlideHeight = Convert.ToSingle(doc.DocumentElement.Attributes["slide_height"].Value) * 1000;
							WorkingAreaX = Convert.ToSingle(doc.DocumentElement.Attributes["work_x"].Value) * 1000;
							WorkingAreaY = Convert.ToSingle(doc.DocumentElement.Attributes["work_y"].Value) * 1000;
							WorkingAreaWidth = Convert.ToSingle(doc.DocumentElement.Attributes["work_width"].Value) * 1000;
							WorkingAreaHeight = Convert.ToSingle(doc.DocumentElement.Attributes["work_height"].Value) * 1000;								

							// The grid size is the working area divided by the spot pitch. With
							// 20000 and 500 that is 40 columns; Convert.ToInt32 on a float rounds
							// to the nearest integer, so 40.4 also gives 40.
							ArrayWidth = Convert.ToInt32(WorkingAreaWidth / SpotDistantX);
							ArrayHeight = Convert.ToInt32(WorkingAreaHeight / SpotDistantY);
						}

						// Versions 717 to 819 carry spot geometry but no slide or working-area
						// size. For these files the slide dimensions are fixed below, and the grid
						// size comes from width and height or from the Parameters defaults.
						if (filever >= 717 && filever < 820)
						{
							if (doc.DocumentElement.Attributes["spot_x0"] != null)
							{								
								SpotX0 = Convert.ToSingle(doc.DocumentElement.Attributes["spot_x0"].Value) * 1000;
								SpotY0 = Convert.ToSingle(doc.DocumentElement.Attributes["spot_y0"].Value) * 1000;
								SpotDistantX = Convert.ToSingle(doc.DocumentElement.Attributes["spot_distantx"].Value) * 1000;
								SpotDistantY = Convert.ToSingle(doc.DocumentElement.Attributes["spot_distanty"].Value) * 1000;
								SpotDiameter = Convert.ToSingle(doc.DocumentElement.Attributes["spot_diameter"].Value) * 1000;

								// Only this older range copies the spot geometry into util. The
								// 820-and-later branch above leaves util as it was.
								util.DistantX = SpotDistantX;
								util.DistantY = SpotDistantY;
								util.SpotDiameter = SpotDiameter;
								util.X0 = SpotX0;
								util.Y0 = SpotY0;									

								// These fixed sizes equal 25, 75, 2.5, 8, 20 and 62 multiplied by
								// 1000. They are the same numbers the plain reader produces for
								// this range when unit is 0.
								SlideWidth = 25000;
								SlideHeight = 75000;
								WorkingAreaX = 2500;
								WorkingAreaY = 8000;
								WorkingAreaWidth = 20000;
								WorkingAreaHeight = 62000;
							}

							// Only width is tested. A file with width but no height throws on the
							// height read.
							if (doc.DocumentElement.Attributes["width"] == null)
							{
								ArrayWidth = Parameters.NUM_COLUMNS;
								ArrayHeight = Parameters.NUM_ROWS;																
							}
							else
							{
								ArrayWidth = Convert.ToInt32(doc.DocumentElement.Attributes["width"].Value);
								ArrayHeight = Convert.ToInt32(doc.DocumentElement.Attributes["height"].Value);
							}
						}

						// For versions below 717, neither block above runs, so ArrayWidth and
						// ArrayHeight keep the values they already had. The template is set before
						// any slide or frame from the document is created.
						SetArrayTemplate(ArrayWidth, ArrayHeight);
						((DesignerForm)this.parent).PerformStep();												

						// Only children named "slide" are acted on; any other child of the first
						// node is skipped.
						for (int i = 0; i < doc.FirstChild.ChildNodes.Count; i++)
						{
							XmlNode Node = doc.FirstChild.ChildNodes[i];
							if (Node.Name == "slide")
							{
								// A width of "-1" marks a slide element that only holds frames. No
								// Slide object is made for it, and its "spots" children are not
								// read (see the else branch).
								if (Node.Attributes["width"].Value != "-1")  // Slide
								{
									// Name, start row, start column, width and height are
									// required. Control sequences and the border pattern are
									// optional and keep the Slide's own values when absent.
									Slide tmpSlide = new Slide();
									tmpSlide.Name = Node.Attributes["name"].Value;
									tmpSlide.StartRow = Convert.ToInt32(Node.Attributes["start_row"].Value);
									tmpSlide.StartColumn = Convert.ToInt32(Node.Attributes["start_col"].Value);									
									tmpSlide.Width = Convert.ToInt32(Node.Attributes["width"].Value);
									tmpSlide.Height = Convert.ToInt32(Node.Attributes["height"].Value);

									if (Node.Attributes["control_seq_1"] != null)
										tmpSlide.ControlSequence1 = Node.Attributes["control_seq_1"].Value;
									if (Node.Attributes["control_seq_2"] != null)
										tmpSlide.ControlSequence2 = Node.Attributes["control_seq_2"].Value;
									if (Node.Attributes["control_seq_3"] != null)
										tmpSlide.ControlSequence3 = Node.Attributes["control_seq_3"].Value;
									if (Node.Attributes["control_seq_4"] != null)
										tmpSlide.ControlSequence4 = Node.Attributes["control_seq_4"].Value;
									if (Node.Attributes["control_seq_5"] != null)
										tmpSlide.ControlSequence5 = Node.Attributes["control_seq_5"].Value;
									if (Node.Attributes["control_seq_6"] != null)
										tmpSlide.ControlSequence6 = Node.Attributes["control_seq_6"].Value;

									if (Node.Attributes["border_pattern"] != null)
										tmpSlide.BorderPattern = Node.Attributes["border_pattern"].Value;

									// The ID is one more than the number of slides already listed.
									// It is taken before AddObjectToList registers this slide.
									tmpSlide.ID = ListObjects.ListSlides.Count + 1;

									if (Node.Attributes["imported_barcode"] != null)
									{
										int imported_barcode = Convert.ToInt32(Node.Attributes["imported_barcode"].Value);
										// Only the value 1 marks an imported barcode. Each such
										// slide raises MotherSheetNum by 1 and DaughterSheetNum by
										// 4, so two such slides add 2 and 8.
										if (imported_barcode == 1 )
										{
											tmpSlide.importedBarcode = true;
											MotherSheetNum++;
											DaughterSheetNum += 4;
										}
									}

									// The slide is registered first and given the shared buffer
									// afterwards. UpdateData(zoom) runs last, once the buffer is
									// attached.
									AddObjectToList(tmpSlide);
									tmpSlide.cBuffer = cellbuffer;
									tmpSlide.UpdateData(zoom);

									// A slide's children are "frame" elements and, optionally, a
									// "spots" element with barcode data for that slide.
									for (int j = 0; j < Node.ChildNodes.Count; j++)
									{
										XmlNode SubNode = Node.ChildNodes[j];
										if (SubNode.Name == "frame")
										{
											// A frame name of "-1" marks a wrapper whose first
											// child is a control_sequence. Any other name is a
											// real frame.
											if (SubNode.Attributes["name"].Value != "-1")
											{
												PFrame tmpFrame = new PFrame();
												// The frame element is parsed by PFrame.ReadXML.
												// Only the number, name clash and buffer wiring are
												// handled here.
												tmpFrame.ReadXML(SubNode);
												tmpFrame.Number = ListObjects.ListFrames.Count + 1;
												// The name goes into the list before counting, so
												// the count includes this frame. A first "A" counts
												// 1 and stays "A"; a second counts 2 and becomes
												// "A2"; a third becomes "A3". The list holds the
												// original names, so the renamed "A2" is not itself
												// listed.
												ListFrameName.Add(tmpFrame.Name);

												int count = 0;
												for (int k = 0; k < ListFrameName.Count; k++)
												{
													if (tmpFrame.Name == ListFrameName[k].ToString()) count++;
												}

												if (count != 1)
												{
													tmpFrame.Name = tmpFrame.Name + count.ToString();
												}

												// For frames the buffer is attached and
												// SetCellBuffer called before AddObjectToList.
												// UpdateData and UpdateDataToSheets then write the
												// frame's content into the buffer and the sheets.
												tmpFrame.cBuffer = cellbuffer;
												tmpFrame.SetCellBuffer();
												AddObjectToList(tmpFrame);

												tmpFrame.UpdateData();
												tmpFrame.UpdateDataToSheets();
											}
											else // Control Sequence
											{
												// If the wrapper has no child, BufferNode is null
												// and reading its Name throws into the handler. If
												// the first child has another name, the wrapper is
												// skipped.
												XmlNode BufferNode = SubNode.FirstChild;

												if (BufferNode.Name == "control_sequence")
												{
													ControlSequence tmpControlSeq = new ControlSequence();

													// y_pos is read only when x_pos exists, so the two
													// must appear together.
													if (SubNode.Attributes["x_pos"] != null)
													{
														tmpControlSeq.x_pos = Convert.ToInt32(SubNode.Attributes["x_pos"].Value);
														tmpControlSeq.y_pos = Convert.ToInt32(SubNode.Attributes["y_pos"].Value);
													}																						

													// The ID is assigned even when the duplicate check
													// below then discards this sequence.
													tmpControlSeq.ID = ListObjects.ListSequences.Count + 1;
													tmpControlSeq.Name = BufferNode.Attributes["name"].Value;
													tmpControlSeq.StartColumn = Convert.ToInt32(BufferNode.Attributes["start_col"].Value);
													tmpControlSeq.StartRow = Convert.ToInt32(BufferNode.Attributes["start_row"].Value);
													tmpControlSeq.Width = Convert.ToInt32(BufferNode.Attributes["width"].Value);
													tmpControlSeq.Height = Convert.ToInt32(BufferNode.Attributes["height"].Value);
													tmpControlSeq.Type = Convert.ToInt32(BufferNode.Attributes["type"].Value);
													// border_pattern is required here, unlike on the
													// slide.
													tmpControlSeq.BorderPattern = BufferNode.Attributes["border_pattern"].Value;

													if (BufferNode.Attributes["sequence_1"] != null)
														tmpControlSeq.Sequence1 = BufferNode.Attributes["sequence_1"].Value;

													if (BufferNode.Attributes["sequence_2"] != null)
														tmpControlSeq.Sequence2 = BufferNode.Attributes["sequence_2"].Value;

													if (BufferNode.Attributes["sequence_3"] != null)
														tmpControlSeq.Sequence3 = BufferNode.Attributes["sequence_3"].Value;

													if (BufferNode.Attributes["sequence_4"] != null)
														tmpControlSeq.Sequence4 = BufferNode.Attributes["sequence_4"].Value;

													if (BufferNode.Attributes["sequence_5"] != null)
														tmpControlSeq.Sequence5 = BufferNode.Attributes["sequence_5"].Value;

													if (BufferNode.Attributes["sequence_6"] != null)
														tmpControlSeq.Sequence6 = BufferNode.Attributes["sequence_6"].Value;

													// The seq_text child is read after the six
													// attributes, so when present its text replaces all
													// six sequences.
													if (BufferNode["seq_text"] != null)
													{
														tmpControlSeq.Sequence1 = BufferNode["seq_text"].InnerText;
														tmpControlSeq.Sequence2 = BufferNode["seq_text"].InnerText;
														tmpControlSeq.Sequence3 = BufferNode["seq_text"].InnerText;
														tmpControlSeq.Sequence4 = BufferNode["seq_text"].InnerText;
														tmpControlSeq.Sequence5 = BufferNode["seq_text"].InnerText;
														tmpControlSeq.Sequence6 = BufferNode["seq_text"].InnerText;
													}

													// Only children named "spot" become spot entries.
													// Each needs row, column, x_pos and y_pos.
													for (int k = 0; k < BufferNode.ChildNodes.Count; k++)
													{
														XmlNode SpotNode = BufferNode.ChildNodes[k];
														if (SpotNode.Name == "spot")
														{
															PsDataSpot tmpSpot = new PsDataSpot();
															tmpSpot.row = Convert.ToInt32(SpotNode.Attributes["row"].Value);
															tmpSpot.column = Convert.ToInt32(SpotNode.Attributes["column"].Value);
															tmpSpot.x_pos = Convert.ToInt32(SpotNode.Attributes["x_pos"].Value);
															tmpSpot.y_pos = Convert.ToInt32(SpotNode.Attributes["y_pos"].Value);
															tmpControlSeq.ListSpots.Add(tmpSpot);
														}
													}

													// This searches for an already listed sequence with
													// the same name, start column, start row, width and
													// height. A match stops the loop with o below Count.
													int o = 0;
													while (o < ListObjects.ListSequences.Count)
													{
														ControlSequence tmp = (ControlSequence)ListObjects.ListSequences[o];

														if (tmp.Name == tmpControlSeq.Name &&
															tmp.StartColumn == tmpControlSeq.StartColumn &&
															tmp.StartRow == tmpControlSeq.StartRow &&
															tmp.Width == tmpControlSeq.Width &&
															tmp.Height == tmpControlSeq.Height) break;

														o++;
													}

													// The sequence is added only when no match was
													// found, so one sequence repeated in two slides at
													// the same place and size loads once. For control
													// sequences, the buffer is attached and UpdateData
													// runs before AddObjectToList.
													if (o >= ListObjects.ListSequences.Count)
													{
														tmpControlSeq.cBuffer = cellbuffer;
														tmpControlSeq.UpdateData();
														AddObjectToList(tmpControlSeq);
													}
												}
											}
										}

										// Every child of "spots" is treated as a barcode entry
										// without a name check. Row, column, mother_name,
										// daughter_name and barcode are all required and go
										// straight into the shared buffer.
										if (SubNode.Name == "spots")
										{
											for (int k = 0; k < SubNode.ChildNodes.Count; k++)
											{
												XmlNode BNode = SubNode.ChildNodes[k];
												cellbuffer.UpdateBarcodeData(Convert.ToInt32(BNode.Attributes["row"].Value),
													Convert.ToInt32(BNode.Attributes["column"].Value), BNode.Attributes["mother_name"].Value,
													BNode.Attributes["daughter_name"].Value, BNode.Attributes["barcode"].Value);
											}
										}
									}
								}
								else
								{
									// Slide-less container: frames and control sequences are read
									// with the same rules as inside a slide, and "spots" children
									// are ignored.
									for (int j = 0; j < Node.ChildNodes.Count; j++)
									{
										XmlNode SubNode = Node.ChildNodes[j];
										if (SubNode.Name == "frame")
										{
											// Same frame handling as above: ReadXML, numbering,
											// the count-based rename, then buffer wiring.
											if (SubNode.Attributes["name"].Value != "-1")
											{
												PFrame tmpFrame = new PFrame();
												tmpFrame.ReadXML(SubNode);
												tmpFrame.Number = ListObjects.ListFrames.Count + 1;
												ListFrameName.Add(tmpFrame.Name);

												// Same rule as above: a second "B" becomes "B2".
												int count = 0;
												for (int k = 0; k < ListFrameName.Count; k++)
												{
													if (tmpFrame.Name == ListFrameName[k].ToString()) count++;
												}

												if (count != 1)
												{
													tmpFrame.Name = tmpFrame.Name + count.ToString();
												}

												tmpFrame.cBuffer = cellbuffer;
												tmpFrame.SetCellBuffer();
												AddObjectToList(tmpFrame);

												tmpFrame.UpdateData();
												tmpFrame.UpdateDataToSheets();
											}
											else
											{
												// As above, the wrapper's first child must be a
												// control_sequence element.
												XmlNode BufferNode = SubNode.FirstChild;

												if (BufferNode.Name == "control_sequence")
												{
													ControlSequence tmpControlSeq = new ControlSequence();

													if (SubNode.Attributes["x_pos"] != null)
													{
														tmpControlSeq.x_pos = Convert.ToInt32(SubNode.Attributes["x_pos"].Value);
														tmpControlSeq.y_pos = Convert.ToInt32(SubNode.Attributes["y_pos"].Value);
													}								

													// The ID is taken before the duplicate check and is
													// unused if the sequence is discarded.
													tmpControlSeq.ID = ListObjects.ListSequences.Count + 1;
													tmpControlSeq.Name = BufferNode.Attributes["name"].Value;
													tmpControlSeq.StartColumn = Convert.ToInt32(BufferNode.Attributes["start_col"].Value);
													tmpControlSeq.StartRow = Convert.ToInt32(BufferNode.Attributes["start_row"].Value);
													tmpControlSeq.Width = Convert.ToInt32(BufferNode.Attributes["width"].Value);
													tmpControlSeq.Height = Convert.ToInt32(BufferNode.Attributes["height"].Value);
													tmpControlSeq.Type = Convert.ToInt32(BufferNode.Attributes["type"].Value);
													tmpControlSeq.BorderPattern = BufferNode.Attributes["border_pattern"].Value;

													if (BufferNode.Attributes["sequence_1"] != null)
														tmpControlSeq.Sequence1 = BufferNode.Attributes["sequence_1"].Value;

													if (BufferNode.Attributes["sequence_2"] != null)
														tmpControlSeq.Sequence2 = BufferNode.Attributes["sequence_2"].Value;

													if (BufferNode.Attributes["sequence_3"] != null)
														tmpControlSeq.Sequence3 = BufferNode.Attributes["sequence_3"].Value;

													if (BufferNode.Attributes["sequence_4"] != null)
														tmpControlSeq.Sequence4 = BufferNode.Attributes["sequence_4"].Value;

													if (BufferNode.Attributes["sequence_5"] != null)
														tmpControlSeq.Sequence5 = BufferNode.Attributes["sequence_5"].Value;

													if (BufferNode.Attributes["sequence_6"] != null)
														tmpControlSeq.Sequence6 = BufferNode.Attributes["sequence_6"].Value;

													// A seq_text child overrides all six sequences, as
													// above.
													if (BufferNode["seq_text"] != null)
													{
														tmpControlSeq.Sequence1 = BufferNode["seq_text"].InnerText;
														tmpControlSeq.Sequence2 = BufferNode["seq_text"].InnerText;
														tmpControlSeq.Sequence3 = BufferNode["seq_text"].InnerText;
														tmpControlSeq.Sequence4 = BufferNode["seq_text"].InnerText;
														tmpControlSeq.Sequence5 = BufferNode["seq_text"].InnerText;
														tmpControlSeq.Sequence6 = BufferNode["seq_text"].InnerText;
													}

													for (int k = 0; k < BufferNode.ChildNodes.Count; k++)
													{
														XmlNode SpotNode = BufferNode.ChildNodes[k];
														if (SpotNode.Name == "spot")
														{
															PsDataSpot tmpSpot = new PsDataSpot();
															tmpSpot.row = Convert.ToInt32(SpotNode.Attributes["row"].Value);
															tmpSpot.column = Convert.ToInt32(SpotNode.Attributes["column"].Value);
															tmpSpot.x_pos = Convert.ToInt32(SpotNode.Attributes["x_pos"].Value);
															tmpSpot.y_pos = Convert.ToInt32(SpotNode.Attributes["y_pos"].Value);
															tmpControlSeq.ListSpots.Add(tmpSpot);
														}
													}

													// The same five-field match as in the slide branch
													// decides whether this sequence is added.
													int o = 0;
													while (o < ListObjects.ListSequences.Count)
													{
														ControlSequence tmp = (ControlSequence)ListObjects.ListSequences[o];

														if (tmp.Name == tmpControlSeq.Name &&
															tmp.StartColumn == tmpControlSeq.StartColumn &&
															tmp.StartRow == tmpControlSeq.StartRow &&
															tmp.Width == tmpControlSeq.Width &&
															tmp.Height == tmpControlSeq.Height) break;

														o++;
													}

													// Only unmatched sequences are attached to the
													// buffer, updated and added.
													if (o >= ListObjects.ListSequences.Count)
													{
														tmpControlSeq.cBuffer = cellbuffer;
														tmpControlSeq.UpdateData();
														AddObjectToList(tmpControlSeq);
													}
												}
											}
										}
									}
								}
							}
						}
					}
					((DesignerForm)this.parent).PerformStep();
				}
				else	// Non-crypto file
				{
					// isOldFormat stays true when the file parses as XML. A parse exception sets
					// it false and sends the file to the line-based reader further down.
					bool isOldFormat = true;
					XmlDocument doc = new XmlDocument();
					// As on the encrypted path, the loader does not fetch external entities.
					doc.XmlResolver = null;
					
					try
					{
						// Any load failure counts as "not XML", including a missing file. In that
						// case the text reader below then fails to open it and reaches the outer
						// handler.
						doc.Load(filename);
					}
					catch (Exception ex)
					{
						isOldFormat = false;
					}

					if (isOldFormat)
					{
						// Same split as the encrypted path: a root without a version attribute
						// goes to ReadPSFFile.
						if (doc.DocumentElement.Attributes["version"] == null)
						{
							((DesignerForm)this.parent).UpdateStatusLabel("Migrating data to new format");
							ReadPSFFile(doc);
						}
						else
						{
							if (doc.DocumentElement.Attributes["analyzer"] != null)
							{
								// A missing analyzer attribute sets the flag to 0.
								fromAnalyzer = Convert.ToInt32(doc.DocumentElement.Attributes["analyzer"].Value);
							}
							else
							{
								fromAnalyzer = 0;
							}

							// Only this path reads unit, defaulting to 0. The branches below scale
							// values by 1000 when unit is 0.
							if (doc.DocumentElement.Attributes["unit"] != null)
							{
								unit = Convert.ToInt32(doc.DocumentElement.Attributes["unit"].Value);
							}
							else
							{
								unit = 0;
							}

							// Same rule as above: default 15, and a present value can only raise
							// it.
							if (doc.DocumentElement.Attributes["max_peptide_length"] == null)
							{
								maxPeptideLength = 15;
							}
							else
							{
								int temp_max_pep_len = Convert.ToInt32(doc.DocumentElement.Attributes["max_peptide_length"].Value);
								if (maxPeptideLength < temp_max_pep_len) maxPeptideLength = temp_max_pep_len;
							}

							// Type 0 is kept unless the 1140-and-later branch reads
							// synthesizer_type.
							SynthesizerType = 0;
							// The same five-character scaling as on the encrypted path applies
							// before the thresholds 717, 820 and 1140.
							int filever = ConvertVersion(doc.DocumentElement.Attributes["version"].Value);
							string stringver = doc.DocumentElement.Attributes["version"].Value;
							if (stringver.Length == 5) filever *= 10;	

							// From 1140 on, the synthesizer type chooses between a pitch-based
							// layout (0) and a pixel-based layout (1). Without a synthesizer_type
							// attribute, no geometry is read here.
							if (filever >= 1140 && doc.DocumentElement.Attributes["synthesizer_type"] != null)
							{								
								SynthesizerType = Convert.ToInt32(doc.DocumentElement.Attributes["synthesizer_type"].Value);
							
								// Only version 1140 exactly, with unit 0, is scaled, and unit is
								// then set to 1. So "1.5" loads as 1500 for 1140 with unit 0, and
								// stays 1.5 for a later version.
								int IncreaseRatio = 1;
								//Para los archivos 1140 dos en inch
								if (filever == 1140 && unit == 0)
								{
									IncreaseRatio *= 1000;
									unit = 1;
								}

								// Type 0 reads the same root attributes as the 820 branch,
								// multiplied by the ratio chosen above.
								if (SynthesizerType == 0)
								{
									SpotX0 = Convert.ToSingle(doc.DocumentElement.Attributes["spot_x0"].Value) * IncreaseRatio;
									SpotY0 = Convert.ToSingle(doc.DocumentElement.Attributes["spot_y0"].Value) * IncreaseRatio;
									SpotDistantX = Convert.ToSingle(doc.DocumentElement.Attributes["spot_distantx"].Value) * IncreaseRatio;
									SpotDistantY = Convert.ToSingle(doc.DocumentElement.Attributes["spot_distanty"].Value) * IncreaseRatio;
									SpotDiameter = Convert.ToSingle(doc.DocumentElement.Attributes["spot_diameter"].Value) * IncreaseRatio;
									SlideName = doc.DocumentElement.Attributes["name"].Value;								 

									SlideWidth = Convert.ToSingle(doc.DocumentElement.Attributes["slide_width"].Value) * IncreaseRatio;
									SlideHeight = Convert.ToSingle(doc.DocumentElement.Attributes["slide_height"].Value) * IncreaseRatio;
									WorkingAreaX = Convert.ToSingle(doc.DocumentElement.Attributes["work_x"].Value) * IncreaseRatio;
									WorkingAreaY = Convert.ToSingle(doc.DocumentElement.Attributes["work_y"].Value) * IncreaseRatio;
									WorkingAreaWidth = Convert.ToSingle(doc.DocumentElement.Attributes["work_width"].Value) * IncreaseRatio;
									WorkingAreaHeight = Convert.ToSingle(doc.DocumentElement.Attributes["work_height"].Value) * IncreaseRatio;								

									// As before, the grid size is the working area over the pitch.
									// For example, 20 over 0.5 gives 40.
									ArrayWidth = Convert.ToInt32(WorkingAreaWidth / SpotDistantX);
									ArrayHeight = Convert.ToInt32(WorkingAreaHeight / SpotDistantY);
								}

								// For type 1, the name attribute goes to this control's Name; type
								// 0 stores it in SlideName. Sizes in pixels are read as integers
								// and are not scaled.
								if (SynthesizerType == 1)
								{
									this.Name = doc.DocumentElement.Attributes["name"].Value;
									SlideWidth = Convert.ToSingle(doc.DocumentElement.Attributes["slide_width"].Value) * IncreaseRatio;
									SlideHeight = Convert.ToSingle(doc.DocumentElement.Attributes["slide_height"].Value) * IncreaseRatio;
									WorkingAreaX = Convert.ToSingle(doc.DocumentElement.Attributes["work_x"].Value) * IncreaseRatio;
									WorkingAreaY = Convert.ToSingle(doc.DocumentElement.Attributes["work_y"].Value) * IncreaseRatio;
									WorkingAreaWidth = Convert.ToSingle(doc.DocumentElement.Attributes["work_width"].Value) * IncreaseRatio;
									WorkingAreaHeight = Convert.ToSingle(doc.DocumentElement.Attributes["work_height"].Value) * IncreaseRatio;

									WorkingAreaWidthP = Convert.ToInt32(doc.DocumentElement.Attributes["work_width_pixel"].Value);
									WorkingAreaHeightP = Convert.ToInt32(doc.DocumentElement.Attributes["work_height_pixel"].Value);

									PixelWidth = Convert.ToSingle(doc.DocumentElement.Attributes["pixel_width"].Value) * IncreaseRatio;
									PixelHeight = Convert.ToSingle(doc.DocumentElement.Attributes["pixel_height"].Value) * IncreaseRatio;

									SpotShape = Convert.ToInt32(doc.DocumentElement.Attributes["spot_shape"].Value);
									SpotWidth = Convert.ToInt32(doc.DocumentElement.Attributes["spot_width"].Value);
									SpotHeight = Convert.ToInt32(doc.DocumentElement.Attributes["spot_height"].Value);

									SpotHorizontalStart = Convert.ToInt32(doc.DocumentElement.Attributes["spot_horizontal_start"].Value);
									SpotHorizontalPixels = Convert.ToInt32(doc.DocumentElement.Attributes["spot_horizontal_pixels"].Value);
									SpotVerticalStart = Convert.ToInt32(doc.DocumentElement.Attributes["spot_vertical_start"].Value);
									SpotVerticalPixels = Convert.ToInt32(doc.DocumentElement.Attributes["spot_vertical_pixels"].Value);

									// The printing units are rebuilt only for type 1. They come
									// from "printing_unit" children of each "template" element,
									// and every attribute is required.
									ListPrintingUnits.Clear();
									for (int i = 0; i < doc.FirstChild.ChildNodes.Count; i++)
									{
										XmlNode Node = doc.FirstChild.ChildNodes[i];
										if (Node.Name == "template")
										{
											for (int j = 0; j < Node.ChildNodes.Count; j++)
											{
												XmlNode SubNode = Node.ChildNodes[j];
												if (SubNode.Name == "printing_unit")
												{
													PrintingUnit tmp = new PrintingUnit();
													tmp.Name = SubNode.Attributes["name"].Value;
													tmp.SpotHorizontalStart = Convert.ToInt32(SubNode.Attributes["spot_horizontal_start"].Value);
													tmp.SpotHorizontalPixels = Convert.ToInt32(SubNode.Attributes["spot_horizontal_pixels"].Value);
													tmp.SpotVerticalStart = Convert.ToInt32(SubNode.Attributes["spot_vertical_start"].Value);
													tmp.SpotVerticalPixels = Convert.ToInt32(SubNode.Attributes["spot_vertical_pixels"].Value);
													ListPrintingUnits.Add(tmp);
												}
											}
										}
									}

									// Physical spot geometry is derived from pixel counts times
									// pixel size. For example, horizontal start 10 with pixel
									// width 2.5 gives SpotX0 25, and spot width 4 gives both pitch
									// and diameter 10.
									SpotX0 = SpotHorizontalStart * PixelWidth;
									SpotY0 = SpotVerticalStart * PixelHeight;
									SpotDistantX = SpotWidth * PixelWidth;
									SpotDistantY = SpotHeight * PixelHeight;
									SpotDiameter = SpotWidth * PixelWidth;

									// The grid size is the working area in pixels over the spot
									// size in pixels. For example, 1000 pixels with spots 4 pixels
									// wide gives 250 columns.
									ArrayWidth = Convert.ToInt32(WorkingAreaWidthP / SpotWidth);
									ArrayHeight = Convert.ToInt32(WorkingAreaHeightP / SpotHeight);
								}
							}

							// Versions 820 to 1139 are read like the encrypted 820 branch. The
							// difference is that scaling by 1000 happens only when unit is 0, and
							// unit then becomes 1.
							if (filever >= 820 && filever < 1140 && doc.DocumentElement.Attributes["spot_x0"] != null)
							{
								int IncreaseRatio = 1;
								if (unit == 0)
								{
									IncreaseRatio *= 1000;
									unit = 1;
								}

								// With unit 0, spot_distantx "0.5" becomes 500. With unit already
								// 1, it stays 0.5.
								SpotX0 = Convert.ToSingle(doc.DocumentElement.Attributes["spot_x0"].Value) * IncreaseRatio;
								SpotY0 = Convert.ToSingle(doc.DocumentElement.Attributes["spot_y0"].Value) * IncreaseRatio;
								SpotDistantX = Convert.ToSingle(doc.DocumentElement.Attributes["spot_distantx"].Value) * IncreaseRatio;
								SpotDistantY = Convert.ToSingle(doc.DocumentElement.Attributes["spot_distanty"].Value) * IncreaseRatio;
								SpotDiameter = Convert.ToSingle(doc.DocumentElement.Attributes["spot_diameter"].Value) * IncreaseRatio;
								SlideName = doc.DocumentElement.Attributes["name"].Value;								 

								SlideWidth = Convert.ToSingle(doc.DocumentElement.Attributes["slide_width"].Value) * IncreaseRatio;
								SlideHeight = Convert.ToSingle(doc.DocumentElement.Attributes["slide_height"].Value) * IncreaseRatio;
								WorkingAreaX = Convert.ToSingle(doc.DocumentElement.Attributes["work_x"].Value) * IncreaseRatio;
								WorkingAreaY = Convert.ToSingle(doc.DocumentElement.Attributes["work_y"].Value) * IncreaseRatio;
								WorkingAreaWidth = Convert.ToSingle(doc.DocumentElement.Attributes["work_width"].Value) * IncreaseRatio;
								WorkingAreaHeight = Convert.ToSingle(doc.DocumentElement.Attributes["work_height"].Value) * IncreaseRatio;
								
								ArrayWidth = Convert.ToInt32(WorkingAreaWidth / SpotDistantX);
								ArrayHeight = Convert.ToInt32(WorkingAreaHeight / SpotDistantY);

								// This range always loads as type 0.
								SynthesizerType = 0;
							}

							// Versions 717 to 819: the spot geometry is scaled only when unit is 0
							// and copied into util. The slide and working-area sizes are fixed.
							if (filever >= 717 && filever < 820)
							{
								if (doc.DocumentElement.Attributes["spot_x0"] != null)
								{
									int IncreaseRatio = 1;
									if (unit == 0)
									{
										IncreaseRatio *= 1000;
										unit = 1;
									}

									SpotX0 = Convert.ToSingle(doc.DocumentElement.Attributes["spot_x0"].Value) * IncreaseRatio;
									SpotY0 = Convert.ToSingle(doc.DocumentElement.Attributes["spot_y0"].Value) * IncreaseRatio;
									SpotDistantX = Convert.ToSingle(doc.DocumentElement.Attributes["spot_distantx"].Value) * IncreaseRatio;
									SpotDistantY = Convert.ToSingle(doc.DocumentElement.Attributes["spot_distanty"].Value) * IncreaseRatio;
									SpotDiameter = Convert.ToSingle(doc.DocumentElement.Attributes["spot_diameter"].Value) * IncreaseRatio;

									util.DistantX = SpotDistantX;
									util.DistantY = SpotDistantY;
									util.SpotDiameter = SpotDiameter;
									util.X0 = SpotX0;
									util.Y0 = SpotY0;									

									// These are the same fixed sizes as on the encrypted path,
									// expressed before scaling. With unit 0 they become 25000 by
									// 75000; otherwise they stay 25 by 75.
									SlideWidth = 25 * IncreaseRatio;
									SlideHeight = 75 * IncreaseRatio;
									WorkingAreaX = 2.5f * IncreaseRatio;
									WorkingAreaY = 8 * IncreaseRatio;
									WorkingAreaWidth = 20 * IncreaseRatio;
									WorkingAreaHeight = 62 * IncreaseRatio;
								}

								// As above, a missing width falls back to the Parameters defaults,
								// and height is read only alongside width.
								if (doc.DocumentElement.Attributes["width"] == null)
								{
									ArrayWidth = Parameters.NUM_COLUMNS;
									ArrayHeight = Parameters.NUM_ROWS;
								}
								else
								{
									ArrayWidth = Convert.ToInt32(doc.DocumentElement.Attributes["width"].Value);
									ArrayHeight = Convert.ToInt32(doc.DocumentElement.Attributes["height"].Value);
								}
							}

							// For versions below 717, no branch above runs, and the array keeps
							// its previous size.
							SetArrayTemplate(ArrayWidth, ArrayHeight);
							((DesignerForm)this.parent).PerformStep();									

							// The slide walk matches the encrypted path, except that control
							// sequences here also accept pic_pos_x and control_type.
							for (int i = 0; i < doc.FirstChild.ChildNodes.Count; i++)
							{
								XmlNode Node = doc.FirstChild.ChildNodes[i];
								if (Node.Name == "slide")
								{
									// A width of "-1" again marks a frames-only container with no
									// Slide object.
									if (Node.Attributes["width"].Value != "-1")  // Slide
									{
										Slide tmpSlide = new Slide();
										tmpSlide.Name = Node.Attributes["name"].Value;
										tmpSlide.StartRow = Convert.ToInt32(Node.Attributes["start_row"].Value);
										tmpSlide.StartColumn = Convert.ToInt32(Node.Attributes["start_col"].Value);									
										tmpSlide.Width = Convert.ToInt32(Node.Attributes["width"].Value);
										tmpSlide.Height = Convert.ToInt32(Node.Attributes["height"].Value);

										if (Node.Attributes["control_seq_1"] != null)
											tmpSlide.ControlSequence1 = Node.Attributes["control_seq_1"].Value;
										if (Node.Attributes["control_seq_2"] != null)
											tmpSlide.ControlSequence2 = Node.Attributes["control_seq_2"].Value;
										if (Node.Attributes["control_seq_3"] != null)
											tmpSlide.ControlSequence3 = Node.Attributes["control_seq_3"].Value;
										if (Node.Attributes["control_seq_4"] != null)
											tmpSlide.ControlSequence4 = Node.Attributes["control_seq_4"].Value;
										if (Node.Attributes["control_seq_5"] != null)
											tmpSlide.ControlSequence5 = Node.Attributes["control_seq_5"].Value;
										if (Node.Attributes["control_seq_6"] != null)
											tmpSlide.ControlSequence6 = Node.Attributes["control_seq_6"].Value;

										if (Node.Attributes["border_pattern"] != null)
											tmpSlide.BorderPattern = Node.Attributes["border_pattern"].Value;

										// The ID is one more than the slides listed so far, taken
										// before registration.
										tmpSlide.ID = ListObjects.ListSlides.Count + 1;

										if (Node.Attributes["imported_barcode"] != null)
										{
											int imported_barcode = Convert.ToInt32(Node.Attributes["imported_barcode"].Value);
											// Each slide with imported_barcode equal to 1 adds 1
											// mother sheet and 4 daughter sheets.
											if (imported_barcode == 1)
											{
												tmpSlide.importedBarcode = true;
												MotherSheetNum++;
												DaughterSheetNum += 4;
											}
										}

										// The registration order is the same as on the encrypted
										// path: add, attach the buffer, then UpdateData(zoom).
										AddObjectToList(tmpSlide);
										tmpSlide.cBuffer = cellbuffer;
										tmpSlide.UpdateData(zoom);

										for (int j = 0; j < Node.ChildNodes.Count; j++)
										{
											XmlNode SubNode = Node.ChildNodes[j];
											if (SubNode.Name == "frame")
											{
												// A frame named "-1" wraps a control sequence; any
												// other name is a frame parsed by ReadXML.
												if (SubNode.Attributes["name"].Value != "-1")
												{
													PFrame tmpFrame = new PFrame();
													tmpFrame.ReadXML(SubNode);
													tmpFrame.Number = ListObjects.ListFrames.Count + 1;
													ListFrameName.Add(tmpFrame.Name);

													// This is the count-based rename: the third frame
													// named "C" becomes "C3".
													int count = 0;
													for (int k = 0; k < ListFrameName.Count; k++)
													{
														if (tmpFrame.Name == ListFrameName[k].ToString()) count++;
													}

													if (count != 1)
													{
														tmpFrame.Name = tmpFrame.Name + count.ToString();
													}

													tmpFrame.cBuffer = cellbuffer;
													tmpFrame.SetCellBuffer();
													AddObjectToList(tmpFrame);

													tmpFrame.UpdateData();
													tmpFrame.UpdateDataToSheets();
												}
												else // Control Sequence
												{
													XmlNode BufferNode = SubNode.FirstChild;

													if (BufferNode.Name == "control_sequence")
													{
														ControlSequence tmpControlSeq = new ControlSequence();

														if (SubNode.Attributes["x_pos"] != null)
														{
															tmpControlSeq.x_pos = Convert.ToInt32(SubNode.Attributes["x_pos"].Value);
															tmpControlSeq.y_pos = Convert.ToInt32(SubNode.Attributes["y_pos"].Value);
														}

														// This block runs after the x_pos block, so when
														// both pairs exist the pixel position wins, and
														// pixel_unit is set to 1 to mark it.
														if (SubNode.Attributes["pic_pos_x"] != null)
														{
															tmpControlSeq.x_pos = Convert.ToInt32(SubNode.Attributes["pic_pos_x"].Value);
															tmpControlSeq.y_pos = Convert.ToInt32(SubNode.Attributes["pic_pos_y"].Value);
															tmpControlSeq.pixel_unit = 1;
														}

														tmpControlSeq.ID = ListObjects.ListSequences.Count + 1;
														tmpControlSeq.Name = BufferNode.Attributes["name"].Value;
														tmpControlSeq.StartColumn = Convert.ToInt32(BufferNode.Attributes["start_col"].Value);
														tmpControlSeq.StartRow = Convert.ToInt32(BufferNode.Attributes["start_row"].Value);
														tmpControlSeq.Width = Convert.ToInt32(BufferNode.Attributes["width"].Value);
														tmpControlSeq.Height = Convert.ToInt32(BufferNode.Attributes["height"].Value);
														tmpControlSeq.Type = Convert.ToInt32(BufferNode.Attributes["type"].Value);

														// Without control_type, ControlType keeps whatever a
														// new ControlSequence holds.
														if (BufferNode.Attributes["control_type"] != null)
															tmpControlSeq.ControlType = Convert.ToInt32(BufferNode.Attributes["control_type"].Value);

														// Only ControlType 0 reads a border pattern and
														// sequence text. Other types keep just position,
														// size, type and spots.
														if (tmpControlSeq.ControlType == 0)
														{
															tmpControlSeq.BorderPattern = BufferNode.Attributes["border_pattern"].Value;

															if (BufferNode.Attributes["sequence_1"] != null)
																tmpControlSeq.Sequence1 = BufferNode.Attributes["sequence_1"].Value;

															if (BufferNode.Attributes["sequence_2"] != null)
																tmpControlSeq.Sequence2 = BufferNode.Attributes["sequence_2"].Value;

															if (BufferNode.Attributes["sequence_3"] != null)
																tmpControlSeq.Sequence3 = BufferNode.Attributes["sequence_3"].Value;

															if (BufferNode.Attributes["sequence_4"] != null)
																tmpControlSeq.Sequence4 = BufferNode.Attributes["sequence_4"].Value;

															if (BufferNode.Attributes["sequence_5"] != null)
																tmpControlSeq.Sequence5 = BufferNode.Attributes["sequence_5"].Value;

															if (BufferNode.Attributes["sequence_6"] != null)
																tmpControlSeq.Sequence6 = BufferNode.Attributes["sequence_6"].Value;

															// When present, seq_text overrides all six
															// sequences.
															if (BufferNode["seq_text"] != null)
															{
																tmpControlSeq.Sequence1 = BufferNode["seq_text"].InnerText;
																tmpControlSeq.Sequence2 = BufferNode["seq_text"].InnerText;
																tmpControlSeq.Sequence3 = BufferNode["seq_text"].InnerText;
																tmpControlSeq.Sequence4 = BufferNode["seq_text"].InnerText;
																tmpControlSeq.Sequence5 = BufferNode["seq_text"].InnerText;
																tmpControlSeq.Sequence6 = BufferNode["seq_text"].InnerText;
															}
														}

														for (int k = 0; k < BufferNode.ChildNodes.Count; k++)
														{
															XmlNode SpotNode = BufferNode.ChildNodes[k];
															if (SpotNode.Name == "spot")
															{
																PsDataSpot tmpSpot = new PsDataSpot();
																tmpSpot.row = Convert.ToInt32(SpotNode.Attributes["row"].Value);
																tmpSpot.column = Convert.ToInt32(SpotNode.Attributes["column"].Value);
																tmpSpot.x_pos = Convert.ToInt32(SpotNode.Attributes["x_pos"].Value);
																tmpSpot.y_pos = Convert.ToInt32(SpotNode.Attributes["y_pos"].Value);
																tmpControlSeq.ListSpots.Add(tmpSpot);
															}
														}

														// Duplicates are matched on name, start column,
														// start row, width and height, as on the encrypted
														// path.
														int o = 0;
														while (o < ListObjects.ListSequences.Count)
														{
															ControlSequence tmp = (ControlSequence)ListObjects.ListSequences[o];

															if (tmp.Name == tmpControlSeq.Name &&
																tmp.StartColumn == tmpControlSeq.StartColumn &&
																tmp.StartRow == tmpControlSeq.StartRow &&
																tmp.Width == tmpControlSeq.Width &&
																tmp.Height == tmpControlSeq.Height) break;

															o++;
														}

														// Only sequences that do not match an earlier one
														// are attached to the buffer and added.
														if (o >= ListObjects.ListSequences.Count)
														{
															tmpControlSeq.cBuffer = cellbuffer;
															tmpControlSeq.UpdateData();
															AddObjectToList(tmpControlSeq);
														}
													}
												}
											}

											// Barcode entries for this slide go into the shared
											// buffer, and all five attributes are required on each
											// child.
											if (SubNode.Name == "spots")
											{
												for (int k = 0; k < SubNode.ChildNodes.Count; k++)
												{
													XmlNode BNode = SubNode.ChildNodes[k];
													cellbuffer.UpdateBarcodeData(Convert.ToInt32(BNode.Attributes["row"].Value),
														Convert.ToInt32(BNode.Attributes["column"].Value), BNode.Attributes["mother_name"].Value,
														BNode.Attributes["daughter_name"].Value, BNode.Attributes["barcode"].Value);
												}
											}
										}
									}
									else
									{
										// Frames-only container: "spots" is not read here.
										for (int j = 0; j < Node.ChildNodes.Count; j++)
										{
											XmlNode SubNode = Node.ChildNodes[j];
											if (SubNode.Name == "frame")
											{
												if (SubNode.Attributes["name"].Value != "-1")
												{
													PFrame tmpFrame = new PFrame();
													tmpFrame.ReadXML(SubNode);
													tmpFrame.Number = ListObjects.ListFrames.Count + 1;
													ListFrameName.Add(tmpFrame.Name);

													int count = 0;
													for (int k = 0; k < ListFrameName.Count; k++)
													{
														if (tmpFrame.Name == ListFrameName[k].ToString()) count++;
													}

													// The count-based rename applies to frames in
													// containers too.
													if (count != 1)
													{
														tmpFrame.Name = tmpFrame.Name + count.ToString();
													}

													tmpFrame.cBuffer = cellbuffer;
													tmpFrame.SetCellBuffer();
													AddObjectToList(tmpFrame);

													tmpFrame.UpdateData();
													tmpFrame.UpdateDataToSheets();
												}
												else
												{
													XmlNode BufferNode = SubNode.FirstChild;

													if (BufferNode.Name == "control_sequence")
													{
														ControlSequence tmpControlSeq = new ControlSequence();

														if (SubNode.Attributes["x_pos"] != null)
														{
															tmpControlSeq.x_pos = Convert.ToInt32(SubNode.Attributes["x_pos"].Value);
															tmpControlSeq.y_pos = Convert.ToInt32(SubNode.Attributes["y_pos"].Value);
														}

														// As in the slide branch, pic_pos_x and pic_pos_y
														// replace x_pos and y_pos and set pixel_unit to 1.
														if (SubNode.Attributes["pic_pos_x"] != null)
														{
															tmpControlSeq.x_pos = Convert.ToInt32(SubNode.Attributes["pic_pos_x"].Value);
															tmpControlSeq.y_pos = Convert.ToInt32(SubNode.Attributes["pic_pos_y"].Value);
															tmpControlSeq.pixel_unit = 1;
														}														

														tmpControlSeq.ID = ListObjects.ListSequences.Count + 1;
														tmpControlSeq.Name = BufferNode.Attributes["name"].Value;
														tmpControlSeq.StartColumn = Convert.ToInt32(BufferNode.Attributes["start_col"].Value);
														tmpControlSeq.StartRow = Convert.ToInt32(BufferNode.Attributes["start_row"].Value);
														tmpControlSeq.Width = Convert.ToInt32(BufferNode.Attributes["width"].Value);
														tmpControlSeq.Height = Convert.ToInt32(BufferNode.Attributes["height"].Value);
														tmpControlSeq.Type = Convert.ToInt32(BufferNode.Attributes["type"].Value);																											
														
														if (BufferNode.Attributes["control_type"] != null)														
															tmpControlSeq.ControlType = Convert.ToInt32(BufferNode.Attributes["control_type"].Value);

														// Border pattern and sequences are read only for
														// ControlType 0.
														if (tmpControlSeq.ControlType == 0)
														{
															tmpControlSeq.BorderPattern = BufferNode.Attributes["border_pattern"].Value;															

															if (BufferNode.Attributes["sequence_1"] != null)
																tmpControlSeq.Sequence1 = BufferNode.Attributes["sequence_1"].Value;

															if (BufferNode.Attributes["sequence_2"] != null)
																tmpControlSeq.Sequence2 = BufferNode.Attributes["sequence_2"].Value;

															if (BufferNode.Attributes["sequence_3"] != null)
																tmpControlSeq.Sequence3 = BufferNode.Attributes["sequence_3"].Value;

															if (BufferNode.Attributes["sequence_4"] != null)
																tmpControlSeq.Sequence4 = BufferNode.Attributes["sequence_4"].Value;

															if (BufferNode.Attributes["sequence_5"] != null)
																tmpControlSeq.Sequence5 = BufferNode.Attributes["sequence_5"].Value;

															if (BufferNode.Attributes["sequence_6"] != null)
																tmpControlSeq.Sequence6 = BufferNode.Attributes["sequence_6"].Value;

															if (BufferNode["seq_text"] != null)
															{
																tmpControlSeq.Sequence1 = BufferNode["seq_text"].InnerText;
																tmpControlSeq.Sequence2 = BufferNode["seq_text"].InnerText;
																tmpControlSeq.Sequence3 = BufferNode["seq_text"].InnerText;
																tmpControlSeq.Sequence4 = BufferNode["seq_text"].InnerText;
																tmpControlSeq.Sequence5 = BufferNode["seq_text"].InnerText;
																tmpControlSeq.Sequence6 = BufferNode["seq_text"].InnerText;
															}
														}

														for (int k = 0; k < BufferNode.ChildNodes.Count; k++)
														{
															XmlNode SpotNode = BufferNode.ChildNodes[k];
															if (SpotNode.Name == "spot")
															{
																PsDataSpot tmpSpot = new PsDataSpot();
																tmpSpot.row = Convert.ToInt32(SpotNode.Attributes["row"].Value);
																tmpSpot.column = Convert.ToInt32(SpotNode.Attributes["column"].Value);
																tmpSpot.x_pos = Convert.ToInt32(SpotNode.Attributes["x_pos"].Value);
																tmpSpot.y_pos = Convert.ToInt32(SpotNode.Attributes["y_pos"].Value);
																tmpControlSeq.ListSpots.Add(tmpSpot);
															}
														}

														// The same five-field duplicate search runs before
														// adding.
														int o = 0;
														while (o < ListObjects.ListSequences.Count)
														{
															ControlSequence tmp = (ControlSequence)ListObjects.ListSequences[o];

															if (tmp.Name == tmpControlSeq.Name &&
																tmp.StartColumn == tmpControlSeq.StartColumn &&
																tmp.StartRow == tmpControlSeq.StartRow &&
																tmp.Width == tmpControlSeq.Width &&
																tmp.Height == tmpControlSeq.Height) break;

															o++;
														}

														// A matching sequence is dropped, and its ID is left
														// unused.
														if (o >= ListObjects.ListSequences.Count)
														{
															tmpControlSeq.cBuffer = cellbuffer;
															tmpControlSeq.UpdateData();
															AddObjectToList(tmpControlSeq);
														}
													}
												}
											}
										}
									}
								}
							}
						}
						((DesignerForm)this.parent).PerformStep();
					}
					else
					{
						((DesignerForm)this.parent).UpdateStatusLabel("Migrating data to new format");
						((DesignerForm)this.parent).PerformStep();

						// The text format stores no peptide length, so it is set to 15, the length
						// this reader also gives every frame.
						maxPeptideLength = 15;
						// All lines are read first, because a frame header line is followed by the
						// lines it counts, and these are reached by index from the header.
						ArrayList tmpArrayList = new ArrayList();
						StreamReader tmpInputFile = new StreamReader(filename);
						string iRedirect = "";
						while ((iRedirect = tmpInputFile.ReadLine()) != null)
						{
							tmpArrayList.Add(iRedirect);
						}
						tmpInputFile.Close();

						// i moves by hand: one step for a slide line, or past the header and all
						// its sub-lines for a frame line.
						int i = 0;
						while (i < tmpArrayList.Count)
						{
							// Split() with no arguments splits on whitespace and keeps empty
							// entries, so a doubled space changes the token count and with it how
							// the line is read.
							string[] tmp = tmpArrayList[i].ToString().Split();
							// A line with exactly 8 tokens is a slide: name with underscores
							// turned into spaces, start row, start column, width, height, two
							// control sequences and a border pattern. Any other token count is
							// read as a frame header.
							if (tmp.Length == 8)
							{
								Slide tmpSlide = new Slide();						
								tmpSlide.Name = tmp[0].Replace("_", " ");
								tmpSlide.StartRow = int.Parse(tmp[1]);
								tmpSlide.StartColumn = int.Parse(tmp[2]);
								tmpSlide.Width = int.Parse(tmp[3]);
								tmpSlide.Height = int.Parse(tmp[4]);
								tmpSlide.ControlSequence1 = tmp[5];
								tmpSlide.ControlSequence2 = tmp[6];
								tmpSlide.BorderPattern = tmp[7];								

								tmpSlide.ID = ListObjects.ListSlides.Count + 1;
								AddObjectToList(tmpSlide);
								tmpSlide.cBuffer = cellbuffer;							
								tmpSlide.UpdateData(zoom);								

								i++;
							}
							else
							{
								string[] tmp1 = tmpArrayList[i].ToString().Split();
								// Header tokens hold the counts of plain-sequence and permutation
								// lines that follow, a name, start row and column, first row and
								// column, height, width, two control sequences, then optional
								// fields.
								PFrame frame = new PFrame();
								int repeated = 0;
								int permutation = 0;

								repeated = int.Parse(tmp1[0]);
								permutation = int.Parse(tmp1[1]);
								frame.Name = tmp1[2].Replace("_", " ");
								// The frame sits one cell inside the control sequence built from
								// the same tokens. For example, start row 4 and height 10 give the
								// frame StartRow 5 and Height 8, while the control sequence keeps
								// 4 and 10.
								frame.StartRow = int.Parse(tmp1[3]) + 1;
								frame.StartColumn = int.Parse(tmp1[4]) + 1;
								frame.FirstRow = int.Parse(tmp1[5]) + 1;
								frame.FirstColumn = int.Parse(tmp1[6]) + 1;
								frame.Height = int.Parse(tmp1[7]) - 2;
								frame.Width = int.Parse(tmp1[8]) - 2;
								frame.PeptideLength = 15;

								// Each header yields a control sequence of type 2, named "Control
								// Seq " plus one more than the number of sequences already listed.
								ControlSequence tmpControlSeq = new ControlSequence();
								tmpControlSeq.Name = "Control Seq " + (ListObjects.ListSequences.Count + 1);
								tmpControlSeq.Type = 2;
								tmpControlSeq.StartRow = int.Parse(tmp1[3]);
								tmpControlSeq.StartColumn = int.Parse(tmp1[4]);
								tmpControlSeq.Height = int.Parse(tmp1[7]);
								tmpControlSeq.Width = int.Parse(tmp1[8]);
								tmpControlSeq.Sequence1 = tmp1[9];
								tmpControlSeq.Sequence2 = tmp1[10];
								numImportSequences = 0;
								numStochasticSequences = 0;

								// Token count chooses the optional fields. 11 tokens use border
								// "XY". 12 add a border token. 13 add an import count. 14 add a
								// stochastic count too. 20 add six grid settings. Any other count
								// leaves the border unset.
								if (tmp1.Length == 11) tmpControlSeq.BorderPattern = "XY";

								if (tmp1.Length == 12) tmpControlSeq.BorderPattern = tmp1[11];

								if (tmp1.Length == 13)
								{
									tmpControlSeq.BorderPattern = tmp1[11];
									// These counters are fields, not locals. They are reset for
									// each frame line above, so a value does not carry over to
									// later lines.
									numImportSequences = int.Parse(tmp1[12]);
								}

								if (tmp1.Length == 14)
								{
									tmpControlSeq.BorderPattern = tmp1[11];
									numImportSequences = int.Parse(tmp1[12]);
									numStochasticSequences = int.Parse(tmp1[13]);
								}

								// In a 20-token line, token 14 is the grid switch, where "0" means
								// off and any other integer means on. Tokens 15 to 19 give grid
								// height, grid width, two control sequences and the border
								// pattern.
								if (tmp1.Length == 20)
								{
									tmpControlSeq.BorderPattern = tmp1[11];
									numImportSequences = int.Parse(tmp1[12]);
									numStochasticSequences = int.Parse(tmp1[13]);

									int isApplyGd=0;
									isApplyGd = int.Parse(tmp1[14]);
									if (isApplyGd == 0) frame.isApplyGrid = false;
									else frame.isApplyGrid = true;
									frame.GridHeight = int.Parse(tmp1[15]);
									frame.GridWidth = int.Parse(tmp1[16]);
									frame.GridControlSequence1 = tmp1[17];
									frame.GridControlSequence2 = tmp1[18];
									frame.GridBorderPattern = tmp1[19];									
								}

								// With both counts zero, the next "repeated" lines are plain
								// sequences and the "permutation" lines after them are
								// permutations. Each becomes its own PFrame, and nothing is added
								// to the header frame's import or stochastic lists.
								if (numImportSequences == 0 && numStochasticSequences == 0)
								{
									// A plain-sequence line reads, in order: name, text, start
									// row, start column, rows, columns and an optional shift. A
									// missing shift, or a shift of 0, becomes 1.
									for (int j = 0; j < repeated; j++)
									{
										PFrame tmpFrame = new PFrame();
										// Plain-sequence frames get 2 replicas and peptide length
										// 15; permutation frames below get 1 replica.
										tmpFrame.NumReplicas = 2;
										tmpFrame.PeptideLength = 15;
										string[] tmp2 = tmpArrayList[i + j + 1].ToString().Split();

										Sequence tmpSeq = new Sequence();
										tmpSeq.Name = tmp2[0].Replace("_", " ");
										tmpSeq.Text = tmp2[1];
										tmpSeq.StartRow = int.Parse(tmp2[2]);
										tmpSeq.StartColumn = int.Parse(tmp2[3]);
										tmpSeq.NumRows = int.Parse(tmp2[4]);
										tmpSeq.NumColumns = int.Parse(tmp2[5]);

										if (tmp2.Length == 6) tmpSeq.NumShift = 1;
										else
										{
											tmpSeq.NumShift = int.Parse(tmp2[6]);
											if (tmpSeq.NumShift == 0) tmpSeq.NumShift = 1;
										}

										// The frame takes its name, position and size straight
										// from the single sequence it holds.
										tmpFrame.Name = tmpSeq.Name;
										tmpFrame.StartColumn = tmpSeq.StartColumn;
										tmpFrame.StartRow = tmpSeq.StartRow;
										tmpFrame.Width = tmpSeq.NumColumns;
										tmpFrame.Height = tmpSeq.NumRows;
										tmpFrame.ListSequences.Add(tmpSeq);

										// The frame is numbered and renamed by the same count rule
										// as the XML frames, then wired to the buffer before it is
										// added.
										tmpFrame.Number = ListObjects.ListFrames.Count + 1;
										ListFrameName.Add(tmpFrame.Name);
										int count = 0;
										for (int k = 0; k < ListFrameName.Count; k++)
										{
											if (tmpFrame.Name == ListFrameName[k].ToString()) count++;
										}

										if (count != 1)
										{
											tmpFrame.Name = tmpFrame.Name + count.ToString();
										}	

										tmpFrame.cBuffer = cellbuffer;
										tmpFrame.SetCellBuffer();

										AddObjectToList(tmpFrame);
										tmpFrame.UpdateData();
										tmpFrame.UpdateDataToSheets();
									}

									for (int j = 0; j < permutation; j++)
									{
										PFrame tmpFrame = new PFrame();									
										tmpFrame.PeptideLength = 15;
										tmpFrame.NumReplicas = 1;

										// Permutation lines come after all the plain-sequence
										// lines of this header, hence the offset by "repeated".
										string[] tmp2 = tmpArrayList[i + repeated + j + 1].ToString().Split();

										Permuation tmpPer = new Permuation();
										tmpPer.Name = tmp2[0].Replace("_", " ");
										tmpPer.Sequence = tmp2[1];
										tmpPer.StartRow = int.Parse(tmp2[2]);
										tmpPer.StartColumn = int.Parse(tmp2[3]);
										// Token 4 must parse as a bool ("True" or "False"). Tokens
										// 5 to 19 are fifteen flags, where 1 marks a position as
										// permutable and any other integer does not.
										tmpPer.isPartialPermutation = bool.Parse(tmp2[4]);
										for (int tmpcount = 5; tmpcount < 20; tmpcount++)
										{
											int tempPerm = int.Parse(tmp2[tmpcount]);
											if (tempPerm == 1) tmpPer.Permutable.Add(true);
											else tmpPer.Permutable.Add(false);
										}

										// For a partial permutation, tokens from 20 up to, but not
										// including, the last hold the amino-acid choices per
										// position. A token longer than 20 characters loses its
										// last 20, so a 23-character token keeps its first 3.
										if (tmpPer.isPartialPermutation)
										{
											tmpPer.listPermutatedAminoAcids.Clear();
											for (int tmpCount = 20; tmpCount < tmp2.Length - 1; tmpCount++)
											{
												if (tmp2[tmpCount].Length > 20)
												{
													tmpPer.listPermutatedAminoAcids.Add(tmp2[tmpCount].Substring(0, tmp2[tmpCount].Length - 20));
												}
												else
												{
													tmpPer.listPermutatedAminoAcids.Add(tmp2[tmpCount]);
												}
											}
										}

										// tmpWidthPer keeps the permutation's own width as the
										// space available across. tmpWidth and tmpHeight are
										// replaced by the layout computed below.
										int tmpWidth = tmpPer.Width;
										int tmpHeight = tmpPer.Height;										

										int tmpWidthPer = tmpPer.Width;
										if (tmpPer.isPartialPermutation)
										{
											// num counts the permutable positions and temp is the
											// longest choice list among them. A permutable
											// position n reads listPermutatedAminoAcids[n], so the
											// list must reach that index.
											int num = 0;
											int temp = 0;
											for (int n = 0; n < tmpPer.Permutable.Count; n++)
											{
												if ((bool)tmpPer.Permutable[n])
												{
													num++;
													if (temp < tmpPer.listPermutatedAminoAcids[n].ToString().Length)
													{
														temp = tmpPer.listPermutatedAminoAcids[n].ToString().Length;
													}
												}
											}

											// The block size is the longest list by the number of
											// permutable positions. For example, lists "ACD" and
											// "KR" at two permutable positions give width 3 and
											// height 2.
											tmpWidth = temp;
											tmpHeight = num * tmpFrame.NumReplicas;
											int tmpWidthbak = temp;
											int tmpHeightbak = num * tmpFrame.NumReplicas;

											// With no permutable position at all, the block falls
											// back to 1 by 1.
											if (tmpHeight == 0 && tmpWidth == 0)
											{
												tmpHeight = 1;
												tmpWidth = 1;
											}
											else
											{
												string tempSequence1 = tmpPer.Sequence;
												// A sequence longer than the peptide length has m
												// windows. As many blocks as fit across are placed
												// per row, and extra rows follow. Length 20 gives m
												// 6; width 12 with block width 3 gives n 4, so the
												// width becomes 12 and the height becomes (int)(6/4
												// + 0.5) = 2 times 2, which is 4.
												if (tempSequence1.Length > tmpFrame.PeptideLength)
												{
													 int n = tmpWidthPer/ tmpWidthbak;
													 int m = tempSequence1.Length - tmpFrame.PeptideLength + 1;
													 if (n >= m)
													 {
														 tmpWidth = m * tmpWidthbak;
														 tmpHeight = tmpHeightbak;
													 }
													 else
													 {
														 tmpWidth = n * tmpWidthbak;
														 tmpHeight = ((int)((float) (1.0 *m /n + 0.5) )) * tmpHeightbak;
													 }
												}
											}
										}
										else
										{
											// A full permutation is 15 rows per replica, and its
											// width changes only for sequences longer than 15,
											// with one block per window of
											// util.getNumberOfAminoAcids() columns. Length 17
											// gives 3 windows. If only 2 fit across, the height
											// becomes 2 times 15, which is 30.
											tmpHeight = tmpFrame.PeptideLength * tmpFrame.NumReplicas;
											string tempSequence = tmpPer.Sequence;
											if (tempSequence.Length > tmpFrame.PeptideLength)
											{
												int n = tmpWidthPer/ util.getNumberOfAminoAcids();
												int m = tempSequence.Length -tmpFrame.PeptideLength + 1;
												if (n >= m)
												{
													tmpWidth = m * util.getNumberOfAminoAcids();
													tmpHeight = tmpFrame.PeptideLength * tmpFrame.NumReplicas;
												}
												else
												{	
													tmpWidth = n * util.getNumberOfAminoAcids();		
													tmpHeight = ((int) (1.0*m/n +0.5)) * tmpFrame.PeptideLength * tmpFrame.NumReplicas;
												}																								
											}
										}

										// The computed size is stored on the permutation and
										// copied to the frame that holds it.
										tmpPer.Width = tmpWidth;
										tmpPer.Height = tmpHeight;

										tmpFrame.Name = tmpPer.Name;
										tmpFrame.StartColumn = tmpPer.StartColumn;
										tmpFrame.StartRow = tmpPer.StartRow;
										tmpFrame.Width = tmpPer.Width;
										tmpFrame.Height = tmpPer.Height;
										tmpFrame.ListPermutations.Add(tmpPer);

										tmpFrame.Number = ListObjects.ListFrames.Count + 1;
										ListFrameName.Add(tmpFrame.Name);
										int count = 0;
										for (int k = 0; k < ListFrameName.Count; k++)
										{
											if (tmpFrame.Name == ListFrameName[k].ToString()) count++;
										}

										if (count != 1)
										{
											tmpFrame.Name = tmpFrame.Name + count.ToString();
										}

										tmpFrame.cBuffer = cellbuffer;
										tmpFrame.SetCellBuffer();

										AddObjectToList(tmpFrame);
										tmpFrame.UpdateData();
										tmpFrame.UpdateDataToSheets();
									}

									// i skips the header and every sub-line. With 2 sequences and
									// 1 permutation, it moves on by 4.
									i = i + repeated + permutation + 1;
								}
								else
								{
									// A header with both counts set throws. The outer handler
									// catches this, shows the message and returns false.
									if (numImportSequences != 0 && numStochasticSequences != 0)
										throw new InvalidDataException("A frame line cannot hold both import and stochastic sequences.");

									// Import lines give a name and sequence in tokens 0 and 1, a
									// start spot in tokens 5 and 6, and an end spot in tokens 7
									// and 8. Tokens 2 to 4 are not read, and position and width
									// come from the header frame.
									if (numImportSequences != 0 && numStochasticSequences == 0)
									{
										int j = 0;
										for (; j < numImportSequences; j++)
										{
											string[] tmp3 = tmpArrayList[i + j + 1].ToString().Split();
											ImportSequence tmpImpSeq = new ImportSequence();

											tmpImpSeq.Name = tmp3[0].Replace("_", " ");
											tmpImpSeq.Sequence = tmp3[1];
											tmpImpSeq.StartRow = frame.StartRow;
											tmpImpSeq.StartColumn = frame.StartColumn;
											tmpImpSeq.Width = frame.Width;
											tmpImpSeq.StartSpot = new ValnoNo.Spot(int.Parse(tmp3[5]), int.Parse(tmp3[6]));
											tmpImpSeq.EndSpot = new ValnoNo.Spot(int.Parse(tmp3[7]), int.Parse(tmp3[8]));

											frame.ListImportSequences.Add(tmpImpSeq);
										}
										i = i + j + 1;
									}

									// Stochastic lines use the same token layout as import lines
									// and also take the header frame's position and width.
									if (numStochasticSequences != 0 && numImportSequences == 0)
									{
										int j = 0;
										for (; j < numStochasticSequences; j++)
										{
											string[] tmp3 = tmpArrayList[i + j + 1].ToString().Split();
											StochasticSequence tmpStcSeq = new StochasticSequence();

											tmpStcSeq.Name = tmp3[0].Replace("_", " ");
											tmpStcSeq.Sequence = tmp3[1];
											tmpStcSeq.StartRow = frame.StartRow;
											tmpStcSeq.StartColumn = frame.StartColumn;
											tmpStcSeq.Width = frame.Width;
											tmpStcSeq.StartSpot = new ValnoNo.Spot(int.Parse(tmp3[5]), int.Parse(tmp3[6]));
											tmpStcSeq.EndSpot = new ValnoNo.Spot(int.Parse(tmp3[7]), int.Parse(tmp3[8]));

											frame.ListStochastics.Add(tmpStcSeq);
										}
										i = i + j + 1;
									}

									// RearrangePositionInFrame gets the frame by reference, and
									// only after import or stochastic lines were read.
									RearrangePositionInFrame(ref frame);
								}

								// The header frame is added only if it gained import or stochastic
								// sequences. It then goes through the same numbering, rename and
								// buffer wiring as the other frames.
								if (frame.ListImportSequences.Count > 0 || frame.ListStochastics.Count > 0)
								{									
									frame.Number = ListObjects.ListFrames.Count + 1;
									ListFrameName.Add(frame.Name);
									int count = 0;
									for (int k = 0; k < ListFrameName.Count; k++)
									{
										if (frame.Name == ListFrameName[k].ToString()) count++;
									}

									if (count != 1)
									{
										frame.Name = frame.Name + count.ToString();
									}

									frame.cBuffer = cellbuffer;
									frame.SetCellBuffer();

									AddObjectToList(frame);
									frame.UpdateData();
									frame.UpdateDataToSheets();
								}

								// Every frame header adds its control sequence. This reader does
								// no duplicate check, and the ID is set just before registration.
								tmpControlSeq.ID = ListObjects.ListSequences.Count + 1;
								tmpControlSeq.cBuffer = cellbuffer;
								AddObjectToList(tmpControlSeq);
								tmpControlSeq.UpdateData();

								// After each header, the first cell of the sheet currently shown
								// is selected. Index 0 is the general grid, and a selected index
								// of -1 selects nothing.
								if (tabSheets.SelectedIndex > 0)
								{
									((ucGridView)MySheets[tabSheets.SelectedIndex]).SelectFirstCell();
								}
								else if (tabSheets.SelectedIndex == 0)
								{
									((ucGeneralGrid)MySheets[tabSheets.SelectedIndex]).SelectFirstCell();
								}
							}
						}
						((DesignerForm)this.parent).PerformStep();
					}
				}

				// The side file may exist on either path; the Exists check lets the plain paths
				// reach this point without an error.
				if (File.Exists(filename_tmp))
					File.Delete(filename_tmp);
				
				((DesignerForm)this.parent).PerformStep();
				// The tree is built from the objects collected above, so it runs only after all
				// readers finish.
				AddToTree();
				((DesignerForm)this.parent).PerformStep();

				// The title is the file name up to its last dot, so "plate.design" shows as
				// "plate".
				ucSlide.DrawPaint();
				string tempFilename = Path.GetFileName(filename);
				this.Text = tempFilename.Remove(tempFilename.LastIndexOf("."));
				setTabPageText(tabPag, this.Text);
				// Both file and OpenFileName hold the full path. The design is marked as saved and
				// not empty, because it matches the file just read.
				file = filename;
				OpenFileName = filename;
				isSaved = true;
				isEmpty = false;

				((DesignerForm)this.parent).PerformStep();
				// Sheets after index 0 are compared with maxPeptideLength, and missing ones are
				// added. With 11 sheets and length 15, temp1 is 10 and 5 sheets are inserted.
				// temp1 is taken before the loop because insertGrid raises the count.
				if (((MySheets.Count - 1)) < maxPeptideLength)
				{
					int temp1 = MySheets.Count - 1;
					for (int i = 0; i < maxPeptideLength - temp1; i++)
					{
						insertGrid();
						// Each new sheet is filled from the current frame list straight after it
						// is inserted.
						cellbuffer.UpdateDataToNewSheet(1, ListObjects.ListFrames);
					}
					tabSheets.SelectedIndex = 0;
				}
				((DesignerForm)this.parent).PerformStep();

				// Barcodes are regenerated after objects and sheets are complete.
				ReGenerateBarcode();
				((DesignerForm)this.parent).PerformStep();

				// ProjectName uses the same last-dot rule as the title above.
				string tempFilename1 = Path.GetFileName(file);
				ProjectName = tempFilename1.Remove(tempFilename1.LastIndexOf("."));
				// The slide view is repainted once all sheets and barcodes are in place.
				ucSlide.DrawPaint();
				ucSlide.Refresh();

				return true;
			}
			catch(Exception ex)
			{
				// The handler deletes the same side-file name as the success path and resets the
				// status and progress bar. The clearing done at the start stays in effect.
				if (File.Exists(filename + "tmp"))
					File.Delete(filename + "tmp");
				MessageBox.Show("This file format is not supported!");
				((DesignerForm)this.parent).UpdateStatusLabel("Ready");
				((DesignerForm)this.parent).EnableStatusProgressBar(false);
				return false;
			}
		}
	}	
}
