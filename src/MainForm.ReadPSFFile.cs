/*
 * Turns a layout XML document into slides, control sequences and peptide frames, and registers
 * each one through AddObjectToList. The root element may carry max_peptide_length and holds slide
 * elements. A slide whose width attribute is not "-1" becomes a Slide object; every frame in it
 * becomes a ControlSequence over the frame's full rectangle plus a PFrame inset by one cell. Each
 * "sequence" child gets its own PFrame, as a Sequence or as a Permuation whose size is worked out
 * here. "persistent_sequence" children are gathered into the inset PFrame; for real slides they
 * are placed with a local occupancy grid, and for width "-1" slides by RearrangePositionInFrame.
 * IDs, numbers and duplicate-name suffixes come from ListObjects counts and ListFrameName at the
 * moment each object is read, so the order of adding matters.
 */
using System;
using System.Windows.Forms;
using System.Xml;

using ValnoNo;


namespace ValnoNo
{
	public partial class MainForm : System.Windows.Forms.UserControl
	{

		#region Read PSF file

		

		// This function can be used to read a platebuilder file.
		private void ReadPSFFile(XmlDocument doc)
		{
			// The first child of the document is used as the root. The XmlNode indexer returns its
			// first child element with that name, or null when there is none.
			if(doc.FirstChild["max_peptide_length"]==null)
			{
				// When the element is absent, maxPeptideLength is set to 15 outright rather than
				// compared, so a larger value left by an earlier read is replaced.
				maxPeptideLength = 15;
			}
			else
			{
				int temp = Convert.ToInt32(doc.FirstChild["max_peptide_length"].InnerText);
				// When the element is present, it can only raise the limit. For example, a current
				// 20 and a file value of 15 keeps 20. Non-numeric text throws FormatException.
				if(maxPeptideLength < temp)
				{
					maxPeptideLength = temp;
				}
			}

			// Only direct children of the root are examined, and only those named "slide" are
			// used. Any other node type or name is skipped without error.
			for(int i = 0; i < doc.FirstChild.ChildNodes.Count; i++)
			{
				XmlNode child = doc.FirstChild.ChildNodes[i];
				//if this is a slide...
				if(child.Name=="slide")
				{		
					//and it's a real slide		
					if(child.Attributes["width"].Value != "-1")
					{//is a real slide
						//make a new slide
						Slide tslide = new Slide();
						// This point is reached only when the width text differs from "-1".
						// Because Attributes returns null for a missing attribute, the name,
						// start_row, start_col, width and height attributes must all exist or a
						// NullReferenceException follows.
						tslide.Name = child.Attributes["name"].Value;
						tslide.StartRow = Convert.ToInt32(child.Attributes["start_row"].Value);
						tslide.StartColumn = Convert.ToInt32(child.Attributes["start_col"].Value);
						tslide.Width = Convert.ToInt32(child.Attributes["width"].Value);
						tslide.Height = Convert.ToInt32(child.Attributes["height"].Value);

						// On a slide, the six control_seq attributes and border_pattern are
						// optional; any that are absent leave the Slide's own defaults untouched.
						if (child.Attributes["control_seq_1"] != null)
						{
							tslide.ControlSequence1 = child.Attributes["control_seq_1"].Value;
						}
						if (child.Attributes["control_seq_2"] != null)
						{
							tslide.ControlSequence2 = child.Attributes["control_seq_2"].Value;
						}
						if (child.Attributes["control_seq_3"] != null)
						{
							tslide.ControlSequence3 = child.Attributes["control_seq_3"].Value;
						}
						if (child.Attributes["control_seq_4"] != null)
						{
							tslide.ControlSequence4 = child.Attributes["control_seq_4"].Value;
						}
						if (child.Attributes["control_seq_5"] != null)
						{
							tslide.ControlSequence5 = child.Attributes["control_seq_5"].Value;
						}
						if (child.Attributes["control_seq_6"] != null)
						{
							tslide.ControlSequence6 = child.Attributes["control_seq_6"].Value;
						}
						if (child.Attributes["border_pattern"] != null)
						{
							tslide.BorderPattern = child.Attributes["border_pattern"].Value;
						}

						// The ID is read from the slide count before AddObjectToList runs, so it
						// is one more than the number of slides listed at that moment.
						tslide.ID = ListObjects.ListSlides.Count + 1;
						AddObjectToList(tslide);


						// The shared cellbuffer is attached before UpdateData(zoom), so the update
						// works against the form's buffer at the current zoom.
						tslide.cBuffer = cellbuffer;
						tslide.UpdateData(zoom);
						for (int j = 0; j < child.ChildNodes.Count; j++)
						{
							//this is a frame in the slide
							XmlNode child2 = child.ChildNodes[j];
							// Only "frame" children of the slide are processed; text and other
							// elements are ignored.
							if (child2.Name == "frame")
							{
								//Control Sequences not in Frames
								ControlSequence cseq = new ControlSequence();
								// The name and the ID at the line below use the same count,
								// because AddObjectToList runs only afterwards. With 3 sequences
								// listed, this one becomes "Control Seq 4" with ID 4.
								cseq.Name = "Control Seq " + (ListObjects.ListSequences.Count + 1);
								// Type is always 2 here. The control sequence keeps the frame's
								// full, uninset rectangle.
								cseq.Type = 2;
								cseq.StartRow = Convert.ToInt32(child2.Attributes["start_row"].Value);
								cseq.StartColumn = Convert.ToInt32(child2.Attributes["start_col"].Value);
								cseq.Width = Convert.ToInt32(child2.Attributes["width"].Value);
								cseq.Height = Convert.ToInt32(child2.Attributes["height"].Value);

								// Unlike the slide attributes, all six control_seq attributes and
								// border_pattern are required on a frame. A missing one throws
								// NullReferenceException.
								cseq.Sequence1 = child2.Attributes["control_seq_1"].Value;
								cseq.Sequence2 = child2.Attributes["control_seq_2"].Value;
								cseq.Sequence3 = child2.Attributes["control_seq_3"].Value;
								cseq.Sequence4 = child2.Attributes["control_seq_4"].Value;
								cseq.Sequence5 = child2.Attributes["control_seq_5"].Value;
								cseq.Sequence6 = child2.Attributes["control_seq_6"].Value;
								cseq.BorderPattern = child2.Attributes["border_pattern"].Value;
								cseq.ID = ListObjects.ListSequences.Count + 1;

								cseq.cBuffer = cellbuffer;
								AddObjectToList(cseq);
								// cBuffer is set before the object is added and before UpdateData
								// runs.
								cseq.UpdateData();

								//pframe
								int peptide_length = 15;
								// The peptide length defaults to 15. A value that is given is also
								// pushed into maxPeptideLength, which it can raise but never
								// lower.
								if (child2.Attributes["peptide_length"] != null)
								{
									peptide_length = Convert.ToInt32(child2.Attributes["peptide_length"].Value);
									if (maxPeptideLength < peptide_length)
									{
										maxPeptideLength = peptide_length;
									}
								}
								// This PFrame receives the frame's persistent sequences. It is
								// registered at the end only if at least one was found.
								PFrame tpframe = new PFrame();
								tpframe.PeptideLength = peptide_length;
								tpframe.Name = child2.Attributes["name"].Value;
								// The PFrame sits one cell inside the frame border on every side.
								// For example, a frame at row 10, column 4, 20 wide and 12 high
								// gives a PFrame at row 11, column 5, 18 wide and 10 high.
								tpframe.StartRow = Convert.ToInt32(child2.Attributes["start_row"].Value) + 1;
								tpframe.StartColumn = Convert.ToInt32(child2.Attributes["start_col"].Value) + 1;
								tpframe.Width = Convert.ToInt32(child2.Attributes["width"].Value) - 2;
								tpframe.Height = Convert.ToInt32(child2.Attributes["height"].Value) - 2;
								// The presence of grid_width switches grid mode on. Once it is
								// there, grid_height and the three grid_* string attributes are
								// required, and isApplyGrid selects the grid branches in the
								// placement loops below.
								if (child2.Attributes["grid_width"] != null)
								{
									tpframe.GridWidth = Convert.ToInt32(child2.Attributes["grid_width"].Value);
									tpframe.GridHeight = Convert.ToInt32(child2.Attributes["grid_height"].Value);
									tpframe.GridControlSequence1 = child2.Attributes["grid_control_seq_1"].Value;
									tpframe.GridControlSequence2 = child2.Attributes["grid_control_seq_2"].Value;
									tpframe.GridBorderPattern = child2.Attributes["grid_border_pattern"].Value;
									tpframe.isApplyGrid = true;
								}
								// When replicas is absent, tpframe keeps its own default
								// NumReplicas, while the local replicas used for sequence frames
								// falls back to 2.
								if (child2.Attributes["replicas"] != null)
								{
									tpframe.NumReplicas = Convert.ToInt32(child2.Attributes["replicas"].Value);
								}

								// frameRow and frameCol are the frame's outer, uninset origin.
								// Child sequence positions are relative to this origin and are
								// converted to absolute positions with it.
								int frameRow = Convert.ToInt32(child2.Attributes["start_row"].Value.ToString());
								int frameCol = Convert.ToInt32(child2.Attributes["start_col"].Value.ToString());
								Convert.ToInt32(child2.Attributes["width"].Value.ToString());
								Convert.ToInt32(child2.Attributes["height"].Value.ToString());
								int replicas = 2;
								if (child2.Attributes["replicas"] != null)
								{
									replicas = Convert.ToInt32(child2.Attributes["replicas"].Value);
								}

								//the sequences inside the frame
								for (int k = 0; k < child2.ChildNodes.Count; k++)
								{
									// Children are handled in document order. Names and numbers
									// therefore depend on that order, because each frame is
									// counted and named against the lists as they stand.
									XmlNode seqNode = child2.ChildNodes[k];
									if (seqNode.Name == "sequence")
									{
										// Type "1" is a plain sequence, and every other type value
										// is treated as a permutation. A missing type attribute
										// throws.
										if (seqNode.Attributes["type"].Value == "1")
										{
											// Each plain sequence gets a frame of its own, sized
											// to the sequence's NumColumns by NumRows. For
											// example, a sequence at (row 2, column 3) inside a
											// frame at row 10, column 4 lands at row 12, column 7.
											// The sequence is then given the same absolute
											// position.
											PFrame seqFrame = new PFrame();
											seqFrame.PeptideLength = peptide_length;
											seqFrame.NumReplicas = replicas;
											Sequence seq = new Sequence();
											seq.ReadXML(seqNode);
											seqFrame.Name = seq.Name;
											seqFrame.StartColumn = seq.StartColumn + frameCol;
											seqFrame.StartRow = seq.StartRow + frameRow;
											seqFrame.Width = seq.NumColumns;
											seqFrame.Height = seq.NumRows;
											seq.StartColumn = seqFrame.StartColumn;
											seq.StartRow = seqFrame.StartRow;
											seqFrame.ListSequences.Add(seq);
											// The number is the frame count before adding, plus
											// one.
											seqFrame.Number = ListObjects.ListFrames.Count + 1;
											// The bare name is recorded first, and then every
											// entry equal to it is counted, including this one. A
											// count of 1 leaves the name as it is; otherwise the
											// count is appended, so the second "A" becomes "A2"
											// and the third "A3". Only the bare name is stored in
											// the list.
											ListFrameName.Add(seqFrame.Name);
											int sameName = 0;
											for (int n = 0; n < ListFrameName.Count; n++)
											{
												if (seqFrame.Name == ListFrameName[n].ToString())
												{
													sameName++;
												}
											}
											if (sameName != 1)
											{
												seqFrame.Name += sameName.ToString();
											}
											// Every PFrame here goes through the same order:
											// assign cBuffer, SetCellBuffer, AddObjectToList,
											// UpdateData, then UpdateDataToSheets.
											seqFrame.cBuffer = cellbuffer;
											seqFrame.SetCellBuffer();
											AddObjectToList(seqFrame);
											seqFrame.UpdateData();
											seqFrame.UpdateDataToSheets();
										}
										else
										{
											PFrame permFrame = new PFrame();
											permFrame.PeptideLength = peptide_length;
											permFrame.NumReplicas = replicas;
											Permuation perm = new Permuation();
											// ReadXML receives the peptide length, and the replica
											// count is then derived from the permutation's height
											// by integer division, which overrides replicas.
											// Height 30 at length 15 gives 2; height 10 gives 0,
											// which is raised to 1. A peptide_length of 0 throws
											// DivideByZeroException.
											perm.ReadXML(seqNode, peptide_length);
											permFrame.NumReplicas = perm.Height / permFrame.PeptideLength;
											if (permFrame.NumReplicas < 1)
											{
												permFrame.NumReplicas = 1;
											}
											// availableWidth keeps the width read from XML as the
											// limit for wrapping blocks, while permWidth and
											// permHeight are recomputed below.
											int permWidth = perm.Width;
											int permHeight = perm.Height;
											int availableWidth = perm.Width;
											// A partial permutation uses one block per peptide
											// window. The block is as wide as the longest
											// amino-acid string among the permutable positions,
											// and its height is the number of those positions
											// times NumReplicas. Three permutable positions with
											// strings of length 4, 6 and 5 at 2 replicas give a
											// block 6 wide and 6 high.
											if (perm.isPartialPermutation)
											{
												int numPermutable = 0;
												int maxAcids = 0;
												for (int a = 0; a < perm.Permutable.Count; a++)
												{
													if ((bool)perm.Permutable[a])
													{
														numPermutable++;
														if (maxAcids < perm.listPermutatedAminoAcids[a].ToString().Length)
														{
															maxAcids = perm.listPermutatedAminoAcids[a].ToString().Length;
														}
													}
												}
												permWidth = maxAcids;
												permHeight = numPermutable * permFrame.NumReplicas;
												int blockWidth = maxAcids;
												int blockHeight = numPermutable * permFrame.NumReplicas;
												// With no permutable positions, both sizes are 0,
												// and the permutation is given a 1 by 1 footprint
												// instead.
												if (permHeight == 0 && permWidth == 0)
												{
													permHeight = 1;
													permWidth = 1;
												}
												else
												{
													string permSeq = perm.Sequence;
													// Only a sequence longer than the peptide has
													// several windows: numBlocks is length − peptide +
													// 1. For example, length 20 at peptide 15 gives 6
													// blocks; with availableWidth 20 and blockWidth 6, 3
													// blocks fit per row, so the width is 18 and the
													// height is 2 rows × 6 = 12.
													if (permSeq.Length > permFrame.PeptideLength)
													{
														int blocksPerRow = availableWidth / blockWidth;
														int numBlocks = permSeq.Length - permFrame.PeptideLength + 1;
														if (blocksPerRow >= numBlocks)
														{
															permWidth = numBlocks * blockWidth;
															permHeight = blockHeight;
														}
														else
														{
															permWidth = blocksPerRow * blockWidth;
															// The row count rounds up to the next whole number.
															// For example, 5 blocks at 2 per row give 3 rows,
															// and 7 at 3 per row give 3 rows.
															permHeight = ((numBlocks + blocksPerRow - 1) / blocksPerRow) * blockHeight;
														}
													}
												}
											}
											else
											{
												// A full permutation uses blocks as wide as
												// util.getNumberOfAminoAcids() and PeptideLength ×
												// NumReplicas high. If that call returned 20, with
												// availableWidth 45 and 4 windows (length 18,
												// peptide 15, 2 replicas), 2 blocks fit per row,
												// giving width 40 and height 2 × 15 × 2 = 60. A
												// sequence not longer than the peptide keeps the
												// width read from XML.
												permHeight = permFrame.PeptideLength * permFrame.NumReplicas;
												string permSeq = perm.Sequence;
												if (permSeq.Length > permFrame.PeptideLength)
												{
													int blocksPerRow = availableWidth / util.getNumberOfAminoAcids();
													int numBlocks = permSeq.Length - permFrame.PeptideLength + 1;
													if (blocksPerRow >= numBlocks)
													{
														permWidth = numBlocks * util.getNumberOfAminoAcids();
														permHeight = permFrame.PeptideLength * permFrame.NumReplicas;
													}
													else
													{
														permWidth = blocksPerRow * util.getNumberOfAminoAcids();
														permHeight = ((numBlocks + blocksPerRow - 1) / blocksPerRow) * permFrame.PeptideLength * permFrame.NumReplicas;
													}
												}
											}
											// The computed size is written back into the
											// permutation and copied to its frame. Both are then
											// moved to absolute coordinates, as with plain
											// sequences.
											perm.Width = permWidth;
											perm.Height = permHeight;
											permFrame.Name = perm.Name;
											permFrame.StartColumn = perm.StartColumn + frameCol;
											permFrame.StartRow = perm.StartRow + frameRow;
											permFrame.Width = perm.Width;
											permFrame.Height = perm.Height;
											perm.StartColumn = permFrame.StartColumn;
											perm.StartRow = permFrame.StartRow;
											permFrame.ListPermutations.Add(perm);
											permFrame.Number = ListObjects.ListFrames.Count + 1;
											ListFrameName.Add(permFrame.Name);
											int sameName = 0;
											for (int n = 0; n < ListFrameName.Count; n++)
											{
												if (permFrame.Name == ListFrameName[n].ToString())
												{
													sameName++;
												}
											}
											if (sameName != 1)
											{
												permFrame.Name += sameName.ToString();
											}
											permFrame.cBuffer = cellbuffer;
											permFrame.SetCellBuffer();
											AddObjectToList(permFrame);
											permFrame.UpdateData();
											permFrame.UpdateDataToSheets();
										}
									}
									// Persistent sequences get no frame of their own. Each takes
									// tpframe's inset start and width; type "4" is read as an
									// import sequence and any other type as a stochastic one.
									if (seqNode.Name == "persistent_sequence")
									{
										if (seqNode.Attributes["type"].Value == "4")
										{
											ImportSequence iseq = new ImportSequence();
											iseq.ReadXML(seqNode);
											iseq.StartColumn = tpframe.StartColumn;
											iseq.StartRow = tpframe.StartRow;
											iseq.Width = tpframe.Width;
											tpframe.ListImportSequences.Add(iseq);
										}
										else
										{
											StochasticSequence sseq = new StochasticSequence();
											sseq.ReadXML(seqNode);
											sseq.StartColumn = tpframe.StartColumn;
											sseq.StartRow = tpframe.StartRow;
											sseq.Width = tpframe.Width;
											tpframe.ListStochastics.Add(sseq);
										}
									}
								}

								//place the persistent sequences in the frame
								char[,] used = new char[Parameters.NUM_ROWS, tpframe.Width];
								// The occupancy grid is indexed relative to tpframe, with NUM_ROWS
								// rows and tpframe.Width columns. A blank marks a free cell and
								// '1' a taken one. Import sequences are placed first, and
								// stochastic ones then use the same grid, so they fit around them.
								for (int row = 0; row < Parameters.NUM_ROWS; row++)
								{
									for (int col = 0; col < tpframe.Width; col++)
									{
										used[row, col] = ' ';
									}
								}

								// An import sequence takes one slot per peptide window,
								// Sequence.Length − (PeptideLength − 1) in all, and each slot is
								// NumReplicas rows of a single column. Rows are scanned in bands
								// of NumReplicas and columns left to right. For example, length 18
								// at peptide 15 takes 4 slots.
								for (int s = 0; s < tpframe.ListImportSequences.Count; s++)
								{
									ImportSequence iseq = (ImportSequence)tpframe.ListImportSequences[s];
									int placed = 0;
									int placedShort = 0;
									// The condition keeps row + NumReplicas below NUM_ROWS when a
									// band begins, which keeps the extra row written by the
									// crossing fill inside the array.
									for (int row = 0; row + tpframe.NumReplicas - 1 < Parameters.NUM_ROWS - 1; row += tpframe.NumReplicas)
									{
										// In grid mode, separator rows are those where (row + 1)
										// is a multiple of GridHeight + 1; for GridHeight 4 these
										// are rows 4, 9 and 14. A band that would start on one of
										// them starts one row lower.
										if ((row + 1) % (tpframe.GridHeight + 1) == 0 && row != 0 && tpframe.isApplyGrid)
										{
											row++;
										}
										// crossesGrid is set when a separator row falls inside the
										// band. Such a band then checks and fills NumReplicas + 1
										// rows so that it spans the separator.
										bool crossesGrid = false;
										for (int r = 0; r < tpframe.NumReplicas; r++)
										{
											if ((row + r + 1) % (tpframe.GridHeight + 1) == 0 && row != 0)
											{
												crossesGrid = true;
											}
										}
										// Without a grid, a slot is free only when all NumReplicas
										// cells of the column within the band are blank.
										for (int col = 0; col < tpframe.Width; col++)
										{
											if (!tpframe.isApplyGrid)
											{
												// StartSpot is the first slot taken and EndSpot the
												// slot that completes the count. Height then becomes
												// the bottom of that band, in rows relative to the
												// frame.
												if (iseq.Sequence.Length > tpframe.PeptideLength)
												{
													if (placed < iseq.Sequence.Length - (tpframe.PeptideLength - 1))
													{
														int free = 0;
														for (; free < tpframe.NumReplicas; free++)
														{
															if (used[row + free, col] != ' ')
															{
																break;
															}
														}
														if (free >= tpframe.NumReplicas)
														{
															if (placed == 0)
															{
																iseq.StartSpot = new Spot(row, col);
															}
															for (int m = 0; m < tpframe.NumReplicas; m++)
															{
																used[row + m, col] = '1';
															}
															placed++;
														}
														if (placed == iseq.Sequence.Length - (tpframe.PeptideLength - 1))
														{
															iseq.EndSpot = new Spot(row, col);
															tpframe.Height = row + tpframe.NumReplicas;
														}
													}
												}
												else
												{
													// A sequence no longer than the peptide has a single
													// window, so exactly one slot is taken; placedShort
													// blocks any further ones, and the start and end are
													// the same spot.
													int free = 0;
													for (; free < tpframe.NumReplicas; free++)
													{
														if (used[row + free, col] != ' ')
														{
															break;
														}
													}
													if (free >= tpframe.NumReplicas && placedShort == 0)
													{
														iseq.StartSpot = new Spot(row, col);
														iseq.EndSpot = new Spot(row, col);
														for (int m = 0; m < tpframe.NumReplicas; m++)
														{
															used[row + m, col] = '1';
														}
														tpframe.Height = row + tpframe.NumReplicas;
														placedShort++;
													}
												}
											}
											else
											{
												// In grid mode, separator columns where (col + 1) is
												// a multiple of GridWidth + 1 are marked used for
												// the band, including the extra row when the band
												// crosses a separator. With GridWidth 3 these are
												// columns 3, 7 and 11, so no slot lands on them.
												if ((col + 1) % (tpframe.GridWidth + 1) == 0 && col != 0)
												{
													for (int m = 0; m < tpframe.NumReplicas; m++)
													{
														used[row + m, col] = '1';
													}
													if (crossesGrid)
													{
														used[row + tpframe.NumReplicas, col] = '1';
													}
												}
												if (iseq.Sequence.Length > tpframe.PeptideLength)
												{
													if (placed < iseq.Sequence.Length - (tpframe.PeptideLength - 1))
													{
														int free = 0;
														if (!crossesGrid)
														{
															for (; free < tpframe.NumReplicas; free++)
															{
																if (used[row + free, col] != ' ')
																{
																	break;
																}
															}
														}
														else
														{
															// In a crossing band, NumReplicas + 1 cells are
															// scanned, and occupied cells are tolerated on rows
															// where (row + free) is a multiple of GridHeight +
															// 1. The decrement below then discounts the
															// separator row, so free is compared against
															// NumReplicas.
															for (; free < tpframe.NumReplicas + 1; free++)
															{
																if (used[row + free, col] != ' ' && (row + free) % (tpframe.GridHeight + 1) != 0)
																{
																	break;
																}
															}
														}
														if (crossesGrid)
														{
															free--;
														}
														if (free >= tpframe.NumReplicas)
														{
															if (placed == 0)
															{
																iseq.StartSpot = new Spot(row, col);
															}
															// The fill covers the separator row as well, so
															// later sequences cannot start inside this slot.
															int fill = crossesGrid ? tpframe.NumReplicas + 1 : tpframe.NumReplicas;
															for (int m = 0; m < fill; m++)
															{
																used[row + m, col] = '1';
															}
															placed++;
														}
														if (placed == iseq.Sequence.Length - (tpframe.PeptideLength - 1))
														{
															iseq.EndSpot = new Spot(row, col);
															// When the last slot's band spans a separator,
															// Height grows by one more row to include it.
															tpframe.Height = row + tpframe.NumReplicas;
															if (crossesGrid)
															{
																tpframe.Height++;
															}
														}
													}
												}
												else
												{
													int free = 0;
													if (!crossesGrid)
													{
														for (; free < tpframe.NumReplicas; free++)
														{
															if (used[row + free, col] != ' ')
															{
																break;
															}
														}
													}
													else
													{
														for (; free < tpframe.NumReplicas + 1; free++)
														{
															if (used[row + free, col] != ' ' && (row + free) % (tpframe.GridHeight + 1) != 0)
															{
																break;
															}
														}
													}
													if (crossesGrid)
													{
														free--;
													}
													if (free >= tpframe.NumReplicas && placedShort == 0)
													{
														iseq.StartSpot = new Spot(row, col);
														iseq.EndSpot = new Spot(row, col);
														int fill = crossesGrid ? tpframe.NumReplicas + 1 : tpframe.NumReplicas;
														for (int m = 0; m < fill; m++)
														{
															used[row + m, col] = '1';
														}
														// The short sequence's Height here is one row larger
														// than in the non-grid short case, plus one more
														// when the band crosses a separator.
														tpframe.Height = row + 1 + tpframe.NumReplicas;
														if (crossesGrid)
														{
															tpframe.Height++;
														}
														placedShort++;
													}
												}
											}
										}
										// Together with the loop's row += NumReplicas, this extra
										// step makes the next band begin below the row used to
										// span the separator.
										if (crossesGrid && tpframe.isApplyGrid)
										{
											row++;
										}
									}
								}

								// Each stochastic sequence takes exactly one slot, the first free
								// one in scan order, with the same start and end spot. Slots
								// already taken by import sequences are skipped.
								for (int s = 0; s < tpframe.ListStochastics.Count; s++)
								{
									StochasticSequence sseq = (StochasticSequence)tpframe.ListStochastics[s];
									int placed = 0;
									for (int row = 0; row + tpframe.NumReplicas - 1 < Parameters.NUM_ROWS - 1; row += tpframe.NumReplicas)
									{
										// Unlike the import loop, the separator shift and the
										// crossing test here have no row != 0 exception.
										if ((row + 1) % (tpframe.GridHeight + 1) == 0 && tpframe.isApplyGrid)
										{
											row++;
										}
										bool crossesGrid = false;
										for (int r = 0; r < tpframe.NumReplicas; r++)
										{
											if ((row + r + 1) % (tpframe.GridHeight + 1) == 0)
											{
												crossesGrid = true;
											}
										}
										for (int col = 0; col < tpframe.Width; col++)
										{
											if (tpframe.isApplyGrid)
											{
												if ((col + 1) % (tpframe.GridWidth + 1) == 0)
												{
													for (int m = 0; m < tpframe.NumReplicas; m++)
													{
														used[row + m, col] = '1';
													}
													if (crossesGrid)
													{
														used[row + tpframe.NumReplicas, col] = '1';
													}
												}
												int free = 0;
												if (!crossesGrid)
												{
													for (; free < tpframe.NumReplicas; free++)
													{
														if (used[row + free, col] != ' ')
														{
															break;
														}
													}
												}
												else
												{
													for (; free < tpframe.NumReplicas + 1; free++)
													{
														// The tolerance test here uses (row + free + 1),
														// which lines up with the separator definition used
														// above.
														if (used[row + free, col] != ' ' && (row + free + 1) % (tpframe.GridHeight + 1) != 0)
														{
															break;
														}
													}
												}
												if (crossesGrid)
												{
													free--;
												}
												if (free >= tpframe.NumReplicas && placed == 0)
												{
													sseq.StartSpot = new Spot(row, col);
													sseq.EndSpot = new Spot(row, col);
													int fill = crossesGrid ? tpframe.NumReplicas + 1 : tpframe.NumReplicas;
													for (int m = 0; m < fill; m++)
													{
														used[row + m, col] = '1';
													}
													tpframe.Height = row + tpframe.NumReplicas;
													if (crossesGrid)
													{
														tpframe.Height++;
													}
													placed++;
												}
											}
											else
											{
												int free = 0;
												if (free >= tpframe.NumReplicas && used[row + free, col] != ' ')
												{
													break;
												}
												// Without a grid, a slot counts as free when the
												// cells at row and row + 1 of the column are blank,
												// and NumReplicas rows are then marked taken.
												if (used[row, col] == ' ' && used[row + 1, col] == ' ' && placed == 0)
												{
													sseq.StartSpot = new Spot(row, col);
													sseq.EndSpot = new Spot(row, col);
													for (int m = 0; m < tpframe.NumReplicas; m++)
													{
														used[row + m, col] = '1';
													}
													tpframe.Height = row + tpframe.NumReplicas;
													placed++;
												}
											}
										}
										if (crossesGrid && tpframe.isApplyGrid)
										{
											row++;
										}
									}
								}

								// The frame's control sequence was added regardless, but the inset
								// PFrame is registered only when it holds at least one persistent
								// sequence. Its naming and update order match the other frames.
								if (tpframe.ListImportSequences.Count > 0 || tpframe.ListStochastics.Count > 0)
								{
									tpframe.Number = ListObjects.ListFrames.Count + 1;
									ListFrameName.Add(tpframe.Name);
									int sameName = 0;
									for (int n = 0; n < ListFrameName.Count; n++)
									{
										if (tpframe.Name == ListFrameName[n].ToString())
										{
											sameName++;
										}
									}
									if (sameName != 1)
									{
										tpframe.Name += sameName.ToString();
									}
									tpframe.cBuffer = cellbuffer;
									tpframe.SetCellBuffer();
									AddObjectToList(tpframe);
									tpframe.UpdateData();
									tpframe.UpdateDataToSheets();
								}
							}
						}
					}
					else
					{
						// For a slide whose width is "-1", no Slide object is created, but its
						// frames are read with the same attribute rules, defaults and naming as
						// above.
						for (int j = 0; j < child.ChildNodes.Count; j++)
						{
							XmlNode child2 = child.ChildNodes[j];
							if (child2.Name == "frame")
							{
								ControlSequence cseq = new ControlSequence();
								// As in the other branch, the control sequence name and ID both
								// come from the sequence count before adding.
								cseq.Name = "Control Seq " + (ListObjects.ListSequences.Count + 1);
								cseq.Type = 2;
								cseq.StartRow = Convert.ToInt32(child2.Attributes["start_row"].Value);
								cseq.StartColumn = Convert.ToInt32(child2.Attributes["start_col"].Value);
								cseq.Width = Convert.ToInt32(child2.Attributes["width"].Value);
								cseq.Height = Convert.ToInt32(child2.Attributes["height"].Value);

								cseq.Sequence1 = child2.Attributes["control_seq_1"].Value;
								cseq.Sequence2 = child2.Attributes["control_seq_2"].Value;
								cseq.Sequence3 = child2.Attributes["control_seq_3"].Value;
								cseq.Sequence4 = child2.Attributes["control_seq_4"].Value;
								cseq.Sequence5 = child2.Attributes["control_seq_5"].Value;
								cseq.Sequence6 = child2.Attributes["control_seq_6"].Value;
								cseq.BorderPattern = child2.Attributes["border_pattern"].Value;
								cseq.ID = ListObjects.ListSequences.Count + 1;

								cseq.cBuffer = cellbuffer;
								AddObjectToList(cseq);
								cseq.UpdateData();

								//pframe
								int peptide_length = 15;
								if (child2.Attributes["peptide_length"] != null)
								{
									peptide_length = Convert.ToInt32(child2.Attributes["peptide_length"].Value);
									if (maxPeptideLength < peptide_length)
									{
										maxPeptideLength = peptide_length;
									}
								}
								// The inset PFrame is built in the same way, one cell in on each
								// side of the frame.
								PFrame tpframe = new PFrame();
								tpframe.PeptideLength = peptide_length;
								tpframe.Name = child2.Attributes["name"].Value;
								tpframe.StartRow = Convert.ToInt32(child2.Attributes["start_row"].Value) + 1;
								tpframe.StartColumn = Convert.ToInt32(child2.Attributes["start_col"].Value) + 1;
								tpframe.Width = Convert.ToInt32(child2.Attributes["width"].Value) - 2;
								tpframe.Height = Convert.ToInt32(child2.Attributes["height"].Value) - 2;
								if (child2.Attributes["grid_width"] != null)
								{
									tpframe.GridWidth = Convert.ToInt32(child2.Attributes["grid_width"].Value);
									tpframe.GridHeight = Convert.ToInt32(child2.Attributes["grid_height"].Value);
									tpframe.GridControlSequence1 = child2.Attributes["grid_control_seq_1"].Value;
									tpframe.GridControlSequence2 = child2.Attributes["grid_control_seq_2"].Value;
									tpframe.GridBorderPattern = child2.Attributes["grid_border_pattern"].Value;
									tpframe.isApplyGrid = true;
								}
								if (child2.Attributes["replicas"] != null)
								{
									tpframe.NumReplicas = Convert.ToInt32(child2.Attributes["replicas"].Value);
								}

								int frameRow = Convert.ToInt32(child2.Attributes["start_row"].Value.ToString());
								int frameCol = Convert.ToInt32(child2.Attributes["start_col"].Value.ToString());
								Convert.ToInt32(child2.Attributes["width"].Value.ToString());
								Convert.ToInt32(child2.Attributes["height"].Value.ToString());
								int replicas = 2;
								if (child2.Attributes["replicas"] != null)
								{
									replicas = Convert.ToInt32(child2.Attributes["replicas"].Value);
								}

								//the sequences inside the frame
								for (int k = 0; k < child2.ChildNodes.Count; k++)
								{
									XmlNode seqNode = child2.ChildNodes[k];
									if (seqNode.Name == "sequence")
									{
										if (seqNode.Attributes["type"].Value == "1")
										{
											PFrame seqFrame = new PFrame();
											seqFrame.PeptideLength = peptide_length;
											seqFrame.NumReplicas = replicas;
											Sequence seq = new Sequence();
											seq.ReadXML(seqNode);
											seqFrame.Name = seq.Name;
											seqFrame.StartColumn = seq.StartColumn + frameCol;
											seqFrame.StartRow = seq.StartRow + frameRow;
											seqFrame.Width = seq.NumColumns;
											seqFrame.Height = seq.NumRows;
											seq.StartColumn = seqFrame.StartColumn;
											seq.StartRow = seqFrame.StartRow;
											seqFrame.ListSequences.Add(seq);
											seqFrame.Number = ListObjects.ListFrames.Count + 1;
											ListFrameName.Add(seqFrame.Name);
											int sameName = 0;
											for (int n = 0; n < ListFrameName.Count; n++)
											{
												if (seqFrame.Name == ListFrameName[n].ToString())
												{
													sameName++;
												}
											}
											if (sameName != 1)
											{
												seqFrame.Name += sameName.ToString();
											}
											seqFrame.cBuffer = cellbuffer;
											seqFrame.SetCellBuffer();
											AddObjectToList(seqFrame);
											seqFrame.UpdateData();
											seqFrame.UpdateDataToSheets();
										}
										else
										{
											PFrame permFrame = new PFrame();
											permFrame.PeptideLength = peptide_length;
											permFrame.NumReplicas = replicas;
											Permuation perm = new Permuation();
											perm.ReadXML(seqNode, peptide_length);
											// The replica count is again the permutation height
											// divided by the peptide length, floored at 1. The
											// block sizing that follows matches the real-slide
											// branch.
											permFrame.NumReplicas = perm.Height / permFrame.PeptideLength;
											if (permFrame.NumReplicas < 1)
											{
												permFrame.NumReplicas = 1;
											}
											int permWidth = perm.Width;
											int permHeight = perm.Height;
											int availableWidth = perm.Width;
											if (perm.isPartialPermutation)
											{
												int numPermutable = 0;
												int maxAcids = 0;
												for (int a = 0; a < perm.Permutable.Count; a++)
												{
													if ((bool)perm.Permutable[a])
													{
														numPermutable++;
														if (maxAcids < perm.listPermutatedAminoAcids[a].ToString().Length)
														{
															maxAcids = perm.listPermutatedAminoAcids[a].ToString().Length;
														}
													}
												}
												permWidth = maxAcids;
												permHeight = numPermutable * permFrame.NumReplicas;
												int blockWidth = maxAcids;
												int blockHeight = numPermutable * permFrame.NumReplicas;
												if (permHeight == 0 && permWidth == 0)
												{
													permHeight = 1;
													permWidth = 1;
												}
												else
												{
													string permSeq = perm.Sequence;
													if (permSeq.Length > permFrame.PeptideLength)
													{
														int blocksPerRow = availableWidth / blockWidth;
														int numBlocks = permSeq.Length - permFrame.PeptideLength + 1;
														if (blocksPerRow >= numBlocks)
														{
															permWidth = numBlocks * blockWidth;
															permHeight = blockHeight;
														}
														else
														{
															permWidth = blocksPerRow * blockWidth;
															permHeight = ((numBlocks + blocksPerRow - 1) / blocksPerRow) * blockHeight;
														}
													}
												}
											}
											else
											{
												permHeight = permFrame.PeptideLength * permFrame.NumReplicas;
												string permSeq = perm.Sequence;
												if (permSeq.Length > permFrame.PeptideLength)
												{
													int blocksPerRow = availableWidth / util.getNumberOfAminoAcids();
													int numBlocks = permSeq.Length - permFrame.PeptideLength + 1;
													if (blocksPerRow >= numBlocks)
													{
														permWidth = numBlocks * util.getNumberOfAminoAcids();
														permHeight = permFrame.PeptideLength * permFrame.NumReplicas;
													}
													else
													{
														permWidth = blocksPerRow * util.getNumberOfAminoAcids();
														permHeight = ((numBlocks + blocksPerRow - 1) / blocksPerRow) * permFrame.PeptideLength * permFrame.NumReplicas;
													}
												}
											}
											perm.Width = permWidth;
											perm.Height = permHeight;
											permFrame.Name = perm.Name;
											permFrame.StartColumn = perm.StartColumn + frameCol;
											permFrame.StartRow = perm.StartRow + frameRow;
											permFrame.Width = perm.Width;
											permFrame.Height = perm.Height;
											perm.StartColumn = permFrame.StartColumn;
											perm.StartRow = permFrame.StartRow;
											permFrame.ListPermutations.Add(perm);
											permFrame.Number = ListObjects.ListFrames.Count + 1;
											ListFrameName.Add(permFrame.Name);
											int sameName = 0;
											for (int n = 0; n < ListFrameName.Count; n++)
											{
												if (permFrame.Name == ListFrameName[n].ToString())
												{
													sameName++;
												}
											}
											if (sameName != 1)
											{
												permFrame.Name += sameName.ToString();
											}
											permFrame.cBuffer = cellbuffer;
											permFrame.SetCellBuffer();
											AddObjectToList(permFrame);
											permFrame.UpdateData();
											permFrame.UpdateDataToSheets();
										}
									}
									if (seqNode.Name == "persistent_sequence")
									{
										if (seqNode.Attributes["type"].Value == "4")
										{
											ImportSequence iseq = new ImportSequence();
											iseq.ReadXML(seqNode);
											iseq.StartColumn = tpframe.StartColumn;
											iseq.StartRow = tpframe.StartRow;
											iseq.Width = tpframe.Width;
											tpframe.ListImportSequences.Add(iseq);
										}
										else
										{
											StochasticSequence sseq = new StochasticSequence();
											sseq.ReadXML(seqNode);
											sseq.StartColumn = tpframe.StartColumn;
											sseq.StartRow = tpframe.StartRow;
											sseq.Width = tpframe.Width;
											tpframe.ListStochastics.Add(sseq);
										}
									}
								}

								// This call replaces the occupancy-grid placement done inline for
								// real slides. tpframe is passed by ref, so the registration check
								// below uses whatever tpframe refers to after the call.
								RearrangePositionInFrame(ref tpframe);

								if (tpframe.ListImportSequences.Count > 0 || tpframe.ListStochastics.Count > 0)
								{
									tpframe.Number = ListObjects.ListFrames.Count + 1;
									ListFrameName.Add(tpframe.Name);
									int sameName = 0;
									for (int n = 0; n < ListFrameName.Count; n++)
									{
										if (tpframe.Name == ListFrameName[n].ToString())
										{
											sameName++;
										}
									}
									if (sameName != 1)
									{
										tpframe.Name += sameName.ToString();
									}
									tpframe.cBuffer = cellbuffer;
									tpframe.SetCellBuffer();
									AddObjectToList(tpframe);
									tpframe.UpdateData();
									tpframe.UpdateDataToSheets();
								}
							}
						}
					}
				}


			}
		}


		#endregion
	}

}
