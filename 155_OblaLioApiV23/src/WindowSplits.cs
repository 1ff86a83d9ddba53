using System;
using OblaLio.UserInterface;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23
{
    #region WindowSplit

    /// <summary>
    /// Represents a viewport split within a <see cref="GraphicsWindow"/>.
    /// </summary>
    [Serializable]
    public class WindowSplit
    {
        /// <summary>
        /// Keeps split proportions within [0.1, 0.9] so that neither pane can collapse. For
        /// example, 0.05 becomes 0.1, 0.95 becomes 0.9, and 0.4 stays 0.4. NaN fails both tests and
        /// is returned unchanged.
        /// </summary>
        internal static double ClampSplit(double split)
        {
            if (split < 0.1)
                return 0.1;
            if (split > 0.9)
                return 0.9;
            return split;
        }
    }

    #endregion WindowSplit

    #region LeftRightSplit

    /// <summary>
    /// Represents the split of a <see cref="GraphicsWindow"/> into left and right panes.
    /// </summary>
    [Serializable]
    public class LeftRightSplit : WindowSplit
    {
        /// <summary>
        /// The default constructor gives an even split, with the left pane active.
        /// </summary>
        public LeftRightSplit() : this(0.5) { }

        public LeftRightSplit(double leftProportion)
            : base()
        {
            // Assigned through the property so that the constructor argument is clamped too. new
            // LeftRightSplit(0) stores 0.1.
            LeftProportion = leftProportion;
            ActivePane = Pane.Left;
        }

        /// <summary>
        /// Relative value between 0.0 and 1.0 denoting the proportion of space occupied by the left pane.
        /// </summary>
        public double LeftProportion
        {
            get { return this.leftProp; }
            // Clamped on every set, so the stored value always lies in [0.1, 0.9] even though the
            // summary says 0.0 to 1.0.
            set { this.leftProp = WindowSplit.ClampSplit(value); }
        }

        double leftProp;

        /// <summary>
        /// Gets or sets the active pane.
        /// </summary>
        public Pane ActivePane { get; set; }

        /// <summary>
        /// Gets the projections.
        /// </summary>
        public PaneProjections Projections { get { return this.projections; } }

        /// <summary>
        /// Created once per split and never replaced. Callers change the matrices through the
        /// indexer.
        /// </summary>
        readonly PaneProjections projections = new PaneProjections();

        [Serializable]
        public class PaneProjections
        {
            /// <summary>
            /// An undefined pane value reads and writes the left matrix instead of throwing.
            /// </summary>
            public Matrix this[Pane pane]
            {
                get 
                {
                    switch (pane)
                    {
                        case Pane.Left: return this.left;
                        case Pane.Right: return this.right;
                        // This default also catches out-of-range casts, for example (Pane)5.
                        default: return this.left;
                    }
                }
                set
                {
                    switch (pane)
                    {
                        case Pane.Left: this.left = value; break;
                        case Pane.Right: this.right = value; break;
                        default: this.left = value; break;
                    }
                }
            }

            /// <summary>
            /// Both matrices hold their default values until they are set.
            /// </summary>
            Matrix left, right;
        }

        /// <summary>
        /// An enumeration of panes within split window.
        /// </summary>
        public enum Pane
        {
            /// <summary>
            /// Denotes the left pane from a left/right split.
            /// </summary>
            Left,
            
            /// <summary>
            /// Denotes the right pane from a left/right split.
            /// </summary>
            Right
        }
    }

    #endregion LeftRightSplit

    #region TopBottomSplit

    /// <summary>
    /// Represents the split of a <see cref="GraphicsWindow"/> into top and bottom panes.
    /// </summary>
    [Serializable]
    public class TopBottomSplit : WindowSplit
    {
        /// <summary>
        /// The default constructor gives an even split, with the top pane active.
        /// </summary>
        public TopBottomSplit() : this(0.5) { }

        public TopBottomSplit(double topProportion)
            : base()
        {
            // Assigned through the property so that the constructor value is clamped to [0.1,
            // 0.9].
            TopProportion = topProportion;
            ActivePane = Pane.Top;
        }

        /// <summary>
        /// Relative value between 0.0 and 1.0 denoting the proportion of space occupied by the top pane.
        /// </summary>
        public double TopProportion
        {
            get { return this.topProp; }
            // Clamped on every set. For example, 1.0 is stored as 0.9.
            set { this.topProp = WindowSplit.ClampSplit(value); }
        }

        double topProp;

        /// <summary>
        /// Gets or sets the active pane.
        /// </summary>
        public Pane ActivePane { get; set; }
        /// <summary>
        /// Gets the projections.
        /// </summary>
        public PaneProjections Projections { get { return this.projections; } }

        readonly PaneProjections projections = new PaneProjections();

        [Serializable]
        public class PaneProjections
        {
            /// <summary>
            /// An undefined pane value maps to the top matrix for both get and set.
            /// </summary>
            public Matrix this[Pane pane]
            {
                get 
                {
                    switch (pane)
                    {
                        case Pane.Top: return this.top;
                        case Pane.Bottom: return this.bottom;
                        default: return this.top;
                    }
                }
                set
                {
                    switch (pane)
                    {
                        case Pane.Top: this.top = value; break;
                        case Pane.Bottom: this.bottom = value; break;
                        default: this.top = value; break;
                    }
                }
            }

            /// <summary>
            /// Both matrices hold their default values until they are set.
            /// </summary>
            Matrix top, bottom;
        }

        /// <summary>
        /// An enumeration of panes within a split window.
        /// </summary>
        public enum Pane
        {
            /// <summary>
            /// Denotes the top pane from a top/bottom split.
            /// </summary>
            Top,
            
            /// <summary>
            /// Denotes the bottom pane from a top/bottom split.
            /// </summary>
            Bottom
        }
    }

    #endregion TopBottomSplit

    #region FourWaySplit

    /// <summary>
    /// Represents the split of a <see cref="GraphicsWindow"/> into top left, top right, bottom left and bottom right panes.
    /// </summary>
    [Serializable]
    public class FourWaySplit : WindowSplit
    {
        public FourWaySplit() : this(0.5, 0.5) { }

        /// <summary>
        /// Each axis is clamped on its own. new FourWaySplit(0, 2) stores left 0.1 and top 0.9.
        /// </summary>
        public FourWaySplit(double leftProportion, double topProportion)
            : base()
        {
            LeftProportion = leftProportion;
            TopProportion = topProportion;
            ActivePane = Pane.TopLeft;
        }

        /// <summary>
        /// Relative value between 0.0 and 1.0 denoting the proportion of space occupied by the left panes.
        /// </summary>
        public double LeftProportion
        {
            get { return this.leftProp; }
            // Clamped to [0.1, 0.9]. It sets the shared vertical divider for the top and bottom
            // rows.
            set { this.leftProp = WindowSplit.ClampSplit(value); }
        }

        double leftProp;

        
        /// <summary>
        /// Relative value between 0.0 and 1.0 denoting the proportion of space occupied by the top panes.
        /// </summary>
        public double TopProportion
        {
            get { return this.topProp; }
            // Clamped to [0.1, 0.9]. It sets the shared horizontal divider for the left and right
            // columns.
            set { this.topProp = WindowSplit.ClampSplit(value); }
        }

        double topProp;

        /// <summary>
        /// Gets or sets the active pane.
        /// </summary>
        public Pane ActivePane { get; set; }
        /// <summary>
        /// Gets the projections.
        /// </summary>
        public PaneProjections Projections { get { return this.projections; } }

        readonly PaneProjections projections = new PaneProjections();

        [Serializable]
        public class PaneProjections
        {
            /// <summary>
            /// An undefined pane value maps to TopLeft. The default label is listed first, but that
            /// does not change how the switch matches.
            /// </summary>
            public Matrix this[Pane pane]
            {
                get 
                {
                    switch (pane)
                    {
                        default: return this.topLeft;
                        case Pane.TopLeft: return this.topLeft;
                        case Pane.TopRight: return this.topRight;
                        case Pane.BottomLeft: return this.bottomLeft;
                        case Pane.BottomRight: return this.bottomRight;
                    }
                }
                set 
                {
                    switch (pane)
                    {
                        default: this.topLeft = value; break;
                        case Pane.TopLeft: this.topLeft = value; break;
                        case Pane.TopRight: this.topRight = value; break;
                        case Pane.BottomLeft: this.bottomLeft = value; break;
                        case Pane.BottomRight: this.bottomRight = value; break;
                    }
                }
            }

            /// <summary>
            /// All four matrices hold their default values until they are set.
            /// </summary>
            Matrix topLeft, topRight, bottomLeft, bottomRight;
        }

        /// <summary>
        /// An enumeration of panes within the split window.
        /// </summary>
        public enum Pane
        {
            /// <summary>
            /// Denotes the top left pane from a four-way split.
            /// </summary>
            TopLeft,
            
            /// <summary>
            /// Denotes the top right pane from a four-way split.
            /// </summary>
            TopRight,

            /// <summary>
            /// Denotes the bottom left pane from a four-way split.
            /// </summary>
            BottomLeft,

            /// <summary>
            /// Denotes the bottom right pane from a four-way split.
            /// </summary>
            BottomRight
        }
    }

    #endregion FourWaySplit
}
