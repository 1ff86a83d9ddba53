/*
 * Keeps a modeler solid body together with three associations that tie its topology to nominal
 * fragments. Simple modeler faces map to face fragments, simple modeler edges to edge fragments,
 * and blend modeler faces to edge fragments. Modeling steps change the body and keep the tables
 * current: TrimFaces imprints trimming edges and deletes cut-off pieces, Sew absorbs another
 * form's body and tables, and the delete and merge trackers remove or carry over entries as the
 * modeler reports changes. GatherTrimmingEdges produces the input that TrimFaces consumes, and
 * RemoveDeletedTopies prunes entries whose nominal source is gone. The query members translate
 * between nominal faces, design objects from the owner's parent part and modeler topology, probing
 * fragment indices upward from zero.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// This class stores the modeler representation of a <see cref="GeneratedBody"/>
    /// and an internal knowledge of how faces and edges correspond to nominal / design faces / edges.
    /// </summary>
    internal class GeneratedForm : DisposableTracker, IInternalGeneratedForm, IDeleteFaceTracker, IDeleteEdgeTracker
    {
        /// <summary>
        /// Owner body: its NominalSource is the nominal body RemoveDeletedTopies checks entries
        /// against, and its Parent part supplies the design faces and edges returned by the query
        /// members.
        /// </summary>
        readonly GeneratedBody owner;
        /// <summary>
        /// Maps each modeler face to the nominal face fragment it came from; a nominal face cut
        /// into pieces has entries with fragment indices 0, 1, 2 and so on.
        /// </summary>
        readonly Association<IFace, FaceFragment> simpleFaceTable;
        /// <summary>
        /// Maps modeler edges to the nominal edge fragments they represent as simple edges; in
        /// GatherTrimmingEdges an edge with no entry here counts as a free edge.
        /// </summary>
        readonly Association<IEdge, EdgeFragment> simpleEdgeTable;
        /// <summary>
        /// Maps each blend modeler face to the nominal edge fragment it blends; a face found in
        /// neither this table nor simpleFaceTable is treated as a vertex face.
        /// </summary>
        readonly Association<IFace, EdgeFragment> blendFaceTable;
        /// <summary>
        /// The modeler body this form owns and disposes; it becomes null once disposed, or on the
        /// other form after Sew has absorbed it.
        /// </summary>
        ISolidBody body;

        [Conditional("DEBUG")]
        public void AssertValid()
        {
            foreach (IFace modelerFace in simpleFaceTable.Keys)
            {
            }
            foreach (IEdge modelerEdge in simpleEdgeTable.Keys)
            {
            }
            foreach (IFace modelerFace in blendFaceTable.Keys)
            {
            }
        }

        [Conditional("DEBUG")]
        public void AssertTopyIsOurs(ITopology topy)
        {
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // The body is disposed only on an explicit Dispose and is then nulled, so a second
                // call does not dispose it again.
                if (disposing && body != null)
                {
                    body.Dispose();
                    body = null;
                }
            }
            finally
            {
                // Runs in finally so the base tracker is still disposed when disposing the body
                // throws.
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Create a form.
        /// </summary>
        /// <param name="owner">Owner nominal body.</param>
        /// <param name="body">A modeler body.</param>
        /// <param name="simpleFaceTable">Fragment to modeler face association.</param>
        /// <param name="simpleEdgeTable">Fragment to modeler edge association.</param>
        /// <param name="blendFaceTable">Fragment to modeler face association.</param>
        public GeneratedForm(GeneratedBody owner, ISolidBody body, Association<IFace, FaceFragment> simpleFaceTable, Association<IEdge, EdgeFragment> simpleEdgeTable, Association<IFace, EdgeFragment> blendFaceTable)
        {
            // The form takes ownership of body: Dispose later disposes it unless Sew has handed it
            // over first.
            this.owner = owner;
            this.body = body;
            this.simpleFaceTable = simpleFaceTable;
            this.simpleEdgeTable = simpleEdgeTable;
            this.blendFaceTable = blendFaceTable;
        }

        #region Core Modeling Operations

        /// <summary>
        /// Trim a modeler body to changes in the nominal body.
        /// The trimming data is based on modeler face and edges wherever possible,
        /// but additional data is needed when a "free" edge is providing the trimming data for faces.
        /// In this case, the original nominal faces will be used to get the edges and faces to trim.
        /// </summary>
        /// <param name="simpleFaceTrimmings">Trimming values for managed simple faces.</param>
        /// <param name="blendFaceTrimmings">Trimming values for blend faces.</param>
        /// <returns></returns>
        public bool TrimFaces(IList<KeyValuePair<FaceFragment, ICollection<TrimmingEdge>>> simpleFaceTrimmings, IList<KeyValuePair<EdgeFragment, ICollection<TrimmingEdge>>> blendFaceTrimmings)
        {
            // Cut-off pieces from all trims are gathered here and deleted in one call after every
            // imprint has been made.
            Set<IFace> facesToDelete = new Set<IFace>();
            List<IEdge> createdEdges = new List<IEdge>();
            // One split tracker is shared by every imprint, so FaceFragmentToOriginal can later
            // map each surviving piece back to the face it was split from.
            SplitTracker tracker = new SplitTracker(TrackerOptions.MainFragmentOnly);
            foreach (KeyValuePair<FaceFragment, ICollection<TrimmingEdge>> item in simpleFaceTrimmings)
            {
                IFace face;
                // Returns false at the first fragment without a modeler face; imprints already
                // made on earlier faces stay in the body.
                if (!simpleFaceTable.TryGetKey(item.Key, out face))
                    return false;
                TrimFace(face, item.Value, tracker, createdEdges, facesToDelete);
            }
            foreach (KeyValuePair<EdgeFragment, ICollection<TrimmingEdge>> item in blendFaceTrimmings)
            {
                IFace face;
                if (!blendFaceTable.TryGetKey(item.Key, out face))
                    return false;
                TrimFace(face, item.Value, tracker, createdEdges, facesToDelete);
            }
            // When no imprint split a face there is nothing to delete, and the edge merge and
            // table update below are skipped too, leaving any imprinted edges in place.
            if (facesToDelete.Count == 0)
                return true;

            ((IBodyWithFacesInternal)body).DeleteFaces(facesToDelete, null, null);
            ((IBodyWithFacesInternal)body).DeleteMergeableEdges(createdEdges, new DeleteMergeableEdgesTracker(this));
            // Each surviving split piece inherits the fragment of the face it came from, looked up
            // first in the simple table and then in the blend table; deleted pieces are skipped.
            foreach (KeyValuePair<IFace, IFace> pair in tracker.FaceFragmentToOriginal)
            {
                if (!pair.Key.IsDeleted)
                {
                    FaceFragment fragment;
                    if (simpleFaceTable.TryGetValue(pair.Value, out fragment))
                    {
                        simpleFaceTable.Add(pair.Key, fragment);
                        continue;
                    }
                    EdgeFragment fragment2;
                    if (blendFaceTable.TryGetValue(pair.Value, out fragment2))
                        blendFaceTable.Add(pair.Key, fragment2);
                }
            }
            // The merge tracker only adds entries for merged results, so consumed edges can remain
            // as deleted keys in simpleEdgeTable until this removes them.
            RemoveDeletedEdges();
            return true;
        }

        /// <summary>
        /// Deleted keys are collected first and removed afterwards so the table is not changed
        /// while it is being enumerated.
        /// </summary>
        void RemoveDeletedEdges()
        {
            LazyList<IEdge> deletedEdges = new LazyList<IEdge>();
            foreach (IEdge edge in simpleEdgeTable.Keys)
            {
                if (edge.IsDeleted)
                    deletedEdges.Add(edge);
            }
            foreach (IEdge edge in deletedEdges)
            {
                simpleEdgeTable.RemoveKey(edge);
            }
        }

        /// <summary>
        /// Trimming edges are applied in turn to the same face; whenever an imprint splits it, the
        /// piece on the kept side becomes the face for the next edge and the other piece is queued
        /// for deletion. Example: a face with two trimming edges is cut by the first, its kept
        /// piece is then cut by the second, and two pieces end up in facesToDelete.
        /// </summary>
        static void TrimFace(IFace face, ICollection<TrimmingEdge> trimmingEdges, SplitTracker tracker, List<IEdge> createdEdges, Set<IFace> facesToDelete)
        {
            foreach (TrimmingEdge item in trimmingEdges)
            {
                CustomSplitFaceTracker splitFaceTracker = new CustomSplitFaceTracker(face);
                IEdge edge = ImprintEdge(face, item.Edge, CompoundTracker.Create(tracker, splitFaceTracker));
                // A failed imprint, or one that yields no single created edge, is skipped and the
                // next trimming edge is tried on the same face.
                if (edge != null)
                {
                    createdEdges.Add(edge);
                    // An imprint that creates an edge without splitting the face leaves face
                    // unchanged and queues nothing for deletion.
                    if (splitFaceTracker.Fragments.Count > 0)
                    {
                        IFace faceToKeep, faceToDelete;
                        CategorizeFaceFragments(edge, item.FinToKeepIsReversed, out faceToKeep, out faceToDelete);
                        facesToDelete.Add(faceToDelete);
                        face = faceToKeep;
                    }
                }
            }
        }

        /// <summary>
        /// Each fin of the imprinted edge lies on one of the pieces beside it; the piece whose fin
        /// orientation equals finToKeepIsReversed is kept and the other is deleted. When several
        /// fins match, the last one seen wins; when none matches, that out value stays null.
        /// </summary>
        static void CategorizeFaceFragments(IEdge edge, bool finToKeepIsReversed, out IFace faceToKeep, out IFace faceToDelete)
        {
            faceToKeep = null;
            faceToDelete = null;
            foreach (IFin fin in edge.Fins)
            {
                if (fin.IsReversed == finToKeepIsReversed)
                    faceToKeep = fin.Face;
                else
                    faceToDelete = fin.Face;
            }
        }

        /// <summary>
        /// Imprints edge's curve with both the caller's tracker and a local one that records
        /// created edges, and returns a created edge only when TryGetSingleMember finds one in that
        /// record; otherwise null.
        /// </summary>
        static IEdge ImprintEdge(IFace face, IEdge edge, ITracker tracker)
        {
            ImprintCurveTracker curveTracker = new ImprintCurveTracker();
            if (!face.ImprintCurve(edge, new CompoundTracker(tracker, curveTracker)))
                return null;
            IEdge createdEdge;
            if (CollectionHelper.TryGetSingleMember<IEdge>(curveTracker.CreatedEdges, out createdEdge))
                return createdEdge;
            return null;
        }

        /// <summary>
        /// Sew the faces of this body with another generated form.
        /// </summary>
        /// <param name="otherForm"></param>
        /// <returns></returns>
        public bool Sew(GeneratedForm otherForm)
        {
            // Both forms act as trackers while sewing, so faces and edges the modeler deletes
            // leave the table of whichever form holds them. On failure false is returned and
            // otherForm is not disposed.
            if (!((ISolidBodyInternal)this.body).Sew(CollectionHelper.Create<ISolidBody>(otherForm.Body), Accuracy.LengthAccuracy, false, new CompoundTracker(this, otherForm), null))
                return false;
            // Copying happens only after sewing, so the copied entries already reflect deletions
            // made during the sew.
            foreach (KeyValuePair<IFace, FaceFragment> pair in otherForm.simpleFaceTable)
                simpleFaceTable.Add(pair.Key, pair.Value);
            foreach (KeyValuePair<IEdge, EdgeFragment> pair in otherForm.simpleEdgeTable)
                simpleEdgeTable.Add(pair.Key, pair.Value);
            foreach (KeyValuePair<IFace, EdgeFragment> pair in otherForm.blendFaceTable)
                blendFaceTable.Add(pair.Key, pair.Value);
            // otherForm's body is now part of this body, so its reference is cleared before
            // Dispose to keep otherForm from disposing it.
            otherForm.body = null;
            otherForm.Dispose();
            return true;
        }

        /// <summary>
        /// Delete the specified modeler faces from this body form.
        /// </summary>
        /// <param name="faces">Modeler faces to delete.</param>
        public void DeleteFaces(ICollection<IFace> faces)
        {
            // This form is passed as tracker, so each deleted face's entry is removed through
            // OnDeleteFace.
            if (faces.Count > 0)
                ((IBodyWithFacesInternal)body).DeleteFaces(faces, this, null);
        }

        #endregion

        #region IDeleteFaceTracker Members

        public bool TrackDeleteFace
        {
            get { return true; }
        }

        public void OnDeleteFace(IFace face)
        {
            // The blend table is tried only when the simple table had no entry for the face.
            if (!simpleFaceTable.RemoveKey(face))
            {
                blendFaceTable.RemoveKey(face);
            }
        }

        #endregion

        #region IDeleteEdgeTracker Members

        public bool TrackDeleteEdge
        {
            get { return true; }
        }

        public void OnDeleteEdge(IEdge edge)
        {
            simpleEdgeTable.RemoveKey(edge);
        }

        #endregion

        #region IGeneratedForm Members

        /// <summary>
        /// Collects the simple face pieces of nomFaces, the blend faces of their edges and the
        /// vertex faces next to those blends. Without includeBoundaryBlends a blend is taken only
        /// when both nominal faces it joins are in nomFaces, and a vertex face only when every face
        /// around it is such a blend; with it, every blend of the faces' edges and every vertex
        /// face touching one is taken.
        /// </summary>
        public ICollection<IFace> GetGeneratedModelerFaces(ICollection<INominalFace> nomFaces, bool includeBoundaryBlends)
        {
            if (nomFaces.Count == 0)
                return EmptyCollection<IFace>.Default;
            INominalBody nomBody = CollectionHelper.GetFirstMember(nomFaces).Parent;
            // When the count equals the parent nominal body's face count, all body faces are
            // returned at once; this assumes nomFaces holds distinct faces of that one body.
            if (nomFaces.Count == nomBody.Faces.Count)
                return ((IBodyWithFacesInternal)this.body).Faces;

            LazyList<IFace> simples = new LazyList<IFace>();
            LazyList<IFace> blends = new LazyList<IFace>();

            // An edge borders two nominal faces, so doneEdges keeps its blends from being added
            // twice when both faces are in the set.
            LazySet<INominalEdge> doneEdges = new LazySet<INominalEdge>();
            foreach (INominalFace nomFace in nomFaces)
            {
                simples.AddRange(GetModelerFaces(nomFace));
                foreach (INominalEdge nomEdge in nomFace.Edges)
                {
                    if (doneEdges.Contains(nomEdge))
                        continue;
                    doneEdges.Add(nomEdge);
                    // Example: nominal faces A and B share edge e; with only A in nomFaces, e's
                    // blends are taken only if includeBoundaryBlends is true, and with both A and
                    // B they are always taken.
                    if (includeBoundaryBlends || nomFaces.Contains(NominalFaceHelper.GetAdjacentFace(nomFace, nomEdge)))
                        blends.AddRange(GetModelerFaces(nomEdge));
                }
            }
            LazyList<IFace> verts = new LazyList<IFace>();
            // A vertex face can touch several blends; doneFaces makes each candidate get tested
            // and added only once.
            LazySet<IFace> doneFaces = new LazySet<IFace>();
            foreach (IFace blendFace in blends)
            {
                foreach (IFace adjacentFace in blendFace.AdjacentFaces)
                {
                    if (doneFaces.Contains(adjacentFace))
                        continue;
                    doneFaces.Add(adjacentFace);
                    if (!IsVertexFace(adjacentFace))
                        continue;
                    // Example: a corner patch where three blends meet is taken without
                    // includeBoundaryBlends only if all three of those blends were collected
                    // above.
                    if (includeBoundaryBlends || IsSurroundedByBlendFaces(adjacentFace, blends.List))
                        verts.Add(adjacentFace);
                }
            }
            return CompoundCollection<IFace>.Create(simples.List, blends.List, verts.List);
        }

        /// <summary>
        /// True when every face adjacent to possibleVertexFace is in blendFaces; a face with no
        /// adjacent faces counts as surrounded.
        /// </summary>
        static bool IsSurroundedByBlendFaces(IFace possibleVertexFace, ICollection<IFace> blendFaces)
        {
            foreach (IFace adjacentFace in possibleVertexFace.AdjacentFaces)
            {
                if (!blendFaces.Contains(adjacentFace))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Probes fragment indices 0, 1, 2 and so on, stopping at the first index without a modeler
        /// face, so indices must be contiguous: with pieces 0 and 1 present it returns two faces,
        /// and with 0 missing it returns none even if 1 exists.
        /// </summary>
        ICollection<IFace> GetModelerFaces(INominalFace nomFace)
        {
            LazyList<IFace> results = new LazyList<IFace>();
            int fragmentIndex = 0;
            while (true)
            {
                IFace modelerFace;
                if (!simpleFaceTable.TryGetKey(new FaceFragment(nomFace, fragmentIndex), out modelerFace))
                    break;
                results.Add(modelerFace);
                fragmentIndex++;
            }
            return results.List;
        }

        /// <summary>
        /// Same contiguous probing as the face overload, over the blend table for the pieces of a
        /// nominal edge's blend.
        /// </summary>
        ICollection<IFace> GetModelerFaces(INominalEdge nomEdge)
        {
            LazyList<IFace> results = new LazyList<IFace>();
            int fragmentIndex = 0;
            while (true)
            {
                IFace modelerFace;
                if (!blendFaceTable.TryGetKey(new EdgeFragment(nomEdge, fragmentIndex), out modelerFace))
                    break;
                results.Add(modelerFace);
                fragmentIndex++;
            }
            return results.List;
        }

        /// <summary>
        /// LeftOverModelerFaces applies the same test, so vertex faces are exactly the leftover
        /// faces.
        /// </summary>
        bool IsVertexFace(IFace modelerFace)
        {
            return !simpleFaceTable.ContainsKey(modelerFace) && !blendFaceTable.ContainsKey(modelerFace);
        }

        /// <summary>
        /// Gather trimming information for the list of modeler faces.
        /// </summary>
        /// <param name="faces"></param>
        /// <param name="simpleFaceTrimmings"></param>
        /// <param name="blendFaceTrimmings"></param>
        public void GatherTrimmingEdges(ICollection<IFace> faces, List<KeyValuePair<FaceFragment, ICollection<TrimmingEdge>>> simpleFaceTrimmings, List<KeyValuePair<EdgeFragment, ICollection<TrimmingEdge>>> blendFaceTrimmings)
        {
            // For each face in a table, a loop contributes its boundary edges, meaning line edges
            // whose face across the edge is outside faces, only when at least one of them has no
            // entry in simpleEdgeTable. Each edge is recorded with the orientation of this face's
            // fin, so TrimFace later keeps the piece on the same side.
            foreach (IFace face in faces)
            {
                FaceFragment simpleFragment;
                // Needs a starting value because the second TryGetValue is skipped when the simple
                // lookup succeeds.
                EdgeFragment blendFragment = EdgeFragment.Empty;
                // Faces in neither table, such as vertex faces, get no trimming data.
                if (!simpleFaceTable.TryGetValue(face, out simpleFragment) && !blendFaceTable.TryGetValue(face, out blendFragment))
                    continue;
                LazyList<TrimmingEdge> trimmingEdges = new LazyList<TrimmingEdge>();
                foreach (ILoop loop in face.Loops)
                {
                    LazyList<TrimmingEdge> edges = new LazyList<TrimmingEdge>();
                    bool isFreeEdge = false;
                    foreach (IEdge edge in loop.Edges)
                    {
                        if (edge.Type == EdgeType.Line && !faces.Contains(face.GetAdjacentFace(edge)))
                        {
                            EdgeFragment source;
                            if (!simpleEdgeTable.TryGetValue(edge, out source))
                                isFreeEdge = true;
                            edges.Add(new TrimmingEdge(edge, FinIsReversed(edge, face)));
                        }
                    }
                    if (isFreeEdge)
                        trimmingEdges.AddRange(edges.List);
                }
                if (trimmingEdges.Count > 0)
                {
                    // The simple list is chosen when the simple lookup filled simpleFragment; this
                    // relies on a failed lookup leaving it IsEmpty.
                    if (!simpleFragment.IsEmpty)
                        simpleFaceTrimmings.Add(new KeyValuePair<FaceFragment, ICollection<TrimmingEdge>>(simpleFragment, trimmingEdges.List));
                    else
                        blendFaceTrimmings.Add(new KeyValuePair<EdgeFragment, ICollection<TrimmingEdge>>(blendFragment, trimmingEdges.List));
                }
            }
        }

        /// <summary>
        /// Returns the orientation of the fin face has on edge, or false when face has no fin on
        /// that edge.
        /// </summary>
        static bool FinIsReversed(IEdge edge, IFace face)
        {
            foreach (IFin fin in edge.Fins)
            {
                if (fin.Face == face)
                    return fin.IsReversed;
            }
            return false;
        }

        /// <summary>
        /// Remove internal data that is based on out of date modeler or nominal faces.
        /// </summary>
        public void RemoveDeletedTopies()
        {
            // An entry is stale when its nominal face or edge is deleted or now belongs to a body
            // other than the owner's current nominal source.
            INominalBody parent = owner.NominalSource;
            LazyList<IFace> deletedSimpleFaces = new LazyList<IFace>();
            foreach (KeyValuePair<IFace, FaceFragment> pair in simpleFaceTable)
            {
                INominalFace face = pair.Value.OriginalFace;
                if (((IDeleteStateProvider)face).IsDeleted || face.Parent != parent)
                    deletedSimpleFaces.Add(pair.Key);
            }
            // Removal waits until enumeration is over so the table is not changed while being
            // enumerated.
            foreach (IFace face in deletedSimpleFaces)
            {
                simpleFaceTable.RemoveKey(face);
            }
            LazyList<IFace> deletedBlendFaces = new LazyList<IFace>();
            foreach (KeyValuePair<IFace, EdgeFragment> pair in blendFaceTable)
            {
                INominalEdge edge = pair.Value.OriginalEdge;
                if (((IDeleteStateProvider)edge).IsDeleted || edge.Parent != parent)
                    deletedBlendFaces.Add(pair.Key);
            }
            foreach (IFace face in deletedBlendFaces)
            {
                blendFaceTable.RemoveKey(face);
            }
            LazyList<IEdge> deletedEdges = new LazyList<IEdge>();
            foreach (KeyValuePair<IEdge, EdgeFragment> pair in simpleEdgeTable)
            {
                INominalEdge edge = pair.Value.OriginalEdge;
                if (((IDeleteStateProvider)edge).IsDeleted || edge.Parent != parent)
                    deletedEdges.Add(pair.Key);
            }
            // Stale edges are only dropped from the table, while stale faces are also deleted from
            // the body below, with no tracker since their entries are already gone.
            foreach (IEdge edge in deletedEdges)
            {
                simpleEdgeTable.RemoveKey(edge);
            }
            ((IBodyWithFacesInternal)body).DeleteFaces(CompoundList<IFace>.Create(deletedSimpleFaces.List, deletedBlendFaces.List), null, null);
        }

        /// <summary>
        /// Each access wraps the live table in a new read-only view, so the view follows later
        /// changes; it holds no copy of its own.
        /// </summary>
        public ICollection<ISimpleFace> SimpleFaces
        {
            get { return new SimpleFaceCollection(this); }
        }

        public ICollection<ISimpleEdge> SimpleEdges
        {
            get { return new SimpleEdgeCollection(this); }
        }

        public ICollection<IBlendFace> BlendFaces
        {
            get { return new BlendFaceCollection(this); }
        }

        /// <summary>
        /// Probes indices from 0 until one has no entry in simpleFaceTable and asks the owner's
        /// parent part for the design face of each index found.
        /// </summary>
        public ICollection<ISimpleFace> GetSimpleFaces(INominalFace nomFace)
        {
            IGeneratedPart genPart = owner.Parent;
            LazyList<ISimpleFace> results = new LazyList<ISimpleFace>();
            int fragmentIndex = 0;
            while (true)
            {
                if (!simpleFaceTable.ContainsValue(new FaceFragment(nomFace, fragmentIndex)))
                    break;
                results.Add(genPart.GetSimpleFace(nomFace, fragmentIndex));
                fragmentIndex++;
            }
            return results.List;
        }

        public ICollection<ISimpleEdge> GetSimpleEdges(INominalEdge nomEdge)
        {
            IGeneratedPart genPart = owner.Parent;
            LazyList<ISimpleEdge> results = new LazyList<ISimpleEdge>();
            int fragmentIndex = 0;
            while (true)
            {
                if (!simpleEdgeTable.ContainsValue(new EdgeFragment(nomEdge, fragmentIndex)))
                    break;
                results.Add(genPart.GetSimpleEdge(nomEdge, fragmentIndex));
                fragmentIndex++;
            }
            return results.List;
        }

        public ICollection<IBlendFace> GetBlendFaces(INominalEdge nomEdge)
        {
            IGeneratedPart genPart = owner.Parent;
            LazyList<IBlendFace> results = new LazyList<IBlendFace>();
            int fragmentIndex = 0;
            while (true)
            {
                if (!blendFaceTable.ContainsValue(new EdgeFragment(nomEdge, fragmentIndex)))
                    break;
                results.Add(genPart.GetBlendFace(nomEdge, fragmentIndex));
                fragmentIndex++;
            }
            return results.List;
        }

        /// <summary>
        /// The simple table is checked before the blend table; faces in neither, such as vertex
        /// faces, give null.
        /// </summary>
        public IGeneratedFace GetDesignFace(IFace modelerFace)
        {
            FaceFragment simpleFragment;
            if (simpleFaceTable.TryGetValue(modelerFace, out simpleFragment))
                return owner.Parent.GetSimpleFace(simpleFragment.OriginalFace, simpleFragment.FragmentIndex);
            EdgeFragment blendFragment;
            if (blendFaceTable.TryGetValue(modelerFace, out blendFragment))
                return owner.Parent.GetBlendFace(blendFragment.OriginalEdge, blendFragment.FragmentIndex);
            return null;
        }

        public IGeneratedEdge GetDesignEdge(IEdge modelerEdge)
        {
            EdgeFragment fragment;
            if (simpleEdgeTable.TryGetValue(modelerEdge, out fragment))
                return owner.Parent.GetSimpleEdge(fragment.OriginalEdge, fragment.FragmentIndex);
            return null;
        }

        public ISolidBody Body
        {
            get { return body; }
        }

        IDesignFace IBodyForm.GetDesignFace(IFace modelerFace)
        {
            return GetDesignFace(modelerFace);
        }

        IDesignEdge IBodyForm.GetDesignEdge(IEdge modelerEdge)
        {
            return GetDesignEdge(modelerEdge);
        }

        /// <summary>
        /// Blend faces are checked before simple faces, and any other design face type throws.
        /// </summary>
        public IFace GetModelerFace(IDesignFace designFace)
        {
            IBlendFace blendFace = designFace as IBlendFace;
            if (blendFace != null)
                return blendFaceTable.GetKey(new EdgeFragment(blendFace.NominalSource, blendFace.FragmentIndex));
            ISimpleFace simpleFace = designFace as ISimpleFace;
            if (simpleFace != null)
                return simpleFaceTable.GetKey(new FaceFragment(simpleFace.NominalSource, simpleFace.FragmentIndex));
            throw Error.UnexpectedCaseException(string.Format("designFace {0} is not an IBlendFace or an ISimpleFace", designFace));
        }

        public IEdge GetModelerEdge(IDesignEdge designEdge)
        {
            ISimpleEdge simpleEdge = designEdge as ISimpleEdge;
            if (simpleEdge != null)
                return simpleEdgeTable.GetKey(new EdgeFragment(simpleEdge.NominalSource, simpleEdge.FragmentIndex));
            throw Error.UnexpectedCaseException(string.Format("designEdge {0} is not an ISimpleEdge", designEdge));
        }

        /// <summary>
        /// Builds a new list on every access, holding the body faces that are in neither face
        /// table.
        /// </summary>
        public ICollection<IFace> LeftOverModelerFaces
        {
            get
            {
                List<IFace> leftOver = new List<IFace>();
                foreach (IFace face in ((IBodyWithFacesInternal)body).Faces)
                {
                    if (!simpleFaceTable.ContainsKey(face) && !blendFaceTable.ContainsKey(face))
                        leftOver.Add(face);
                }
                return leftOver;
            }
        }

        /// <summary>
        /// Builds a new list on every access, holding the body edges that have no simple edge
        /// entry.
        /// </summary>
        public ICollection<IEdge> LeftOverModelerEdges
        {
            get
            {
                List<IEdge> leftOver = new List<IEdge>();
                foreach (IEdge edge in ((IBodyWithEdgesInternal)body).Edges)
                {
                    if (!simpleEdgeTable.ContainsKey(edge))
                        leftOver.Add(edge);
                }
                return leftOver;
            }
        }

        #endregion

        #region Nested Types

        private class SimpleFaceCollection : ReadOnlyCollection<ISimpleFace>
        {
            readonly GeneratedForm form;

            public SimpleFaceCollection(GeneratedForm form)
            {
                this.form = form;
            }

            /// <summary>
            /// Membership is tested by fragment, so any simple face with the same nominal source
            /// and fragment index counts as contained.
            /// </summary>
            public override bool Contains(ISimpleFace item)
            {
                return form.simpleFaceTable.ContainsValue(new FaceFragment(item.NominalSource, item.FragmentIndex));
            }

            public override int Count
            {
                get { return form.simpleFaceTable.Count; }
            }

            /// <summary>
            /// Enumeration is lazy: each design face is requested from the parent part only as that
            /// item is read.
            /// </summary>
            public override IEnumerator<ISimpleFace> GetEnumerator()
            {
                IGeneratedPart genPart = form.owner.Parent;
                foreach (FaceFragment fragment in form.simpleFaceTable.Values)
                    yield return genPart.GetSimpleFace(fragment.OriginalFace, fragment.FragmentIndex);
            }
        }

        private class SimpleEdgeCollection : ReadOnlyCollection<ISimpleEdge>
        {
            readonly GeneratedForm form;

            public SimpleEdgeCollection(GeneratedForm form)
            {
                this.form = form;
            }

            public override bool Contains(ISimpleEdge item)
            {
                return form.simpleEdgeTable.ContainsValue(new EdgeFragment(item.NominalSource, item.FragmentIndex));
            }

            public override int Count
            {
                get { return form.simpleEdgeTable.Count; }
            }

            public override IEnumerator<ISimpleEdge> GetEnumerator()
            {
                IGeneratedPart genPart = form.owner.Parent;
                foreach (EdgeFragment fragment in form.simpleEdgeTable.Values)
                    yield return genPart.GetSimpleEdge(fragment.OriginalEdge, fragment.FragmentIndex);
            }
        }

        private class BlendFaceCollection : ReadOnlyCollection<IBlendFace>
        {
            readonly GeneratedForm form;

            public BlendFaceCollection(GeneratedForm form)
            {
                this.form = form;
            }

            public override bool Contains(IBlendFace item)
            {
                return form.blendFaceTable.ContainsValue(new EdgeFragment(item.NominalSource, item.FragmentIndex));
            }

            public override int Count
            {
                get { return form.blendFaceTable.Count; }
            }

            public override IEnumerator<IBlendFace> GetEnumerator()
            {
                IGeneratedPart genPart = form.owner.Parent;
                foreach (EdgeFragment fragment in form.blendFaceTable.Values)
                    yield return genPart.GetBlendFace(fragment.OriginalEdge, fragment.FragmentIndex);
            }
        }

        /// <summary>
        /// The base of the trackers below, which answer only the On... calls of the tracker
        /// interfaces they list: Start, Stop and Cancel do nothing and raw events are not wanted,
        /// as in SplitTracker and TemporaryForm.
        /// </summary>
        private abstract class Tracker : ITracker
        {
            public virtual bool WantRawEvents { get { return false; } }

            public virtual void Start(IModeler modeler)
            {
            }

            public virtual void Stop(IModeler modeler)
            {
            }

            public virtual void Cancel()
            {
            }
        }

        /// <summary>
        /// Keeps the edge fragment association when consumed edges are merged into a single edge.
        /// </summary>
        private class DeleteMergeableEdgesTracker : Tracker, IMergeEdgeTracker
        {
            readonly GeneratedForm form;

            public DeleteMergeableEdgesTracker(GeneratedForm form)
                : base()
            {
                this.form = form;
            }

            #region IMergeEdgeTracker Members

            public bool TrackMergeEdge
            {
                get { return true; }
            }

            /// <summary>
            /// Each consumed edge that carried a simple edge fragment hands it to result; the
            /// consumed edges' own entries stay until RemoveDeletedEdges drops them.
            /// </summary>
            public void OnMergeEdge(ICollection<IEdge> consumed, IEdge result)
            {
                foreach (IEdge edge in consumed)
                {
                    EdgeFragment source;
                    if (form.simpleEdgeTable.TryGetValue(edge, out source))
                        form.simpleEdgeTable.Add(result, source);
                }
            }

            #endregion
        }

        /// <summary>
        /// Custom tracker to get the edges created by imprinting a curve.
        /// </summary>
        class ImprintCurveTracker : Tracker, ISplitEdgeTracker, ICreateEdgeTracker
        {
            private LazyList<IEdge> createdEdges;
            public ICollection<IEdge> CreatedEdges
            {
                get
                {
                    return this.createdEdges.List;
                }
            }

            public bool TrackSplitEdge
            {
                get
                {
                    return true;
                }
            }

            /// <summary>
            /// Split edges are accepted but not recorded; only edges reported through OnCreateEdge
            /// are returned to ImprintEdge.
            /// </summary>
            public void OnSplitEdge(IEdge original, ICollection<IEdge> fragments)
            {
            }

            public bool TrackCreateEdge
            {
                get { return true; }
            }

            public void OnCreateEdge(IEdge edge)
            {
                this.createdEdges.Add(edge);
            }
        }

        /// <summary>
        /// This Tracker collects the face fragments produced when a face is split.
        /// </summary>
        class CustomSplitFaceTracker : Tracker, ISplitFaceTracker
        {
            readonly IFace face;
            /// <summary>
            /// This contains the face fragments produced by splitting.
            /// </summary>
            LazyList<IFace> fragments;

            public CustomSplitFaceTracker(IFace face)
            {
                this.face = face;
            }

            public ICollection<IFace> Fragments
            {
                get
                {
                    return this.fragments.List;
                }
            }

            public bool TrackSplitFace
            {
                get { return true; }
            }

            /// <summary>
            /// Records the fragments of a split face.
            /// </summary>
            /// <param name="original"></param>
            /// <param name="fragments"></param>
            public void OnSplitFace(IFace original, ICollection<IFace> fragments)
            {
                // Fragments of every split reported during one imprint are collected, whatever the
                // original; TrimFace only tests whether any arrived.
                this.fragments.AddRange(fragments);
            }
        }

        #endregion
    }
}
