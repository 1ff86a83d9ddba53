/*
 * Tracks what a geometric modelling operation does to the faces and edges of a target body and its
 * tool bodies, then moves, creates, splits, merges and deletes the nominal face and edge labels so
 * that they match the modeler's result. The modeler reports splits, merges, creations, deletions
 * and changes through the On* callbacks, and these only fill sets and multi-value maps. All
 * relabelling happens when the outermost Stop runs StopCore, in a fixed order where later steps
 * read sets that earlier steps extend. Start and Stop nest, and only the outermost pair
 * initializes or processes; Cancel turns that Stop into a reset. Snapshots taken in the
 * constructor (edge locations, tool face colors, face origins) are read back during processing,
 * and an optional nominal body tracker is told which items replace which.
 */
using System.Collections.Generic;
using OblaLio.Modeler;
using OblaLio.Collections;
using System;
using OblaLio.Geometry;
using System.Diagnostics;
using OblaLio.UserInterface;
using OblaLio.Properties;
using System.Drawing;
using System.Linq;
using OblaLio.Commands;

namespace OblaLio
{
    public class BodyTracker : IBodyTracker
    {
        /// <summary>
        /// The body that receives every created face and edge label and every new split fragment;
        /// Start refuses to begin when it is locked or disallows direct modification.
        /// </summary>
        readonly INominalBody targetBody;
        /// <summary>
        /// A private copy of the tool bodies passed in. DeleteIfEmptyOrSetModified removes emptied
        /// bodies from it, which is why StopCore walks an array snapshot of this list.
        /// </summary>
        protected List<INominalBody> toolBodies;
        /// <summary>
        /// When true, StopCore still transfers tool face properties onto the target but skips
        /// re-applying the tool faces' original color overrides.
        /// </summary>
        protected bool ignoreToolFaceColor;

        public bool IgnoreToolFaceColor
        {
            get { return ignoreToolFaceColor; }
            set { ignoreToolFaceColor = value; }
        }

        /// <summary>
        /// Set by Cancel only while exactly one Start is open, and cleared by the outermost Start.
        /// The outermost Stop reads it to choose between processing and resetting.
        /// </summary>
        protected bool canceled;
        /// <summary>
        /// When true, Reparent also passes the target body to ReparentLabels, alongside the tool
        /// bodies.
        /// </summary>
        protected bool expectLiveTool;
        /// <summary>
        /// Depth of open Start calls. Start increments it and Stop decrements it, and only the
        /// transition from zero to one, or from one to zero, does any work.
        /// </summary>
        protected int nesting;

        /// <summary>
        /// Optional receiver of survivor notifications; every use below is guarded by a null check,
        /// so leaving it null just skips those notifications.
        /// </summary>
        public INominalBodyTracker NominalBodyTracker
        {
            get; private set;
        }

        /// <summary>
        /// Each shorter constructor funnels into the main constructor with allowDisjoint false and,
        /// through the four-argument overload, an empty pre-event list.
        /// </summary>
        public BodyTracker(INominalBody targetBody, INominalBodyTracker nomBodyTracker,
            params INominalBody[] toolBodies)
            : this(/*allowDisjoint*/false, targetBody, toolBodies, nomBodyTracker)
        {
        }

        public BodyTracker(INominalBody targetBody,
                params INominalBody[] toolBodies)
            : this(/*allowDisjoint*/false, targetBody, toolBodies, null)
        {
        }

        public BodyTracker(INominalBody targetBody, ICollection<INominalBody> toolBodies,
                INominalBodyTracker nomBodyTracker = null)
            : this(/*allowDisjoint*/false, targetBody, toolBodies, nomBodyTracker)
        {
        }

        public BodyTracker(bool allowDisjoint, INominalBody targetBody, ICollection<INominalBody> toolBodies,
            INominalBodyTracker nominalBodyTracker = null)
            : this(allowDisjoint, targetBody, EmptyList<TrackerEvent>.Default, toolBodies, nominalBodyTracker)
        {
        }

        /// <summary>
        /// Pre-events from the constructor, kept so that InitializeCore can replay them after
        /// clearing state and every tracking session starts from the same point.
        /// </summary>
        protected List<TrackerEvent> startupEvents = new List<TrackerEvent>();
        /// <summary>
        /// Maps each modeler body to its nominal body. It is seeded with the target and tools, and
        /// separated or added bodies are registered later. GetNominalFace, GetNominalEdge and the
        /// reparenting code resolve bodies through it, and the indexer throws for unregistered
        /// bodies.
        /// </summary>
        protected Dictionary<IBody, INominalBody> modelerBodyToNominalBody = new Dictionary<IBody, INominalBody>();
        /// <summary>
        /// Original modeler face to the fragments reported by each split. A fragment may itself
        /// appear as a key after a later split, so GetTotalFragments follows the chain recursively.
        /// </summary>
        protected MultiValueDictionary<IFace, IFace> faceToFragments = new MultiValueDictionary<IFace, IFace>();
        /// <summary>
        /// Edge counterpart of faceToFragments, filled by OnSplitEdge and expanded by the edge
        /// overload of GetTotalFragments.
        /// </summary>
        protected MultiValueDictionary<IEdge, IEdge> edgeToFragments = new MultiValueDictionary<IEdge, IEdge>();
        /// <summary>
        /// Merge result edge to the edges it consumed; each consumed edge is also placed in
        /// deletedEdges by OnMergeEdge.
        /// </summary>
        protected MultiValueDictionary<IEdge, IEdge> mergedEdges = new MultiValueDictionary<IEdge, IEdge>();
        /// <summary>
        /// Merge result face to the faces it consumed; each consumed face is also placed in
        /// deletedFaces by OnMergeFace.
        /// </summary>
        protected MultiValueDictionary<IFace, IFace> mergedFaces = new MultiValueDictionary<IFace, IFace>();

        /// <summary>
        /// Nominal face of a split original to the nominal faces of its fragments, filled during
        /// ProcessSplitFaces.
        /// </summary>
        protected MultiValueDictionary<INominalFace, INominalFace> nomFaceToFragments =
            new MultiValueDictionary<INominalFace, INominalFace>();

        /// <summary>
        /// Nominal edge counterpart of nomFaceToFragments; it is cleared with the rest of the
        /// session state.
        /// </summary>
        protected MultiValueDictionary<INominalEdge, INominalEdge> nomEdgeToFragments =
            new MultiValueDictionary<INominalEdge, INominalEdge>();

        /// <summary>
        /// Nominal edge labelling a merge result to each different nominal edge it absorbed.
        /// ProcessMergedEdges reports these pairs to the nominal body tracker.
        /// </summary>
        protected MultiValueDictionary<INominalEdge, INominalEdge> mergedNomEdges =
            new MultiValueDictionary<INominalEdge, INominalEdge>();

        /// <summary>
        /// Nominal face labelling a merge result to each different nominal face it absorbed.
        /// ProcessMergedFaces reports these pairs to the nominal body tracker.
        /// </summary>
        protected MultiValueDictionary<INominalFace, INominalFace> mergedNomFaces =
            new MultiValueDictionary<INominalFace, INominalFace>();

        /// <summary>
        /// New nominal fragment face to the nominal face it was split from. StopCore uses it to
        /// reach a fragment's tool body of origin, and it is passed to TransferFaceProperties and
        /// OnFacesSeparated.
        /// </summary>
        protected Dictionary<INominalFace, INominalFace> faceFragmentToOriginal = new Dictionary<INominalFace, INominalFace>();
        /// <summary>
        /// New nominal fragment edge to the nominal edge it was split from; ProcessSplitEdges
        /// inverts it for the nominal body tracker.
        /// </summary>
        protected Dictionary<INominalEdge, INominalEdge> edgeFragmentToOriginal = new Dictionary<INominalEdge, INominalEdge>();
        /// <summary>
        /// Tool body faces to the tool body that owned them at construction. Target faces are never
        /// entered, so the property transfer in StopCore ignores faces that were already on the
        /// target.
        /// </summary>
        protected Dictionary<INominalFace, INominalBody> faceToOriginalBody = new Dictionary<INominalFace, INominalBody>();


        /// <summary>
        /// Faces reported by OnCreateFace. ProcessCreatedFaces labels each one on the target, and
        /// SpreadFaceColorToCreatedFaces colors them.
        /// </summary>
        protected Set<IFace> createdFaces = new Set<IFace>();
        /// <summary>
        /// Faces to unlabel in ProcessDeletedFaces. It is fed by deletions and merges, extended by
        /// created or split faces that did not survive, and reduced by merge survivors.
        /// </summary>
        protected Set<IFace> deletedFaces = new Set<IFace>();
        /// <summary>
        /// Edges reported by OnCreateEdge; each one gets a fresh nominal edge on the target in
        /// ProcessCreatedEdges.
        /// </summary>
        protected Set<IEdge> createdEdges = new Set<IEdge>();
        /// <summary>
        /// Edges to unlabel in ProcessDeletedEdges. It is fed by deletions and merges, extended by
        /// created edges that did not survive, and reduced by merge survivors.
        /// </summary>
        protected Set<IEdge> deletedEdges = new Set<IEdge>();
        /// <summary>
        /// Faces whose nominal faces get SetModified in ProcessChangedFaces. Several edge steps add
        /// the faces of touched edges, so it must be read last.
        /// </summary>
        protected Set<IFace> changedFaces = new Set<IFace>();
        /// <summary>
        /// Edges whose nominal edges get SetModified in ProcessChangedEdges, which also pushes
        /// their faces into changedFaces.
        /// </summary>
        protected Set<IEdge> changedEdges = new Set<IEdge>();
        /// <summary>
        /// Location of every edge of every registered body, captured at construction. Whenever a
        /// nominal edge is put on a different modeler edge, the recorded location is passed to
        /// HandleReversed.
        /// </summary>
        protected Dictionary<INominalEdge, EdgeLocation> initialEdgeLocations = new Dictionary<INominalEdge, EdgeLocation>();

