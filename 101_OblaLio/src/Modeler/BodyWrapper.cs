/*
 * Wraps an inner solid-body implementation (held in modelerBody) and exposes it through the full
 * set of body, topology, bounding and operation interfaces. Most members forward straight to the
 * wrapped body. Methods that take other bodies first check that those bodies report the same
 * modeler, and throw MixedModelerException if they do not. Boolean, SewNew and the
 * transform-taking GetCollisionType instead handle certain MixedModeler/OpenCascade pairings by
 * converting bodies before the call. Keys are rebuilt on every access from the inner key's value
 * and the subclass's ModelerImplementation. Dispose marks the wrapper as disposing while the inner
 * body is disposed.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Base for concrete wrappers that supply ModelerImplementation and set modelerBody. Every
    /// member reads modelerBody, so modelerBody must be non-null before any member is used. The
    /// class claims all listed interfaces, but the behaviour of each member comes from the wrapped
    /// ISolidBodyInternal.
    /// </summary>
    public abstract class BodyWrapper : ISolidBody, IBodyWithFaces, IBodyWithEdges, IBodyWithVertices, IBody, ITopology, IBoundedSpatial, IBounded, ISpatial, IHasExtremePoints, IDebugToString, IBodyInternal, ITransformable, IDisposable, IBoundedSpatialWithExtremePointsAndSpan, IHasAttributes, IBodyWithVerticesInternal, IBodyWithEdgesInternal, IBodyWithFacesInternal, ISolidBodyInternal, IBodyOperations<ISolidBody>, IDeformableBody
    {
		/// <summary>
		/// The wrapped body that does the real work. The attribute excludes it from serialization.
		/// Equality, hashing and every forwarded call go through this field.
		/// </summary>
		[NonSerialized]
		protected ISolidBodyInternal modelerBody;

		/// <summary>
		/// Modeler tag that the derived class reports. It is combined with the inner key's value
		/// each time a Key property is read, so the keys this wrapper hands out carry this value
		/// rather than the inner key's own modeler.
		/// </summary>
		public abstract ModelerImplementation ModelerImplementation { get; }

		/// <summary>
		/// Set only through the SetFlag scope in Dispose, and read through IsDisposing. It is
		/// excluded from serialization like modelerBody.
		/// </summary>
		[NonSerialized]
		private Flag isDisposing = false;

		/// <summary>
		/// Stores the body to wrap. No null check is made here, so a null argument surfaces later
		/// as a failure in whichever member is called first.
		/// </summary>
		public BodyWrapper(ISolidBodyInternal modelerBody)
		{
			this.modelerBody = modelerBody;
		}

		/// <summary>
		/// Leaves modelerBody unassigned. A derived class using this constructor must set the
		/// protected field itself before Equals, GetHashCode or any forwarder is called.
		/// </summary>
		protected BodyWrapper() { }

		/// <summary>
		/// Two wrappers are equal when their inner bodies are equal, so two distinct wrapper
		/// objects over the same inner body compare equal. A non-BodyWrapper argument, including
		/// null, fails the cast and yields false.
		/// </summary>
		public override bool Equals(object other)
		{
			var otherBody = other as BodyWrapper;
			return otherBody != null && modelerBody.Equals(otherBody.modelerBody);
		}

		/// <summary>
		/// Hashes the inner body, which keeps the result consistent with Equals because both depend
		/// only on modelerBody.
		/// </summary>
		public override int GetHashCode()
		{
			return modelerBody.GetHashCode();
		}

		/// <summary>
		/// Guards operations that combine this body with another. A null body is let through
		/// unchecked. Otherwise the other body's key modeler is compared with modelerBody's own key
		/// modeler; the wrapper's Key is not used here. A mismatch throws MixedModelerException.
		/// </summary>
		private void ThrowIfDifferentModeler(IBody otherBody)
		{
			if (otherBody != null && otherBody.Key.Modeler != modelerBody.Key.Modeler)
			{
				throw new MixedModelerException();
			}
		}

		/// <summary>
		/// Applies the single-body check to each element in turn, so the first mismatching body
		/// throws and the later bodies are not examined. An empty collection passes. IList
		/// arguments such as the one in IcepakGrilleFromOpenings bind here as well.
		/// </summary>
		private void ThrowIfDifferentModeler(ICollection<ISolidBody> otherBodies)
		{
			foreach (var body in otherBodies)
			{
				ThrowIfDifferentModeler(body);
			}
		}

		#region IBodyInternal/IBody wrappers

		/// <summary>
		/// Read-only state queries that pass the inner body's values through without caching, so
		/// each read reflects the inner body's current state.
		/// </summary>
		public bool IsValid => modelerBody.IsValid;

		/// <summary>
		/// Topology asking for its owning body gets the wrapper rather than the inner body, so
		/// callers keep working through the wrapper's keys and checks.
		/// </summary>
		IBody ITopology.Body => this;

		public bool IsDeleted => modelerBody.IsDeleted;

		[Obsolete]
		public IModel Model => modelerBody.Model;

		public ICollection<IShell> Shells => modelerBody.Shells;

		public ICollection<IFace> Faces => modelerBody.Faces;

        public bool IsClosedBody => modelerBody.IsClosedBody;

        [System.Obsolete]
		public ICollection<IFace> RubberFaces => modelerBody.RubberFaces;

		public ICollection<IEdge> Edges => modelerBody.Edges;

		public ICollection<IVertex> Vertices => modelerBody.Vertices;

		public int PieceCount => modelerBody.PieceCount;

		public int RegionCount => modelerBody.RegionCount;

		public bool IsEmpty => modelerBody.IsEmpty;

		public bool IsManifold => modelerBody.IsManifold;

		/// <summary>
		/// Both accessors pass through, so a colour written here is stored on the inner body and is
		/// visible to anything else holding that body.
		/// </summary>
		public int RGB
		{
			get => modelerBody.RGB;
			set => modelerBody.RGB = value;
		}

		public double Transparency
		{
			get => modelerBody.Transparency;
			set => modelerBody.Transparency = value;
		}

		#endregion

		[Obsolete]
		public BodyType Type => modelerBody.Type;

		#region Key wrappers

		/// <summary>
		/// Each Key accessor builds a new Key on every read. It takes the inner key's Value with
		/// this wrapper's ModelerImplementation, so the same value is reported under every key
		/// type, tagged with the wrapper's modeler.
		/// </summary>
		Key<ITopology> ITopology.Key
		{
			get{ return new Key<ITopology>(modelerBody.Key.Value, ModelerImplementation); }
		}

		Key<IBodyInternal> IBodyInternal.Key
		{
			get { return new Key<IBodyInternal>(modelerBody.Key.Value, ModelerImplementation); }
		}

		Key<IBody> IBody.Key
		{
			get { return new Key<IBody>(modelerBody.Key.Value, ModelerImplementation); }
		}

		Key<ISolidBodyInternal> ISolidBodyInternal.Key
		{
			get { return new Key<ISolidBodyInternal>(modelerBody.Key.Value, ModelerImplementation); }
		}

		/// <summary>
		/// The public typed key used by Boolean, GetCollisionType and SewNew to decide which
		/// modeler this body belongs to. Because it uses ModelerImplementation, it can differ from
		/// modelerBody.Key.Modeler, which ThrowIfDifferentModeler reads.
		/// </summary>
		public Key<ISolidBody> Key
        {
			get { return new Key<ISolidBody>(modelerBody.Key.Value, ModelerImplementation); }
		}

		#endregion

		#region IBodyWithFaces Wrappers
		/// <summary>
		/// Blend operations act only on this body's own topology and a tracker, and carry no second
		/// body, so they forward without a modeler check.
		/// </summary>
		public ICollection<IFace> ApplyEntityEntityBlend(ITopology ent1, ITopology ent2, double radius, Point3D? helpPnt, ITracker tracker)
			=> modelerBody.ApplyEntityEntityBlend(ent1, ent2, radius, helpPnt, tracker);

		public bool AssignGhostSurfaces(IMultiValueDictionary<IFace, FilletGhost> allFacesEdgesToOwnedGhosts)
			=> modelerBody.AssignGhostSurfaces(allFacesEdgesToOwnedGhosts);

		public ICollection<IBlendedEdge> BlendEdges(ICollection<IBlendDetails> details, ITracker tracker)
			=> modelerBody.BlendEdges(details, tracker);

		public ICollection<IFace> BlendFaces(ICollection<IFace> supports1, ICollection<IFace> supports2, double radius, EdgeConvexity convexity, Point3D? helpPos, ITracker tracker)
			=> modelerBody.BlendFaces(supports1, supports2, radius, convexity, helpPos, tracker);
		#endregion

		#region ICreationWrappers
		/// <summary>
		/// Convenience overload that supplies a fresh BooleanFailureInfo and discards it
		/// afterwards, so the caller gets only the success flag.
		/// </summary>
		public bool Boolean(ISolidBody tool, BooleanOperation operation, BooleanOptions options, ITracker tracker, IModelerStatus status)
		{
			BooleanFailureInfo failInfo = new BooleanFailureInfo();
			return Boolean(tool, operation, options, tracker, status, ref failInfo);
		}

		/// <summary>
		/// Three outcomes are possible. When the incubator option is on, this body is MixedModeler
		/// and the tool is OpenCascade, both bodies are converted and the operation runs on the
		/// converted target. Any other modeler mismatch returns false without throwing and without
		/// touching failInfo. Matching modelers forward to the inner body, and a bare failure is
		/// then given a failure category.
		/// </summary>
		public bool Boolean(ISolidBody tool, BooleanOperation operation, BooleanOptions options, 
			ITracker tracker, IModelerStatus status, ref BooleanFailureInfo failInfo)
		{
			//Verify if we are in the particular case of the non-undoable process
			if (IncubatorOptions.SubDCreateCompositFromTopoOpt &&
				Key.Modeler == ModelerImplementation.MixedModeler &&
				tool.Key.Modeler == ModelerImplementation.OpenCascade)
			{
				//Convert bodies
				var targetBody = ((MixedModeler)DefaultModeler.Modeler).HybridModeler.ConvertToHybrid(this, tracker);
				// The conversion path casts DefaultModeler.Modeler to MixedModeler, so it relies
				// on the default modeler being one. The result is applied to targetBody, the
				// converted copy, not to modelerBody.
				var inputBody = ((MixedModeler)DefaultModeler.Modeler).HybridModeler.ConvertToHybrid(tool, tracker);

				//Perform operation
				return ((IBodyOperations<ISolidBody>)targetBody).Boolean((ISolidBody)inputBody, operation, options, tracker, status, ref failInfo);
			}

			// Unlike the tool-taking methods below, a mismatched tool here is reported as a plain
			// false rather than a MixedModelerException.
			if (tool.Key.Modeler != Key.Modeler)
			{
				return false;
			}

			var result = modelerBody.Boolean(tool, operation, options, tracker, status, ref failInfo);
			// If the inner operation fails but leaves ErrorType at None, it is raised to Failure.
			// Callers can then rely on a failed result always carrying a non-None error type when
			// failInfo is non-null.
			if (!result && failInfo != null && failInfo.ErrorType == BooleanFailure.None)
			{
				failInfo.ErrorType = BooleanFailure.Failure;
			}
			return result;
		}

		/// <summary>
		/// Only the fill sheet is a separate body, so it alone is checked. The edge loop is passed
		/// through as given.
		/// </summary>
		public ICollection<IFace> CapOpening(ICollection<IEdge> laminarEdgeLoop, ISolidBody fillSheet, bool tryRemoveLoop, ITracker tracker)
		{
			ThrowIfDifferentModeler(fillSheet);
			return modelerBody.CapOpening(laminarEdgeLoop, fillSheet, tryRemoveLoop, tracker);
		}

		/// <summary>
		/// These overloads fill from a box rather than a sheet, so no other body is involved and no
		/// check is done.
		/// </summary>
		public bool CapOpening(ICollection<IEdge> laminarEdgeLoop, ITracker tracker, Box box) 
			=> modelerBody.CapOpening(laminarEdgeLoop, tracker, box);

		public bool CapOpening(ICollection<IEdge> laminarEdgeLoop, ITracker tracker, Box box, bool useCoverOnFailure) 
			=> modelerBody.CapOpening(laminarEdgeLoop, tracker, box, useCoverOnFailure);

		/// <summary>
		/// Like the blend forwarders, chamfering takes only edge details of this body.
		/// </summary>
		public ICollection<IBlendedEdge> ChamferEdges(ICollection<IBlendDetails> details, ITracker tracker) 
			=> modelerBody.ChamferEdges(details, tracker);

		public bool Check(ModelerCheckLevel level, bool showWarnings, IList<CheckMessage> checkMessages) 
			=> modelerBody.Check(level, showWarnings, checkMessages);

		public bool CheckDiscontinuities(IList<IFace> errorFaces, IList<IEdge> errorEdges) 
			=> modelerBody.CheckDiscontinuities(errorFaces, errorEdges);

		public bool CheckEntities(ICollection<ITopology> entities, ModelerCheckLevel level, bool showWarnings, IList<CheckMessage> checkMessages) 
			=> modelerBody.CheckEntities(entities, level, showWarnings, checkMessages);

		public bool CheckForBadFaceting(TessellationInfo tessellationInfo, out ICollection<IFace> badFaces, out ICollection<IEdge> badEdges) 
			=> modelerBody.CheckForBadFaceting(tessellationInfo, out badFaces, out badEdges);

		public ICollection<IFace> CheckForGapFaces(double clearance, Box box, Box[] faceBoxes, 
			ProgressTrackerTask progressTask, int stepSize, ref int counter, ref int nextStep) 
			=> modelerBody.CheckForGapFaces(clearance, box, faceBoxes, progressTask, stepSize, ref counter, ref nextStep);

		/// <summary>
		/// Every tool is checked before the inner call, so a single foreign tool aborts the whole
		/// combine before any body is changed.
		/// </summary>
		public bool CombineDisjoint(ICollection<ISolidBody> tools, bool keepTargetFirst, ITracker tracker)
		{
			ThrowIfDifferentModeler(tools);
			return modelerBody.CombineDisjoint(tools, keepTargetFirst, tracker);
		}

		public bool CombineLaminarLoops(IList<IEdge> loopOne, IList<IEdge> loopTwo, ITracker tracker) 
			=> modelerBody.CombineLaminarLoops(loopOne, loopTwo, tracker);

		public bool ContainsPoint(Point3D point) => modelerBody.ContainsPoint(point);

		[Obsolete]
		public void ConvertToSheet() => modelerBody.ConvertToSheet();

		public ISolidBody ConvertToSpline() => modelerBody.ConvertToSpline();

		/// <summary>
		/// Returns whatever the inner body's Copy produces. No new BodyWrapper is built here, so
		/// the copy's type and modeler tag come from the inner implementation.
		/// </summary>
		public ISolidBody Copy(ITracker tracker)
		{
			return modelerBody.Copy(tracker);
		}

		public ISolidBody CopyFaces(ICollection<IFace> faces, ITracker tracker) 
			=> modelerBody.CopyFaces(faces, tracker);

		public ICollection<ISolidBody> CopyFaces2(ICollection<IFace> faces, ITracker tracker) 
			=> modelerBody.CopyFaces2(faces, tracker);

		/// <summary>
		/// The only copy variant that takes no tracker; it otherwise forwards like CopyFaces.
		/// </summary>
		public ISolidBody CopyFacesIntoNewBody(ICollection<IFace> faces) => modelerBody.CopyFacesIntoNewBody(faces);

		public bool CoverByAdvanced(IDictionary<IEdge, bool> loopEdgesWithTangEnforcement, bool isTangent, 
			IList<Pair<ITrimmedCurve, bool>> guideCurves, ITracker bodyTracker, out string message) 
			=> modelerBody.CoverByAdvanced(loopEdgesWithTangEnforcement, isTangent, guideCurves, bodyTracker, out message);

		public IAssociation<IEdge, int> CreateEdgeIdentifiers() => modelerBody.CreateEdgeIdentifiers();

		public IAssociation<IFace, int> CreateFaceIdentifiers() => modelerBody.CreateFaceIdentifiers();

		public bool DebugBody(DebugBodyOptions options, ITracker tracker) => modelerBody.DebugBody(options, tracker);

		public string DebugToString() => modelerBody.DebugToString();

		public void DebugWrite() => modelerBody.DebugWrite();

		public bool DeformableMovePoint(ICollection<IFace> affectedFaces, IFace pointFace, Point3D point, Point3D targetPoint, ITracker tracker) 
			=> modelerBody.DeformableMovePoint(affectedFaces, pointFace, point, targetPoint, tracker);

		public bool DeformableReplaceEdge(IEdge edge, ITrimmedCurve target, ITracker tracker) 
			=> modelerBody.DeformableReplaceEdge(edge, target, tracker);

		/// <summary>
		/// The deletion and cleanup forwarders that follow act only on this body's own edges,
		/// faces, vertices or pieces, so none of them runs a modeler check.
		/// </summary>
		public bool DeleteEdges(ICollection<IEdge> edges, ITracker tracker) 
			=> modelerBody.DeleteEdges(edges, tracker);

		public bool DeleteFaces(ICollection<IFace> faces, ITracker tracker, IModelerStatus status) 
			=> modelerBody.DeleteFaces(faces, tracker, status);

		public bool DeleteFaces(ICollection<IFace> faces, HealAction healAction, ITracker tracker, IModelerStatus status) 
			=> modelerBody.DeleteFaces(faces, healAction, tracker, status);

		/// <summary>
		/// Both out collections and the returned dictionary come straight from the inner body. The
		/// wrapper neither initialises nor post-processes them.
		/// </summary>
		public IMultiValueDictionary<IFace, IEdge> DeleteFilletFaces(ICollection<IFace> fillets, RemoveFilletOptions rfo, ITracker tracker, 
			IModelerStatus status, out ICollection<IEdge> unmanagedEdges, bool doFailSafe, out ICollection<ITopology> failSafeEntities)
			=> modelerBody.DeleteFilletFaces(fillets, rfo, tracker, status, out unmanagedEdges, doFailSafe, out failSafeEntities);

		public IMultiValueDictionary<IFace, IEdge> DeleteFilletFaces2(ICollection<IFace> fillets, RemoveFilletOptions rfo, ITracker tracker, 
			IModelerStatus status, IMultiValueDictionary<IFace, IEdge> capInfo)
			=> modelerBody.DeleteFilletFaces2(fillets, rfo, tracker, status, capInfo);

		public void DeleteMergeableEdges(ICollection<IEdge> edges, ITracker tracker) 
			=> modelerBody.DeleteMergeableEdges(edges, tracker);

		public void DeleteMergeableTopology(ITracker tracker) => modelerBody.DeleteMergeableTopology(tracker);

		public void DeleteMergeableVertices(ITracker tracker) => modelerBody.DeleteMergeableVertices(tracker);

		public void DeleteMergeableVertices(ICollection<IVertex> vertices, ITracker tracker) 
			=> modelerBody.DeleteMergeableVertices(vertices, tracker);

		public bool DeletePieces(ICollection<IFace> seedFaces, ITracker tracker) 
			=> modelerBody.DeletePieces(seedFaces, tracker);

		public bool DeleteSliverFaces(ICollection<IFace> faces, double tolerance, ITracker tracker, IModelerStatus status) 
			=> modelerBody.DeleteSliverFaces(faces, tolerance, tracker, status);

		public ICollection<IFace> DetectSliverFaces(double tolerance) => modelerBody.DetectSliverFaces(tolerance);
		#endregion

		#region	IDisposable implementation
		/// <summary>
		/// Reports the flag that Dispose raises around the inner body's disposal, so code reached
		/// during that disposal can tell that the wrapper is being torn down.
		/// </summary>
		public bool IsDisposing => isDisposing;

		public void Dispose()
		{
			// The SetFlag object is created first, then the inner body is disposed inside the
			// using block. The SetFlag is disposed when the block ends, even if the inner Dispose
			// throws.
			using (new SetFlag(isDisposing, true, true)) modelerBody.Dispose();
		}
		#endregion

		/// <summary>
		/// Out parameter values are whatever the inner body assigns; nothing is added by the
		/// wrapper.
		/// </summary>
		public bool DoubleOut(out double x) => modelerBody.DoubleOut(out x);

		public ILoop EdgeListIsInnerLoop(ICollection<IEdge> edges) 
			=> modelerBody.EdgeListIsInnerLoop(edges);

		public bool EdgeTaperFaces(ICollection<KeyValuePair<IFace, IEdge>> faceEdges, Direction taperDirection, double taperAngle, ITracker tracker) 
			=> modelerBody.EdgeTaperFaces(faceEdges, taperDirection, taperAngle, tracker);

		/// <summary>
		/// The optional defaults (null options, null outEdges, null tracker) are passed on
		/// unchanged. How null is treated is left to the inner body.
		/// </summary>
		public bool Extend(ICollection<IEdge> edges, double distance, SheetExtendOptions options = null, 
			ICollection<IEdge> outEdges = null, ITracker tracker = null) 
			=> modelerBody.Extend(edges, distance, options, outEdges, tracker);

		public bool Extend(ICollection<IEdge> edges, double distance, ICollection<IEdge> outEdges = null, ITracker tracker = null) 
			=> modelerBody.Extend(edges, distance, outEdges, tracker);

		public bool ExtendEdgesUptoBody(ICollection<IList<IEdge>> laminarLoops, ICollection<bool> laminarLoopConcavities, 
			ExtendFacesetType extendType, IList<ICollection<IEdge>> resultLaminarLoops, ITracker tracker)
			=> modelerBody.ExtendEdgesUptoBody(laminarLoops, laminarLoopConcavities, extendType, resultLaminarLoops, tracker);

		public bool ExtendEdgesUpToBox(ICollection<IList<IEdge>> laminarLoops, Box pastBox, ITracker tracker, 
			out ICollection<IFace> newPlanarFaces)
			=> modelerBody.ExtendEdgesUpToBox(laminarLoops, pastBox, tracker, out newPlanarFaces);

		/// <summary>
		/// Loop-based extensions work on this body's own laminar edges, so they forward unchecked.
		/// </summary>
		public bool ExtendLaminarLoops(ICollection<IList<IEdge>> laminarLoops, double extendDistance, SheetExtendOptions extendOptions, ITracker tracker) 
			=> modelerBody.ExtendLaminarLoops(laminarLoops, extendDistance, extendOptions, tracker);

		public BodyVolume FaceEncloseVolume(IFace seedFace, bool seedForward, bool fixFaceSideUse) 
			=> modelerBody.FaceEncloseVolume(seedFace, seedForward, fixFaceSideUse);

		public bool FacesContainPoint(Point3D point, IList<IFace> facesList, IList<int> facesSense) 
			=> modelerBody.FacesContainPoint(point, facesList, facesSense);

		public ICollection<Quadruple<IFace, Point3D[], int, int>> FindFacesToReduce(double complexity, int maxKnotNumber) 
			=> modelerBody.FindFacesToReduce(complexity, maxKnotNumber);

		public bool FinishChop(ICollection<IBodyIntersectionGraph> intersectionGraphs, ICollection<IFace> selectedFaces, 
			ICollection<IEdge> selectedEdges, ITracker tracker) 
			=> modelerBody.FinishChop(intersectionGraphs, selectedFaces, selectedEdges, tracker);

		public bool FixFaceNormals(ITracker tracker) => modelerBody.FixFaceNormals(tracker);

		/// <summary>
		/// The argument is typed IBody rather than ISolidBody, but the same key-modeler check
		/// applies before the inner call.
		/// </summary>
		public bool FormsBaffle(IBody surface, Matrix transform, Matrix surfaceTransform, double tol)
		{
			ThrowIfDifferentModeler(surface);
			return modelerBody.FormsBaffle(surface, transform, surfaceTransform, tol);
		}

		/// <summary>
		/// Both Fuse overloads validate every tool first. The second differs only in also
		/// reporting, through wouldBeNonManifold, what the inner body found.
		/// </summary>
		public bool Fuse(ICollection<ISolidBody> tools, bool allowNonManifold, bool allowDisjoint, bool mergeImprinted, ITracker tracker, IModelerStatus modelerStatus)
		{
			ThrowIfDifferentModeler(tools);
			return modelerBody.Fuse(tools, allowNonManifold, allowDisjoint, mergeImprinted, tracker, modelerStatus);
		}

		public bool Fuse(ICollection<ISolidBody> tools, bool allowNonManifold, bool allowDisjoint, bool mergeImprinted, ITracker tracker, out bool wouldBeNonManifold, IModelerStatus modelerStatus)
		{
			ThrowIfDifferentModeler(tools);
			return modelerBody.Fuse(tools, allowNonManifold, allowDisjoint, mergeImprinted, tracker, out wouldBeNonManifold, modelerStatus);
		}

		/// <summary>
		/// Attribute reads and writes go straight to the inner body. A missing string attribute
		/// yields defaultAttrib, whose default here is null, as far as the inner body honours it.
		/// </summary>
		public string GetAttribute(AttributeType type) => modelerBody.GetAttribute(type);

		public bool HasAttribute(string attribName) => modelerBody.HasAttribute(attribName);

		public string GetStringAttribute(string attribName, string defaultAttrib = null) => modelerBody.GetStringAttribute(attribName, defaultAttrib);

		public bool SetStringAttribute(string attribName, string value) => modelerBody.SetStringAttribute(attribName, value);

		public Box GetBoundingBox(Matrix transf) => modelerBody.GetBoundingBox(transf);

		/// <summary>
		/// Pairs of different modelers are reported as CollisionType.None instead of throwing. The
		/// check uses the wrapper's Key on both sides.
		/// </summary>
		public CollisionType GetCollisionType(ISolidBody toolBody)
		{
			if (Key.Modeler != toolBody.Key.Modeler)
			{
				return CollisionType.None;
			}

			return modelerBody.GetCollisionType(toolBody);
		}

        /// <summary>
        /// target and tool start as the unconverted bodies. The branches below may swap one of them
        /// for a CAD conversion so that both sides end up in the same modeler before the query.
        /// </summary>
        public CollisionType GetCollisionType(ISolidBody toolBody, Matrix transform, Matrix toolTransform)
        {
            var target = modelerBody;
            var tool = toolBody;

            //Check the support on CAD of subD bodies 
            using (new SetPartition(Partition.NotUndoable))
            {
                // The conversions run inside a NotUndoable partition, so the temporary CAD bodies
                // are created outside the undoable history.
                if (this.Key.Modeler == ModelerImplementation.OpenCascade && toolBody.Key.Modeler == ModelerImplementation.MixedModeler)
                {
                    // The tool is cast to ISubDivBody because a MixedModeler body is expected to
                    // support conversion to CAD here.
                    var cadTools = ((ISubDivBody)toolBody).ConvertToCAD(null, null, null, true);

                    //Check subD body
                    if (cadTools.Count == 1)
                    {
                        // The converted tool is used only when conversion yields exactly one body.
                        // For zero or several results, tool stays the original MixedModeler body
                        // and the query below still runs with it.
                        tool = cadTools.First() ?? throw new MixedModelerException();
                    }
                }
                else if (this.Key.Modeler == ModelerImplementation.MixedModeler && toolBody.Key.Modeler == ModelerImplementation.OpenCascade)
                { 
                    // Mirror case: this wrapper is the MixedModeler body, so it is converted and
                    // the OpenCascade tool is kept as is.
                    var cadTarget = ((ISubDivBody)this).ConvertToCAD(null, null, null, true);

                    if (cadTarget.Count == 1)
                    {
                        // The converted body's inner modelerBody becomes the target, so the query
                        // runs directly on the implementation body rather than through another
                        // wrapper. As with the tool, a result count other than one leaves the
                        // original target.
                        target = (cadTarget.First() as BodyWrapper).modelerBody ?? throw new MixedModelerException();
                    }
                }
                else if (this.Key.Modeler != toolBody.Key.Modeler)
                {
                    return CollisionType.None;
                }
            }

            // Runs after the partition scope has closed, on whichever target and tool the branches
            // chose.
            return target.GetCollisionType(tool, transform, toolTransform);
        }

        public ICollection<IEdge> GetEdges(Box box) => modelerBody.GetEdges(box);

		public Box GetExactCostlyBoundingBox(Matrix trans) => modelerBody.GetExactCostlyBoundingBox(trans);

		public ITopologyExtreme GetExtreme(IFrame frame) => modelerBody.GetExtreme(frame);

		public ICollection<IFace> GetFaces(Box box) => modelerBody.GetFaces(box);

		public IBodyRendering GetFacetRendering(ICollection<IFace> faces, TessellationInfo tessellationInfo) 
			=> modelerBody.GetFacetRendering(faces, tessellationInfo);

		public IBodyRendering GetFacetRendering(TessellationInfo bodyTessInfo, IEnumerable<KeyValuePair<IFace, TessellationInfo>> faceTessInfo) 
			=> modelerBody.GetFacetRendering(bodyTessInfo, faceTessInfo);

		/// <summary>
		/// The text bodies are nested per face as lists of lists. Each inner list is validated
		/// before rendering.
		/// </summary>
		public IBodyRendering GetFacetRenderingWithText(IEnumerable<KeyValuePair<IFace, IList<IList<ISolidBody>>>> faceToText, 
			Dictionary<IFace, Pair<bool, ICollection<ITrimmedCurve>>> creases, TessellationInfo tessellationInfo)
		{
			// A null map is allowed and skips validation entirely. The null is still passed on to
			// the inner body.
			if (faceToText != null)
			{
				foreach (var pair in faceToText)
				{
					foreach (var list in pair.Value)
					{
						ThrowIfDifferentModeler(list);
					}
				}
			}
			// creases and tessellationInfo are not validated and go straight through.
			return modelerBody.GetFacetRenderingWithText(faceToText, creases, tessellationInfo);
		}

		public bool GetGlobalMesh(IFacetBody fb, TessellationInfo tessellationInfo) 
			=> modelerBody.GetGlobalMesh(fb, tessellationInfo);

		public ICollection<ITrimmedCurve> GetImprintedCurves(IEnumerable<ITrimmedCurve> curves, ICollection<IFace> facesToUse) 
			=> modelerBody.GetImprintedCurves(curves, facesToUse);

		public ICollection<ICollection<IFace>> GetInnerFaces() => modelerBody.GetInnerFaces();

		/// <summary>
		/// Only the tool body is checked. The tolerance default of 0 is passed on as is.
		/// </summary>
		public ICollection<IBodyIntersectionResult> GetIntersections(Matrix targetTransform, ICollection<IFace> targetFaces, 
			IBodyWithFaces toolBody, Matrix toolTransform, ICollection<IFace> toolFaces, double tolerance = 0)
		{
			ThrowIfDifferentModeler(toolBody);
			return modelerBody.GetIntersections(targetTransform, targetFaces, toolBody, toolTransform, toolFaces, tolerance);
		}

		public ICollection<IList<IEdge>> GetLaminarEdgeChains() => modelerBody.GetLaminarEdgeChains();

		public ICollection<IEdge> GetLaminarEdges() => modelerBody.GetLaminarEdges();

		public IList<Triple<string, string, string>> GetMaterialProperties() => modelerBody.GetMaterialProperties();

		public ICollection<IFace> GetNonAdjacentFaces(IFace seedFace, Box box) => modelerBody.GetNonAdjacentFaces(seedFace, box);

		public bool GetNonManifoldTopology(out ICollection<IEdge> edges, out ICollection<IVertex> vertices) 
			=> modelerBody.GetNonManifoldTopology(out edges, out vertices);

		public bool AnyRubberTopology(ICollection<ITopology> topology) => modelerBody.AnyRubberTopology(topology);

		public bool GetSliceIntersections(ISurface slicePlaneOrCyl, out IBodyIntersectionGraph intGraph) 
			=> modelerBody.GetSliceIntersections(slicePlaneOrCyl, out intGraph);

		public IWireRendering GetWireRendering(RenderingMode renderingMode, Matrix transform, Visibility? visibility) 
			=> modelerBody.GetWireRendering(renderingMode, transform, visibility);

		/// <summary>
		/// The tool is checked first, then the face collections of both bodies go to the inner
		/// Glue.
		/// </summary>
		public bool Glue(ISolidBody tool, ICollection<IFace> toolFaces, ICollection<IFace> targetFaces, 
			ITracker tracker, IModelerStatus modelerStatus)
		{
			ThrowIfDifferentModeler(tool);
			return modelerBody.Glue(tool, toolFaces, targetFaces, tracker, modelerStatus);
		}

		/// <summary>
		/// Like FormsBaffle, this accepts any IBody and checks its modeler before the query.
		/// </summary>
		public bool HasIntersections(IBody surface, double tol)
		{
			ThrowIfDifferentModeler(surface);
			return modelerBody.HasIntersections(surface, tol);
		}

		/// <summary>
		/// The Icepak forwarders pass their arguments through unchanged. Only IcepakFan and
		/// IcepakGrilleFromOpenings involve other bodies and are checked.
		/// </summary>
		public ISolidBody IcepakEnclosure(ITracker tracker, IList<bool> thinOptions, out bool warningNeeded) 
			=> modelerBody.IcepakEnclosure(tracker, thinOptions, out warningNeeded);

		public bool IcepakEnclosureParameters(ITracker tracker, Matrix transform, out IList<bool> openSides, out IList<double> sidesThickness) 
			=> modelerBody.IcepakEnclosureParameters(tracker, transform, out openSides, out sidesThickness);

		public bool IcepakFacets(ITracker tracker, int facetQuality, Matrix transform, out int numNodes, out IList<double> nodes, 
			out int numFacets, out IList<int> facets) 
			=> modelerBody.IcepakFacets(tracker, facetQuality, transform, out numNodes, out nodes, out numFacets, out facets);

		public ISolidBody IcepakFan(ITracker tracker, IFace face1, IFace face2, Matrix face1BodyTransform, Matrix face2BodyTransform, 
			ISolidBody otherBody, out int errorCode)
		{
			// otherBody may be null, and the null check in ThrowIfDifferentModeler then lets it
			// through.
			ThrowIfDifferentModeler(otherBody);
			return modelerBody.IcepakFan(tracker, face1, face2, face1BodyTransform, face2BodyTransform, otherBody, out errorCode);
		}

		/// <summary>
		/// openings is an IList, which binds to the collection overload of the check, so every
		/// opening is validated.
		/// </summary>
		public ISolidBody IcepakGrilleFromOpenings(ITracker tracker, IList<ISolidBody> openings, int grilleType, out double freeAreaRatio)
		{
			ThrowIfDifferentModeler(openings);
			return modelerBody.IcepakGrilleFromOpenings(tracker, openings, grilleType, out freeAreaRatio);
		}

		public ISolidBody IcepakGrilleFromPolygonalSheet(ITracker tracker, IFace face, out double freeAreaRatio) 
			=> modelerBody.IcepakGrilleFromPolygonalSheet(tracker, face, out freeAreaRatio);

		public int IcepakIdentify(ITracker bodyTracker, bool searchForExtrusionWithCurvedEdges, Matrix transform, bool allowShelledBox) 
			=> modelerBody.IcepakIdentify(bodyTracker, searchForExtrusionWithCurvedEdges, transform, allowShelledBox);

		public IList<ISolidBody> IcepakOpening(ITracker tracker, IFace face, bool createValidIcepakOpenings) 
			=> modelerBody.IcepakOpening(tracker, face, createValidIcepakOpenings);

		public IList<ISolidBody> IcepakSimplify(ITracker bodyTracker, int simplifyLevel, Matrix transform, 
			bool cleanup, bool split, int enforceAxis, int pointsOnArc, double lengthThreshold) 
			=> modelerBody.IcepakSimplify(bodyTracker, simplifyLevel, transform, cleanup, split, enforceAxis, pointsOnArc, lengthThreshold);

		/// <summary>
		/// The tool is checked, then imprinting is delegated. Whether the tool is changed too is up
		/// to the inner body.
		/// </summary>
		public bool ImprintBodies(IBodyWithFaces toolBody, ITracker tracker)
		{
			ThrowIfDifferentModeler(toolBody);
			return modelerBody.ImprintBodies(toolBody, tracker);
		}

		[Obsolete]
		public ICollection<IEdgePair> ImprintBody(IBodyWithFaces tool, bool imprintOnTool, ITracker tracker)
		{
			ThrowIfDifferentModeler(tool);
			return modelerBody.ImprintBody(tool, imprintOnTool, tracker);
		}

		public IMultiValueDictionary<ITrimmedCurve, IEdge> ImprintCurves(IEnumerable<ITrimmedCurve> curves) => modelerBody.ImprintCurves(curves);

		public IMultiValueDictionary<ITrimmedCurve, IEdge> ImprintCurves(IEnumerable<ITrimmedCurve> curves, ICollection<IFace> facesToUse, ITracker tracker)
			=> modelerBody.ImprintCurves(curves, facesToUse, tracker);

		public IMultiValueDictionary<ITrimmedCurve, IEdge> ImprintCurves(IEnumerable<ITrimmedCurve> curves, 
			ICollection<IFace> facesToUse, ITracker tracker, IProgressTrackerTask progressTracker) 
			=> modelerBody.ImprintCurves(curves, facesToUse, tracker, progressTracker);

		public ICollection<IImprintFaceResult> ImprintFaces(ICollection<IFace> targetFaces, IBodyWithFaces toolBody, 
			ICollection<IFace> toolFaces, ITracker tracker)
		{
			ThrowIfDifferentModeler(toolBody);
			return modelerBody.ImprintFaces(targetFaces, toolBody, toolFaces, tracker);
		}

		/// <summary>
		/// This obsolete overload takes only face collections and no tool body, so unlike the
		/// overload above it runs no modeler check.
		/// </summary>
		[Obsolete]
		public ICollection<IEdgePair> ImprintFaces(ICollection<IFace> targetFaces, ICollection<IFace> toolFaces, bool imprintOnTool, ITracker tracker) 
			=> modelerBody.ImprintFaces(targetFaces, toolFaces, imprintOnTool, tracker);

		/// <summary>
		/// Both ImprintWire overloads check the wire body's modeler before delegating.
		/// </summary>
		public bool ImprintWire(ISolidBody tool)
		{
			ThrowIfDifferentModeler(tool);
			return modelerBody.ImprintWire(tool);
		}

		public bool ImprintWire(ISolidBody tool, double tol, ITracker tracker)
		{
			ThrowIfDifferentModeler(tool);
			return modelerBody.ImprintWire(tool, tol, tracker);
		}

		public ICollection<ITrimmedCurve> IntersectCurve(ITrimmedCurve curve) => modelerBody.IntersectCurve(curve);

		public bool IsGeometrySelected(ILine ray, ICollection<IFace> faces, double maxDist) 
			=> modelerBody.IsGeometrySelected(ray, faces, maxDist);

		public bool JournalMassProperties(string journalName) => modelerBody.JournalMassProperties(journalName);

		public bool MakeFaceNormalConsistentWithSurface() => modelerBody.MakeFaceNormalConsistentWithSurface();

		public bool MakeSolidFromFaces(ICollection<IFace> faceList, ITracker tracker) 
			=> modelerBody.MakeSolidFromFaces(faceList, tracker);

		/// <summary>
		/// All tools are validated, so a mixed-modeler tool throws before any merge starts.
		/// </summary>
		public bool Merge(ICollection<ISolidBody> tools, MergeBodiesOptions mergeOptions, ITracker tracker, IModelerStatus modelerStatus)
		{
			ThrowIfDifferentModeler(tools);
			return modelerBody.Merge(tools, mergeOptions, tracker, modelerStatus);
		}

		/// <summary>
		/// The ref failure info is passed through as is. Unlike Boolean, a failed merge with
		/// ErrorType None is not raised to Failure here.
		/// </summary>
		public bool Merge(ICollection<ISolidBody> tools, MergeBodiesOptions mergeOptions, ITracker tracker, IModelerStatus modelerStatus, ref BooleanFailureInfo info)
		{
			ThrowIfDifferentModeler(tools);
			return modelerBody.Merge(tools, mergeOptions, tracker, modelerStatus, ref info);
		}

		/// <summary>
		/// Mirror returns the inner body's new result, while MirrorInPlace changes the inner body
		/// itself.
		/// </summary>
		public ISolidBody Mirror(IPlane plane, ITracker tracker) => modelerBody.Mirror(plane, tracker);

		public void MirrorInPlace(IPlane plane, ITracker tracker) => modelerBody.MirrorInPlace(plane, tracker);

		public bool MoveSeams(ITracker tracker) => modelerBody.MoveSeams(tracker);

		public bool Offset(double offset, bool allowNonManifold, ITracker tracker, IModelerStatus status) 
			=> modelerBody.Offset(offset, allowNonManifold, tracker, status);

		public void OffsetByThicken(double distance, ITracker tracker, IModelerStatus status) 
			=> modelerBody.OffsetByThicken(distance, tracker, status);

		public bool OffsetFaces(ICollection<KeyValuePair<IFace, double>> faceOffsets, bool allowNonManifold, bool doRBI, 
			ITracker tracker, IModelerStatus status) 
			=> modelerBody.OffsetFaces(faceOffsets, allowNonManifold, doRBI, tracker, status);

		public IList<IList<IFace>> PatternFaces(IList<IFace> faces, IList<Matrix> transforms, int seedIndex, ITracker tracker) 
			=> modelerBody.PatternFaces(faces, transforms, seedIndex, tracker);

		public IList<IList<IFace>> PatternFaces(IList<IFace> faces, IList<Matrix> transforms, int seedIndex, bool bPatternFacesConnected, ITracker tracker) 
			=> modelerBody.PatternFaces(faces, transforms, seedIndex, bPatternFacesConnected, tracker);

		public bool PointDistance(IEnumerable<Point3D> pts, int numPts, out IList<double> ditances, out IList<Point3D> outPts, ProgressTrackerTask progressTracker, TessellationInfo ti) 
			=> modelerBody.PointDistance(pts, numPts, out ditances, out outPts, progressTracker, ti);

		/// <summary>
		/// Both projection overloads check the wire body and differ only in the extra tolerance
		/// passed on.
		/// </summary>
		public bool ProjectAndImprintWireBody(IBody wireToProject, out IList<IEdge> newEdges, ITracker tracker)
		{
			ThrowIfDifferentModeler(wireToProject);
			return modelerBody.ProjectAndImprintWireBody(wireToProject, out newEdges, tracker);
		}

		public bool ProjectAndImprintWireBody(IBody wireToProject, out IList<IEdge> newEdges, ITracker tracker, double tolerance)
		{
			ThrowIfDifferentModeler(wireToProject);
			return modelerBody.ProjectAndImprintWireBody(wireToProject, out newEdges, tracker, tolerance);
		}

		[Obsolete]
		public bool ProjectCurve(ITrimmedCurve curve, double accuracy, ITracker tracker) 
			=> modelerBody.ProjectCurve(curve, accuracy, tracker);

		/// <summary>
		/// The overload with out topy also reports the topology that the inner body projected onto.
		/// </summary>
		public Point3D ProjectPoint(Point3D point, out ITopology topy) => modelerBody.ProjectPoint(point, out topy);

		public Point3D ProjectPoint(Point3D point) => modelerBody.ProjectPoint(point);

		public bool Prune(ITracker tracker) => modelerBody.Prune(tracker);

		/// <summary>
		/// The QA queries return the inner body's success flag and its out values without change.
		/// </summary>
		public bool QACheckFaces(int level, out ICollection<IFace> badFaces) => modelerBody.QACheckFaces(level, out badFaces);

		public bool QAMedianEdgeDihedralAngleDeg(out double ang) => modelerBody.QAMedianEdgeDihedralAngleDeg(out ang);

		public bool QAMedianEdgeTol(out double medianTol, out double maxTol) => modelerBody.QAMedianEdgeTol(out medianTol, out maxTol);

		public bool QAPreciseFacetCount(out int count) => modelerBody.QAPreciseFacetCount(out count);

		public bool QASurfaceControlPointCount(out int count) => modelerBody.QASurfaceControlPointCount(out count);

		public bool QAVertexTolMaxAndMedian(out double maxTol, out double medianTol) => modelerBody.QAVertexTolMaxAndMedian(out maxTol, out medianTol);

		public bool QueryEdgesWithBigDihedralAngle(double angTolDegrees, out ICollection<IEdge> edges) => modelerBody.QueryEdgesWithBigDihedralAngle(angTolDegrees, out edges);

		public bool QueryEdgesWithBigGap(double gapTol, out ICollection<IEdge> edges, out IList<double> gaps) 
			=> modelerBody.QueryEdgesWithBigGap(gapTol, out edges, out gaps);

		public bool ReduceFace(IFace face, ITracker tracker, double shapeValue, bool keepParameterization, int subsubDivisions) 
			=> modelerBody.ReduceFace(face, tracker, shapeValue, keepParameterization, subsubDivisions);

		public void RemoveAttributes(Traversal traversal) => modelerBody.RemoveAttributes(traversal);

		/// <summary>
		/// Returns the inner body's result directly. No wrapper is built here.
		/// </summary>
		public ISolidBody RemoveFaces(ICollection<IFace> faces, HealAction parentHealAction, HealAction childHealAction) 
			=> modelerBody.RemoveFaces(faces, parentHealAction, childHealAction);

		public bool RemoveTinyEdges(double tolerance, ITracker tracker) => modelerBody.RemoveTinyEdges(tolerance, tracker);

		public bool Repair(int repairLevel, double repairTolerance, ITracker tracker) 
			=> modelerBody.Repair(repairLevel, repairTolerance, tracker);

		public void RepairEdges(ICollection<IEdge> edges) => modelerBody.RepairEdges(edges);

		public bool RepairFins(ICollection<IFace> faces, ITracker tracker) => modelerBody.RepairFins(faces, tracker);

		public bool RepairSelfIntersections(ICollection<IFace> faces, ITracker tracker) => modelerBody.RepairSelfIntersections(faces, tracker);

		public bool ReplaceEdgesWithTVertices(ICollection<IEdge> edgesToCollapse, double tolerance, ITracker tracker) 
			=> modelerBody.ReplaceEdgesWithTVertices(edgesToCollapse, tolerance, tracker);

		public bool ReplaceFaceGeometry(ICollection<IFaceGeometry> faceGeometries, ICollection<IEdgeGeometry> edgeGeometries, 
			ICollection<IVertexGeometry> vertexGeometries, ReplaceGeometryHints hints, RepairOptions repairOptions, ITracker tracker, IModelerStatus status) 
			=> modelerBody.ReplaceFaceGeometry(faceGeometries, edgeGeometries, vertexGeometries, hints, repairOptions, tracker, status);

		public bool ReplaceEdgeGeometry(ICollection<IEdgeGeometry> edgeGeometries, ITracker tracker)
			=> modelerBody.ReplaceEdgeGeometry(edgeGeometries, tracker);

		public bool ReplaceFaceSurface(IFace targetFace, ReplaceFaceOptions options, ITracker tracker) 
			=> modelerBody.ReplaceFaceSurface(targetFace, options, tracker);

		/// <summary>
		/// The replacement sheet is a separate body, so its modeler is checked before the faces are
		/// replaced.
		/// </summary>
		public bool ReplaceFacesWithSheet(ICollection<IFace> faces, ISolidBody sheet, ITracker tracker)
		{
			ThrowIfDifferentModeler(sheet);
			return modelerBody.ReplaceFacesWithSheet(faces, sheet, tracker);
		}

		public void Reverse(ITracker tracker) => modelerBody.Reverse(tracker);

		public void Scale(NonUniformScale scale, ITracker tracker) => modelerBody.Scale(scale, tracker);

		public IList<ISelectedGeometry> SelectGeometry(ILine ray, ICollection<IFace> faces, double maxDist, bool needUV = false) 
			=> modelerBody.SelectGeometry(ray, faces, maxDist, needUV);

		/// <summary>
		/// The defaults (null faces, false tightTolerance, maxDist of -1, false needUV) are passed
		/// on unchanged to the inner body.
		/// </summary>
		public IList<IList<ISelectedGeometry>> SelectGeometry(Direction rayDirection, double rayRadius, 
			ICollection<Point3D> rayOrigins, ICollection<IFace> faces = null, bool tightTolerance = false, double maxDist = -1, bool needUV = false) 
			=> modelerBody.SelectGeometry(rayDirection, rayRadius, rayOrigins, faces, tightTolerance, maxDist, needUV);

		public bool SelectivelySplit(ICollection<Pair<IFace, IFace>> facePairs, ITracker tracker) => modelerBody.SelectivelySplit(facePairs, tracker);

		/// <summary>
		/// The separated bodies are returned as the inner body gives them. The wrapper adds no
		/// check or wrapping.
		/// </summary>
		public ICollection<ISolidBody> SeparateDisjoint(bool rearrangeLumps) => modelerBody.SeparateDisjoint(rearrangeLumps);

		public bool SeparateEachFace(ITracker tracker) => modelerBody.SeparateEachFace(tracker);

		public ISolidBody SeparateFaces(ICollection<IFace> faces, ITracker tracker) => modelerBody.SeparateFaces(faces, tracker);

		public ICollection<ISolidBody> SeparateManifold(SeparateOptions options) => modelerBody.SeparateManifold(options);

		public void SetAttribute(AttributeType type, string value) => modelerBody.SetAttribute(type, value);

		public bool SetEdgeAttributes(AttributeType type, IDictionary<IEdge, string> edgeToValue) 
			=> modelerBody.SetEdgeAttributes(type, edgeToValue);

		public void SetEdgesMergeAttribute(ICollection<IEdge> edges, bool merge) => modelerBody.SetEdgesMergeAttribute(edges, merge);

		public bool SetFaceAttributes(AttributeType type, IDictionary<IFace, string> faceToValue) 
			=> modelerBody.SetFaceAttributes(type, faceToValue);

		public void SetMaterialProperties(IList<Triple<string, string, string>> materialProperties) 
			=> modelerBody.SetMaterialProperties(materialProperties);

		public void SetVerticesMergeAttribute(ICollection<IVertex> vertices, bool merge) => modelerBody.SetVerticesMergeAttribute(vertices, merge);

		/// <summary>
		/// Sew, SewInit and SewNonManifold all check every tool before delegating. SewApply takes a
		/// handle rather than bodies and so runs no check.
		/// </summary>
		public bool Sew(ICollection<ISolidBody> tools, double gapWidth, bool allowNonManifold, ITracker tracker, IProgressTrackerTask progressTask)
		{
			ThrowIfDifferentModeler(tools);
			return modelerBody.Sew(tools, gapWidth, allowNonManifold, tracker, progressTask);
		}

		public bool SewApply(ISewHandle handle, bool doClean, ITracker tracker, IProgressTrackerTask progressTask) 
			=> modelerBody.SewApply(handle, doClean, tracker, progressTask);

		public bool SewEdges(ICollection<IEdge> edges, double tol, ITracker tracker, bool combineFirst, bool runMultiThreaded = false, bool removeSplitVertices = false) 
			=> modelerBody.SewEdges(edges, tol, tracker, combineFirst, runMultiThreaded, removeSplitVertices);

		public bool SewEdges(ICollection<KeyValuePair<IEdge, IEdge>> edgepairs, double tol, ITracker tracker, bool combineFirst, bool runMultiThreaded = false, bool removeSplitVertices = false) 
			=> modelerBody.SewEdges(edgepairs, tol, tracker, combineFirst, runMultiThreaded, removeSplitVertices);

		public ISewHandle SewInit(ICollection<ISolidBody> tools, double gapWidth, bool allowNonManifold, bool doPreview, ITracker tracker, IProgressTrackerTask progressTask)
		{
			ThrowIfDifferentModeler(tools);
			return modelerBody.SewInit(tools, gapWidth, allowNonManifold, doPreview, tracker, progressTask);
		}

		/// <summary>
		/// Same special case as Boolean. With the incubator option on, a MixedModeler target and
		/// only OpenCascade tools, every body is converted and sewn through the converted target.
		/// Otherwise the tools are checked and the call forwards. An empty tools collection
		/// satisfies All, so with the option on and a MixedModeler target it takes the conversion
		/// path.
		/// </summary>
		public bool SewNew(ICollection<ISolidBody> tools, double gapWidth, bool allowNonManifold, ITracker tracker, IProgressTrackerTask progressTask)
		{
			//Verify if we are in the particular case of the non-undoable process
			if (IncubatorOptions.SubDCreateCompositFromTopoOpt &&
				Key.Modeler == ModelerImplementation.MixedModeler &&
				tools.All((tool) => tool.Key.Modeler == ModelerImplementation.OpenCascade))
			{
				//Convert bodies
				var targetBody = ((MixedModeler) DefaultModeler.Modeler).HybridModeler.ConvertToHybrid(this, tracker);
				// The converted tools go into a new list, so the caller's collection is not
				// modified during conversion or sewing.
				var inputBodies = new List<ISolidBody>();
				foreach (var tool in tools)
				{
					var convertedBody =
						((MixedModeler)DefaultModeler.Modeler).HybridModeler.ConvertToHybrid(tool, tracker);
					inputBodies.Add((ISolidBody)convertedBody);
				}

				//Perform operation
				var result = ((ISolidBodyInternal)targetBody).SewNew(inputBodies, gapWidth, allowNonManifold, tracker, progressTask);

				// On success the caller's tools collection is emptied and left holding only the
				// converted target, so it must be mutable. On failure the collection keeps the
				// original tools.
				if (result)
				{
					tools.Clear();
					tools.Add((ISolidBody)targetBody);
				}

				return result;
			}

			// The conversion path returns earlier and never reaches this check. Only the ordinary
			// path throws on a foreign tool.
			ThrowIfDifferentModeler(tools);
			return modelerBody.SewNew(tools, gapWidth, allowNonManifold, tracker, progressTask);
		}

		public bool SewNonManifold(ICollection<ISolidBody> tools, double gapWidth, ITracker tracker, IProgressTrackerTask progressTask)
		{
			ThrowIfDifferentModeler(tools);
			return modelerBody.SewNonManifold(tools, gapWidth, tracker, progressTask);
		}

		/// <summary>
		/// Taper, shell and simplify operations take only faces, directions or options of this
		/// body, so they forward without modeler checks.
		/// </summary>
		public bool ShadowTaperFaces(ICollection<IFace> faces, Direction taperDirection, double taperAngle, ITracker tracker) 
			=> modelerBody.ShadowTaperFaces(faces, taperDirection, taperAngle, tracker);

		public IDictionary<IFace, IFace> Shell(double offset, ICollection<IFace> pierceFaces, ITracker tracker, IModelerStatus status) 
			=> modelerBody.Shell(offset, pierceFaces, tracker, status);

		public bool SimplifyEdgeCurves(ITracker tracker) => modelerBody.SimplifyEdgeCurves(tracker);

		public bool SimplifyFaceSurface(IFace targetFace, SimplifySurfaceOptions simpOptions, out SimplifySurfaceResults simpResults) 
			=> modelerBody.SimplifyFaceSurface(targetFace, simpOptions, out simpResults);

		public bool SimplifyFaceSurfaceModeler(IFace targetFace, ITracker tracker, double tol) 
			=> modelerBody.SimplifyFaceSurfaceModeler(targetFace, tracker, tol);

		public bool SnapTangnet(IFace face1, IFace face2, ITracker tracker) => modelerBody.SnapTangnet(face1, face2, tracker);

		public ISolidBody SplitBeamAtPoints(Point3D[] splitPts) => modelerBody.SplitBeamAtPoints(splitPts);

		public bool TaperFaces(ICollection<IFace> faces, IPlane partingPlane, double taperAngle, ITracker tracker) 
			=> modelerBody.TaperFaces(faces, partingPlane, taperAngle, tracker);

		/// <summary>
		/// Both Thicken overloads forward as given, including their optional defaults. The second
		/// one leaves null options, tracker, status and errorInfo to the inner body.
		/// </summary>
		public bool Thicken(double distance, bool bothSides, ITracker tracker, IModelerStatus status, 
			bool checkRemoteFaceFaceIntersections = true, bool checkResult = true) 
			=> modelerBody.Thicken(distance, bothSides, tracker, status, checkRemoteFaceFaceIntersections, checkResult);

		public bool Thicken(double distance, ThickenOptions options = null, ITracker tracker = null, 
			IModelerStatus status = null, ThickenErrorInfo errorInfo = null) 
			=> modelerBody.Thicken(distance, options, tracker, status, errorInfo);

		public bool TightenEdges(ICollection<IEdge> edges) => modelerBody.TightenEdges(edges);

		public bool Tolerize(ITracker tracker) => modelerBody.Tolerize(tracker);

		/// <summary>
		/// The wrapper has no text of its own and shows the inner body's ToString.
		/// </summary>
		public override string ToString() => modelerBody.ToString();

		/// <summary>
		/// Transforms the inner body in place. The wrapper holds no geometry of its own to update.
		/// </summary>
		public void Transform(Matrix transform) => modelerBody.Transform(transform);

		public bool TransformFaces(ICollection<IFace> facesToTransform, Matrix matrix, RepairOptions transformOptions, 
			ITracker tracker, IModelerStatus status) 
			=> modelerBody.TransformFaces(facesToTransform, matrix, transformOptions, tracker, status);

		public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint) 
			=> modelerBody.TryGetExtremePoint(dir1, dir2, dir3, out extremePoint);

		public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint) 
			=> modelerBody.TryGetExtremePoint(dir1, dir2, dir3, modelerBehavior, out extremePoint);

		/// <summary>
		/// All out values come from the inner body. doAxes is passed on, and the inner body decides
		/// whether the principal moments are computed.
		/// </summary>
		public bool TryGetMassProperties(out double volumeOrArea, out Point3D centerOfMass, bool doAxes, 
			out IList<Pair<double, Direction>> principalMomentsAndAxes, out double relAccy) 
			=> modelerBody.TryGetMassProperties(out volumeOrArea, out centerOfMass, doAxes, out principalMomentsAndAxes, out relAccy);

		public bool UncoverFaces(ICollection<IFace> faces) => modelerBody.UncoverFaces(faces);

		public ICollection<IBlendedEdge> VertexBlendEdges(ICollection<IEdge> edges, double radius, ITracker tracker) 
			=> modelerBody.VertexBlendEdges(edges, radius, tracker);

		/// <summary>
		/// The three Warp overloads take a law string, a surface pair, or bend data, and forward
		/// each unchanged.
		/// </summary>
		public bool Warp(string lawString, ITracker tracker) => modelerBody.Warp(lawString, tracker);

		public bool Warp(ISurface surfaceToWarp, ISurface warpLawSurface, ITracker tracker) => modelerBody.Warp(surfaceToWarp, warpLawSurface, tracker);

		public bool Warp(ICollection<IFace> bendFaceCopies, ICollection<IEdge> fixedEdges, ICollection<IFace> adjFaceCopies, 
			double bendAllowance, double chordLength, ITracker tracker) 
			=> modelerBody.Warp(bendFaceCopies, fixedEdges, adjFaceCopies, bendAllowance, chordLength, tracker);
	}
}
