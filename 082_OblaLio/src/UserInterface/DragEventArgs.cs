using System;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Event arguments for a <see cref="UICommand"/> that implements  <see cref="IDraggable"/> 
    /// Raised when drag operation occurs.
    /// </summary>
    public class DragEventArgs : EventArgs
    {
        /// <summary>
        /// Both fields may be null. Which of them is set depends on the constructor used.
        /// </summary>
        private SnapInstance snapInstance;
        private double[] dragValues;

        /// <summary>
        /// Shared instance. It is mutable through its setters, so writing to it affects every user
        /// of Empty.
        /// </summary>
        public static readonly DragEventArgs Empty = new DragEventArgs();

        public DragEventArgs() { }

        /// <summary>
        /// Stores the caller's array itself, not a copy.
        /// </summary>
        public DragEventArgs(params double[] dragValues)
        {
            this.dragValues = dragValues;
        }

        public DragEventArgs(SnapInstance snapInstance)
        {
            this.snapInstance = snapInstance;
        }

        public SnapInstance SnapInstance
        {
            get { return snapInstance; }
            set { snapInstance = value; }
        }

        public double[] MultiValues
        {
            get { return dragValues; }
            set { dragValues = value; }
        }

        /// <summary>
        /// Reads the first element, so MultiValues must be non-null and non-empty. With args built
        /// from the parameterless or SnapInstance constructor, the getter throws.
        /// </summary>
        public double Value
        {
            get { return dragValues[0]; }
            set
            {
                // The setter replaces the array with a new single-element array unless it already
                // has exactly one element. For example, after setting Value to 2.5 on args that
                // held {1, 2}, MultiValues becomes {2.5}.
                if (dragValues == null || dragValues.Length != 1)
                    dragValues = new double[1];
                dragValues[0] = value;
            }
        }
    }

    /// <summary>
    /// Wrapper class to allow info to be associated with the <see cref="IRawInput.RawMouse"/>.
    /// </summary>
    public class MouseHandlerEventArgs : System.Windows.Forms.MouseEventArgs
	{
        /// <summary>
        /// Copies the drag points when e is itself a MouseHandlerEventArgs. Otherwise Points keeps
        /// its default empty array. Cancel and the selection flags are not copied.
        /// </summary>
        public MouseHandlerEventArgs(System.Windows.Forms.MouseEventArgs e)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
		{
			MouseHandlerEventArgs args = e as MouseHandlerEventArgs;
			if (args != null)
				this.points = args.points;
		}

		public MouseHandlerEventArgs(System.Windows.Forms.MouseButtons button, int clicks, int x, int y, int delta, System.Drawing.Point[] points)
			: base(button, clicks, x, y, delta)
		{
			this.points = points;
		}

		/// <summary>
		/// The default is an empty array rather than null, so Points is never null unless the
		/// second constructor is given null.
		/// </summary>
		private readonly System.Drawing.Point[] points = Collections.EmptyArray<System.Drawing.Point>.Default;
		/// <summary>
		/// If the mouse button is being dragged, this array contains the points that were
		/// passed-over.
		/// </summary>
		public System.Drawing.Point[] Points
		{
			get { return this.points; }
		}
		
		bool cancel;
		/// <summary>
		/// Set to true to end the drag of the mouse button in progress.
		/// </summary>
		public bool Cancel
		{
			get { return this.cancel; }
			set { this.cancel = value; }
		}

		/// <summary>
		/// Public fields that the event source fills in. Both constructors leave them false.
		/// </summary>
		public bool ControlSelection;
		public bool ShiftSelection;
	}

    /// <summary>
    /// Text location and angle indicator radius of an indicator.
    /// </summary>
    public class IndicatorInformation
    {
        /// <summary>
        /// Stores the values unchanged, and they cannot be changed after construction.
        /// </summary>
        public IndicatorInformation(System.Drawing.Rectangle textLocation, double angleIndicatorRadius)
        {
            TextLocation = textLocation;
            AngleIndicatorRadius = angleIndicatorRadius;
        }

        public System.Drawing.Rectangle TextLocation { get; private set; }
        public double AngleIndicatorRadius { get; private set; }
    }
}
