/*
 * Defines the live mesh edge control that carries meshing parameters for a set of nominal edges,
 * plus an occurrence wrapper that exposes the same control inside a transformed instance. The
 * static Create methods work on masters: they map the parent and edges to masters, build a
 * definition from edge monikers and a parameter map, evaluate it in the master parent's context
 * and return the equivalent occurrence under the caller's parent. GetControl and
 * RemoveControlCache go through the document's mesh inputs container, which indexes controls by
 * edge. Each typed parameter property reads or writes one entry of the flexible parameter map, and
 * the occurrence forwards every read and write to its original.
 */
using System;
using System.Collections.Generic;
using BriveVik.MeshModeler;
using OblaLio.Collections;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Evaluation of an AnalysisMeshEdgeControlDef; its parameters live in the definition's
    /// flexible parameter map and its edges are stored as monikers that resolve against Context.
    /// </summary>
    public class AnalysisMeshEdgeControl : ObjectWithFlexibleParameters<AnalysisMeshEdgeControlParameterType>,
                                            IAnalysisMeshEdgeControl, IMelmedexMeshEdgeControlParameters
    {
        private CachedDataState cachedDataState;

        protected internal AnalysisMeshEdgeControl(IEvalContext context, IAnalysisMeshEdgeControlDef def)
            : base(context, def)
        { }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        { return new AnalysisMeshEdgeControlOcc((ITransformInstance)instance, this); }

        /// <summary>
        /// Adds each resolved edge's update state to the base state, so a change to any assigned
        /// edge also counts as a change to this control.
        /// </summary>
        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);

            foreach (INominalEdge nomEdge in Edges)
            {
                state.AddState(nomEdge.UpdateState);
            }
        }

        public IMoniker<IAnalysisMeshEdgeControl> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IAnalysisMeshEdgeControl>(sourceContext);
        }

        public IMoniker<IAnalysisMeshEdgeControl> Moniker
        {
            get { return GetMoniker<IAnalysisMeshEdgeControl>(Context); }
        }

        public new IAnalysisMeshEdgeControlDef Definition
        {
            get { return (IAnalysisMeshEdgeControlDef)base.Definition; }
        }

        public IPart Parent
        {
            get { return base.Parent; }
            set { base.Parent = value; }
        }
        protected void CheckUpdate()
        { cachedDataState.CheckUpdate(this); }

        public new void Update()
        { base.Update(); }

        /// <summary>
        /// Gets or sets the desired mesh edge control element size.
        /// </summary>
        public double? ElementSize
        {
            get { return this.GetLengthValue(AnalysisMeshEdgeControlParameterType.ElementSize); }
            set { this.SetLengthValue(AnalysisMeshEdgeControlParameterType.ElementSize, value); }
        }

        /// <summary>
        /// Gets or sets the edge subdivisions along the selected edge.
        /// </summary>
        public int? EdgeDivision
        {
            get
            {
                return this.GetIntegerValue(AnalysisMeshEdgeControlParameterType.EdgeDivision);
            }
            set
            {
                this.SetIntegerValue(AnalysisMeshEdgeControlParameterType.EdgeDivision, value);
            }
        }

        /// <summary>
        /// Unlike ElementSize and EdgeDivision, this property and BiasType, BiasOption and SizeMode
        /// are not nullable, so a missing map entry throws ArgumentException instead of returning
        /// null; the stored integer is cast straight to the enum with no range check.
        /// </summary>
        public AnalysisSizeControlBehavior Behavior
        {
            get
            {
                var behavior = this.GetIntegerValue(AnalysisMeshEdgeControlParameterType.Behavior);

                if (!behavior.HasValue)
                {
                    throw new ArgumentException(string.Format("Parameter {0} does not exist.", AnalysisMeshEdgeControlParameterType.Behavior));
                }

                return (AnalysisSizeControlBehavior)(behavior.Value);
            }
            set
            {
                this.SetIntegerValue(AnalysisMeshEdgeControlParameterType.Behavior, (int)value);
            }
        }

        public AnalysisMeshControlBiasType BiasType
        {
            get
            {
                var biasType = this.GetIntegerValue(AnalysisMeshEdgeControlParameterType.BiasType);

                if (!biasType.HasValue)
                {
                    throw new ArgumentException(string.Format("Parameter {0} does not exist.", AnalysisMeshEdgeControlParameterType.BiasType));
                }

                return (AnalysisMeshControlBiasType)(biasType.Value);
            }
            set
            {
                this.SetIntegerValue(AnalysisMeshEdgeControlParameterType.BiasType, (int)value);
            }
        }

        public BiasOptions BiasOption
        {
            get
            {
                var biasOption = this.GetIntegerValue(AnalysisMeshEdgeControlParameterType.BiasOption);

                if (!biasOption.HasValue)
                {
                    throw new ArgumentException(string.Format("Parameter {0} does not exist.", AnalysisMeshEdgeControlParameterType.BiasOption));
                }

                return (BiasOptions)(biasOption.Value);
            }
            set
            {
                this.SetIntegerValue(AnalysisMeshEdgeControlParameterType.BiasOption, (int)value);
            }
        }

        public double? BiasFactor
        {
            get { return this.GetLengthValue(AnalysisMeshEdgeControlParameterType.BiasFactor); }
            set { this.SetLengthValue(AnalysisMeshEdgeControlParameterType.BiasFactor, value); }
        }

        public double? BiasGrowthRate
        {
            get { return this.GetLengthValue(AnalysisMeshEdgeControlParameterType.BiasGrowthRate); }
            set { this.SetLengthValue(AnalysisMeshEdgeControlParameterType.BiasGrowthRate, value); }
        }

        public AnalysisEdgeControlSizeMode SizeMode
        {
            get
            {
                var sizeMode = this.GetIntegerValue(AnalysisMeshEdgeControlParameterType.SizeMode);

                if (!sizeMode.HasValue)
                {
                    throw new ArgumentException(string.Format("Parameter {0} does not exist.", AnalysisMeshEdgeControlParameterType.SizeMode));
                }

                return (AnalysisEdgeControlSizeMode)sizeMode.Value;
            }
            set
            {
                this.SetIntegerValue(AnalysisMeshEdgeControlParameterType.SizeMode, (int)value);
            }
        }

        /// <summary>
        /// Builds a new control from scratch; a null parameterMap becomes an empty dictionary, so
        /// the definition is created with no parameters and the enum getters above will throw until
        /// they are set.
        /// </summary>
        public static IAnalysisMeshEdgeControl Create(IPart parent, ICollection<INominalEdge> nomEdges, IDictionary<AnalysisMeshEdgeControlParameterType, IFlexibleParameterValue> parameterMap = null)
        {
            Argument.IsNotNull("parent", parent);
            // Definitions are built against masters, so the parent and edges are reduced to their
            // masters before any monikers are taken.
            var masterParent = Occurrence.GetMaster<IPart>(parent);

            var masterNomEdges = Occurrence.GetMasters(nomEdges);
            if (parameterMap == null)
            {
                parameterMap = new Dictionary<AnalysisMeshEdgeControlParameterType, IFlexibleParameterValue>();
            }

            var def = new AnalysisMeshEdgeControlDef(masterParent.Definition,
                                                        Evaluation.GetMonikers(masterNomEdges),
                                                        parameterMap);

            // Evaluating in the master parent's context yields the master instance, which is what
            // the mesh inputs container records.
            var masterInstance = def.GetEvaluation(masterParent.Context);
            
            var meshInputs = AnalysisMeshDataContainer.GetInputs(def.Document);
            
            // When the document has no mesh inputs container the control is still created and
            // returned, but GetControl will not find it by edge.
            if (meshInputs != null)
            {
                meshInputs.AddEdgeControl(masterInstance);
            }

            // Maps the master result back to the occurrence that matches the parent passed in, so
            // a caller working in an assembly gets an object in its own context.
            return Occurrence.GetEquivalentOccurrence(parent, masterInstance);
        }

        /// <summary>
        /// Copies every parameter of another control onto a new control for the given edges,
        /// optionally overriding the edge division count.
        /// </summary>
        public static IAnalysisMeshEdgeControl Create(IPart parent, ICollection<INominalEdge> nomEdges, 
                                                        IAnalysisMeshEdgeControl other, int? numDivisions = null)
        {
            Argument.IsNotNull("parent", parent);

            var masterParent = Occurrence.GetMaster<IPart>(parent);

            var masterNomEdges = Occurrence.GetMasters(nomEdges);

            var parameterMap = other.Definition.ParameterMap;
            var updatedParameterMap = new Dictionary<AnalysisMeshEdgeControlParameterType, IFlexibleParameterValue>();

            foreach (var param in parameterMap)
            {
                // The override applies only when the source map already has an EdgeDivision entry;
                // otherwise numDivisions is ignored. Values of zero or less become 1, e.g.
                // numDivisions 0 or -3 store 1, while 5 stores 5.
                if (param.Key.Equals(AnalysisMeshEdgeControlParameterType.EdgeDivision) && numDivisions.HasValue)
                {
                    updatedParameterMap[(AnalysisMeshEdgeControlParameterType)param.Key] = numDivisions.Value > 0 ? new FlexibleIntegerParameterValue(numDivisions.Value) : new FlexibleIntegerParameterValue(1);
                }
                else
                {
                    // Other entries are copied by reference, so the new map holds the same
                    // parameter value objects as the source control.
                    updatedParameterMap[(AnalysisMeshEdgeControlParameterType)param.Key] = param.Value;
                }
            }

            var def = new AnalysisMeshEdgeControlDef(masterParent.Definition,
                                                        Evaluation.GetMonikers(masterNomEdges),
                                                        updatedParameterMap);

            var masterInstance = def.GetEvaluation(masterParent.Context);
            return Occurrence.GetEquivalentOccurrence(parent, masterInstance);
        }

        /// <summary>
        /// Looks up the control assigned to an edge, returning null for a null or deleted edge, an
        /// edge whose master has no definition or document, a document that is not a Document, a
        /// document without mesh inputs, or a found control that is deleted.
        /// </summary>
        public static IAnalysisMeshEdgeControl GetControl(INominalEdge nomEdge)
        {
            if (nomEdge == null || nomEdge.IsDeleted)
            {
                return null;
            }

            var masterNomEdge = Occurrence.GetMaster(nomEdge);
            if (masterNomEdge == null || masterNomEdge.Definition == null || masterNomEdge.Definition.Document == null)
            {
                return null;
            }

            var doc = masterNomEdge.Definition.Document as Document;
            if (doc == null)
            {
                return null;
            }

            var meshInputs = AnalysisMeshDataContainer.GetInputs(doc);

            if (meshInputs == null)
            {
                return null;
            }
            
            // The lookup uses the edge as passed in, not its master; the master is used only to
            // reach the document.
            var result = meshInputs.FindControl(nomEdge);

            if (result != null && !result.IsDeleted)
            {
                return result;
            }
            
            // No result found.
            return null;
        }

        /// <summary>
        /// Takes the control's evaluation out of the document's mesh inputs; it does nothing when
        /// the document is not a Document or has no mesh inputs.
        /// </summary>
        public static void RemoveControlCache(IAnalysisMeshEdgeControlDef controlDef)
        {
            var doc = controlDef.Document as Document;
            if (doc == null)
            {
                return;
            }

            var meshInputs = AnalysisMeshDataContainer.GetInputs(doc);

            if (meshInputs == null)
            {
                return;
            }

            // The evaluation is resolved in the document's own context, matching the master-level
            // instance that Create registers.
            var context = DocManager.Instance.GetContext(doc);
            meshInputs.RemoveControl(controlDef.GetEvaluation(context));
        }

        /// <summary>
        /// Resolves the definition's edge monikers in this control's context each time it is read.
        /// </summary>
        public ICollection<INominalEdge> Edges
        {
            get { return CollectionHelper.CreateNonNull(EvalContext.GetEvaluations<INominalEdge>(Context, Definition.Edges)); }
        }

        /// <summary>
        /// Converts the given edges to master monikers first, because the definition stores only
        /// master edge monikers.
        /// </summary>
        public void RemoveEdges(ICollection<INominalEdge> nomEdges)
        {
            var masterNomEdges = Occurrence.GetMasters(nomEdges);
            Definition.RemoveEdges(Evaluation.GetMonikers(masterNomEdges));
        }
    }

    /// <summary>
    /// Read-only view of a control inside a transformed instance; property writes go to Original,
    /// so they change the shared control seen by every occurrence.
    /// </summary>
    public class AnalysisMeshEdgeControlOcc : ObjectWithFlexibleParametersOcc<AnalysisMeshEdgeControlParameterType>,  IAnalysisMeshEdgeControlOcc
    {
        public AnalysisMeshEdgeControlOcc(ITransformInstance instance, IAnalysisMeshEdgeControl original)
            : base(instance, original)
        { }

        public new IAnalysisMeshEdgeControl Original
        {
            get { return (IAnalysisMeshEdgeControl)base.Original; }
        }

        public new IAnalysisMeshEdgeControl Master
        {
            get { return (IAnalysisMeshEdgeControl)base.Master; }
        }

        public IMoniker<IAnalysisMeshEdgeControl> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IAnalysisMeshEdgeControl>(sourceContext);
        }

        public IMoniker<IAnalysisMeshEdgeControl> Moniker
        {
            get { return this.GetMoniker<IAnalysisMeshEdgeControl>(Context); }
        }

        public new IAnalysisMeshEdgeControlDef Definition
        {
            get { return (IAnalysisMeshEdgeControlDef)base.Definition; }
        }

        public IPart Parent
        {
            get { return base.Parent; }
            // Reparenting is not allowed through an occurrence and always throws.
            set { throw Occurrence.ErrorNotSupported; }
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new AnalysisMeshEdgeControlOcc((ITransformInstance)instance, this);
        }

        public ICollection<INominalEdge> Edges
        {
            // Takes the original's edges and maps each into this occurrence's context.
            get { return this.GetOccurrences<INominalEdge>(Original.Edges); }
        }

        public void RemoveEdges(ICollection<INominalEdge> nomEdges)
        {
            // Edge removal is delegated to the original, which reduces the edges to masters before
            // editing the definition.
            Original.RemoveEdges(nomEdges);     
        }

        public AnalysisEdgeControlSizeMode SizeMode
        {
            get { return Original.SizeMode; }
            set { Original.SizeMode = value; }
        }

        public double? ElementSize
        {
            get { return Original.ElementSize; }
            set { Original.ElementSize = value; }
        }

        public int? EdgeDivision
        {
            get { return Original.EdgeDivision; }
            set { Original.EdgeDivision = value; }
        }

        public AnalysisSizeControlBehavior Behavior
        {
            get { return Original.Behavior; }
            set { Original.Behavior = value; }
        }

        public AnalysisMeshControlBiasType BiasType
        {
            get { return Original.BiasType; }
            set { Original.BiasType = value; }
        }

        public double? BiasGrowthRate
        {
            get { return Original.BiasGrowthRate; }
            set { Original.BiasGrowthRate = value; }
        }

        public double? BiasFactor
        {
            get { return Original.BiasFactor; }
            set { Original.BiasFactor = value; }
        }

        public BiasOptions BiasOption
        {
            get { return Original.BiasOption; }
            set { Original.BiasOption = value; }
        }
    }
}
