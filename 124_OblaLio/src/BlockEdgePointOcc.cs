namespace OblaLio 
{
    using OblaLio.Core;
    using OblaLio.Geometry;
    using OblaLio.BlockModeler;
    using System;

    /// <summary>
    /// Represents an occurrence in the model of the <see cref="IBlockEdgePoint"/> eval interface.
    /// </summary>
    /// <seealso cref="IBlockEdgePointOcc" />
    /// <seealso cref="TransformOcc" />
    public class BlockEdgePointOcc : TransformOcc, IBlockEdgePointOcc
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BlockEdgePointOcc" /> class.
        /// </summary>
		/// <param name="instance">The instance.</param>
		/// <param name="eval">The eval.</param>
		public BlockEdgePointOcc(ITransformInstance instance, IBlockEdgePoint eval) : base(instance, eval)
        {
        }

        /// <summary>
        /// Creates an occurrence based on the passed instance.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <returns>
        /// A <see cref="BlockEdgePointOcc" />.
        /// </returns>
        /// <exception cref="T:System.InvalidCastException">instance is not an <see cref="ITransformInstance" /></exception>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Passes this occurrence rather than Original, so an occurrence at a further instance
            // level wraps this one.
            return new BlockEdgePointOcc((ITransformInstance) instance, this);
        }

        /// <summary>
        /// Gets the original block of the occurrence.
        /// </summary>
        /// <value>
        /// The original block.
        /// </value>
        public IBlockEdgePoint Original
        {
            get { return (IBlockEdgePoint) base.Original; }
        }

        /// <summary>
        ///     The top-most block on the stack.
        /// </summary>
        /// <value>The master.</value>
        public IBlockEdgePoint Master
        {
            get { return (IBlockEdgePoint) base.Master; }
        }

        public IBlockEdge Parent
        {
            get { return (IBlockEdge) base.Parent; }
        }

        public Point3D Position
        {
            get
            {
                // With an identity transform the original position is returned as is, skipping the
                // multiply. Otherwise the master's position is mapped through the whole placement.
                if (TransformFromMaster != Matrix.Identity)
                {
                    return TransformFromMaster * Master.Position;
                }
                
                return Original.Position;
            }
            set
            {
                // The position is given in this occurrence's space and stored on the master in its
                // own space.
                Master.Position = TransformToMaster * value;
            }
        }

        public int Dimension
        {
            get
            {
                return Original.Dimension;
            }
            set
            {
                // Stored only on the original; this occurrence keeps no copy.
                Original.Dimension = value;
            }
        }

        public int Index
        {
            get
            {
                return Original.Index;
            }
        }

        public bool TryGetTransformFrame(out IFrame frame, out Transformations transformations)
        {
            // With no transform, the original's frame and flags are returned unchanged.
            if (TransformFromMaster == Matrix.Identity)
            {
                return Original.TryGetTransformFrame(out frame, out transformations);
            }

            // Builds a new frame at the transformed position, aimed along the world Z axis mapped
            // through the transform. The original's own frame is not consulted.
            Direction direction = TransformFromMaster * Direction.DirZ;
            frame = new Frame(Position, direction);
            // ~0 sets every bit of the Transformations flags, including bits with no named member.
            transformations = ~(Transformations)0;
            // Returns true for any non-identity transform, whatever the original would report.
            return true;
        }

        public void Delete()
        {
        }

        public bool IsDeleted
        {
            get
            {
                // Follows the parent edge's deleted state. Throws InvalidCastException if the
                // parent is not an IDeleteStateProvider.
                return ((IDeleteStateProvider)Parent).IsDeleted;
            }
        }

        /// <summary>
        /// Gets a moniker to the master object. If the passed eval context is not in a dummy
        /// root and the occurrence supports monikers then returns an <see cref="T:OblaLio.Core.IOccurrenceMoniker`1" />.
        /// Otherwise returns a <see cref="T:OblaLio.Core.ITargetMoniker`1" /> to the master.
        /// </summary>
        public IMoniker<IBlockEdgePoint> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IBlockEdgePoint>(sourceContext);
        }
    }
}
