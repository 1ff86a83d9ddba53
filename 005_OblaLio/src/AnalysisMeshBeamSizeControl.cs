using System;
using System.Collections.Generic;
using System.Linq;
using BriveVik.MeshModeler;
using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// This is the master evaluation of a beam size control. Its parameters live in the flexible
    /// parameter map, and its beam references are kept as monikers on the definition.
    /// </summary>
    public class AnalysisMeshBeamSizeControl :
        ObjectWithFlexibleParameters<AnalysisMeshEdgeControlParameterType>,
        IAnalysisMeshBeamSizeControl
    {
        private CachedDataState cachedDataState;

        /// <summary>
        /// This method controls how the AnalysisMeshBeamSizeControl is created. Implementors must follow this pattern.
        /// It makes it possible to create evaluation objects in the normal evaluation space,
        /// and then when restoring caches, also be able to create them in the deserialization space.
        /// </summary>
        /// <param name="context">The context for the object being created, basically the structural space that
        /// the object lives in.</param>
        /// <param name="def">All the information needed to create the object.</param>
        protected internal AnalysisMeshBeamSizeControl(IEvalContext context, IAnalysisMeshBeamSizeControlDef def)
            : base(context, def)
        {
        }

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

        #region IEvaluation

        /// <summary>
        /// Records the update state of this control together with the update state of each of its beams.
        /// </summary>
        /// <param name="state">The state that collects the update states.</param>
        public void RecordUpdateState(IUpdateState state)
        {
            // First, you let your base class do its UpdateState traversal.
            base.RecordUpdateState(state);

            // Then push the state of each beam into the incoming state.
            foreach (IBeam beam in Beams)
            {
                // Each beam's update state is included, so a change to any referenced beam marks
                // this control as needing an update.
                state.AddState(beam.UpdateState);
            }
        }

        #endregion IEvaluation

        #region IHasMoniker

        /// <summary>
        /// Get the moniker that can resolve to this evaluation from the given context.
        /// </summary>
        /// <param name="sourceContext">The evaluation context from which to create the moniker.</param>
        /// <returns>The moniker.</returns>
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

        #endregion IHasMoniker

        #region IInstanceableDefinition

        /// <summary>
        /// The AnalysisMeshBeamSizeControl definition.
        /// </summary>
        public new IAnalysisMeshBeamSizeControlDef Definition
        {
            get { return (IAnalysisMeshBeamSizeControlDef)base.Definition; }
        }

        /// <summary>
        /// Get/set the parent part of this control.
        /// </summary>
        public new IPart Parent
        {
            get { return base.Parent; }
            set { base.Parent = value; }
        }

        #endregion IInstanceableDefinition

        /// <summary>
        /// Wrap a CheckUpdate for an IEvaluation object!
        /// </summary>
        protected void CheckUpdate()
        {
            // The cachedDataState field is never assigned in the code shown, so it holds its
            // default value here.
            this.cachedDataState.CheckUpdate(this);
        }

        /// <summary>
        /// Force an Update on the object.
        /// </summary>
        public new void Update()
        {
            base.Update();
        }

        /// <summary>
        /// Gets or sets the element size.
        /// </summary>
        public double? ElementSize
        {
            get { return this.GetLengthValue(AnalysisMeshEdgeControlParameterType.ElementSize); }
            set { this.SetLengthValue(AnalysisMeshEdgeControlParameterType.ElementSize, value); }
        }

        /// <summary>
        /// Gets or sets the edge division.
        /// </summary>
        public int? EdgeDivision
        {
            get { return this.GetIntegerValue(AnalysisMeshEdgeControlParameterType.EdgeDivision); }
            set { this.SetIntegerValue(AnalysisMeshEdgeControlParameterType.EdgeDivision, value); }
        }

        /// <summary>
        /// Gets or sets the behavior.
        /// </summary>
        /// <exception cref="ArgumentException">Parameter {AnalysisMeshEdgeControlParameterType.Behavior} does not exist.</exception>
        public AnalysisSizeControlBehavior Behavior
        {
            get
            {
                // Enum-valued settings are stored as integers. The stored value is cast back
                // without a range check, so an integer outside the enum still converts.
                int? behaviorInt = this.GetIntegerValue(AnalysisMeshEdgeControlParameterType.Behavior);
                if (!behaviorInt.HasValue)
                {
                    // Unlike the nullable properties, a missing behavior throws instead of
                    // returning null. A control must have this parameter set before it is read.
                    throw new ArgumentException(string.Format("Parameter {0} does not exist.",
                        AnalysisMeshEdgeControlParameterType.Behavior));
                }

                return (AnalysisSizeControlBehavior)behaviorInt.Value;
            }
            set { this.SetIntegerValue(AnalysisMeshEdgeControlParameterType.Behavior, (int)value); }
        }

        /// <summary>
        /// Gets or sets the bias type.
        /// </summary>
        /// <exception cref="ArgumentException">Parameter {AnalysisMeshEdgeControlParameterType.BiasType} does not exist.</exception>
        public AnalysisMeshControlBiasType BiasType
        {
            get
            {
                // This is the same helper as the other getters, but called in static form rather
                // than as an extension method.
                int? biasTypeInt = FlexibleParameterExtensionMethods.GetIntegerValue(this, AnalysisMeshEdgeControlParameterType.BiasType);
                if (!biasTypeInt.HasValue)
                {
                    throw new ArgumentException(string.Format("Parameter {0} does not exist.",
                        AnalysisMeshEdgeControlParameterType.BiasType));
                }

                return (AnalysisMeshControlBiasType)biasTypeInt.Value;
            }
            set { FlexibleParameterExtensionMethods.SetIntegerValue(this, AnalysisMeshEdgeControlParameterType.BiasType, (int)value); }
        }

        /// <summary>
        /// Gets or sets the bias option.
        /// </summary>
        /// <exception cref="ArgumentException">Parameter {AnalysisMeshEdgeControlParameterType.BiasOption} does not exist.</exception>
        public BiasOptions BiasOption
        {
            get
            {
                int? biasOptionInt = this.GetIntegerValue(AnalysisMeshEdgeControlParameterType.BiasOption);
                if (!biasOptionInt.HasValue)
                {
                    throw new ArgumentException(string.Format("Parameter {0} does not exist.",
                        AnalysisMeshEdgeControlParameterType.BiasOption));
                }

                return (BiasOptions)biasOptionInt.Value;
            }
            set { this.SetIntegerValue(AnalysisMeshEdgeControlParameterType.BiasOption, (int)value); }
        }

        /// <summary>
        /// Gets or sets the bias factor.
        /// </summary>
        public double? BiasFactor
        {
            // The bias factor and growth rate are stored as length values, so they can only be
            // read back through the length getter. Storing them with SetDoubleValue would make
            // them read as null.
            get { return this.GetLengthValue(AnalysisMeshEdgeControlParameterType.BiasFactor); }
            set { this.SetLengthValue(AnalysisMeshEdgeControlParameterType.BiasFactor, value); }
        }

        /// <summary>
        /// Gets or sets the bias growth rate.
        /// </summary>
        public double? BiasGrowthRate
        {
            get { return this.GetLengthValue(AnalysisMeshEdgeControlParameterType.BiasGrowthRate); }
            set { this.SetLengthValue(AnalysisMeshEdgeControlParameterType.BiasGrowthRate, value); }
        }

        /// <summary>
        /// Gets or sets the size mode.
        /// </summary>
        /// <exception cref="ArgumentException">Parameter {AnalysisMeshEdgeControlParameterType.SizeMode} does not exist.</exception>
        public AnalysisEdgeControlSizeMode SizeMode
        {
            get
            {
                int? sizeModeInt = this.GetIntegerValue(AnalysisMeshEdgeControlParameterType.SizeMode);
                if (!sizeModeInt.HasValue)
                {
                    throw new ArgumentException(string.Format("Parameter {0} does not exist.",
                        AnalysisMeshEdgeControlParameterType.SizeMode));
                }

                return (AnalysisEdgeControlSizeMode)sizeModeInt.Value;
            }
            set { this.SetIntegerValue(AnalysisMeshEdgeControlParameterType.SizeMode, (int)value); }
        }

        /// <summary>
        /// Create an <see cref="IAnalysisMeshBeamSizeControl"/>.
        /// </summary>
        /// <param name="parent">The parent <see cref="IPart"/> of the control.</param>
        /// <param name="beamEdges">The list of <see cref="IBeam"/> this control is to be created on.</param>
        /// <param name="parameterMap">
        /// The map from parameter type to parameter value with which to construct
        /// this control. 
        /// </param>
        /// <returns>An <see cref="IAnalysisMeshBeamSizeControl"/> with the given mesh control parameters.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// <code>parent</code> cannot be null
        /// </exception>
        public static IAnalysisMeshBeamSizeControl Create(
            IPart parent,
            ICollection<IBeam> beamEdges,
            IDictionary<AnalysisMeshEdgeControlParameterType, IFlexibleParameterValue> parameterMap = null)
        {
            Argument.IsNotNull("parent", parent);

            // Get collections of the master objects for the parent and the beams
            IPart master = parent.GetMaster();
            // The definition can only refer to master beams. Occurrence beams passed in are mapped
            // to their masters before their monikers are taken.
            ICollection<IBeam> masterBeamEdges = beamEdges.GetMasters();

            // A null map means the control starts with no parameters, so its enum-valued
            // properties throw until they are set.
            if (parameterMap == null)
            {
                parameterMap = new Dictionary<AnalysisMeshEdgeControlParameterType, IFlexibleParameterValue>();
            }

            IAnalysisMeshBeamSizeControlDef masterDef =
                new AnalysisMeshBeamSizeControlDef(
                    master.Definition,
                    masterBeamEdges.GetMonikers(),
                    parameterMap);

            IAnalysisMeshBeamSizeControl masterEvaluation = masterDef.GetEvaluation(master.Context);

            // The control is built in the master's context and then mapped back to the occurrence
            // that matches the parent the caller passed in.
            return parent.GetEquivalentOccurrence(masterEvaluation);
        }

        ///<summary>Get the <see cref="IAnalysisMeshBeamSizeControl"/> that owns/contains the <see cref="IBeam"/></summary>
        ///<param name="beamEdge">The master or occurrence <see cref="IBeam"/></param>
        ///<returns><see langword="null"/> if the beam isn't behaviorized or otherwise owned.</returns>
        public static IAnalysisMeshBeamSizeControl GetControl(IBeam beamEdge)
        {
            // Deleted or null beams give null instead of throwing.
            if (beamEdge == null || beamEdge.IsDeleted)
            {
                return null;
            }

            IBeam masterEdge = beamEdge.GetMaster();
            IPart masterModeler = masterEdge.GetParent<IPart>();

            // Find the beam control whose beam collection contains this beam
            foreach (IAnalysisMeshBeamSizeControl sizeControl in masterModeler.GetChildren<IAnalysisMeshBeamSizeControl>())
            {
                // Only the master part's controls are searched, comparing against the master beam.
                // This works whether the caller passes an occurrence or a master beam.
                if (sizeControl.Beams.Contains(masterEdge))
                {
                    // Found it! Return the corresponding control from the beam's parent
                    return beamEdge.GetEquivalentOccurrence(sizeControl);
                }
            }

            // Not found, wasn't behaviorized
            return null;
        }

        public ICollection<IBeam> Beams
        {
            // Monikers that no longer resolve are handled by CreateNonNull, so callers always
            // receive a collection rather than null.
            get { return CollectionHelper.CreateNonNull(EvalContext.GetEvaluations(Context, this.Definition.Beams)); }
        }

        public void RemoveBeams(ICollection<IBeam> beamEdges)
        {
            // Beams are mapped to their masters first, because the definition stores only master
            // monikers.
            ICollection<IBeam> masterBeams = beamEdges.GetMasters();
            this.Definition.RemoveBeams(masterBeams.GetMonikers());
        }
    }
}
