/*
 * Presents a length dimension as it appears inside a transformed instance. The occurrence keeps no
 * length data of its own: reads and writes of ItemOne and AlignmentDirection, and reads of
 * DimensionConstraintType, go straight to the master. Master, Original and Definition narrow the
 * base values to their length-dimension types.
 */
namespace OblaLio
{
    using OblaLio.Geometry;
    
    public class LengthDimensionOcc : PlanarLinearDimensionOcc, ILengthDimensionOcc
    {
        public LengthDimensionOcc(ITransformInstance instance, IDimension original) : 
                base(instance, original)
        {
        }
        
        /// <summary>
        /// Resolved against this occurrence's own Context; GetTargetMoniker does the same lookup
        /// against a context the caller supplies.
        /// </summary>
        public IMoniker<ILengthDimension> Moniker
        {
            get
            {
                return this.GetMoniker<ILengthDimension>(this.Context);
            }
        }
        
        /// <summary>
        /// Nests occurrences: the new occurrence takes this one as its original, and the cast
        /// throws InvalidCastException if the instance is not an ITransformInstance.
        /// </summary>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new LengthDimensionOcc(((ITransformInstance)(instance)), this);
        }
        
        /// <summary>
        /// A direct cast, so a master that is not an ILengthDimension throws InvalidCastException
        /// rather than yielding null.
        /// </summary>
        public new ILengthDimension Master
        {
            get
            {
                return ((ILengthDimension)(base.Master));
            }
        }
        
        public new ILengthDimension Original
        {
            get
            {
                return ((ILengthDimension)(base.Original));
            }
        }
        
        public new ILengthDimensionDef Definition
        {
            get
            {
                return ((ILengthDimensionDef)(base.Definition));
            }
        }
        
        /// <summary>
        /// Explicit interface member that forwards to the public Moniker, so both routes give the
        /// same moniker.
        /// </summary>
        IMoniker<ILengthDimension> IHasMoniker<ILengthDimension>.Moniker
        {
            get
            {
                return this.Moniker;
            }
        }
        
        public IMoniker<ILengthDimension> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ILengthDimension>(sourceContext);
        }
        
        public IDerivedGeometry ItemOne
        {
            get
            {
                return this.Master.ItemOne;
            }
            // Writes go to the master, not to this occurrence, so the change is seen by anything
            // that reads the master.
            set
            {
                this.Master.ItemOne = value;
            }
        }
        
        public AlignmentDirection? AlignmentDirection
        {
            get
            {
                return this.Master.AlignmentDirection;
            }
            set
            {
                this.Master.AlignmentDirection = value;
            }
        }
        
        /// <summary>
        /// Read-only here, because the value is taken from the master through its IDimension view.
        /// </summary>
        public DimensionConstraintType DimensionConstraintType
        {
            get
            {
                return ((IDimension)(this.Master)).DimensionConstraintType;
            }
        }
    }
}