        /// <summary>
        /// Only tool faces that carried their own non-empty color override at construction.
        /// StopCore compares these values against the current override.
        /// </summary>
        protected Dictionary<INominalFace, Color> initialFaceColors = new Dictionary<INominalFace, Color>();

        /// <summary>
        /// Preferred survivor edges; the list index is the priority, and a lower index wins when a
        /// merge involves several preferred edges.
        /// </summary>
        protected readonly FastIndexList<INominalEdge> preferredEdgesForMerging = new FastIndexList<INominalEdge>();
        /// <summary>
        /// Preferred survivor faces, ranked by list index in the same way as the preferred edges.
        /// </summary>
        protected readonly FastIndexList<INominalFace> preferredFacesForMerging = new FastIndexList<INominalFace>();
        /// <summary>
        /// Nominal faces whose modeler faces carry a user-defined "none" fillet flag. It is
        /// gathered at Start, extended to split and merge results, and re-applied at the end of
        /// StopCore.
        /// </summary>
        protected readonly Set<INominalFace> userDefinedNoneFilletFaces = new Set<INominalFace>();
        /// <summary>
        /// Starts true so that the first Start skips InitializeCore and keeps the state built by
        /// the constructor, including the already applied pre-events. Stop sets it false so that
        /// the next outermost Start resets state.
        /// </summary>
        protected bool initialized = true;

        public BodyTracker(bool allowDisjoint, INominalBody targetBody, IList<TrackerEvent> preEvents,
            ICollection<INominalBody> toolBodies, INominalBodyTracker nominalBodyTracker = null)
        {
            this.NominalBodyTracker = nominalBodyTracker;
            Argument.IsNotNull("targetBody", targetBody);
            Argument.IsNotNull("toolBodies", toolBodies);

            this.targetBody = targetBody;
            // Copying here keeps the caller's collection unaffected when empty tool bodies are
            // removed later.
            this.toolBodies = new List<INominalBody>(toolBodies);
            // Registering the target and every tool before the snapshot loop lets the loop below
            // cover all of them through the map values.
            modelerBodyToNominalBody[targetBody.Form.Body] = targetBody;

            foreach (var toolBody in toolBodies)
            {
                modelerBodyToNominalBody[toolBody.Form.Body] = toolBody;
            }

            // Iterating the map values visits each distinct registered body once, even if two
            // nominal bodies share a modeler body key.
            foreach (var nomBody in modelerBodyToNominalBody.Values)
            {
                foreach (var nomEdge in nomBody.Edges)
                {
                    initialEdgeLocations[nomEdge] = nomEdge.GetLocation();
                }
                // Only tool faces are recorded, so StopCore can tell a face that came from a tool
                // from one the target already had.
                if (nomBody != targetBody)
                {
                    foreach (var nomFace in nomBody.Faces)
                    {
                        faceToOriginalBody[nomFace] = nomBody;
                        // Passing ignoreBodyColor true captures only the face's own override; a
                        // color inherited from the body never counts as a face color here.
                        var color = GetFaceColorOverride(nomFace, null, /*ignoreBodyColor*/true);
                        if (color != Color.Empty)
                        {
                            initialFaceColors[nomFace] = color;
                        }
                    }
                }
            }

            // Events run after all snapshots are taken and are also stored, so that InitializeCore
            // can replay them identically.
            foreach (var trackerEvent in preEvents)
            {
                startupEvents.Add(trackerEvent);
                trackerEvent.Apply(this);
            }
        }

