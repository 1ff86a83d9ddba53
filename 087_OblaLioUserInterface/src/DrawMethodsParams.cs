using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Parameters of draw methods.
    /// </summary>
    public class DrawMethodsParams
    {
        /// <summary>
        /// All fields are set once at construction and never change afterwards.
        /// </summary>
        readonly IEvaluation master;
        /// <summary>
        /// The constructor always sets this to null, so Occurrence is always null for instances
        /// built here.
        /// </summary>
        readonly IEvaluation occ;
        readonly GraphicsScene scene;
        readonly SelectionStyle selectionStyle;
        /// <summary>
        /// No constructor assigns this, so Transform always returns the default Matrix value.
        /// </summary>
        readonly Matrix transform;
        readonly bool isDimmed;

        /// <summary>
        /// Initializes a new instance of the <see cref="DrawMethodsParams"/> class.
        /// </summary>
        /// <param name="master">The master.</param>
        /// <param name="scene">The scene.</param>
        /// <param name="selectionStyle">The selection style.</param>
        /// <param name="isDimmed">if set to <c>true</c> [is dimmed].</param>
        public DrawMethodsParams(IEvaluation master, GraphicsScene scene, SelectionStyle selectionStyle, bool isDimmed)
        {
            this.master = master;
            this.occ = null;
            this.scene = scene;
            this.selectionStyle = selectionStyle;
            this.isDimmed = isDimmed;

        }

        public DrawMethodsParams(IEvaluation master, GraphicsScene scene, SelectionStyle selectionStyle)
            : this(master, scene, selectionStyle, false)
        {
        }

        /// <summary>
        /// For an occurrence drawn through its master's geometry and the occurrence's transform
        /// from the master.
        /// </summary>
        public DrawMethodsParams(IEvaluation master, IEvaluation occ, GraphicsScene scene, SelectionStyle selectionStyle, Matrix transform, bool isDimmed)
        {
            this.master = master;
            this.occ = occ;
            this.scene = scene;
            this.selectionStyle = selectionStyle;
            this.transform = transform;
            this.isDimmed = isDimmed;
        }

        public DrawMethodsParams(IEvaluation master, IEvaluation occ, GraphicsScene scene, SelectionStyle selectionStyle, Matrix transform)
            : this(master, occ, scene, selectionStyle, transform, false)
        {
        }

        /// <summary>
        /// Gets the master.
        /// </summary>
        /// <value>The master.</value>
        public IEvaluation Master
        {
            get
            {
                return master;
            }
        }

        /// <summary>
        /// Gets the occurrence.
        /// </summary>
        /// <value>The occurrence.</value>
        public IEvaluation Occurrence
        {
            get
            {
                return occ;
            }
        }

        /// <summary>
        /// Gets the scene.
        /// </summary>
        /// <value>The scene.</value>
        public GraphicsScene Scene
        {
            get
            {
                return scene;
            }
        }

        /// <summary>
        /// Gets the selection style.
        /// </summary>
        /// <value>The selection style.</value>
        public SelectionStyle SelectionStyle
        {
            get
            {
                return selectionStyle;
            }
        }

        /// <summary>
        /// Gets the transform.
        /// </summary>
        /// <value>The transform.</value>
        public Matrix Transform
        {
            get
            {
                return transform;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is dimmed.
        /// </summary>
        /// <value><c>true</c> if this instance is dimmed; otherwise, <c>false</c>.</value>
        public bool IsDimmed
        {
            get
            {
                return isDimmed;
            }
        }
    }
}
