/*
 * Holds a mesh face-style control: a set of faces, three groups of edge points (side, corner and
 * end vertices) and typed meshing parameters, plus an occurrence wrapper that forwards to its
 * original. Creation resolves any occurrence inputs to their masters, builds a definition from
 * their monikers, evaluates it in the parent's context and returns the equivalent occurrence for
 * the caller's parent. Face and vertex collections are rebuilt from the definition's monikers
 * whenever they are read. At meshing time, CommonGetControlCollection turns the faces and the
 * vertices that lie on them into topology references and hands them to a mapped-meshing
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriveVik.MeshModeler;
namespace OblaLio
{
    using OblaLio.ElroNia;
    using BriveVik.MeshModeler;
    using OblaLio.Collections;
    using Geometry;
    using System.Collections.ObjectModel;
    using OblaLio.ElroNia.ComponentReferences;
    /// <summary>
    /// The evaluated control. Parameters live in the flexible-parameter store keyed by
    /// AnalysisMeshFaceStyleControlParameterType, while faces and vertices live in the definition
    /// as monikers.
    /// </summary>
    public class AnalysisMeshFaceStyleControl : ObjectWithFlexibleParameters<AnalysisMeshFaceStyleControlParameterType>, IAnalysisMeshFaceStyleControl
    {
        /// <summary>
        /// Consulted only by CheckUpdate, which passes this instance to it.
        /// </summary>
        private CachedDataState cachedDataState;
        protected internal AnalysisMeshFaceStyleControl(IEvalContext context, IAnalysisMeshFaceStyleControlDef def)
            : base(context, def)
        {
        }
        /// <summary>
        /// The instance must be an ITransformInstance, or the cast throws InvalidCastException.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new AnalysisMeshFaceStyleControlOcc((ITransformInstance)instance, this);
        }
        /// <summary>
        /// After the base state, each face's update state is added, so the recorded state covers
        /// the referenced faces as well as this control.
        /// </summary>
        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            foreach (INominalFace face in this.Faces)
            {
                state.AddState(face.UpdateState);
            }
        }
        public IMoniker<IAnalysisMeshFaceStyleControl> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IAnalysisMeshFaceStyleControl>(sourceContext);
        }
        /// <summary>
        /// Same result as GetTargetMoniker called with this control's own context.
        /// </summary>
        public IMoniker<IAnalysisMeshFaceStyleControl> Moniker
        {
            get
            {
                return this.GetMoniker<IAnalysisMeshFaceStyleControl>(this.Context);
            }
        }
        public IAnalysisMeshFaceStyleControlDef Definition
        {
            get
            {
                return (IAnalysisMeshFaceStyleControlDef)base.Definition;
            }
        }
        public IPart Parent
        {
            get
            {
                return base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }
        /// <summary>
        /// Delegates the check to cachedDataState, passing this control.
        /// </summary>
        protected void CheckUpdate()
        {
            this.cachedDataState.CheckUpdate(this);
        }
        public void Update()
        {
            base.Update();
        }
        /// <summary>
        /// Read and written through the length-valued parameter slot keyed by ElementSize; a null
        /// result is passed through unchanged.
        /// </summary>
        public double? ElementSize
        {
            get { return this.GetLengthValue(AnalysisMeshFaceStyleControlParameterType.ElementSize); }
            set { this.SetLengthValue(AnalysisMeshFaceStyleControlParameterType.ElementSize, value); }
        }

        public BriveVik.MeshModeler.ActiveMapSize SizeActive
        {
            get
            {
                // The stored integer is cast straight to the enum, so a stored 2 becomes
                // ActiveMapSize value 2. A missing value throws ArgumentException rather than
                // returning a default.
                int? intSizeActive = (int?)this.GetIntegerValue(AnalysisMeshFaceStyleControlParameterType.SizeActive);
                if (intSizeActive == null)
                    throw new ArgumentException(string.Format("Parameter {0} does not exist.", AnalysisMeshFaceStyleControlParameterType.SizeActive));
                return (BriveVik.MeshModeler.ActiveMapSize)intSizeActive;
            }
            set { this.SetIntegerValue(AnalysisMeshFaceStyleControlParameterType.SizeActive, (int?)value); }
        }

        public int? NumberDivision
        {
            // Unlike the enum-typed properties, a missing value is returned as null rather than
            // raising an error.
            get { return this.GetIntegerValue(AnalysisMeshFaceStyleControlParameterType.NumberDivision); }
            set { this.SetIntegerValue(AnalysisMeshFaceStyleControlParameterType.NumberDivision, value); }
        }

        public BriveVik.MeshModeler.MapMeshMethod Method
        {
            get
            {
                // Same pattern as SizeActive: throws ArgumentException when the parameter is
                // unset, otherwise casts the stored integer to MapMeshMethod.
                int? mapMeshMethod = (int?)this.GetIntegerValue(AnalysisMeshFaceStyleControlParameterType.Method);
                if (mapMeshMethod == null)
                    throw new ArgumentException(string.Format("Parameter {0} does not exist.", AnalysisMeshFaceStyleControlParameterType.Method));
                return (BriveVik.MeshModeler.MapMeshMethod)mapMeshMethod;
            }
            set { this.SetIntegerValue(AnalysisMeshFaceStyleControlParameterType.Method, (int?)value); }
        }

        public BriveVik.MeshModeler.MapMeshConstrainBoundary ConstrainBoundary
        {
            get
            {
                // Same pattern again: an unset parameter throws, and a set one is cast to
                // MapMeshConstrainBoundary.
                int? constrainBoundary = (int?)this.GetIntegerValue(AnalysisMeshFaceStyleControlParameterType.ConstrainBoundary);
                if (constrainBoundary == null)
                    throw new ArgumentException(string.Format("Parameter {0} does not exist.", AnalysisMeshFaceStyleControlParameterType.ConstrainBoundary));
                return (BriveVik.MeshModeler.MapMeshConstrainBoundary)constrainBoundary;
            }
            set { this.SetIntegerValue(AnalysisMeshFaceStyleControlParameterType.ConstrainBoundary, (int?)value); }
        }

        public BriveVik.MeshModeler.MapMeshType MeshType
        {
            get
            {
                // The only enum-typed getter with a fallback: an unset parameter yields Quad
                // instead of throwing.
                var meshtype = (int?)this.GetIntegerValue(AnalysisMeshFaceStyleControlParameterType.MeshType);
                if (meshtype == null)
                    return BriveVik.MeshModeler.MapMeshType.Quad;
                return (BriveVik.MeshModeler.MapMeshType)meshtype;
            }
            set { this.SetIntegerValue(AnalysisMeshFaceStyleControlParameterType.MeshType, (int?)value); }
        }
        /// <summary>
        /// Builds a new control under the master of parent. The definition stores monikers of
        /// master objects, and the returned control is the occurrence equivalent to the caller's
        /// parent.
        /// </summary>
        public static IAnalysisMeshFaceStyleControl Create(IPart parent, ICollection<INominalFace> nomFaces, ICollection<IEdgePoint> sideVertices, ICollection<IEdgePoint> cornerVertices,
            ICollection<IEdgePoint> endVertices, IDictionary<AnalysisMeshFaceStyleControlParameterType, IFlexibleParameterValue> parameterMap = null)
        {
            Argument.IsNotNull("parent", parent);
            #region Resolve occs to masters
            // Resolve the path to retrieve existing corresponding evaluations.
            IPart resolvedParent = parent.GetMaster<IPart>();
            // Faces and vertices may be passed as occurrences; resolving to masters makes the
            // stored monikers refer to the master objects in the parent's master context.
            ICollection<INominalFace> resolvedFaces = Occurrence.GetMasters(nomFaces);
            ICollection<IEdgePoint> resolvedCornerVertices = Occurrence.GetMasters(cornerVertices);
            ICollection<IEdgePoint> resolvedEndVertices = Occurrence.GetMasters(endVertices);
            ICollection<IEdgePoint> resolvedSideVertices = Occurrence.GetMasters(sideVertices);
            #endregion
            // A null map becomes an empty dictionary, so the definition always receives a map even
            // when no parameters are given.
            if (parameterMap == null)
            {
                parameterMap = new Dictionary<AnalysisMeshFaceStyleControlParameterType, IFlexibleParameterValue>();
            }
            // The definition constructor takes vertex groups in the order side, corner, end, which
            // differs from this method's parameter order; swapping them would misfile the
            // vertices. The new definition is evaluated in the master parent's context.
            IAnalysisMeshFaceStyleControl meshFaceStyleControl = new AnalysisMeshFaceStyleControlDef(resolvedParent.Definition, Evaluation.GetMonikers(resolvedFaces), Evaluation.GetMonikers(resolvedSideVertices), Evaluation.GetMonikers(resolvedCornerVertices), Evaluation.GetMonikers(resolvedEndVertices), parameterMap).GetEvaluation(resolvedParent.Context);
            // Maps the master-level control back to the path of the parent that was passed in; for
            // a master parent this is the control itself.
            return Occurrence.GetEquivalentOccurrence<IAnalysisMeshFaceStyleControl>(parent, meshFaceStyleControl);
        }
        /// <summary>
        /// Builds a control from an existing one (other). Its vertex groups are remapped through
        /// mapTable, its parameters are copied, and the faces come from nomFaces rather than from
        /// other.
        /// </summary>
        public static IAnalysisMeshFaceStyleControl Create(IPart parent, ICollection<INominalFace> nomFaces, IAnalysisMeshFaceStyleControl other, IDictionary<IEvaluation, IEvaluation> mapTable)
        {
            Argument.IsNotNull("parent", parent);
            #region Resolve occs to masters
            // Resolve the parent part
            IPart resolvedParent = parent.GetMaster<IPart>();
            // Resolve the path to retrieve existing corresponding evaluations.
            ICollection<INominalFace> resolvedFaces = Occurrence.GetMasters(nomFaces);
            #endregion 
            // A vertex with no entry in mapTable, or one mapped to something other than an
            // IEdgePoint, is dropped from the new control.
            ICollection<IMoniker<IEdgePoint>> cornervertices = ResolveEdgePoints(other.CornerVertices, mapTable);
            ICollection<IMoniker<IEdgePoint>> endvertices = ResolveEdgePoints(other.EndVertices, mapTable);
            ICollection<IMoniker<IEdgePoint>> sidevertices = ResolveEdgePoints(other.SideVertices, mapTable);
            // The source map is keyed by ExtensibleEnum, so each key is cast back to the plain
            // enum; a later duplicate key would overwrite an earlier one.
            IDictionary<ExtensibleEnum<AnalysisMeshFaceStyleControlParameterType>, IFlexibleParameterValue> otherParaMap = other.Definition.ParameterMap;
            IDictionary<AnalysisMeshFaceStyleControlParameterType, IFlexibleParameterValue> paraMap = new Dictionary<AnalysisMeshFaceStyleControlParameterType, IFlexibleParameterValue>();
            foreach (KeyValuePair<ExtensibleEnum<AnalysisMeshFaceStyleControlParameterType>, IFlexibleParameterValue> pair in otherParaMap)
            {
                paraMap[(AnalysisMeshFaceStyleControlParameterType)pair.Key] = pair.Value;
            }
            // Passes the vertex groups as side, corner, end, matching the definition constructor's
            // order.
            IAnalysisMeshFaceStyleControl meshFaceStyleControl = new AnalysisMeshFaceStyleControlDef(resolvedParent.Definition, Evaluation.GetMonikers(resolvedFaces), sidevertices, cornervertices, endvertices, paraMap).GetEvaluation(resolvedParent.Context);
            return Occurrence.GetEquivalentOccurrence<IAnalysisMeshFaceStyleControl>(parent, meshFaceStyleControl);
        }
        /// <summary>
        /// Keeps the order of orig and skips unmapped or wrongly typed entries. For example, orig
        /// [a, b] with mapTable {a → a2} yields the monikers of [a2].
        /// </summary>
        private static ICollection<IMoniker<TEvaluation>> ResolveEdgePoints<TEvaluation>(ICollection<TEvaluation> orig, IDictionary<IEvaluation, IEvaluation> mapTable) where TEvaluation : class, IEvaluation, IHasMoniker<TEvaluation>
        {
            IList<TEvaluation> resolvedReps = new List<TEvaluation>();
            foreach (TEvaluation edgePoint in orig)
            {
                IEvaluation resolvedRep;
                if (mapTable.TryGetValue(edgePoint, out resolvedRep) && resolvedRep is TEvaluation)
                {
                    resolvedReps.Add((TEvaluation)resolvedRep);
                }
            }
            return Evaluation.GetMonikers(resolvedReps);
        }
        /// <summary>
        /// Finds the control whose faces include the given face. The search runs over the controls
        /// that are children of the face's master parent part.
        /// </summary>
        public static IAnalysisMeshFaceStyleControl GetControl(INominalFace nomFace)
        {
            // Null and deleted faces short-circuit to null before any master resolution.
            if (nomFace == null || nomFace.IsDeleted)
                return null;

            INominalFace resolvedNomFace = nomFace.GetMaster<INominalFace>();

            foreach (IAnalysisMeshFaceStyleControl control in resolvedNomFace.GetParent<IPart>().GetChildren<IAnalysisMeshFaceStyleControl>())
            {
                // Compares against the master face because controls store master faces. The first
                // matching control wins, and it is returned as the occurrence equivalent to the
                // face that was passed in.
                if (control.Faces.Contains(resolvedNomFace))
                    return Occurrence.GetEquivalentOccurrence(nomFace, control);
            }

            // Reached when no control under the parent part lists this face.
            return null;
        }

        /// <summary>
        /// Converts faces and vertex groups to topology references for the mapped mesher. Note the
        /// parameter order: corner, end, side.
        /// </summary>
        public static void CommonGetControlCollection(ILorlaLin ansModeler, IMapMeshingCollection mapMeshingColl, ICollection<INominalFace> faces, ICollection<IEdgePoint> cornerVertices, ICollection<IEdgePoint> endVertices, ICollection<IEdgePoint> sideVertices)
        {
            // Get faces
            Collection<IMelmedexTopologyReference> faceRefs = new Collection<IMelmedexTopologyReference>();
            Collection<IMelmedexTopologyReference> cornervertexRefs = new Collection<IMelmedexTopologyReference>();
            Collection<IMelmedexTopologyReference> endvertexRefs = new Collection<IMelmedexTopologyReference>();
            Collection<IMelmedexTopologyReference> sidevertexRefs = new Collection<IMelmedexTopologyReference>();
            // Collects the start and end positions of every edge of every face; duplicates are
            // kept, which is harmless because the list is only tested for membership.
            ICollection<Point3D> endpoints = new Collection<Point3D>();
            foreach (INominalFace face in faces)
            {
                foreach (INominalEdge edge in face.Edges)
                {
                    var startPoint = edge.ModelerEdge.Start.Position;
                    var endPoint = edge.ModelerEdge.End.Position;
                    endpoints.Add(startPoint);
                    endpoints.Add(endPoint);
                }
                // A face with no topology reference is skipped without any message.
                IMelmedexTopologyReference faceReference = ansModeler.ModelManager.QueryHelper.GetTopologyReferenceFromEvaluation(face);
                if (faceReference != null)
                    faceRefs.Add(faceReference);
            }
            foreach (IEdgePoint cornervertex in cornerVertices)
            {
                // A corner vertex is accepted only if its point equals one of the edge end
                // positions collected above. Otherwise a message is added to the mesh results and
                // the vertex is left out.
                if (endpoints.Contains(cornervertex.Point))
                {
                    IMelmedexTopologyReference cornervertexRef = ansModeler.ModelManager.QueryHelper.GetTopologyReferenceFromEvaluation(cornervertex);
                    // A vertex that lies on the faces but has no topology reference is dropped
                    // silently, unlike one that lies off the faces.
                    if (cornervertexRef != null)
                        cornervertexRefs.Add(cornervertexRef);
                }
                else
                {
                    ansModeler.GetMeshResults().AddMessage(AmiNominal.Resource.AmiCornerVertexNotOnTheFace);
                }

            }

            foreach (IEdgePoint endvertex in endVertices)
            {
                // Same endpoint test and handling as for corner vertices, with its own message.
                if (endpoints.Contains(endvertex.Point))
                {
                    IMelmedexTopologyReference endvertexRef = ansModeler.ModelManager.QueryHelper.GetTopologyReferenceFromEvaluation(endvertex);
                    if (endvertexRef != null)
                        endvertexRefs.Add(endvertexRef);
                }
                else
                {
                    ansModeler.GetMeshResults().AddMessage(AmiNominal.Resource.AmiEndVertexNotOnTheFace);
                }
            }

            foreach (IEdgePoint sidevertex in sideVertices)
            {
                // Only add valid vertices that on the given face.
                if (endpoints.Contains(sidevertex.Point))
                {
                    // Same reference lookup as for the corner and end vertices.
                    IMelmedexTopologyReference sidevertexRef = ansModeler.ModelManager.QueryHelper.GetTopologyReferenceFromEvaluation(sidevertex);
                    if (sidevertexRef != null)
                        sidevertexRefs.Add(sidevertexRef);
                }
                else
                {
                    // Each side vertex that lies off the faces adds one message to the mesh
                    // results.
                    ansModeler.GetMeshResults().AddMessage(AmiNominal.Resource.AmiSideVertexNotOnTheFace);
                }
            }
            // All four collections are handed over even when they are empty.
            mapMeshingColl.AddFaceStyleFaces(faceRefs);
            mapMeshingColl.AddFaceStyleCorners(cornervertexRefs);
            mapMeshingColl.AddFaceStyleEnds(endvertexRefs);
            mapMeshingColl.AddFaceStyleSides(sidevertexRefs);
        }
        /// <summary>
        /// Supplies this control's master-level faces and vertices, in the corner, end, side order
        /// the shared method expects.
        /// </summary>
        public void GetControlCollection(ILorlaLin ansModeler, IMapMeshingCollection mapMeshingColl)
        {
            CommonGetControlCollection(ansModeler, mapMeshingColl, this.Faces, this.CornerVertices, this.EndVertices, this.SideVertices);
        }
        /// <summary>
        /// Resolved from the definition's monikers through this control's context on every read.
        /// CreateNonNull lets callers iterate the result without a null check.
        /// </summary>
        public ICollection<INominalFace> Faces
        {
            get
            {
                return CollectionHelper.CreateNonNull(EvalContext.GetEvaluations<INominalFace>(this.Context, this.Definition.Faces));
            }
        }
        /// <summary>
        /// Resolves occurrences to masters first so that the monikers match those stored by Create.
        /// </summary>
        public void RemoveFaces(ICollection<INominalFace> nomFaces)
        {
            ICollection<INominalFace> resolvedNomFaces = Occurrence.GetMasters(nomFaces);
            this.Definition.RemoveFaces(Evaluation.GetMonikers(resolvedNomFaces));
        }
        public ICollection<IEdgePoint> SideVertices
        {
            get
            {
                return CollectionHelper.CreateNonNull(EvalContext.GetEvaluations<IEdgePoint>(this.Context, this.Definition.SideVertices));
            }
        }
        public ICollection<IEdgePoint> CornerVertices
        {
            get
            {
                return CollectionHelper.CreateNonNull(EvalContext.GetEvaluations<IEdgePoint>(this.Context, this.Definition.CornerVertices));
            }
        }
        public ICollection<IEdgePoint> EndVertices
        {
            get
            {
                return CollectionHelper.CreateNonNull(EvalContext.GetEvaluations<IEdgePoint>(this.Context, this.Definition.EndVertices));
            }
        }
        /// <summary>
        /// Replaces the vertex groups. Inputs are resolved to masters, and the definition receives
        /// them as side, corner, end.
        /// </summary>
        public void Update(ICollection<IEdgePoint> sideVertices, ICollection<IEdgePoint> cornerVertices, ICollection<IEdgePoint> endVertices)
        {
            ICollection<IEdgePoint> resolvedSideVertices = Occurrence.GetMasters(sideVertices);
            ICollection<IEdgePoint> resolvedEndVertices = Occurrence.GetMasters(endVertices);
            ICollection<IEdgePoint> resolvedCornerVertices = Occurrence.GetMasters(cornerVertices);
            this.Definition.Update(Evaluation.GetMonikers(resolvedSideVertices), Evaluation.GetMonikers(resolvedCornerVertices), Evaluation.GetMonikers(resolvedEndVertices));
        }
    }
    /// <summary>
    /// Occurrence of a control inside a transformed instance. Data lives on Original: reads map its
    /// faces and vertices into this instance, and writes go straight to it.
    /// </summary>
    public class AnalysisMeshFaceStyleControlOcc : ObjectWithFlexibleParametersOcc<AnalysisMeshFaceStyleControlParameterType>, IAnalysisMeshFaceStyleControlOcc
    {
        public AnalysisMeshFaceStyleControlOcc(ITransformInstance instance, IAnalysisMeshFaceStyleControl original)
            : base(instance, original)
        {
        }
        public IAnalysisMeshFaceStyleControl Original
        {
            get
            {
                return (IAnalysisMeshFaceStyleControl)base.Original;
            }
        }
        public IAnalysisMeshFaceStyleControl Master
        {
            get
            {
                return (IAnalysisMeshFaceStyleControl)base.Master;
            }
        }
        public IMoniker<IAnalysisMeshFaceStyleControl> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IAnalysisMeshFaceStyleControl>(sourceContext);
        }
        public IMoniker<IAnalysisMeshFaceStyleControl> Moniker
        {
            get
            {
                return this.GetMoniker<IAnalysisMeshFaceStyleControl>(this.Context);
            }
        }
        public IAnalysisMeshFaceStyleControlDef Definition
        {
            get
            {
                return (IAnalysisMeshFaceStyleControlDef)base.Definition;
            }
        }
        /// <summary>
        /// An occurrence cannot be reparented; setting Parent always throws
        /// Occurrence.ErrorNotSupported.
        /// </summary>
        public IPart Parent
        {
            get
            {
                return base.Parent;
            }
            set
            {
                throw Occurrence.ErrorNotSupported;
            }
        }
        /// <summary>
        /// Wraps this occurrence in turn, so nested instances form a chain of occurrences.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new AnalysisMeshFaceStyleControlOcc((ITransformInstance)instance, this);
        }
        /// <summary>
        /// Maps the original's faces to their occurrences within this occurrence's instance.
        /// </summary>
        public ICollection<INominalFace> Faces
        {
            get
            {
                return this.GetOccurrences<INominalFace>(this.Original.Faces);
            }
        }
        /// <summary>
        /// Forwarded as-is; the original resolves the faces to masters, so passing occurrences here
        /// is fine.
        /// </summary>
        public void RemoveFaces(ICollection<INominalFace> nomFaces)
        {
            this.Original.RemoveFaces(nomFaces);
        }
        public ICollection<IEdgePoint> SideVertices
        {
            get
            {
                return this.GetOccurrences<IEdgePoint>(this.Original.SideVertices);
            }
        }
        public ICollection<IEdgePoint> CornerVertices
        {
            get
            {
                return this.GetOccurrences<IEdgePoint>(this.Original.CornerVertices);
            }
        }
        public ICollection<IEdgePoint> EndVertices
        {
            get
            {
                return this.GetOccurrences<IEdgePoint>(this.Original.EndVertices);
            }
        }
        /// <summary>
        /// Forwarded to the original, which resolves the vertices to masters, so the change shows
        /// in every occurrence of that original.
        /// </summary>
        public void Update(ICollection<IEdgePoint> sideVertices, ICollection<IEdgePoint> cornerVertices, ICollection<IEdgePoint> endVertices)
        {
            this.Original.Update(sideVertices, cornerVertices, endVertices);
        }
        /// <summary>
        /// Uses the occurrence-level faces and vertices, so the endpoint test and the reference
        /// lookups work on this occurrence's objects rather than the original's.
        /// </summary>
        public void GetControlCollection(ILorlaLin ansModeler, IMapMeshingCollection mapMeshingColl)
        {
            AnalysisMeshFaceStyleControl.CommonGetControlCollection(ansModeler, mapMeshingColl, this.Faces, this.CornerVertices, this.EndVertices, this.SideVertices);
        }

        /// <summary>
        /// Each parameter property reads and writes the original, so setting a value through one
        /// occurrence changes it for every occurrence that shares that original.
        /// </summary>
        public double? ElementSize { get { return this.Original.ElementSize; } set { this.Original.ElementSize = value; } }

        public ActiveMapSize SizeActive { get { return this.Original.SizeActive; } set { this.Original.SizeActive = value; } }

        public int? NumberDivision { get { return this.Original.NumberDivision; } set { this.Original.NumberDivision = value; } }

        public MapMeshConstrainBoundary ConstrainBoundary { get { return this.Original.ConstrainBoundary; } set { this.Original.ConstrainBoundary = value; } }

        public MapMeshMethod Method { get { return this.Original.Method; } set { this.Original.Method = value; } }

        public MapMeshType MeshType { get { return this.Original.MeshType; } set { this.Original.MeshType = value; } }
    }
}
