namespace OblaLio
{
    using OblaLio.BlockModeler;
    using OblaLio.Core;
    using OblaLio.Geometry;

    /// <summary>
    /// Represents an occurrence in the model of the <see cref="IBlockEdgeCurve"/> eval interface.
    /// </summary>
    /// <seealso cref="IBlockEdgeCurveOcc" />
    /// <seealso cref="TransformOcc" />
    public class BlockEdgeCurveOcc : TransformOcc, IBlockEdgeCurveOcc
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BlockEdgeCurveOcc" /> class.
        /// </summary>
		/// <param name="instance">The instance.</param>
		/// <param name="eval">The eval.</param>
		public BlockEdgeCurveOcc(ITransformInstance instance, IBlockEdgeCurve eval) : base(instance, eval)
        {
        }

        /// <summary>
        /// Creates an occurrence based on the passed instance.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <returns>
        /// A <see cref="BlockEdgeCurveOcc" />.
        /// </returns>
        /// <exception cref="T:System.InvalidCastException">instance is not an <see cref="ITransformInstance" /></exception>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Passes this occurrence rather than Original as the eval, so an occurrence inside a
            // further instance wraps this one.
            return new BlockEdgeCurveOcc((ITransformInstance) instance, this);
        }

        /// <summary>
        /// Gets the original block of the occurrence.
        /// </summary>
        /// <value>
        /// The original block.
        /// </value>
        public IBlockEdgeCurve Original
        {
            // Throws InvalidCastException if the wrapped original is not an IBlockEdgeCurve.
            get { return (IBlockEdgeCurve) base.Original; }
        }

        /// <summary>
        ///     The top-most block on the stack.
        /// </summary>
        /// <value>The master.</value>
        public IBlockEdgeCurve Master
        {
            get { return (IBlockEdgeCurve) base.Master; }
        }

        public IBlockEdge Parent
        {
            // Throws InvalidCastException if the base parent is not an IBlockEdge.
            get { return (IBlockEdge) base.Parent; }
        }

        public HexaEdgeCurveType HexaCurveType
        {
            // Curve type, polyline points and dimensions, and the reversed flag are all read from
            // the original unchanged. No instance transform is applied to them.
            get { return Original.HexaCurveType; }
        }

        public Point3D[] PolyLine
        {
            get
            {
                return Original.PolyLine;
            }
        }

        public int[] PolyLineDimensions
        {
            get
            {
                return Original.PolyLineDimensions;
            }
        }

        public bool Reversed
        {
            get
            {
                return Original.Reversed;
            }
        }

        public void Delete()
        {
        }

        public bool IsDeleted
        {
            get
            {
                // Deleted state follows the parent edge. Throws InvalidCastException if the parent
                // does not implement IDeleteStateProvider.
                return ((IDeleteStateProvider) Parent).IsDeleted;
            }
        }

        /// <summary>
        /// Gets a moniker to the master object. If the passed eval context is not in a dummy
        /// root and the occurrence supports monikers then returns an <see cref="T:OblaLio.Core.IOccurrenceMoniker`1" />.
        /// Otherwise returns a <see cref="T:OblaLio.Core.ITargetMoniker`1" /> to the master.
        /// </summary>
        public IMoniker<IBlockEdgeCurve> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IBlockEdgeCurve>(sourceContext);
        }
    }
}
