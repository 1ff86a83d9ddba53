using OblaLio.Geometry;
using OblaLio.Modeler;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Lattice Body represented as an aspect and its occurrence
    /// </summary>
    public class LatticeBodyAspectOcc : Occurrence, ILatticeBodyAspectOcc, ILatticeBodyAspect, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ILatticeBodyAspect>, IOccurrence<ILatticeBodyAspect>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>
    {

        /// <summary>
        /// Aspect Occurrence constructor
        /// </summary>
        public LatticeBodyAspectOcc(ITransformInstance instance, ILatticeBodyAspect original)
            :
          base((IInstance)instance, (IEvaluation)original)
        { }

        /// <summary>
        /// Gets the latticebodyaspect that is associated with the occurrence.
        /// </summary>
        ///
        /// <value>The latticebodyaspect that is associated with the occurrence.</value>
        public ILatticeBodyAspect Original
        {
            // This is the evaluation the occurrence was created from. Since occurrences can be
            // made from occurrences, it may itself be an occurrence rather than the aspect.
            get { return (ILatticeBodyAspect)base.Original; }
        }

        /// <summary>
        /// Gets master latticebodyaspect of the lattice body aspect occurrence.
        /// </summary>
        ///
        /// <value>The master latticebodyaspect of the lattice body aspect occurrence.</value>
        public ILatticeBodyAspect Master
        {
            // All lattice values below are read from this master, not from Original or Definition.
            // Nested occurrences therefore still see the aspect's data.
            get { return (ILatticeBodyAspect)base.Master; }
        }

        /// <summary>
        /// Returns the moniker of the lattice body aspect occurrence in the supplied context.
        /// </summary>
        /// <param name="sourceContext">The source context.</param>
        /// <returns>The moniker of the lattice body aspect occurrence.</returns>
        public IMoniker<ILatticeBodyAspect> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ILatticeBodyAspect>(sourceContext);
        }

        /// <summary>
        /// Gets the moniker of the lattice body aspect.
        /// </summary>
        /// <value>The moniker of the lattice body aspect.</value>
        public IMoniker<ILatticeBodyAspect> Moniker
        {
            get { return this.GetMoniker<ILatticeBodyAspect>(this.Context); }
        }

        /// <summary>
        /// Gets the definition of the lattice body occurrence aspect.
        /// </summary>
        /// <value>The definition of the lattice body occurrence aspect.</value>
        public ILatticeBodyAspectDef Definition
        {
            // Unlike the lattice properties below, this reads the definition rather than going
            // through Master.
            get { return (ILatticeBodyAspectDef)base.Definition; }
        }

        /// <summary>
        /// Gets the nominal parent body of the solid body shape.
        /// </summary>
        /// <value>The nominal parent body of the solid body shape.</value>
        public INominalBody Parent
        {
            get
            {
                // The aspect's Parent is typed IEvaluation, but here the parent must be a nominal
                // body. Any other parent fails the cast with InvalidCastException.
                return (INominalBody)base.Parent;
            }
            set
            {
                // The parent follows from the instance and original given at construction, so it
                // can never be reassigned.
                throw ErrorNotSupported;
            }
        }

        /// <summary>
        /// Gets density information that tells what types of densities are stored and how data points are stored.
        /// </summary>
        /// <value>The density information in the definition.</value>
        public uint DensityType
        {
            // Read through Master, so every occurrence of the same aspect reports the same value
            // whatever its instance.
            get { return this.Master.DensityType; }
        }

        /// <summary>
        /// Gets the DensityPoint data about the aspect
        /// </summary>
        /// <value>The Density data</value>
        public IList<DensityPoint> LatticeDensities
        {
            // Returns the master's list, so all occurrences share one set of density points.
            get { return this.Master.LatticeDensities; }
        }

        /// <summary>
        /// Gets side lengths information that specifies the Box with which the densities are specified
        /// </summary>
        /// <value>The Length of the side of the box.</value>
        public double SideLength
        {
            get { return this.Master.SideLength; }
        }

        ///<summary>
        ///Gets the length of edge with which the box is discretized to extract density near macro geometry boundaries.
        ///</summary>
        ///<value>The Length of the edge with which the box is discretized.</value>
        public double MeshSize
        {
            get { return this.Master.MeshSize; }
        }

        /// <summary>
        /// Checks if Extra Density data was present in the Lattice Body
        /// </summary>
        /// <value>Whether or not the density data exists.</value>
        public bool DensityInfoExists
        {
            get { return this.Master.DensityInfoExists; }
        }

        /// <summary>
        /// Gets the Cell and Surface Data
        /// </summary>
        /// <value>The cell and surface data of the lattice.</value>
        public ConnectedLattice ConnectedLatticeData
        {
            get { return this.Master.ConnectedLatticeData; }
        }

        /// <summary>
        /// Gets or sets whether the latticebodyaspect has been changed.
        /// </summary>
        /// <value>Whether or not the latticebodyaspect is dirty.</value>
        public bool IsDirty
        {
            get { return this.Master.IsDirty;  }
            // Writes the master's flag. Marking one occurrence dirty marks the aspect and every
            // other occurrence reading that master.
            set { this.Master.IsDirty = value;  }
        }

        /// <summary>
        /// Creates a new occurrence of the evaluation.
        /// </summary>
        /// <param name="instance"></param>
        /// <returns>A new occurrence of the evaluation.</returns>
        public override sealed IOccurrence CreateOccurrence(IInstance instance)
        {
            // Passes this occurrence as the original, which lets occurrences nest while data reads
            // still resolve to the master.
            return (IOccurrence)new LatticeBodyAspectOcc((ITransformInstance)instance, (ILatticeBodyAspect)this);
        }
    }
}
