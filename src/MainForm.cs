/*
 * Hosts an array designer made of a slide view, a tree and a tab strip of grid sheets, all wired
 * to one shared CellBuffer and one DataObjects list. The constructor sizes the buffer from the
 * default array size, picks a starting zoom from that size and builds the first sheets; Load then
 * sets toolbar flags and reports status through the parent DesignerForm. Each wizard entry point
 * shows a dialog and, when it returns a numbered frame, grows the sheets to the longest peptide,
 * binds the frame to the buffer, writes it to the sheets, selects it in the slide view, adds it to
 * the tree and marks the project unsaved. newProject clears all of this and rebuilds the sheets
 * and zoom. parent must be a DesignerForm and tabPag must be set before Load or newProject runs.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace ValnoNo {
    public partial class MainForm : UserControl {
        private readonly object stateLock = new object();

        private String cryptoKey = "YOUR_CRYPTO_KEY";

        /// <summary>
        /// Sheet 0 is cast to ucGeneralGrid and the last sheet to ucGridView elsewhere in this
        /// class, so the list must never be empty while a wizard or newProject runs;
        /// cellbuffer.Sheets points at this same list.
        /// </summary>
        public IList MySheets;
        private ContextMenuStrip tvContextMenu;
        
        private ArrayList ListSequences;
        /// <summary>
        /// Frame held for paste; null means nothing to paste, and newProject resets it to null.
        /// </summary>
        private PFrame CopyFrame;
        private bool cutFlag;
        private int clearFrame;
        /// <summary>
        /// Selection indices use -1 for no selection; the constructor and newProject set them to
        /// -1.
        /// </summary>
        private int selectedFrameIdx;
        private int selectedSequenceIdx;
        private int selectedControlSequenceIdx;
        private int selectedSlideIdx;
        private ArrayList ListFrameName;
        private ArrayList saveListFrames;
        private int fromAnalyzer;

        private int unit;
        /// <summary>
        /// Pixel zoom passed to ucSlide.ChangeZoom; it takes one of Parameters.Zoom1 or Zoom2 after
        /// construction, while zoomLevel records 0, 1 or 2.
        /// </summary>
        public int zoom;

        /// <summary>
        /// Undo state: undoIndex is -1 and undoObject null after Load, meaning nothing to undo.
        /// </summary>
        private object undoObject;
        private int undoIndex;
        private int undoFrameIndex;
        private EnumUndoType undoType;
        private EnumUndoMethod undoMethod;

        private ArrayList listMovingFrames;
        private ArrayList listMovingSequences;
        /// <summary>
        /// One buffer shared by ucSlide, every frame added through the wizards and the sheet list,
        /// so all views read the same cell data.
        /// </summary>
        private CellBuffer cellbuffer;
        /// <summary>
        /// Shared with ucSlide; the wizards read its ListFrames and ListSlides to place a new
        /// frame.
        /// </summary>
        private DataObjects ListObjects;
        public DrawingObject currentObject;
        private int numImportSequences;
        private int numStochasticSequences;

        private string file;

        /// <summary>
        /// False after any wizard adds a frame; true again after newProject.
        /// </summary>
        private bool isSaved;

        public bool isEmpty;

        public String OpenFileName;

        private int startZoomRow;
        private int startZoomColumn;

        /// <summary>
        /// Array size in spots; read by the zoom choice, the CellBuffer size and the wizards.
        /// LoadDefaultArraySize sets it in the constructor before the buffer is created.
        /// </summary>
        public int ArrayWidth;
        public int ArrayHeight;

        public int zoomLevel;

        /// <summary>
        /// Longest peptide length seen so far; it only grows when a wizard returns a longer frame
        /// and is reset to 0 by newProject. The sheet count minus one is kept at least this large.
        /// </summary>
        private int maxPeptideLength;
        /// <summary>
        /// Number of sheets built at start is this value plus one: at 0 one sheet is added, at 3
        /// four sheets with indices 0 through 3.
        /// </summary>
        private int dynamic_length_min;

        public String ConfigurationFile;
        private ArrayList ListAminoAcis;

        /// <summary>
        /// Cast to DesignerForm wherever menus or status are updated, so it must hold a
        /// DesignerForm before Load.
        /// </summary>
        public Form parent;

        /// <summary>
        /// Write-only; the stored tab control is not read back through this property.
        /// </summary>
        public TabControl TabCtrl {
            set {
                tabCtrl = value;
            }
        }

        /// <summary>
        /// Its Text becomes ProjectName, so it must be set before Load.
        /// </summary>
        public TabPage TabPag {
            get { return tabPag; }
            set { tabPag = value; }
        }

        private TabControl tabCtrl;
        private TabPage tabPag;
        public bool parentClosing;
        public bool cancelFlag;
        private int MotherSheetNum;
        private int DaughterSheetNum;

        private String ProjectName;

        int currentCount;

        private bool compressed;

        private string exportFolder;
        private string datasetName;
        private string datasetDescription;

        /// <summary>
        /// Menu and toolbar states exposed for the hosting form; Load and the zoom checks write
        /// them.
        /// </summary>
        public bool UndoMenuEnabled;
        public bool CutMenuEnabled;
        public bool CopyMenuEnabled;
        public bool PasteMenuEnabled;
        public bool CSVMenuEnabled;
        public bool NewSlideMenuEnabled;
        public bool ToolStripArrayViewEnabled;
        public bool ToolStripButZoomInEnabled;
        public bool ToolStripButZoomOutEnabled;

        private utilities util;

        public int tabInformationIdx;

        /// <summary>
        /// Text shown in the slide, frame and spot information tabs, kept as strings.
        /// </summary>
        public string iSlideName;
        public string iSlideRow;
        public string iSlideColumn;
        public string iSlideX0;
        public string iSlideY0;
        public string iSlideWidth;
        public string iSlideHeight;
        public string iFrameName;
        public string iFrameRow;
        public string iFrameColumn;
        public string iFrameX0;
        public string iFrameY0;
        public string iFrameWidth;
        public string iFrameHeight;
        public string iSpotSequence;
        public string iSpotRow;
        public string iSpotColumn;
        public string iSpotX;
        public string iSpotY;
        public string iSpotMotherName;
        public string iSpotDaughterName;
        public string iSpotBarcode;

        /// <summary>
        /// False during construction and set true only at the end of Load.
        /// </summary>
        public bool alreadyLoading;

        public string SlideName;
        public float SlideWidth;
        public float SlideHeight;
        public float SpotX0;
        public float SpotY0;
        public float SpotDistantX;
        public float SpotDistantY;
        public float SpotDiameter;
        public float WorkingAreaX;
        public float WorkingAreaY;
        public float WorkingAreaWidth;
        public float WorkingAreaHeight;
        public int SynthesizerType;
        public float PixelWidth;
        public float PixelHeight;
        public int WorkingAreaWidthP;
        public int WorkingAreaHeightP;
        public int SpotShape;
        public int SpotWidth;
        public int SpotHeight;
        public int SpotHorizontalStart;
        public int SpotHorizontalPixels;
        public int SpotVerticalStart;
        public int SpotVerticalPixels;
        public ArrayList ListPrintingUnits;

        private bool flagSelectOnTree;

        private System.ComponentModel.IContainer components = null;
        private ContextMenuStrip ctmnuTreeView;
        private ToolStripMenuItem propertiesToolStripMenuItem;
        private ToolStripMenuItem cutToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private TabPage tabSlideView;
        private TabPage tabSequence;
        private TreeView treeView1;
        private TabControl tabSheets;
        private MirroredTabControl maintabControl;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private Label label3;
        private Label label2;
        private Label label1;
        private ImageList imageList1;
        private ToolStripContainer toolStripContainer1;
        private ucSlideView ucSlide;
        private SplitContainer splitContainer2;
        private Button button1;
        private GroupBox groupBoxSpotInformation;
        private TabControl tabInformation;
        private TabPage tabPageSlide;
        private Label label18;
        private Label label16;
        private Label label12;
        private TextBox txtSlideHeight;
        private TextBox txtSlideY0;
        private TextBox txtSlideWidth;
        private TextBox txtSlideColumn;
        private TextBox txtSlideX0;
        private Label label14;
        private Label label17;
        private TextBox txtSlideRow;
        private Label label23;
        private TextBox txtSlideName;
        private Label label13;
        private TabPage tabPageSequence;
        private Label label22;
        private Label label20;
        private Label label4;
        private TextBox txtFrameHeight;
        private TextBox txtFrameY0;
        private TextBox txtFrameWidth;
        private TextBox txtFrameColumn;
        private TextBox txtFrameX0;
        private Label label5;
        private Label label21;
        private TextBox txtFrameRow;
        private Label label19;
        private Label label6;
        private TabPage tabPageSpot;
        private TextBox txtSpotX;
        private Label label10;
        private Label label7;
        private TextBox txtSpotY;
        private TextBox txtSpotDaughterName;
        private Label label8;
        private Label label11;
        private TextBox txtSpotRow;
        private Label label9;
        private Label label15;
        private TextBox txtSpotColumn;
        private TextBox txtSpotBarcode;
        private Label label24;
        private TextBox txtSpotMotherName;
        private Label label25;
        private TextBox txtSpotSequence;
        private TextBox txtFrameName;
        private ImageList imageList2;
        private GroupBox groupBox2;
        private GroupBox groupBox1;
        private GroupBox groupBox4;
        private GroupBox groupBox3;

        /// <summary>
        /// The order of steps matters: the array size is loaded before the CellBuffer is sized from
        /// it, InitializeComponent must run before ucSlide is touched, and getConfiguration runs
        /// before the sheet loop that reads dynamic_length_min. The zoom choice needs only the
        /// array size, so it can run before the remaining state is reset.
        /// </summary>
        public MainForm(String configurationFile)
        {
            this.ConfigurationFile = configurationFile;
            fromAnalyzer = 0;
            ListSequences = new ArrayList();
            ListFrameName = new ArrayList();
            ListAminoAcis = new ArrayList();
            ListPrintingUnits = new ArrayList();
            startZoomRow = 0;
            startZoomColumn = 0;
            zoomLevel = 0;
            // Sets ArrayWidth and ArrayHeight, which the buffer below and the zoom choice depend
            // on.
            LoadDefaultArraySize();
            InitializeComponent();
            // Sized from the just-loaded array size; a later size change would not resize this
            // buffer.
            cellbuffer = new CellBuffer(ArrayWidth, ArrayHeight);
            ListObjects = new DataObjects();
            listMovingFrames = new ArrayList();
            listMovingSequences = new ArrayList();
            flagSelectOnTree = false;
            // ucSlide shares the buffer, the object list and this form by reference, so edits made
            // here are seen by the slide view.
            ucSlide.cBuffer = cellbuffer;
            ucSlide.ListObjects = ListObjects;
            ucSlide.ParentForm = this;

            // Sets the starting zoom from the array size. The larger band decides, as in
            // newProject: a 100 x 200 array matches this check on height and the next one on
            // width, and stays at zoom level 0.
            if (ArrayWidth > 160 || ArrayHeight > 130)
            {
                zoom = Parameters.Zoom1;
                zoomLevel = 0;
            }
            else if (ArrayWidth > 40 && ArrayWidth <= 160 || ArrayHeight > 32 && ArrayHeight <= 130)
            {
                // zoom is compared before it is reassigned, so AddSpotInformationTab runs only
                // when the earlier zoom value equals Parameters.Zoom0.
                if (zoom == Parameters.Zoom0)
                {
                    AddSpotInformationTab();
                }
                zoom = Parameters.Zoom1;
                zoomLevel = 1;
            }

            // Separate from the chain above; a 30 x 20 array fails both earlier checks and lands
            // here at zoom level 2 with Zoom2.
            if (ArrayWidth <= 40 && ArrayHeight <= 32)
            {
                if (zoom == Parameters.Zoom0)
                {
                    AddSpotInformationTab();
                }
                zoom = Parameters.Zoom2;
                zoomLevel = 2;
            }

            // zoomLevel is given to ucSlide before ChangeZoom so the view uses the new level while
            // it redraws.
            ucSlide.zoomLevel = zoomLevel;
            ucSlide.ChangeZoom(startZoomRow, startZoomColumn, zoom);
            ucSlide.setArraySize(ArrayWidth, ArrayHeight);

            tvContextMenu = ctmnuTreeView;
            CopyFrame = null;
            cutFlag = false;
            clearFrame = 0;
            isSaved = true;
            isEmpty = true;
            OpenFileName = "";
            // -1 marks no frame, sequence or slide selected.
            selectedFrameIdx = -1;
            selectedSequenceIdx = -1;
            selectedControlSequenceIdx = -1;
            selectedSlideIdx = -1;
            numImportSequences = 0;
            numStochasticSequences = 0;
            parentClosing = false;
            cancelFlag = false;
            maxPeptideLength = 0;
            MotherSheetNum = 0;
            DaughterSheetNum = 0;

            getConfiguration();

            MySheets = new ArrayList();

            // AddGrid receives each index 0 through dynamic_length_min in order, so sheet i sits
            // at MySheets[i].
            for (int i = 0; i < dynamic_length_min + 1; i++) {
                AddGrid(i);
            }
            // Mono's TabControl, unlike Windows', selects no page it is given: General is selected here.
            tabSheets.SelectedIndex = 0;
            // Assigned after the sheets are built; the buffer holds the list itself, so later
            // insertGrid and RemoveGrid calls are seen through it.
            cellbuffer.Sheets = MySheets;

            cellbuffer.mainTree = treeView1;
            file = "";
            util = new utilities();

            alreadyLoading = false;
        }

        /// <summary>
        /// The three checks run in sequence and the last match wins: a 100 x 200 array first
        /// enables zoom in only, then the third check enables zoom out as well. A 30 x 20 array
        /// disables both.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {          
            LoadStringToForm();
            if (ArrayWidth <= 40 && ArrayHeight <= 32)
            {
                ToolStripButZoomInEnabled = false;
                ToolStripButZoomOutEnabled = false;
            }
            if (ArrayWidth > 40 && ArrayWidth <= 160 || ArrayHeight > 32 && ArrayHeight <= 130)
            {
                ToolStripButZoomInEnabled = true;
                ToolStripButZoomOutEnabled = false;
            }
            if (ArrayWidth > 160 || ArrayHeight > 130)
            {
                ToolStripButZoomInEnabled = true;
                ToolStripButZoomOutEnabled = true;
            }
            ((DesignerForm)parent).EnableStatusProgressBar(false);
            ((DesignerForm)parent).UpdateStatusLabel("Ready");
            // Nothing to undo at load.
            undoIndex = -1;
            undoObject = null;
            CopyMenuEnabled = false;
            CutMenuEnabled = false;
            PasteMenuEnabled = false;
            CSVMenuEnabled = false;
            NewSlideMenuEnabled = false;
            ToolStripArrayViewEnabled = true;
            SelectTabInformation(1);
            // Spaces become underscores and outer spaces are trimmed: a tab titled "New Array 1"
            // gives "New_Array_1".
            ProjectName = tabPag.Text.Trim().Replace(' ', '_');
            maintabControl.Select();
            // Set last, after every load step has finished.
            alreadyLoading = true;
        }

       

        /// <summary>
        /// The wizard gets the current frame count, frames, slides, array size and the table of the
        /// last sheet to place the new frame. A frame with Number 0 means nothing was made, and
        /// only the redraw runs.
        /// </summary>
        private void inputToolStripMenuItem_Click(object sender, EventArgs e) {
            frmWizard ufrmWizard = new frmWizard();

            ufrmWizard.NumberFrame = ListObjects.ListFrames.Count;
            ufrmWizard.ListFrames = ListObjects.ListFrames;
            // Reads the last sheet, so MySheets must hold at least one ucGridView at its end.
            ufrmWizard.GridTable = ((ucGridView)MySheets[MySheets.Count - 1]).GetTableValue();
            ufrmWizard.ListSlides = ListObjects.ListSlides;
            ufrmWizard.ArrayWidth = ArrayWidth;
            ufrmWizard.ArrayHeight = ArrayHeight;
            ufrmWizard.ShowDialog();
            PFrame frame = ufrmWizard.frame;
            if (frame.Number != 0) {
                // Sheets grow only when the new frame is longer than any before. Example: 4 sheets
                // (Count - 1 = 3) and a frame of length 6 give cont 3, dif 3, so three sheets are
                // inserted and Count becomes 7.
                if (maxPeptideLength < frame.PeptideLength) {
                    maxPeptideLength = frame.PeptideLength;
                    if ((MySheets.Count - 1) < maxPeptideLength) {
                        int cont = MySheets.Count - 1;
                        int dif = maxPeptideLength - cont;

                        for (int i = 0; i < dif; i++) {
                            insertGrid();
                        }
                        // Returns the tab strip to the first sheet after insertion.
                        tabSheets.SelectedIndex = 0;
                    }
                }

                // The frame is bound to the shared buffer before its data is written, and the
                // sheets are grown first so they already cover its length when UpdateDataToSheets
                // runs.
                frame.cBuffer = cellbuffer;
                frame.SetCellBuffer();
                AddObjectToList(frame);
                frame.UpdateData();
                frame.UpdateDataToSheets();

                // Makes the new frame the slide view's current object before the tree is rebuilt.
                ucSlide.ResetCurrentObject(frame);

                AddToTree();

                // Marks unsaved and non-empty; the array template menu is disabled once a frame
                // exists.
                isSaved = false;
                isEmpty = false;
                ((DesignerForm)parent).EnableArrayTemplateMenu(false);
            }
            // Redraws whether or not a frame was added.
            ucSlide.DrawPaint();
        }

        /// <summary>
        /// Same flow as the input wizard, but the dialog also gets the parent's ConfigurationFile.
        /// Public so the parent form can start it.
        /// </summary>
        public void OverlappingInput() {
            frmWizard ufrmWizard = new frmWizard();

            ufrmWizard.ConfigurationFile = ((DesignerForm)parent).ConfigurationFile;
            ufrmWizard.NumberFrame = ListObjects.ListFrames.Count;
            ufrmWizard.ListFrames = ListObjects.ListFrames;
            ufrmWizard.GridTable = ((ucGridView)MySheets[MySheets.Count - 1]).GetTableValue();
            ufrmWizard.ListSlides = ListObjects.ListSlides;
            ufrmWizard.ArrayWidth = ArrayWidth;
            ufrmWizard.ArrayHeight = ArrayHeight;

            ufrmWizard.ShowDialog();
            PFrame frame = ufrmWizard.frame;
            if (frame.Number != 0) {
                if (maxPeptideLength < frame.PeptideLength) {
                    maxPeptideLength = frame.PeptideLength;
                    if ((MySheets.Count - 1) < maxPeptideLength) {
                        int cont = MySheets.Count - 1;
                        int dif = maxPeptideLength - cont;

                        for (int i = 0; i < dif; i++) {
                            insertGrid();
                            // Called once per inserted sheet with 1 and the full frame list, so it
                            // runs dif times.
                            cellbuffer.UpdateDataToNewSheet(1, ListObjects.ListFrames);
                        }
                        tabSheets.SelectedIndex = 0;
                    }
                }

                frame.cBuffer = cellbuffer;
                frame.SetCellBuffer();
                AddObjectToList(frame);
                frame.UpdateData();
                frame.UpdateDataToSheets();

                ucSlide.ResetCurrentObject(frame);

                AddToTree();

                isSaved = false;
                isEmpty = false;
                ((DesignerForm)parent).EnableArrayTemplateMenu(false);
            }
            ucSlide.DrawPaint();
        }

        /// <summary>
        /// Permutation variant of the same add-frame flow; the shared steps, sheet growth and flags
        /// match OverlappingInput.
        /// </summary>
        private void permutationToolStripMenuItem_Click(object sender, EventArgs e) {
            frmPermutationWizard ufrmPermutationWizard = new frmPermutationWizard();

            ufrmPermutationWizard.ConfigurationFile = ((DesignerForm)parent).ConfigurationFile;
            ufrmPermutationWizard.NumberFrame = ListObjects.ListFrames.Count;
            ufrmPermutationWizard.ListFrames = ListObjects.ListFrames;
            ufrmPermutationWizard.GridTable = ((ucGridView)MySheets[MySheets.Count - 1]).GetTableValue();
            ufrmPermutationWizard.ListSlides = ListObjects.ListSlides;
            ufrmPermutationWizard.ArrayWidth = ArrayWidth;
            ufrmPermutationWizard.ArrayHeight = ArrayHeight;
            ufrmPermutationWizard.ShowDialog();
            PFrame frame = ufrmPermutationWizard.frame;
            if (frame.Number != 0) {
                if (maxPeptideLength < frame.PeptideLength) {
                    maxPeptideLength = frame.PeptideLength;
                    if ((MySheets.Count - 1) < maxPeptideLength) {
                        int cont = MySheets.Count - 1;
                        int dif = maxPeptideLength - cont;

                        for (int i = 0; i < dif; i++) {
                            insertGrid();
                            cellbuffer.UpdateDataToNewSheet(1, ListObjects.ListFrames);
                        }
                        tabSheets.SelectedIndex = 0;
                    }
                }

                frame.cBuffer = cellbuffer;
                frame.SetCellBuffer();
                AddObjectToList(frame);
                frame.UpdateData();
                frame.UpdateDataToSheets();

                ucSlide.ResetCurrentObject(frame);

                AddToTree();

                isSaved = false;
                isEmpty = false;
                ((DesignerForm)parent).EnableArrayTemplateMenu(false);
            }
            ucSlide.DrawPaint();
        }

        /// <summary>
        /// Public entry for the permutation wizard; identical in behavior to its menu handler.
        /// </summary>
        public void PermutationInput() {
            frmPermutationWizard ufrmPermutationWizard = new frmPermutationWizard();

            ufrmPermutationWizard.ConfigurationFile = ((DesignerForm)parent).ConfigurationFile;
            ufrmPermutationWizard.NumberFrame = ListObjects.ListFrames.Count;
            ufrmPermutationWizard.ListFrames = ListObjects.ListFrames;
            ufrmPermutationWizard.GridTable = ((ucGridView)MySheets[MySheets.Count - 1]).GetTableValue();
            ufrmPermutationWizard.ListSlides = ListObjects.ListSlides;
            ufrmPermutationWizard.ArrayWidth = ArrayWidth;
            ufrmPermutationWizard.ArrayHeight = ArrayHeight;
            ufrmPermutationWizard.ShowDialog();
            PFrame frame = ufrmPermutationWizard.frame;
            if (frame.Number != 0) {
                if (maxPeptideLength < frame.PeptideLength) {
                    maxPeptideLength = frame.PeptideLength;
                    if ((MySheets.Count - 1) < maxPeptideLength) {
                        int cont = MySheets.Count - 1;
                        int dif = maxPeptideLength - cont;

                        for (int i = 0; i < dif; i++) {
                            insertGrid();
                            cellbuffer.UpdateDataToNewSheet(1, ListObjects.ListFrames);
                        }
                        tabSheets.SelectedIndex = 0;
                    }
                }

                frame.cBuffer = cellbuffer;
                frame.SetCellBuffer();
                AddObjectToList(frame);
                frame.UpdateData();
                frame.UpdateDataToSheets();

                ucSlide.ResetCurrentObject(frame);

                AddToTree();

                isSaved = false;
                isEmpty = false;
                ((DesignerForm)parent).EnableArrayTemplateMenu(false);
            }
            ucSlide.DrawPaint();
        }

        /// <summary>
        /// Import wizard variant; the frame it returns is handled exactly as in the other wizard
        /// paths.
        /// </summary>
        private void importProteinListToolStripMenuItem_Click(object sender, EventArgs e) {
            frmImportWizard ufrmImportWizard = new frmImportWizard();

            ufrmImportWizard.ConfigurationFile = ((DesignerForm)parent).ConfigurationFile;
            ufrmImportWizard.NumberFrame = ListObjects.ListFrames.Count;
            ufrmImportWizard.ListFrames = ListObjects.ListFrames;
            ufrmImportWizard.GridTable = ((ucGridView)MySheets[MySheets.Count - 1]).GetTableValue();
            ufrmImportWizard.ListSlides = ListObjects.ListSlides;
            ufrmImportWizard.ArrayWidth = ArrayWidth;
            ufrmImportWizard.ArrayHeight = ArrayHeight;
            ufrmImportWizard.ShowDialog();
            PFrame frame = ufrmImportWizard.frame;
            if (frame.Number != 0) {
                if (maxPeptideLength < frame.PeptideLength) {
                    maxPeptideLength = frame.PeptideLength;
                    if ((MySheets.Count - 1) < maxPeptideLength) {
                        int cont = MySheets.Count - 1;
                        int dif = maxPeptideLength - cont;

                        for (int i = 0; i < dif; i++) {
                            insertGrid();
                            cellbuffer.UpdateDataToNewSheet(1, ListObjects.ListFrames);
                        }
                        tabSheets.SelectedIndex = 0;
                    }
                }

                frame.cBuffer = cellbuffer;
                frame.SetCellBuffer();
                AddObjectToList(frame);
                frame.UpdateData();
                frame.UpdateDataToSheets();

                ucSlide.ResetCurrentObject(frame);

                AddToTree();

                isSaved = false;
                isEmpty = false;
                ((DesignerForm)parent).EnableArrayTemplateMenu(false);
            }
            ucSlide.DrawPaint();
        }

        /// <summary>
        /// Public entry for the import wizard; identical in behavior to its menu handler.
        /// </summary>
        public void ImportedInput() {
            frmImportWizard ufrmImportWizard = new frmImportWizard();

            ufrmImportWizard.ConfigurationFile = ((DesignerForm)parent).ConfigurationFile;
            ufrmImportWizard.NumberFrame = ListObjects.ListFrames.Count;
            ufrmImportWizard.ListFrames = ListObjects.ListFrames;
            ufrmImportWizard.GridTable = ((ucGridView)MySheets[MySheets.Count - 1]).GetTableValue();
            ufrmImportWizard.ListSlides = ListObjects.ListSlides;
            ufrmImportWizard.ArrayWidth = ArrayWidth;
            ufrmImportWizard.ArrayHeight = ArrayHeight;
            ufrmImportWizard.ShowDialog();
            PFrame frame = ufrmImportWizard.frame;
            if (frame.Number != 0) {
                if (maxPeptideLength < frame.PeptideLength) {
                    maxPeptideLength = frame.PeptideLength;
                    if ((MySheets.Count - 1) < maxPeptideLength) {
                        int cont = MySheets.Count - 1;
                        int dif = maxPeptideLength - cont;
                        for (int i = 0; i < dif; i++) {
                            insertGrid();
                            cellbuffer.UpdateDataToNewSheet(1, ListObjects.ListFrames);
                        }
                        tabSheets.SelectedIndex = 0;
                    }
                }

                frame.cBuffer = cellbuffer;
                frame.SetCellBuffer();
                AddObjectToList(frame);
                frame.UpdateData();
                frame.UpdateDataToSheets();

                ucSlide.ResetCurrentObject(frame);

                AddToTree();

                isSaved = false;
                isEmpty = false;
                ((DesignerForm)parent).EnableArrayTemplateMenu(false);
            }
            ucSlide.DrawPaint();
        }

        /// <summary>
        /// Stochastic wizard variant of the same add-frame flow.
        /// </summary>
        private void addStochasticPeptidesToolStripMenuItem_Click(object sender, EventArgs e) {
            frmStochasticWizard ufrmStochasticWizard = new frmStochasticWizard();

            ufrmStochasticWizard.ConfigurationFile = ((DesignerForm)parent).ConfigurationFile;
            ufrmStochasticWizard.NumberFrame = ListObjects.ListFrames.Count;
            ufrmStochasticWizard.ListFrames = ListObjects.ListFrames;
            ufrmStochasticWizard.GridTable = ((ucGridView)MySheets[MySheets.Count - 1]).GetTableValue();
            ufrmStochasticWizard.ListSlides = ListObjects.ListSlides;
            ufrmStochasticWizard.ArrayWidth = ArrayWidth;
            ufrmStochasticWizard.ArrayHeight = ArrayHeight;
            ufrmStochasticWizard.ShowDialog();
            PFrame frame = ufrmStochasticWizard.frame;
            if (frame.Number != 0) {
                if (maxPeptideLength < frame.PeptideLength) {
                    maxPeptideLength = frame.PeptideLength;
                    if ((MySheets.Count - 1) < maxPeptideLength) {
                        int cont = MySheets.Count - 1;
                        int dif = maxPeptideLength - cont;

                        for (int i = 0; i < dif; i++) {
                            insertGrid();
                            cellbuffer.UpdateDataToNewSheet(1, ListObjects.ListFrames);
                        }
                        tabSheets.SelectedIndex = 0;
                    }
                }

                frame.cBuffer = cellbuffer;
                frame.SetCellBuffer();
                AddObjectToList(frame);
                frame.UpdateData();
                frame.UpdateDataToSheets();

                ucSlide.ResetCurrentObject(frame);

                AddToTree();

                isSaved = false;
                isEmpty = false;
                ((DesignerForm)parent).EnableArrayTemplateMenu(false);
            }
            ucSlide.DrawPaint();
        }

        /// <summary>
        /// Public entry for the stochastic wizard; identical in behavior to its menu handler.
        /// </summary>
        public void StochasticInput() {
            frmStochasticWizard ufrmStochasticWizard = new frmStochasticWizard();

            ufrmStochasticWizard.ConfigurationFile = ((DesignerForm)parent).ConfigurationFile;
            ufrmStochasticWizard.NumberFrame = ListObjects.ListFrames.Count;
            ufrmStochasticWizard.ListFrames = ListObjects.ListFrames;
            ufrmStochasticWizard.GridTable = ((ucGridView)MySheets[MySheets.Count - 1]).GetTableValue();
            ufrmStochasticWizard.ListSlides = ListObjects.ListSlides;
            ufrmStochasticWizard.ArrayWidth = ArrayWidth;
            ufrmStochasticWizard.ArrayHeight = ArrayHeight;
            ufrmStochasticWizard.ShowDialog();
            PFrame frame = ufrmStochasticWizard.frame;
            if (frame.Number != 0) {
                if (maxPeptideLength < frame.PeptideLength) {
                    maxPeptideLength = frame.PeptideLength;
                    if ((MySheets.Count - 1) < maxPeptideLength) {
                        int cont = MySheets.Count - 1;
                        int dif = maxPeptideLength - cont;

                        for (int i = 0; i < dif; i++) {
                            insertGrid();
                            cellbuffer.UpdateDataToNewSheet(1, ListObjects.ListFrames);
                        }
                        tabSheets.SelectedIndex = 0;
                    }
                }

                frame.cBuffer = cellbuffer;
                frame.SetCellBuffer();
                AddObjectToList(frame);
                frame.UpdateData();
                frame.UpdateDataToSheets();

                ucSlide.ResetCurrentObject(frame);

                AddToTree();

                isSaved = false;
                isEmpty = false;
                ((DesignerForm)parent).EnableArrayTemplateMenu(false);
            }
            ucSlide.DrawPaint();
        }

        //Method to create a new project
        private void newProject() {
            // Names the form and its tab "New Array 1"; ProjectName below is derived from the tab
            // text.
            this.Text = "New Array 1";
            setTabPageText(tabPag, this.Text);

            file = "";
            ClearInformation();
            isSaved = true;
            isEmpty = true;

            // Clearing the tree, objects, buffer and slide selection together keeps the views from
            // pointing at removed frames.
            if (treeView1.Nodes != null)
            {
                treeView1.Nodes.Clear();
            }
            ListObjects.Clear();
            cellbuffer.Clear();
            ucSlide.ClearCurrentObject();

            // selectedSequenceIdx is not reset here, unlike in the constructor.
            selectedFrameIdx = -1;
            selectedSlideIdx = -1;
            selectedControlSequenceIdx = -1;

            CopyFrame = null;
            undoObject = null;
            // Undo is disabled and the menus reset through the parent, so parent must be a
            // DesignerForm.
            EnableUndo(false);

            ((DesignerForm)parent).EnableCopyMenu(false);
            ((DesignerForm)parent).EnableCutMenu(false);
            ((DesignerForm)parent).EnablePasteMenu(false);
            ((DesignerForm)parent).EnableCSVMenu(false);
            ((DesignerForm)parent).EnableArrayTemplateMenu(true);

            ((ucGeneralGrid)MySheets[0]).ClearSheet();
            // Removes from the last index down to 0 so earlier indices stay valid: with 5 sheets
            // it removes 4, 3, 2, 1 and 0, leaving the list empty before the rebuild.
            for (int i = MySheets.Count; i > 0; i--) {
                RemoveGrid(i - 1);
            }
            // Rebuilds dynamic_length_min + 1 sheets, the same count the constructor creates.
            for (int i = 0; i < dynamic_length_min + 1; i++) {
                AddGrid(i);
            }
            // Mono's TabControl, unlike Windows', selects no page it is given: General is selected here.
            tabSheets.SelectedIndex = 0;
            maxPeptideLength = 0;
            startZoomRow = 0;
            startZoomColumn = 0;

            // Unlike the constructor, these three checks are separate and the last match wins. For
            // a 100 x 200 array, the second sets zoom level 1 and the third resets it to 0 with
            // Zoom1, the same end state as the constructor.
            if (ArrayWidth <= 40 && ArrayHeight <= 32)
            {
                if (zoom == Parameters.Zoom0)
                {
                    AddSpotInformationTab();
                }
                zoom = Parameters.Zoom2;
                zoomLevel = 2;
            }

            if (ArrayWidth > 40 && ArrayWidth <= 160 || ArrayHeight > 32 && ArrayHeight <= 130)
            {
                if (zoom == Parameters.Zoom0)
                {
                    AddSpotInformationTab();
                }
                zoom = Parameters.Zoom1;
                zoomLevel = 1;
            }

            // Large arrays keep Zoom1 but zoom level 0, matching the constructor.
            if (ArrayWidth > 160 || ArrayHeight > 130)
            {
                zoom = Parameters.Zoom1;
                zoomLevel = 0;
            }

            // Here setArraySize runs before ChangeZoom, the reverse of the constructor's order.
            ucSlide.zoomLevel = zoomLevel;
            ucSlide.setArraySize(ArrayWidth, ArrayHeight);
            ucSlide.ChangeZoom(startZoomRow, startZoomColumn, zoom);
            SelectTabInformation(1);
            ProjectName = tabPag.Text.Trim().Replace(' ', '_');
            ucSlide.DrawPaint();
        }

        /// <summary>
        /// Drops every dot and parses the rest as one integer: "1.2.3" gives 123. Any other
        /// non-digit character makes Convert.ToInt32 throw a FormatException.
        /// </summary>
        private int ConvertVersion(String version)
        {
            version = version.Replace(".", "");
            return Convert.ToInt32(version);
        }
    }
}
