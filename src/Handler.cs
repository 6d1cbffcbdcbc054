/*
 * Turns mouse input on a zoomable cell grid into selecting, dragging, copying, drawing and
 * resizing frames, control sequences and slides, keeping ListObjects and the cell map in cBuffer
 * in step. The mode in userOperator picks the branch each handler takes. A press records the
 * grabbed object, a clone in copyObject and the grab offset Dx/Dy. Moves draw the clone's outline
 * at a clamped position and can start a timer that scrolls near the panel edges. The release
 * checks the clone's cells, then commits or rolls back and raises events; cBuffer, ListObjects,
 * image0 and parentControl must be set first.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace ValnoNo
{
    public class Handler
    {
        /// <summary>
        /// Cell pitch read once when the Handler is built. The spot click in LMouseDown divides a
        /// pixel by twice this value to get a column, while GetObject reads Parameters directly, or
        /// the cBuffer values at Zoom0.
        /// </summary>
        private float XDistant = Parameters.SlideView_XDistant;
        /// <summary>
        /// Row counterpart of XDistant, used the same way for the row of the spot click.
        /// </summary>
        private float YDistant = Parameters.SlideView_YDistant;

        #region Define events
        // for event
        public event SelectObjectEventHandler SelectObject;
        /// <summary>
        /// Raised on release after a frame is moved. The args carry the drop pixel position, the
        /// frame's one-based Number, and its former StartColumn/StartRow in Column and Row.
        /// </summary>
        public event PositionChangedEventHandler PositionChanged;
        /// <summary>
        /// Raised while a frame is dragged, from moves, scroll changes and timer ticks, with the
        /// outline's top-left pixel and the zero-based frame index. Moves with ctrl held and ticks
        /// in copy mode do not raise it.
        /// </summary>
        public event PositionChangingEventHandler PositionChanging;
        /// <summary>
        /// Raised after a ctrl copy of a frame is committed. The args carry the new frame's Number,
        /// which is also put in IDCopyFrame.
        /// </summary>
        public event CopyFrameEventHandler CopyFrame;
        /// <summary>
        /// Raised when a slide is created: with Error 0 and the new ID after it joins ListSlides,
        /// or with Error 1 when a slide drawn with the mouse overlaps something and is erased.
        /// </summary>
        public event CreateSlideEventHandler CreateSlide;
        /// <summary>
        /// Raised at the end of a resize gesture: with Error 0 plus position, size and ID when the
        /// slide passes CheckSlide, or with Error 1 when it was large enough but collided and its
        /// size was rolled back.
        /// </summary>
        public event ResizeEventHandler ResizeSlide;
        /// <summary>
        /// Raised after a slide moves. The args carry its ID, its former StartColumn/StartRow, and
        /// the press-time clones of the frames and sequences that moved with it.
        /// </summary>
        public event SlidePositionMovedEventHandler SlideChangePos;
        /// <summary>
        /// Raised after a ctrl drag adds a copy of a slide, carrying the copy's ID with Error 0.
        /// </summary>
        public event CopySlideEventHandler CopySlide;
        /// <summary>
        /// Raised in SELECT_SPOT mode with the row and column of the clicked cell, when that cell
        /// lies below the grid's width and height.
        /// </summary>
        public event SelectSpotEventHandler SelectSpot;
        /// <summary>
        /// Raised after a control sequence is dropped at a new position, carrying its ID and its
        /// former StartRow/StartColumn.
        /// </summary>
        public event ControlSequencePositionChangedEventHandler SequencePosChanged;
        #endregion

        #region Class Members
        /// <summary>
        /// Zoom in percent. Panel pixel spans are divided by zoom * 0.01 to get image units, so at
        /// 200 a 600-pixel panel covers 300 units. The value is passed to every Select, Draw and
        /// UpdateData call and is compared with Parameters.Zoom0 in GetObject.
        /// </summary>
        public int zoom;
        /// <summary>
        /// Current interaction mode, which every mouse handler branches on. GetObject returns
        /// slides only in SELECT_SLIDE, and frames or sequences only in SELECT_SEQUENCE.
        /// </summary>
        private EnumOperator userOperator;

        /// <summary>
        /// View whose Graphic receives the drawing done by LoadData and LoadSlide, and whose Width
        /// and Height bound the scroll calculations.
        /// </summary>
        private SlideView virImage;
        /// <summary>
        /// View whose Image is cloned into cBuffer.bitmap0 on each left press and at the start of a
        /// slide resize.
        /// </summary>
        private SlideView virImage0;
        [NonSerialized]
        private System.Windows.Forms.Control parentControl;
        /// <summary>
        /// DrawingFrame copies that LoadData rebuilds and Draw paints. They are separate from the
        /// model frames in ListObjects.ListFrames.
        /// </summary>
        private ArrayList objects;
        /// <summary>
        /// Selected object. Each selection change first clears isSelect on the old object and
        /// redraws it, then sets isSelect on the new one and redraws it.
        /// </summary>
        public DrawingObject currentObject;
        /// <summary>
        /// Clone of the object taken at press time. Drag outlines are drawn from it, and its
        /// StartRow/StartColumn are the drop target checked on release. Its X2/Y2 serve as width
        /// and height for clamping, and during a slide resize it holds the size to roll back to.
        /// </summary>
        private DrawingObject copyObject;
        /// <summary>
        /// True from a left press that runs to its end until the next release; LMouseMove does
        /// nothing while it is false. The press in association mode returns before setting it.
        /// </summary>
        private bool isMousePressing;
        /// <summary>
        /// Offset from the grabbed object's top-left to the press point, so the pointer minus this
        /// offset is the outline's top-left. Example: a frame at X = 40 pressed at x = 55 gives Dx
        /// = 15, and moving to x = 100 draws the outline at 85.
        /// </summary>
        private float Dx, Dy;
        /// <summary>
        /// Object position at press time. LMouseUp declares locals with the same names for cell
        /// positions, and those hide these fields there.
        /// </summary>
        private float oldX, oldY;
        /// <summary>
        /// Set by any move while the button is held. LMouseUp commits drags only when it is set;
        /// otherwise only a pending new slide clicked in place is handled, and the flag is cleared
        /// at the end of the drag path.
        /// </summary>
        private bool mouseMoveFlag;
        /// <summary>
        /// Last pointer position in image units. A repeated move to the same point returns early,
        /// and timer ticks and scroll updates place the outline from this value. While a new slide
        /// is drawn it keeps the press point, which anchors the rectangle.
        /// </summary>
        private float mouseX, mouseY;
        /// <summary>
        /// Pointer offset from the viewport's top-left, saved when the pointer crosses a border.
        /// scroll_ValueChanged adds it to the new viewport origin, so the pointer keeps its place
        /// in the view while the content scrolls under it.
        /// </summary>
        private float mouseGapX, mouseGapY;
        /// <summary>
        /// Set by each timer tick and cleared when the timer stops or a drag is released.
        /// scroll_ValueChanged moves the outline only while it is true, so ordinary scrolling drags
        /// nothing.
        /// </summary>
        private bool timerScroll;
        /// <summary>
        /// Auto-scroll thresholds in image units, 10 units inside the visible area. A held pointer
        /// beyond one of them starts the timer, and timer_Tick reads them to choose the scroll
        /// direction.
        /// </summary>
        private float leftBorder, rightBorder, topBorder, bottomBorder;
        /// <summary>
        /// Controls captured by the latest drag move, so that timer_Tick, which receives no
        /// arguments, can read and step them.
        /// </summary>
        private HScrollBar hScrollBar;
        private VScrollBar vScrollBar;
        private int curX, curY;
        private Panel panel;
        private SlideView limage;

        /// <summary>
        /// Cell map shared with the slides. It reports which frame, sequence or slide index covers
        /// a cell, holds the bitmap0 snapshot, and is handed to each new Slide.
        /// </summary>
        public CellBuffer cBuffer;
        /// <summary>
        /// Model lists of frames, control sequences and slides. Every check scans them and every
        /// committed change updates them.
        /// </summary>
        public DataObjects ListObjects;

        /// <summary>
        /// 200 ms timer started by drag moves near an edge; each tick scrolls a little and redraws
        /// the outline.
        /// </summary>
        private Timer timer;

        /// <summary>
        /// DrawingSlide copies that LoadSlide rebuilds and Draw paints after the frames.
        /// </summary>
        private ArrayList slides;
        /// <summary>
        /// Slide being drawn out from a press on empty space. LMouseMove extends it, and LMouseUp
        /// validates it and then adds it to ListSlides or erases it. Several methods declare a
        /// local with the same name.
        /// </summary>
        private Slide slide;

        /// <summary>
        /// True from a press made with a sizing cursor until release. While it is set, LMouseMove
        /// resizes the current slide instead of moving it.
        /// </summary>
        private bool resizeFlag;
        /// <summary>
        /// Edge being dragged: 0 for the right edge (SizeWE), 1 for the bottom edge (SizeNS), 2 for
        /// the bottom-right corner (SizeNWSE). It is -1 after release.
        /// </summary>
        private int directionResize;
        /// <summary>
        /// Makes LMouseMove clear the resized slide's data on the first move of a resize only;
        /// reset to 0 on release.
        /// </summary>
        private int flagClearSlide;

        /// <summary>
        /// Set by a ctrl press on a frame or control sequence. A ctrl release while it is set
        /// copies the frame instead of moving it; it is cleared on release.
        /// </summary>
        private bool copyMode;
        private int copyID;

        /// <summary>
        /// True when a press has grabbed a slide to move it. A resize press clears it, as does
        /// starting a new slide when no slide was current, and the release clears it once the move
        /// is handled.
        /// </summary>
        private bool moveSlide;
        /// <summary>
        /// Set by a ctrl press on a slide. A ctrl release while it is set adds a copy of the slide
        /// instead of moving it.
        /// </summary>
        private bool copySlideMode;

        /// <summary>
        /// True from NewSlide until the release that places or discards the pending slide. While it
        /// is set, a press inside the pending slide grabs it for moving.
        /// </summary>
        private bool initializeSlide;
        /// <summary>
        /// Pending slide built by NewSlide. It joins ListSlides only after passing CheckSlide on
        /// release.
        /// </summary>
        private DrawingObject initializeSlideObj;

        /// <summary>
        /// Clones, taken at press time, of the frames the grabbed slide contains. On release they
        /// are matched by Number to the live frames, which are shifted with the slide and skipped
        /// by the overlap checks for the move.
        /// </summary>
        private ArrayList listMovingFrames;
        /// <summary>
        /// Clones of the control sequences the grabbed slide contains, matched by ID in the same
        /// way.
        /// </summary>
        private ArrayList listMovingSequences;
        /// <summary>
        /// Grid size in cells, set by setArraySize. The image spans 2 * XDistant * ArrayWidth
        /// pixels across, e.g. 200 with XDistant 5 and 20 cells, and cell positions must stay below
        /// these counts.
        /// </summary>
        public int ArrayWidth, ArrayHeight;

        /// <summary>
        /// When true, left clicks in the frame and sequence modes toggle background control
        /// sequences on handleFrame instead of selecting and dragging.
        /// </summary>
        private bool associateBackgroundControls;
        private PFrame handleFrame; //this frame is used to handle background control, associating and removing
        #endregion

        #region Public properties
        /// <summary>
        /// Same field that SetOperator writes.
        /// </summary>
        public EnumOperator Operator
        {
            get { return this.userOperator; }
            set { this.userOperator = value; }
        }

        public SlideView image
        {
            get { return this.virImage; }
            set { this.virImage = value; }
        }
        public SlideView image0
        {
            get { return this.virImage0; }
            set { this.virImage0 = value; }
        }

        /// <summary>
        /// Store a list of frame.
        /// </summary>
        public ArrayList Objects
        {
            get { return this.objects; }
            set { this.objects = value; }
        }

        /// <summary>
        /// Store a list of slide.
        /// </summary>
        public ArrayList Slides
        {
            get { return this.slides; }
            set { this.slides = value; }
        }

        /// <summary>
        /// Determines the parent container.
        /// </summary>
        public System.Windows.Forms.Control ParentControl
        {
            get { return this.parentControl; }
            set { this.parentControl = value; }
        }
        #endregion

        #region Constructor
        // Default constructor
        public Handler()
        {
            // Every mode flag starts false, so the first press sees no pending drag, copy, resize
            // or new slide.
            this.isMousePressing = false;
            this.mouseMoveFlag = false;
            this.resizeFlag = false;
            this.copyMode = false;
            this.moveSlide = false;
            this.copySlideMode = false;
            this.initializeSlide = false;
            this.timerScroll = false;
            this.copyID = -1;

            this.flagClearSlide = 0;

            // The timer is created stopped; only LMouseMove starts it.
            this.timer = new Timer();
            this.timer.Tick += new EventHandler(timer_Tick);
            this.timer.Interval = 200; //0.2s

            this.listMovingFrames = new ArrayList();
            this.listMovingSequences = new ArrayList();

            this.objects = new ArrayList();
            this.slides = new ArrayList();

            // Starts in sequence mode, where clicks pick control sequences and frames.
            this.userOperator = EnumOperator.SELECT_SEQUENCE;

            // Association mode starts off, with no target frame.
            this.associateBackgroundControls = false;
            this.handleFrame = null;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Returns a fresh DrawingObject. The coordinates are not read and nothing is added to any
        /// list.
        /// </summary>
        public DrawingObject AddObject(int x, int y)
        {
            return new DrawingObject();
        }
        /// <summary>
        /// Draw objects and slides in graphic area
        /// </summary>
        public void Draw(System.Drawing.Graphics g)
        {
            // The selection outline is drawn before the objects, so frames and slides painted
            // afterwards lie on top of it.
            if (this.currentObject != null)
            {
                if (this.userOperator == EnumOperator.SELECT_FRAME ||
                    this.userOperator == EnumOperator.SELECT_SLIDE)
                {
                    this.currentObject.DrawBound(g);
                }
                // In sequence mode the selected object also gets its sequence outline.
                if (this.userOperator == EnumOperator.SELECT_SEQUENCE)
                {
                    this.currentObject.DrawBound(g);
                    this.currentObject.DrawSequenceBound(g);
                }
            }

            for (int i = 0; i < objects.Count; i++)
            {
                 ((DrawingObject)objects[i]).Draw(g);
            }
            // Slides are painted after frames, so they cover frames where the two overlap.
            for (int i = 0; i < slides.Count; i++)
            {
                ((DrawingObject)slides[i]).Draw(g);
            }
            g.Flush();
        }
        /// <summary>
        /// Right press. It drops the old selection, picks the object at the cell, and marks frames
        /// and control sequences (or slides in slide mode) as selected. It then shows the object's
        /// context menu at the given point relative to parentControl and raises SelectObject with
        /// FunctionType 2; other modes do nothing.
        /// </summary>
        public void RMouseDown(int x, int y, int realMouseX, int realMouseY)
        {
            if (this.userOperator == EnumOperator.SELECT_FRAME || 
                this.userOperator == EnumOperator.SELECT_SEQUENCE)
            {   // clear current information
                // Each type gets its own cast because Select is called on the concrete type;
                // slides also refresh their data.
                if (this.currentObject != null)
                {
                    if (this.currentObject as PFrame != null)
                    {
                        ((PFrame)this.currentObject).isSelect = false;
                        ((PFrame)this.currentObject).Select(this.zoom);
                    }
                    if (this.currentObject as Sequence != null)
                    {
                        ((Sequence)this.currentObject).isSelect = false;
                        ((Sequence)this.currentObject).Select(this.zoom);
                    }
                    if (this.currentObject as Permuation != null)
                    {
                        ((Permuation)this.currentObject).isSelect = false;
                        ((Permuation)this.currentObject).Select(this.zoom);
                    }
                    if (this.currentObject as ControlSequence != null)
                    {
                        ((ControlSequence)this.currentObject).isSelect = false;
                        ((ControlSequence)this.currentObject).Select(this.zoom);
                    }
                    if (this.currentObject as Slide != null)
                    {
                        ((Slide)this.currentObject).isSelect = false;
                        ((Slide)this.currentObject).Select(this.zoom);
                        ((Slide)currentObject).UpdateData(this.zoom);
                    }
                }
                //Get mouse point
                this.currentObject = this.GetObject(x, y);

                // Every object found gets its menu, but only frames and control sequences are
                // marked selected and reported.
                if (this.currentObject != null)
                {
                    MyEventArgs e = new MyEventArgs();
                    if (this.currentObject as PFrame != null)
                    {
                        ((PFrame)this.currentObject).isSelect = true;
                        ((PFrame)this.currentObject).Select(this.zoom);
                    }
                    if (this.currentObject as ControlSequence != null)
                    {
                        ((ControlSequence)this.currentObject).isSelect = true;
                        ((ControlSequence)this.currentObject).Select(this.zoom);
                    }
                    // The menu is shown before SelectObject is raised.
                    this.currentObject.Menu.Show(this.parentControl,
                        new System.Drawing.Point(realMouseX, realMouseY));
                    if (this.currentObject as PFrame != null)
                    {
                        // Number is one-based and the event index zero-based, so frame 3 is
                        // reported as index 2.
                        e.FrameIndex = ((PFrame)this.currentObject).Number - 1;

                        e.FunctionType = 2;
                        e.SelectType = EnumType.FRAME;

                        this.OnSelectObjectEvent(e);
                    }
                    if (this.currentObject as ControlSequence != null)
                    {
                        // Control sequence IDs are one-based too and are reported as ID - 1.
                        e.FrameIndex = ((ControlSequence)this.currentObject).ID - 1;
                        e.FunctionType = 2;
                        e.SelectType = EnumType.CONTROL_SEQ;

                        this.OnSelectObjectEvent(e);
                    }
                }
            }
            if (this.userOperator == EnumOperator.SELECT_SLIDE)
            {   //clear current information
                if (this.currentObject != null)
                {
                    if (this.currentObject as PFrame != null)
                    {
                        ((PFrame)this.currentObject).isSelect = false;
                        ((PFrame)this.currentObject).Select(this.zoom);
                    }
                    if (this.currentObject as Sequence != null)
                    {
                        ((Sequence)this.currentObject).isSelect = false;
                        ((Sequence)this.currentObject).Select(this.zoom);
                    }
                    if (this.currentObject as Permuation != null)
                    {
                        ((Permuation)this.currentObject).isSelect = false;
                        ((Permuation)this.currentObject).Select(this.zoom);
                    }
                    if (this.currentObject as Slide != null)
                    {
                        ((Slide)this.currentObject).isSelect = false;
                        ((Slide)this.currentObject).Select(this.zoom);
                        ((Slide)currentObject).UpdateData(this.zoom);
                    }
                }
                //Get mouse point
                this.currentObject = this.GetObject(x, y);

                // In slide mode only a slide gets a menu and an event; a miss leaves currentObject
                // null.
                if (this.currentObject != null && this.currentObject as Slide != null)
                {
                    ((Slide)this.currentObject).isSelect = true;
                    ((Slide)this.currentObject).Select(this.zoom);
                    this.currentObject.Menu.Show(this.parentControl,
                        new System.Drawing.Point(realMouseX, realMouseY));
                    MyEventArgs e = new MyEventArgs();
                    e.FrameIndex = this.currentObject.ID - 1;
                    e.FunctionType = 2;
                    e.SelectType = EnumType.SLIDE;

                    this.OnSelectObjectEvent(e);
                }
            }
        }

        /// <summary>
        /// Right-button moves and releases are accepted and ignored.
        /// </summary>
        public void RMouseMove(int x, int y)
        {
        }
        public void RMouseUp(int x, int y)
        {
        }

        /// <summary>
        /// Left press, dispatched on userOperator. It reports a spot, toggles background controls,
        /// grabs a frame or control sequence for dragging, grabs a slide for moving or resizing, or
        /// starts drawing a new slide. It records the grabbed object, its clone and the grab
        /// offset, then marks the button as held.
        /// </summary>
        public void LMouseDown(int x, int y, bool controlkey)
        {
            // Removes the previous object's highlight before the mode branches run. This helper
            // has no control sequence case; the branches below deselect control sequences
            // themselves.
            this.UnselectCurrentObject();
            // Snapshot of image0, taken on every left press whatever the mode.
            this.cBuffer.bitmap0 = (Bitmap)this.image0.Image.Clone();
            if (this.userOperator == EnumOperator.SELECT_SPOT)
            {   // clear current information
                if (this.currentObject != null)
                {
                    if (this.currentObject as PFrame != null)
                    {
                        ((PFrame)this.currentObject).isSelect = false;
                        ((PFrame)this.currentObject).Select(this.zoom);
                    }
                    if (this.currentObject as Sequence != null)
                    {
                        ((Sequence)this.currentObject).isSelect = false;
                        ((Sequence)this.currentObject).Select(this.zoom);
                    }
                    if (this.currentObject as Permuation != null)
                    {
                        ((Permuation)this.currentObject).isSelect = false;
                        ((Permuation)this.currentObject).Select(this.zoom);
                    }
                    if (this.currentObject as ControlSequence != null)
                    {
                        ((ControlSequence)this.currentObject).isSelect = false;
                        ((ControlSequence)this.currentObject).Select(this.zoom);
                    }
                    if (this.currentObject as Slide != null)
                    {
                        ((Slide)this.currentObject).isSelect = false;
                        ((Slide)this.currentObject).Select(this.zoom);
                        ((Slide)currentObject).UpdateData(this.zoom);
                    }
                }

                // Pixel to cell: col = x / (2 * XDistant), truncated, so with XDistant 5 a press
                // at x = 37 lands in column 3. Only the upper bounds are tested before the event
                // is raised.
                int col = (int)(x / (2 * this.XDistant));
                int row = (int)(y / (2 * this.YDistant));
                if (col < this.ArrayWidth && row < this.ArrayHeight)
                {
                    SpotEventArgs e = new SpotEventArgs(row, col);
                    this.OnSelectSpotEvent(e);
                }
            }
            if (this.userOperator == EnumOperator.SELECT_FRAME ||
                this.userOperator == EnumOperator.SELECT_SEQUENCE)
            {
                // Association mode ends this press early without setting isMousePressing, so the
                // moves that follow do no dragging.
                if (this.associateBackgroundControls)
                {
                    //********* ASSOCIATE BACKGROUND MODE *************
                    MyEventArgs e = new MyEventArgs();
                    this.currentObject = this.GetObject(x, y);
                    if (this.currentObject != null && this.currentObject as ControlSequence != null)
                    {
                        //select and deselect background control sequence
                        ControlSequence cs = (ControlSequence)this.currentObject;
                        // Only control sequences with ControlType 1 can be toggled. Any other hit
                        // just becomes currentObject and the press ends.
                        if (cs.ControlType == 1)
                        {
                            // Flipping isSelect both redraws the highlight and decides whether the
                            // ID is added to handleFrame's list or removed from it.
                            cs.isSelect = !cs.isSelect;
                            cs.Select(zoom);
                            if (cs.isSelect)
                            {
                                if (handleFrame != null)
                                    handleFrame.ListAssociateBackgroundControls.Add(cs.ID);
                            }
                            else
                            {
                                // Removes the first matching entry. The list holds boxed IDs, so
                                // each one is unboxed for the comparison.
                                for (int i = 0; i < handleFrame.ListAssociateBackgroundControls.Count; i++)
                                {
                                    if (cs.ID == (int)handleFrame.ListAssociateBackgroundControls[i])
                                    {
                                        handleFrame.ListAssociateBackgroundControls.RemoveAt(i);
                                        break;
                                    }
                                }
                            }
                            e.FrameIndex = ((ControlSequence)this.currentObject).ID - 1;
                            e.FunctionType = 2;
                            e.SelectType = EnumType.CONTROL_SEQ;
                            // With ctrl held the toggle is silent; without ctrl, SelectObject is
                            // raised.
                            if (controlkey == false)
                                this.OnSelectObjectEvent(e);
                        }
                        else
                            return;
                    }
                    return;
                }
                else
                {
                    // Normal mode clears the old highlight before choosing the new object. That
                    // includes the background sequences the old frame lists by ID.
                    if (this.currentObject != null)
                    {
                        if (this.currentObject as PFrame != null)
                        {
                            ((PFrame)this.currentObject).isSelect = false;
                            ((PFrame)this.currentObject).Select(this.zoom);

                            // Each associated ID is looked up by scanning ListSequences, so an ID
                            // with no matching sequence is skipped.
                            foreach (int id in ((PFrame)this.currentObject).ListAssociateBackgroundControls)
                            {
                                foreach (ControlSequence cs in ListObjects.ListSequences)
                                {
                                    if (id == cs.ID)
                                    {
                                        cs.isSelect = false;
                                        cs.Select(zoom);
                                    }
                                }
                            }
                        }
                        if (this.currentObject as Sequence != null)
                        {
                            ((Sequence)this.currentObject).isSelect = false;
                            ((Sequence)this.currentObject).Select(this.zoom);
                        }
                        if (this.currentObject as Permuation != null)
                        {
                            ((Permuation)this.currentObject).isSelect = false;
                            ((Permuation)this.currentObject).Select(this.zoom);
                        }
                        if (this.currentObject as ControlSequence != null)
                        {
                            ((ControlSequence)this.currentObject).isSelect = false;
                            ((ControlSequence)this.currentObject).Select(this.zoom);
                        }
                        if (this.currentObject as Slide != null)
                        {
                            ((Slide)this.currentObject).isSelect = false;
                            ((Slide)this.currentObject).Select(this.zoom);
                            ((Slide)currentObject).UpdateData(this.zoom);
                        }
                    }
                    //Get mouse point
                    this.currentObject = this.GetObject(x, y);

                    // A hit is highlighted, cloned into copyObject and given a grab offset, so a
                    // following drag can move it.
                    if (this.currentObject != null)
                    {
                        MyEventArgs e = new MyEventArgs();
                        if (this.currentObject as PFrame != null)
                        {
                            ((PFrame)this.currentObject).isSelect = true;
                            ((PFrame)this.currentObject).Select(this.zoom);

                            //select background control sequences are associated to frame
                            foreach (int id in ((PFrame)this.currentObject).ListAssociateBackgroundControls)
                            {
                                foreach (ControlSequence cs in ListObjects.ListSequences)
                                {
                                    if (id == cs.ID)
                                    {
                                        cs.isSelect = true;
                                        cs.Select(zoom);
                                    }
                                }
                            }

                            // The drag outline and the drop check use the clone; the frame itself
                            // stays put until release. A ctrl press arms copy mode.
                            this.copyObject = ((PFrame)this.currentObject).Clone();
                            if (controlkey == true)
                                copyMode = true;

                            oldX = ((PFrame)this.currentObject).X;
                            oldY = ((PFrame)this.currentObject).Y;

                            this.Dx = x - ((PFrame)this.currentObject).X;
                            this.Dy = y - ((PFrame)this.currentObject).Y;
                            mouseX = x;
                            mouseY = y;

                            // Frames report Number - 1, while plain sequences and permutations
                            // report FrameIdx and ID unchanged.
                            e.FrameIndex = ((PFrame)this.currentObject).Number - 1;

                            e.FunctionType = 2;
                            e.SelectType = EnumType.FRAME;

                            // With ctrl held the event is held back.
                            if (controlkey == false)
                                this.OnSelectObjectEvent(e);
                        }
                        if (this.currentObject as Sequence != null)
                        {
                            ((Sequence)this.currentObject).isSelect = true;
                            ((Sequence)this.currentObject).Select(this.zoom);

                            e.FrameIndex = ((Sequence)this.currentObject).FrameIdx;
                            e.SeqIndex = ((Sequence)this.currentObject).ID;

                            e.FunctionType = 2;
                            e.SelectType = EnumType.SEQUENCE;

                            this.OnSelectObjectEvent(e);
                        }
                        if (this.currentObject as Permuation != null)
                        {
                            ((Permuation)this.currentObject).isSelect = true;
                            ((Permuation)this.currentObject).Select(this.zoom);

                            e.FrameIndex = ((Permuation)this.currentObject).FrameIdx;
                            e.SeqIndex = ((Permuation)this.currentObject).ID;

                            e.FunctionType = 2;
                            e.SelectType = EnumType.PERMUTATION;

                            this.OnSelectObjectEvent(e);
                        }
                        if (this.currentObject as ControlSequence != null)
                        {
                            ((ControlSequence)this.currentObject).isSelect = true;
                            ((ControlSequence)this.currentObject).Select(this.zoom);

                            // Control sequences get the same drag setup as frames.
                            this.copyObject = ((ControlSequence)this.currentObject).Clone();
                            if (controlkey == true)
                                copyMode = true;

                            oldX = this.currentObject.X;
                            oldY = this.currentObject.Y;

                            this.Dx = x - this.currentObject.X;
                            this.Dy = y - this.currentObject.Y;
                            mouseX = x;
                            mouseY = y;

                            e.FrameIndex = ((ControlSequence)this.currentObject).ID - 1;

                            e.FunctionType = 2;
                            e.SelectType = EnumType.CONTROL_SEQ;

                            if (controlkey == false)
                                this.OnSelectObjectEvent(e);
                        }
                    }
                }
            }
            // Slide mode. When a slide is current, the cursor shape set by MouseMove decides the
            // action: Default moves or selects, and the three sizing cursors start a resize.
            if (this.userOperator == EnumOperator.SELECT_SLIDE)
            {
                if (this.currentObject != null && this.currentObject as Slide != null)
                {
                    if (parentControl.Cursor == Cursors.Default)
                    {
                        // A pending slide from NewSlide takes priority: a press inside it grabs it
                        // for moving, and a press outside it does nothing.
                        if (this.initializeSlide == true)
                        {
                            if (this.initializeSlideObj.IsInsideObject(x, y, this.zoom) == true)
                            {
                                if (this.currentObject != null)
                                    this.currentObject = null;
                                this.currentObject = this.initializeSlideObj;
                                this.copyObject = ((Slide)this.currentObject).Clone();

                                oldX = ((Slide)this.currentObject).X;
                                oldY = ((Slide)this.currentObject).Y;

                                this.Dx = x - ((Slide)this.currentObject).X;
                                this.Dy = y - ((Slide)this.currentObject).Y;

                                moveSlide = true;
                            }
                        }
                        else
                        {
                            // A press inside the current slide grabs it, together with what it
                            // contains, for moving.
                            if (this.currentObject.IsInsideObject(x, y, this.zoom) == true)
                            {
                                // Pressing again inside the selected slide takes a fresh clone of
                                // it, so the outline and checks use its current size and ID.
                                if (copyObject != null)
                                {
                                    copyObject = ((Slide)this.currentObject).Clone();
                                    oldX = ((Slide)this.currentObject).X;
                                    oldY = ((Slide)this.currentObject).Y;

                                    this.Dx = x - ((Slide)this.currentObject).X;
                                    this.Dy = y - ((Slide)this.currentObject).Y;

                                    mouseX = x;
                                    mouseY = y;

                                    moveSlide = true;
                                    // A ctrl press arms copySlideMode.
                                    if (controlkey == true)
                                        copySlideMode = true;

                                    // The lists are emptied first so items from a previous gesture
                                    // do not travel with this slide. Only objects that
                                    // slide.Contain reports are cloned into them.
                                    this.listMovingFrames.Clear();
                                    this.listMovingSequences.Clear();
                                    Slide slide = (Slide)this.currentObject;
                                    for (int i = 0; i < ListObjects.ListFrames.Count; i++)
                                    {
                                        PFrame frame = (PFrame)ListObjects.ListFrames[i];
                                        if (slide.Contain(frame) == true)
                                            listMovingFrames.Add(frame.Clone());
                                    }
                                    for (int i = 0; i < ListObjects.ListSequences.Count; i++)
                                    {
                                        ControlSequence cseq = (ControlSequence)ListObjects.ListSequences[i];
                                        if (slide.Contain(cseq) == true)
                                            listMovingSequences.Add(cseq.Clone());
                                    }
                                }
                            }
                            else
                            {
                                // A press outside the current slide deselects it, then either
                                // selects the slide under the pointer or starts a new one.
                                mouseX = x;
                                mouseY = y;


                                if (this.currentObject != null)
                                {
                                    if (this.currentObject as PFrame != null)
                                    {
                                        ((PFrame)this.currentObject).isSelect = false;
                                        ((PFrame)this.currentObject).Select(this.zoom);
                                    }
                                    if (this.currentObject as Sequence != null)
                                    {
                                        ((Sequence)this.currentObject).isSelect = false;
                                        ((Sequence)this.currentObject).Select(this.zoom);
                                    }
                                    if (this.currentObject as Permuation != null)
                                    {
                                        ((Permuation)this.currentObject).isSelect = false;
                                        ((Permuation)this.currentObject).Select(this.zoom);
                                    }
                                    if (this.currentObject as Slide != null)
                                    {
                                        ((Slide)this.currentObject).isSelect = false;
                                        ((Slide)this.currentObject).Select(this.zoom);
                                        ((Slide)currentObject).UpdateData(this.zoom);
                                    }
                                }
                                //Get mouse point
                                this.currentObject = this.GetObject(x, y);

                                // In this mode GetObject returns only slides, so the cast holds.
                                if (this.currentObject != null)
                                {
                                    ((Slide)this.currentObject).isSelect = true;
                                    ((Slide)this.currentObject).Select(this.zoom);

                                    copyObject = ((Slide)this.currentObject).Clone();
                                    oldX = ((Slide)this.currentObject).X;
                                    oldY = ((Slide)this.currentObject).Y;

                                    this.Dx = x - ((Slide)this.currentObject).X;
                                    this.Dy = y - ((Slide)this.currentObject).Y;
                                    mouseX = x;
                                    mouseY = y;

                                    moveSlide = true;
                                    if (controlkey == true)
                                        copySlideMode = true;

                                    this.listMovingFrames.Clear();
                                    this.listMovingSequences.Clear();
                                    Slide slide = (Slide)this.currentObject;
                                    for (int i = 0; i < ListObjects.ListFrames.Count; i++)
                                     {
                                         PFrame frame = (PFrame)ListObjects.ListFrames[i];
                                         if (slide.Contain(frame) == true)
                                             listMovingFrames.Add(frame.Clone());
                                     }
                                    for (int i = 0; i < ListObjects.ListSequences.Count; i++)
                                    {
                                        ControlSequence cseq = (ControlSequence)ListObjects.ListSequences[i];
                                        if (slide.Contain(cseq) == true)
                                            listMovingSequences.Add(cseq.Clone());
                                    }

                                    // A newly chosen slide is reported as its one-based ID minus
                                    // one.
                                    MyEventArgs e = new MyEventArgs();
                                    e.FrameIndex = this.currentObject.ID - 1;
                                    e.FunctionType = 2;
                                    e.SelectType = EnumType.SLIDE;

                                    this.OnSelectObjectEvent(e);
                                }
                                else
                                {
                                    // Nothing under the pointer: a new slide starts at the press
                                    // point with the next ID. It is not in ListSlides yet, and
                                    // LMouseMove stretches it.
                                    slide = new Slide();
                                    slide.cBuffer = this.cBuffer;
                                    slide.SetPosition(x, y, zoom);
                                    slide.ID = this.ListObjects.ListSlides.Count + 1;
                                }
                            }
                        }
                    }
                    // A press with a sizing cursor clears the slide's drawn data, takes a fresh
                    // snapshot and starts a resize. copyObject still holds the clone taken when
                    // the slide was last grabbed or selected, and a rejected resize returns to
                    // that clone's size.
                    if (parentControl.Cursor == Cursors.SizeWE)
                    {
                        ((Slide)this.currentObject).ClearData();
                        cBuffer.bitmap0 = (Bitmap)this.image0.Image.Clone();
                        this.moveSlide = false;
                        this.resizeFlag = true;
                        this.directionResize = 0;
                    }
                    if (parentControl.Cursor == Cursors.SizeNS)
                    {
                        ((Slide)this.currentObject).ClearData();
                        cBuffer.bitmap0 = (Bitmap)this.image0.Image.Clone();
                        this.moveSlide = false;
                        this.resizeFlag = true;
                        this.directionResize = 1;
                    }
                    if (parentControl.Cursor == Cursors.SizeNWSE)
                    {
                        ((Slide)this.currentObject).ClearData();
                        cBuffer.bitmap0 = (Bitmap)this.image0.Image.Clone();
                        this.moveSlide = false;
                        this.resizeFlag = true;
                        this.directionResize = 2;
                    }

                }
                else
                {
                    // No slide current: the same choices of pending slide, selection or new slide,
                    // without the test for a press inside the current slide.
                    if (this.initializeSlide == true)
                    {
                        if (this.initializeSlideObj.IsInsideObject(x, y, this.zoom) == true)
                        {
                            mouseX = x;
                            mouseY = y;

                            if (this.currentObject != null)
                                this.currentObject = null;
                            this.currentObject = this.initializeSlideObj;
                            this.copyObject = ((Slide)this.currentObject).Clone();

                            oldX = ((Slide)this.currentObject).X;
                            oldY = ((Slide)this.currentObject).Y;

                            this.Dx = x - ((Slide)this.currentObject).X;
                            this.Dy = y - ((Slide)this.currentObject).Y;

                            moveSlide = true;
                        }
                    }
                    else
                    {
                        mouseX = x;
                        mouseY = y;

                        if (this.currentObject != null)
                        {
                            if (this.currentObject as PFrame != null)
                            {
                                ((PFrame)this.currentObject).isSelect = false;
                                ((PFrame)this.currentObject).Select(this.zoom);
                            }
                            if (this.currentObject as Sequence != null)
                            {
                                ((Sequence)this.currentObject).isSelect = false;
                                ((Sequence)this.currentObject).Select(this.zoom);
                            }
                            if (this.currentObject as Permuation != null)
                            {
                                ((Permuation)this.currentObject).isSelect = false;
                                ((Permuation)this.currentObject).Select(this.zoom);
                            }
                            if (this.currentObject as Slide != null)
                            {
                                ((Slide)this.currentObject).isSelect = false;
                                ((Slide)this.currentObject).Select(this.zoom);
                                ((Slide)currentObject).UpdateData(this.zoom);
                            }
                        }
                        this.currentObject = this.GetObject(x, y);

                        if (this.currentObject != null)
                        {
                            ((Slide)this.currentObject).isSelect = true;
                            ((Slide)this.currentObject).Select(this.zoom);

                            copyObject = ((Slide)this.currentObject).Clone();
                            oldX = ((Slide)this.currentObject).X;
                            oldY = ((Slide)this.currentObject).Y;

                            this.Dx = x - ((Slide)this.currentObject).X;
                            this.Dy = y - ((Slide)this.currentObject).Y;

                            moveSlide = true;
                            if (controlkey == true)
                                copySlideMode = true;

                            this.listMovingFrames.Clear();
                            this.listMovingSequences.Clear();
                            Slide slide = (Slide)this.currentObject;
                            for (int i = 0; i < ListObjects.ListFrames.Count; i++)
                            {
                                PFrame frame = (PFrame)ListObjects.ListFrames[i];
                                if (slide.Contain(frame) == true)
                                    listMovingFrames.Add(frame.Clone());
                            }
                            for (int i = 0; i < ListObjects.ListSequences.Count; i++)
                            {
                                ControlSequence cseq = (ControlSequence)ListObjects.ListSequences[i];
                                if (slide.Contain(cseq) == true)
                                    listMovingSequences.Add(cseq.Clone());
                            }

                            MyEventArgs e = new MyEventArgs();
                            e.FrameIndex = this.currentObject.ID - 1;
                            e.FunctionType = 2;
                            e.SelectType = EnumType.SLIDE;

                            this.OnSelectObjectEvent(e);
                        }
                        else
                        {
                            // Starting a new slide here also clears moveSlide.
                            slide = new Slide();
                            slide.cBuffer = this.cBuffer;
                            slide.SetPosition(x, y, zoom);
                            slide.ID = this.ListObjects.ListSlides.Count + 1;

                            this.moveSlide = false;
                        }
                    }
                }
            }

            // Reached on every path except the early returns of association mode.
            this.isMousePressing = true;

        }

        /// <summary>
        /// Left drag. For a grabbed frame or control sequence, or a slide being moved, it clamps
        /// the outline to the image, redraws it, and starts the edge-scroll timer near the panel
        /// borders. For a slide being drawn or resized it stretches the rectangle instead; nothing
        /// happens unless a press is held.
        /// </summary>
        public void LMouseMove(float x, float y, HScrollBar hScroll, VScrollBar vScroll,
            int CurX, int CurY, Panel pan, SlideView img, bool controlkey)
        {
            if (isMousePressing == true)
            {
                // A move to the same point as the last one is ignored, so a pointer held still
                // causes no redraws.
                if (mouseX == x && mouseY == y)
                    return;

                this.mouseMoveFlag = true;
                if (this.userOperator == EnumOperator.SELECT_SEQUENCE && 
                    this.currentObject != null && this.copyObject != null &&
                    this.currentObject as PFrame != null)
                {
                    mouseX = x;
                    mouseY = y;

                    // Visible area in image units, with a 10-unit margin. Example: CurX 100, a
                    // panel 600 wide, a scrollbar 17 wide and zoom 100 give a right border of 100
                    // + 563 = 663; at zoom 200 it is 100 + 281.5.
                    leftBorder = CurX + 10;
                    rightBorder = CurX + (float)((pan.Width - vScroll.Width - 20) / (zoom * 0.01));
                    topBorder = CurY + 10;
                    bottomBorder = CurY + (float)((pan.Height - hScroll.Height - 20) / (zoom * 0.01));
                   
                    // Saved for timer_Tick, which receives no arguments.
                    hScrollBar = hScroll;
                    vScrollBar = vScroll;
                    panel = pan;
                    limage = img;

                    // Image extent in pixels: two cell pitches per cell, times the cell count.
                    int widthPoint = (int)(2 * Parameters.SlideView_XDistant * ArrayWidth);
                    int heightPoint = (int)(2 * Parameters.SlideView_YDistant * ArrayHeight);

                    // Crossing a border starts scrolling only when the scrollbar for that
                    // direction is enabled. The gap to the viewport origin is saved for
                    // scroll_ValueChanged.
                    if (mouseX < leftBorder && hScrollBar.Enabled == true)
                    {
                        mouseGapX = mouseX - CurX;
                        mouseGapY = mouseY - CurY;
                        timer.Start();
                    }
                    if (mouseY < topBorder && vScrollBar.Enabled == true)
                    {
                        mouseGapX = mouseX - CurX;
                        mouseGapY = mouseY - CurY;
                        timer.Start();
                    }
                    if (mouseX > rightBorder && hScrollBar.Enabled == true)
                    {
                        mouseGapX = mouseX - CurX;
                        mouseGapY = mouseY - CurY;
                        timer.Start();
                    }
                    if (mouseY > bottomBorder && vScrollBar.Enabled == true)
                    {
                        mouseGapX = mouseX - CurX;
                        mouseGapY = mouseY - CurY;
                        timer.Start();
                    }

                    //borders of image
                    if (x - Dx < 0)
                        x = Dx;
                    if (y - Dy < 0)
                        y = Dy;
                    if (x - Dx + copyObject.X2 > widthPoint)
                        x = widthPoint - copyObject.X2 + Dx;
                    if (y - Dy + copyObject.Y2 > heightPoint)
                        y = heightPoint - copyObject.Y2 + Dy;

                    // All slides are redrawn before the outline, so the outline is drawn over
                    // them.
                    DrawAllSlide();

                    ((PFrame)currentObject).Select(this.zoom);
                    ((PFrame)copyObject).DrawMovingBoundary((x - Dx), (y - Dy), zoom, this.ArrayWidth, this.ArrayHeight);

                    // The live position is reported only for plain drags, not when ctrl is held.
                    if (controlkey == false && this.PositionChanging != null)
                    {
                        FrameEventArgs e = new FrameEventArgs(x - Dx, y - Dy, ((PFrame)this.currentObject).Number - 1);
                        this.PositionChanging(this, e);
                    }
                }
                // Control sequence drag: the same borders, timer and clamping as for frames, but
                // with no highlight redraw and no PositionChanging.
                if (this.userOperator == EnumOperator.SELECT_SEQUENCE &&
                    this.currentObject != null && this.copyObject != null &&
                    this.currentObject as ControlSequence != null)
                {
                    mouseX = x;
                    mouseY = y;

                    leftBorder = CurX + 10;
                    rightBorder = CurX + (float)((pan.Width - vScroll.Width - 20) / (zoom * 0.01));
                    topBorder = CurY + 10;
                    bottomBorder = CurY + (float)((pan.Height - hScroll.Height - 20) / (zoom * 0.01));
                   
                    hScrollBar = hScroll;
                    vScrollBar = vScroll;
                    panel = pan;
                    limage = img;

                    int widthPoint = (int)(2 * Parameters.SlideView_XDistant * ArrayWidth);
                    int heightPoint = (int)(2 * Parameters.SlideView_YDistant * ArrayHeight); 

                    if (mouseX < leftBorder && hScrollBar.Enabled == true)
                    {
                        mouseGapX = mouseX - CurX;
                        mouseGapY = mouseY - CurY;
                        timer.Start();
                    }
                    if (mouseY < topBorder && vScrollBar.Enabled == true)
                    {
                        mouseGapX = mouseX - CurX;
                        mouseGapY = mouseY - CurY;
                        timer.Start();
                    }
                    if (mouseX > rightBorder && hScrollBar.Enabled == true)
                    {
                        mouseGapX = mouseX - CurX;
                        mouseGapY = mouseY - CurY;
                        timer.Start();
                    }
                    if (mouseY > bottomBorder && vScrollBar.Enabled == true)
                    {
                        mouseGapX = mouseX - CurX;
                        mouseGapY = mouseY - CurY;
                        timer.Start();
                    }

                    //borders of image
                    if (x - Dx < 0)
                        x = Dx;
                    if (y - Dy < 0)
                        y = Dy;
                    if (x - Dx + copyObject.X2 > widthPoint)
                        x = widthPoint - copyObject.X2 + Dx;
                    if (y - Dy + copyObject.Y2 > heightPoint)
                        y = heightPoint - copyObject.Y2 + Dy;

                    DrawAllSlide();

                    ((ControlSequence)copyObject).DrawMovingBoundary((x - Dx), (y - Dy), zoom, this.ArrayWidth, this.ArrayHeight);
                }
                if (this.userOperator == EnumOperator.SELECT_SLIDE)
                {
                    // Drawing a new slide. mouseX/mouseY still hold the press point here, so the
                    // rectangle grows only while the pointer is right of and below that point;
                    // dragging up or left leaves it unchanged.
                    if (this.currentObject == null && this.initializeSlide == false)
                    {
                        if ((mouseX <= x) && (mouseY <= y))
                            slide.SetExtendPosition((float)x, (float)y, zoom, ArrayWidth, ArrayHeight);
                    }
                    else
                    {
                        if (this.currentObject != null)
                        {
                            if (moveSlide == true)
                            {
                                if (mouseX == x && mouseY == y)
                                    return;

                                mouseX = x;
                                mouseY = y;

                                leftBorder = CurX + 10;
                                rightBorder = CurX + (float)((pan.Width - vScroll.Width - 20) / (zoom * 0.01));
                                topBorder = CurY + 10;
                                bottomBorder = CurY + (float)((pan.Height - hScroll.Height - 20) / (zoom * 0.01));
                               
                                hScrollBar = hScroll;
                                vScrollBar = vScroll;
                                panel = pan;
                                limage = img;

                                int widthPoint = (int)(2 * Parameters.SlideView_XDistant * ArrayWidth);
                                int heightPoint = (int)(2 * Parameters.SlideView_YDistant * ArrayHeight); 

                                if (mouseX < leftBorder && hScrollBar.Enabled == true)
                                {
                                    mouseGapX = mouseX - CurX;
                                    mouseGapY = mouseY - CurY;
                                    timer.Start();
                                }
                                if (mouseY < topBorder && vScrollBar.Enabled == true)
                                {
                                    mouseGapX = mouseX - CurX;
                                    mouseGapY = mouseY - CurY;
                                    timer.Start();
                                }
                                if (mouseX > rightBorder && hScrollBar.Enabled == true)
                                {
                                    mouseGapX = mouseX - CurX;
                                    mouseGapY = mouseY - CurY;
                                    timer.Start();
                                }
                                if (mouseY > bottomBorder && vScrollBar.Enabled == true)
                                {
                                    mouseGapX = mouseX - CurX;
                                    mouseGapY = mouseY - CurY;
                                    timer.Start();
                                }

                                if (x - Dx < 0)
                                    x = Dx;
                                if (y - Dy < 0)
                                    y = Dy;
                                if (x - Dx + copyObject.X2 > widthPoint)
                                    x = widthPoint - copyObject.X2 + Dx;
                                if (y - Dy + copyObject.Y2 > heightPoint)
                                    y = heightPoint - copyObject.Y2 + Dy;

                                DrawAllSlide();
                                ((Slide)copyObject).DrawMovingBoundary((x - Dx), (y - Dy), zoom, ArrayWidth, ArrayHeight);
                            }
                            // Resize. The pointer is clamped to the image, and an edge moves only
                            // when the pointer is beyond the slide's top-left. Direction 0 keeps
                            // the bottom at Y + Y2, direction 1 keeps the right edge at X + X2,
                            // and direction 2 moves both.
                            if (resizeFlag == true)
                            {
                                if (flagClearSlide == 0)
                                {
                                    ((Slide)this.currentObject).ClearData();
                                    flagClearSlide++;
                                }

                                int widthPoint = (int)(2 * Parameters.SlideView_XDistant * ArrayWidth);
                                int heightPoint = (int)(2 * Parameters.SlideView_YDistant * ArrayHeight); 
                                if (x > widthPoint)
                                    x = widthPoint;
                                if (y > heightPoint)
                                    y = heightPoint;
                                if (directionResize == 0 && x > this.currentObject.X)
                                    ((Slide)this.currentObject).SetExtendPosition((float)x, this.currentObject.Y + this.currentObject.Y2, zoom, ArrayWidth, ArrayHeight);
                                if (directionResize == 1 && y > this.currentObject.Y)
                                    ((Slide)this.currentObject).SetExtendPosition(this.currentObject.X + this.currentObject.X2, (float)y, zoom, ArrayWidth, ArrayHeight);
                                if (directionResize == 2 && x > this.currentObject.X && y > this.currentObject.Y)
                                    ((Slide)this.currentObject).SetExtendPosition((float)x, (float)y, zoom, ArrayWidth, ArrayHeight);
                            }
                        }
                    }
                    
                }
            }
         }

        /// <summary>
        /// Hover. In slide mode with a slide selected, it sets the cursor that LMouseDown reads to
        /// choose between moving and resizing.
        /// </summary>
        public void MouseMove(float x, float y, HScrollBar hScroll, VScrollBar vScroll,
            int CurX, int CurY, Panel pan, SlideView img)
        {
            if (this.userOperator == EnumOperator.SELECT_SLIDE)
            {
                if (this.currentObject != null && this.currentObject as Slide != null)
                {
                    Slide thisSlide = ((Slide)this.currentObject);
                    // The bands are 1 pixel either side of the right and bottom edges and 3 pixels
                    // around the corner, tested in that order. At the exact corner point neither
                    // edge test passes, since each needs the other coordinate strictly inside, so
                    // the corner cursor is chosen.
                    if (x > thisSlide.X + thisSlide.X2 - 1 && x < thisSlide.X + thisSlide.X2 + 1 &&
                        y > thisSlide.Y && y < thisSlide.Y + thisSlide.Y2)
                        parentControl.Cursor = Cursors.SizeWE;
                    else if (x > thisSlide.X && x < thisSlide.X + thisSlide.X2 &&
                        y > thisSlide.Y + thisSlide.Y2 - 1 && y < thisSlide.Y + thisSlide.Y2 + 1)
                            parentControl.Cursor = Cursors.SizeNS;
                    else if (x > thisSlide.X + thisSlide.X2 - 3 && x < thisSlide.X + thisSlide.X2 + 3 &&
                        y > thisSlide.Y + thisSlide.Y2 - 3 && y < thisSlide.Y + thisSlide.Y2 + 3)
                            parentControl.Cursor = Cursors.SizeNWSE;
                    else
                        parentControl.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Left release. It ends the press, then, if the pointer moved, validates the clone's
        /// position and commits the move, copy, resize or new slide, or else restores the old
        /// state. A click without movement can place a pending slide.
        /// </summary>
        public void LMouseUp(float x, float y, HScrollBar hScroll, VScrollBar vScroll,
            int CurX, int CurY, Panel pan, SlideView img, bool controlkey)
        {
            // Cleared first so that moves after this release do nothing, whichever branch runs.
            this.isMousePressing = false;
            // In association mode the release only resets the cursor, and only when ctrl is up;
            // the mode stays on.
            if (this.associateBackgroundControls == true)
            {
                if (controlkey != true)
                {
                    parentControl.Cursor = Cursors.Default;
                }
                return;
            }

            if (this.mouseMoveFlag == true)
            {
                // Drag frame
                if (this.userOperator == EnumOperator.SELECT_SEQUENCE &&
                    this.currentObject != null && this.copyObject != null &&
                    this.currentObject as PFrame != null && this.copyObject as PFrame != null)
                {
                    // Stopping the timer and clearing timerScroll first means later scroll changes
                    // no longer move an outline.
                    timerScroll = false;
                    timer.Stop();
                    int widthPoint = (int)(2 * Parameters.SlideView_XDistant * ArrayWidth);
                    int heightPoint = (int)(2 * Parameters.SlideView_YDistant * ArrayHeight);

                    //borders of image
                    if (x - Dx < 0)
                        x = Dx;
                    if (y - Dy < 0)
                        y = Dy;
                    if (x - Dx + copyObject.X2 > widthPoint)
                        x = widthPoint - copyObject.X2 + Dx;
                    if (y - Dy + copyObject.Y2 > heightPoint)
                        y = heightPoint - copyObject.Y2 + Dy;

                    if (controlkey == true)
                    {
                        // Copy: the clone gets the next Number before the check. CheckPosition
                        // skips only frames whose Number equals the clone's, so the original frame
                        // is then tested too and a copy that overlaps it is rejected.
                        if (copyMode == true)
                        {   // copy frame
                            this.copyMode = false;

                            ((PFrame)this.copyObject).Number = this.ListObjects.ListFrames.Count + 1;

                            // CheckPosition tests the clone's StartRow/StartColumn against frames,
                            // grid bounds, slides and sequences.
                            if (this.CheckPosition(((x - Dx)), (y - Dy)) == false)
                            {
                                ((PFrame)this.copyObject).ClearMovingBoundary(zoom);
                                DrawAllSlide();
                                ((PFrame)this.currentObject).Select(this.zoom);
                            }
                            else
                            {
                                // The new frame is cloned from the live frame and placed at the
                                // clone's cell position, then added and written to the cell map
                                // and the sheets.
                                PFrame frame = ((PFrame)this.currentObject).Clone();
                                frame.Number = this.ListObjects.ListFrames.Count + 1;


                                frame.SetFramePosition(((PFrame)this.copyObject).StartRow, ((PFrame)this.copyObject).StartColumn);
                                this.ListObjects.Add(frame);
                                frame.UpdateData();
                                frame.UpdateDataToSheets();

                                this.DrawAllSlide();
                                if (this.CopyFrame != null)
                                {
                                    // Unlike PositionChanging, the copy event carries the
                                    // one-based Number.
                                    FrameEventArgs e = new FrameEventArgs(x - Dx, y - Dy, frame.Number);
                                    e.IDCopyFrame = frame.Number;
                                    this.CopyFrame(this, e);
                                }
                            }
                        }
                        else
                        {
                            if (this.CheckPosition(((x - Dx)), (y - Dy)) == false)
                            {
                                ((PFrame)this.copyObject).ClearMovingBoundary(zoom);
                                DrawAllSlide();
                                ((PFrame)this.currentObject).Select(this.zoom);
                            }
                            else
                            {
                                // The old position is kept for the event. The frame's old cells
                                // and sheet data are cleared before it is repositioned and written
                                // again, so nothing is left at the old place.
                                int startCol = ((PFrame)this.currentObject).StartColumn;
                                int startRow = ((PFrame)this.currentObject).StartRow;

                                ((PFrame)this.currentObject).Clear();
                                ((PFrame)this.currentObject).ClearDataOnSheets();

                                ((PFrame)this.currentObject).SetFramePosition(((PFrame)this.copyObject).StartRow, ((PFrame)this.copyObject).StartColumn);
                                ((PFrame)this.currentObject).UpdateData();
                                ((PFrame)this.currentObject).UpdateDataToSheets();
                                ((PFrame)this.currentObject).Select(this.zoom);

                                this.DrawAllSlide();
                                if (this.PositionChanged != null)
                                {
                                    FrameEventArgs e = new FrameEventArgs(x - Dx, y - Dy, ((PFrame)this.currentObject).Number);
                                    e.Column = startCol;
                                    e.Row = startRow;

                                    this.PositionChanged(this, e);
                                }
                            }
                        }
                    }
                    else if (controlkey == false)
                    {
                        // Plain release: copy mode ends, and the outline is erased before the
                        // check, so neither outcome leaves it drawn.
                        this.copyMode = false;
                        ((PFrame)this.copyObject).ClearMovingBoundary(zoom);
                        if (this.CheckPosition(((x - Dx)), (y - Dy)) == false)
                        {
                            ((PFrame)this.copyObject).ClearMovingBoundary(zoom);
                            DrawAllSlide();
                            ((PFrame)this.currentObject).Select(this.zoom);
                        }
                        else
                        {
                            int startCol = ((PFrame)this.currentObject).StartColumn;
                            int startRow = ((PFrame)this.currentObject).StartRow;

                            ((PFrame)this.currentObject).Clear();
                            ((PFrame)this.currentObject).ClearDataOnSheets();

                            ((PFrame)this.currentObject).SetFramePosition(((PFrame)this.copyObject).StartRow, ((PFrame)this.copyObject).StartColumn);

                            ((PFrame)this.currentObject).Select(this.zoom);
                            ((PFrame)this.currentObject).UpdateData();
                            ((PFrame)this.currentObject).UpdateDataToSheets();
                            ((PFrame)this.currentObject).Select(this.zoom);

                            this.DrawAllSlide();
                            if (this.PositionChanged != null)
                            {
                                FrameEventArgs e = new FrameEventArgs(x - Dx, y - Dy, ((PFrame)this.currentObject).Number);
                                e.Column = startCol;
                                e.Row = startRow;

                                this.PositionChanged(this, e);
                            }
                        }
                    }
                }

                // drag sequence
                else if (this.userOperator == EnumOperator.SELECT_SEQUENCE &&
                    this.currentObject != null && this.copyObject != null &&
                    this.currentObject as ControlSequence != null)
                {
                    // Control sequence drop. Ctrl and plain releases both move it; sequences have
                    // no copy.
                    timerScroll = false;
                    timer.Stop();

                    int widthPoint = (int)(2 * Parameters.SlideView_XDistant * ArrayWidth);
                    int heightPoint = (int)(2 * Parameters.SlideView_YDistant * ArrayHeight); 

                    //borders of image
                    if (x - Dx < 0)
                        x = Dx;
                    if (y - Dy < 0)
                        y = Dy;
                    if (x - Dx + copyObject.X2 > widthPoint)
                        x = widthPoint - copyObject.X2 + Dx;
                    if (y - Dy + copyObject.Y2 > heightPoint)
                        y = heightPoint - copyObject.Y2 + Dy;

                    if (controlkey == true)
                    {
                        // CheckControlSequencePosition tests the clone's cells in the map and how
                        // it fits with the slides.
                        if (this.CheckControlSequencePosition() == false)
                        {
                            ((ControlSequence)this.copyObject).ClearMovingBoundary(zoom);
                            DrawAllSlide();
                        }
                        else
                        {
                            // The old cells are cleared before the move, so the map holds the
                            // sequence only at its new place.
                            int startCol = ((ControlSequence)this.currentObject).StartColumn;
                            int startRow = ((ControlSequence)this.currentObject).StartRow;

                            ((ControlSequence)this.currentObject).ClearData();

                            ((ControlSequence)this.currentObject).SetPosition(((ControlSequence)this.copyObject).StartRow, ((ControlSequence)this.copyObject).StartColumn);
                            ((ControlSequence)this.currentObject).UpdateData();

                            this.DrawAllSlide();

                            if (this.SequencePosChanged != null)
                            {
                                // The old row and column go both to the constructor and to
                                // Row/Column.
                                SequenceEventArgs e = new SequenceEventArgs(startRow, startCol, ((ControlSequence)this.currentObject).ID);

                                e.Column = startCol;
                                e.Row = startRow;

                                this.SequencePosChanged(this, e);
                            }
                        }
                    }
                    else if (controlkey == false)
                    {
                        this.copyMode = false;
                        ((ControlSequence)this.copyObject).ClearMovingBoundary(zoom);

                        if (this.CheckControlSequencePosition() == false)
                        {
                            ((ControlSequence)this.copyObject).ClearMovingBoundary(zoom);
                            DrawAllSlide();
                        }
                        else
                        {
                            int startCol = ((ControlSequence)this.currentObject).StartColumn;
                            int startRow = ((ControlSequence)this.currentObject).StartRow;

                            ((ControlSequence)this.currentObject).ClearData();

                            ((ControlSequence)this.currentObject).SetPosition(((ControlSequence)this.copyObject).StartRow, ((ControlSequence)this.copyObject).StartColumn);

                            ((ControlSequence)this.currentObject).Select(this.zoom);
                            ((ControlSequence)this.currentObject).UpdateData();

                            this.DrawAllSlide();
                            if (this.SequencePosChanged != null)
                            {
                                SequenceEventArgs e = new SequenceEventArgs(startRow, startCol, ((ControlSequence)this.currentObject).ID);

                                e.Column = startCol;
                                e.Row = startRow;

                                this.SequencePosChanged(this, e);

                            }
                        }
                    }
                }

                //Drag slide
                if (this.userOperator == EnumOperator.SELECT_SLIDE)
                {
                    if (this.currentObject != null && this.currentObject as Slide != null)
                    {
                        if (moveSlide == true)
                        {
                            if (copyObject != null && this.copyObject as Slide != null)
                            {
                                timerScroll = false;
                                timer.Stop();
                                int widthPoint = (int)(2 * Parameters.SlideView_XDistant * ArrayWidth);
                                int heightPoint = (int)(2 * Parameters.SlideView_YDistant * ArrayHeight);

                                //borders of image
                                if (x - Dx < 0)
                                    x = Dx;
                                if (y - Dy < 0)
                                    y = Dy;
                                if (x - Dx + copyObject.X2 > widthPoint)
                                    x = widthPoint - copyObject.X2 + Dx;
                                if (y - Dy + copyObject.Y2 > heightPoint)
                                    y = heightPoint - copyObject.Y2 + Dy;
                                
                                if (controlkey == true)
                                {
                                    // The clone gets the next ID before CheckSlide.
                                    // CheckCrossingSlide skips only slides with the clone's ID, so
                                    // it now tests the original and rejects a copy that overlaps
                                    // it.
                                    if (copySlideMode == true)
                                    {
                                        copySlideMode = false;

                                        ((Slide)this.copyObject).ID = this.ListObjects.ListSlides.Count + 1;

                                        if (CheckSlide((Slide)this.copyObject) == true)
                                        {
                                            ((Slide)copyObject).ClearMovingBoundary(zoom);

                                            // The copy is made from the live slide, placed at the
                                            // clone's cells and added. The frames and sequences
                                            // inside the original are not copied.
                                            Slide eSlide = ((Slide)this.currentObject).Clone();
                                            eSlide.ID = this.ListObjects.ListSlides.Count + 1;
                                            eSlide.SetSlidePosition(((Slide)this.copyObject).StartRow, ((Slide)this.copyObject).StartColumn);

                                            this.ListObjects.ListSlides.Add(eSlide);

                                            eSlide.UpdateData(zoom);
                                            if (this.CopySlide != null)
                                            {
                                                SlideEventArgs eve = new SlideEventArgs();
                                                eve.Error = 0;
                                                eve.ID = eSlide.ID;
                                                CopySlide(this, eve);
                                            }
                                        }
                                        else
                                        {
                                            ((Slide)copyObject).ClearMovingBoundary(zoom);
                                            // On failure the clone gets the original ID back, so
                                            // later checks skip the original slide again.
                                            DrawAllSlide();
                                            ((Slide)copyObject).ID = ((Slide)this.currentObject).ID;
                                        }
                                    }

                                    else
                                    {
                                        // A ctrl release without copy mode moves the slide exactly
                                        // as a plain release does.
                                        if (this.initializeSlide == false)
                                        {
                                            // CheckNewSlidePosition ignores the frames and
                                            // sequences moving with the slide and tests everything
                                            // else against the new place.
                                            if (this.CheckNewSlidePosition((Slide)this.copyObject) == true)
                                            {
                                                ((Slide)copyObject).ClearMovingBoundary(zoom);

                                                // These locals hold the old start column and row in
                                                // cells, for the event.
                                                int oldX = ((Slide)this.currentObject).StartColumn;
                                                int oldY = ((Slide)this.currentObject).StartRow;

                                                ((Slide)this.currentObject).ClearData();

                                                // updatePositionOfFrames reads the slide's
                                                // StartRow/StartColumn as the old origin for each
                                                // contained item's offset, so it has to run before
                                                // SetSlidePosition.
                                                this.updatePositionOfFrames(0, (Slide)this.currentObject, ((Slide)this.copyObject).StartRow, ((Slide)this.copyObject).StartColumn);

                                                ((Slide)this.currentObject).SetSlidePosition(((Slide)this.copyObject).StartRow, ((Slide)this.copyObject).StartColumn);
                                                ((Slide)this.currentObject).UpdateData(zoom);

                                                if (this.SlideChangePos != null)
                                                {
                                                    MovingSlideEventArgs eve = new MovingSlideEventArgs();
                                                    eve.Error = 0;
                                                    eve.ID = ((Slide)this.currentObject).ID;
                                                    eve.Column = oldX;
                                                    eve.Row = oldY;

                                                    eve.listMovingFrames = listMovingFrames;
                                                    eve.listMovingSequences = listMovingSequences;
                                                    SlideChangePos(this, eve);
                                                }
                                            }
                                            else
                                            {
                                                ((Slide)copyObject).ClearMovingBoundary(zoom);
                                                DrawAllSlide();
                                                ((Slide)this.currentObject).Select(zoom);

                                                MessageBox.Show("Valid slides should cover up spot families, crossing is not allowed.", "Defining slide");
                                            }
                                        }
                                        else
                                        {
                                            if (this.CheckSlide((Slide)this.copyObject) == true)
                                            {
                                                ((Slide)copyObject).ClearMovingBoundary(zoom);

                                                int oldX = ((Slide)this.currentObject).StartColumn;
                                                int oldY = ((Slide)this.currentObject).StartRow;

                                                ((Slide)this.currentObject).ClearData();

                                                ((Slide)this.currentObject).SetSlidePosition(((Slide)this.copyObject).StartRow, ((Slide)this.copyObject).StartColumn);
                                                ((Slide)this.currentObject).UpdateData(zoom);
                                                DrawAllSlide();

                                                this.initializeSlide = false;
                                                this.ListObjects.ListSlides.Add((Slide)this.initializeSlideObj);

                                                SlideEventArgs eslide = new SlideEventArgs();
                                                eslide.Error = 0;
                                                eslide.ID = ((Slide)this.initializeSlideObj).ID;
                                                if (this.CreateSlide != null)
                                                    this.CreateSlide(this, eslide);
                                            }
                                            else
                                            {
                                                // On failure the message says whether size or
                                                // overlap is at fault. The pending slide is dropped
                                                // by clearing the mode, currentObject and
                                                // copyObject.
                                                if (this.CheckSize((Slide)this.copyObject) == false)
                                                    MessageBox.Show("The width and height of a slide must be at least 2!", "Defining slide");
                                                else
                                                    MessageBox.Show("Valid slides should cover up spot families, crossing is not allowed.", "Defining slide");
                                                ((Slide)copyObject).ClearMovingBoundary(zoom);
                                                DrawAllSlide();
                                                this.initializeSlide = false;
                                                this.currentObject = null;
                                                this.copyObject = null;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Plain release: copy mode ends, and the move and
                                    // pending-slide handling match the ctrl path.
                                    this.copySlideMode = false;

                                    if (this.initializeSlide == false)
                                    {
                                        if (this.CheckNewSlidePosition((Slide)this.copyObject) == true)
                                        {
                                            ((Slide)copyObject).ClearMovingBoundary(zoom);

                                            int oldX = ((Slide)this.currentObject).StartColumn;
                                            int oldY = ((Slide)this.currentObject).StartRow;

                                            ((Slide)this.currentObject).ClearData();

                                            this.updatePositionOfFrames(0, (Slide)this.currentObject, ((Slide)this.copyObject).StartRow, ((Slide)this.copyObject).StartColumn);

                                            ((Slide)this.currentObject).SetSlidePosition(((Slide)this.copyObject).StartRow, ((Slide)this.copyObject).StartColumn);
                                            ((Slide)this.currentObject).UpdateData(zoom);

                                            if (this.SlideChangePos != null)
                                            {
                                                MovingSlideEventArgs eve = new MovingSlideEventArgs();
                                                eve.Error = 0;
                                                eve.ID = ((Slide)this.currentObject).ID;
                                                eve.Column = oldX;
                                                eve.Row = oldY;

                                                eve.listMovingFrames = listMovingFrames;
                                                eve.listMovingSequences = listMovingSequences;
                                                SlideChangePos(this, eve);
                                            }
                                        }
                                        else
                                        {
                                            ((Slide)copyObject).ClearMovingBoundary(zoom);
                                            DrawAllSlide();
                                            ((Slide)this.currentObject).Select(zoom);

                                            MessageBox.Show("Valid slides should cover up spot families, crossing is not allowed.", "Defining slide");
                                        }
                                    }
                                    else
                                    {
                                        if (this.CheckSlide((Slide)this.copyObject) == true)
                                        {
                                            ((Slide)copyObject).ClearMovingBoundary(zoom);

                                            int oldX = ((Slide)this.currentObject).StartColumn;
                                            int oldY = ((Slide)this.currentObject).StartRow;

                                            ((Slide)this.currentObject).ClearData();

                                            ((Slide)this.currentObject).SetSlidePosition(((Slide)this.copyObject).StartRow, ((Slide)this.copyObject).StartColumn);
                                            ((Slide)this.currentObject).UpdateData(zoom);
                                            DrawAllSlide();

                                            this.initializeSlide = false;
                                            this.ListObjects.ListSlides.Add((Slide)this.initializeSlideObj);

                                            SlideEventArgs eslide = new SlideEventArgs();
                                            eslide.Error = 0;
                                            eslide.ID = ((Slide)this.initializeSlideObj).ID;
                                            if (this.CreateSlide != null)
                                                this.CreateSlide(this, eslide);
                                        }
                                        else
                                        {
                                            if (this.CheckSize((Slide)this.copyObject) == false)
                                                MessageBox.Show("The width and height of a slide must be at least 2!", "Defining slide");
                                            else
                                                MessageBox.Show("Valid slides should cover up spot families, crossing is not allowed.", "Defining slide");
                                            ((Slide)copyObject).ClearMovingBoundary(zoom);
                                            DrawAllSlide();
                                            this.initializeSlide = false;
                                            this.currentObject = null;
                                            this.copyObject = null;
                                        }
                                    }
                                }

                                // The move gesture ends whatever the outcome.
                                moveSlide = false;
                            }
                        }

                        // Resize release: the slide is checked as it now stands. The event's
                        // position, size and ID are read from copyObject.
                        if (this.resizeFlag == true)
                        {
                            SlideEventArgs eve = new SlideEventArgs();
                            if (this.CheckSlide((Slide)this.currentObject) == true)
                            {
                                ((Slide)this.currentObject).UpdateData(zoom);
                                Slide slide = (Slide)copyObject;

                                eve.Error = 0;
                                eve.Column = slide.StartColumn;
                                eve.Row = slide.StartRow;
                                eve.Width = slide.Width;
                                eve.Height = slide.Height;
                                eve.ID = slide.ID;

                                this.ResizeSlide(this, eve);
                            }
                            else
                            {
                                // A colliding slide that is large enough is set back to
                                // copyObject's size and reported with Error 1. A slide that is too
                                // small is restored without an event.
                                if (this.CheckSize((Slide)this.currentObject) == true)
                                {
                                    ((Slide)this.currentObject).ResetSlideSize(((Slide)this.copyObject).Width, ((Slide)this.copyObject).Height, this.zoom);
                                    Slide slide = (Slide)this.currentObject;

                                    eve.Error = 1;
                                    eve.ID = slide.ID;

                                    this.ResizeSlide(this, eve);
                                }
                                else
                                    ((Slide)this.currentObject).ResetSlideSize(((Slide)this.copyObject).Width, ((Slide)this.copyObject).Height, this.zoom);
                                this.DrawAllSlide();
                            }
                            // Resize state is reset for the next gesture.
                            ParentControl.Cursor = Cursors.Default;
                            this.flagClearSlide = 0;
                            this.directionResize = -1;
                            this.resizeFlag = false;
                        }
                    }
                    else
                    {//this.currentObject == null
                        // No current slide: the slide drawn out since the press is judged. One
                        // that is too small is erased silently, one that overlaps is erased and
                        // reported with Error 1, and otherwise it is added and reported with its
                        // ID.
                        if (this.initializeSlide == false)
                        {
                            SlideEventArgs eve = new SlideEventArgs();
                            if (this.CheckSize(slide) == true)
                            {
                                if (this.CheckSlide((Slide)slide) == true)
                                {
                                    slide.UpdateData(zoom);
                                    this.ListObjects.ListSlides.Add(slide);
                                    eve.Error = 0;
                                    eve.ID = slide.ID;
                                    if (this.CreateSlide != null)
                                        this.CreateSlide(this, eve);
                                }
                                else
                                {
                                    slide.ClearSlide(zoom);
                                    eve.Error = 1;
                                    if (this.CreateSlide != null)
                                        this.CreateSlide(this, eve);
                                }
                            }
                            else
                                slide.ClearSlide(zoom);
                        }
                    }
                }
                this.mouseMoveFlag = false;
            }
            else
            {
                // A click without movement inside a pending slide places it where NewSlide drew
                // it. The checks, messages and outcome are the same as for a dragged placement.
                if (this.userOperator == EnumOperator.SELECT_SLIDE && 
                    this.initializeSlide == true && this.copyObject != null &&
                    this.copyObject as Slide != null)
                {
                    if (this.CheckSlide((Slide)this.copyObject) == true)
                    {
                        ((Slide)copyObject).ClearMovingBoundary(zoom);
                        int oldX = ((Slide)this.currentObject).StartColumn;
                        int oldY = ((Slide)this.currentObject).StartRow;
                        ((Slide)this.currentObject).ClearData();
                        ((Slide)this.currentObject).SetSlidePosition(((Slide)this.copyObject).StartRow, ((Slide)this.copyObject).StartColumn);
                        ((Slide)this.currentObject).UpdateData(zoom);
                        DrawAllSlide();
                        this.initializeSlide = false;
                        this.ListObjects.ListSlides.Add((Slide)this.initializeSlideObj);

                        SlideEventArgs eslide = new SlideEventArgs();
                        eslide.Error = 0;
                        eslide.ID = ((Slide)this.initializeSlideObj).ID;
                        if (this.CreateSlide != null)
                            this.CreateSlide(this, eslide);
                    }
                    else
                    {
                        if (this.CheckSize((Slide)this.copyObject) == false)
                            MessageBox.Show("The width and height of a slide must be at least 2!", "Defining slide");
                        else
                            MessageBox.Show("Valid slides should cover up spot families, crossing is not allowed.", "Defining slide");
                        ((Slide)copyObject).ClearMovingBoundary(zoom);
                        DrawAllSlide();
                        this.initializeSlide = false;
                        this.currentObject = null;
                        this.copyObject = null;
                    }
                }
            }

        }
        /// <summary>
        /// Shifts the frames and sequences a slide carries, each keeping its offset from the
        /// slide's top-left. Example: a frame at row 12, column 7 in a slide starting at 10, 5 has
        /// offset 2, 2, so moving the slide to 20, 15 puts the frame at 22, 17. Only type 0 does
        /// anything.
        /// </summary>
        private void updatePositionOfFrames(int type, Slide oldSlide, int newSlideRow, int newSlideColumn)
        {
            int rowUpdate, columnUpdate;
            // The first passes clear and reposition every item, and the write passes below run
            // only after all are cleared. That way, clearing one item's old cells cannot erase
            // cells another item has already written.
            for (int idx = 0; idx < this.listMovingFrames.Count; idx++)
            {
                if (type == 0)
                {
                    int j = 0;
                    // The moving lists hold press-time clones, so the live frame is found by
                    // Number; a frame no longer in ListFrames is skipped.
                    for (j = 0; j < ListObjects.ListFrames.Count; j++)
                    {
                        if (((PFrame)this.ListObjects.ListFrames[j]).Number == ((PFrame)this.listMovingFrames[idx]).Number)
                            break;
                    }
                    if (j < ListObjects.ListFrames.Count)
                    {
                        rowUpdate = ((PFrame)this.ListObjects.ListFrames[j]).StartRow - oldSlide.StartRow;
                        columnUpdate = ((PFrame)this.ListObjects.ListFrames[j]).StartColumn - oldSlide.StartColumn;

                        ((PFrame)this.ListObjects.ListFrames[j]).Clear();
                        ((PFrame)this.ListObjects.ListFrames[j]).ClearDataOnSheets();
                        ((PFrame)this.ListObjects.ListFrames[j]).SetFramePosition(newSlideRow + rowUpdate, newSlideColumn + columnUpdate);
                    }
                }
            }
            for (int idx = 0; idx < this.listMovingSequences.Count; idx++)
            {
                if (type == 0)
                {
                    int j = 0;
                    // Sequences are matched by ID.
                    for (j = 0; j < this.ListObjects.ListSequences.Count; j++)
                    {
                        if (((ControlSequence)this.ListObjects.ListSequences[j]).ID == ((ControlSequence)this.listMovingSequences[idx]).ID)
                            break;
                    }
                    if (j < ListObjects.ListSequences.Count)
                    {
                        rowUpdate = ((ControlSequence)this.ListObjects.ListSequences[j]).StartRow - oldSlide.StartRow;
                        columnUpdate = ((ControlSequence)this.ListObjects.ListSequences[j]).StartColumn - oldSlide.StartColumn;

                        ((ControlSequence)this.ListObjects.ListSequences[j]).ClearData();
                        ((ControlSequence)this.ListObjects.ListSequences[j]).SetPosition(newSlideRow + rowUpdate, newSlideColumn + columnUpdate);
                    }
                }
            }

            // The second pass writes every moved frame back to the cell map and the sheets.
            for (int i = 0; i < this.listMovingFrames.Count; i++)
            {
                if (type == 0)
                {
                    int j = 0;
                    for (j = 0; j < ListObjects.ListFrames.Count; j++)
                    {
                        if (((PFrame)this.ListObjects.ListFrames[j]).Number == ((PFrame)this.listMovingFrames[i]).Number)
                            break;
                    }
                    if (j < ListObjects.ListFrames.Count)
                    {
                        ((PFrame)this.ListObjects.ListFrames[j]).UpdateData();
                        ((PFrame)this.ListObjects.ListFrames[j]).UpdateDataToSheets();
                    }
                }
            }
            for (int i = 0; i < this.listMovingSequences.Count; i++)
            {
                if (type == 0)
                {
                    int j = 0;
                    for (j = 0; j < this.ListObjects.ListSequences.Count; j++)
                    {
                        if (((ControlSequence)this.ListObjects.ListSequences[j]).ID == ((ControlSequence)this.listMovingSequences[i]).ID)
                            break;
                    }
                    if (j < ListObjects.ListSequences.Count)
                    {
                        ((ControlSequence)this.ListObjects.ListSequences[j]).UpdateData();
                    }
                }
            }
        }

        /// <summary>
        /// A slide must be at least 2 wide and 2 high, so 1 by 5 fails.
        /// </summary>
        private bool CheckSize(Slide dslide)
        {
            bool ok = true;
            if (dslide.Width < 2 || dslide.Height < 2)
                ok = false;
            return ok;
        }
        // checking slide with everything
        private bool CheckSlide(Slide dslide)
        {
            // Full test for a slide at its own position, and the first failure decides. Size comes
            // first; then each frame must lie wholly inside it or not touch it; then no other
            // slide may overlap it; then each sequence must lie wholly inside it or not touch it.
            bool ok = true;
            if (dslide.Width < 2 || dslide.Height < 2)
                ok = false;
            else
            {
                int i = 0;
                for (i = 0; i < this.ListObjects.ListFrames.Count; i++)
                {
                    PFrame f = (PFrame)this.ListObjects.ListFrames[i];

                    // Overlap means any corner of either rectangle inside the other, plus two
                    // crossing cases with no corner inside. Example: a slide at rows 10-15,
                    // columns 10-15 and a frame at rows 12-13, columns 5-20 share no corners but
                    // meet the first crossing clause.
                    if (dslide.Contain(f) == false &&
                        (dslide.isInside(f.StartRow, f.StartColumn) == true ||
                        dslide.isInside(f.StartRow, f.StartColumn + f.Width - 1) == true ||
                        dslide.isInside(f.StartRow + f.Height - 1, f.StartColumn) == true ||
                        dslide.isInside(f.StartRow + f.Height - 1, f.StartColumn + f.Width - 1) == true ||
                        f.Contain(dslide) == true ||
                        f.isInside(dslide.StartRow, dslide.StartColumn) == true ||
                        f.isInside(dslide.StartRow, dslide.StartColumn + dslide.Width - 1) == true ||
                        f.isInside(dslide.StartRow + dslide.Height - 1, dslide.StartColumn) == true ||
                        f.isInside(dslide.StartRow + dslide.Height - 1, dslide.StartColumn + dslide.Width - 1) == true ||
                        (f.StartRow > dslide.StartRow && f.StartRow < dslide.StartRow + dslide.Height - 1 && f.StartRow + f.Height - 1 > dslide.StartRow && f.StartRow + f.Height - 1 < dslide.StartRow + dslide.Height - 1 && f.StartColumn < dslide.StartColumn && f.StartColumn + f.Width - 1 > dslide.StartColumn + dslide.Width - 1) ||
                        (f.StartRow < dslide.StartRow && f.StartRow + f.Height - 1 > dslide.StartRow + dslide.Height - 1 && f.StartColumn > dslide.StartColumn && f.StartColumn < dslide.StartColumn + dslide.Width - 1 && f.StartColumn + f.Width - 1 > dslide.StartColumn && f.StartColumn + f.Width - 1 < dslide.StartColumn + dslide.Width - 1)))
                        break;
                }
                // The loop broke early only when a frame failed.
                if (i < this.ListObjects.ListFrames.Count)
                    ok = false;
                else
                {
                  if (CheckCrossingSlide(dslide) == false)
                       ok = false;
                  else
                  {
                      int j = 0;
                      for (j = 0; j < this.ListObjects.ListSequences.Count; j++)
                      {
                          ControlSequence s = (ControlSequence)this.ListObjects.ListSequences[j];
                          // A sequence wholly inside the slide is fine; otherwise any corner hit
                          // or crossing fails.
                          if ((dslide.isInside(s.StartRow, s.StartColumn) == false ||
                              dslide.isInside(s.StartRow, s.StartColumn + s.Width - 1) == false ||
                              dslide.isInside(s.StartRow + s.Height - 1, s.StartColumn) == false ||
                              dslide.isInside(s.StartRow + s.Height - 1, s.StartColumn + s.Width - 1) == false) &&
                              (s.isInside(dslide.StartRow, dslide.StartColumn) == true ||
                              s.isInside(dslide.StartRow, dslide.StartColumn + dslide.Width - 1) == true ||
                              s.isInside(dslide.StartRow + dslide.Height - 1, dslide.StartColumn) == true ||
                              s.isInside(dslide.StartRow + dslide.Height - 1, dslide.StartColumn + dslide.Width - 1) == true ||
                              dslide.isInside(s.StartRow, s.StartColumn) == true ||
                              dslide.isInside(s.StartRow, s.StartColumn + s.Width - 1) == true ||
                              dslide.isInside(s.StartRow + s.Height - 1, s.StartColumn) == true ||
                              dslide.isInside(s.StartRow + s.Height - 1, s.StartColumn + s.Width - 1) == true ||                              
                              (s.StartRow > dslide.StartRow && s.StartRow < dslide.StartRow + dslide.Height - 1 && s.StartRow + s.Height - 1 < dslide.StartRow + dslide.Height - 1 && s.StartColumn < dslide.StartColumn && s.StartColumn + s.Width - 1 > dslide.StartColumn + dslide.Width - 1) ||
                              (s.StartRow < dslide.StartRow && s.StartRow + s.Height - 1 > dslide.StartRow + dslide.Height - 1 && s.StartColumn > dslide.StartColumn && s.StartColumn < dslide.StartColumn + dslide.Width - 1 && s.StartColumn + s.Width - 1 < dslide.StartColumn + dslide.Width - 1)))
                              break;
                         }
                         if (j < this.ListObjects.ListSequences.Count)
                              ok = false;
                    }
                }
            }
            return ok;
        }
        /// <summary>
        /// Test for a slide moved to a new place, reading a clone of it. Frames and sequences
        /// travelling with it are skipped, and the others may end up wholly inside the new place
        /// but not partly. The slide must also fit the grid and must not overlap any slide with
        /// another ID.
        /// </summary>
        private bool CheckNewSlidePosition(Slide slide)
        {
            bool ok = true;
            int i = 0;

            Slide newSlide = slide.Clone(); // the new position of 'slide'

            for (i = 0; i < ListObjects.ListFrames.Count; i++)
            {
                int j = 0;
                for (j = 0; j < this.listMovingFrames.Count; j++)
                {
                    if (((PFrame)this.ListObjects.ListFrames[i]).Number == ((PFrame)listMovingFrames[j]).Number)
                        break;
                }

                // Reached only for frames that are not moving with the slide.
                if (j >= this.listMovingFrames.Count)
                {
                    PFrame f = (PFrame)this.ListObjects.ListFrames[i];
                    if ((newSlide.isInside(f.StartRow, f.StartColumn) == false ||
                        newSlide.isInside(f.StartRow, f.StartColumn + f.Width - 1) == false ||
                        newSlide.isInside(f.StartRow + f.Height - 1, f.StartColumn) == false ||
                        newSlide.isInside(f.StartRow + f.Height - 1, f.StartColumn + f.Width - 1) == false)
                        &&
                        (f.isInside(newSlide.StartRow, newSlide.StartColumn) == true ||
                        f.isInside(newSlide.StartRow, newSlide.StartColumn + newSlide.Width - 1) == true ||
                        f.isInside(newSlide.StartRow + newSlide.Height - 1, newSlide.StartColumn) == true ||
                        f.isInside(newSlide.StartRow + newSlide.Height - 1, newSlide.StartColumn + newSlide.Width - 1) == true ||
                        newSlide.isInside(f.StartRow, f.StartColumn) == true ||
                        newSlide.isInside(f.StartRow, f.StartColumn + f.Width - 1) == true ||
                        newSlide.isInside(f.StartRow + f.Height - 1, f.StartColumn) == true ||
                        newSlide.isInside(f.StartRow + f.Height - 1, f.StartColumn + f.Width - 1) == true ||
                        (f.StartRow > newSlide.StartRow && f.StartRow < newSlide.StartRow + newSlide.Height - 1 && f.StartRow + f.Height - 1 < newSlide.StartRow + newSlide.Height - 1 && f.StartColumn < newSlide.StartColumn && f.StartColumn + f.Width - 1 > newSlide.StartColumn + newSlide.Width - 1) ||
                        (f.StartRow < newSlide.StartRow && f.StartRow + f.Height - 1 > newSlide.StartRow + newSlide.Height - 1 && f.StartColumn > newSlide.StartColumn && f.StartColumn < newSlide.StartColumn + newSlide.Width - 1 && f.StartColumn + f.Width - 1 < newSlide.StartColumn + newSlide.Width - 1)))
                        break;
                }
            }
            if (i < ListObjects.ListFrames.Count)
            {
                ok = false;
                return ok;
            }
            //check smallness
            if (newSlide.StartColumn + newSlide.Width - 1 >= this.ArrayWidth || newSlide.StartRow + newSlide.Height - 1 >= this.ArrayHeight)
            {
                ok = false;
                return ok;
            }
            //check slides
            int h = 0;
            for (h = 0; h < ListObjects.ListSlides.Count; h++)
            {
                Slide s = (Slide)ListObjects.ListSlides[h];
                // The slide's own stored entry is skipped by ID.
                if (s.ID != newSlide.ID &&
                    (s.isInside(newSlide.StartRow, newSlide.StartColumn) == true ||
                    s.isInside(newSlide.StartRow, newSlide.StartColumn + newSlide.Width - 1) == true ||
                    s.isInside(newSlide.StartRow + newSlide.Height - 1, newSlide.StartColumn) == true ||
                    s.isInside(newSlide.StartRow + newSlide.Height - 1, newSlide.StartColumn + newSlide.Width - 1) == true ||
                    newSlide.isInside(s.StartRow, s.StartColumn) == true ||
                    newSlide.isInside(s.StartRow, s.StartColumn + s.Width - 1) == true ||
                    newSlide.isInside(s.StartRow + s.Height - 1, s.StartColumn) == true ||
                    newSlide.isInside(s.StartRow + s.Height - 1, s.StartColumn + s.Width - 1) == true ||
                    (s.StartRow > newSlide.StartRow && s.StartRow < newSlide.StartRow + newSlide.Height - 1 && s.StartRow + s.Height - 1 < newSlide.StartRow + newSlide.Height - 1 && s.StartColumn < newSlide.StartColumn && s.StartColumn + s.Width - 1 > newSlide.StartColumn + newSlide.Width - 1) ||
                    (s.StartRow < newSlide.StartRow && s.StartRow + s.Height - 1 > newSlide.StartRow + newSlide.Height - 1 && s.StartColumn > newSlide.StartColumn && s.StartColumn < newSlide.StartColumn + newSlide.Width - 1 && s.StartColumn + s.Width - 1 < newSlide.StartColumn + newSlide.Width - 1))) 
                    break;
            }
            if (h < ListObjects.ListSlides.Count)
            {
                ok = false;
                return ok;
            }
            //check sequence
            int j1 = 0;
            // Same rule for sequences, skipping those moving with the slide.
            for (j1 = 0; j1 < ListObjects.ListSequences.Count; j1++)
            {
                ControlSequence s = (ControlSequence)this.ListObjects.ListSequences[j1];
                int i2 = 0;
                for (i2 = 0; i2 < this.listMovingSequences.Count; i2++)
                {
                    if (s.ID == ((ControlSequence)this.listMovingSequences[i2]).ID)
                        break;
                }

                if (i2 >= this.listMovingSequences.Count)
                {
                    if ((newSlide.isInside(s.StartRow, s.StartColumn) == false ||
                        newSlide.isInside(s.StartRow, s.StartColumn + s.Width - 1) == false ||
                        newSlide.isInside(s.StartRow + s.Height - 1, s.StartColumn) == false ||
                        newSlide.isInside(s.StartRow + s.Height - 1, s.StartColumn + s.Width - 1) == false)
                        &&
                        (s.isInside(newSlide.StartRow, newSlide.StartColumn) == true ||
                        s.isInside(newSlide.StartRow, newSlide.StartColumn + newSlide.Width - 1) == true ||
                        s.isInside(newSlide.StartRow + newSlide.Height - 1, newSlide.StartColumn) == true ||
                        s.isInside(newSlide.StartRow + newSlide.Height - 1, newSlide.StartColumn + newSlide.Width - 1) == true ||
                        newSlide.isInside(s.StartRow, s.StartColumn) == true ||
                        newSlide.isInside(s.StartRow, s.StartColumn + s.Width - 1) == true ||
                        newSlide.isInside(s.StartRow + s.Height - 1, s.StartColumn) == true ||
                        newSlide.isInside(s.StartRow + s.Height - 1, s.StartColumn + s.Width - 1) == true ||
                        (s.StartRow > newSlide.StartRow && s.StartRow < newSlide.StartRow + newSlide.Height - 1 && s.StartRow + s.Height - 1 < newSlide.StartRow + newSlide.Height - 1 && s.StartColumn < newSlide.StartColumn && s.StartColumn + s.Width - 1 > newSlide.StartColumn + newSlide.Width - 1) ||
                        (s.StartRow < newSlide.StartRow && s.StartRow + s.Height - 1 > newSlide.StartRow + newSlide.Height - 1 && s.StartColumn > newSlide.StartColumn && s.StartColumn < newSlide.StartColumn + newSlide.Width - 1 && s.StartColumn + s.Width - 1 < newSlide.StartColumn + newSlide.Width - 1)))
                        break;
                }
            }
            if (j1 < this.ListObjects.ListSequences.Count)
                ok = false;
            return ok;
        }
        /// <summary>
        /// Frame drop test on copyObject's cell position. The frame must not overlap another frame
        /// (frames sharing its Number are skipped), must lie inside the grid, must be wholly inside
        /// or clear of each slide, and must be clear of each sequence unless it lies wholly inside
        /// that sequence.
        /// </summary>
        private bool CheckPosition(float x, float y)
        {
            bool ok = true;

            int i = 0, j = 0;
            PFrame copyFrame = (PFrame)this.copyObject;
            for (i = 0; i < ListObjects.ListFrames.Count; i++)
            {
                if (((PFrame)ListObjects.ListFrames[i]).Number != copyFrame.Number &&
                    (((PFrame)ListObjects.ListFrames[i]).isInside(copyFrame.StartRow, copyFrame.StartColumn) == true ||
                    ((PFrame)ListObjects.ListFrames[i]).isInside(copyFrame.StartRow, copyFrame.StartColumn + copyFrame.Width - 1) == true ||
                    ((PFrame)ListObjects.ListFrames[i]).isInside(copyFrame.StartRow + copyFrame.Height - 1, copyFrame.StartColumn) == true ||
                    ((PFrame)ListObjects.ListFrames[i]).isInside(copyFrame.StartRow + copyFrame.Height - 1, copyFrame.StartColumn + copyFrame.Width - 1) == true ||
                    copyFrame.isInside(((PFrame)ListObjects.ListFrames[i]).StartRow, ((PFrame)ListObjects.ListFrames[i]).StartColumn) == true ||
                    copyFrame.isInside(((PFrame)ListObjects.ListFrames[i]).StartRow, ((PFrame)ListObjects.ListFrames[i]).StartColumn + ((PFrame)ListObjects.ListFrames[i]).Width - 1) == true ||
                    copyFrame.isInside(((PFrame)ListObjects.ListFrames[i]).StartRow + ((PFrame)ListObjects.ListFrames[i]).Height - 1, ((PFrame)ListObjects.ListFrames[i]).StartColumn) == true ||
                    copyFrame.isInside(((PFrame)ListObjects.ListFrames[i]).StartRow + ((PFrame)ListObjects.ListFrames[i]).Height - 1, ((PFrame)ListObjects.ListFrames[i]).StartColumn + ((PFrame)ListObjects.ListFrames[i]).Width - 1) == true ||
                    (((PFrame)ListObjects.ListFrames[i]).StartRow > copyFrame.StartRow && ((PFrame)ListObjects.ListFrames[i]).StartRow < copyFrame.StartRow + copyFrame.Height - 1 && ((PFrame)ListObjects.ListFrames[i]).StartRow + ((PFrame)ListObjects.ListFrames[i]).Height - 1 < copyFrame.StartRow + copyFrame.Height - 1 && ((PFrame)ListObjects.ListFrames[i]).StartColumn < copyFrame.StartColumn && ((PFrame)ListObjects.ListFrames[i]).StartColumn + ((PFrame)ListObjects.ListFrames[i]).Width - 1 > copyFrame.StartColumn + copyFrame.Width - 1) ||
                    (((PFrame)ListObjects.ListFrames[i]).StartRow < copyFrame.StartRow && ((PFrame)ListObjects.ListFrames[i]).StartRow + ((PFrame)ListObjects.ListFrames[i]).Height - 1 > copyFrame.StartRow + copyFrame.Height - 1 && ((PFrame)ListObjects.ListFrames[i]).StartColumn > copyFrame.StartColumn && ((PFrame)ListObjects.ListFrames[i]).StartColumn < copyFrame.StartColumn + copyFrame.Width - 1 && ((PFrame)ListObjects.ListFrames[i]).StartColumn + ((PFrame)ListObjects.ListFrames[i]).Width - 1 < copyFrame.StartColumn + copyFrame.Width - 1)))
                    break;
            }
            if (i < ListObjects.ListFrames.Count)
            {
                ok = false;
                return ok;
            }
            //check smallness
            if (copyFrame.StartColumn + copyFrame.Width - 1 >= this.ArrayWidth || copyFrame.StartRow + copyFrame.Height - 1 >= this.ArrayHeight)
            {
                ok = false;
                return ok;
            }
            //check slides
            for (i = 0; i < ListObjects.ListSlides.Count; i++)
            {
                Slide s = (Slide)ListObjects.ListSlides[i];
                // The first bracket is true only when the frame lies wholly inside this slide, so
                // such a frame passes; otherwise any contact fails.
                if ((s.isInside(copyFrame.StartRow, copyFrame.StartColumn) == true &&
                    s.isInside(copyFrame.StartRow, copyFrame.StartColumn + copyFrame.Width - 1) == true &&
                    s.isInside(copyFrame.StartRow + copyFrame.Height - 1, copyFrame.StartColumn) == true &&
                    s.isInside(copyFrame.StartRow + copyFrame.Height - 1, copyFrame.StartColumn + copyFrame.Width - 1) == true) == false &&
                    (s.isInside(copyFrame.StartRow, copyFrame.StartColumn) == true ||
                    s.isInside(copyFrame.StartRow, copyFrame.StartColumn + copyFrame.Width - 1) == true ||
                    s.isInside(copyFrame.StartRow + copyFrame.Height - 1, copyFrame.StartColumn) == true ||
                    s.isInside(copyFrame.StartRow + copyFrame.Height - 1, copyFrame.StartColumn + copyFrame.Width - 1) == true ||
                    copyFrame.isInside(s.StartRow, s.StartColumn) == true ||
                    copyFrame.isInside(s.StartRow, s.StartColumn + s.Width - 1) == true ||
                    copyFrame.isInside(s.StartRow + s.Height - 1, s.StartColumn) == true ||
                    copyFrame.isInside(s.StartRow + s.Height - 1, s.StartColumn + s.Width - 1) == true ||
                    (s.StartRow > copyFrame.StartRow && s.StartRow < copyFrame.StartRow + copyFrame.Height - 1 && s.StartRow + s.Height - 1 < copyFrame.StartRow + copyFrame.Height - 1 && s.StartColumn < copyFrame.StartColumn && s.StartColumn + s.Width - 1 > copyFrame.StartColumn + copyFrame.Width - 1) ||
                    (s.StartRow < copyFrame.StartRow && s.StartRow + s.Height - 1 > copyFrame.StartRow + copyFrame.Height - 1 && s.StartColumn > copyFrame.StartColumn && s.StartColumn < copyFrame.StartColumn + copyFrame.Width - 1 && s.StartColumn + s.Width - 1 < copyFrame.StartColumn + copyFrame.Width - 1)))
                    {    
                    break;
                }
            }
            if (i < ListObjects.ListSlides.Count)
            {
                ok = false;
                return ok;
            }
            //check sequence
            for (i = 0; i < ListObjects.ListSequences.Count; i++)
            {
                ControlSequence s = (ControlSequence)this.ListObjects.ListSequences[i];
                // Fails when the frame is partly inside the sequence, holds one of its corners, or
                // crosses it. A frame wholly inside the sequence passes.
                if ((s.isInside(copyFrame.StartRow, copyFrame.StartColumn) == false ||
                    s.isInside(copyFrame.StartRow, copyFrame.StartColumn + copyFrame.Width - 1) == false ||
                    s.isInside(copyFrame.StartRow + copyFrame.Height - 1, copyFrame.StartColumn) == false ||
                    s.isInside(copyFrame.StartRow + copyFrame.Height - 1, copyFrame.StartColumn + copyFrame.Width - 1) == false) &&
                    (s.isInside(copyFrame.StartRow, copyFrame.StartColumn) == true ||
                    s.isInside(copyFrame.StartRow, copyFrame.StartColumn + copyFrame.Width - 1) == true ||
                    s.isInside(copyFrame.StartRow + copyFrame.Height - 1, copyFrame.StartColumn) == true ||
                    s.isInside(copyFrame.StartRow + copyFrame.Height - 1, copyFrame.StartColumn + copyFrame.Width - 1) == true) ||
                    (copyFrame.isInside(s.StartRow, s.StartColumn) == true ||
                    copyFrame.isInside(s.StartRow, s.StartColumn + s.Width - 1) == true ||
                    copyFrame.isInside(s.StartRow + s.Height - 1, s.StartColumn) == true ||
                    copyFrame.isInside(s.StartRow + s.Height - 1, s.StartColumn + s.Width - 1) == true) ||
                    (s.StartRow > copyFrame.StartRow && s.StartRow < copyFrame.StartRow + copyFrame.Height - 1 && s.StartRow + s.Height - 1 < copyFrame.StartRow + copyFrame.Height - 1 && s.StartColumn < copyFrame.StartColumn && s.StartColumn + s.Width - 1 > copyFrame.StartColumn + copyFrame.Width - 1) ||
                    (s.StartRow < copyFrame.StartRow && s.StartRow + s.Height - 1 > copyFrame.StartRow + copyFrame.Height - 1 && s.StartColumn > copyFrame.StartColumn && s.StartColumn < copyFrame.StartColumn + copyFrame.Width - 1 && s.StartColumn + s.Width - 1 < copyFrame.StartColumn + copyFrame.Width - 1))
                    break;
            }
            if (i < ListObjects.ListSequences.Count)
            {
                ok = false;
                return ok;
            }
            return ok;
        }
        /// <summary>
        /// True when no slide with another ID overlaps the given one by corners or crossing; the
        /// slide's own entry is skipped by ID.
        /// </summary>
        private bool CheckCrossingSlide(Slide slide)
        {
            bool ok = true;
            int i = 0;
            for (i = 0; i < this.ListObjects.ListSlides.Count; i++)
            {
                if (((Slide)this.ListObjects.ListSlides[i]).ID != slide.ID &&
                    (((Slide)this.ListObjects.ListSlides[i]).isInside(slide.StartRow, slide.StartColumn) == true ||
                    ((Slide)this.ListObjects.ListSlides[i]).isInside(slide.StartRow, slide.StartColumn + slide.Width - 1) == true ||
                    ((Slide)this.ListObjects.ListSlides[i]).isInside(slide.StartRow + slide.Height - 1, slide.StartColumn) == true ||
                    ((Slide)this.ListObjects.ListSlides[i]).isInside(slide.StartRow + slide.Height - 1, slide.StartColumn + slide.Width - 1) == true ||
                    slide.isInside(((Slide)this.ListObjects.ListSlides[i]).StartRow, ((Slide)this.ListObjects.ListSlides[i]).StartColumn) == true ||
                    slide.isInside(((Slide)this.ListObjects.ListSlides[i]).StartRow, ((Slide)this.ListObjects.ListSlides[i]).StartColumn + ((Slide)this.ListObjects.ListSlides[i]).Width - 1) == true ||
                    slide.isInside(((Slide)this.ListObjects.ListSlides[i]).StartRow + ((Slide)this.ListObjects.ListSlides[i]).Height - 1, ((Slide)this.ListObjects.ListSlides[i]).StartColumn) == true ||
                    slide.isInside(((Slide)this.ListObjects.ListSlides[i]).StartRow + ((Slide)this.ListObjects.ListSlides[i]).Height - 1, ((Slide)this.ListObjects.ListSlides[i]).StartColumn + ((Slide)this.ListObjects.ListSlides[i]).Width - 1) == true ||
                    (slide.StartRow > ((Slide)this.ListObjects.ListSlides[i]).StartRow && slide.StartRow < ((Slide)this.ListObjects.ListSlides[i]).StartRow + ((Slide)this.ListObjects.ListSlides[i]).Height - 1 && slide.StartRow + slide.Height - 1 > ((Slide)this.ListObjects.ListSlides[i]).StartRow && slide.StartRow + slide.Height - 1 < ((Slide)this.ListObjects.ListSlides[i]).StartRow + ((Slide)this.ListObjects.ListSlides[i]).Height - 1 && slide.StartColumn < ((Slide)this.ListObjects.ListSlides[i]).StartColumn && slide.StartColumn + slide.Width - 1 > ((Slide)this.ListObjects.ListSlides[i]).StartColumn + ((Slide)this.ListObjects.ListSlides[i]).Width - 1) ||
                    (slide.StartRow < ((Slide)this.ListObjects.ListSlides[i]).StartRow && slide.StartRow + slide.Height - 1 > ((Slide)this.ListObjects.ListSlides[i]).StartRow + ((Slide)this.ListObjects.ListSlides[i]).Height - 1 && slide.StartColumn > ((Slide)this.ListObjects.ListSlides[i]).StartColumn && slide.StartColumn < ((Slide)this.ListObjects.ListSlides[i]).StartColumn + ((Slide)this.ListObjects.ListSlides[i]).Width - 1 && slide.StartColumn + slide.Width - 1 > ((Slide)this.ListObjects.ListSlides[i]).StartColumn && slide.StartColumn + slide.Width - 1 < ((Slide)this.ListObjects.ListSlides[i]).StartColumn + ((Slide)this.ListObjects.ListSlides[i]).Width - 1)))
                    break;
            }
            if (i < this.ListObjects.ListSlides.Count)
                ok = false;
            else
                ok = true;
            return ok;
        }
        /// <summary>
        /// Drop test for the control sequence clone, read from the cell map. No covered cell may
        /// hold a frame or a different sequence, and the sequence must be wholly inside or clear of
        /// every slide.
        /// </summary>
        private bool CheckControlSequencePosition()
        {
            bool ok = true;

            ControlSequence copyCS = (ControlSequence)this.copyObject;
            // Type 2 is checked along its border cells only, other types over every cell. Example:
            // a 4 by 3 Type 2 scans 3 rows at two columns plus 2 inner columns at two rows, 10
            // cells in all.
            if (copyCS.Type != 2)
            {
                for (int i = copyCS.StartRow; i < copyCS.StartRow + copyCS.Height; i++)
                {
                    for (int j = copyCS.StartColumn; j < copyCS.StartColumn + copyCS.Width; j++)
                    {
                        // -1 marks a cell with no frame.
                        if (cBuffer.getCell(i, j).frameIdx != -1)
                        {
                            return false;
                        }
                        // sequenceIdx is one-based into ListSequences, hence the - 1. Cells of the
                        // sequence itself pass the ID comparison.
                        if (cBuffer.getCell(i, j).sequenceIdx != -1 && 
                            ((ControlSequence)this.ListObjects.ListSequences[cBuffer.getCell(i, j).sequenceIdx - 1]).ID != copyCS.ID)
                        {
                            return false;
                        }
                    }
                }
            }
            else
            {
                for (int i = copyCS.StartRow; i < copyCS.StartRow + copyCS.Height; i++)
                {
                    if (cBuffer.getCell(i, copyCS.StartColumn).frameIdx != -1)
                    {
                        return false;
                    }
                    if (cBuffer.getCell(i, copyCS.StartColumn).sequenceIdx != -1 &&
                       ((ControlSequence)this.ListObjects.ListSequences[cBuffer.getCell(i, copyCS.StartColumn).sequenceIdx - 1]).ID != copyCS.ID)
                    {
                        return false;
                    }
                    if (cBuffer.getCell(i, copyCS.StartColumn + copyCS.Width - 1).frameIdx != -1)
                    {
                        return false;
                    }
                    if (cBuffer.getCell(i, copyCS.StartColumn + copyCS.Width - 1).sequenceIdx != -1 &&
                       ((ControlSequence)this.ListObjects.ListSequences[cBuffer.getCell(i, copyCS.StartColumn + copyCS.Width - 1).sequenceIdx - 1]).ID != copyCS.ID)
                    {
                        return false;
                    }
                }
                // Inner columns of the top and bottom rows; the row loop above has already scanned
                // the corners.
                for (int j = copyCS.StartColumn + 1; j < copyCS.StartColumn + copyCS.Width - 1; j++)
                {
                    if (cBuffer.getCell(copyCS.StartRow, j).frameIdx != -1)
                    {
                        return false;
                    }
                    if (cBuffer.getCell(copyCS.StartRow, j).sequenceIdx != -1 &&
                       ((ControlSequence)this.ListObjects.ListSequences[cBuffer.getCell(copyCS.StartRow, j).sequenceIdx - 1]).ID != copyCS.ID)
                    {
                        return false;
                    }
                    if (cBuffer.getCell(copyCS.StartRow + copyCS.Height - 1, j).frameIdx != -1)
                    {
                        return false;
                    }
                    if (cBuffer.getCell(copyCS.StartRow + copyCS.Height - 1, j).sequenceIdx != -1 &&
                       ((ControlSequence)this.ListObjects.ListSequences[cBuffer.getCell(copyCS.StartRow + copyCS.Height - 1, j).sequenceIdx - 1]).ID != copyCS.ID)
                    {
                        return false;
                    }
                }
            }
            // not inside the bound
            int i1 = 0;
            // A slide that wholly contains the sequence passes, and any partial contact breaks out
            // and fails. With no slides the result stays true.
            for (i1 = 0; i1 < this.ListObjects.ListSlides.Count; i1++)
            {
                Slide s = (Slide)this.ListObjects.ListSlides[i1];
                if (s.isInside(copyCS.StartRow, copyCS.StartColumn) == true &&
                    s.isInside(copyCS.StartRow, copyCS.StartColumn + copyCS.Width - 1) == true &&
                    s.isInside(copyCS.StartRow + copyCS.Height - 1, copyCS.StartColumn) == true &&
                    s.isInside(copyCS.StartRow + copyCS.Height - 1, copyCS.StartColumn + copyCS.Width - 1) == true)
                {
                    ok = true;
                }
                else if ((s.isInside(copyCS.StartRow, copyCS.StartColumn) == true ||
                    s.isInside(copyCS.StartRow, copyCS.StartColumn + copyCS.Width - 1) == true ||
                    s.isInside(copyCS.StartRow + copyCS.Height - 1, copyCS.StartColumn) == true ||
                    s.isInside(copyCS.StartRow + copyCS.Height - 1, copyCS.StartColumn + copyCS.Width - 1) == true ||
                    copyCS.isInside(s.StartRow, s.StartColumn) == true ||
                    copyCS.isInside(s.StartRow, s.StartColumn + s.Width - 1) == true ||
                    copyCS.isInside(s.StartRow + s.Height - 1, s.StartColumn) == true ||
                    copyCS.isInside(s.StartRow + s.Height - 1, s.StartColumn + s.Width - 1) == true ||
                    (copyCS.StartRow > s.StartRow && copyCS.StartRow < s.StartRow + s.Height - 1 && copyCS.StartRow + copyCS.Height - 1 > s.StartRow && copyCS.StartRow + copyCS.Height - 1 < s.StartRow + s.Height - 1 && copyCS.StartColumn < s.StartColumn && copyCS.StartColumn + copyCS.Width - 1 > s.StartColumn + s.Width - 1) ||
                    (copyCS.StartRow < s.StartRow && copyCS.StartRow + copyCS.Height - 1 > s.StartRow + s.Height - 1 && copyCS.StartColumn > s.StartColumn && copyCS.StartColumn < s.StartColumn + s.Width - 1 && copyCS.StartColumn + copyCS.Width - 1 > s.StartColumn && copyCS.StartColumn + copyCS.Width - 1 < s.StartColumn + s.Width - 1)))
                {
                    break;
                }
            }
            if (i1 < this.ListObjects.ListSlides.Count)
                ok = false;
            return ok;
        }
        protected void OnSelectObjectEvent(MyEventArgs e)
        {
            // Raised only when something is subscribed.
            if (this.SelectObject != null)
            {
                this.SelectObject(this, e);
            }
        }
        protected void OnSelectSpotEvent(SpotEventArgs e)
        {
            if (this.SelectSpot != null)
            {
                this.SelectSpot(this, e);
            }
        }


        /// <summary>
        /// Removes the first slide whose ID matches. The range test compares the ID with the list
        /// count, so only IDs up to the count are looked for.
        /// </summary>
        public void DeleteSlide(int ID)
        {
            if (ID >= 0 && ID <= this.ListObjects.ListSlides.Count)
            {
                for (int i = 0; i < this.ListObjects.ListSlides.Count; i++)
                {
                    if (((Slide)this.ListObjects.ListSlides[i]).ID == ID)
                    {
                        // The remaining slides keep their IDs.
                        ListObjects.ListSlides.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        public DrawingObject GetObject(int x, int y)
        {
            // Pixels are truncated to cell indices, as in the spot click in LMouseDown. For
            // example, with XDistant 10, x = 35 gives column 1.
            int col = (int)(x / (2 * Parameters.SlideView_XDistant));
            int row = (int)(y / (2 * Parameters.SlideView_YDistant));
            // At Zoom0 the cell size comes from cBuffer's xDistant0/yDistant0 instead, replacing
            // the result above.
            if (zoom == Parameters.Zoom0)
            {
                col = (int)(x / (2 * cBuffer.xDistant0));
                row = (int)(y / (2 * cBuffer.yDistant0));
            }

            if (this.userOperator == EnumOperator.SELECT_SLIDE)
            { //slide
                // The slide index stored in the cell is used as a zero-based position in
                // ListSlides. Negative or out-of-range indexes give no hit.
                int idx = (int)cBuffer.getSlideIdx(row, col);
                if ((idx >= 0) && (idx < this.ListObjects.ListSlides.Count))
                {
                    return (DrawingObject)this.ListObjects.ListSlides[idx];
                }
            }
            if (this.userOperator == EnumOperator.SELECT_SEQUENCE)
            {
                // Sequences are tried before frames, so a cell holding both yields the sequence.
                int idx = cBuffer.getSequenceIdx(row, col);
                if ((idx >= 0) && (idx < this.ListObjects.ListSequences.Count))
                {//sequence
                    return (DrawingObject)this.ListObjects.ListSequences[idx];
                }
                idx = cBuffer.getFrameIdx(row, col);
                if ((idx >= 0) && (idx < this.ListObjects.ListFrames.Count))
                {//frame
                    return (DrawingObject)this.ListObjects.ListFrames[idx];
                }
            }
            // A miss, or any other mode, returns null.
            return null;
        }
        /// <summary>
        /// Steps each scrollbar by 20, capped at its Maximum, when the point lies past the panel
        /// but still on the image. Example: Value 95 with Maximum 100 becomes 100.
        /// </summary>
        public void SetScrollValue(HScrollBar hScroll, VScrollBar vScroll, Panel p, SlideView img, int x, int y)
        {
            if (x > p.Width && x < img.Width)
                hScroll.Value = Math.Min(hScroll.Value + 20, hScroll.Maximum);
            if (y > p.Height && y < img.Height)
                vScroll.Value = Math.Min(vScroll.Value + 20, vScroll.Maximum);
        }
        #endregion

        /// <summary>
        /// Rebuilds the drawing frames from model frames. Each one gets the source's cell
        /// rectangle, parentControl and its list position as ID, and then everything is drawn on
        /// image.Graphic.
        /// </summary>
        public void LoadData(ArrayList listFrame)
        {//load
            this.objects.Clear();
            // The selection is dropped because it may point at a discarded object.
            this.currentObject = null;

            for (int i = 0; i < listFrame.Count; i++)
            {
               PFrame frameSource = (PFrame)listFrame[i];
               DrawingFrame frame = new DrawingFrame(frameSource.StartColumn, frameSource.StartRow, frameSource.Width, frameSource.Height);
               frame.ParentControl = this.parentControl;
               frame.ID = i;
               frame.LoadData(frameSource);

               objects.Add(frame);
            }
            this.Draw(this.image.Graphic);
        }

        /// <summary>
        /// Rebuilds the drawing slides by copying position, size, control sequences and border
        /// pattern from each source. IDs are list positions starting at 0, and the selection is
        /// left as it is.
        /// </summary>
        public void LoadSlide(ArrayList listSlide)
        {
            this.slides.Clear();

            for (int i = 0; i < listSlide.Count; i++)
            {
                Slide slideSource = (Slide)listSlide[i];
                DrawingSlide slide = new DrawingSlide();

                slide.StartRow = slideSource.StartRow;
                slide.StartColumn = slideSource.StartColumn;
                slide.Width = slideSource.Width;
                slide.Height = slideSource.Height;
                slide.ControlSequence1 = slideSource.ControlSequence1;
                slide.ControlSequence2 = slideSource.ControlSequence2;
                slide.BorderPattern = slideSource.BorderPattern;
                slide.ID = i;

                slide.CreateSlide();

                slides.Add(slide);
            }
            this.Draw(this.image.Graphic);
        }

        /// <summary>
        /// Returns -1 when nothing is selected.
        /// </summary>
        public int GetIDCurrentObject()
        {
            int ID = -1;
            if (this.currentObject != null)
            {
                ID = this.currentObject.ID;
            }
            return ID;
        }
        public void SetOperator(EnumOperator ope)
        {
            this.userOperator = ope;
        }

        /// <summary>
        /// Edge auto-scroll step. For each border the pointer is beyond, it redraws the outline and
        /// moves that scrollbar 5 toward the start or 3 toward the end; near an end it snaps there
        /// and stops. Example: on the left, Value 4 cannot drop by 5, so it is set to 0 and the
        /// timer stops.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Set on every tick so that scroll_ValueChanged follows the scrollbar changes made
            // here.
            timerScroll = true;
            // Scrolling left also needs the outline's left edge at 0 or more; the top case makes
            // the same test on y.
            if (mouseX < leftBorder && mouseX - Dx >= 0 && hScrollBar.Value > hScrollBar.Minimum)
            {
                this.UpdateObjectPosition(mouseX - Dx, mouseY - Dy);
                if (hScrollBar.Value > 5)
                    hScrollBar.Value -= 5;
                else
                {
                    timerScroll = false;
                    timer.Stop();
                    hScrollBar.Value = 0;
                }
            }
            // A tick while the pointer is back inside all borders changes only timerScroll. The
            // timer keeps running until an end is reached or a drag release stops it.
            if (mouseY < topBorder && mouseY - Dy >= 0 && vScrollBar.Value > vScrollBar.Minimum)
            {
                this.UpdateObjectPosition(mouseX - Dx, mouseY - Dy);
                if (vScrollBar.Value > 5)
                    vScrollBar.Value -= 5;
                else
                {
                    timerScroll = false;
                    timer.Stop();
                    vScrollBar.Value = 0;
                }
            }
            if (mouseX > rightBorder && hScrollBar.Value < hScrollBar.Maximum)
            {
                this.UpdateObjectPosition(mouseX - Dx, mouseY - Dy);
                if (hScrollBar.Value + 3 <= hScrollBar.Maximum)
                    hScrollBar.Value += 3;
                else
                {
                    timerScroll = false;
                    timer.Stop();
                    hScrollBar.Value = hScrollBar.Maximum;
                }
            }
            if (mouseY > bottomBorder && vScrollBar.Value < vScrollBar.Maximum)
            {
                this.UpdateObjectPosition(mouseX - Dx, mouseY - Dy);
                if (vScrollBar.Value + 3 <= vScrollBar.Maximum)
                    vScrollBar.Value += 3;
                else
                {
                    timerScroll = false;
                    timer.Stop();
                    vScrollBar.Value = vScrollBar.Maximum;
                }
            }
        }

        /// <summary>
        /// Scroll follow-up during auto-scroll. It recomputes the viewport origin from the
        /// scrollbar fraction, places the pointer at that origin plus the saved gap, then clamps
        /// and redraws the outline. The CurX and CurY arguments are overwritten.
        /// </summary>
        public void scroll_ValueChanged(HScrollBar hScroll, VScrollBar vScroll,
            int CurX, int CurY, Panel pan, SlideView img, bool controlkey)
        {
            if (this.timerScroll == false)
                return;

            // Visible size in image units at the current zoom.
            int width = (int)((pan.Width - vScroll.Width) / (double)(zoom * 0.01));
            int height = (int)((pan.Height - hScroll.Height) / (double)(zoom * 0.01));

            if (this.image.Width > width)
            {
                // Origin = fraction scrolled times the hidden span. Example: an image 1000 wide
                // with 600 visible, at Value 50 of Maximum 100, gives CurX 200.
                CurX = (int)(1.0 * hScroll.Value / hScroll.Maximum * (this.image.Width - width));
                if (CurX < 0)
                {
                    CurX = 0;
                }
            }
            else
            {
                CurX = 0;
            }


            if (this.image.Height > height)
            {
                CurY = (int)(1.0 * vScroll.Value / vScroll.Maximum * (this.image.Height - height));
                if (CurY < 0)
                {
                    CurY = 0;
                }
            }
            else
            {
                CurY = 0;
            }
            #region frame drag
            if (this.userOperator == EnumOperator.SELECT_SEQUENCE && 
                this.currentObject != null && this.copyObject != null &&
                this.currentObject as PFrame != null)
            {
                // The pointer keeps its saved place in the view, so the outline moves with the
                // scrolled content.
                mouseX = (float)CurX + mouseGapX;
                mouseY = (float)CurY + mouseGapY;

                if (mouseX - Dx < 0) mouseX = Dx;
                if (mouseY - Dy < 0) mouseY = Dy;

                // Clamped against the image size less the scrollbar, using the live object's X2/Y2
                // as its extent.
                if (mouseX - Dx + currentObject.X2 > img.Width - vScrollBar.Width)
                    mouseX = img.Width - currentObject.X2 + Dx - vScrollBar.Width;
                if (mouseY - Dy + currentObject.Y2 > img.Height - hScrollBar.Height)
                    mouseY = img.Height - currentObject.Y2 + Dy - hScrollBar.Height;

                DrawAllSlide();

                ((PFrame)currentObject).Select(this.zoom);
                ((PFrame)copyObject).DrawMovingBoundary((mouseX - Dx), (mouseY - Dy), zoom, this.ArrayWidth, this.ArrayHeight);

                if (controlkey == false && this.PositionChanging != null)
                {
                    FrameEventArgs e = new FrameEventArgs(mouseX - Dx, mouseY - Dy, ((PFrame)this.currentObject).Number - 1);
                    this.PositionChanging(this, e);
                }
            }
            #endregion
            #region sequence drag
            if (this.userOperator == EnumOperator.SELECT_SEQUENCE && 
                this.currentObject != null && this.copyObject != null &&
                this.currentObject as ControlSequence != null)
            {
                mouseX = (float)CurX + mouseGapX;
                mouseY = (float)CurY + mouseGapY;

                if (mouseX - Dx < 0) mouseX = Dx;
                if (mouseY - Dy < 0) mouseY = Dy;

                if (mouseX - Dx + currentObject.X2 > img.Width - vScrollBar.Width)
                    mouseX = img.Width - currentObject.X2 + Dx - vScrollBar.Width;
                if (mouseY - Dy + currentObject.Y2 > img.Height - hScrollBar.Height)
                    mouseY = img.Height - currentObject.Y2 + Dy - hScrollBar.Height;

                DrawAllSlide();
                ((ControlSequence)copyObject).DrawMovingBoundary((mouseX - Dx), (mouseY - Dy), zoom, this.ArrayWidth, this.ArrayHeight);
            }
            #endregion
            #region slide drag
            // Slides follow only while being moved, not while being drawn or resized.
            if (this.userOperator == EnumOperator.SELECT_SLIDE &&
                this.currentObject != null && this.copyObject != null &&
                this.currentObject as Slide != null && this.moveSlide == true)
            {               
                mouseX = (float)CurX + mouseGapX;
                mouseY = (float)CurY + mouseGapY;

                if (mouseX - Dx < 0) mouseX = Dx;
                if (mouseY - Dy < 0) mouseY = Dy;

                if (mouseX - Dx + currentObject.X2 > img.Width - vScrollBar.Width)
                    mouseX = img.Width - currentObject.X2 + Dx - vScrollBar.Width;
                if (mouseY - Dy + currentObject.Y2 > img.Height - hScrollBar.Height)
                    mouseY = img.Height - currentObject.Y2 + Dy - hScrollBar.Height;

                DrawAllSlide();

                ((Slide)copyObject).DrawMovingBoundary((mouseX - Dx), (mouseY - Dy), zoom, this.ArrayWidth, this.ArrayHeight);
            }
            #endregion
        }

        /// <summary>
        /// Redraws the outline of a frame or slide clone at the given top-left, and reports frame
        /// positions through PositionChanging unless copy mode is on. Control sequence clones are
        /// not redrawn here.
        /// </summary>
        private void UpdateObjectPosition(float x, float y)
        {
            if (x == 0) x = 0;
            if (y == 0) y = 0;
            {
                if (this.copyObject as PFrame != null)
                    ((PFrame)copyObject).DrawMovingBoundary(x, y, zoom, this.ArrayWidth, this.ArrayHeight);
                if (this.copyObject as Slide != null)
                    ((Slide)copyObject).DrawMovingBoundary(x, y, zoom, this.ArrayWidth, this.ArrayHeight);
            }

            if (this.copyObject as PFrame != null && this.copyMode == false && this.PositionChanging != null)
            {
                FrameEventArgs e = new FrameEventArgs(x, y, ((PFrame)this.currentObject).Number - 1);
                this.PositionChanging(this, e);
            }
        }
        /// <summary>
        /// Forgets the selection and the clone without clearing any highlight.
        /// </summary>
        public void ClearCurrentObject()
        {
            this.currentObject = null;
            this.copyObject = null;
        }
        /// <summary>
        /// Programmatic selection. It deselects the old object, selects obj and clones it into
        /// copyObject so a drag or resize can start from it. For types other than frame, slide or
        /// control sequence, copyObject keeps its old value.
        /// </summary>
        public void ResetCurrentObject(DrawingObject obj)
        {
            if (this.currentObject != null)
            {
                if (this.currentObject as PFrame != null)
                {
                    ((PFrame)this.currentObject).isSelect = false;
                    ((PFrame)this.currentObject).Select(this.zoom);
                }
                if (this.currentObject as Sequence != null)
                {
                    ((Sequence)this.currentObject).isSelect = false;
                    ((Sequence)this.currentObject).Select(this.zoom);
                }
                if (this.currentObject as Permuation != null)
                {
                    ((Permuation)this.currentObject).isSelect = false;
                    ((Permuation)this.currentObject).Select(this.zoom);
                }
                if (this.currentObject as Slide != null)
                {
                    ((Slide)this.currentObject).isSelect = false;
                    ((Slide)this.currentObject).Select(this.zoom);
                }
                if (this.currentObject as ControlSequence != null)
                {
                    ((ControlSequence)this.currentObject).isSelect = false;
                    ((ControlSequence)this.currentObject).Select(this.zoom);
                }
            }

            this.currentObject = obj;
            if (obj as PFrame != null)
            {
                this.copyObject = ((PFrame)obj).Clone();
                ((PFrame)this.currentObject).isSelect = true;
                ((PFrame)this.currentObject).Select(this.zoom);
            }
            if (obj as Slide != null)
            {
                this.copyObject = ((Slide)obj).Clone();
                ((Slide)this.currentObject).isSelect = true;
                ((Slide)this.currentObject).Select(this.zoom);
            }
            if (obj as ControlSequence != null)
            {
                this.copyObject = ((ControlSequence)obj).Clone();
                ((ControlSequence)this.currentObject).isSelect = true;
                ((ControlSequence)this.currentObject).Select(this.zoom);
            }
        }
        /// <summary>
        /// Creates the pending slide from cell coordinates, with the constructor taking the column
        /// before the row. It gets the next ID and is drawn, but stays out of ListSlides until a
        /// release passes CheckSlide.
        /// </summary>
        public void NewSlide(int startR, int startC, int w, int h)
        {
            this.initializeSlideObj = new Slide(startC, startR, w, h);
            this.initializeSlideObj.ID = this.ListObjects.ListSlides.Count + 1;
            this.initializeSlideObj.cBuffer = this.cBuffer;
            
            ((Slide)this.initializeSlideObj).DrawNewBoundary(zoom, ArrayWidth, ArrayHeight);
            this.initializeSlide = true;
        }
        /// <summary>
        /// Redraws every model slide at the current zoom; the drag code calls it before each
        /// outline.
        /// </summary>
        public void DrawAllSlide()
        {
            for (int i = 0; i < ListObjects.ListSlides.Count; i++)
            {
                ((Slide)ListObjects.ListSlides[i]).UpdateData(zoom);
            }
        }
        /// <summary>
        /// Selects the frame covering the cell, if any, and draws the spot. With no frame there,
        /// currentObject keeps pointing at the old object, which is now unhighlighted.
        /// </summary>
        public void FocusOn(int row, int column)
        {
            if (this.currentObject != null)
            {
                if (this.currentObject as PFrame != null)
                {
                    ((PFrame)this.currentObject).isSelect = false;
                    ((PFrame)this.currentObject).Select(this.zoom);
                }
                if (this.currentObject as Sequence != null)
                {
                    ((Sequence)this.currentObject).isSelect = false;
                    ((Sequence)this.currentObject).Select(this.zoom);
                }
                if (this.currentObject as Permuation != null)
                {
                    ((Permuation)this.currentObject).isSelect = false;
                    ((Permuation)this.currentObject).Select(this.zoom);
                }
                if (this.currentObject as ControlSequence != null)
                {
                    ((ControlSequence)this.currentObject).isSelect = false;
                    ((ControlSequence)this.currentObject).Select(this.zoom);
                }
                if (this.currentObject as Slide != null)
                {
                    ((Slide)this.currentObject).isSelect = false;
                    ((Slide)this.currentObject).Select(this.zoom);
                    ((Slide)currentObject).UpdateData(this.zoom);
                }
            }
            int idx = cBuffer.getFrameIdx(row, column);
            if ((idx >= 0) && (idx < this.ListObjects.ListFrames.Count))
            {//frame
                this.currentObject = (PFrame)this.ListObjects.ListFrames[idx];
                ((PFrame)this.currentObject).isSelect = true;
                ((PFrame)this.currentObject).Select(this.zoom);
            }
            cBuffer.DrawSpot(row, column);
        }
        public void setArraySize(int width, int height)
        {
            this.ArrayWidth = width;
            this.ArrayHeight = height;
        }

        /// <summary>
        /// Removes the current object's highlight without changing currentObject; control sequences
        /// are not handled here.
        /// </summary>
        private void UnselectCurrentObject()
        {
            if (this.currentObject != null)
            {
                if (this.currentObject as PFrame != null)
                {
                    ((PFrame)this.currentObject).isSelect = false;
                    ((PFrame)this.currentObject).Select(this.zoom);
                }
                if (this.currentObject as Sequence != null)
                {
                    ((Sequence)this.currentObject).isSelect = false;
                    ((Sequence)this.currentObject).Select(this.zoom);
                }
                if (this.currentObject as Permuation != null)
                {
                    ((Permuation)this.currentObject).isSelect = false;
                    ((Permuation)this.currentObject).Select(this.zoom);
                }

                if (this.currentObject as Slide != null)
                {
                    ((Slide)this.currentObject).isSelect = false;
                    ((Slide)this.currentObject).Select(this.zoom);
                    ((Slide)currentObject).UpdateData(this.zoom);
                }
            }
        }

        /// <summary>
        /// Turning the mode on sets the hand cursor and the frame whose list clicks will edit.
        /// Turning it off only clears the flag and leaves the cursor and handleFrame as they were.
        /// </summary>
        public void setAssociateBackgroundControlsMode(bool value, PFrame fr)
        {
            this.associateBackgroundControls = value;
            if (value == true)
            {
                parentControl.Cursor = Cursors.Hand;
                handleFrame = fr;
            }
        }
    }
}
