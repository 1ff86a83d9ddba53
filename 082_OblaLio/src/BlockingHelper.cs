using System;
using System.Collections.Generic;
using System.Linq;
using Melmedex.Common.Interop.HydraMesh;
using Melmedex.Common.Interop.IcemGateway;
using OblaLio.BlockModeler;
using OblaLio.ElroNia;
using OblaLio.ElroNia.BRep;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Blocking of the mesh tools: the blockings of a document and their block entities, the
    /// storage names of the blocking files, and the calls into the block modeler.
    /// </summary>
    public static class BlockingHelper
    {
        /// <summary>
        /// Result of preparing a split preview of a block edge.
        /// </summary>
        public enum SplitGridData
        {
            Success,
            Failed
        }

        /// <summary>
        /// Set while blocking commands run, so that command-completed handlers skip their work.
        /// </summary>
        public static Flag DisableCommandCompleted = new Flag();

        #region Blockings of a document

        public static IBlockModeler GetBlockModeler(IDocument doc)
        {
            if (doc == null)
                return null;
            return MelmedexSessionModelManager.Instance.GetDocBlockModeler(doc);
        }

        public static IBlockModeler GetBlockModeler(IInteractionWindow window)
        {
            return GetBlockModeler(AmiMeshHelper.GetDocument(window));
        }

        /// <summary>
        /// The blockings of the document's root part; with activeOnly, only those with an active
        /// block volume.
        /// </summary>
        public static IBlocking[] GetBlockings(IDocument doc, bool activeOnly = false)
        {
            var part = AmiMeshHelper.GetRootPart(doc);
            if (part == null)
                return new IBlocking[0];
            return part.GetChildren<IBlocking>()
                .Where(blocking => !blocking.IsDeleted && (!activeOnly || blocking.BlockVolumes.Any(volume => volume.IsActive)))
                .ToArray();
        }

        public static bool HasBlocking(this IDocument doc)
        {
            return GetBlockings(doc).Any();
        }

        public static IBlocking GetBlocking(IEnumerable<IEvaluation> evals)
        {
            if (evals == null)
                return null;
            foreach (var eval in evals)
            {
                var blocking = eval as IBlocking ?? GetParentBlocking(eval);
                if (blocking != null)
                    return blocking;
            }
            return null;
        }

        static IBlocking GetParentBlocking(IEvaluation eval)
        {
            if (eval is IBlockVertex)
                return ((IBlockVertex)eval).Parent;
            if (eval is IBlockEdge)
                return ((IBlockEdge)eval).Parent;
            if (eval is IBlockFace)
                return ((IBlockFace)eval).Parent;
            if (eval is IBlockVolume)
                return ((IBlockVolume)eval).Parent;
            return eval != null ? eval.GetParentOrSelf<IBlocking>() : null;
        }

        public static IHexaBlocking GetHexaBlocking(IEvaluation eval)
        {
            var blocking = GetBlocking(new[] { eval });
            return blocking != null ? blocking.GetHexaBlocking() : null;
        }

        /// <summary>
        /// The documents the document refers to (its external documents), without the document
        /// itself.
        /// </summary>
        public static ICollection<Document> GetAllExternalDocuments(IDocument doc)
        {
            var docs = new List<Document>();
            if (doc == null)
                return docs;
            foreach (var relationship in doc.Relationships)
            {
                var target = relationship.Target as Document;
                if (target != null && target != doc && !docs.Contains(target))
                    docs.Add(target);
            }
            return docs;
        }

        #endregion

        #region Selection and block entities

        /// <summary>
        /// A block entity is selectable while it is active; anything else is.
        /// </summary>
        public static bool IsValidSelection(IEvaluation target)
        {
            if (target is IBlockVertex)
                return ((IBlockVertex)target).IsActive;
            if (target is IBlockEdge)
                return ((IBlockEdge)target).IsActive;
            if (target is IBlockFace)
                return ((IBlockFace)target).IsActive;
            if (target is IBlockVolume)
                return ((IBlockVolume)target).IsActive;
            return true;
        }

        /// <summary>
        /// The bodies blocked by the blocking that a block entity belongs to; empty for anything
        /// else.
        /// </summary>
        public static ICollection<INominalBody> GetAssociatedBlockedBodies(IEvaluation eval)
        {
            var blocking = GetParentBlocking(eval);
            if (blocking == null)
                return new List<INominalBody>();
            return blocking.Bodies.ToList();
        }

        public static ICollection<IEvaluation> GetBlockVolumeBodies(ICollection<IBlockVolume> volumes)
        {
            var bodies = new List<IEvaluation>();
            foreach (var volume in volumes)
            {
                if (volume.Parent == null)
                    continue;
                foreach (var body in volume.Parent.Bodies)
                {
                    if (!bodies.Contains(body))
                        bodies.Add(body);
                }
            }
            return bodies;
        }

        public static IEnumerable<IBlockVolume> GetAttachedBlocks(IEvaluation eval)
        {
            if (eval is IBlockVolume)
                return new[] { (IBlockVolume)eval };
            if (eval is IBlockFace)
                return ((IBlockFace)eval).BlockVolumes;
            if (eval is IBlockEdge)
                return ((IBlockEdge)eval).BlockVolumes;
            if (eval is IBlockVertex)
                return ((IBlockVertex)eval).BlockFaces.SelectMany(face => face.BlockVolumes).Distinct().ToList();
            return Enumerable.Empty<IBlockVolume>();
        }

        /// <summary>
        /// The block volumes whose corners hold two of the vertices; every volume of the box the
        /// two vertices span when there is no such volume.
        /// </summary>
        public static ICollection<IEvaluation> GetBlockVolumesBetweenTwoVertices(ICollection<IBlockVertex> vertices)
        {
            var result = new List<IEvaluation>();
            if (vertices == null || vertices.Count != 2)
                return result;
            var first = vertices.First();
            var second = vertices.Last();
            if (first.Parent == null)
                return result;
            var box = Box.Empty + first.Position + second.Position;
            foreach (var volume in first.Parent.BlockVolumes)
            {
                if (volume.CornerLocs.All(box.Contains))
                    result.Add(volume);
            }
            return result;
        }

        public static int GetBlockDimension(IEvaluation block)
        {
            if (block is IBlockVolume)
                return ((IBlockVolume)block).Sheet ? 2 : 3;
            if (block is IBlockFace)
                return 2;
            if (block is IBlockEdge)
                return 1;
            var blocking = GetParentBlocking(block);
            return blocking != null ? blocking.BlockingDimension : 0;
        }

        public static IBlockFace FindCommonFace(ICollection<IBlockVertex> vertices)
        {
            if (vertices == null || !vertices.Any())
                return null;
            return vertices.First().BlockFaces.FirstOrDefault(face => vertices.All(vertex => face.BlockVertices.Contains(vertex)));
        }

        /// <summary>
        /// The block edges parallel to an edge: across the faces of its volumes, the edges that do
        /// not touch it. With allChained, the walk continues from each edge found.
        /// </summary>
        public static ICollection<IBlockEdge> GetParallelEdges(IBlockEdge edge, bool allChained)
        {
            var result = new List<IBlockEdge>();
            if (edge == null)
                return result;
            var pending = new Queue<IBlockEdge>();
            pending.Enqueue(edge);
            while (pending.Count > 0)
            {
                var current = pending.Dequeue();
                foreach (var face in current.BlockFaces)
                {
                    foreach (var opposite in face.BlockEdges)
                    {
                        if (opposite == current || opposite == edge || result.Contains(opposite))
                            continue;
                        if (opposite.StartVertex == current.StartVertex || opposite.StartVertex == current.EndVertex
                            || opposite.EndVertex == current.StartVertex || opposite.EndVertex == current.EndVertex)
                            continue;
                        result.Add(opposite);
                        if (allChained)
                            pending.Enqueue(opposite);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The edges composited with an edge for blocking (the block modeler's composite groups);
        /// includeSelf keeps the edge itself in the result.
        /// </summary>
        public static ICollection<IEvaluation> GetEdgesInCompositeGroup(IDocument doc, IEvaluation edge, bool includeSelf)
        {
            var group = new List<IEvaluation>();
            if (edge == null)
                return group;
            var blockModeler = GetBlockModeler(doc);
            var composite = blockModeler != null ? blockModeler.CachedEdgesToComposite.FirstOrDefault(item => item.Contains(edge)) : null;
            if (composite != null)
                group.AddRange(composite.Where(item => item != edge));
            if (includeSelf)
                group.Insert(0, edge);
            return group;
        }

        public static void GetLinkedSourceEdge(IBlockEdge edge, ref IBlockEdge sourceEdge, ref double factor)
        {
            if (edge == null)
                return;
            var linked = edge.GetLinkedBunchingSourceEdge();
            if (linked != null)
                sourceEdge = linked;
        }

        /// <summary>
        /// Reads the mesh parameters of a block edge from its blocking's block modeler into the size
        /// inputs (size mode and size or divisions, behavior, bias, spacings and growth rates); the
        /// inputs are left as they are for an edge without a live blocking.
        /// </summary>
        public static void GetEdgeMeshParams(IBlockEdge edge, ref SizeControlInputs inputs)
        {
            var hexaBlocking = edge != null && !edge.IsDeleted && edge.Parent != null && !edge.Parent.IsDeleted ? edge.Parent.GetHexaBlocking() : null;
            if (hexaBlocking == null)
                return;
            hexaBlocking.GetEdgeMeshParams(edge, ref inputs.SizeMode, ref inputs.ElementSize, ref inputs.NumberDivision, ref inputs.Behavior,
                ref inputs.Bias, ref inputs.BiasOption, ref inputs.BiasFactor, ref inputs.BiasGrowthRate, ref inputs.LeftSpacing,
                ref inputs.RightSpacing, ref inputs.LeftGrowthRate, ref inputs.RightGrowthRate);
        }

        /// <summary>
        /// Reads the size controls of a block face from its blocking's block modeler into the size
        /// inputs (element size, growth height and growth rate); the inputs are left as they are for
        /// a face without a live blocking.
        /// </summary>
        public static void GetFaceMeshParams(IBlockFace face, ref SizeControlInputs inputs)
        {
            var hexaBlocking = face != null && !face.IsDeleted && face.Parent != null && !face.Parent.IsDeleted ? face.Parent.GetHexaBlocking() : null;
            if (hexaBlocking == null)
                return;
            hexaBlocking.GetFaceSizeControls(face, ref inputs.ElementSize, ref inputs.GrowthHeight, ref inputs.GrowthRate);
        }

        /// <summary>
        /// The point at a fraction of the edge's length along its polyline, and the tangent
        /// there.
        /// </summary>
        public static void GetBlockEdgePoint(IBlockEdge edge, double fraction, ref Point3D point, ref Vector tangent)
        {
            var polyline = GetEdgePolyline(edge);
            if (polyline.Length == 0)
                return;
            if (polyline.Length == 1)
            {
                point = polyline[0];
                return;
            }
            double total = 0;
            for (int i = 1; i < polyline.Length; i++)
                total += (polyline[i] - polyline[i - 1]).Magnitude;
            double target = Math.Max(0, Math.Min(1, fraction)) * total;
            double walked = 0;
            for (int i = 1; i < polyline.Length; i++)
            {
                var segment = polyline[i] - polyline[i - 1];
                double length = segment.Magnitude;
                if (walked + length >= target || i == polyline.Length - 1)
                {
                    double t = length > 0 ? (target - walked) / length : 0;
                    point = polyline[i - 1] + segment * t;
                    tangent = segment;
                    return;
                }
                walked += length;
            }
        }

        static Point3D[] GetEdgePolyline(IBlockEdge edge)
        {
            if (edge == null)
                return new Point3D[0];
            if (edge.EdgePolyline != null && edge.EdgePolyline.Length > 0)
                return edge.EdgePolyline;
            return new[] { edge.StartVertex.Position, edge.EndVertex.Position };
        }

        /// <summary>
        /// The fraction of the edge's length at which a point lies, measured at its projection.
        /// </summary>
        public static double GetEdgePar(IBlockEdge edge, Point3D position)
        {
            var polyline = GetEdgePolyline(edge);
            if (polyline.Length < 2)
                return 0;
            double total = 0, best = double.MaxValue, par = 0;
            for (int i = 1; i < polyline.Length; i++)
                total += (polyline[i] - polyline[i - 1]).Magnitude;
            if (total <= 0)
                return 0;
            double walked = 0;
            for (int i = 1; i < polyline.Length; i++)
            {
                var segment = polyline[i] - polyline[i - 1];
                double length = segment.Magnitude;
                double t = length > 0 ? Math.Max(0, Math.Min(1, Vector.Dot(position - polyline[i - 1], segment) / (length * length))) : 0;
                double distance = (polyline[i - 1] + segment * t - position).Magnitude;
                if (distance < best)
                {
                    best = distance;
                    par = (walked + t * length) / total;
                }
                walked += length;
            }
            return par;
        }

        /// <summary>
        /// The segment of the edge's shape nearest to a point.
        /// </summary>
        public static int GetBlockEdgeSegment(IBlockEdge edge, Point3D point)
        {
            var segments = edge.SegmentPoints;
            if (segments == null || segments.Length < 2)
                return 0;
            int best = 0;
            double bestDistance = double.MaxValue;
            for (int i = 1; i < segments.Length; i++)
            {
                var segment = segments[i] - segments[i - 1];
                double lengthSquared = segment.MagnitudeSquared;
                double t = lengthSquared > 0 ? Math.Max(0, Math.Min(1, Vector.Dot(point - segments[i - 1], segment) / lengthSquared)) : 0;
                double distance = (segments[i - 1] + segment * t - point).Magnitude;
                if (distance < bestDistance)
                {
                    bestDistance = distance;
                    best = i - 1;
                }
            }
            return best;
        }

        /// <summary>
        /// The index of the edge's shape point at a point, or -1 when none is there.
        /// </summary>
        public static int GetBlockEdgePointIndex(IBlockEdge edge, Point3D point)
        {
            var segments = edge.SegmentPoints;
            if (segments == null)
                return -1;
            for (int i = 0; i < segments.Length; i++)
            {
                if (Accuracy.EqualLengths((segments[i] - point).Magnitude, 0))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Adds, moves or removes a shape point of block edges; the edges' curves are set to the
        /// new points and the blocking is updated.
        /// </summary>
        public static void ModifyBlockEdgeShape(ICollection<IBlockEdge> edges, Point3D point, int pointIndex, EdgeShapeOrLinkEdgeMode mode, HexaEdgeCurveType curveType, bool splitEdgeAutomatic, bool fromUndo)
        {
            foreach (var edge in edges)
            {
                var points = (edge.SegmentPoints ?? new Point3D[0]).ToList();
                var dims = (edge.SegmentDimensions ?? new int[0]).ToList();
                switch (mode)
                {
                    case EdgeShapeOrLinkEdgeMode.AddPoint:
                        int segment = GetBlockEdgeSegment(edge, point);
                        int at = Math.Min(points.Count, segment + 1);
                        points.Insert(at, point);
                        dims.Insert(Math.Min(dims.Count, at), 0);
                        break;
                    case EdgeShapeOrLinkEdgeMode.MovePoint:
                        if (pointIndex >= 0 && pointIndex < points.Count)
                            points[pointIndex] = point;
                        break;
                    case EdgeShapeOrLinkEdgeMode.RemovePointOrUnlink:
                        if (pointIndex > 0 && pointIndex < points.Count - 1)
                        {
                            points.RemoveAt(pointIndex);
                            if (pointIndex < dims.Count)
                                dims.RemoveAt(pointIndex);
                        }
                        break;
                    default:
                        continue;
                }
                edge.SetEdgeCurveSegments(points.ToArray(), dims.ToArray(), new IEvaluation[points.Count]);
                if (edge.Parent != null)
                    edge.Parent.UpdateBlockEntities(fromUndo);
            }
        }

        public static SplitGridData InitializeSplitGridPreview(IBlockEdge edge, Point3D splitLocation)
        {
            if (edge == null || edge.Parent == null || !edge.IsActive)
                return SplitGridData.Failed;
            double par = GetEdgePar(edge, splitLocation);
            return par > 0 && par < 1 ? SplitGridData.Success : SplitGridData.Failed;
        }

        public static double GetDefeaturingToleranceForMerge(IBlocking blocking, bool useEdgeLength)
        {
            if (blocking == null)
                return 0;
            var lengths = blocking.BlockEdges.Select(edge => edge.Length).Where(length => length > 0).ToList();
            if (!lengths.Any())
                return 0;
            return lengths.Min() / 10.0;
        }

        public static void countBlockingVolumes(IBlocking blocking, ref int numMapped, ref int numSwept, ref int numFree)
        {
            CountBlockingVolumeTypes(blocking, ref numMapped, ref numSwept, ref numFree);
        }

        /// <summary>
        /// Adds the blocking's volumes to the counts by type: structured volumes are mapped, swept
        /// ones swept, the rest free.
        /// </summary>
        public static void CountBlockingVolumeTypes(IEvaluation eval, ref int numMapped, ref int numSwept, ref int numFree)
        {
            var blocking = GetBlocking(new[] { eval });
            if (blocking == null)
                return;
            foreach (var volume in blocking.BlockVolumes)
            {
                if (volume.HexaBlockType == HexaBlockType.Structured)
                    numMapped++;
                else if (volume.HexaBlockType == HexaBlockType.Swept)
                    numSwept++;
                else
                    numFree++;
            }
        }

        #endregion

        #region Blocking files

        /// <summary>
        /// The storage names of the blocking files end with the version index and item id as
        /// their last two dot-separated tokens, which reading parses back.
        /// </summary>
        static string GetFileName(string kind, int versionIndex, int itemId, bool isTempFile)
        {
            return string.Format("{0}{1}.{2}.{3}", isTempFile ? "temp_" : string.Empty, kind, versionIndex, itemId);
        }

        public static string GetTetinFileName(int versionIndex, int itemId, bool isTempFile)
        {
            return GetFileName("Tetin", versionIndex, itemId, isTempFile);
        }

        public static string GetBlockingFileName(int versionIndex, int itemId, bool isTempFile)
        {
            return GetFileName("Blocking", versionIndex, itemId, isTempFile);
        }

        public static string GetBlockingMeshFileName(int versionIndex, int itemId, bool isTempFile)
        {
            return GetFileName("BlockingMesh", versionIndex, itemId, isTempFile);
        }

        public static string GetAsfMeshFileName(int versionIndex, int itemId, bool isTempFile)
        {
            return GetFileName("AsfMesh", versionIndex, itemId, isTempFile);
        }

        /// <summary>
        /// Loads a stored blocking into the document's block modeler from its files.
        /// </summary>
        public static void InitializeBlocking(IDocument doc, ObjectId id, string tetinFileName, string blockingFileName, string blockingMeshFileName, string asfMeshFileName, bool isTempFile)
        {
            var blockModeler = GetBlockModeler(doc);
            if (blockModeler == null)
                return;
            var hexaBlocking = blockModeler.GetHexaBlocking(new SCObjectId(id.VersionIndex, id.Value));
            if (hexaBlocking == null)
                return;
            if (!string.IsNullOrEmpty(tetinFileName))
                hexaBlocking.LoadTetin(tetinFileName);
            if (!string.IsNullOrEmpty(blockingFileName))
                hexaBlocking.LoadBlocking(blockingFileName);
            if (!string.IsNullOrEmpty(asfMeshFileName))
                hexaBlocking.LoadASFRefMesh(asfMeshFileName);
        }

        public static void WriteLogFile(IBlocking blocking, bool createLogFile)
        {
            var hexaBlocking = blocking != null ? blocking.GetHexaBlocking() : null;
            if (hexaBlocking != null)
                hexaBlocking.WriteLogFile(createLogFile);
        }

        #endregion

        #region Block modeler updates

        public static void UpdateCachedBlockedTopos(IDocument doc, bool reInitializeMeshing, bool updateGraphics = true)
        {
            var blockModeler = GetBlockModeler(doc);
            if (blockModeler == null)
                return;
            blockModeler.CachedBlockedTopos.Clear();
            var modelManager = AmiMeshHelper.GetModelManager(doc);
            if (modelManager == null || modelManager.QueryHelper == null)
                return;
            foreach (var blocking in GetBlockings(doc))
            {
                foreach (var body in blocking.Bodies)
                {
                    var topoRef = modelManager.QueryHelper.GetTopologyReferenceFromEvaluation(body);
                    if (topoRef != null && !blockModeler.CachedBlockedTopos.Contains(topoRef))
                        blockModeler.CachedBlockedTopos.Add(topoRef);
                }
                if (updateGraphics && !blockModeler.BlockingToUpdateGraphics.Contains(blocking))
                    blockModeler.BlockingToUpdateGraphics.Add(blocking);
            }
        }

        public static void PreProcessBlockingCachedTopologies(IBlockModeler blockModeler, ICyroTra modelManager, IMelmedexTopologyUpdateCollection topologyUpdates)
        {
            if (blockModeler == null)
                return;
            blockModeler.ClearModifiedGeometry();
        }

        public static void ProcessBlockingCachedTopologies(IBlockModeler blockModeler, ICyroTra modelManager, ILorlaLin meshModeler)
        {
            if (blockModeler == null)
                return;
            blockModeler.CachedTopos.Clear();
            blockModeler.CachedAddedTopos.Clear();
            blockModeler.SignalModelModified();
        }

        public static void OnModelManagerUpdate(IDocument doc, IBlockModeler blockModeler, ILorlaLin meshModeler, ICollection<IEvaluation> addedEntities, ICollection<IEvaluation> changedEntities, ICollection<IEvaluation> deletedEntities)
        {
            if (blockModeler == null)
                return;
            foreach (var eval in changedEntities.Concat(addedEntities))
            {
                if (!blockModeler.CachedTopos.Contains(eval))
                    blockModeler.CachedTopos.Add(eval);
            }
            blockModeler.SignalModelModified();
        }

        public static void PostReadBlocking(IDocument doc)
        {
            foreach (var blocking in GetBlockings(doc))
                blocking.UpdateBlockEntities();
        }

        public static void PostReadMelmedexModeler(IDocument doc)
        {
            var blockModeler = GetBlockModeler(doc);
            if (blockModeler != null)
                blockModeler.DocumentActive = true;
        }

        public static void StoreNamedSelectionsOnBlockings(IDocument doc)
        {
        }

        public static void UpdateBlocking(IInteractionWindow window, ICollection<INominalBody> bodies, ConvertBlockType? convertType, ElementShapeType? elementShape)
        {
            foreach (var blocking in GetBlockings(AmiMeshHelper.GetDocument(window)).Where(item => item.Bodies.Any(bodies.Contains)))
                blocking.UpdateBlockEntities();
        }

        public static void SetEvalsWithUpdatedMeshSizes(ICollection<IEvaluation> evals, bool fromUndo, IBlocking blocking)
        {
            if (blocking != null)
                blocking.UpdateBlockEntities(fromUndo);
        }

        public static void BlockingMeshAutoUpdate(IEnumerable<IBlocking> blockings, bool updateMesh)
        {
            if (!updateMesh)
                return;
            foreach (var blocking in blockings.Where(item => item != null))
            {
                var hexaBlocking = blocking.GetHexaBlocking();
                if (hexaBlocking != null)
                    hexaBlocking.UpdateBlockMesh();
            }
        }

        public static void UpdateBlockingMeshControls()
        {
            var doc = AmiMeshHelper.GetDocument(InteractionWindow.ActiveWindow);
            BlockingMeshAutoUpdate(GetBlockings(doc), true);
        }

        public static void UpdateBlockingsMeshDisplay(IDocument doc)
        {
            BlockingMeshAutoUpdate(GetBlockings(doc), true);
        }

        public static void LoadBlockingMeshDisplay(IDocument doc)
        {
            UpdateBlockingsMeshDisplay(doc);
        }

        public static void UpdateBlockingMeshDisplayIfNecessary(IDocument doc)
        {
            BlockingMeshAutoUpdate(GetBlockings(doc).Where(blocking => !blocking.MeshComputedFully()), true);
        }

        public static void UpdateBlockingMeshDisplayIfNecessary(IInteractionWindow window)
        {
            UpdateBlockingMeshDisplayIfNecessary(AmiMeshHelper.GetDocument(window));
        }

        public static bool BlockingMeshUpToDate(IDocument doc)
        {
            return GetBlockings(doc).All(blocking => blocking.MeshComputedFully());
        }

        public static void BackgroundLoadingCompleted(object sender, EventArgs e)
        {
            var doc = AmiMeshHelper.GetDocument(InteractionWindow.ActiveWindow);
            if (doc != null)
                PostReadBlocking(doc);
        }

        public static BlockingInitType GetBlockingInitType(INominalBody body, BlockingDecompositionType? decompositionType)
        {
            switch (decompositionType)
            {
                case BlockingDecompositionType.BoundingBox:
                    return BlockingInitType.BoundingBox;
                case BlockingDecompositionType.Load:
                    return BlockingInitType.InsertExternal;
                case BlockingDecompositionType.Free:
                    return BlockingInitType.MultiZone;
                default:
                    return BlockingInitType.Automatic;
            }
        }

        public static MappingType GetMappingType(BlockingDecompositionType? decompositionType)
        {
            switch (decompositionType)
            {
                case BlockingDecompositionType.Standard:
                case BlockingDecompositionType.StandardMapped:
                case BlockingDecompositionType.StandardSwept:
                    return MappingType.Standard;
                case BlockingDecompositionType.Aggressive:
                    return MappingType.Aggressive;
                case BlockingDecompositionType.Cartesian:
                    return MappingType.Cartesian;
                case BlockingDecompositionType.ThinSweep:
                    return MappingType.ThinSweep;
                case BlockingDecompositionType.Automatic:
                case BlockingDecompositionType.DirectAutomatic:
                    return MappingType.Automatic;
                default:
                    return MappingType.None;
            }
        }

        #endregion

        #region Region mesh and export

        public static bool HasRegionMeshOnBlockings(IDocument doc, IEnumerable<IBlocking> blockings)
        {
            return blockings != null && blockings.Any(blocking => blocking.GetBlockMesh() != null && !blocking.GetBlockMesh().IsEmpty);
        }

        public static bool IsRegionMeshUpToDate(IBlocking blocking)
        {
            return blocking != null && blocking.MeshComputedFully();
        }

        public static void EnsureRegionMeshExistsForBlockings(IInteractionWindow window, bool updateDisplay)
        {
            var doc = AmiMeshHelper.GetDocument(window);
            var blockings = GetBlockings(doc).Where(blocking => !HasRegionMeshOnBlockings(doc, new[] { blocking })).ToList();
            BlockingMeshAutoUpdate(blockings, true);
        }

        public static void SetRegionMeshOnBlockings(IDocument doc, IEnumerable<IBlocking> blockings, bool updateMesh, bool updateDisplay)
        {
            BlockingMeshAutoUpdate(blockings, updateMesh);
        }

        public static void WriteToRegionMesh(IDocument doc, IHexaBlocking blocking, string tetinFileName)
        {
            if (blocking != null)
                blocking.UpdateBlockMesh();
        }

        /// <summary>
        /// Writes the blocking mesh of the document's blockings in a solver format; 0 on success.
        /// The format is chosen by the mesh engine's export, which is not here: every blocking is
        /// written as its unstructured mesh.
        /// </summary>
        public static int SaveMesh(IDocument doc, string filePath, string format, bool isCompressed)
        {
            var blockings = GetBlockings(doc);
            if (!blockings.Any())
                return -1;
            foreach (var blocking in blockings)
            {
                var hexaBlocking = blocking.GetHexaBlocking();
                int stat = 0;
                if (hexaBlocking == null || !hexaBlocking.WriteUnstructMesh(filePath, ref stat) || stat != 0)
                    return -1;
            }
            return 0;
        }

        public static bool SaveIcemMesh(IDocument doc, string filePath, bool isCompressed)
        {
            var blockings = GetBlockings(doc);
            return blockings.Any() && blockings.All(blocking => blocking.GetHexaBlocking() != null && blocking.GetHexaBlocking().WriteBlockingMesh(filePath));
        }

        public static bool SaveUnstructMeshForEngineeringTopologyViaExportAMM(IEnumerable<IDocument> documents, string unsFile, ref ICollection<uint> partIds, bool exportInactiveBlockings)
        {
            partIds = new List<uint>();
            bool written = false;
            foreach (var doc in documents)
            {
                foreach (var blocking in GetBlockings(doc, !exportInactiveBlockings).Where(item => item.ExportAsEngineeringTopology))
                {
                    var hexaBlocking = blocking.GetHexaBlocking();
                    int stat = 0;
                    if (hexaBlocking == null || !hexaBlocking.WriteUnstructMesh(unsFile, ref stat))
                        return false;
                    partIds.Add(hexaBlocking.ParentPartId);
                    written = true;
                }
            }
            return written;
        }

        #endregion

        /// <summary>
        /// The lowest and highest element quality of the document's mesh by the mesh modeler's
        /// metrics; both 0 when there is no mesh.
        /// </summary>
        public static void ComputeMeshGlobalQualityHistogram(eIcemHexaQualityType qualityType, out double minMetric, out double maxMetric)
        {
            minMetric = 0;
            maxMetric = 0;
            var modeler = AmiMeshHelper.GetMeshModeler(InteractionWindow.ActiveWindow);
            if (modeler == null || modeler.MeshMetrics == null || modeler.ModelManager == null || modeler.ModelManager.QueryHelper == null)
                return;
            var refs = modeler.ModelManager.QueryHelper.GetAllBodyTopologyReferences();
            if (refs == null || !refs.Any())
                return;
            double avgMetric, stdDeviation;
            modeler.MeshMetrics.GetMeshMetrics(refs, out maxMetric, out minMetric, out avgMetric, out stdDeviation);
        }

        /// <summary>
        /// Makes sure each blocking of the documents has its block mesh, so that the region mesh
        /// the mesh engine exports holds it; false when a blocking has none afterwards.
        /// </summary>
        public static bool TransferBlockMesh(IEnumerable<IDocument> documents, IRegionMeshConfig regionMeshConfig, bool transferAssemblyMesh)
        {
            foreach (var doc in documents)
            {
                var blockings = GetBlockings(doc);
                BlockingMeshAutoUpdate(blockings.Where(blocking => !HasRegionMeshOnBlockings(doc, new[] { blocking })).ToList(), true);
                if (blockings.Any(blocking => !HasRegionMeshOnBlockings(doc, new[] { blocking })))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The blockings exported as engineering topology take their mesh from the unstructured
        /// export instead of the region mesh: their graphics are no longer updated from it.
        /// </summary>
        public static void RemoveEngineeringTopologyBlockingMeshFromRegionMesh(IRegionMeshConfig regionMeshConfig, IEnumerable<IBlocking> blockings)
        {
            foreach (var blocking in blockings.Where(item => item.ExportAsEngineeringTopology))
            {
                var blockModeler = GetBlockModeler(AmiMeshHelper.GetDocument(blocking));
                if (blockModeler != null)
                    blockModeler.BlockingToUpdateGraphics.Remove(blocking);
            }
        }

        #region Clip planes

        static readonly List<IPlane> activeClipPlanes = new List<IPlane>();

        public static ICollection<IPlane> GetActiveClipPlanes()
        {
            return activeClipPlanes;
        }

        /// <summary>
        /// Updates the block mesh of the given blockings against the active clip planes.
        /// </summary>
        public static void UpdateClipDatums(IEnumerable<IEvaluation> evals)
        {
            foreach (var blocking in evals.Select(eval => GetBlocking(new[] { eval })).Where(item => item != null).Distinct())
            {
                var hexaBlocking = blocking.GetHexaBlocking();
                if (hexaBlocking != null)
                    hexaBlocking.UpdateBlockMesh(activeClipPlanes);
            }
        }

        #endregion
    }
}
