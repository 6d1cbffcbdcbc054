/*
 * Collects one permutation (substitution) definition for a frame, sizes the frame from it, finds
 * free space for it on the slide grid and, on OK, stores it in the public frame field and closes.
 * Load adds six input controls to panel1 but shows only the permutation input. That input's leave,
 * partial and change events size the frame, ask utilities for start cells through
 * FindReadyCell_FromLtoR and FindReadyCell_FromTtoB, and offer them in ucPosFrame, enabling OK
 * only when one exists. GridTable, its dimensions, ListSlides, ListFrames, ConfigurationFile and
 * NumberFrame must be set before Load runs. The back handler walks saved sequences and
 * permutations using the count fields, seqList, perList and frameGrid.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValnoNo
{
	/// <summary>
	/// Dialog whose result is the frame field, filled by the OK handler; ListFrames is only read.
	/// </summary>
	public class frmPermutationWizard : System.Windows.Forms.Form
	{
		/// <summary>
		/// Column and row counts of GridTable. CopyGrid and the cell searches index GridTable as
		/// [row, column], so ArrayHeight is its first dimension.
		/// </summary>
		public int ArrayWidth;
		public int ArrayHeight;
		/// <summary>
		/// Occupancy grid in which candidate positions are searched. It must be at least
		/// ArrayHeight by ArrayWidth before the form loads, because Load copies it.
		/// </summary>
		public char [,] GridTable;
		
		/// <summary>
		/// Copy of GridTable made by CopyGrid during Load.
		/// </summary>
		private char[,] workGrid;
		/// <summary>
		/// Interior layout of one frame, rebuilt by updateSequencePermutation. Border cells and
		/// every placed sequence or permutation area, with a one-cell margin, hold '1'; free cells
		/// hold a space.
		/// </summary>
		private char[,] frameGrid;
		/// <summary>
		/// Frames already defined; ucNumber_EventHandle rejects a frame name that matches any of
		/// them.
		/// </summary>
		public System.Collections.ArrayList ListFrames;
		/// <summary>
		/// Passed unchanged to each utilities position search.
		/// </summary>
		public System.Collections.ArrayList ListSlides;
		public string ConfigurationFile;

		private ucPermutationInputNumber ucNumber;
		private ucSequenceInput ucSequence;
		private ucPermutationInput ucPermu;
		private ucPositionControlWindow ucCW;
		private ucPositionFrame ucPosFrame;
		private ucFrameHeight ucHeight;

		
		/// <summary>
		/// Result of the dialog, created in Load. The leave handlers set its peptide length,
		/// replicas and size, and butNext_Click adds the permutation and position.
		/// </summary>
		public PFrame frame;

		/// <summary>
		/// Zero-based index of the frame being made. It is shown and stored one higher, so 0 gives
		/// "Frame 1" and frame.Number 1.
		/// </summary>
		public int NumberFrame;

		private utilities util;
		private Cell framePos;
		/// <summary>
		/// Latest candidate start cells from FindReadyCell_FromLtoR and FindReadyCell_FromTtoB, or
		/// null when a search finds no space; later handlers read the chosen one back from these
		/// fields.
		/// </summary>
		private Cell cell1;
		private Cell cell2;
		/// <summary>
		/// Step counters for the back handler. countNext is lowered on each Back and compared with
		/// numSequences + numPermutation. countSeqs and countPers pick the seqList and perList
		/// slot, count minus one, to save into.
		/// </summary>
		private int countNext;
		private int countSeqs;
		private int countPers;
		private int numSequences;
		private int numPermutation;
		/// <summary>
		/// Entries edited on pages the user has stepped back from. A slot that exists is
		/// overwritten field by field; otherwise the entry is appended.
		/// </summary>
		private System.Collections.ArrayList seqList;
		private System.Collections.ArrayList perList;
		/// <summary>
		/// Snapshot of the permutation input that ucPermu_PartialCheckedEvent restores into the
		/// control; the leave handlers refresh it.
		/// </summary>
		private Permuation savedPermu;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.Button butNext;

		public frmPermutationWizard()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		/// <summary>
		/// Creates the helpers and copies GridTable before any control exists, because the
		/// controls' events use util and the lists. ConfigurationFile and NumberFrame are also read
		/// here, so all caller fields must be set before the form is shown.
		/// </summary>
		private void frmWizard_Load(object sender, System.EventArgs e)
		{
			util = new utilities();
			seqList = new ArrayList();
			perList = new ArrayList();
			CopyGrid();

			this.Text = "Substitution spot family - Creating";
			
			this.butNext.Text = "OK";
			this.butCancel.Text = Parameters.INPUT_FORM_BUTTON_CANCEL;
			// OK stays off until a handler finds a free position for the frame.
			this.butNext.Enabled = false;
			countNext = 0;
			countSeqs =  0;
			countPers = 0;
			
			frame = new PFrame();
			framePos = new Cell();
			
			ucNumber = new ucPermutationInputNumber();
			this.ucNumber.ConfigurationFile = this.ConfigurationFile;
			ucNumber.Location = new System.Drawing.Point(2, 70);
			ucNumber.Size = new System.Drawing.Size(542, 258);
			ucNumber.MyEvent += new PermutationFrameInputEventHandler(ucNumber_EventHandle);

			// Default name from NumberFrame; for example, NumberFrame 2 gives "Frame 3".
			ucNumber.FrameName = "Frame " + (this.NumberFrame + 1).ToString();
			ucNumber.Visible = false;

			panel1.Controls.Add(ucNumber);

			ucSequence = new ucSequenceInput();
			ucSequence.Location = new System.Drawing.Point(2, 1);
			ucSequence.Size = new System.Drawing.Size(542, 258);
			ucSequence.MyEvent+=new SequenceInputEventHandler(ucSequence_EventHandle);
			ucSequence.Visible = false;

			panel1.Controls.Add(ucSequence);

			// The permutation input is the only page shown at start, and its four events drive all
			// sizing and position searches.
			ucPermu = new ucPermutationInput();
			ucPermu.Location = new System.Drawing.Point(2, 1);
			ucPermu.Size = new System.Drawing.Size(448, 374);
			ucPermu.MyEvent+=new PermutationInputEventHandler(ucPermu_EventHandle);
			ucPermu.MyLeaveEvent+=new PermutationLeaveEventHandler(ucPermu_MyLeaveEvent);
			ucPermu.PartialLeaveEvent+=new PartialPermutationLeaveEventHandler(ucPermu_PartialLeaveEvent);
			ucPermu.PartialCheckedEvent+=new PartialCheckedChangeEventHandler(ucPermu_PartialCheckedEvent);
			ucPermu.Visible = true;

			panel1.Controls.Add(ucPermu);

			ucCW = new ucPositionControlWindow();
			ucCW.Location = new System.Drawing.Point(2, 362);
			ucCW.Size = new System.Drawing.Size(542, 118);
			ucCW.Visible = false;

			panel1.Controls.Add(ucCW);

			// Its event rechecks a chosen start cell against GridTable.
			ucPosFrame = new ucPositionFrame();
			ucPosFrame.Location = new System.Drawing.Point(5, 370);
			ucPosFrame.Size = new System.Drawing.Size(437, 118);
			ucPosFrame.MyEvent+=new CheckSuitablePositionEventHandler(ucPosFrame_EventHandle);
			ucPosFrame.Visible = false;

			panel1.Controls.Add(ucPosFrame);

			// Supplies an explicit frame width and height for ucHeight_EventHandle.
			ucHeight = new ucFrameHeight();
			ucHeight.Location = new System.Drawing.Point(2, 61);
			ucHeight.Size = new System.Drawing.Size(542, 258);
			ucHeight.MyEvent+=new FrameHeightEventHandler(ucHeight_EventHandle);
			ucHeight.Visible = false;

			panel1.Controls.Add(ucHeight);

			

		}

		/// <summary>
		/// Runs when the partial-permutation option changes. If the peptide length differs from the
		/// raw length of the constant text, spaces included, the warning is shown and OK is turned
		/// off. Otherwise the warning is hidden, and savedPermu is either created from the input
		/// or, if it already exists, written back into the control so that earlier partial choices
		/// return.
		/// </summary>
		private void ucPermu_PartialCheckedEvent(object sender, EventArgs e)
		{
			if(this.ucPermu.peptideLength != this.ucPermu.PermutationConstant.Length)
			{
				this.ucPosFrame.ResetControl();

				this.ucPosFrame.Visible = true;
				this.ucPosFrame.EnableRadioButton(true);
				this.ucPosFrame.VisibleCell1 = false;
				this.ucPosFrame.VisibleCell2 = false;

				this.ucPosFrame.LabelText = "Number of amino acids must be equal to the given peptide length!";
				this.butNext.Enabled = false;
			}
			else
			{
				if(ucPosFrame.Visible)
				{
					ucPosFrame.Visible = false;
				}

				// On the first toggle, builds the snapshot with an amino-acid list sized to the
				// peptide length, then shows that list in the control.
				if(savedPermu == null)
				{
					savedPermu = new Permuation();
					savedPermu.createListAminoAcids(ucPermu.peptideLength);
					savedPermu.Name = ucPermu.PermutationName;
					savedPermu.Sequence = ucPermu.PermutationConstant.Replace(" ", "");
					savedPermu.isPartialPermutation = ucPermu.isPartialPermutation;
					savedPermu.Permutable = ucPermu.Permutable;

					ucPermu.listPermutatedAminoAcids = savedPermu.listPermutatedAminoAcids;
				}
				else
				{
					ucPermu.listPermutatedAminoAcids = savedPermu.listPermutatedAminoAcids;
					ucPermu.Permutable = savedPermu.Permutable;
					ucPermu.PermutationConstant = savedPermu.Sequence;
					ucPermu.isPartialPermutation = savedPermu.isPartialPermutation;
				}
			}
		}

		/// <summary>
		/// Reruns the leave handler only while ucPosFrame is shown, so edits refresh positions
		/// already offered without opening the panel early.
		/// </summary>
		private void ucPermu_EventHandle(object sender, System.EventArgs e)
		{
			if(ucPosFrame.Visible)
			{
				ucPermu_MyLeaveEvent(sender, e);
			}

		}

		/// <summary>
		/// Main sizing step when the permutation input loses focus. After the length check, it
		/// stores peptide length and replicas in frame and computes the area for a full or partial
		/// permutation. It then lays that area out in FlexibleWidth columns, searches GridTable for
		/// start cells and offers them in ucPosFrame.
		/// </summary>
		private void ucPermu_MyLeaveEvent(object sender, System.EventArgs e)
		{
			if(this.ucPermu.peptideLength != this.ucPermu.PermutationConstant.Length)
			{
				this.ucPosFrame.ResetControl();

				this.ucPosFrame.Visible = true;
				this.ucPosFrame.EnableRadioButton(true);
				this.ucPosFrame.VisibleCell1 = false;
				this.ucPosFrame.VisibleCell2 = false;

				this.ucPosFrame.LabelText = "Number of amino acids must be equal to the given peptide length!";
				this.ucPermu.visiblePartialPermutation(false);
				this.butNext.Enabled = false;
			}			
			else
			{
				// Stored before either branch, so frame carries these values even when a later
				// check returns early.
				this.frame.PeptideLength = ucPermu.peptideLength;
				this.frame.NumReplicas = ucPermu.NumReplicas;

				if(!ucPermu.isPartialPermutation)
				{
					// For a full permutation, each supported amino acid gets one column and each
					// peptide position and replica gets one row. For example, 20 amino acids,
					// peptide length 8 and 2 replicas give 20 by 16.
					int width = util.getNumberOfAminoAcids();
					int height = frame.PeptideLength * frame.NumReplicas;

					// Rejects a maximum width that cannot hold one column per amino acid; butNext
					// is not changed on this return.
					if(ucPermu.PermuWidth < width)
					{
						this.ucPosFrame.ResetControl();

						this.ucPosFrame.Visible = true;
						this.ucPosFrame.EnableRadioButton(true);
						this.ucPosFrame.VisibleCell1 = false;
						this.ucPosFrame.VisibleCell2 = false;

						this.ucPosFrame.LabelText = "The maximal width must be larger than number of supported amino acids (" + util.getNumberOfAminoAcids().ToString() + ")";

						return;
					}

					string permuSequence = ucPermu.PermutationConstant.Replace(" ", "");	

					// A constant longer than the peptide yields several peptide windows. y is
					// their count, the length minus the peptide length plus one, and x is how many
					// fit side by side in PermuWidth. For example, 12 letters with peptide length
					// 8 give y = 5, and PermuWidth 50 with 20 amino acids gives x = 2, so the else
					// branch sets width 40.
					if(permuSequence.Length > ucPermu.peptideLength)
					{
						int x = (int)ucPermu.PermuWidth / util.getNumberOfAminoAcids();
						int y = permuSequence.Length - ucPermu.peptideLength + 1;

						if(x >= y)
						{
							width = y * util.getNumberOfAminoAcids();
							height = frame.PeptideLength * frame.NumReplicas;
						}
						else
						{
							width = x * util.getNumberOfAminoAcids();
							// y windows do not fit in one row of x, so they wrap onto several rows
							// of peptide blocks. The row count is y/x rounded up to the next whole
							// number. For example, y=5 and x=2 give 3 rows, times PeptideLength 8
							// and 2 replicas, which is 48.
							height = ((y + x - 1) / x) * frame.PeptideLength * frame.NumReplicas;
						}				
					}

					// Lays the width-by-height area out in FlexibleWidth columns and rounds the
					// row count up. For example, 20 by 16 is 320 cells; FlexibleWidth 30 gives 10
					// rows, plus 1 for the remaining 20 cells, so 11.
					frame.Width = ucPermu.FlexibleWidth;
					frame.Height = width * height / frame.Width;

					if(width * height % frame.Width != 0)
					{
						frame.Height += 1;
					}

					// Both searches cover the whole grid starting at row 0, column 0, and each
					// returns a start cell or null, giving the user up to two choices.
					cell1 = util.FindReadyCell_FromLtoR(frame.Height, frame.Width, GridTable, 0, 0, ArrayHeight, ArrayWidth, this.ListSlides);
					cell2 = util.FindReadyCell_FromTtoB(frame.Height, frame.Width, GridTable, 0, 0, ArrayHeight, ArrayWidth, this.ListSlides);
					this.ucPosFrame.ResetControl();
				
					this.ucPosFrame.Visible = true;
					this.ucPosFrame.EnableRadioButton(true);
			
					// Each found cell enables OK and fills its option, and a missing one is
					// hidden. When both are missing, OK is turned off again and a message is
					// shown.
					if(cell1 != null)
					{
						this.butNext.Enabled = true;
						this.ucPosFrame.SetCellValue(cell1, 1);
					}
					else
					{
						this.ucPosFrame.VisibleCell1 = false;
					}

					if(cell2 != null)
					{
						this.butNext.Enabled = true;
						this.ucPosFrame.SetCellValue(cell2, 2);
					}
					else
					{
						this.ucPosFrame.VisibleCell2 = false;

					}
				
					if(cell1 == null && cell2 == null)
					{
						this.butNext.Enabled = false;
						this.ucPosFrame.LabelText = "There is no available space for this sequence!";
					}
				}
				else
				{
					// A partial permutation is sized only while the partial panel is shown.
					if(this.ucPermu.PartialPermutationVisible)
					{				
						int totalNumAA = 0;
						int numPermutable = 0;
						int maxPermuNumAA = 0;
						// For each permutable position, counts it, adds the length of its
						// amino-acid string to totalNumAA and keeps the longest length. For
						// example, strings "AG" and "KRH" at two permutable positions give 2, 5
						// and 3.
						for(int i = 0; i < ucPermu.Permutable.Count; i++)
						{
							if((bool)(ucPermu.Permutable[i]))
							{								
								numPermutable += 1;
								totalNumAA += ucPermu.listPermutatedAminoAcids[i].ToString().Length;
								if(maxPermuNumAA < ucPermu.listPermutatedAminoAcids[i].ToString().Length)
								{
									maxPermuNumAA = ucPermu.listPermutatedAminoAcids[i].ToString().Length;
								}
							}
						}					 
					
						// Uses one column per amino acid of the longest list and one row per
						// permutable position and replica. width1 and height1 keep these base
						// sizes for the window layout below.
						int width = maxPermuNumAA;
						int height = numPermutable * this.frame.NumReplicas;

						int width1 = maxPermuNumAA;
						int height1 = numPermutable * this.frame.NumReplicas;

						// With no permutable positions both values are zero, so 1 by 1 is used
						// instead, which lets the zero-width check below pass.
						if(height == 0 && width == 0)
						{
							height = 1;
							width = 1;
						}
						else
						{
							string permuSequence = ucPermu.PermutationConstant.Replace(" ", "");	

							// Same window layout as the full case, but the longest list is the
							// column unit; for example, PermuWidth 10 and width1 3 give x = 3.
							if(permuSequence.Length > frame.PeptideLength)
							{
								int x = (int)ucPermu.PermuWidth / width1;
								int y = permuSequence.Length - frame.PeptideLength + 1;

								if(x >= y)
								{
									width = y * width1;
									height = height1;
								}
								else
								{
									width = x * width1;
									height = ((y + x - 1) / x) * height1;
								}				
							}
						}
						
						// Shows a message and returns when the laid-out width exceeds PermuWidth
						// or is zero; OK is not changed here.
						if(width > this.ucPermu.PermuWidth || width == 0)
						{
							this.ucPosFrame.ResetControl();

							this.ucPosFrame.Visible = true;
							this.ucPosFrame.EnableRadioButton(true);
							this.ucPosFrame.Visible = true;
							this.ucPosFrame.VisibleCell1 = false;
							this.ucPosFrame.VisibleCell2 = false;

							this.ucPosFrame.LabelText = "Substitution width cannot larger than maximum width!";
							return;
						}

						// The frame size comes from totalNumAA: rows of FlexibleWidth, rounded up,
						// times replicas. With 5 amino acids, FlexibleWidth 4 and 2 replicas, 5 /
						// 4 = 1 row gives 2, and the remainder adds 2 more, so 4.
						frame.Width = ucPermu.FlexibleWidth;
						frame.Height = totalNumAA / frame.Width * frame.NumReplicas;

						if(totalNumAA % frame.Width != 0)
						{
							frame.Height += frame.NumReplicas;
						}
						
						cell1 = util.FindReadyCell_FromLtoR(frame.Height, frame.Width, GridTable, 0, 0, ArrayHeight, ArrayWidth, this.ListSlides);
						cell2 = util.FindReadyCell_FromTtoB(frame.Height, frame.Width, GridTable, 0, 0, ArrayHeight, ArrayWidth, this.ListSlides);
			
						this.ucPosFrame.ResetControl();
				
						this.ucPosFrame.Visible = true;
						this.ucPosFrame.EnableRadioButton(true);
			
						if(cell1 != null)
						{
							this.butNext.Enabled = true;
							this.ucPosFrame.SetCellValue(cell1, 1);
						}
						else
						{
							this.ucPosFrame.VisibleCell1 = false;
						}

						if(cell2 != null)
						{
							this.butNext.Enabled = true;
							this.ucPosFrame.SetCellValue(cell2, 2);
						}
						else
						{
							this.ucPosFrame.VisibleCell2 = false;

						}
				
						if(cell1 == null && cell2 == null)
						{
							this.butNext.Enabled = false;
							this.ucPosFrame.LabelText = "There is no available space for this sequence!";
						}

						// Keeps savedPermu in step with the input so a later partial toggle
						// restores these settings. When no snapshot exists yet, a new one is built
						// and its newly created list is handed to the control.
						if(this.savedPermu != null)
						{
							savedPermu.createListAminoAcids(ucPermu.peptideLength);
							savedPermu.Name = ucPermu.PermutationName;
							savedPermu.Sequence = ucPermu.PermutationConstant.Replace(" ", "");
							savedPermu.isPartialPermutation = ucPermu.isPartialPermutation;
							savedPermu.Permutable = ucPermu.Permutable;
							savedPermu.listPermutatedAminoAcids = ucPermu.listPermutatedAminoAcids;						
						}
						else
						{
							this.savedPermu = new Permuation();
							savedPermu.createListAminoAcids(ucPermu.peptideLength);
							savedPermu.Name = ucPermu.PermutationName;
							savedPermu.Sequence = ucPermu.PermutationConstant.Replace(" ", "");
							savedPermu.isPartialPermutation = ucPermu.isPartialPermutation;
							savedPermu.Permutable = ucPermu.Permutable;
							ucPermu.listPermutatedAminoAcids = savedPermu.listPermutatedAminoAcids;						
						}
					}
				}
			}
			


		}

		/// <summary>
		/// Partial-panel version of the leave handler's partial branch, with the same counting,
		/// width check, frame sizing, search and snapshot. It does not require
		/// PartialPermutationVisible, and its length-mismatch branch leaves OK and the partial
		/// panel as they are.
		/// </summary>
		private void ucPermu_PartialLeaveEvent(object sender, System.EventArgs e)
		{
			if(this.ucPermu.peptideLength != this.ucPermu.PermutationConstant.Length)
			{
				this.ucPosFrame.ResetControl();

				this.ucPosFrame.Visible = true;
				this.ucPosFrame.EnableRadioButton(true);
				this.ucPosFrame.VisibleCell1 = false;
				this.ucPosFrame.VisibleCell2 = false;

				this.ucPosFrame.LabelText = "Number of amino acids must be equal to the given peptide length!";
			}
			else
			{
				this.frame.PeptideLength = ucPermu.peptideLength;
				this.frame.NumReplicas = ucPermu.NumReplicas;
								
				// Nothing is computed when the input is a full permutation.
				if(ucPermu.isPartialPermutation)
				{
					int totalNumAA = 0;
					int numPermutable = 0;
					int maxPermuNumAA = 0;
					for(int i = 0; i < ucPermu.Permutable.Count; i++)
					{
						if((bool)(ucPermu.Permutable[i]))
						{								
							numPermutable += 1;
							totalNumAA += ucPermu.listPermutatedAminoAcids[i].ToString().Length;
							if(maxPermuNumAA < ucPermu.listPermutatedAminoAcids[i].ToString().Length)
							{
								maxPermuNumAA = ucPermu.listPermutatedAminoAcids[i].ToString().Length;
							}
						}
					}					 
					
					int width = maxPermuNumAA;
					int height = numPermutable * this.frame.NumReplicas;

					int width1 = maxPermuNumAA;
					int height1 = numPermutable * this.frame.NumReplicas;

					// Zero permutable positions fall back to 1 by 1, so the zero-width check below
					// passes.
					if(height == 0 && width == 0)
					{
						height = 1;
						width = 1;
					}
					else
					{
						string permuSequence = ucPermu.PermutationConstant.Replace(" ", "");	

						if(permuSequence.Length > frame.PeptideLength)
						{
							int x = (int)ucPermu.PermuWidth / width1;
							int y = permuSequence.Length - frame.PeptideLength + 1;

							if(x >= y)
							{
								width = y * width1;
								height = height1;
							}
							else
							{
								width = x * width1;
								height = ((y + x - 1) / x) * height1;
							}				
						}
					}
						
					// Rejects a layout wider than PermuWidth, or of zero width, before any search
					// runs.
					if(width > this.ucPermu.PermuWidth || width == 0)
					{
						this.ucPosFrame.ResetControl();

						this.ucPosFrame.Visible = true;
						this.ucPosFrame.EnableRadioButton(true);
						this.ucPosFrame.Visible = true;
						this.ucPosFrame.VisibleCell1 = false;
						this.ucPosFrame.VisibleCell2 = false;

						this.ucPosFrame.LabelText = "Substitution width cannot larger than maximum width!";
						return;
					}

					frame.Width = ucPermu.FlexibleWidth;
					// As in the leave handler, this sizes the frame from totalNumAA, rounded up to
					// whole rows of FlexibleWidth, repeated once per replica.
					frame.Height = totalNumAA / frame.Width * frame.NumReplicas;

					if(totalNumAA % frame.Width != 0)
					{
						frame.Height += frame.NumReplicas;
					}
						
					// Searches for candidate cells for the frame size just computed; a null result
					// hides that option.
					cell1 = util.FindReadyCell_FromLtoR(frame.Height, frame.Width, GridTable, 0, 0, ArrayHeight, ArrayWidth, this.ListSlides);
					cell2 = util.FindReadyCell_FromTtoB(frame.Height, frame.Width, GridTable, 0, 0, ArrayHeight, ArrayWidth, this.ListSlides);
			
					this.ucPosFrame.ResetControl();
				
					this.ucPosFrame.Visible = true;
					this.ucPosFrame.EnableRadioButton(true);
			
					if(cell1 != null)
					{
						this.butNext.Enabled = true;
						this.ucPosFrame.SetCellValue(cell1, 1);
					}
					else
					{
						this.ucPosFrame.VisibleCell1 = false;
					}

					if(cell2 != null)
					{
						this.butNext.Enabled = true;
						this.ucPosFrame.SetCellValue(cell2, 2);
					}
					else
					{
						this.ucPosFrame.VisibleCell2 = false;

					}
				
					if(cell1 == null && cell2 == null)
					{
						this.butNext.Enabled = false;
						this.ucPosFrame.LabelText = "There is no available space for this sequence!";
					}

					// Unlike the leave handler, this always rewrites the snapshot, creating it
					// first if needed.
					if(savedPermu == null)
					{
						savedPermu = new Permuation();
					}
					savedPermu.createListAminoAcids(ucPermu.peptideLength);
					savedPermu.Name = ucPermu.PermutationName;
					savedPermu.Sequence = ucPermu.PermutationConstant.Replace(" ", "");
					savedPermu.isPartialPermutation = ucPermu.isPartialPermutation;
					savedPermu.Permutable = ucPermu.Permutable;
					savedPermu.listPermutatedAminoAcids = ucPermu.listPermutatedAminoAcids;
				}
			}
		}

		/// <summary>
		/// Searches GridTable for an explicit frame size taken from ucHeight rather than one
		/// derived from the permutation. It offers the found cells the same way the leave handlers
		/// do, but does not make ucPosFrame visible itself.
		/// </summary>
		private void ucHeight_EventHandle(object sender, System.EventArgs e)
		{
			int fw = this.ucHeight.FrameWidth;
			int fh = this.ucHeight.FrameHeight;
			cell1 = util.FindReadyCell_FromLtoR(fh, fw, GridTable, 0, 0, ArrayHeight, ArrayWidth, this.ListSlides);
			cell2 = util.FindReadyCell_FromTtoB(fh, fw, GridTable, 0, 0, ArrayHeight, ArrayWidth, this.ListSlides);
			
			this.ucPosFrame.ResetControl();
			
			this.ucPosFrame.EnableRadioButton(true);
			
			if(cell1 != null)
			{
				this.butNext.Enabled = true;
				this.ucPosFrame.SetCellValue(cell1, 1);
			}
			else
			{
				this.ucPosFrame.VisibleCell1 = false;
			}

			if(cell2 != null)
			{
				this.butNext.Enabled = true;
				this.ucPosFrame.SetCellValue(cell2, 2);
			}
			else
			{
					this.ucPosFrame.VisibleCell2 = false;
			}
				
			if(cell1 == null && cell2 == null)
			{
				this.butNext.Enabled = false;
				this.ucPosFrame.LabelText = "There is no available space for this sequence!";
			}

		}

		/// <summary>
		/// Compares the name typed in ucNumber with ListFrames using string.CompareTo. The loop
		/// stops at the first match, so j below Count means a duplicate.
		/// </summary>
		private void ucNumber_EventHandle(object sender, System.EventArgs e)
		{
			int j = 0;
			for(j = 0; j < ListFrames.Count; j++)
			{
				if(((PFrame)ListFrames[j]).Name.CompareTo(ucNumber.FrameName) == 0)
				{
					break;
				}
			}

			// A duplicate shows a message and turns OK off. Otherwise OK is turned on only when
			// ucNumber.Width is nonzero, and is left unchanged when it is zero.
			if( j < ListFrames.Count)
			{
				MessageBox.Show("Please enter a unique frame name.", "Defining frame");
				this.butNext.Enabled = false;
				return;
			}
			else
			{
				if (this.ucNumber.Width != 0)
				{
					this.butNext.Enabled = true;
				}
			}

			
		}
							  
		/// <summary>
		/// Checks the start cell the user picked against GridTable, using the current frame width
		/// and height, and shows the result. The second option is read last, so it wins if both
		/// report checked; if neither does, a new Cell is checked. The check runs only while
		/// ucPosFrame is visible.
		/// </summary>
		private void ucPosFrame_EventHandle(object sender, System.EventArgs e)
		{
			
			int width = this.frame.Width;
			int height = this.frame.Height;

			Cell framePos = new Cell();

			if(ucPosFrame.CheckCell1)
			{
				framePos = ucPosFrame.GetCellValue(1);
			}
			
			if(ucPosFrame.CheckCell2)	
			{
				framePos = ucPosFrame.GetCellValue(2);
			}

			if(this.ucPosFrame.Visible)
			{
				bool result = util.isReadyCell(framePos.numRow, framePos.numCol, height, width, this.GridTable, this.ArrayHeight, this.ArrayWidth);
				
				if(!result)
				{
					this.butNext.Enabled = false;
					this.ucPosFrame.LabelText = "The position is not ready for frame! Please choose another position.";
				}
				else
				{
					this.butNext.Enabled = true;
					this.ucPosFrame.LabelText = "Start position";
				}
			}

		}

		/// <summary>
		/// Sizes an entered sequence inside the frame and offers start cells in ucCW. Zero columns
		/// are raised to 1 first. Rows are the length over columns, rounded to nearest, then
		/// doubled: 7 letters in 3 columns give 2.33 + 0.5, truncated to 2, so 4 rows.
		/// </summary>
		private void ucSequence_EventHandle(object sender, System.EventArgs e)
		{
			if(this.ucSequence.NumColumns == 0)
			{
				this.ucSequence.NumColumns = 1;
			}

			int numCols = this.ucSequence.NumColumns;
			string temp = this.ucSequence.Sequence.Replace(" ", "");
			this.ucSequence.NumRows = (int)((float)temp.Length/(float)numCols + 0.5) * 2;

			// These searches run inside frameGrid, Parameters.NUM_ROWS rows by frame.Width
			// columns, not in GridTable.
			cell1 =  util.FindReadyCell_FromLtoR(ucSequence.NumRows, numCols, this.frameGrid, Parameters.NUM_ROWS, this.frame.Width);
			cell2 =  util.FindReadyCell_FromTtoB(ucSequence.NumRows, numCols, this.frameGrid, Parameters.NUM_ROWS, this.frame.Width);
			
			this.ucCW.ResetControl();
			this.ucCW.EnableRadioButton(true);
			
			// Offered cells are shown one-based, so row 0, column 4 reads "Row 1, Column 5". When
			// neither cell exists, both options are disabled and OK is turned off.
			if(cell1 != null)
			{
				this.butNext.Enabled = true;
				this.ucCW.Cell1 = "Row " + (cell1.numRow + 1) + ", Column " + (cell1.numCol + 1);
			}
			else
			{
				this.ucCW.EnableCell1 = false;
				this.ucCW.VisibleCell1 = false;
			}

			if(cell2 != null)
			{
				this.butNext.Enabled = true;
				this.ucCW.Cell2 = "Row " + (cell2.numRow + 1) + ", Column " + (cell2.numCol + 1);
			}
			else
			{
				this.ucCW.EnableCell2 = false;
				this.ucCW.VisibleCell2 = false;
			}
				
			if(cell1 == null && cell2 == null)
			{
				this.ucCW.EnableCell1 = false;
				this.ucCW.EnableCell2 = false;
				this.butNext.Enabled = false;
				this.ucCW.LabelText = "There is no available space for this sequence! Please check the previous steps!";
			}

		}
		/// <summary>
		/// Requires GridTable to be at least ArrayHeight by ArrayWidth; otherwise indexing throws
		/// IndexOutOfRangeException.
		/// </summary>
		private void CopyGrid()
		{
			workGrid = new char[ArrayHeight,ArrayWidth];
			for(int i = 0; i < ArrayHeight; i++)
				for(int j = 0; j < ArrayWidth; j++)
				{
					workGrid[i,j] = GridTable[i,j];
				}
		}
		/// <summary>
		/// Creates a blank grid of the given size. updateSequencePermutation calls this first so
		/// that marks from removed items disappear.
		/// </summary>
		private void CreateFrameGrid(int frameHeight, int frameWidth)
		{
			frameGrid = new char[frameHeight, frameWidth];
			for(int i = 0; i < frameHeight; i++)
				for(int j = 0; j < frameWidth; j++)
					frameGrid[i,j] = ' ';					
		}

		/// <summary>
		/// Steps the wizard back one page, lowering countNext first. When countNext equals
		/// numSequences + numPermutation, the last item stored in frame is reopened for editing:
		/// the last permutation if numPermutation is positive, otherwise the last sequence. In
		/// every other case the page being left is saved into perList or seqList and the previous
		/// page is loaded, ending at frame definition once the first entries are reached.
		/// </summary>
		private void butBack_Click(object sender, System.EventArgs e)
		{
			countNext = countNext - 1;
			if(countNext == (numSequences + numPermutation))
			{
				this.ucPosFrame.VisibleCell1 = true;
				this.ucPosFrame.VisibleCell2 = true;

				if(numPermutation > 0)
				{
					this.ucHeight.Visible = false;
					this.ucPosFrame.Visible = false;
					this.ucNumber.Visible = false;
					this.ucSequence.Visible = false;
					this.ucPermu.Visible = true;
					this.ucCW.Visible = true;
					this.ucPermu.ResetControls();
					// Reloads the last stored permutation into the input, choosing the partial or
					// full option from its flag.
					this.ucPermu.PermutationName = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count-1]).Name;						

					bool isPartialPermutation = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count-1]).isPartialPermutation;						
					if(isPartialPermutation)
					{
						this.ucPermu.visiblePartialPermutation(true);
						this.ucPermu.setRadioPartialPermutation(true);
						this.ucPermu.PermutationConstant = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count-1]).Sequence;						
						this.ucPermu.Permutable = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count-1]).Permutable;
						this.ucPermu.listPermutatedAminoAcids = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count-1]).listPermutatedAminoAcids;
					}
					else
					{
						this.ucPermu.visiblePartialPermutation(false);
						this.ucPermu.setRadioFullPermutation(true);
						this.ucPermu.PermutationConstant = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count-1]).Sequence;
						this.ucPermu.Permutable = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count-1]).Permutable;
						this.ucPermu.listPermutatedAminoAcids = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count-1]).listPermutatedAminoAcids;
					}
						
					// Keeps the item's old place and size before removing it, so frameGrid can be
					// rebuilt without it and the same size searched again.
					int prevStartRow = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count-1]).StartRow;
					int prevStartCol = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count-1]).StartColumn;
					int prevWidth = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count-1]).Width;
					int prevHeight = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count-1]).Height;
					frame.ListPermutations.RemoveAt(frame.ListPermutations.Count-1);
					// Rebuilding frameGrid after the removal frees that item's area, so its old
					// position can be found again.
					updateSequencePermutation(this.frame, Parameters.NUM_ROWS, frame.Width);

					Permuation perItem = new Permuation();

					cell1 =  util.FindReadyCell_FromLtoR(prevHeight, prevWidth, frameGrid, Parameters.NUM_ROWS, frame.Width);
					cell2 =  util.FindReadyCell_FromTtoB(prevHeight, prevWidth, frameGrid, Parameters.NUM_ROWS, frame.Width);

					this.ucCW.ResetControl();

					this.ucCW.Cell1 = "Row " + (cell1.numRow + 1) + ", Column " + (cell1.numCol + 1);
					this.ucCW.Cell2 = "Row " + (cell2.numRow + 1) + ", Column " + (cell2.numCol + 1);
						
					// Pre-selects the option that matches where the item was before; neither
					// option is checked if the search now finds other cells.
					if(prevStartRow == cell1.numRow && prevStartCol == cell1.numCol)
					{
						this.ucCW.CheckCell1 = true;
					}

					if(prevStartRow == cell2.numRow && prevStartCol == cell2.numCol)
					{
						this.ucCW.CheckCell2 = true;
					}
					
					this.ucCW.EnableRadioButton(true);
					this.butNext.Enabled = true;

				}
				else
				{
					this.Text = "Entering sequence";
					this.ucPermu.Visible = false;
					this.ucHeight.Visible = false;
					this.ucPosFrame.Visible = false;
					this.ucNumber.Visible = false;
					this.ucCW.Visible = true;
					this.ucSequence.Visible = true;
					// With no permutations, reopens the last sequence the same way, using its own
					// rows and columns for the new search.
					this.ucSequence.SequenceName = ((Sequence)frame.ListSequences[frame.ListSequences.Count-1]).Name;
					this.ucSequence.Sequence = ((Sequence)frame.ListSequences[frame.ListSequences.Count-1]).Text;
					this.ucSequence.NumColumns = ((Sequence)frame.ListSequences[frame.ListSequences.Count-1]).NumColumns;
					this.ucSequence.NumRows = ((Sequence)frame.ListSequences[frame.ListSequences.Count-1]).NumRows;
					this.ucSequence.NumShift = ((Sequence)frame.ListSequences[frame.ListSequences.Count-1]).NumShift;

		
					int prevStartRow = ((Sequence)frame.ListSequences[frame.ListSequences.Count-1]).StartRow;
					int prevStartCol = ((Sequence)frame.ListSequences[frame.ListSequences.Count-1]).StartColumn;
					frame.ListSequences.RemoveAt(frame.ListSequences.Count-1);
					updateSequencePermutation(this.frame, Parameters.NUM_ROWS, frame.Width);


					cell1 =  util.FindReadyCell_FromLtoR(ucSequence.NumRows, ucSequence.NumColumns, frameGrid, Parameters.NUM_ROWS, frame.Width);
					cell2 =  util.FindReadyCell_FromTtoB(ucSequence.NumRows, ucSequence.NumColumns, frameGrid, Parameters.NUM_ROWS, frame.Width);
							

					this.ucCW.ResetControl();
					this.ucCW.EnableRadioButton(true);
						
					this.ucCW.Cell1 = "Row " + (cell1.numRow + 1) + ", Column " + (cell1.numCol + 1);
					this.ucCW.Cell2 = "Row " + (cell2.numRow + 1) + ", Column " + (cell2.numCol + 1);

					if(prevStartRow == cell1.numRow && prevStartCol == cell1.numCol)
					{
						this.ucCW.CheckCell1 = true;
					}

					if(prevStartRow == cell2.numRow && prevStartCol == cell2.numCol)
					{
						this.ucCW.CheckCell2 = true;
					}

					this.butNext.Enabled = true;
				}
			}
			else
			{
				// More than one permutation page has been visited, so the current input is saved
				// into perList and the previous permutation is reopened from frame.
				if(countPers > 1)
				{
					Permuation p = new Permuation();
					p.Name = ucPermu.PermutationName;
					p.Sequence = ucPermu.PermutationConstant.Replace(" ", "");
					p.isPartialPermutation = ucPermu.isPartialPermutation;
					p.Permutable = ucPermu.Permutable;
					p.listPermutatedAminoAcids = ucPermu.listPermutatedAminoAcids;

					// If both options are enabled and checked, the second one wins because it is
					// applied last.
					if(ucCW.EnableCell1 && ucCW.CheckCell1)
					{
						p.StartColumn = cell1.numCol;
						p.StartRow = cell1.numRow;
					}

					if(ucCW.EnableCell2 && ucCW.CheckCell2)
					{
						p.StartColumn = cell2.numCol;
						p.StartRow = cell2.numRow;
					}

					p.Height = frame.PeptideLength;

					string permuSequence = ucPermu.PermutationConstant.Replace(" ", "");	

					if(permuSequence.Length > frame.PeptideLength)
					{
						// Same window layout as butNext_Click, but the usable width is frame.Width
						// minus the two border columns that updateBorderFrame marks. For example,
						// frame.Width 42 with 20 amino acids gives x = 2.
						int x = (int)(frame.Width - 2) / util.getNumberOfAminoAcids();
						int y = permuSequence.Length - frame.PeptideLength + 1;

						if(x >= y)
						{
							p.Width = y * util.getNumberOfAminoAcids();
							p.Height = frame.PeptideLength;
						}
						else
						{
							p.Width = x * util.getNumberOfAminoAcids();
							p.Height = ((y + x - 1) / x) * frame.PeptideLength;
						}				
					}

					// Overwrites the slot for this page if it was saved before; otherwise appends.
					if(countPers <= perList.Count)
					{
								
						((Permuation)perList[countPers - 1]).Name = p.Name;
						((Permuation)perList[countPers - 1]).Sequence = p.Sequence;
						((Permuation)perList[countPers - 1]).isPartialPermutation = p.isPartialPermutation;
						((Permuation)perList[countPers - 1]).Permutable = p.Permutable;
						((Permuation)perList[countPers - 1]).listPermutatedAminoAcids = p.listPermutatedAminoAcids;

						((Permuation)perList[countPers - 1]).StartRow = p.StartRow;
						((Permuation)perList[countPers - 1]).StartColumn = p.StartColumn;
						((Permuation)perList[countPers - 1]).Width = p.Width;
						((Permuation)perList[countPers - 1]).Height = p.Height;
					}
					else
					{
						perList.Add(p);
					}
	
					countPers = countPers - 1;			
			
					this.ucNumber.Visible = false;
					this.ucSequence.Visible = false;
					this.ucPermu.Visible = true;
					this.ucPermu.ResetControls();
					this.ucPermu.PermutationName = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count-1]).Name;						

					bool isPartialPermutation = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count-1]).isPartialPermutation;						
					if(isPartialPermutation)
					{
						this.ucPermu.visiblePartialPermutation(true);
						this.ucPermu.setRadioPartialPermutation(true);
						this.ucPermu.PermutationConstant = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count-1]).Sequence;
						this.ucPermu.Permutable = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count-1]).Permutable;
						this.ucPermu.listPermutatedAminoAcids = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count-1]).listPermutatedAminoAcids;
					}
					else
					{
						this.ucPermu.visiblePartialPermutation(false);
						this.ucPermu.setRadioFullPermutation(true);
						this.ucPermu.PermutationConstant = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count-1]).Sequence;
						this.ucPermu.Permutable = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count-1]).Permutable;
						this.ucPermu.listPermutatedAminoAcids = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count-1]).listPermutatedAminoAcids;
					}
						
					int prevStartRow = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count-1]).StartRow;
					int prevStartCol = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count-1]).StartColumn;
					int prevWidth = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count-1]).Width;
					int prevHeight = ((Permuation)frame.ListPermutations[frame.ListPermutations.Count-1]).Height;
					frame.ListPermutations.RemoveAt(frame.ListPermutations.Count-1);
					updateSequencePermutation(this.frame, Parameters.NUM_ROWS, frame.Width);

					Permuation perItem = new Permuation();

					cell1 =  util.FindReadyCell_FromLtoR(prevHeight, prevWidth, frameGrid, Parameters.NUM_ROWS, frame.Width);
					cell2 =  util.FindReadyCell_FromTtoB(prevHeight, prevWidth, frameGrid, Parameters.NUM_ROWS, frame.Width);

					this.ucCW.ResetControl();

					this.ucCW.Cell1 = "Row " + (cell1.numRow + 1) + ", Column " + (cell1.numCol + 1);
					this.ucCW.Cell2 = "Row " + (cell2.numRow + 1) + ", Column " + (cell2.numCol + 1);
						
					if(prevStartRow == cell1.numRow && prevStartCol == cell1.numCol)
					{
						this.ucCW.CheckCell1 = true;
					}

					if(prevStartRow == cell2.numRow && prevStartCol == cell2.numCol)
					{
						this.ucCW.CheckCell2 = true;
					}
					
					this.ucCW.EnableRadioButton(true);
					this.butNext.Enabled = true;
				}
				else
				{
					// At the first permutation page, goes back to the last sequence when there are
					// sequences, otherwise to the frame-definition page.
					if(countPers == 1)
					{
						if(countSeqs > 0)
						{
							Permuation p = new Permuation();
							p.Name = ucPermu.PermutationName;
							p.Sequence = ucPermu.PermutationConstant.Replace(" ", "");
							p.isPartialPermutation = ucPermu.isPartialPermutation;
							p.Permutable = ucPermu.Permutable;
							p.listPermutatedAminoAcids = ucPermu.listPermutatedAminoAcids;

							if(ucCW.EnableCell1 && ucCW.CheckCell1)
							{
								p.StartColumn = cell1.numCol;
								p.StartRow = cell1.numRow;
							}

							if(ucCW.EnableCell2 && ucCW.CheckCell2)
							{
								p.StartColumn = cell2.numCol;
								p.StartRow = cell2.numRow;
							}

							if(countPers <= perList.Count)
							{
								
								((Permuation)perList[countPers - 1]).Name = p.Name;
								((Permuation)perList[countPers - 1]).Sequence = p.Sequence;
								((Permuation)perList[countPers - 1]).isPartialPermutation = p.isPartialPermutation;
								((Permuation)perList[countPers - 1]).Permutable = p.Permutable;
								((Permuation)perList[countPers - 1]).listPermutatedAminoAcids = p.listPermutatedAminoAcids;

								((Permuation)perList[countPers - 1]).StartRow = p.StartRow;
								((Permuation)perList[countPers - 1]).StartColumn = p.StartColumn;
							}
							else
							{
								perList.Add(p);
							}

							countPers = countPers - 1;

							this.Text = "Entering sequence";
							this.ucPermu.Visible = false;
							this.ucSequence.Visible = true;
							this.ucSequence.SequenceName = ((Sequence)frame.ListSequences[frame.ListSequences.Count-1]).Name;
							this.ucSequence.Sequence = ((Sequence)frame.ListSequences[frame.ListSequences.Count-1]).Text;
							this.ucSequence.NumColumns = ((Sequence)frame.ListSequences[frame.ListSequences.Count-1]).NumColumns;
							this.ucSequence.NumRows = ((Sequence)frame.ListSequences[frame.ListSequences.Count-1]).NumRows;
							this.ucSequence.NumShift = ((Sequence)frame.ListSequences[frame.ListSequences.Count-1]).NumShift;

		
							int prevStartRow = ((Sequence)frame.ListSequences[frame.ListSequences.Count-1]).StartRow;
							int prevStartCol = ((Sequence)frame.ListSequences[frame.ListSequences.Count-1]).StartColumn;
							frame.ListSequences.RemoveAt(frame.ListSequences.Count-1);
							updateSequencePermutation(this.frame, Parameters.NUM_ROWS, frame.Width);


							cell1 =  util.FindReadyCell_FromLtoR(ucSequence.NumRows, ucSequence.NumColumns, frameGrid, Parameters.NUM_ROWS, frame.Width);
							cell2 =  util.FindReadyCell_FromTtoB(ucSequence.NumRows, ucSequence.NumColumns, frameGrid, Parameters.NUM_ROWS, frame.Width);
							

							this.ucCW.ResetControl();
							this.ucCW.EnableRadioButton(true);
						
							this.ucCW.Cell1 = "Row " + (cell1.numRow + 1) + ", Column " + (cell1.numCol + 1);
							this.ucCW.Cell2 = "Row " + (cell2.numRow + 1) + ", Column " + (cell2.numCol + 1);

							if(prevStartRow == cell1.numRow && prevStartCol == cell1.numCol)
							{
								this.ucCW.CheckCell1 = true;
							}

							if(prevStartRow == cell2.numRow && prevStartCol == cell2.numCol)
							{
								this.ucCW.CheckCell2 = true;
							}

							this.butNext.Enabled = true;
						}
						else
						{
							Permuation p = new Permuation();
							p.Name = ucPermu.PermutationName;
							p.Sequence = ucPermu.PermutationConstant.Replace(" ", "");
							p.isPartialPermutation = ucPermu.isPartialPermutation;
							p.Permutable = ucPermu.Permutable;
							p.listPermutatedAminoAcids = ucPermu.listPermutatedAminoAcids;

							if(ucCW.EnableCell1 && ucCW.CheckCell1)
							{
								p.StartColumn = cell1.numCol;
								p.StartRow = cell1.numRow;
							}

							if(ucCW.EnableCell2 && ucCW.CheckCell2)
							{
								p.StartColumn = cell2.numCol;
								p.StartRow = cell2.numRow;
							}

							p.Height = frame.PeptideLength;

							string permuSequence = ucPermu.PermutationConstant.Replace(" ", "");	

							if(permuSequence.Length > frame.PeptideLength)
							{
								int x = (int)(frame.Width - 2) / util.getNumberOfAminoAcids();
								int y = permuSequence.Length - frame.PeptideLength + 1;

								if(x >= y)
								{
									p.Width = y * util.getNumberOfAminoAcids();
									p.Height = frame.PeptideLength;
								}
								else
								{
									p.Width = x * util.getNumberOfAminoAcids();
									p.Height = ((y + x - 1) / x) * frame.PeptideLength;
								}				
							}

							if(countPers <= perList.Count)
							{
								
								((Permuation)perList[countPers - 1]).Name = p.Name;
								((Permuation)perList[countPers - 1]).Sequence = p.Sequence;
								((Permuation)perList[countPers - 1]).isPartialPermutation = p.isPartialPermutation;
								((Permuation)perList[countPers - 1]).Permutable = p.Permutable;
								((Permuation)perList[countPers - 1]).listPermutatedAminoAcids = p.listPermutatedAminoAcids;

								((Permuation)perList[countPers - 1]).StartRow = p.StartRow;
								((Permuation)perList[countPers - 1]).StartColumn = p.StartColumn;
								((Permuation)perList[countPers - 1]).Width = p.Width;
								((Permuation)perList[countPers - 1]).Height = p.Height;
							}
							else
							{
								perList.Add(p);
							}

							countPers = countPers - 1;

							// Returns to frame definition, showing ucNumber and ucPosFrame with
							// the frame's current name and rebuilding frameGrid from what frame
							// still holds.
							this.Text = "Defining frame";
							this.ucPermu.Visible = false;
							this.ucNumber.Visible = true;
							this.ucPosFrame.Visible = true;
							this.ucCW.Visible = false;
							this.ucNumber.FrameName = this.frame.Name;						
							int prevWidth = this.ucNumber.FrameWidth;
							this.butNext.Enabled = true;

							updateSequencePermutation(this.frame, Parameters.NUM_ROWS, frame.Width);	
						}
					}
					else
					{
						// With no permutation pages left, steps back through sequence pages the
						// same way.
						if(countPers == 0)
						{
							if(countSeqs > 1)
							{
								Sequence p = new Sequence();
								p.Name = this.ucSequence.SequenceName;
								p.Text = this.ucSequence.Sequence.Replace(" ", "");

								// Makes stored row counts even; for example, 5 becomes 6.
								if(this.ucSequence.NumRows % 2 != 0)
								{
									p.NumRows = this.ucSequence.NumRows + 1;
								}
								else
								{
									p.NumRows = this.ucSequence.NumRows;
								}

								p.NumColumns = this.ucSequence.NumColumns;

								// Limits NumShift so that NUM_SHEETS - 2 shifts fit in the raw
								// sequence length, and writes the clamped value back to the
								// control. For example, if NUM_SHEETS - 2 were 4, length 10 with
								// NumShift 3 gives 12, so NumShift becomes 10 / 4 = 2.
								if((Parameters.NUM_SHEETS - 2) * this.ucSequence.NumShift > this.ucSequence.Sequence.Length)
								{
									this.ucSequence.NumShift = this.ucSequence.Sequence.Length / (Parameters.NUM_SHEETS - 2);
								}

								p.NumShift = this.ucSequence.NumShift;
								if(ucCW.EnableCell1 && ucCW.CheckCell1)
								{
									p.StartColumn = cell1.numCol;
									p.StartRow = cell1.numRow;
								}

								if(ucCW.EnableCell2 && ucCW.CheckCell2)
								{
									p.StartColumn = cell2.numCol;
									p.StartRow = cell2.numRow;
								}

								if(countSeqs <= seqList.Count)
								{
									((Sequence)seqList[countSeqs - 1]).Name = p.Name;
									((Sequence)seqList[countSeqs - 1]).Text = p.Text;
									((Sequence)seqList[countSeqs - 1]).NumRows = p.NumRows;
									((Sequence)seqList[countSeqs - 1]).NumColumns = p.NumColumns;
									((Sequence)seqList[countSeqs - 1]).StartRow = p.StartRow;
									((Sequence)seqList[countSeqs - 1]).StartColumn = p.StartColumn;
									((Sequence)seqList[countSeqs - 1]).NumShift = p.NumShift;
								}
								else
								{
									seqList.Add(p);
								}

								countSeqs = countSeqs - 1;




								this.ucNumber.Visible = false;
								this.ucPermu.Visible = false;
								this.ucSequence.Visible = true;
								this.ucSequence.SequenceName = ((Sequence)frame.ListSequences[frame.ListSequences.Count-1]).Name;
								this.ucSequence.Sequence = ((Sequence)frame.ListSequences[frame.ListSequences.Count-1]).Text;
								this.ucSequence.NumColumns = ((Sequence)frame.ListSequences[frame.ListSequences.Count-1]).NumColumns;
								this.ucSequence.NumRows = ((Sequence)frame.ListSequences[frame.ListSequences.Count-1]).NumRows;
								this.ucSequence.NumShift = ((Sequence)frame.ListSequences[frame.ListSequences.Count-1]).NumShift;

		
								int prevStartRow = ((Sequence)frame.ListSequences[frame.ListSequences.Count-1]).StartRow;
								int prevStartCol = ((Sequence)frame.ListSequences[frame.ListSequences.Count-1]).StartColumn;
								frame.ListSequences.RemoveAt(frame.ListSequences.Count-1);
								updateSequencePermutation(this.frame, Parameters.NUM_ROWS, frame.Width);


								cell1 =  util.FindReadyCell_FromLtoR(ucSequence.NumRows, ucSequence.NumColumns, frameGrid, Parameters.NUM_ROWS, frame.Width);
								cell2 =  util.FindReadyCell_FromTtoB(ucSequence.NumRows, ucSequence.NumColumns, frameGrid, Parameters.NUM_ROWS, frame.Width);
							
								this.ucCW.ResetControl();
								this.ucCW.EnableRadioButton(true);

								this.ucCW.Cell1 = "Row " + (cell1.numRow + 1) + ", Column " + (cell1.numCol + 1);
								this.ucCW.Cell2 = "Row " + (cell2.numRow + 1) + ", Column " + (cell2.numCol + 1);

								if(prevStartRow == cell1.numRow && prevStartCol == cell1.numCol)
								{
									this.ucCW.CheckCell1 = true;
								}

								if(prevStartRow == cell2.numRow && prevStartCol == cell2.numCol)
								{
									this.ucCW.CheckCell2 = true;
								}

								this.butNext.Enabled = true;
							}
							else
							{
								// At the first sequence page, saves it and returns to frame
								// definition.
								if(countSeqs == 1)
								{
									Sequence p = new Sequence();
									p.Name = this.ucSequence.SequenceName;
									p.Text = this.ucSequence.Sequence.Replace(" ", "");

									if(this.ucSequence.NumRows % 2 != 0)
									{
										p.NumRows = this.ucSequence.NumRows + 1;
									}
									else
									{
										p.NumRows = this.ucSequence.NumRows;
									}

									p.NumColumns = this.ucSequence.NumColumns;

									if((Parameters.NUM_SHEETS - 2) * this.ucSequence.NumShift > this.ucSequence.Sequence.Length)
									{
										this.ucSequence.NumShift = this.ucSequence.Sequence.Length / (Parameters.NUM_SHEETS - 2);
									}

									p.NumShift = this.ucSequence.NumShift;
									if(ucCW.EnableCell1 && ucCW.CheckCell1)
									{
										p.StartColumn = cell1.numCol;
										p.StartRow = cell1.numRow;
									}

									if(ucCW.EnableCell2 && ucCW.CheckCell2)
									{
										p.StartColumn = cell2.numCol;
										p.StartRow = cell2.numRow;
									}

									if(countSeqs <= seqList.Count)
									{
										((Sequence)seqList[countSeqs - 1]).Name = p.Name;
										((Sequence)seqList[countSeqs - 1]).Text = p.Text;
										((Sequence)seqList[countSeqs - 1]).NumRows = p.NumRows;
										((Sequence)seqList[countSeqs - 1]).NumColumns = p.NumColumns;
										((Sequence)seqList[countSeqs - 1]).StartRow = p.StartRow;
										((Sequence)seqList[countSeqs - 1]).StartColumn = p.StartColumn;
										((Sequence)seqList[countSeqs - 1]).NumShift = p.NumShift;
									}
									else
									{
										seqList.Add(p);
									}

									this.Text = "Defining frame";
									countSeqs = countSeqs - 1;


									this.ucSequence.Visible = false;
									this.ucNumber.Visible = true;
									this.ucCW.Visible = false;
									this.ucPosFrame.Visible = true;
									this.ucNumber.FrameName = this.frame.Name;						
									this.butNext.Enabled = true;

									updateSequencePermutation(this.frame, Parameters.NUM_ROWS, frame.Width);	
								}
							}

						}
					}
				}
			}
			
		}

		/// <summary>
		/// Validates the input and builds the permutation with its final size. It then copies name,
		/// size, peptide length and number into frame, adds the permutation, sets the frame's
		/// position from the chosen cell and closes, leaving frame for the caller to read.
		/// </summary>
		private void butNext_Click(object sender, System.EventArgs e)
		{		
			
			if(ucPermu.PermutationConstant.Trim() == "")
			{
				System.Windows.Forms.MessageBox.Show("Peptide sequence cannot be empty!");
				return;
			}

			// A partial permutation needs at least one permutable position. The loop stops at the
			// first one, so i reaching Count means there is none.
			if(ucPermu.isPartialPermutation)
			{
				int i = 0;
				for(i = 0; i < ucPermu.Permutable.Count; i++)
				{
					if((bool)(ucPermu.Permutable[i]))
					{	
						break;
					}
				}

				if(i >= ucPermu.Permutable.Count)
				{
					System.Windows.Forms.MessageBox.Show("Please choose at least one permutable position!");
					return;
				}
			}

			// Taken again from the input here, because the size computed below depends on it.
			frame.NumReplicas = ucPermu.NumReplicas;
			
			// The permutation starts at row 0, column 0 of its own frame.
			Permuation p = new Permuation();
			p.createListAminoAcids(ucPermu.peptideLength);
			p.Name = ucPermu.PermutationName;
			p.Sequence = ucPermu.PermutationConstant.Replace(" ", "");
			p.isPartialPermutation = ucPermu.isPartialPermutation;
			p.Permutable = ucPermu.Permutable;
			p.listPermutatedAminoAcids = ucPermu.listPermutatedAminoAcids;
			p.StartColumn = 0;
			p.StartRow = 0;
			p.flexibleOrder = ucPermu.Order;
			p.FillEmptySpot = ucPermu.FillEmptySpot;

			if(p.isPartialPermutation)
			{
				int totalNumAA = 0;
				int numPermutable = 0;
				int maxPermuNumAA = 0;
				for(int i = 0; i < p.Permutable.Count; i++)
				{
					if((bool)(p.Permutable[i]))
					{								
						numPermutable += 1;
						totalNumAA += p.listPermutatedAminoAcids[i].ToString().Length;
						if(maxPermuNumAA < p.listPermutatedAminoAcids[i].ToString().Length)
						{
							maxPermuNumAA = p.listPermutatedAminoAcids[i].ToString().Length;
						}
					}
				}					 
					
				p.Width = maxPermuNumAA;
				p.Height = numPermutable * frame.NumReplicas;

				int width1 = maxPermuNumAA;
				int height1 = numPermutable * frame.NumReplicas;

				if(p.Height == 0 && p.Width == 0)
				{
					p.Height = 1;
					p.Width = 1;
				}
				else
				{
					string permuSequence = ucPermu.PermutationConstant.Replace(" ", "");	

					if(permuSequence.Length > ucPermu.peptideLength)
					{
						int x = (int)ucPermu.PermuWidth / width1;
						int y = permuSequence.Length - ucPermu.peptideLength + 1;

						if(x >= y)
						{
							p.Width = y * width1;
							p.Height = height1;
						}
						else
						{
							p.Width = x * width1;
							p.Height = ((y + x - 1) / x) * height1;
						}				
					}
				}

				// The final partial size is FlexibleWidth columns and enough rows for totalNumAA,
				// rounded up, per replica. For example, 9 amino acids, FlexibleWidth 4 and 3
				// replicas give 2 * 3 = 6, plus 3 for the remainder, so 9 rows.
				p.Width = ucPermu.FlexibleWidth;
				p.Height = totalNumAA / p.Width * frame.NumReplicas;

				if(totalNumAA % p.Width != 0)
				{
					p.Height += frame.NumReplicas;
				}				
			}
			else
			{
				// For a full permutation, rows are peptide length times replicas, widened into
				// windows when the constant is longer than the peptide, as in the leave handler.
				p.Height = ucPermu.peptideLength * frame.NumReplicas;

				string permuSequence = ucPermu.PermutationConstant.Replace(" ", "");	

				if(permuSequence.Length > ucPermu.peptideLength)
				{
					int x = (int)ucPermu.PermuWidth / util.getNumberOfAminoAcids();
					int y = permuSequence.Length - ucPermu.peptideLength + 1;

					if(x >= y)
					{
						p.Width = y * util.getNumberOfAminoAcids();
						p.Height = ucPermu.peptideLength * frame.NumReplicas;
					}
					else
					{
						p.Width = x * util.getNumberOfAminoAcids();
						p.Height = ((y + x - 1) / x) * ucPermu.peptideLength * frame.NumReplicas;
					}				
				}

				// Lays the area out in FlexibleWidth columns and rounds the row count up. For
				// example, 40 by 16 is 640 cells; FlexibleWidth 30 gives 21 rows, plus 1 for the
				// remaining 10, so 22.
				int temp11 = p.Width;
				int temp22 = p.Height;
				p.Width = ucPermu.FlexibleWidth;
				p.Height = temp11 * temp22 / p.Width;

				if(temp11 * temp22 % p.Width != 0)
				{
					p.Height += 1;
				}
			}
			
			// The frame takes its name from the permutation and its size from p.
			frame.Name = ucPermu.PermutationName;
			frame.Width = p.Width;
			frame.PeptideLength = ucPermu.peptideLength;
			frame.Number = this.NumberFrame + 1;
			frame.Height = p.Height;

			Cell cell = new Cell();


			// The second option wins when both report checked; with neither checked, a new Cell
			// gives the position.
			if(ucPosFrame.CheckCell1)
			{
				cell = ucPosFrame.GetCellValue(1);
			}
			
			if(ucPosFrame.CheckCell2)	
			{
				cell = ucPosFrame.GetCellValue(2);
			}

			// Adds the permutation before setting the position and closing the dialog.
			frame.ListPermutations.Add(p);
			frame.SetFramePosition(cell.numRow,	cell.numCol);			
			
			this.Close();
		}

		/// <summary>
		/// Rebuilds frameGrid for a frame of the given size: clears it, marks the border, then
		/// marks each sequence and permutation with its margin. fr.Height is reset to 0 and raised
		/// to the lowest bottom edge, start row plus row count. For example, a sequence at row 2
		/// with 4 rows and a permutation at row 8 with 6 rows give 14; with no items it stays 0.
		/// </summary>
		private void updateSequencePermutation(PFrame fr, int frameHeight, int frameWidth)
		{
			this.CreateFrameGrid(frameHeight, frameWidth);
			fr.Height = 0;

			this.updateBorderFrame(fr, frameGrid, frameHeight, frameWidth);
									
			for(int i = 0; i < fr.ListSequences.Count; i++)
			{
				Sequence seq = (Sequence)(fr.ListSequences[i]);
								
				updateGrid(seq.StartRow, seq.StartColumn,
					seq.NumRows, seq.NumColumns,
					frameGrid, frameHeight, frameWidth);

				if(fr.Height < (seq.StartRow + seq.NumRows))
				{
					fr.Height = seq.StartRow + seq.NumRows;
				}
			}

			for(int i = 0; i < fr.ListPermutations.Count; i++)
			{
				Permuation per = (Permuation)(fr.ListPermutations[i]);
								
				updateGrid(per.StartRow, per.StartColumn,
					per.Height, per.Width,
					frameGrid, frameHeight, frameWidth);

				if(fr.Height < (per.StartRow + per.Height))
				{
					fr.Height = per.StartRow + per.Height;
				}
			}
		}


		/// <summary>
		/// Marks the outer ring of grid with '1', meaning every cell in the first or last row or
		/// column; for a 4 by 5 grid that is rows 0 and 3 and columns 0 and 4. Inner cells are left
		/// as they are.
		/// </summary>
		public void updateBorderFrame(PFrame fr, char[,] grid, int heightGrid, int widthGrid)
		{
			for(int i = 0; i < heightGrid; i++)
			{
				for(int j = 0; j < widthGrid; j++)
				{
					if(j == 0 || j == widthGrid - 1)
					{
						grid[i,j] = '1';
					}

					if(i == 0 || i == heightGrid - 1)
					{
						grid[i,j] = '1';
					}
				}
			}
		}

		/// <summary>
		/// Marks as '1' the height-by-width block at startRow, startCol, plus a one-cell margin on
		/// every side; for example, startRow 3 and height 2 mark rows 2 to 5. Cells outside the
		/// grid are skipped because only grid indices are visited. It changes grid in place and
		/// also returns a separate copy with the same marks.
		/// </summary>
		public char[,] updateGrid(int startRow, int startCol,
			int height, int width, char[,] grid, int heightGrid, int widthGrid)
		{
			char[,] newGrid = new char[heightGrid, widthGrid];

			for(int i = 0; i < heightGrid; i++)
			{
				for(int j = 0; j < widthGrid; j++)
				{
					
					newGrid[i,j] = grid[i,j];

					if((i >= startRow-1 && i <= startRow+height) && (j >= startCol-1 && j <= startCol+width))
					{

						newGrid[i,j] = '1';
						grid[i,j] = '1';
					}

				}
			}

			return newGrid;
		}
		

		/// <summary>
		/// Closes without adding a permutation to frame; fields the leave handlers already set on
		/// frame stay as they are.
		/// </summary>
		private void butCancel_Click(object sender, System.EventArgs e)
		{			
			this.Close();
		}

	
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer's component container when disposing is true, that is, when
			// called through Dispose().
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPermutationWizard));
			this.panel1 = new System.Windows.Forms.Panel();
			this.butCancel = new System.Windows.Forms.Button();
			this.butNext = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Location = new System.Drawing.Point(-1, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(456, 500);
			this.panel1.TabIndex = 0;
			// 
			// butCancel
			// 
			this.butCancel.Location = new System.Drawing.Point(357, 506);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(75, 23);
			this.butCancel.TabIndex = 3;
			this.butCancel.Text = "button1";
			this.butCancel.UseVisualStyleBackColor = true;
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// butNext
			// 
			this.butNext.Location = new System.Drawing.Point(271, 506);
			this.butNext.Name = "butNext";
			this.butNext.Size = new System.Drawing.Size(75, 23);
			this.butNext.TabIndex = 1;
			this.butNext.Text = "button1";
			this.butNext.UseVisualStyleBackColor = true;
			this.butNext.Click += new System.EventHandler(this.butNext_Click);
			// 
			// frmPermutationWizard
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(455, 533);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.butNext);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPermutationWizard";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmWizard";
			this.Load += new System.EventHandler(this.frmWizard_Load);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
