/*
 * Base type for drawable objects: it stores two coordinate pairs, a numeric ID, a parent control,
 * a handler and a context menu, and exposes three events that subclasses raise through protected
 * helpers. The drawing, bounds, hit-test, menu and delete methods do nothing here or return a
 * fixed default, and subclasses override them. Each constructor call takes its ID from a shared
 * static counter.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ValnoNo
{
	public class DrawingObject
	{
		/// <summary>
		/// Backing delegates for the three custom events; add and remove lock on the instance while
		/// changing them.
		/// </summary>
		private PropertiesClickEventHandler propertiesClick;		
		private DetailsClickEventHandler detailsClick;		
		private AssociateBackgroundControlsEventHandler associateBackgroundControls;

		public CellBuffer cBuffer = null;		
		public bool IsCurrent= false;
		
		public event PropertiesClickEventHandler PropertiesEvent 
		{            
			add 
			{
				lock(this) {propertiesClick += value;}
			}
			remove 
			{             
				lock(this) {propertiesClick -= value;}
			}
		}

        public event DetailsClickEventHandler ViewDetailsEvent 
		{
			add
			{
				lock(this) {detailsClick += value;}
			}
			remove
			{
				lock(this) {detailsClick -= value;}
			}
		}

		public event AssociateBackgroundControlsEventHandler AssociateBackgroundControlsEvent
		{
			add
			{
				lock(this) {associateBackgroundControls += value;}
			}
			remove
			{
				lock(this) {associateBackgroundControls -= value;}
			}
		}

		private Handler uoperator;

		private float x, y;
		private float x2, y2;
		private int id;

		private Control parentControl;

		public float X
		{
			get
			{
				return x;
			}
			set
			{
				x = value;
			}
		}

		public float Y
		{
			get
			{
				return y;
			}
			set
			{
				y = value;
			}
		}

		public float X2
		{
			get
			{
				return x2;
			}
			set
			{
				x2 = value;
			}
		}

		public float Y2
		{
			get
			{
				return y2;
			}
			set
			{
				y2 = value;
			}
		}

        public int ID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		public Control ParentControl
		{
			get
			{
				return parentControl;
			}
			set
			{
				parentControl = value;
			}
		}

		private ContextMenu menu;

		public Handler Operator
		{
			get
			{
				return uoperator;
			}
			set
			{
				uoperator = value;
			}
		}

		public ContextMenu Menu
		{
			get
			{
				return menu;
			}
			set
			{
				menu = value;
			}
		}

		/// <summary>
		/// Shared by every instance and publicly writable, so resetting it lets later objects reuse
		/// earlier IDs.
		/// </summary>
		public static int numObject = 0;

		public DrawingObject()
		{
			menu = new ContextMenu();

			// Incrementing before assigning gives the first object ID 1, the second ID 2, and so
			// on.
			numObject++;
			id = numObject;
		}

		public virtual void InitPopupMenu()
		{
		}

		public virtual void NDraw()
		{
		}

		public virtual void Draw(Graphics gp)
		{
		}

		public virtual void DrawBound(Graphics gp)
		{
		}

		public virtual void DrawSequenceBound(Graphics gp)
		{
		}

        public virtual void DeleteModel(int ID)
		{
		}

		/// <summary>
		/// The default hit test always misses, so an object counts as hit only when a subclass
		/// overrides this.
		/// </summary>
		public virtual bool IsInsideObject(float x, float y, int z)
		{
			return false;
		}

		/// <summary>
		/// Raises with this object as sender; without subscribers the call does nothing.
		/// </summary>
		protected void OnPropertiesClickEvent(MyEventArgs e)
		{
			if(propertiesClick != null) {propertiesClick(this, e);}
		}

		protected void OnViewDetailsClickEvent(MyEventArgs e)
		{
			if(detailsClick != null) {detailsClick(this, e);}
		}

		protected void OnAssociateBackgroundControls(MyEventArgs e)
		{
			if(associateBackgroundControls != null) {associateBackgroundControls(this,e);}
		}

		/// <summary>
		/// Returns 0 for any point unless overridden.
		/// </summary>
		public virtual int GetMousePoint(int x, int y)
		{
			return 0;
		}
	}
}