        /// <summary>
        /// Resolves a face color in this order: empty for a dead face, then the face's own
        /// override, then empty if body colors are ignored, then the parent body's surface color,
        /// then the parent's color override. For example, a live face with no override on a body
        /// with a surface color yields that surface color, unless ignoreBodyColor is true.
        /// </summary>
        static Color GetFaceColorOverride(INominalFace nomFace, IHasVisualOverride overrides, bool ignoreBodyColor)
        {
            if (!nomFace.IsAlive())
            {
                return Color.Empty;
            }

            Color? color = nomFace.GetOverrideColor(overrides);
            if (color != null)
            {
                return color.Value;
            }

            if (ignoreBodyColor)
            {
                return Color.Empty;
            }

            var result = Color.Empty;
            if (!SurfaceColor.TryGetSurfaceColor(nomFace.Parent, out result))
            {
                color = nomFace.Parent.GetColorOverride(overrides);
                if (color != null)
                {
                    result = color.Value;
                }
            }

            return result;
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Guards InitializeCore so that it runs once per session; initialized is set true only
        /// after the reset has finished.
        /// </summary>
        void Initialize()
        {
            if (initialized)
            {
                return;
            }

            InitializeCore();
            initialized = true;
        }

        /// <summary>
        /// Clears every per-session fragment, merge, create, delete and change record, then replays
        /// the startup events. The body map, initial edge locations, initial face colors, face
        /// origins and preferred survivor lists are left as they are, so they carry over between
        /// sessions.
        /// </summary>
        protected virtual void InitializeCore()
        {
            faceToFragments.Clear();
            nomFaceToFragments.Clear();
            nomEdgeToFragments.Clear();
            faceFragmentToOriginal.Clear();
            edgeFragmentToOriginal.Clear();

            edgeToFragments.Clear();
            mergedEdges.Clear();
            mergedNomEdges.Clear();
            mergedFaces.Clear();
            mergedNomFaces.Clear();
            deletedFaces.Clear();
            deletedEdges.Clear();
            createdFaces.Clear();
            createdEdges.Clear();
            changedFaces.Clear();
            changedEdges.Clear();

            userDefinedNoneFilletFaces.Clear();

            foreach (TrackerEvent trackerEvent in startupEvents)
            {
                trackerEvent.Apply(this);
            }
        }

        /// <summary>
        /// Snapshot taken at Start of live faces, on the target and tools, whose modeler face
        /// carries a user-defined "none" fillet; skipped bodies and faces are those no longer
        /// alive.
        /// </summary>
        void CollectUserDefinedNoneFilletFaces()
        {
            foreach (var nomBody in Walk.Over<INominalBody>(targetBody.Array(), toolBodies))
            {
                if (!nomBody.IsAlive())
                {
                    continue;
                }

                foreach (var nomFace in nomBody.Faces)
                {
                    // Faces without a live modeler face are skipped because FilletInfo is read
                    // from the modeler face.
                    if (!nomFace.IsAlive() || nomFace.ModelerFace == null || nomFace.ModelerFace.IsDeleted)
                    {
                        continue;
                    }

                    var filletInfo = nomFace.ModelerFace.FilletInfo;
                    if (filletInfo != null && filletInfo.IsUserDefinedNone)
                    {
                        userDefinedNoneFilletFaces.Add(nomFace);
                    }
                }
            }
        }

        /// <summary>
        /// Runs last in StopCore. Any alive face in the set, including split fragments and merge
        /// survivors added during processing, gets the user-defined "none" fillet flag back if its
        /// modeler face lost it.
        /// </summary>
        void ProcessUserDefinedNoneFilletFaces()
        {
            foreach (var nomFace in userDefinedNoneFilletFaces)
            {
                if (nomFace.IsAlive())
                {
                    var filletInfo = nomFace.ModelerFace.FilletInfo;
                    if (filletInfo == null || !filletInfo.IsUserDefinedNone)
                    {
                        nomFace.ModelerFace.FilletInfo = FilletInfo.UserDefinedNone;
                    }
                }
            }
        }

        /// <summary>
        /// Use to track where spare faces are being added during debugging.
        /// </summary>
        [Conditional("DEBUG")]
        public void RecordSpareFaceLabel(INominalFace nomFace, bool add)
        {
            // Calls to this method are removed by the compiler unless DEBUG is defined, as with
            // every Conditional("DEBUG") method here.
            Debug.WriteLineFormat("{0} spare label {1}", add ? "+" : "-", nomFace.Id);
        }

        /// <summary>
        /// Use to track where spare edges are being added during debugging.
        /// </summary>
        [Conditional("DEBUG")]
        public void RecordSpareEdgeLabel(INominalEdge nomEdge)
        {
            Debug.WriteLineFormat("+ spare label {0}", nomEdge.Id);
        }

        [Conditional("DEBUG")]
        protected void AssertBodyIsFullyLabeled(INominalBody nomBody)
        {
        }

        [Conditional("DEBUG")]
        public void AssertBodiesAreFullyLabeled()
        {
            // Visits every registered body, including separated and added ones, not just the
            // target and tools.
            foreach (var body in modelerBodyToNominalBody.Values)
            {
                AssertBodyIsFullyLabeled(body);
            }
        }

        public bool IsInProgress
        {
            // True between construction or a reset and the outermost Stop, unless Cancel was
            // called.
            get { return initialized && !canceled; }
        }

        protected bool Canceled
        {
            get { return canceled; }
        }

        protected Dictionary<IBody, INominalBody> ModelerBodyToNominalBody
        {
            get { return modelerBodyToNominalBody; }
        }

        public MultiValueDictionary<IFace, IFace> FaceToFragments
        {
            get { return faceToFragments; }
        }

        public MultiValueDictionary<INominalFace, INominalFace> NomFaceToFragments
        {
            get { return nomFaceToFragments; }
        }

        public MultiValueDictionary<IEdge, IEdge> EdgeToFragments
        {
            get { return edgeToFragments; }
        }

        protected INominalBody TargetBody
        {
            get { return targetBody; }
        }

        public ICollection<INominalBody> CreatedBodies
        {
            get
            {
                // Every map entry beyond the target and tools is a body this tracker created. For
                // example, a target, two tools and three separated bodies give 6 - 3 = 3, and a
                // result of zero returns the shared empty collection without scanning.
                int size = modelerBodyToNominalBody.Count - (toolBodies.Count + 1);
                if (size == 0)
                {
                    return EmptyCollection<INominalBody>.Default;
                }
                else
                {
                    var result = new List<INominalBody>(size);
                    foreach (var nominalBody in modelerBodyToNominalBody.Values)
                    {
                        // Bodies registered by AddAdditionalToolBodies are not put in toolBodies,
                        // so they are counted here too.
                        if (nominalBody != targetBody && !toolBodies.Contains(nominalBody))
                        {
                            result.Add(nominalBody);
                        }
                    }
                    return result;
                }
            }
        }

        public ICollection<INominalBody> SeparateBodies()
        {
            return SeparateBodies(null, false, false);
        }

        public ICollection<INominalBody> SeparateBodies(bool inheritPresentation)
        {
            return SeparateBodies(null, false, inheritPresentation);
        }

        /// <summary>
        /// Splits the target's disjoint lumps into new nominal bodies, moves their labels across,
        /// and returns every body created so far, not only those from this call. The virtual hook
        /// runs first, even when the target is deleted or has nothing to separate.
        /// </summary>
        public ICollection<INominalBody> SeparateBodies(IPart part, bool rearrangeLumps, bool inheritPresentation)
        {
            OnSeparateBodies();
            if (!targetBody.IsDeleted)
            {
                var separated = targetBody.Form.Body.SeparateDisjoint(rearrangeLumps);
                if (separated.Count > 0)
                {
                    // A part from another document is discarded, so the new bodies fall back to
                    // the target's parent.
                    if ((part != null) && part.Definition.Document != targetBody.Definition.Document)
                    {
                        part = null;
                    }

                    var newParent = part ?? targetBody.Parent;
                    var createdBodies = new List<INominalBody>();
                    foreach (var newBody in separated)
                    {
                        var nominalBody = targetBody.CreateNewBody(newParent, newBody, LabelOptions.None);
                        // Registering each new modeler body before ReparentLabels is required,
                        // because the reparenting code looks the owning body up in this map.
                        modelerBodyToNominalBody[newBody] = nominalBody;
                        createdBodies.Add(nominalBody);
                    }
                    // Runs with beforeProcess false, so both face and edge labels whose modeler
                    // entities now lie in a separated body are moved or recreated there.
                    ReparentLabels(new[] { targetBody });

                    if (inheritPresentation)
                    {
                        NominalBody.InheritPresentation(targetBody, createdBodies);
                    }

                    if (NominalBodyTracker != null)
                    {
                        var original = targetBody.Moniker;
                        // The target is listed among the survivors together with the new bodies,
                        // because it keeps the lump that stayed behind.
                        var newBodies = new List<INominalBody>(createdBodies) { targetBody };
                        NominalBodyTracker.PutItemToSurvivors(targetBody, newBodies);
                    }

                    targetBody.OnFacesSeparated(createdBodies, faceFragmentToOriginal);
                }
            }
            return CreatedBodies;
        }

        /// <summary>
        /// Wraps extra modeler bodies as nominal bodies under the target's parent and registers
        /// them in the body map, so that their faces and edges resolve. It returns only this call's
        /// bodies, or an empty collection when the target is deleted or none are given.
        /// </summary>
        public ICollection<INominalBody> AddAdditionalToolBodies(ICollection<ISolidBody> newBodies, bool inheritPresentation)
        {
            if (!targetBody.IsDeleted)
            {
                var createdBodies = new List<INominalBody>();
                if (newBodies.Count > 0)
                {
                    var newParent = targetBody.Parent;
                    foreach (var newBody in newBodies)
                    {
                        var nominalBody = NominalBody.Create(newParent, newBody, LabelOptions.None);
                        modelerBodyToNominalBody[newBody] = nominalBody;
                        createdBodies.Add(nominalBody);
                    }

                    if (inheritPresentation)
                    {
                        NominalBody.InheritPresentation(targetBody, createdBodies);
                    }

                    return createdBodies;
                }
            }
            return EmptyCollection<INominalBody>.Default;
        }

        protected virtual void OnSeparateBodies()
        {
        }

        /// <summary>
        /// Finds the nominal face labelling a modeler face. It first asks the registered owner of a
        /// live face, then scans every other registered body, and returns null if none of them
        /// labels the face. A deleted face skips straight to the scan.
        /// </summary>
        protected INominalFace GetNominalFace(IFace face)
        {
            INominalBody nomBody;
            if (face.IsDeleted)
            {
                nomBody = null;
            }
            else
            {
                var solid = face.Body as ISolidBody;
                if (solid == null)
                {
                    // A face on a non-solid body cannot be looked up in the body map, so the
                    // operation aborts with an empty-message command exception.
                    throw CommandException.Create(string.Empty);
                }

                if (!modelerBodyToNominalBody.ContainsKey(solid))
                {
                    // The unregistered solid is disposed before aborting.
                    solid.Dispose();
                    throw CommandException.Create(string.Empty);
                }

                nomBody = modelerBodyToNominalBody[face.Body];
            }

            if (nomBody != null)
            {
                var result = nomBody.Form.GetDesignFace(face);
                if (result != null)
                {
                    return result;
                }
            }

            // fallback if the face is not in the expected body, check all bodies
            // this should not happen, unless there is a coding error in the tracker.
            foreach (var body in modelerBodyToNominalBody.Values)
            {
                if (body != nomBody)
                {
                    var result = body.Form.GetDesignFace(face);
                    if (result != null)
                    {
                        return result;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Edge counterpart of GetNominalFace, with the same owner-first lookup, fallback scan and
        /// exceptions.
        /// </summary>
        internal INominalEdge GetNominalEdge(IEdge edge)
        {
            INominalBody nomBody;
            if (edge.IsDeleted)
            {
                nomBody = null;
            }
            else
            {
                var solid = edge.Body as ISolidBody;
                if (solid == null)
                {
                    throw CommandException.Create(string.Empty);
                }

                if (!modelerBodyToNominalBody.ContainsKey(solid))
                {
                    solid.Dispose();
                    throw CommandException.Create(string.Empty);
                }

                nomBody = modelerBodyToNominalBody[edge.Body];
            }

            if (nomBody != null)
            {
                var result = nomBody.Form.GetDesignEdge(edge);
                if (result != null)
                {
                    return result;
                }
            }

            // fallback if the edge is not in the expected body, check all bodies
            // this should not happen, unless there is a coding error in the tracker.
            foreach (var body in modelerBodyToNominalBody.Values)
            {
                if (body != nomBody)
                {
                    var result = body.Form.GetDesignEdge(edge);
                    if (result != null)
                    {
                        return result;
                    }
                }
            }

            return null;
        }

        public ICollection<IFace> CreatedFaces
        {
            get
            {
                // Live created faces plus live split fragments; a face that was both created and
                // split can appear twice.
                List<IFace> result = new List<IFace>();
                foreach (var face in createdFaces)
                {
                    if (!face.IsDeleted)
                    {
                        result.Add(face);
                    }
                }

                foreach (var pair in faceToFragments)
                {
                    foreach (var fragment in pair.Value)
                    {
                        if (!fragment.IsDeleted)
                        {
                            result.Add(fragment);
                        }
                    }
                }

                return result;
            }
        }

        public ICollection<IEdge> CreatedEdges
        {
            get
            {
                List<IEdge> result = new List<IEdge>();
                foreach (var edge in createdEdges)
                {
                    if (!edge.IsDeleted)
                    {
                        result.Add(edge);
                    }
                }

                foreach (var pair in edgeToFragments)
                {
                    foreach (var fragment in pair.Value)
                    {
                        if (!fragment.IsDeleted)
                        {
                            result.Add(fragment);
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Returns the live internal set, so a caller sees later additions and any change the
        /// caller makes affects processing.
        /// </summary>
        public ICollection<IFace> DeletedFaces
        {
            get { return deletedFaces; }
        }

        public ICollection<IEdge> DeletedEdges
        {
            get { return deletedEdges; }
        }

        public ICollection<IFace> ChangedFaces
        {
            get
            {
                // Unlike DeletedFaces, this returns a fresh list filtered to faces that still
                // exist.
                List<IFace> result = new List<IFace>();
                foreach (var face in changedFaces)
                {
                    if (!face.IsDeleted)
                    {
                        result.Add(face);
                    }
                }
                return result;
            }
        }

        public ICollection<IEdge> ChangedEdges
        {
            get
            {
                List<IEdge> result = new List<IEdge>();
                foreach (var edge in changedEdges)
                {
                    if (!edge.IsDeleted)
                    {
                        result.Add(edge);
                    }
                }
                return result;
            }
        }

        public MultiValueDictionary<IEdge, IEdge> MergedEdges
        {
            get
            {
                // Returns a copy, so callers cannot change the map that ProcessMergedEdges reads.
                MultiValueDictionary<IEdge, IEdge> result = new MultiValueDictionary<IEdge, IEdge>();
                foreach (var pair in mergedEdges)
                {
                    foreach (var value in pair.Value)
                    {
                        result.Add(pair.Key, value);
                    }
                }
                return result;
            }
        }

        public MultiValueDictionary<INominalEdge, INominalEdge> MergedNomEdges
        {
            get
            {
                var result = new MultiValueDictionary<INominalEdge, INominalEdge>();
                foreach (var pair in mergedNomEdges)
                {
                    foreach (var value in pair.Value)
                    {
                        result.Add(pair.Key, value);
                    }
                }
                return result;
            }
        }

        public MultiValueDictionary<IFace, IFace> MergedFaces
        {
            get
            {
                MultiValueDictionary<IFace, IFace> result = new MultiValueDictionary<IFace, IFace>();
                foreach (var pair in mergedFaces)
                {
                    foreach (var value in pair.Value)
                    {
                        result.Add(pair.Key, value);
                    }
                }
                return result;
            }
        }

        public MultiValueDictionary<INominalFace, INominalFace> MergedNomFaces
        {
            get
            {
                var result = new MultiValueDictionary<INominalFace, INominalFace>();
                foreach (var pair in mergedNomFaces)
                {
                    foreach (var value in pair.Value)
                    {
                        result.Add(pair.Key, value);
                    }
                }
                return result;
            }
        }

        public Dictionary<INominalFace, INominalFace> FaceFragmentToOriginal
        {
            get { return faceFragmentToOriginal; }
        }

        public Dictionary<INominalEdge, INominalEdge> EdgeFragmentToOriginal
        {
            get { return edgeFragmentToOriginal; }
        }

        /// <summary>
        /// True as soon as any given tool face or edge still exists after the operation; empty sets
        /// give false.
        /// </summary>
        public bool IsNewGeometryAdded(Set<IFace> toolFaces, Set<IEdge> toolEdges)
        {
            foreach (var face in toolFaces)
            {
                if (!face.IsDeleted)
                {
                    return true;
                }
            }
            foreach (var edge in toolEdges)
            {
                if (!edge.IsDeleted)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True if anything deleted was neither created during the operation nor one of the given
        /// tool entities. For example, a deleted original target face returns true, while a created
        /// face that later vanished does not.
        /// </summary>
        public bool IsOldGeometryDeleted(Set<IFace> toolFaces, Set<IEdge> toolEdges)
        {
            foreach (var face in deletedFaces)
            {
                if (!createdFaces.Contains(face) && !toolFaces.Contains(face))
                {
                    return true;
                }
            }
            foreach (var edge in deletedEdges)
            {
                if (!createdEdges.Contains(edge) && !toolEdges.Contains(edge))
                {
                    return true;
                }
            }
            return false;
        }

        #region ITracker Members

        /// <summary>
        /// Each Track* property returns true, so the modeler reports every kind of split, merge,
        /// create, delete and change to this tracker.
        /// </summary>
        public bool TrackSplitFace
        {
            get { return true; }
        }

        public void OnSplitFace(IFace original, ICollection<IFace> fragments)
        {
            // Only recorded here; labels are not touched until ProcessSplitFaces runs in StopCore.
            faceToFragments.AddRange(original, fragments);
        }

        public bool TrackSplitEdge
        {
            get { return true; }
        }

        public void OnSplitEdge(IEdge original, ICollection<IEdge> fragments)
        {
            edgeToFragments.AddRange(original, fragments);
        }

        public bool TrackMergeFace
        {
            get { return true; }
        }

        /// <summary>
        /// The result maps to every consumed face, and all consumed faces are marked deleted;
        /// ProcessMergedFaces later takes the chosen survivor back out of deletedFaces.
        /// </summary>
        public void OnMergeFace(ICollection<IFace> consumed, IFace result)
        {
            foreach (var face in consumed)
            {
                mergedFaces.Add(result, face);
            }
            deletedFaces.AddRange(consumed);
        }

        public bool TrackMergeEdge
        {
            get { return true; }
        }

        /// <summary>
        /// Edge counterpart of OnMergeFace; ProcessMergedEdges may remove the surviving consumed
        /// edge from deletedEdges.
        /// </summary>
        public void OnMergeEdge(ICollection<IEdge> consumed, IEdge result)
        {
            foreach (var edge in consumed)
            {
                mergedEdges.Add(result, edge);
            }
            deletedEdges.AddRange(consumed);
        }

        #endregion

        #region ICreateFaceTracker Members

        public bool TrackCreateFace
        {
            get { return true; }
        }

        public void OnCreateFace(IFace face)
        {
            // Recorded only; ProcessCreatedFaces labels the face later and also handles faces that
            // are already deleted by then.
            createdFaces.Add(face);
        }

        #endregion

        #region ICreateEdgeTracker Members

        public bool TrackCreateEdge
        {
            get { return true; }
        }

        public void OnCreateEdge(IEdge edge)
        {
            createdEdges.Add(edge);
        }

        #endregion

        #region IDeleteFaceTracker Members

        public bool TrackDeleteFace
        {
            get { return true; }
        }

        public void OnDeleteFace(IFace modelerFace)
        {
            deletedFaces.Add(modelerFace);
        }

        #endregion

        #region IDeleteEdgeTracker Members

        public bool TrackDeleteEdge
        {
            get { return true; }
        }

        public void OnDeleteEdge(IEdge modelerEdge)
        {
            deletedEdges.Add(modelerEdge);
        }

        #endregion

        #region IChangeFaceTracker Members

        public bool TrackChangeFace
        {
            get { return true; }
        }

        public void OnChangeFace(IFace modelerFace)
        {
            changedFaces.Add(modelerFace);
        }

        /// <summary>
        /// Marks the nominal face of each changed face as modified; faces that no longer resolve to
        /// a nominal face are skipped.
        /// </summary>
        public void ProcessChangedFaces()
        {
            foreach (var face in changedFaces)
            {
                var nomFace = GetNominalFace(face);
                if (nomFace != null)
                {
                    nomFace.SetModified();
                }
            }
        }

        #endregion

        #region IChangeEdgeTracker Members

        public bool TrackChangeEdge
        {
            get { return true; }
        }

        public virtual void OnChangeEdge(IEdge modelerEdge)
        {
            changedEdges.Add(modelerEdge);
        }

        /// <summary>
        /// Must run before ProcessChangedFaces, because it adds the faces of every live changed
        /// edge to changedFaces.
        /// </summary>
        public void ProcessChangedEdges()
        {
            foreach (var edge in changedEdges)
            {
                var nomEdge = GetNominalEdge(edge);
                if (nomEdge != null)
                {
                    nomEdge.SetModified();
                }
                if (!edge.IsDeleted)
                {
                    changedFaces.AddRange(edge.Faces);
                }
            }
        }

        #endregion

        public bool WantRawEvents
        {
            // Tells the modeler that this tracker only needs the summarized events above.
            get { return false; }
        }

        /// <summary>
        /// Opens a tracking session. The permission and lock checks run on every call and throw
        /// before nesting changes. Only the outermost call resets state, gathers fillet flags and
        /// clears a previous cancel.
        /// </summary>
        public void Start(IModeler modeler)
        {
            string message;
            if (targetBody != null && !targetBody.IsDirectGeometryModificationAllowed(out message))
            {
                throw CommandException.Create(message);
            }

            if (targetBody != null && BodyIsLocked(targetBody))
            {
                throw CommandException.Create(Resources.CannotModifyLockedBody, targetBody);
            }

            // Post-increment: the first Start sees 0 and continues; nested Starts only deepen the
            // count.
            if (this.nesting++ > 0)
            {
                return;
            }

            Initialize();
            CollectUserDefinedNoneFilletFaces();
            canceled = false;
        }

        static bool BodyIsLocked(INominalBody nomBody)
        {
            // A body counts as locked if it is itself locked or its whole document is.
            return NominalHelper.IsLocked(nomBody) || nomBody.Context.Document.IsLocked;
        }

        /// <summary>
        /// Closes a tracking session. Only the call that brings nesting back to zero acts: it
        /// either discards the session through a reset or applies the recorded changes through
        /// StopCore.
        /// </summary>
        public void Stop(IModeler modeler)
        {
            if (--this.nesting > 0)
            {
                return;
            }

            // Clearing the flag first lets Initialize really run InitializeCore in the canceled
            // branch, and makes the next outermost Start reset state.
            this.initialized = false;
            if (canceled)
            {
                Initialize(); // Clean up
            }
            else
            {
                StopCore(modeler);
            }
        }

        /// <summary>
        /// Order matters. The created steps must run before the deleted steps, because created
        /// entities that vanished are queued for deletion. The split and merge steps adjust
        /// deletedFaces and deletedEdges before those sets are processed. Every edge step and
        /// ProcessChangedEdges add to changedFaces, so ProcessChangedFaces runs last.
        /// </summary>
        protected virtual void StopCore(IModeler modeler)
        {
            // With beforeProcess true, only face labels whose modeler faces still exist but now
            // sit in another tool body are moved, and the target itself is never deleted at this
            // stage.
            Reparent(true);
            ProcessCreatedFaces();
            ProcessSplitFaces();
            ProcessMergedFaces();
            ProcessDeletedFaces();
            ProcessCreatedEdges();
            ProcessSplitEdges();
            ProcessMergedEdges();
            ProcessDeletedEdges();
            ProcessChangedEdges();
            ProcessChangedFaces();

            // For each face now on the target, walk back one split level to its original face and,
            // if that face came from a still live tool body, copy the tool face's properties onto
            // the target face.
            if (!targetBody.IsDeleted)
            {
                // transfer the faces properties, but ignore the faces that existed prior
                // to the boolean operation
                foreach (INominalFace nomFace in targetBody.Faces)
                {
                    var original = nomFace;
                    if (faceFragmentToOriginal.ContainsKey(original))
                    {
                        original = faceFragmentToOriginal[original];
                    }

                    if (faceToOriginalBody.ContainsKey(original))
                    {
                        var originalBody = faceToOriginalBody[original];
                        if (originalBody != targetBody && !originalBody.IsDeleted)
                        {
                            originalBody.TransferFaceProperties(targetBody, nomFace, faceFragmentToOriginal);

                            if (!this.IgnoreToolFaceColor)
                            {
                                // Make sure the target face color overrides ignore body color.
                                // Note: by transferring properties we might have coped original
                                // code from transferring body color, we need to make sure to
                                // always preserve a face color override that originates from the
                                // face color override collection.
                                Color originalColor = Color.Empty;
                                
                                var actualFaceColor = GetFaceColorOverride(original, null, /*ignoreBodyColor*/true);

                                // Only tool faces with an initial color are considered. If the
                                // transfer left a different non-empty override, the initial color
                                // is re-applied to the target face; for example, initial red and
                                // current blue gives red, while current empty changes nothing.
                                if (initialFaceColors.TryGetValue(original, out originalColor))
                                {
                                    if (originalColor != actualFaceColor)
                                    {
                                        if (actualFaceColor != Color.Empty)
                                        {
                                            targetBody.Parent.AddFaceColorOverride(nomFace, originalColor);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // With beforeProcess false, this deletes an emptied target or moves both face and edge
            // labels that ended up in other bodies.
            Reparent(false);

            // ToArray is needed because DeleteIfEmptyOrSetModified removes emptied bodies from
            // toolBodies during the loop.
            foreach (var toolBody in this.toolBodies.ToArray())
            {
                DeleteIfEmptyOrSetModified(toolBody);
            }

            // Runs after labels are final, because it reads nominal faces and their neighbours.
            SpreadFaceColorToCreatedFaces();
            ProcessUserDefinedNoneFilletFaces();
        }

        /// <summary>
        /// An empty or deleted target body is deleted only in the after pass. Otherwise the labels
        /// of the tool bodies, and of the target when expectLiveTool is set, are reparented, and
        /// the target is marked modified.
        /// </summary>
        protected void Reparent(bool beforeProcess)
        {
            var bodyAfter = targetBody.Form.Body;
            if (bodyAfter.IsDeleted || bodyAfter.IsEmpty)
            {
                if (!beforeProcess)
                {
                    targetBody.Delete();
                }
            }
            else
            {
                List<INominalBody> nomBodies;
                if (!expectLiveTool)
                {
                    nomBodies = toolBodies;
                }
                else
                {
                    nomBodies = new List<INominalBody>(toolBodies);
                    nomBodies.Add(targetBody); // to avoid ReparentLabels crash while carring target body from Face to edge
                }
                ReparentLabels(nomBodies, beforeProcess);
                targetBody.SetModified();
            }
        }

        /// <summary>
        /// Colors live created faces from their pre-existing neighbours. A face whose non-created
        /// neighbours all share one color takes it, and a face with any uncolored or disagreeing
        /// neighbour stays uncolored. Faces whose neighbours are all created faces are deferred to
        /// the loop below. For example, a created face next to a red old face and another created
        /// face turns red.
        /// </summary>
        protected void SpreadFaceColorToCreatedFaces()
        {
            var faces = new List<INominalFace>(this.createdFaces.Count);
            var neighbours = new Dictionary<INominalFace, ICollection<INominalFace>>();
            foreach (var face in this.createdFaces)
            {
                if (!face.IsDeleted)
                {
                    // The indexer throws if a created face lies on a body that is not registered.
                    var parent = this.modelerBodyToNominalBody[face.Body];
                    var nominalFace = parent.Form.GetDesignFace(face);
                    IFaceColor faceColor;
                    int neighbourCount = 0;
                    Color neighbourColor = Color.Empty;
                    var allNeighbours = nominalFace.AdjacentFaces;
                    foreach (var neighbourNomFace in allNeighbours)
                    {
                        if (this.createdFaces.Contains(neighbourNomFace.ModelerFace))
                        {
                            ++neighbourCount;
                        }
                        else if (!FaceColor.TryGetFaceColor(neighbourNomFace, out faceColor))
                        {
                            neighbourColor = Color.Empty;
                            break;
                        }
                        else if (neighbourColor.IsEmpty)
                        {
                            neighbourColor = faceColor.Color;
                        }
                        else if (neighbourColor != faceColor.Color)
                        {
                            neighbourColor = Color.Empty;
                            break;
                        }
                    }
                    if (!neighbourColor.IsEmpty)
                    {
                        parent.Parent.AddFaceColorOverride(nominalFace, neighbourColor);
                    }
                    else if (neighbourCount == nominalFace.AdjacentFaces.Count)
                    {
                        faces.Add(nominalFace);
                        neighbours.Add(nominalFace, allNeighbours);
                    }
                }
            }

            // Each pass colors at most one deferred face, the first one with any colored
            // neighbour, then restarts. Example: deferred face B's only neighbour A turned red
            // above, so B turns red. The loop ends when no deferred face has a colored neighbour.
            while (faces.Count > 0)
            {
                bool progress = false;
                foreach (var nominalFace in faces)
                {
                    IFaceColor faceColor;
                    Color neighbourColor = Color.Empty;
                    // Neighbours are read from the dictionary captured in the first pass, and
                    // colors set in earlier passes count here.
                    foreach (var neighbour in neighbours[nominalFace])
                    {
                        if (FaceColor.TryGetFaceColor(neighbour, out faceColor))
                        {
                            progress = true;
                            if (neighbourColor.IsEmpty)
                            {
                                neighbourColor = faceColor.Color;
                            }
                            else if (neighbourColor != faceColor.Color)
                            {
                                neighbourColor = Color.Empty;
                                break;
                            }
                        }
                    }
                    if (progress)
                    {
                        // It is possible that the neighbours disagree on their colour.
                        // In that case neighbourColor is empty, but progress is true,
                        // and we need to remove nominalFace and continue with the search.
                        if (!neighbourColor.IsEmpty)
                        {
                            nominalFace.Parent.Parent.AddFaceColorOverride(nominalFace, neighbourColor);
                        }
                        // Removing from faces invalidates the enumerator, so the break is required
                        // before the next pass restarts the foreach.
                        faces.Remove(nominalFace);
                        break;
                    }
                }
                if (!progress)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Throws a command exception for a tool body that may not be modified or is locked;
        /// otherwise deletes an empty tool body and drops it from both the body map and the tool
        /// list, or marks a surviving one modified.
        /// </summary>
        protected void DeleteIfEmptyOrSetModified(INominalBody toolBody)
        {
            string message;
            if (!toolBody.IsDirectGeometryModificationAllowed(out message))
            {
                throw CommandException.Create(message);
            }

            if (toolBody != null && BodyIsLocked(toolBody))
            {
                throw CommandException.Create(Resources.CannotModifyLockedBody, toolBody);
            }

            var bodyAfter = toolBody.Form.Body;
            if (bodyAfter.IsDeleted || bodyAfter.IsEmpty)
            {
                modelerBodyToNominalBody.Remove(bodyAfter);
                toolBodies.Remove(toolBody);
                toolBody.Delete();
            }
            else
            {
                toolBody.SetModified();
            }
        }

        public void Cancel()
        {
            // Only the outermost session can be canceled; a Cancel made while nested Starts are
            // open is ignored.
            if (this.nesting == 1)
            {
                canceled = true;
            }
        }

        protected void ReparentLabels(ICollection<INominalBody> nomBodies)
        {
            ReparentLabels(nomBodies, false);
        }

        /// <summary>
        /// Moves labels whose modeler entities now lie in another registered body. Face labels
        /// always move; edge labels move only when beforeProcess is false. Moved items are grouped
        /// per receiving body and adopted once per body after all bodies are scanned.
        /// </summary>
        protected void ReparentLabels(ICollection<INominalBody> nomBodies, bool beforeProcess)
        {
            if (nomBodies.Count == 0)
            {
                return;
            }

            Dictionary<INominalBody, HashSet<IEvaluation>> bodyToTopies = new Dictionary<INominalBody, HashSet<IEvaluation>>();
            foreach (var nomBody in nomBodies)
            {
                ReparentFaceLabels(nomBody, bodyToTopies, beforeProcess);
                if (!beforeProcess)
                {
                    ReparentEdgeLabels(nomBody, bodyToTopies);
                }
            }

            foreach (var kvp in bodyToTopies)
            {
                kvp.Key.AdoptChildren(kvp.Value);
            }
        }

        /// <summary>
        /// For each label whose modeler face now belongs to another modeler body: when the
        /// receiving nominal body has the same parent, the nominal face itself moves across and is
        /// queued for adoption; otherwise it is deleted and a fresh one is created in the receiving
        /// body.
        /// </summary>
        void ReparentFaceLabels(INominalBody nomBody, IDictionary<INominalBody, HashSet<IEvaluation>> bodyToTopies, bool beforeProcess)
        {
            var form = nomBody.Form;
            var bodyBefore = form.Body;
            var newParent = nomBody.Parent;
            foreach (INominalFace nomFace in nomBody.Faces)
            {
                var modelerFace = form.GetModelerFace(nomFace);
                // In the before pass, labels whose modeler face is already deleted are left
                // untouched; the after pass reads the body of every face.
                if (!beforeProcess || !modelerFace.IsDeleted)
                {
                    var modelerBody = modelerFace.Body;
                    if (modelerBody != bodyBefore)
                    {
                        // Dictionary indexer: a face that moved into an unregistered body throws
                        // KeyNotFoundException.
                        var body = modelerBodyToNominalBody[modelerBody];

                        Debug.Assert(body != nomBody);
                        if (body.Parent == newParent)
                        {
                            HashSet<IEvaluation> topies;
                            if (bodyToTopies.TryGetValue(body, out topies))
                            {
                                topies.Add(nomFace);
                            }
                            else
                            {
                                bodyToTopies.Add(body, new HashSet<IEvaluation> { nomFace });
                            }

                            // The old body's label is cleared before the new body labels the same
                            // modeler face with the same nominal face.
                            nomBody.LabelFace(modelerFace, null);
                            body.LabelFace(modelerFace, nomFace);
                        }
                        else
                        {
                            nomBody.LabelFace(modelerFace, null);
                            nomFace.Delete();
                            body.LabelFace(modelerFace, NominalFace.Create(body));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Edge counterpart of ReparentFaceLabels. An edge still in the old body's edge snapshot is
        /// skipped, an edge with no body is unlabelled and deleted, and an edge in another body is
        /// moved or recreated according to the same parent rule.
        /// </summary>
        void ReparentEdgeLabels(INominalBody nomBody, IDictionary<INominalBody, HashSet<IEvaluation>> bodyToTopies)
        {
            var form = nomBody.Form;
            var bodyBefore = form.Body;
            var newParent = nomBody.Parent;
            Set<IEdge> modelerEdges = null;
            // When the old body is deleted no snapshot is taken, so every nominal edge is
            // examined.
            if (!bodyBefore.IsDeleted)
            {
                modelerEdges = new Set<IEdge>(bodyBefore.Edges);
            }

            foreach (var nomEdge in nomBody.Edges)
            {
                var modelerEdge = form.GetModelerEdge(nomEdge);
                if (modelerEdges == null || !modelerEdges.Contains(modelerEdge))
                {
                    var modelerBody = modelerEdge.Body;
                    if (modelerBody != null)
                    {
                        if (modelerBody != bodyBefore)
                        {
                            var body = modelerBodyToNominalBody[modelerBody];
                            Debug.Assert(body != nomBody);
                            if (body.Parent == newParent)
                            {
                                HashSet<IEvaluation> topies;
                                if (bodyToTopies.TryGetValue(body, out topies))
                                {
                                    topies.Add(nomEdge);
                                }
                                else
                                {
                                    bodyToTopies.Add(body, new HashSet<IEvaluation> { nomEdge });
                                }

                                // ReparentEdge also re-applies the initial edge location, which
                                // the recreate branch below does not.
                                ReparentEdge(nomBody, nomEdge, modelerEdge, body);
                            }
                            else
                            {
                                nomBody.LabelEdge(modelerEdge, null);
                                nomEdge.Delete();
                                var newEdge = NominalEdge.Create(body);
                                body.LabelEdge(modelerEdge, newEdge);
                            }
                        }
                    }
                    else
                    {
                        nomBody.LabelEdge(modelerEdge, null);
                        nomEdge.Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Virtual so that derived trackers can choose how created or split faces are labelled; by
        /// default every face gets a brand new nominal face on the body.
        /// </summary>
        protected virtual void AssignFaceLabel(INominalBody nomBody, IFace face)
        {
            nomBody.LabelFace(face, NominalFace.Create(nomBody));
        }

        protected virtual void AssignEdgeLabel(INominalBody nomBody, IEdge edge)
        {
            nomBody.LabelEdge(edge, NominalEdge.Create(nomBody));
        }

        /// <summary>
        /// Every created face is labelled on the target, even one that is already deleted; such
        /// faces are then queued, so ProcessDeletedFaces removes the label just made.
        /// </summary>
        void ProcessCreatedFaces()
        {
            foreach (var face in createdFaces)
            {
                AssignFaceLabel(targetBody, face);

                if (face.IsDeleted)
                {
                    deletedFaces.Add(face);
                }
            }
        }

        /// <summary>
        /// Like ProcessCreatedFaces, but the faces of live created edges are also marked changed.
        /// </summary>
        void ProcessCreatedEdges()
        {
            foreach (var edge in createdEdges)
            {
                AssignEdgeLabel(targetBody, edge);

                if (edge.IsDeleted)
                {
                    deletedEdges.Add(edge);
                }
                else
                {
                    changedFaces.AddRange(edge.Faces);
                }
            }
        }

        /// <summary>
        /// Resolves each split original to its live fragments. No fragment queues the original for
        /// deletion. One fragment takes the original nominal face, so its identity survives. Two or
        /// more fragments each get a new target nominal face mapped back to the original, the
        /// replacement is logged, and the original is deleted.
        /// </summary>
        void ProcessSplitFaces()
        {
            if (faceToFragments.KeyCount == 0)
            {
                return;
            }
            var document = targetBody.Context.Document;

            Set<IFace> processedFragments = new Set<IFace>();
            foreach (var modeler_face in faceToFragments.Keys)
            {
                // Fragments of a face handled earlier are skipped, so a face that is both a
                // fragment and a split key is processed only through its ancestor.
                if (!processedFragments.Contains(modeler_face))
                {
                    var nominal_face = GetNominalFace(modeler_face);
                    if (nominal_face != null)
                    {
                        // The fillet flag may come from the Start snapshot or from the modeler
                        // face itself, and is handed on to whatever labels the fragments.
                        bool isUserDefinedNoneFillet = userDefinedNoneFilletFaces.Contains(nominal_face) ||
                            (modeler_face.FilletInfo != null && modeler_face.FilletInfo.IsUserDefinedNone);
                        var fragments = GetTotalFragments(modeler_face);
                        if (fragments.Count == 0)
                        {
                            if (!deletedFaces.Contains(modeler_face))
                            {
                                deletedFaces.Add(modeler_face);
                            }
                        }
                        else
                        {
                            foreach (var modeler_f in fragments)
                            {
                                var nom_f = GetNominalFace(modeler_f);
                                NomFaceToFragments.Add(nominal_face, nom_f);
                            }
                            processedFragments.AddRange(fragments);

                            int size = fragments.Count;

                            if (size == 1)
                            {
                                var fragment = fragments.GetSingleMember();
                                // When the only survivor is the original itself, labels stay as
                                // they are and the face is just marked modified.
                                if (fragment != modeler_face)
                                {
                                    var frag_nominal_face = GetNominalFace(fragment);
                                    if (frag_nominal_face != null)
                                    {
                                        // The fragment's own label, typically given earlier by
                                        // ProcessCreatedFaces, is dropped, so the original nominal
                                        // face can take its place.
                                        frag_nominal_face.Parent.LabelFace(fragment, null);
                                        frag_nominal_face.Delete();
                                    }
                                    var parent = nominal_face.Parent;
                                    parent.LabelFace(modeler_face, null);
                                    parent.LabelFace(fragment, nominal_face);
                                }
                                if (isUserDefinedNoneFillet)
                                {
                                    userDefinedNoneFilletFaces.Add(nominal_face);
                                }
                                nominal_face.SetModified();
                            }
                            else
                            {
                                nominal_face.Parent.LabelFace(modeler_face, null);
                                if (size > 0)
                                {
                                    var replacement_id = new List<ObjectId>(size);
                                    foreach (var fragment in fragments)
                                    {
                                        var new_nominal_face = NominalFace.Create(targetBody);
                                        replacement_id.Add(new_nominal_face.Id);
                                        targetBody.LabelFace(fragment, new_nominal_face);

                                        // A nominal face created a moment earlier is not yet a
                                        // key, so this guard only matters if an entry already
                                        // exists.
                                        if (!faceFragmentToOriginal.ContainsKey(new_nominal_face))
                                        {
                                            faceFragmentToOriginal.Add(new_nominal_face, nominal_face);
                                        }
                                        if (isUserDefinedNoneFillet)
                                        {
                                            userDefinedNoneFilletFaces.Add(new_nominal_face);
                                        }
                                    }
                                    document.LogReplacement(nominal_face.Id, replacement_id);
                                }
                                nominal_face.Delete();
                            }
                        }
                    }
                }
            }

            // Inverts fragment-to-original, so each original maps to all its fragment faces. The
            // map is not cleared between StopCore runs within a session, so earlier splits are
            // reported again.
            if (this.NominalBodyTracker != null)
            {
                MultiValueDictionary<INominalFace, INominalFace> reverseMapping = new MultiValueDictionary<INominalFace, INominalFace>();
                foreach (var kvp in faceFragmentToOriginal)
                {
                    reverseMapping.Add(kvp.Value, kvp.Key);
                }

                foreach (var mappedTo in reverseMapping)
                {
                    // item pointing to mappedTo is being replaced by mappedTo.Value(s)
                    // wait until the body is deleted, rather than just singly assigning this thing.
                    this.NominalBodyTracker.PutItemToSurvivors<INominalFace>(mappedTo.Key, mappedTo.Value);
                }
            }
        }

        /// <summary>
        /// Collects the live descendants of a split face. For example, F split into F and G, and G
        /// split into G1 and G2, with G deleted, gives F, G1 and G2.
        /// </summary>
        ICollection<IFace> GetTotalFragments(IFace original)
        {
            List<IFace> result = new List<IFace>();

            if (!original.IsDeleted)
            {
                result.Add(original);
            }
            foreach (var fragment in faceToFragments.GetValues(original))
            {
                if (fragment != original)
                {
                    result.AddRange(GetTotalFragments(fragment));
                }
            }
            return result;
        }

        /// <summary>
        /// Edge counterpart of ProcessSplitFaces. It also deletes the split edge's curve proxies
        /// outside headless runtime, marks the faces of fragments changed, and gives new fragments
        /// the original edge's initial location.
        /// </summary>
        void ProcessSplitEdges()
        {
            if (edgeToFragments.KeyCount == 0)
            {
                return;
            }
            var document = targetBody.Context.Document;
            Set<IEdge> processedFragments = new Set<IEdge>();
            MultiValueDictionary<INominalEdge, INominalEdge> newFragments = new MultiValueDictionary<INominalEdge, INominalEdge>();
            foreach (IEdge modelerEdge in edgeToFragments.Keys)
            {
                if (!processedFragments.Contains(modelerEdge))
                {
                    INominalEdge nomEdge = GetNominalEdge(modelerEdge);

                    if (nomEdge != null)
                    {
                        IList<IGenericCurveProxy> curveProxies = RuntimeHelper.Current == RuntimeEnvironment.Headless ? null : nomEdge.CurveProxies;
                        if (curveProxies != null && curveProxies.Any())
                        {
                            foreach (IGenericCurveProxy pxy in curveProxies)
                            {
                                (pxy as IEvaluation)?.Delete();
                            }
                        }

                        var fragments = GetTotalFragments(modelerEdge);
                        processedFragments.AddRange(fragments);
                        int size = fragments.Count;

                        if (size == 1)
                        {
                            IEdge fragment = fragments.GetSingleMember();
                            if (fragment != modelerEdge)
                            {
                                // Looked up before RelabelEdge, so it is the label the fragment
                                // carried before the original nominal edge moves onto it; that old
                                // label is then deleted.
                                INominalEdge frag_nominal_edge = targetBody.Form.GetDesignEdge(fragment);
                                RelabelEdge(modelerEdge, nomEdge, fragment);
                                if (frag_nominal_edge != null)
                                {
                                    frag_nominal_edge.Delete();
                                }
                            }
                            changedFaces.AddRange(fragment.Faces);
                        }
                        else
                        {
                            // The original modeler edge loses its label first, so the fragments
                            // can be labelled afresh before the original nominal edge is deleted.
                            nomEdge.Parent.LabelEdge(modelerEdge, null);
                            if (size > 0)
                            {
                                var replacement_id = new List<ObjectId>(size);
                                foreach (IEdge fragment in fragments)
                                {
                                    INominalEdge frag_nominal_edge = targetBody.Form.GetDesignEdge(fragment);
                                    INominalEdge new_nomEdge = CreateSplitEdge(targetBody, nomEdge, fragment);
                                    if (frag_nominal_edge != null)
                                    {
                                        frag_nominal_edge.Delete();
                                    }
                                    replacement_id.Add(new_nomEdge.Id);

                                    if (!edgeFragmentToOriginal.ContainsKey(new_nomEdge))
                                    {
                                        edgeFragmentToOriginal.Add(new_nomEdge, nomEdge);
                                    }

                                    changedFaces.AddRange(fragment.Faces);
                                    newFragments.Add(nomEdge, new_nomEdge);
                                }
                                document.LogReplacement(nomEdge.Id, replacement_id);
                            }
                            nomEdge.Delete();
                        }
                    }
                }
            }

            // Reports each original edge together with all its fragment edges, mirroring the face
            // report in ProcessSplitFaces.
            if (this.NominalBodyTracker != null)
            {
                MultiValueDictionary<INominalEdge, INominalEdge> reverseMapping = new MultiValueDictionary<INominalEdge, INominalEdge>();
                foreach (var kvp in edgeFragmentToOriginal)
                {
                    reverseMapping.Add(kvp.Value, kvp.Key);
                }

                foreach (var mappedTo in reverseMapping)
                {
                    // item pointing to mappedTo is being replaced by mappedTo.Value(s)
                    // wait until the body is deleted, rather than just singly assigning this thing.
                    this.NominalBodyTracker.PutItemToSurvivors<INominalEdge>(mappedTo.Key, mappedTo.Value);
                }
            }
        }

        /// <summary>
        /// Creates a new nominal edge on the given body for the fragment and re-applies the old
        /// edge's initial location, if one was recorded at construction.
        /// </summary>
        INominalEdge CreateSplitEdge(INominalBody targetBody, INominalEdge oldNomEdge, IEdge fragment)
        {
            INominalEdge new_nominal_edge = NominalEdge.Create(targetBody);
            targetBody.LabelEdge(fragment, new_nominal_edge);
            EdgeLocation edgeLocation;
            if (initialEdgeLocations.TryGetValue(oldNomEdge, out edgeLocation))
            {
                new_nominal_edge.HandleReversed(edgeLocation);
            }
            return new_nominal_edge;
        }

        protected void RelabelEdge(IEdge oldEdge, INominalEdge nomEdge, IEdge newEdge)
        {
            RelabelEdge(oldEdge, nomEdge, newEdge, false);
        }

        /// <summary>
        /// Keeps the nominal edge in its current body and only moves it from oldEdge to newEdge.
        /// </summary>
        protected void RelabelEdge(IEdge oldEdge, INominalEdge nomEdge, IEdge newEdge, bool isNew)
        {
            INominalBody nomBody = nomEdge.Parent;
            // for internal now use, same body.
            RelabelEdge(oldEdge, nomEdge, nomBody, newEdge, nomEdge, nomBody, /*isNew*/isNew);
        }

        /// <summary>
        /// Unlabels oldEdge, when given, in its body, then labels newEdge and marks it modified
        /// unless isNew. The recorded location of the old nominal edge, or failing that of the new
        /// one, is passed to HandleReversed.
        /// </summary>
        protected void RelabelEdge(IEdge oldEdge, INominalEdge oldNomEdge, INominalBody oldNomBody, IEdge newEdge,
            INominalEdge newNomEdge, INominalBody newNomBody, bool isNew)
        {
            if (oldEdge != null)
            {
                oldNomBody.LabelEdge(oldEdge, null);
            }

            newNomBody.LabelEdge(newEdge, newNomEdge);

            if (!isNew)
            {
                newNomEdge.SetModified();
            }
            if (oldNomEdge != null)
            {
                EdgeLocation edgeLocation;
                if (initialEdgeLocations.TryGetValue(oldNomEdge, out edgeLocation))
                {
                    newNomEdge.HandleReversed(edgeLocation);
                }
            }
            else
            {
                EdgeLocation edgeLocation;
                if (newNomEdge != null)
                {
                    if (initialEdgeLocations.TryGetValue(newNomEdge, out edgeLocation))
                    {
                        newNomEdge.HandleReversed(edgeLocation);
                    }
                }
            }
        }

        /// <summary>
        /// Moves a nominal edge's label from one body to another for the same modeler edge, then
        /// re-applies its initial location.
        /// </summary>
        void ReparentEdge(INominalBody oldParent, INominalEdge nomEdge, IEdge modelerEdge, INominalBody newParent)
        {
            oldParent.LabelEdge(modelerEdge, null);
            newParent.LabelEdge(modelerEdge, nomEdge);
            EdgeLocation edgeLocation;
            if (initialEdgeLocations.TryGetValue(nomEdge, out edgeLocation))
            {
                nomEdge.HandleReversed(edgeLocation);
            }
        }

        /// <summary>
        /// When two or more edges are merged and the edges have different associations, a survivor needs to be chosen.
        /// Allows the user to nominate a preferred edge for this situation.
        /// </summary>
        /// <param name="nomEdge">The preferred edge.</param>
        public void AddPreferredSurvivorForMerging(INominalEdge nomEdge)
        {
            // Duplicates are ignored, so an edge keeps the priority of its first registration.
            if (!preferredEdgesForMerging.Contains(nomEdge))
            {
                preferredEdgesForMerging.Add(nomEdge);
            }
        }

        /// <summary>
        /// When two or more faces are merged and the faces have different associations, a survivor needs to be chosen.
        /// Allows the user to nominate a preferred face for this situation.
        /// </summary>
        /// <param name="nomFace">The preferred face.</param>
        public void AddPreferredSurvivorForMerging(INominalFace nomFace)
        {
            // Duplicates are ignored, so a face keeps the priority of its first registration.
            if (!preferredFacesForMerging.Contains(nomFace))
            {
                preferredFacesForMerging.Add(nomFace);
            }
        }

        /// <summary>
        /// Adds in enumeration order, so earlier items in the collection get higher priority.
        /// </summary>
        public void AddPreferredSurvivorsForMerging(ICollection<INominalEdge> nomEdges)
        {
            foreach (var nomEdge in nomEdges)
            {
                AddPreferredSurvivorForMerging(nomEdge);
            }
        }

        public void AddPreferredSurvivorsForMerging(ICollection<INominalFace> nomFaces)
        {
            foreach (var nomFace in nomFaces)
            {
                AddPreferredSurvivorForMerging(nomFace);
            }
        }

        /// <summary>
        /// For each merge result, examines the nominal faces of the result and of every consumed
        /// face, records the absorbed ones, and picks the preferred face with the lowest index as
        /// survivor. A survivor that differs from the result's label takes over the result face,
        /// and the old label is deleted.
        /// </summary>
        void ProcessMergedFaces()
        {
            if (mergedFaces.KeyCount == 0)
            {
                return;
            }

            // At this point, the target face has not been merged, so lets lookup the associations
            // of each.
            // If there is only one non-zero association - use to relabel the face (if necessary)
            // If there is more than one, have to decide which is the surviving association 
            foreach (var pair in mergedFaces)
            {
                var modelerFace = pair.Key;
                var targetNominalFace = GetNominalFace(modelerFace);
                if (targetNominalFace != null)
                {
                    var parent = targetNominalFace.Parent;
                    targetNominalFace.SetModified();

                    INominalFace survivingNomFace = null;
                    IFace survivingModelerFace = null; // avoid telephone game with the modeler object (there is a bug with weak references, where the object has to stay alive)
                    int surviveIndex = -1;

                    bool isUserDefinedNoneFillet = false;

                    // Handle just one or more (preferred) association(s)
                    foreach (var mergeFace in Walk.Over(pair.Value, modelerFace))
                    {
                        var mergeNominalFace = GetNominalFace(mergeFace);
                        if (mergeNominalFace != null)
                        {
                            if (mergeNominalFace != targetNominalFace)
                            {
                                mergedNomFaces.Add(targetNominalFace, mergeNominalFace);
                            }

                            // Index in the preferred list, or -1 if the face is not preferred. For
                            // example, with preferred faces [X, Y], a merge touching Y and X keeps
                            // X, whose index is 0.
                            int priority = preferredFacesForMerging.FindIndex(eval => eval == mergeNominalFace);

                            if (priority >= 0)
                            {
                                if (survivingNomFace == null || surviveIndex > priority)
                                {
                                    survivingNomFace = mergeNominalFace;
                                    survivingModelerFace = mergeFace;
                                    surviveIndex = priority;
                                }
                            }

                            if (userDefinedNoneFilletFaces.Contains(mergeNominalFace) ||
                                (mergeFace.FilletInfo != null && mergeFace.FilletInfo.IsUserDefinedNone))
                            {
                                isUserDefinedNoneFillet = true;
                            }
                        }
                    }

                    if (survivingNomFace != null && survivingNomFace != targetNominalFace)
                    {
                        // The survivor's consumed face leaves the deleted set, so
                        // ProcessDeletedFaces does not act on it; its label is moved onto the
                        // merge result here instead.
                        deletedFaces.Remove(survivingModelerFace);
                        INominalBody survivingParent = survivingNomFace.Parent;
                        survivingParent.LabelFace(survivingModelerFace, null);
                        parent.LabelFace(modelerFace, null);
                        survivingParent.LabelFace(modelerFace, survivingNomFace);
                        survivingNomFace.SetModified();
                        targetNominalFace.Delete();
                        targetNominalFace = survivingNomFace;
                    }

                    // The flag is attached to whichever nominal face finally labels the result,
                    // including a swapped-in survivor.
                    if (isUserDefinedNoneFillet)
                    {
                        userDefinedNoneFilletFaces.Add(targetNominalFace);
                    }
                }
            }

            if (this.NominalBodyTracker != null)
            {
                // Each absorbed nominal face is reported as replaced by the nominal face that
                // labelled the result when the pair was recorded.
                foreach (var kvp in mergedNomFaces)
                {
                    foreach (var value in kvp.Value)
                    {
                        this.NominalBodyTracker.PutItemToSurvivors<INominalFace>(value, new List<INominalFace>() { kvp.Key });
                    }
                }
            }
        }

        /// <summary>
        /// Edge counterpart of ProcessMergedFaces. It also marks the faces of merge results
        /// changed, falls back to an edge from another body when none is preferred, and re-applies
        /// the survivor's initial location.
        /// </summary>
        void ProcessMergedEdges()
        {
            if (mergedEdges.KeyCount == 0)
            {
                return;
            }

            // At this point, the target edge has not been merged, so lets lookup the associations
            // of each.
            // If there is only one non-zero association - use to relabel the edge (if necessary)
            // If there is more than one, have to decide which is the surviving association 
            foreach (var pair in mergedEdges)
            {
                var modelerEdge = pair.Key;

                var targetNominalEdge = GetNominalEdge(modelerEdge);
                if (targetNominalEdge != null)
                {
                    targetNominalEdge.SetModified();
                    if (!modelerEdge.IsDeleted)
                    {
                        changedFaces.AddRange(modelerEdge.Faces);
                    }
                    var parent = targetNominalEdge.Parent;
                    INominalEdge survivingNomEdge = null;
                    INominalEdge otherFittingNomEdge = null;
                    IEdge survivingModelerEdge = null; // avoid telephone game with the modeler object (there is a bug with weak references, where the object has to stay alive)
                    // Starting at int.MaxValue means that any preferred index beats the initial
                    // value; the null check on the survivor decides the first pick anyway.
                    int surviveIndex = int.MaxValue;

                    // Handle just one or more (preferred) association(s)
                    foreach (var mergeEdge in Walk.Over(pair.Value, modelerEdge))
                    {
                        var mergeNominalEdge = GetNominalEdge(mergeEdge);
                        if (mergeNominalEdge != null)
                        {
                            if (mergeNominalEdge != targetNominalEdge)
                            {
                                mergedNomEdges.Add(targetNominalEdge, mergeNominalEdge);
                                if (otherFittingNomEdge == null)
                                {
                                    // Remembers only the first absorbed edge that differs from the
                                    // result's label, for use by the fallback below.
                                    otherFittingNomEdge = mergeNominalEdge;
                                }
                            }

                            int priority = preferredEdgesForMerging.FindIndex(eval => eval == mergeNominalEdge);
                            if (priority >= 0)
                            {
                                if (survivingNomEdge == null || surviveIndex > priority)
                                {
                                    survivingNomEdge = mergeNominalEdge;
                                    survivingModelerEdge = mergeEdge;
                                    surviveIndex = priority;
                                }
                            }
                        }
                    }

                    if (survivingModelerEdge == null)
                    {
                        // If preferred edge is not found, and this is not target body edge
                        // just pick any edge belongs to different body.
                        // This happens most likely in a patterning weld scenario, where
                        // two edges are merged but nothing is preferred.  We would ideally
                        // like to preserve a weld feature if found, but this is not the
                        // perfect way to do it as no ordering experiment has been made.
                        if (targetNominalEdge.Parent != targetBody &&
                                otherFittingNomEdge != null &&
                                otherFittingNomEdge.Parent != targetNominalEdge.Parent)
                        {
                            survivingNomEdge = otherFittingNomEdge;
                            survivingModelerEdge = otherFittingNomEdge.ModelerEdge;
                        }
                    }

                    // Unlike the face version, a survivor can also come from the fallback, so the
                    // modeler edge, rather than only the nominal edge, is checked.
                    if (survivingModelerEdge != null && survivingNomEdge != targetNominalEdge)
                    {
                        deletedEdges.Remove(survivingModelerEdge);
                        INominalBody survivingParent = survivingNomEdge.Parent;
                        survivingParent.LabelEdge(survivingModelerEdge, null);
                        parent.LabelEdge(modelerEdge, null);
                        survivingParent.LabelEdge(modelerEdge, survivingNomEdge);
                        survivingNomEdge.SetModified();

                        EdgeLocation edgeLocation;
                        if (initialEdgeLocations.TryGetValue(survivingNomEdge, out edgeLocation))
                        {
                            survivingNomEdge.HandleReversed(edgeLocation);
                        }

                        targetNominalEdge.Delete();

                        if (!modelerEdge.IsDeleted)
                        {
                            changedFaces.AddRange(modelerEdge.Faces);
                        }
                    }
                }
            }
            if (this.NominalBodyTracker != null)
            {
                foreach (var kvp in mergedNomEdges)
                {
                    foreach (var value in kvp.Value)
                    {
                        this.NominalBodyTracker.PutItemToSurvivors<INominalEdge>(value, new List<INominalEdge>() { kvp.Key });
                    }
                }
            }
        }

        /// <summary>
        /// Same recursion as the face overload, but a fragment already collected is not expanded
        /// again.
        /// </summary>
        ICollection<IEdge> GetTotalFragments(IEdge original)
        {
            List<IEdge> result = new List<IEdge>();

            if (!original.IsDeleted)
            {
                result.Add(original);
            }
            foreach (var fragment in edgeToFragments.GetValues(original))
            {
                if (fragment != original && !result.Contains(fragment))
                {
                    result.AddRange(GetTotalFragments(fragment));
                }
            }
            return result;
        }

        /// <summary>
        /// Removes the label of each deleted face and deletes its nominal face unless that face is
        /// already deleted; faces that no longer resolve are skipped. Virtual so derived trackers
        /// can change this step.
        /// </summary>
        protected virtual void ProcessDeletedFaces()
        {
            foreach (var face in deletedFaces)
            {
                var nomFace = GetNominalFace(face);
                if (nomFace != null)
                {
                    nomFace.Parent.LabelFace(face, null);
                    if (!nomFace.IsDeleted)
                    {
                        nomFace.Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Edge counterpart of ProcessDeletedFaces, run after all other edge steps have adjusted
        /// deletedEdges.
        /// </summary>
        protected virtual void ProcessDeletedEdges()
        {
            foreach (var edge in deletedEdges)
            {
                var nomEdge = GetNominalEdge(edge);
                if (nomEdge != null)
                {
                    nomEdge.Parent.LabelEdge(edge, null);
                    if (!nomEdge.IsDeleted)
                    {
                        nomEdge.Delete();
                    }
                }
            }
        }

        public bool ExpectLiveTool
        {
            // Read by Reparent to decide whether the target's own labels are reparented along with
            // the tool bodies'.
            get { return expectLiveTool; }
            set { expectLiveTool = value; }
        }

        public override string ToString()
        {
            // The default string is computed first, so the catch branch can return it even when
            // formatting the target throws.
            string defaultToString = base.ToString();
            try
            {
                return string.Format("TargetBody: {0}", targetBody);
            }
            catch (Exception)
            {
                // not supposed to throw, but in case implementation changes...
                return defaultToString;
            }
        }
    }
}
