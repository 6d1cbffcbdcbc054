/*
 * Draws one frame by turning a PFrame's data lists into arrays of DrawingSequence and
 * DrawingPermutation objects, plus a DrawingProbe for the outline. LoadData builds these arrays
 * from a source frame and stamps each child with this frame's ID, its own index and the shared
 * ParentControl. NDraw, Select and SetFramePosition then walk both arrays, and moving keeps every
 * child at its offset from the frame's corner. The context menu is a four-entry variant of the
 * PFrame menu and reports this.ID as the frame index.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace ValnoNo
{
    public class DrawingFrame : PFrame
    {
        public string FrameName;
        public DrawingSequence[] listSequence;
        public DrawingPermutation[] listPermutation;
        public DrawingProbe probe;
        private float XDistant = Parameters.SlideView_XDistant;
        private float YDistant = Parameters.SlideView_YDistant;
        public Color FrameColor;


        /// <summary>
        /// Both arrays start with one unset slot and the probe is empty until LoadData replaces
        /// them with objects built from a PFrame.
        /// </summary>
        public DrawingFrame()
        {
            this.listSequence = new DrawingSequence[1];
            this.listPermutation = new DrawingPermutation[1];
            this.probe = new DrawingProbe();
            // The base constructor has already run the virtual InitPopupMenu, which resolves to
            // this override, so this call rebuilds the four items.
            this.InitPopupMenu();
        }

        /// <summary>
        /// The PFrame base constructor still runs first. The grid rectangle is set here, but X, Y
        /// and the child arrays wait for LoadData.
        /// </summary>
        public DrawingFrame(int startColumn, int startRow, int width, int height)
        {
            this.StartColumn = startColumn;
            this.StartRow = startRow;
            this.Width = width;
            this.Height = height;
            this.listSequence = new DrawingSequence[1];
            this.listPermutation = new DrawingPermutation[1];
            this.probe = new DrawingProbe();
            this.InitPopupMenu();
        }

        public override void NDraw()
        {
            for (int i = 0; i < listSequence.Length; i++)
            {
                this.listSequence[i].NDraw();
            }

            for (int i = 0; i < listPermutation.Length; i++)
            {
                this.listPermutation[i].NDraw();
            }
        }

        /// <summary>
        /// Clearing first keeps the menu at these four entries, even though construction runs this
        /// method twice.
        /// </summary>
        public override void InitPopupMenu()
        {
            this.Menu.MenuItems.Clear();
            this.Menu.MenuItems.Add("View Details", new EventHandler(this.PopUp_Clicked));
            this.Menu.MenuItems.Add("Delete", new EventHandler(this.PopUp_Clicked));
            this.Menu.MenuItems.Add("-");
            this.Menu.MenuItems.Add("Properties", new EventHandler(this.PopUp_Clicked));
        }

        /// <summary>
        /// Matches the item by its text. FrameIndex carries this.ID, and FunctionType is 0 for View
        /// Details, 1 for Properties and 3 for Delete.
        /// </summary>
        private void PopUp_Clicked(object sender, System.EventArgs e)
        {
            System.Windows.Forms.MenuItem mi = (System.Windows.Forms.MenuItem)sender;

            string s = mi.Text;

            if (s == "View Details")
            {
                MyEventArgs arg = new MyEventArgs();
                arg.FrameIndex = this.ID;
                arg.FunctionType = 0;
                arg.SelectType = EnumType.FRAME;
                this.OnViewDetailsClickEvent(arg);
            }

            if (s == "Properties")
            {
                MyEventArgs arg = new MyEventArgs();
                arg.FrameIndex = this.ID;
                arg.FunctionType = 1;
                arg.SelectType = EnumType.FRAME;
                this.OnPropertiesClickEvent(arg);
            }

            if (s == "Delete")
            {
                MyEventArgs arg = new MyEventArgs();
                arg.FrameIndex = this.ID;
                arg.FunctionType = 3;
                arg.SelectType = EnumType.FRAME;
                this.OnDeleteFrameEvent(arg);
            }
        }

        protected void OnDeleteFrameEvent(MyEventArgs e)
        {

        }

        /// <summary>
        /// Rebuilds both arrays from the PFrame's lists, so set ID and ParentControl on this frame
        /// first: they are copied into each child here, and later changes are not passed on.
        /// Entries must be Sequence and Permuation, or the casts throw InvalidCastException. Empty
        /// lists give empty arrays, so NDraw then draws nothing.
        /// </summary>
        public void LoadData(PFrame fr)
        {
            this.listSequence = new DrawingSequence[fr.ListSequences.Count];
            for (int i = 0; i < this.listSequence.Length; i++)
            {
                Sequence s = (Sequence)fr.ListSequences[i];
                this.listSequence[i] = new DrawingSequence(s.StartColumn, s.StartRow, s.NumColumns, s.NumRows);
                this.listSequence[i].FrameID = this.ID;
                this.listSequence[i].ID = i;  // the index of itself
                this.listSequence[i].ParentControl = this.ParentControl;
                this.listSequence[i].LoadSequence(s);
            }

            this.listPermutation = new DrawingPermutation[fr.ListPermutations.Count];
            for (int i = 0; i < this.listPermutation.Length; i++)
            {
                Permuation p = (Permuation)fr.ListPermutations[i];
                this.listPermutation[i] = new DrawingPermutation(p.StartColumn, p.StartRow, p.Width, p.Height);
                this.listPermutation[i].FrameID = this.ID;
                this.listPermutation[i].ID = i;
                this.listPermutation[i].ParentControl = this.ParentControl;
                this.listPermutation[i].LoadPermutation(p);
            }

            // X, Y, X2 and Y2 are copied from the probe only after LoadBorder, so they hold
            // whatever that call leaves on it.
            this.probe = new DrawingProbe(fr.StartColumn, fr.StartRow, fr.Width, fr.Height);
            this.probe.ParentControl = this.ParentControl;
            this.probe.LoadBorder(fr);
            this.FrameName = fr.Name;

            this.X = this.probe.X;
            this.Y = this.probe.Y;
            this.X2 = this.probe.X2;
            this.Y2 = this.probe.Y2;

        }

        public void Select(bool value)
        {
            for (int i = 0; i < this.listSequence.Length; i++)
            {
                DrawingSequence ds = this.listSequence[i];
                ds.IsCurrent = value;
            }

            for (int i = 0; i < this.listPermutation.Length; i++)
            {
                DrawingPermutation dp = this.listPermutation[i];
                dp.IsCurrent = value;
            }
        }

        /// <summary>
        /// Moves the frame to a new corner while keeping each child's offset from the old one. For
        /// example, from corner row 5, column 3 to row 10, column 10, a sequence at row 7, column 4
        /// has offsets 2 and 1 and goes to row 12, column 11. Only the drawing arrays and the probe
        /// move; the inherited ListSequences and ListPermutations keep their coordinates.
        /// </summary>
        public void SetFramePosition(int row, int column)
        {
            int OldStartRow = this.StartRow;
            int OldStartColumn = this.StartColumn;
            int i;
            for (i = 0; i < this.listSequence.Length; i++)
            {
                DrawingSequence ds = this.listSequence[i];
                int dv_r = ds.StartRow - OldStartRow;
                int dv_c = ds.StartColumn - OldStartColumn;
                ds.SetPosition(row + dv_r, column + dv_c);
            }
            for (i = 0; i < this.listPermutation.Length; i++)
            {
                DrawingPermutation dp = this.listPermutation[i];
                int dv_r = dp.StartRow - OldStartRow;
                int dv_c = dp.StartColumn - OldStartColumn;
                dp.SetPosition(row + dv_r, column + dv_c);
            }

            this.probe.SetPosition(row, column);
            this.StartRow = row;
            this.StartColumn = column;

        }

        /// <summary>
        /// Turns a pixel point into a cell by dividing by the cell pitch, twice the spacing, and
        /// rounding with Convert.ToInt32, which rounds halves to even. With XDistant 10, x 55 gives
        /// 2.75 and column 3, while x 50 gives 2.5 and column 2.
        /// </summary>
        public void SetPosition(float x, float y)
        {
            int Column1 = Convert.ToInt32(x / (2 * this.XDistant));
            int Row1 = Convert.ToInt32(y / (2 * this.YDistant));

            this.SetFramePosition(Row1, Column1);
        }

        /// <summary>
        /// Hides PFrame.isInside with the same half-open test, so the static type of the reference
        /// decides which runs. With StartRow 2 and Height 3, rows 2 to 4 are inside and row 5 is
        /// not.
        /// </summary>
        public new bool isInside(int row, int column)
        {
            bool f = false;
            if ((row >= this.StartRow) && (row < (this.StartRow + this.Height)) &&
                 (column >= this.StartColumn) && (column < (this.StartColumn + this.Width)))
            {
                f = true;
            }

            return f;
        }

    }

}
