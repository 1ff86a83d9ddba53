using System.Collections.Generic;
using System.Linq;
using BriveVik.MeshModeler;

namespace OblaLio
{
    /// <summary>
    /// An occurrence of a beam size control. Every setting reads from and writes to the original,
    /// so a change through any occurrence affects all occurrences of that control.
    /// </summary>
    public class AnalysisMeshBeamSizeControlOcc :
        ObjectWithFlexibleParametersOcc<AnalysisMeshEdgeControlParameterType>,
        IAnalysisMeshBeamSizeControlOcc
    {
        public AnalysisMeshBeamSizeControlOcc(ITransformInstance instance, IAnalysisMeshBeamSizeControl original)
            : base(instance, original)
        {
        }

        public new IAnalysisMeshBeamSizeControl Original
        {
            get { return (IAnalysisMeshBeamSizeControl)base.Original; }
        }

        public new IAnalysisMeshBeamSizeControl Master
        {
            get { return (IAnalysisMeshBeamSizeControl)base.Master; }
        }

        #region IHasMoniker<T>

        public IMoniker<IAnalysisMeshBeamSizeControl> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IAnalysisMeshBeamSizeControl>(sourceContext);
        }

        /// <summary>
        /// The moniker for the AnalysisMeshBeamSizeControl.
        /// </summary>
        public new IMoniker<IAnalysisMeshBeamSizeControl> Moniker
        {
            get { return this.GetMoniker<IAnalysisMeshBeamSizeControl>(Context); }
        }

        #endregion IHasMoniker<T>

        #region IOccurrence<T>

        /// <summary>
        /// The definition that defines this occurrence.
        /// </summary>
        public new IAnalysisMeshBeamSizeControlDef Definition
        {
            get { return (IAnalysisMeshBeamSizeControlDef)base.Definition; }
        }

        /// <summary>
        /// The parent instance this occurrence exists in. Setting it is not supported.
        /// </summary>
        public new IPart Parent
        {
            get { return base.Parent; }
            // An occurrence's parent is fixed by its instance, so setting it always throws.
            set { throw Occurrence.ErrorNotSupported; }
        }

        #endregion IOccurrence<T>

        #region IOccurrence

        /// <summary>
        /// This method controls where the occurrence of a AnalysisMeshBeamSizeControl is created. Implementors must
        /// follow this pattern. This is called automatically when a AnalysisMeshBeamSizeControl becomes an occurrence.
        /// </summary>
        /// <param name="instance">The parent instance that this AnalysisMeshBeamSizeControl occurrence is being created under.</param>
        /// <returns>The AnalysisMeshBeamSizeControl occurrence.</returns>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new AnalysisMeshBeamSizeControlOcc((ITransformInstance)instance, this);
        }

        #endregion IOccurrence

        /// <summary>
        /// Gets the occurrences of the beams of the original control.
        /// </summary>
        public ICollection<IBeam> Beams
        {
            // The original's beams are mapped into this occurrence's instance, so the beams
            // returned belong to the same instance as this control.
            get { return this.GetOccurrences(this.Original.Beams); }
        }

        /// <summary>
        /// Removes the specified collection of beams from the beam control.
        /// </summary>
        /// <param name="beamEdges">the collection of beams to remove</param>
        public void RemoveBeams(ICollection<IBeam> beamEdges)
        {
            // Removal goes to the original. The original maps the beams to their masters, so
            // occurrence beams are accepted here.
            this.Original.RemoveBeams(beamEdges);
        }

        /// <summary>
        /// Gets or sets the <see cref="AnalysisEdgeControlSizeMode"/>
        /// </summary>
        public AnalysisEdgeControlSizeMode SizeMode
        {
            get { return this.Original.SizeMode; }
            set { this.Original.SizeMode = value; }
        }

        /// <summary>
        /// Gets or sets the element size specified by this control.
        /// </summary>
        public double? ElementSize
        {
            get { return this.Original.ElementSize; }
            set { this.Original.ElementSize = value; }
        }

        /// <summary>
        /// Gets or sets the edge division specified by this control.
        /// </summary>
        public int? EdgeDivision
        {
            get { return this.Original.EdgeDivision; }
            set { this.Original.EdgeDivision = value; }
        }

        /// <summary>
        /// Gets or sets the behavior specified by this control.
        /// </summary>
        public AnalysisSizeControlBehavior Behavior
        {
            get { return this.Original.Behavior; }
            set { this.Original.Behavior = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="AnalysisMeshControlBiasType"/> specified by this control.
        /// </summary>
        public AnalysisMeshControlBiasType BiasType
        {
            get { return this.Original.BiasType; }
            set { this.Original.BiasType = value; }
        }

        /// <summary>
        /// Gets or sets the bias growth rate specified by this control.
        /// </summary>
        public double? BiasGrowthRate
        {
            get { return this.Original.BiasGrowthRate; }
            set { this.Original.BiasGrowthRate = value; }
        }

        /// <summary>
        /// Gets or sets the bias factor specified by this control.
        /// </summary>
        public double? BiasFactor
        {
            get { return this.Original.BiasFactor; }
            set { this.Original.BiasFactor = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="BiasOptions"/> specified by this control.
        /// </summary>
        public BiasOptions BiasOption
        {
            get { return this.Original.BiasOption; }
            set { this.Original.BiasOption = value; }
        }
    }
}
