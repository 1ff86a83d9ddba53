using OblaLio.Geometry;
using OblaLio.Modeler;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// This class represents a lattice body evaluation aspect to a nominal body.
    /// </summary>
    /// <remarks><para>The class does not support being used as a scripting object.</para></remarks>
    public class LatticeBodyAspect : Evaluation, ILatticeBodyAspect, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ILatticeBodyAspect>
    {
        /// <summary>
        /// Creates a lattice body aspect from lattice density data.
        /// </summary>
        /// <param name="parent">The parent evaluation.</param>
        /// <param name="latticeDensityData">The lattice density data.</param>
        /// <returns>The new lattice body aspect.</returns>
        public static ILatticeBodyAspect Create(IEvaluation parent, LatticeDensityData latticeDensityData)
        {
            // Checked before parent.Definition and parent.Context are read, so a null parent fails
            // here with the argument named. latticeDensityData is not checked.
            Argument.IsNotNull("parent", (object)parent);
            // The new definition hangs under the parent's definition, and the aspect is resolved
            // in the parent's context, so it shares that context with parent.
            return ((ILatticeBodyAspectDef)new LatticeBodyAspectDef(parent.Definition, latticeDensityData)).GetEvaluation(parent.Context);
        }

        /// <summary>
        /// Creates a lattice body aspect from connected lattice data.
        /// </summary>
        /// <param name="parent">The parent evaluation.</param>
        /// <param name="connectedLattice">The connected lattice data.</param>
        /// <returns>The new lattice body aspect.</returns>
        public static ILatticeBodyAspect Create(IEvaluation parent, ConnectedLattice connectedLattice)
        {
            Argument.IsNotNull("parent", (object)parent);
            // Same path as the density-data overload; only the data handed to the definition
            // differs.
            return ((ILatticeBodyAspectDef)new LatticeBodyAspectDef(parent.Definition, connectedLattice)).GetEvaluation(parent.Context);
        }

        /// <summary>
        /// Initiates an instance of the <see cref="LatticeBodyAspect"></see> class.
        /// </summary>
        protected internal LatticeBodyAspect(IEvalContext context, ILatticeBodyAspectDef def)
          : base(context, (IDefinition)def)
        { }

        /// <summary>
        /// Returns the moniker of the lattice body aspect as if the calling object in in the supplied <paramref name="sourceContext">context</paramref>.
        /// </summary>
        /// <param name="sourceContext"></param>
        /// <returns>The moniker of the evaluation.</returns>
        public IMoniker<ILatticeBodyAspect> GetTargetMoniker(IEvalContext sourceContext)
        {
            // Resolved relative to the caller's context, unlike Moniker, which uses this aspect's
            // own context.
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
        /// Gets the definition of the lattice body aspect.
        /// </summary>
        /// <value>The definition of the lattice body aspect.</value>
        public ILatticeBodyAspectDef Definition
        {
            get
            {
                // Holds for aspects built through the constructor, which only accepts an
                // ILatticeBodyAspectDef.
                return (ILatticeBodyAspectDef)base.Definition;
            }
        }

        /// <summary>
        /// Gets the parent evaluation to the lattice body aspect.
        /// </summary>
        /// <value>The parent evaluation to the lattice body aspect.</value>
        public IEvaluation Parent
        {
            get { return base.Parent; }
        }

        /// <summary>
        /// Gets density information that tells what types of densities are stored and how data points are stored.
        /// </summary>
        /// <value>The density information in the definition.</value>
        public uint DensityType
        {
            // The aspect holds no lattice values of its own. This and the following properties
            // read straight from the definition, so they reflect whatever the definition currently
            // holds.
            get { return this.Definition.DensityType; }
        }

        /// <summary>
        /// Gets the DensityPoint data about the aspect
        /// </summary>
        /// <value>The Density data</value>
        public IList<DensityPoint> LatticeDensities
        {
            // The list comes back as the definition exposes it, so changes made through it reach
            // the definition's data.
            get { return this.Definition.LatticeDensities; }
        }

        /// <summary>
        /// Gets side lengths information that specifies the Box with which the densities are specified
        /// </summary>
        /// <value>The Length of the side of the box.</value>
        public double SideLength
        {
            get { return this.Definition.SideLength; }
        }

        ///<summary>
        ///Gets the length of edge with which the box is discretized to extract density near macro geometry boundaries.
        ///</summary>
        ///<value>The Length of the edge with which the box is discretized.</value>
        public double MeshSize
        {
            get { return this.Definition.MeshSize; }
        }

        /// <summary>
        /// Checks if Extra Density data was present in the Lattice Body
        /// </summary>
        /// <value>Whether or not the density data exists.</value>
        public bool DensityInfoExists
        {
            get { return this.Definition.DensityInfoExists; }
        }

        /// <summary>
        /// Gets the Cell and Surface Data
        /// </summary>
        /// <value>The cell and surface data of the lattice.</value>
        public ConnectedLattice ConnectedLatticeData
        {
            get { return this.Definition.ConnectedLatticeData; }
        }

        /// <summary>
        /// Gets or sets whether the latticebodyaspect has been changed.
        /// </summary>
        /// <value>Whether or not the latticebodyaspect is dirty.</value>
        public bool IsDirty
        {
            get { return this.Definition.IsDirty;  }
            // The flag lives on the definition, so setting it here is also seen by occurrences,
            // which read it through their master.
            set { this.Definition.IsDirty = value;  }
        }
        /// <summary>
        /// Records the state of the lattice body aspect at the time of update.
        /// </summary>
        public void RecordUpdateState(IUpdateState state)
        {
            // Only forwards to the base implementation, with nothing added for lattice data.
            base.RecordUpdateState(state);
        }

        /// <summary>
        /// Updates the state of the lattice body aspect.
        /// </summary>
        public void Update()
        {
            // Only forwards to the base implementation.
            base.Update();
        }


        /// <summary>
        /// Creates a new occurrence of the evaluation.
        /// </summary>
        /// <param name="instance"></param>
        /// <returns>A new occurrence of the evaluation.</returns>
        public override sealed IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance must be an ITransformInstance. Any other instance fails the cast with
            // InvalidCastException.
            return (IOccurrence)new LatticeBodyAspectOcc((ITransformInstance)instance, (ILatticeBodyAspect)this);
        }

        private LatticeBodyAspectDef LatticeBodyAspectDef
        {
            get { return (LatticeBodyAspectDef)this.Definition; }
        }

    }
}
