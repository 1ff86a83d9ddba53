/*
 * Wraps a blocking definition as an evaluation whose block vertices, edges, faces, volumes and
 * materials are built lazily. The hex blocking that the document's block modeler keeps for this
 * object's master id creates them, and they are added back through the Add methods into lists that
 * this class owns. Every collection getter calls CheckUpdate first, and ResetBlockEntities nulls
 * the lists so the next read rebuilds them. The reset and updateVisibility flags, set by the
 * activation and locking methods, decide whether Update rebuilds everything or only refreshes
 * visibility. Static helpers create a blocking from bodies and meshes, and find the blocking that
 * holds a body or mesh by searching the parent part, then the root part, then (for bodies only)
 * the BlockingBodies cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.BlockModeler;
using OblaLio.ElroNia;
using OblaLio.UserInterface;
using System.Runtime.CompilerServices;


namespace OblaLio
{
    using Point = Geometry.Point3D;

    /// <summary>
    /// API class for blocking object. It represents both blocking object as part and as occurrence.
    /// </summary>
    public partial class Blocking : Evaluation, IBlocking
    {
        /// <summary>
        /// Its CheckUpdate is called with this object at the start of every block collection
        /// getter, and from UpdateBlockEntities when no reset is requested.
        /// </summary>
        CachedDataState cachedDataState;

        /// <summary>
        /// Faces captured by the previous reset in UpdateBlockEntities; they are deleted at the
        /// next reset and then replaced by the faces current at that time, so face deletion runs
        /// one reset behind.
        /// </summary>
        ICollection<IBlockFace> blockFacesCached = new List<IBlockFace>();

        protected internal Blocking(IEvalContext context, IBlockingDef def) : base(context, def)
        {

        }

        /// <summary>
        /// The instance must be an ITransformInstance; any other kind makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new BlockingOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Adds the update state of every referenced body and mesh to the base state, so the
        /// recorded state of this blocking also reflects that geometry.
        /// </summary>
        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);

            foreach (var body in Bodies)
            {
                state.AddState(body.UpdateState);
            }

            foreach (var theMesh in Meshes)
            {
                state.AddState(theMesh.UpdateState);
            }
        }

        /// <summary>
        /// Returns the children (evaluations) of a given type.  For example, the children of a face would be edges,
        /// while the children of a body would be designfaces and designedges.
        /// </summary>
        /// <remarks>
        /// <para>the tree structure is given in the following table, where "child" refers to a child that can be returned by this method.
        /// <table>
        /// <tr>
        /// <td class="heading">Evaluation</td>
        /// <td class="heading">Child</td>
        /// </tr>
        /// <tr>
        /// <td>Body</td>
        /// <td>Look, Edge, Face, CoincidentFaceGroup, CoincidentEdgeGroup</td>
        /// </tr>
        /// <tr>
        /// <td>Face</td>
        /// <td>Look, Edge, CoincidentEdgeGroup</td>
        /// </tr>
        /// <tr>
        /// <td>Edge</td>
        /// <td>Look</td>
        /// </tr>
        /// <tr>
        /// <td>CoincidentFaceGroup</td>
        /// <td>Face</td>
        /// </tr>
        /// <tr>
        /// <td>CoincidentEdgeGroup</td>
        /// <td>Edge</td>
        /// </tr>
        /// <tr>
        /// <td>DesignBody</td>
        /// <td>DesignFace, DesignEdge</td>
        /// </tr>
        /// <tr>
        /// <td>DesignFace</td>
        /// <td>DesignEdge</td>
        /// </tr>
        /// <tr>
        /// <td>SketchBody</td>
        /// <td>Look, Arc, Circle, Curve, Ellipse, Hyperbola, Line, LineSegment, Parabola</td>
        /// </tr>
        /// <tr>
        /// <td>Occurrence</td>
        /// <td>Instance, Part, Group, Selection</td>
        /// </tr>
        /// <tr>
        /// <td>Instance</td>
        /// <td>Body, DesignBody, SketchBody</td>
        /// </tr>
        /// <tr>
        /// <td>Part</td>
        /// <td>Body, DesignBody, SketchBody, Instance</td>
        /// </tr>
        /// <tr>
        /// <td>DrawingView</td>
        /// <td>Note, Dimension, GeometryAnnotation, MultiLeaderAnnotation</td>
        /// </tr>
        /// </table>
        /// </para>
        /// </remarks>
        /// <typeparam name="TChild">The type of child being requested.</typeparam>
        /// <returns>A list of children, possibly empty.</returns>
        public override IList<TChild> GetChildren<TChild>()
        {
            // Base children always come first; block entities of matching kinds are gathered
            // separately and appended only if any are found.
            IList<TChild> parentChildren = base.GetChildren<TChild>();
            var blockingChildren = new LazyList<TChild>();

            // The test passes when TChild is IBlockVertex or any type an IBlockVertex can be
            // assigned to, so a shared base type can collect several entity kinds in one call.
            // Reading BlockVertices here may trigger their lazy creation.
            if (typeof(TChild).IsAssignableFrom(typeof(IBlockVertex)))
            {
                foreach (IBlockVertex blkVertex in this.BlockVertices)
                {
                    // After the assignability test every non-null entry converts successfully, so
                    // the null check only skips null entries.
                    TChild child = blkVertex as TChild;
                    if (child != null)
                        blockingChildren.Add(child);
                }
            }
            if (typeof(TChild).IsAssignableFrom(typeof(IBlockEdge)))
            {
                foreach (IBlockEdge blkEdge in this.BlockEdges)
                {
                    TChild child = blkEdge as TChild;
                    if (child != null)
                        blockingChildren.Add(child);
                }
            }
            if (typeof(TChild).IsAssignableFrom(typeof(IBlockFace)))
            {
                foreach (IBlockFace blkFace in this.BlockFaces)
                {
                    TChild child = blkFace as TChild;
                    if (child != null)
                        blockingChildren.Add(child);
                }
            }
            if (typeof(TChild).IsAssignableFrom(typeof(IBlockVolume)))
            {
                foreach (IBlockVolume blkVolume in this.BlockVolumes)
                {
                    TChild child = blkVolume as TChild;
                    if (child != null)
                        blockingChildren.Add(child);
                }
            }
            if (typeof(TChild).IsAssignableFrom(typeof(IBlockMaterial)))
            {
                foreach (IBlockMaterial blkMtrl in this.BlockMaterials)
                {
                    TChild child = blkMtrl as TChild;
                    if (child != null)
                        blockingChildren.Add(child);
                }
            }

            // With no block children the base list is returned as is, without a compound wrapper.
            if (blockingChildren.Count < 1)
            {
                return parentChildren;
            }

            // The compound list presents the base children followed by the block children.
            return CompoundList<TChild>.Create(new IList<TChild>[] { parentChildren, blockingChildren.List });
        }

        /// <summary>
        /// Unites the boxes of active volumes only, starting from Box.Empty, so with no active
        /// volume the result is Box.Empty.
        /// </summary>
        public Box GetBoundingBox(Matrix trans)
        {
            var box = Box.Empty;
            if (!BlockingMeshSettings.ShowQuality)
            {
                foreach (var blkVolume in BlockVolumes)
                {
                    if (!blkVolume.IsActive) continue;

                    box = Box.Unite(box, blkVolume.GetBoundingBox(trans));
                }
            }
            else
            {
                foreach (var blkVolume in BlockVolumes)
                {
                    if (!blkVolume.IsActive) continue;

                    // In quality view each volume box is taken untransformed, clipped to the mesh
                    // settings box in that same frame, and only then moved by trans; transforming
                    // before the intersection would clip in the wrong frame.
                    box = Box.Unite(box, trans * Box.Intersect(BlockingMeshSettings.GetBoundingBox, blkVolume.GetBoundingBox(Matrix.Identity)));
                }
            }

            return box;
        }

        /// <summary>
        /// Same as Moniker, but resolved relative to the given source context instead of this
        /// object's own context.
        /// </summary>
        public IMoniker<IBlocking> GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<IBlocking>(sourceContext);
        }

        /// <summary>
        /// Gets the moniker for this object, which uniquely identifies it within a document.
        /// </summary>
        /// <exception cref="InvalidOperationException">The moniker cannot be retrieved if this
        /// evaluation is attached to a pattern.</exception>
        public IMoniker<IBlocking> Moniker
        {
            get
            {
                return base.GetMoniker<IBlocking>(base.Context);
            }
        }

        /// <summary>
        /// Gets the definition of this object.
        /// </summary>
        public new IBlockingDef Definition
        {
            get { return (IBlockingDef)base.Definition; }
        }

        /// <summary>
        /// Gets or sets the parent part of this object.
        /// </summary>
        public new IPart Parent
        {
            get
            {
                return (IPart)base.Parent;
            }
            set
            {
              base.Parent = value;
            }
        }

        protected void CheckUpdate()
        {
            this.cachedDataState.CheckUpdate(this);
        }

        // By the time we get here, the definition already has the correct changes, so we just need to update the blocking object
        // all the entities of blocking, it is turned on and off. In order to turn it back on, we need to update it.
        bool reset = true;
        /// <summary>
        /// Both flags are set by the SetBlocks methods just before SetModified and consumed once by
        /// Update, which restores reset to true and updateVisibility to false; an update not
        /// preceded by one of those methods therefore rebuilds all block entities.
        /// </summary>
        bool updateVisibility = false;

        /// <summary>
        /// A full reset takes priority over a visibility refresh; when reset is false and
        /// updateVisibility is also false (after SetBlocksLocked), Update does nothing beyond the
        /// base update.
        /// </summary>
        public void Update()
        {
            base.Update();
            if (reset)
            {
                ResetBlockEntities();
            }
            else if (updateVisibility)
            {
                UpdateBlockEntsVisibility();
            }

            // Restoring the defaults makes the next Update a full reset unless a caller sets the
            // flags again.
            reset = true;
            updateVisibility = false;
        }

        /// <summary>
        /// Does nothing when no hex blocking exists for this object.
        /// </summary>
        internal void UpdateBlockEntsVisibility()
        {
            IHexaBlocking hexaBlocking = GetHexaBlocking();
            if (hexaBlocking != null)
                hexaBlocking.UpdateBlockEntsVisibility();
        }


        /// <summary>
        /// Asks the hex blocking to reset its own entities, then clears all five lists whether or
        /// not a hex blocking exists, so the next getter call rebuilds them; blockFacesCached is
        /// left untouched.
        /// </summary>
        internal void ResetBlockEntities()
        {
            IHexaBlocking hexaBlocking = GetHexaBlocking();
            if (hexaBlocking != null)
                hexaBlocking.ResetBlockEntities();

            blockVertices = null;
            blockEdges = null;
            blockFaces = null;
            blockVolumes = null;
            blockMaterials = null;
        }

        /// <summary>
        /// Called from undo with fromUndo true, in which case the definition is not marked
        /// modified. With reset, the current vertices, edges and volumes and the previously cached
        /// faces are deleted, and Update then nulls the lists; materials are not deleted, only
        /// nulled. Without reset, only CheckUpdate runs.
        /// </summary>
        public void UpdateBlockEntities(bool fromUndo = false, bool reset = true)
        {

            if (!fromUndo)
            {
                this.Definition.SetModified();
            }
            // The stored flag is read by the Update call below; when false it stays false until
            // the next Update consumes it.
            this.reset = reset;
            if (reset)
            {
                if (blockVertices != null)
                {
                    foreach (var vertex in blockVertices)
                    {
                        vertex.Delete();
                    }
                }
                if (blockEdges != null)
                {
                    foreach (var edge in blockEdges)
                    {
                        edge.Delete();
                    }
                }
                // The faces deleted here are those cached by the previous reset, not the current
                // ones, which are moved into the cache. On the first reset the cache is empty, so
                // nothing is deleted and the current faces are stored; the second reset deletes
                // those.
                if (blockFaces != null)
                {
                    foreach (var face in blockFacesCached)
                    {
                        face.Delete();
                    }

                    blockFacesCached.Clear();

                    foreach (var face in blockFaces)
                    {
                        blockFacesCached.Add(face);
                    }
                }
                if (blockVolumes != null)
                {
                    foreach (var volume in blockVolumes)
                    {
                        volume.Delete();
                    }
                }

                // reset is true at this point, so Update calls ResetBlockEntities and the lists
                // become null.
                Update();
            }
            else
            {
                CheckUpdate();
            }
        }

        IUpdateState meshUpdatedState = null;
        public IUpdateState MeshUpdatedState
        {
            get { return meshUpdatedState; }
            set
            {
                if (meshUpdatedState != value)
                {
                    meshUpdatedState = value;
                }
            }
        }

        /// <summary>
        /// Creates a Blocking object for given nominal part and mesh body.
        /// </summary>
        /// <param name="parent">The parent part.</param>
        /// <param name="nomBodies">The nomianl body that has current topology.</param>
        /// <param name="meshes">The part (or instance) to hold the created blocking object </param>
        public static IBlocking Create(IPart parent, ICollection<INominalBody> nomBodies, ICollection<IMesh> meshes)
        {
            // Only parent is checked; nomBodies and meshes must also be non-null because both are
            // enumerated.
            Argument.IsNotNull("parent", parent);
            var bodyCount = nomBodies.Count;

            // The definition is built in the master part's context, so every blocking lives on the
            // master and occurrences map onto it.
            IPart dPart = parent.GetMaster();

            ICollection<IMoniker<INominalBody>> bodyMonikers = new List<IMoniker<INominalBody>>();

            foreach (var nBody in nomBodies)
            {
                // Monikers of the master bodies and meshes are stored, so the definition refers to
                // master geometry even when occurrences are passed in.
                var tBody = nBody.GetMaster();
                bodyMonikers.Add(tBody.Moniker);
            }

            ICollection<IMoniker<IMesh>> mshMonikers = new List<IMoniker<IMesh>>();

            foreach (var msh in meshes)
            {
                var tmsh = msh.GetMaster();
                mshMonikers.Add(tmsh.Moniker);
            }

            var transformFor = Matrix.Identity;

            var compParentPart = parent.ComponentParent;

            // A transform is taken only when the component parent shares the master part's
            // context.
            if (compParentPart != null && compParentPart.Context == dPart.Context)
            {
                transformFor = TransformOcc.GetTransformFromMaster(compParentPart);

            }

            // Identity is stored as null.
            if (transformFor == Matrix.Identity)
            {
                transformFor = null;
            }

            // Keeps the part as the caller gave it, so the blocking built on the master can be
            // returned as the equivalent occurrence under that part.
            var callerParent = parent;
            var occPart = parent as IPartOcc;
            if (occPart != null)
            {
                parent = occPart.Master;
            }

            // Starts with an empty map of edge size modes keyed by a pair of ints.
            var dictEdgeSizeMode = new Dictionary<Pair<int, int>, ExtensibleEnum<BriveVik.MeshModeler.AnalysisEdgeControlSizeMode>>();

            IBlockingDef blockingDef = new BlockingDef(dPart.Definition, bodyMonikers, mshMonikers, transformFor, dictEdgeSizeMode);
            IBlocking blocking = blockingDef.GetEvaluation(dPart.Context);
            CaptionHelper.SetName(blocking, "Blocking");

            // Maps the master-context blocking to the occurrence that corresponds to the caller's
            // part.
            IBlocking blkocc = Occurrence.GetEquivalentOccurrence(callerParent, blocking);

            return blkocc;
        }

        /// <summary>
        /// Returns null for a null or deleted body. Otherwise it matches the body's master by
        /// reference against the bodies of each blocking under the master's parent part, then under
        /// the root part master, returning the first hit as the equivalent occurrence for the body
        /// passed in.
        /// </summary>
        public static IBlocking GetBlocking(INominalBody nomBody)
        {
            if (nomBody == null || nomBody.IsDeleted)
            {
                return null;
            }

            var dBody = nomBody.GetMaster();
            var parPart = dBody.GetParent<IPart>();
            var blkChildren = parPart.GetChildren<IBlocking>();

            foreach (var blk in blkChildren)
            {
                var bodies = blk.Bodies;
                foreach (var blkBody in bodies)
                {
                    if (blkBody == dBody)
                    {
                        return Occurrence.GetEquivalentOccurrence(nomBody, blk);
                    }
                }
            }

            var rootPart = Part.GetRootPartMaster(nomBody);
            blkChildren = rootPart.GetChildren<IBlocking>();

            foreach (var blk in blkChildren)
            {
                var bodies = blk.Bodies;
                foreach (var blkBody in bodies)
                {
                    if (blkBody == dBody)
                    {
                        return Occurrence.GetEquivalentOccurrence(nomBody, blk);
                    }
                }
            }


            // There are cases that part structure is gone and people try to do something on topology of design body 
            // For example Repair Geometry command that is using cached entities to retrieve part data.  
            // If we are at the othe position of the code, we whave not found the blocking for this body
            // We can find the blocking in cached variables in BlockingBodies in case that there is blocking that is created 
            // for given design body

            IBlocking blocking = null;
            // The cache is keyed by the body as passed, not its master, and entries whose blocking
            // reports IsDeleted are ignored; the cached blocking is returned without occurrence
            // mapping.
            if (BlockingBodies.BodyToBlocking.ContainsKey(nomBody) && !BlockingBodies.BodyToBlocking[nomBody].IsDeleted)
            {
                blocking = BlockingBodies.BodyToBlocking[nomBody];
            }

            return blocking;
        }

        /// <summary>
        /// Same two-stage search as the body overload, matching the mesh's master, but with no
        /// cache fallback, so it returns null when neither part holds a matching blocking.
        /// </summary>
        public static IBlocking GetBlocking(IMesh mesh)
        {
            if (mesh == null || mesh.IsDeleted)
            {
                return null;
            }

            var dmsh = mesh.GetMaster();
            var parPart = dmsh.GetParent<IPart>();
            var blkChildren = parPart.GetChildren<IBlocking>();

            foreach (var blk in blkChildren)
            {
                var msh = blk.Meshes;
                foreach (var blkMsh in msh)
                {
                    if (blkMsh == dmsh)
                    {
                        return Occurrence.GetEquivalentOccurrence(mesh, blk);
                    }
                }
            }

            var rootPart = Part.GetRootPartMaster(mesh);
            blkChildren = rootPart.GetChildren<IBlocking>();

            foreach (var blk in blkChildren)
            {
                var msh = blk.Meshes;
                foreach (var blkMsh in msh)
                {
                    if (blkMsh == dmsh)
                    {
                        return Occurrence.GetEquivalentOccurrence(mesh, blk);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// A null blocking or a missing hex blocking gives Create. The checks run in order:
        /// multizone 2D gives MultiZone2D, multizone 3D gives Create, top-down in 2D or 3D gives
        /// TopDown. For example, a blocking flagged both multizone 2D and top-down reports
        /// MultiZone2D.
        /// </summary>
        public static BlockingInitType GetBlockingInitType(IBlockModeler blockModeler, IBlocking blocking)
        {
            if (blocking == null)
            {
                return BlockingInitType.Create;
            }

            // The id comes from the master definition, so an occurrence and its master resolve to
            // the same hex blocking.
            var id = blocking.GetMaster().Definition.Id;

            // Builds the modeler key from the id's VersionIndex and Value, the same construction
            // used in GetHexaBlocking and Delete.
            var blkModObjId = new OblaLio.ElroNia.SCObjectId(id.VersionIndex, id.Value);
            var ihexaBlocking = blockModeler.GetHexaBlocking(blkModObjId);
            if (ihexaBlocking != null)
            {
                if (ihexaBlocking.IsMultizoneBlocking2D)
                {
                    return BlockingInitType.MultiZone2D;
                }

                if (ihexaBlocking.IsMultizoneBlocking)
                {
                    return BlockingInitType.Create;
                }

                if (ihexaBlocking.IsTopDownBlocking || ihexaBlocking.IsTopDownBlocking2D)
                {
                    return BlockingInitType.TopDown;
                }
            }

            return BlockingInitType.Create;
        }

        /// <summary>
        /// blocking must be non-null because it is dereferenced at once; when the modeler holds no
        /// hex blocking the result is null rather than an empty collection.
        /// </summary>
        public static ICollection<IEvaluation> GetBlockingSeepFaces(IBlockModeler blockModeler, IBlocking blocking)
        {
            var blockid = blocking.GetMaster().Definition.Id;

            var blkModObjId = new SCObjectId(blockid.VersionIndex, blockid.Value);
            var ihexaBlocking = blockModeler.GetHexaBlocking(blkModObjId);
            if (ihexaBlocking == null)
            {
                return null;
            }

            return ihexaBlocking.BlockingSweepFaces;
        }

        /// <summary>
        /// Looked up anew on every call rather than cached; returns null when the document has no
        /// block modeler or the modeler has nothing for this master id. Every delegating member
        /// below falls back to a default in that case.
        /// </summary>
        public IHexaBlocking GetHexaBlocking()
        {
            var blockModeler = MelmedexSessionModelManager.Instance.GetDocBlockModeler(Definition.Document);
            if (blockModeler == null)
            {
                return null;
            }

            var master = this.GetMaster();
            var blockid = master.Definition.Id;

            var blkModObjId = new OblaLio.ElroNia.SCObjectId(blockid.VersionIndex, blockid.Value);
            var ihexaBlocking = blockModeler.GetHexaBlocking(blkModObjId);

            return ihexaBlocking;
        }

        /// <summary>
        /// 0 when no hex blocking exists.
        /// </summary>
        public int BlockingDimension
        {
            get
            {
                var ihexaBlocking = GetHexaBlocking();
                if (ihexaBlocking != null)
                {
                    return ihexaBlocking.BlockingDimension;
                }

                return 0;
            }
        }

        /// <summary>
        /// false when no hex blocking exists.
        /// </summary>
        public bool MixedDimension
        {
            get
            {
                var ihexaBlocking = GetHexaBlocking();
                if (ihexaBlocking != null)
                {
                    return ihexaBlocking.MixedDimension;
                }

                return false;
            }
        }

        /// <summary>
        /// false when no hex blocking exists.
        /// </summary>
        public bool ExportAsEngineeringTopology
        {
            get
            {
                var ihexaBlocking = GetHexaBlocking();
                if (ihexaBlocking != null)
                {
                    return ihexaBlocking.ExportAsEngineeringTopology;
                }

                return false;
            }
        }

        /// <summary>
        /// The modeler and hex blocking are resolved before base.Delete. Cache entries for every
        /// body and mesh, and for every body mapped to this master, are removed from the material
        /// and volume maps; then the object is deleted, removed from the modeler, and its hex
        /// blocking deleted if not already deleted.
        /// </summary>
        public override void Delete()
        {
            var blockModeler = MelmedexSessionModelManager.Instance.GetDocBlockModeler(Definition.Document);

            // Uses the master's id so that deleting an occurrence targets the same hex blocking as
            // the master.
            var master = Occurrence.GetMaster(this);
            var id = master.Definition.Id;
            var blkModObjId = new OblaLio.ElroNia.SCObjectId(id.VersionIndex, id.Value);
            IHexaBlocking hexaBlocking = null;
            if (blockModeler != null)
            {
                hexaBlocking = blockModeler.GetHexaBlocking(blkModObjId);
            }

            if (this.Bodies != null && this.Bodies.Count > 0)
            {
                foreach (var body in this.Bodies)
                {
                    BlockingBodies.BodyToBlockMaterial.Remove(body);
                    BlockingBodies.BodyToBlockVolumes.Remove(body);
                }
            }

            if (this.Meshes != null && this.Meshes.Count > 0)
            {
                foreach (var msh in this.Meshes)
                {
                    BlockingBodies.BodyToBlockMaterial.Remove(msh);
                    BlockingBodies.BodyToBlockVolumes.Remove(msh);
                }
            }

            // Only the other two maps are changed inside this loop, so the enumeration of
            // BodyToBlocking stays valid. Its own entries remain, and GetBlocking skips those
            // whose blocking reports IsDeleted.
            foreach (var item in BlockingBodies.BodyToBlocking)
            {
                var dBody = item.Key;
                if (item.Value == master)
                {
                    BlockingBodies.BodyToBlockMaterial.Remove(dBody);
                    BlockingBodies.BodyToBlockVolumes.Remove(dBody);
                }
            }

            // The hex blocking reference was taken above, so it can still be deleted after it is
            // removed from the modeler here.
            base.Delete();
            if (blockModeler != null)
            {
                blockModeler.RemoveHexaBlocking(blkModObjId, false);
            }

            if (hexaBlocking != null && !hexaBlocking.IsDeleted)
            {
                hexaBlocking.Delete();
            }
        }

        /// <summary>
        /// Resolved from the definition's body monikers in this context on every read.
        /// </summary>
        public ICollection<INominalBody> Bodies
        {
            get
            {
                return EvalContext.GetEvaluations(Context, Definition.Bodies).CreateNonNull();
            }
        }

        /// <summary>
        /// Resolved from the definition's mesh monikers in this context on every read.
        /// </summary>
        public ICollection<IMesh> Meshes
        {
            get
            {
                return EvalContext.GetEvaluations(Context, Definition.Meshes).CreateNonNull();
            }
        }

        public Matrix MelmedexPartTransform
        {
            get
            {
                return Definition.MelmedexPartTransform;
            }
        }

        /// <summary>
        /// Passed straight through to the definition; keys are pairs of ints mapped to an edge size
        /// mode.
        /// </summary>
        public Dictionary<Pair<int, int>, ExtensibleEnum<BriveVik.MeshModeler.AnalysisEdgeControlSizeMode>> DictBlockingEdgeSizeMode
        {
            get
            {
                return Definition.DictBlockingEdgeSizeMode;
            }

            set
            {
                Definition.DictBlockingEdgeSizeMode = value;
            }
        }

        /// <summary>
        /// null means not yet built and an empty list means built with no members. The list is
        /// created just before CreateBlockVertices, which fills it through AddBlockVertex, so
        /// AddBlockVertex needs the list to be non-null.
        /// </summary>
        ICollection<IBlockVertex> blockVertices = null;
        public ICollection<IBlockVertex> BlockVertices
        {
            get
            {
                CheckUpdate();
                // Without a hex blocking a shared empty list is returned and the field stays null,
                // so the next read tries again.
                if (blockVertices == null)
                {
                    IHexaBlocking hexaBlocking = this.GetHexaBlocking();
                    if (hexaBlocking != null)
                    {
                        // reset to empty (but non-null) if original set is empty
                        blockVertices = new List<IBlockVertex>();
                        hexaBlocking.CreateBlockVertices();
                    }
                    else
                    {
                        return EmptyList<IBlockVertex>.Default;
                    }
                }
                // Guards against the field being null again after the create call returns.
                if (blockVertices == null)
                {
                    return EmptyList<IBlockVertex>.Default;
                }
                return blockVertices;
            }
        }

        public void AddBlockVertex(IBlockVertex blkVert)
        {
            // Throws NullReferenceException if called while blockVertices is null, outside the
            // lazy build in BlockVertices or after a reset.
            blockVertices.Add(blkVert);
        }

        ICollection<IBlockEdge> blockEdges = null;
        public ICollection<IBlockEdge> BlockEdges
        {
            get
            {
                CheckUpdate();
                if (blockEdges == null)
                {
                    // Vertices are read first so they exist before edges are created; the chain is
                    // vertices, then edges, then faces.
                    var blockVerts = this.BlockVertices;

                    IHexaBlocking hexaBlocking = this.GetHexaBlocking();
                    if (hexaBlocking != null)
                    {
                        // reset to empty (but non-null) if original set is empty
                        blockEdges = new List<IBlockEdge>();
                        hexaBlocking.CreateBlockEdges();
                    }
                    else
                    {
                        return EmptyList<IBlockEdge>.Default;
                    }
                }
                if (blockEdges == null)
                {
                    return EmptyList<IBlockEdge>.Default;
                }
                return blockEdges;
            }
        }

        public void AddBlockEdge(IBlockEdge blkEdge)
        {
            // Needs blockEdges to be non-null, which holds only after the BlockEdges getter has
            // started a build.
            blockEdges.Add(blkEdge);
        }

        ICollection<IBlockFace> blockFaces = null;
        ICollection<IBlockVolume> blockVolumes = null;
        public ICollection<IBlockFace> BlockFaces
        {
            get
            {
                CheckUpdate();
                if (blockFaces == null)
                {
                    // Edges, and through them vertices, are built before faces.
                    var blockEdgs = this.BlockEdges;

                    IHexaBlocking hexaBlocking = this.GetHexaBlocking();
                    if (hexaBlocking != null)
                    {
                        // reset to empty (but non-null) if original set is empty
                        blockFaces = new List<IBlockFace>();
                        hexaBlocking.CreateBlockFaces();
                    }
                    else
                    {
                        return EmptyList<IBlockFace>.Default;
                    }
                }
                if (blockFaces == null)
                {
                    return EmptyList<IBlockFace>.Default;
                }
                return blockFaces;
            }
        }

        public void AddBlockFace(IBlockFace blkFace)
        {
            // Needs blockFaces to be non-null, which holds only after the BlockFaces getter has
            // started a build.
            blockFaces.Add(blkFace);
        }

        public ICollection<IBlockVolume> BlockVolumes
        {
            get
            {
                CheckUpdate();
                if (blockVolumes == null)
                {
                    // Materials are read first; faces are built only when at least one material
                    // exists, otherwise an empty list stands in.
                    var blockmatls = BlockMaterials;

                    var blockPaces = !blockmatls.Any() ? EmptyList<IBlockFace>.Default : BlockFaces;

                    IHexaBlocking hexaBlocking = this.GetHexaBlocking();
                    // If faces came back empty while materials exist, the hex blocking is asked
                    // once more to create faces.
                    if (hexaBlocking != null && blockPaces.Count == 0 && blockmatls.Count > 0)
                    {
                        blockPaces = new List<IBlockFace>();
                        hexaBlocking.CreateBlockFaces();
                    }

                    // Volumes are built only with a hex blocking and at least one material;
                    // otherwise the empty list is returned and the field stays null.
                    if (hexaBlocking != null && BlockMaterials.Any())
                    {
                        // reset to empty (but non-null) if original set is empty
                        blockVolumes = new List<IBlockVolume>();
                        hexaBlocking.CreateBlockVolumes();
                    }
                    else
                    {
                        return EmptyList<IBlockVolume>.Default;
                    }
                }
                if (blockVolumes == null)
                {
                    return EmptyList<IBlockVolume>.Default;
                }
                return blockVolumes;
            }
        }

        public void AddBlockVolume(IBlockVolume blkVolume)
        {
            // Needs blockVolumes to be non-null, which holds only after the BlockVolumes getter
            // has started a build.
            blockVolumes.Add(blkVolume);
        }

        /// <summary>
        /// Sets the flag on each volume and sends their SuperBlock ids (duplicates kept) to the hex
        /// blocking. With updateMesh, each distinct material of those volumes is marked modified
        /// and the mesh is rebuilt with the clip planes. Without a hex blocking only the volume
        /// flags change and the object is not marked modified.
        /// </summary>
        public void SetBlocksActive(ICollection<IBlockVolume> blkVolumes, bool active, bool updateMesh, ICollection<IPlane> clipPlanes = null)
        {
            IList<int> blkIds = new List<int>();
            foreach (var blkVol in blkVolumes)
            {
                blkVol.IsActive = active;
                blkIds.Add(blkVol.SuperBlock);
            }

            var checkActive = true;
            var ihexaBlocking = GetHexaBlocking();
            if (ihexaBlocking != null)
            {
                ihexaBlocking.SetBlocksActive(blkIds.ToArray(), active, checkActive);
                if (updateMesh)
                {
                    ICollection<IBlockMaterial> blkmaterials = new List<IBlockMaterial>();
                    foreach (var blkVol in blkVolumes)
                    {
                        blkmaterials.AddUnique(blkVol.BlockMaterial);
                    }
                    foreach (var matl in blkmaterials)
                    {
                        ihexaBlocking.SetBlockMeshModified(matl.HexaId);
                    }

                    ihexaBlocking.UpdateBlockMesh(clipPlanes);
                }

                // The next Update then refreshes visibility instead of rebuilding all block
                // entities.
                this.reset = false;
                this.updateVisibility = true;
                SetModified();
            }
        }


        /// <summary>
        /// Each face contributes its SuperBlock and, when NeighborSuperBlock is above -1, the
        /// neighbour, with duplicates dropped. A face between blocks 3 and 7 adds 3 and 7; a face
        /// whose neighbour is -1 adds only its own block. Materials come from every volume
        /// bordering the faces, and the mesh update uses no clip planes.
        /// </summary>
        public void SetBlockFacesActive(ICollection<IBlockFace> blkFaces, bool active, bool updateMesh)
        {
            IList<int> blkIds = new List<int>();
            foreach (var blkFace in blkFaces)
            {
                blkFace.IsActive = active;
                blkIds.AddUnique(blkFace.SuperBlock);
                if (blkFace.NeighborSuperBlock > -1)
                {
                    blkIds.AddUnique(blkFace.NeighborSuperBlock);
                }
            }

            bool checkActive = true;
            IHexaBlocking ihexaBlocking = GetHexaBlocking();
            if (ihexaBlocking != null)
            {
                ihexaBlocking.SetBlocksActive(blkIds.ToArray(), active, checkActive);
                if (updateMesh)
                {
                    ICollection<IBlockMaterial> blkmaterials = new List<IBlockMaterial>();
                    foreach (var blkFace in blkFaces)
                    {
                        foreach (var blkvol in blkFace.BlockVolumes)
                        {
                            blkmaterials.AddUnique(blkvol.BlockMaterial);
                        }
                    }
                    foreach (var matl in blkmaterials)
                    {
                        ihexaBlocking.SetBlockMeshModified(matl.HexaId);
                    }

                    ihexaBlocking.UpdateBlockMesh(null);
                }

                this.reset = false;
                this.updateVisibility = true;
                SetModified();
            }
        }

        /// <summary>
        /// UEdgeBlock volumes contribute their UBlockNumber to a separate list; all others
        /// contribute their SuperBlock. Both lists go to the hex blocking in one call.
        /// </summary>
        public void SetBlocksLocked(ICollection<IBlockVolume> blkVolumes, bool locked)
        {
            IList<int> blkIds = new List<int>();
            IList<int> blkUIds = new List<int>();
            foreach (var blkVol in blkVolumes)
            {
                blkVol.Locked = locked;
                if (blkVol.HexaBlockType == HexaBlockType.UEdgeBlock)
                {
                    blkUIds.Add(blkVol.UBlockNumber);
                }
                else
                {
                    blkIds.Add(blkVol.SuperBlock);
                }
            }

            var checkActive = true;
            var ihexaBlocking = GetHexaBlocking();
            if (ihexaBlocking != null)
            {
                ihexaBlocking.SetBlocksLocked(blkIds.ToArray(), blkUIds.ToArray(), locked, checkActive);

                // With both flags false, the next Update neither rebuilds the entities nor
                // refreshes visibility.
                this.reset = false;
                this.updateVisibility = false;
                SetModified();
            }
        }

        /// <summary>
        /// Once built, every read of BlockMaterials with a hex blocking present calls
        /// UpdateBlockMesh(null). This includes reads from BlockVolumes, GetChildren and
        /// GetBlockMaterial.
        /// </summary>
        ICollection<IBlockMaterial> blockMaterials = null;
        public ICollection<IBlockMaterial> BlockMaterials
        {
            get
            {
                CheckUpdate();
                IHexaBlocking ihexaBlocking = GetHexaBlocking();
                if (blockMaterials == null)
                {
                    if (ihexaBlocking != null)
                    {
                        // reset to empty (but non-null) if original set is empty
                        blockMaterials = new List<IBlockMaterial>();
                        ihexaBlocking.CreateBlockMaterials();
                    }
                    else
                    {
                        return EmptyList<IBlockMaterial>.Default;
                    }
                }
                else if (ihexaBlocking != null)
                {
                    ihexaBlocking.UpdateBlockMesh(null);
                }
                if (blockMaterials == null)
                {
                    return EmptyList<IBlockMaterial>.Default;
                }
                return blockMaterials;
            }
        }

        public void AddBlockMaterial(IBlockMaterial blkMaterial)
        {
            // Needs blockMaterials to be non-null, which holds only after the BlockMaterials
            // getter has started a build.
            blockMaterials.Add(blkMaterial);
        }

        /// <summary>
        /// Returns the hex blocking's result, or null when there is none.
        /// </summary>
        public string SetBlockMaterialName(IBlockMaterial blkMatl, string name)
        {
            IHexaBlocking ihexaBlocking = GetHexaBlocking();
            if (ihexaBlocking != null)
            {
                return ihexaBlocking.SetBlockMaterialName(blkMatl.HexaId, name);
            }

            return null;
        }

        /// <summary>
        /// Sets each material's flag, then decides per material whether its mesh is marked
        /// modified. The mesh is marked when its volumes disagree with the first volume's active
        /// state, when any has blanked faces, or always when activating. All volumes then go to
        /// SetBlocksActive with updateMesh false, so the mesh is only marked here, not regenerated.
        /// For example, deactivating a material whose volumes are all active with no blanked faces
        /// leaves its mesh unmarked.
        /// </summary>
        public void SetBlockMaterialsActive(ICollection<IBlockMaterial> blkMatls, bool active)
        {
            IList<string> matNames = new List<string>();
            foreach (var matl in blkMatls)
            {
                matl.IsActive = active;
                matNames.Add(matl.Name);
            }

            ICollection<IBlockVolume> blkVols = new List<IBlockVolume>();
            foreach (var matl in blkMatls)
            {
                bool updatMesh = false;
                var matvols = matl.BlockVolumes;
                var active2 = matvols.GetFirstMember().IsActive;
                foreach (var blkVol in matvols)
                {
                    if (blkVol.IsActive != active2 || blkVol.HasBlankedFaces())
                    {
                        updatMesh = true;
                    }
                    blkVols.Add(blkVol);
                }

                IHexaBlocking ihexaBlocking = GetHexaBlocking();
                if (ihexaBlocking != null)
                {
                    if (active)
                    {
                        // this is for blocking 2021.1
                        updatMesh = true;
                    }

                    if (updatMesh)
                    {
                        ihexaBlocking.SetBlockMeshModified(matl.HexaId);
                    }
                }
            }

            SetBlocksActive(blkVols, active, false);
        }

        public ICollection<IBlockVolume> GetBlockVolumesInMaterial(IBlockMaterial blockMatl)
        {
            // Delegates to the material itself; the blocking's state is not consulted.
            return blockMatl.BlockVolumes;
        }

        /// <summary>
        /// The body's master must be among Bodies, otherwise null. The first material whose
        /// DesignBody is that master wins. Failing that, a sole material with no DesignBody is
        /// returned: one unassigned material yields it, two materials yield null.
        /// </summary>
        public IBlockMaterial GetBlockMaterial(INominalBody nomBody)
        {
            var dBody = nomBody.GetMaster();
            if (!Bodies.Contains(dBody))
            {
                return null;
            }

            foreach (var blockMatl in BlockMaterials)
            {
                if (blockMatl.DesignBody == dBody)
                {
                    return blockMatl;
                }
            }

            if (BlockMaterials.Count == 1)
            {
                var blockMatl = BlockMaterials.GetFirstMember();
                if (blockMatl.DesignBody == null)
                {
                    return blockMatl;
                }
            }

            return null;
        }

        /// <summary>
        /// Unlike the body overload, a sole material is returned before any DesignMesh comparison,
        /// even when it names a different mesh; with several, the first matching DesignMesh wins.
        /// </summary>
        public IBlockMaterial GetBlockMaterial(IMesh meshBody)
        {
            var dMesh = meshBody.GetMaster();
            if (!Meshes.Contains(dMesh))
            {
                return null;
            }

            if (BlockMaterials.Count == 1)
            {
                return BlockMaterials.GetFirstMember();
            }

            foreach (var blockMatl in BlockMaterials)
            {
                if (blockMatl.DesignMesh == dMesh)
                {
                    return blockMatl;
                }
            }

            return null;
        }

        /// <summary>
        /// Scans the first vertex's edges for one that has the second vertex at either end, so the
        /// order of the two vertices does not matter; returns the first match, or null when they
        /// are not joined.
        /// </summary>
        public IBlockEdge GetBlockEdge(IBlockVertex blkVertex1, IBlockVertex blkVertex2)
        {
            foreach (var blkedge in blkVertex1.BlockEdges)
            {
                if (blkedge.StartVertex == blkVertex2 || blkedge.EndVertex == blkVertex2)
                {
                    return blkedge;
                }
            }
            return null;
        }

        /// <summary>
        /// Converts the inputs to master monikers and hands them to the definition; the
        /// BlockingBodies cache is not touched here.
        /// </summary>
        public void AddGeometry(ICollection<INominalBody> nomBodies, ICollection<IMesh> meshes)
        {
            ICollection<IMoniker<INominalBody>> bodyMonikers = new List<IMoniker<INominalBody>>();

            foreach (var nBody in nomBodies)
            {
                var tBody = nBody.GetMaster();
                bodyMonikers.Add(tBody.Moniker);
            }

            ICollection<IMoniker<IMesh>> mshMonikers = new List<IMoniker<IMesh>>();

            foreach (var msh in meshes)
            {
                var tmsh = msh.GetMaster();
                mshMonikers.Add(tmsh.Moniker);
            }

            Definition.AddGeometry(bodyMonikers, mshMonikers);
        }

        /// <summary>
        /// Each body's master is removed from all three BlockingBodies maps before the definition
        /// drops it; meshes get no cache cleanup.
        /// </summary>
        public void RemoveGeometry(ICollection<INominalBody> nomBodies, ICollection<IMesh> meshes)
        {
            ICollection<IMoniker<INominalBody>> bodyMonikers = new List<IMoniker<INominalBody>>();

            foreach (var nBody in nomBodies)
            {
                var tBody = nBody.GetMaster();

                if (BlockingBodies.BodyToBlocking.ContainsKey(tBody))
                {
                    BlockingBodies.BodyToBlocking.Remove(tBody);
                }
                if (BlockingBodies.BodyToBlockMaterial.ContainsKey(tBody))
                {
                    BlockingBodies.BodyToBlockMaterial.Remove(tBody);
                }
                if (BlockingBodies.BodyToBlockVolumes.ContainsKey(tBody))
                {
                    BlockingBodies.BodyToBlockVolumes.Remove(tBody);
                }

                bodyMonikers.Add(tBody.Moniker);
            }

            ICollection<IMoniker<IMesh>> mshMonikers = new List<IMoniker<IMesh>>();

            foreach (var msh in meshes)
            {
                var tmsh = msh.GetMaster();
                mshMonikers.Add(tmsh.Moniker);
            }

            Definition.RemoveGeometry(bodyMonikers, mshMonikers);
        }

        /// <summary>
        /// The hex blocking works in its component frame. The point is moved by the inverse
        /// transform, projected, then moved back by the transform, and both steps are skipped for
        /// identity. Without a hex blocking the input is returned unchanged.
        /// </summary>
        public Point ProjectPoint(Point point)
        {
            var projPoint = point;

            var ihexaBlocking = GetHexaBlocking();
            if (ihexaBlocking != null)
            {
                Matrix trans = ihexaBlocking.GetComponentTransform();
                if (trans != Matrix.Identity)
                {
                    point = trans.Inverse * point;
                }

                double X, Y, Z;
                ihexaBlocking.ProjectPoint(point.X, point.Y, point.Z, out X, out Y, out Z);
                projPoint = new Point(X, Y, Z);

                if (trans != Matrix.Identity)
                {
                    projPoint = trans * projPoint;
                }
            }

            return projPoint;
        }

        /// <summary>
        /// The point is passed without the component transform that ProjectPoint applies, and it is
        /// projected against the vertex identified by its HexaNumber. Without a hex blocking the
        /// input is returned unchanged.
        /// </summary>
        public Point ProjectToVertexAssoc(IBlockVertex blkVert, Point point)
        {
            var projPoint = point;

            var ihexaBlocking = GetHexaBlocking();

            if (ihexaBlocking != null)
            {
                double X, Y, Z;
                ihexaBlocking.ProjectToVertexAssoc(blkVert.HexaNumber, point.X, point.Y, point.Z, out X, out Y, out Z);
                projPoint = new Point(X, Y, Z);
            }

            return projPoint;
        }

        /// <summary>
        /// Same result as GetBlockMesh().
        /// </summary>
        public IMelmedexBlockMesh BodyMesh => GetBlockMesh();

        public IMelmedexBlockMesh GetBlockMesh()
        {
            var ihexaBlocking = GetHexaBlocking();
            if (ihexaBlocking != null)
            {
                return ihexaBlocking.GetBlockMesh();
            }

            return null;
        }

        /// <summary>
        /// Reports true when no hex blocking exists.
        /// </summary>
        public bool MeshComputedFully()
        {
            var ihexaBlocking = GetHexaBlocking();
            if (ihexaBlocking == null)
            {
                return true;
            }

            return ihexaBlocking.MeshComputedFully();
        }

        /// <summary>
        /// Looks up the mesh by the material's HexaId; null without a hex blocking.
        /// </summary>
        public IMelmedexRenderMesh GetBlockMesh(IBlockMaterial mat)
        {
            var ihexaBlocking = GetHexaBlocking();
            if (ihexaBlocking != null)
            {
                return ihexaBlocking.GetBlockMesh(mat.HexaId);
            }

            return null;
        }

        /// <summary>
        /// The ref flag is cleared first and set when any body is skipped as suppressed; the
        /// returned list holds the rest in their original order.
        /// </summary>
        public ICollection<INominalBody> GetUnsuppressedBodies(ref bool anySuppressed)
        {
            anySuppressed = false;
            ICollection<INominalBody> bodies = new List<INominalBody>();
            foreach (var body in Bodies)
            {
                if (SuppressAttributeHelper.IsSuppressed(body))
                {
                    anySuppressed = true;
                    continue;
                }

                bodies.Add(body);
            }
            return bodies;
        }

        public new bool IsLayerReadOnly
        {
            get
            {
                // Always true for this type.
                return true;
            }
        }

        ILayer cachedLayer;
        /// <summary>
        /// Each read refreshes the cached layer through LayerHelper.
        /// </summary>
        public new ILayer Layer
        {
            get
            {
                cachedLayer = LayerHelper.GetUpdatedLayer(cachedLayer, this);
                return cachedLayer;
            }
            set
            {
                // The early return reads the Layer getter, which refreshes the cache. It skips
                // assignment only when the definition has no layer id and the current layer
                // already equals value.
                if (Definition.LayerId.IsEmpty && Layer == value)
                {
                    return;
                }

                cachedLayer = LayerHelper.AssignLayer(value, this);
            }
        }

        /// <summary>
        /// Uses the definition's own value when set; otherwise the layer's lock state; true when
        /// there is no layer. The setter writes only the definition.
        /// </summary>
        bool IHasLayer.IsLocked
        {
            get
            {
                return Definition.IsLocked ?? (((IHasLayer)this).Layer?.IsLocked ?? true);
            }
            set
            {
                Definition.IsLocked = value;
            }
        }
        /// <summary>
        /// Line style and weight are fixed at null and None, and their setters ignore the value.
        /// </summary>
        ILineStyle IHasLayer.LineStyle { get => null; set { } }
        LineWeight IHasLayer.LineWeight { get => LineWeight.None; set { } }
    }
}
