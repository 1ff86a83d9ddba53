/*
 * Defines a boundary-layer (inflation) mesh control attached to a part, which stores its settings
 * in a flexible parameter map and refers to faces, edges and direction targets through monikers
 * held in its definition. The static Create overloads resolve the parent part and the selections
 * to their masters, build a definition in the master part's context, and return the occurrence
 * equivalent to the caller's part. Instance members resolve those monikers back to live entities
 * on each access. Static query helpers find which controls, bodies or adjacent bodies carry
 * boundary-layer settings. CommonGetInfationControlCollection then turns a control's faces, edges
 * and secondary faces into topology references for mesher input.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using OblaLio.Collections;
using BriveVik.MeshModeler;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.BRep;


namespace OblaLio
{
    public class AnalysisMeshBoundaryLayersControl : ObjectWithFlexibleParameters<AnalysisMeshBoundaryLayersControlParameterType>, IAnalysisMeshBoundaryLayersControl, IMelmedexMeshBoundaryLayersControlParameters
    {
        /// <summary>
        /// Shared cache state; CheckUpdate delegates to it, passing this control.
        /// </summary>
        private CachedDataState cachedDataState;

        /// <summary>
        /// Protected internal, so the Create methods below (via the definition's GetEvaluation) are
        /// the intended way to obtain instances.
        /// </summary>
        protected internal AnalysisMeshBoundaryLayersControl(IEvalContext context, IAnalysisMeshBoundaryLayersControlDef def)
            : base(context, def)
        {
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The cast requires the instance to be an ITransformInstance; any other instance type
            // throws InvalidCastException here.
            return new AnalysisMeshBoundaryLayersControlOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Builds on the base state by adding the update state of every referenced face, edge and
        /// direction target, so the recorded state also covers the geometry this control points at.
        /// </summary>
        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);

            // Faces, Edges and DirectionTargets each re-resolve monikers on access, so each loop
            // resolves its collection once.
            foreach (var face in this.Faces)
            {
                state.AddState(face.UpdateState);
            }

            foreach (var edge in this.Edges)
            {
                state.AddState(edge.UpdateState);
            }

            foreach (var directionTarget in this.DirectionTargets)
            {
                state.AddState(directionTarget.UpdateState);
            }
        }

        public IMoniker<IAnalysisMeshBoundaryLayersControl> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IAnalysisMeshBoundaryLayersControl>(sourceContext);
        }

        /// <summary>
        /// Hides the base Moniker with a typed one, always built in this control's own Context;
        /// GetTargetMoniker above does the same for a caller-supplied context.
        /// </summary>
        public new IMoniker<IAnalysisMeshBoundaryLayersControl> Moniker
        {
            get { return this.GetMoniker<IAnalysisMeshBoundaryLayersControl>(this.Context); }
        }

        /// <summary>
        /// Typed view of the base definition; the cast assumes the control was built from an
        /// IAnalysisMeshBoundaryLayersControlDef, which the constructor signature requires.
        /// </summary>
        public new IAnalysisMeshBoundaryLayersControlDef Definition
        {
            get { return (IAnalysisMeshBoundaryLayersControlDef)base.Definition; }
        }

        public new IPart Parent
        {
            get { return base.Parent; }
            set { base.Parent = value; }
        }

        protected void CheckUpdate()
        {
            this.cachedDataState.CheckUpdate(this);
        }

        public new void Update()
        {
            base.Update();
        }

        /// <summary>
        /// Unlike the other settings this is a plain auto-property, not read from or written to the
        /// flexible parameter map, so it is not carried by the definition's ParameterMap.
        /// </summary>
        public double? ElementSize { get; private set; }

        public InflationOptions InflationOptions
        {
            get
            {
                // This is the only setting treated as mandatory: a missing value throws instead of
                // returning null.
                int? iValue = this.GetIntegerValue(AnalysisMeshBoundaryLayersControlParameterType.InflationOptions);
                if (!iValue.HasValue)
                {
                    throw new ArgumentException(string.Format("Parameter {0} does not exist.", AnalysisMeshBoundaryLayersControlParameterType.InflationOptions));
                }

                // The stored integer is cast directly to the enum, so an integer with no matching
                // InflationOptions member still comes back as that raw enum value.
                return (InflationOptions)(iValue.Value);
            }

            set
            {
                // Stored as its integer value, which the getter casts back.
                this.SetIntegerValue(AnalysisMeshBoundaryLayersControlParameterType.InflationOptions, (int?)value);
            }
        }
        public double? TransitionRatio
        {
            // Optional setting; TryGetDoubleValue gives null when absent, so callers must handle
            // the unset case.
            get { return this.TryGetDoubleValue(AnalysisMeshBoundaryLayersControlParameterType.TransitionRatio); }
            set { this.SetDoubleValue(AnalysisMeshBoundaryLayersControlParameterType.TransitionRatio, value); }
        }
        public int? MaxLayers
        {
            get { return this.GetIntegerValue(AnalysisMeshBoundaryLayersControlParameterType.MaxLayers); }
            set { this.SetIntegerValue(AnalysisMeshBoundaryLayersControlParameterType.MaxLayers, value); }
        }
        public double? GrowthRate
        {
            get { return this.TryGetDoubleValue(AnalysisMeshBoundaryLayersControlParameterType.GrowthRate); }
            set { this.SetDoubleValue(AnalysisMeshBoundaryLayersControlParameterType.GrowthRate, value); }
        }
        public int? NumLayers
        {
            get { return this.GetIntegerValue(AnalysisMeshBoundaryLayersControlParameterType.NumLayers); }
            set { this.SetIntegerValue(AnalysisMeshBoundaryLayersControlParameterType.NumLayers, value); }
        }
        public double? FirstLayerHeight
        {
            get { return this.TryGetDoubleValue(AnalysisMeshBoundaryLayersControlParameterType.FirstLayerHeight); }
            set { this.SetDoubleValue(AnalysisMeshBoundaryLayersControlParameterType.FirstLayerHeight, value); }
        }
        public double? FirstAspectRatio
        {
            get { return this.TryGetDoubleValue(AnalysisMeshBoundaryLayersControlParameterType.FirstAspectRatio); }
            set { this.SetDoubleValue(AnalysisMeshBoundaryLayersControlParameterType.FirstAspectRatio, value); }
        }
        public double? AspectRatio
        {
            get { return this.TryGetDoubleValue(AnalysisMeshBoundaryLayersControlParameterType.AspectRatio); }
            set { this.SetDoubleValue(AnalysisMeshBoundaryLayersControlParameterType.AspectRatio, value); }
        }
        public double? MaxThickness
        {
            // Uses the length accessors rather than the plain double ones used by the other
            // real-valued settings.
            get { return this.GetLengthValue(AnalysisMeshBoundaryLayersControlParameterType.MaxThickness); }
            set { this.SetLengthValue(AnalysisMeshBoundaryLayersControlParameterType.MaxThickness, value); }
        }



        /// <summary>
        /// Face-based creation. Everything is converted to masters so the definition is built in
        /// the master part's context and holds only master monikers; the result is then mapped back
        /// to the caller's part occurrence.
        /// </summary>
        public static IAnalysisMeshBoundaryLayersControl Create(
            IPart parent,
            ICollection<INominalFace> nomFaces,                                
            ICollection<IEvaluation> secondarySelections = null,
            IDictionary<AnalysisMeshBoundaryLayersControlParameterType, IFlexibleParameterValue> parameterMap = null
            )
        {
            Argument.IsNotNull("parent", parent);
            IPart masterPart = parent.GetMaster<IPart>();
            ICollection<INominalFace> masterFaces = nomFaces.GetMasters<INominalFace>();
            // A null secondary selection list becomes an empty one, so the definition always
            // receives a collection.
            ICollection<IEvaluation> masterSecondarySelections = secondarySelections != null ? secondarySelections.GetMasters<IEvaluation>() : new List<IEvaluation>();

            // A null map is replaced by an empty dictionary, leaving every setting unset
            // (InflationOptions will then throw when read).
            if (parameterMap == null)
            {
                parameterMap = new Dictionary<AnalysisMeshBoundaryLayersControlParameterType, IFlexibleParameterValue>();
            }

            IAnalysisMeshBoundaryLayersControl masterControl = 
                new AnalysisMeshBoundaryLayersControlDef(
                masterPart.Definition, 
                 Evaluation.GetMonikers(masterFaces), 
                 Evaluation.GetMonikers(masterSecondarySelections), 
                 parameterMap
                ).GetEvaluation(masterPart.Context);

            // Maps the master-context control onto the occurrence matching the part the caller
            // passed in.
            return parent.GetEquivalentOccurrence(masterControl);
        }

        /// <summary>
        /// Edge-based counterpart of the overload above; the only difference is that edge monikers
        /// go into the definition in place of face monikers.
        /// </summary>
        public static IAnalysisMeshBoundaryLayersControl Create(
            IPart parent, 
            ICollection<INominalEdge> nomEdges, 
            ICollection<IEvaluation> secondarySelections = null,
            IDictionary<AnalysisMeshBoundaryLayersControlParameterType, IFlexibleParameterValue> parameterMap = null
            )
        {
            Argument.IsNotNull("parent", parent);
            IPart masterPart = parent.GetMaster<IPart>();
            ICollection<INominalEdge> masterEdges = nomEdges.GetMasters<INominalEdge>();
            ICollection<IEvaluation> masterSecondarySelections = secondarySelections != null ? secondarySelections.GetMasters<IEvaluation>() : new List<IEvaluation>();

            if (parameterMap == null)
            {
                parameterMap = new Dictionary<AnalysisMeshBoundaryLayersControlParameterType, IFlexibleParameterValue>();

            }

            
            IAnalysisMeshBoundaryLayersControl masterControl =
                new AnalysisMeshBoundaryLayersControlDef(
                masterPart.Definition, 
                 Evaluation.GetMonikers(masterEdges), 
                 Evaluation.GetMonikers(masterSecondarySelections), 
                 parameterMap
                ).GetEvaluation(masterPart.Context);

            return parent.GetEquivalentOccurrence(masterControl);
        }


        /// <summary>
        /// Create face inflation control that clones an input one (which can be from different part).
        /// </summary>
        public static IAnalysisMeshBoundaryLayersControl Create(
                IPart parent,
                ICollection<INominalFace> nomFaces,
                IAnalysisMeshBoundaryLayersControl other,
                IDictionary<IEvaluation, HashSet<IEvaluation>> mapTable)
        {
            // Face clone: direction targets of the source control are remapped through a
            // one-to-many table, and its parameters are re-keyed into a new dictionary.
            Argument.IsNotNull("parent", parent);
            IPart masterPart = parent.GetMaster<IPart>();
            ICollection<INominalFace> masterFaces = nomFaces.GetMasters<INominalFace>();

            // Uses the resolved DirectionTargets evaluations, which pairs with the HashSet-based
            // overload of ResolveSecondarySelections.
            ICollection<IMoniker<IEvaluation>> secondarySelections =
                ResolveSecondarySelections(other.DirectionTargets, mapTable);

            var otherParameterMap = other.Definition.ParameterMap;
            IDictionary<AnalysisMeshBoundaryLayersControlParameterType, IFlexibleParameterValue> clonedParameterMap = new Dictionary<AnalysisMeshBoundaryLayersControlParameterType, IFlexibleParameterValue>();
            foreach (var parameter in otherParameterMap)
            {
                // Keys are cast to this control's parameter enum; values are inserted as they are,
                // so the clone's map refers to the same value objects as the source map.
                clonedParameterMap[(AnalysisMeshBoundaryLayersControlParameterType)parameter.Key] = parameter.Value;
            }

            IAnalysisMeshBoundaryLayersControl masterControl =
                new AnalysisMeshBoundaryLayersControlDef(
                masterPart.Definition, Evaluation.GetMonikers(masterFaces), secondarySelections, clonedParameterMap).GetEvaluation(masterPart.Context);

            return parent.GetEquivalentOccurrence(masterControl);
        }

        /// <summary>
        /// Create edge inflation control that clones an input one (which can be from different part).
        /// </summary>
        public static IAnalysisMeshBoundaryLayersControl Create(
                IPart parent,
                ICollection<INominalEdge> nomEdges,
                IAnalysisMeshBoundaryLayersControl other,
                IDictionary<IEvaluation, IEvaluation> mapTable)
        {
            // Edge clone: unlike the face clone, it passes the source definition's
            // DirectionTargets monikers and a one-to-one map table, which selects the
            // moniker-based ResolveSecondarySelections overload.
            Argument.IsNotNull("parent", parent);
            IPart masterPart = parent.GetMaster<IPart>();
            ICollection<INominalEdge> masterEdges = nomEdges.GetMasters<INominalEdge>();

            ICollection<IMoniker<IEvaluation>> secondarySelections = 
                ResolveSecondarySelections(other.Definition.DirectionTargets, mapTable);

            var otherParameterMap = other.Definition.ParameterMap;
            IDictionary<AnalysisMeshBoundaryLayersControlParameterType, IFlexibleParameterValue> clonedParameterMap = new Dictionary<AnalysisMeshBoundaryLayersControlParameterType, IFlexibleParameterValue>();
            foreach (var parameter in otherParameterMap)
            {
                clonedParameterMap[(AnalysisMeshBoundaryLayersControlParameterType)parameter.Key] = parameter.Value;
            }

            IAnalysisMeshBoundaryLayersControl masterControl =
                new AnalysisMeshBoundaryLayersControlDef(
                masterPart.Definition, Evaluation.GetMonikers(masterEdges), secondarySelections, clonedParameterMap).GetEvaluation(masterPart.Context);

            return parent.GetEquivalentOccurrence(masterControl);
        }

        /// <summary>
        /// Translates source monikers to target monikers by finding the map key whose moniker
        /// equals each source moniker. Unmatched monikers, and matches whose mapped value is not a
        /// TEvaluation, are silently dropped. For example, three source monikers with two found
        /// keys yield two monikers.
        /// </summary>
        public static ICollection<IMoniker<TEvaluation>> ResolveSecondarySelections<TEvaluation>(ICollection<IMoniker<TEvaluation>> orig, IDictionary<IEvaluation, IEvaluation> mapTable)
                where TEvaluation : class, IEvaluation, IHasMoniker<TEvaluation>
        {
            IList<TEvaluation> secondarySelections = new List<TEvaluation>();
            foreach (var secondaryEval in orig)
            {
                // Find the key-value pair in mapTable that moniker matches the source key.
                IEvaluation matchedKey = mapTable.Keys.FirstOrDefault(t => t.Moniker.Equals(secondaryEval));
                IEvaluation matchedValue;

                if (matchedKey != null && mapTable.TryGetValue(matchedKey, out matchedValue) && matchedValue is TEvaluation)
                {
                    secondarySelections.Add(((TEvaluation)matchedValue));
                }
            }

            return Evaluation.GetMonikers(secondarySelections);
        }

        /// <summary>
        /// Translates source evaluations by direct dictionary lookup, merging every evaluation of
        /// each mapped set into the result; originals with no entry contribute nothing, so an empty
        /// table yields an empty collection.
        /// </summary>
        public static ICollection<IMoniker<TEvaluation>> ResolveSecondarySelections<TEvaluation>(ICollection<TEvaluation> orig, IDictionary<TEvaluation, HashSet<TEvaluation>> mapTable)
                where TEvaluation : class, IEvaluation, IHasMoniker<TEvaluation>
        {
            IList<TEvaluation> secondarySelections = new List<TEvaluation>();
            foreach (var origSecondaryEval in orig)
            {
                HashSet<TEvaluation> mappedSecondaryEvals;
                if (mapTable.TryGetValue(origSecondaryEval, out mappedSecondaryEvals))
                {
                    // Should only be one. But not missing anything.
                    secondarySelections.AddUnique(mappedSecondaryEvals);
                }
            }

            return Evaluation.GetMonikers(secondarySelections);
        }


        public ICollection<INominalFace> Faces
        {
            // Resolves the definition's face monikers in this control's Context through
            // CreateNonNull on every access.
            get { return this.Context.GetEvaluations(this.Definition.Faces).CreateNonNull<INominalFace>(); }
        }

        public ICollection<INominalEdge> Edges
        {
            get { return this.Context.GetEvaluations(this.Definition.Edges).CreateNonNull<INominalEdge>(); }
        }

        public ICollection<IEvaluation> DirectionTargets
        {
            get {return this.Context.GetEvaluations(this.Definition.DirectionTargets).CreateNonNull<IEvaluation>(); }
        }

        public void AddFaces(ICollection<INominalFace> nomFaces)
        {
            // Converted to masters and monikers before reaching the definition, matching how
            // Create stores selections, so Add and Remove compare like with like.
            var masterNomFaces = nomFaces.GetMasters<INominalFace>();

            this.Definition.AddFaces(Evaluation.GetMonikers(masterNomFaces));
        }

        public void RemoveFaces(ICollection<INominalFace> nomFaces)
        {
            var masterNomFaces = nomFaces.GetMasters<INominalFace>();

            this.Definition.RemoveFaces(Evaluation.GetMonikers(masterNomFaces));
        }

        public void AddEdges(ICollection<INominalEdge> nomEdges)
        {
            var masterNomEdges = nomEdges.GetMasters<INominalEdge>();

            this.Definition.AddEdges(Evaluation.GetMonikers(masterNomEdges));
        }

        public void RemoveEdges(ICollection<INominalEdge> nomEdges)
        {
            var masterNomEdges = nomEdges.GetMasters<INominalEdge>();

            this.Definition.RemoveEdges(Evaluation.GetMonikers(masterNomEdges));
        }

        public void AddToDirectionTargets(ICollection<IEvaluation> evals)
        {
            var masterEvals = evals.GetMasters<IEvaluation>();

            this.Definition.AddToDirectionTargets(Evaluation.GetMonikers(masterEvals));
        }

        public void RemoveFromDirectionTargets(ICollection<IEvaluation> evals)
        {
            var masterEvals = evals.GetMasters<IEvaluation>();

            this.Definition.RemoveFromDirectionTargets(Evaluation.GetMonikers(masterEvals));
        }

        /// <summary>
        /// Clears the targets directly on the definition; no master conversion is needed since
        /// nothing is passed in.
        /// </summary>
        public void ClearDirectionTargets()
        {
            this.Definition.ClearDirectionTargets();
        }


        /// <summary>
        /// Dispatches on the entity kind. Null or deleted entities, and anything that is neither a
        /// face nor an edge (bodies included), give null.
        /// </summary>
        public static IAnalysisMeshBoundaryLayersControl GetControl(IEvaluation nomEntity)
        {
            if (nomEntity == null || nomEntity.IsDeleted)
            {
                return null;
            }

            else if (nomEntity is INominalFace)
            {
                return GetMeshControl((INominalFace)nomEntity);
            }
            else if (nomEntity is INominalEdge)
            {
                return GetMeshControl((INominalEdge)nomEntity);
            }

            return null;
        }

        private static IAnalysisMeshBoundaryLayersControl GetMeshControl(INominalFace nomFace)
        {
            if (nomFace == null || nomFace.IsDeleted)
            {
                return null;
            }

            // Make into master entities.
            INominalFace masterNomFace = nomFace.GetMaster<INominalFace>();

            // Keep the controls that contain the target nom face. Then convert to equivalent occurrences if possible.
            var controlQuery = masterNomFace.GetParent<IPart>().GetChildren<IAnalysisMeshBoundaryLayersControl>().Where(sample => sample.Faces.Contains(masterNomFace)).
                                    Select(sample => nomFace.GetEquivalentOccurrence(sample));
            return controlQuery.FirstOrDefault();
        }

        private static IAnalysisMeshBoundaryLayersControl GetMeshControl(INominalEdge nomEdge)
        {
            if (nomEdge == null || nomEdge.IsDeleted)
            {
                return null;
            }

            // Same lookup as the face version, but matches controls through their Edges
            // collection.
            var masterNomEdge = nomEdge.GetMaster<INominalEdge>();

            var controlQuery = masterNomEdge.GetParent<IPart>().GetChildren<IAnalysisMeshBoundaryLayersControl>().Where(sample => sample.Edges.Contains(masterNomEdge)).
                        Select(sample => nomEdge.GetEquivalentOccurrence(sample));
            return controlQuery.FirstOrDefault();
        }

        /// <summary>
        /// True when any face or edge of the body is covered; the face check runs first and a hit
        /// skips the edge check.
        /// </summary>
        public static bool HasMeshControl(IPart iPart, INominalBody iBody)
        {
            if (AnalysisMeshBoundaryLayersControl.HasFaceMeshControl(iPart, iBody) 
                ||
                AnalysisMeshBoundaryLayersControl.HasEdgeMeshControl(iPart, iBody))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Stops at the first face of the body that has a control; a body with no faces gives
        /// false.
        /// </summary>
        public static bool HasFaceMeshControl(IPart iPart, INominalBody iBody)
        {
            // Check all nom faces within the body.
            foreach (var iFace in iBody.Faces)
            {
                if (AnalysisMeshBoundaryLayersControl.HasFaceMeshControl(iPart, iFace))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Unlike GetMeshControl, this searches the controls of the part passed in, not of the
        /// master face's parent. A control only counts if the face has an equivalent occurrence of
        /// it, so a match in the master does not by itself give true.
        /// </summary>
        public static bool HasFaceMeshControl(IPart iPart, INominalFace iFace)
        {
            if (iFace == null || iFace.IsDeleted)
            {
                return false;
            }

            // Make into master entities.
            INominalFace masterIFace = iFace.GetMaster<INominalFace>();

            // Filter out controls that contains the target nom face. Then check whether if the entity is an occurrence of the control.
            var iControls = iPart.GetChildren<IAnalysisMeshBoundaryLayersControl>().Where(sample => sample.Faces.Contains(masterIFace));
            foreach (var control in iControls)
            {
                if (iFace.GetEquivalentOccurrence(control) != null)
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Edge counterpart of the body face check, stopping at the first covered edge.
        /// </summary>
        public static bool HasEdgeMeshControl(IPart iPart, INominalBody iBody)
        {
            // Check all nom edges within the body.
            foreach (var iEdge in iBody.Edges)
            {
                if (AnalysisMeshBoundaryLayersControl.HasEdgeMeshControl(iPart, iEdge))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same rule as the face check: a containing control must also have an equivalent
        /// occurrence from this edge.
        /// </summary>
        public static bool HasEdgeMeshControl(IPart iPart, INominalEdge iEdge)
        {
            if (iEdge == null || iEdge.IsDeleted)
            {
                return false;
            }

            // Make into master entities.
            INominalEdge masterIEdge = iEdge.GetMaster<INominalEdge>();

            // Filter out controls that contains the target nom edge. Then check whether if the entity is an occurrence of the control.
            var iControls = iPart.GetChildren<IAnalysisMeshBoundaryLayersControl>().Where(sample => sample.Edges.Contains(masterIEdge));
            foreach (var control in iControls)
            {
                if (iEdge.GetEquivalentOccurrence(control) != null)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gathers modified and deleted faces and edges plus any extra references, finds their
        /// parent bodies, and returns topology references of the bodies that carry any face or edge
        /// control.
        /// </summary>
        public static ICollection<IMelmedexTopologyReference> GetParentBodiesOfTopologiesWithBoundaryLayersControl(
            ICyroTra ansModelMgr, 
            IMelmedexTopologyUpdateCollection topologyModified,
            ICollection<IMelmedexTopologyReference> topologyReferences = null
            )
        {
            List<IMelmedexTopologyReference> referencesToInspect = new List<IMelmedexTopologyReference>();

            if (topologyModified != null)
            {
                // Distinct only removes repeats within each group; a topology appearing in several
                // groups is inspected again, but its body is stored in a set and so is counted
                // once.
                referencesToInspect.AddRange(topologyModified.Modified.Faces.Distinct());
                referencesToInspect.AddRange(topologyModified.Deleted.Faces.Distinct());
                referencesToInspect.AddRange(topologyModified.Modified.Edges.Distinct());
                referencesToInspect.AddRange(topologyModified.Deleted.Edges.Distinct());
            }
            
            if (topologyReferences != null)
            {
                referencesToInspect.AddRange(topologyReferences.Distinct());
            }

            HashSet<IMelmedexTopologyReference> sTopologiesWithBoundaryLayersControl = new HashSet<IMelmedexTopologyReference>();

            // Discover the parent bodies of modified/deleted topologies (faces/edges)
            HashSet<INominalBody> inominalBodies = new HashSet<INominalBody>();

            foreach (var topology in referencesToInspect)
            {
                // References that no longer resolve to an evaluation, or whose evaluation has no
                // parent body, are skipped.
                var evaluation = ansModelMgr.QueryHelper.GetEvaluationFromTopologyReference(topology);
                if (evaluation != null)
                {
                    var ibody = evaluation.GetParent<INominalBody>();
                    if (ibody != null)
                    {
                        inominalBodies.Add(ibody);
                    }
                }
            }

            foreach (var iBody in inominalBodies)
            {
                // Each body is checked against its own parent part. For example, two modified
                // faces on body A and one deleted edge on body B give two bodies; only those with
                // a control appear in the result.
                if(HasMeshControl(iBody.GetParent<IPart>(), iBody))
                {
                    // A body whose topology reference cannot be found is left out even when it has
                    // a control.
                    var reference = ansModelMgr.QueryHelper.GetTopologyReferenceFromEvaluation(iBody);
                    if(reference != null)
                    {
                        sTopologiesWithBoundaryLayersControl.Add(reference);
                    }
                }
            }

            return sTopologiesWithBoundaryLayersControl;
        }

        /// <summary>
        /// Checks the body that owns the given entity against its own part, trying face controls
        /// first and then edge controls. An entity with no parent body gives false.
        /// </summary>
        public static bool ParentBodyHasBoundaryLayersControl(IEvaluation eval)
        {
            INominalBody parentBody = eval.GetParent<INominalBody>();
            if(parentBody == null)
            {
                return false;
            }

            var parentBodiesPart = parentBody.GetParent<IPart>();

            if (HasFaceMeshControl(parentBodiesPart, parentBody))
            {
                return true;
            }
            if (HasEdgeMeshControl(parentBodiesPart, parentBody))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// For each entity, collects nearby faces and returns topology references of the parent
        /// bodies whose face has a face control; edge controls are not checked here.
        /// </summary>
        public static ICollection<IMelmedexTopologyReference> GetAdjacentBodiesWithBoundaryLayersControl(ICyroTra ansModelMgr, ICollection<IEvaluation> evals)
        {
            var solutionSet = new HashSet<IMelmedexTopologyReference>();

            foreach (var eval in evals)
            {
                Collection<INominalFace> adjFaceCollection = new Collection<INominalFace>();
                if(eval is INominalEdge)
                {
                    // For an edge, the faces adjacent to each face bounding the edge are gathered;
                    // the bounding faces themselves are only included if they also appear among
                    // those adjacent faces.
                    foreach(var edgeFace in (eval as INominalEdge).Faces.ToList())
                    {
                        adjFaceCollection.AddUnique(edgeFace.AdjacentFaces);
                    }
                }
                else if(eval is INominalFace)
                {
                    var faceAsNomFace = eval as INominalFace;
                    // For a face, the face itself is included along with its adjacent faces.
                    // Entities that are neither edges nor faces leave the collection empty and add
                    // nothing.
                    adjFaceCollection.AddUnique(faceAsNomFace);
                    adjFaceCollection.AddUnique(faceAsNomFace.AdjacentFaces);
                }

                // For all adjFaces find out if their parent body have meshControls.
                foreach(var adjFace in adjFaceCollection)
                {
                    INominalBody inominalBody = adjFace.GetParent<INominalBody>();
                    if(inominalBody != null)
                    {
                        IPart iPart = inominalBody.GetParent<IPart>();
                        if (iPart != null)
                        {
                            if (HasFaceMeshControl(iPart, adjFace))
                            {
                                // Unlike the other helpers, the body reference is looked up
                                // through the body's moniker rather than through the evaluation.
                                IMelmedexTopologyReference parentBodyTopology = ansModelMgr.QueryHelper.GetTopologyReferenceFromMoniker(inominalBody.Moniker);
                                if(parentBodyTopology != null)
                                {
                                    solutionSet.Add(parentBodyTopology);
                                }
                            }
                        }
                    }
                }
            }

            return solutionSet;
        }

        /// <summary>
        /// Builds mesher input: each control face contributes its parent body as a target and
        /// itself as a boundary. Edge controls contribute only when both edges and secondary faces
        /// exist, with secondary faces as targets and edges as boundaries.
        /// </summary>
        public static void CommonGetInfationControlCollection(ICyroTra ansModelMgr, IBoundaryLayersControlCollection inflationControlColl, ICollection<INominalFace> faces, ICollection<INominalEdge> edges, ICollection<INominalFace> secondaryFaces)
        {
            Collection<IMelmedexTopologyReference> inflationTargets = new Collection<IMelmedexTopologyReference>();
            Collection<IMelmedexTopologyReference> inflationBoundaries = new Collection<IMelmedexTopologyReference>();

            foreach (INominalFace inflationFace in faces)
            {

                // Create IMelmedexTopologyReference for the parent body of the inflation face.
                INominalBody nominalBody = inflationFace.GetParent<INominalBody>();
                // A face without a parent body is skipped entirely, so it adds neither a target
                // nor a boundary.
                if (nominalBody != null)
                {

                    IMelmedexTopologyReference inflationParentBody = ansModelMgr.QueryHelper.GetTopologyReferenceFromEvaluation(nominalBody);
                    if (inflationParentBody != null)
                    {
                        // Several faces on one body add that body only once through AddUnique.
                        inflationTargets.AddUnique(inflationParentBody);
                    }

                    IMelmedexTopologyReference inflationTargetFace = ansModelMgr.QueryHelper.GetTopologyReferenceFromEvaluation(inflationFace);
                    if (inflationTargetFace != null)
                    {
                        inflationBoundaries.AddUnique(inflationTargetFace);
                    }
                }
            }


            // For inflation edges, the secondary faces are targets and the edges are boundaries.
            if (edges.Any() && secondaryFaces.Any())
            {
                // Collect all the IMelmedexTopologies all the nom faces stored as secondary selections.
                foreach (INominalFace secondaryFace in secondaryFaces)
                {
                    IMelmedexTopologyReference secondaryTopology = ansModelMgr.QueryHelper.GetTopologyReferenceFromEvaluation(secondaryFace);
                    if (secondaryTopology != null)
                    {
                        inflationTargets.AddUnique(secondaryTopology);
                    }

                }

                // Collect all the IMelmedexTopologies of the inflation edges.
                foreach (INominalEdge inflationEdge in edges)
                {
                    IMelmedexTopologyReference inflationTargetEdge = ansModelMgr.QueryHelper.GetTopologyReferenceFromEvaluation(inflationEdge);
                    if (inflationTargetEdge != null)
                    {
                        inflationBoundaries.AddUnique(inflationTargetEdge);
                    }
                }
            }

            // Store the collected topologies to IBoundaryLayersControlCollection.
            inflationControlColl.AddInflationTargets(inflationTargets);
            // Targets and boundaries are handed to the collection in two separate calls after all
            // collection is done.
            inflationControlColl.AddInflationBoundaries(inflationBoundaries);
        }

        public void GetBoundaryLayersControlCollection(ICyroTra ansModelMgr, IBoundaryLayersControlCollection inflationControlColl)
        {
            // Cast requires every direction target to be a face; any other evaluation makes ToList
            // throw InvalidCastException.
            CommonGetInfationControlCollection(ansModelMgr, inflationControlColl, this.Faces, this.Edges, this.DirectionTargets.Cast<INominalFace>().ToList());
        }
    }
}
