/*
 * Turns modeler bodies into a cell, frame and use topology held by ModelManagerEngine, and keeps
 * that topology in step when bodies or imprinted points change. Nominal, mesh and beam bodies are
 * given a root cell named after the master body's moniker, then child vertex, edge and face cells
 * linked to their owners through frames and uses. Each cell created here is registered in the
 * connectivity manager's TopologyReferenceDictionary under a label, so later passes can find,
 * reuse or replace it. The beam and nominal-body update paths mark references in the shared
 * _changedEntities map as deleted (0), modified (1) or created (2), turn the map into a change
 * collection, apply it through UpdateConfiguration with a MelmedexBRepUpdater and publish the
 * sorted result through OnTopologyUpdated. Geometry is moved into world space by the matrix from
 * CalculateBRepTransformation, and the imprint methods add, delete or rebuild vertices hosted on
 * faces and edges.
 */
using Melmedex.Common.Interop.MelmedexBRepTypes;
using OblaLio.ElroNia;
using OblaLio.ElroNia.BRep;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.CyroTra.ComponentReferences;
using OblaLio.CyroTra.ComponentReferences.TopologyLabels;
using OblaLio.CyroTra.SupplementalDataProcessing;
using OblaLio.CyroTra.Utilities;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using CyroTra.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace OblaLio.CyroTra.BRep
{
    /// <summary>
    /// Utility class for parsing OblaLio BRep and processing into Melmedex BRep structures.
    /// </summary>
    public class MelmedexBRepManager
    {
        #region Class Fields

        /// <summary>
        /// Concrete manager behind the engine, query, supplemental-data and connectivity calls in
        /// this class; the ConnectivityManager and Document properties read through it on each
        /// access.
        /// </summary>
        private readonly CyroTra _modelManager;
        /// <summary>
        /// Scratch map from topology reference to change code, shared by the update paths: 0 means
        /// deleted, 1 modified, 2 created. UpdateBeamBody and UpdateNominalBody clear it first,
        /// fill it through UpdateChangedEntityMap and read it back with ProcessChangedEntityMap, so
        /// those three steps must stay in that order within one call.
        /// </summary>
        private readonly IDictionary<IMelmedexTopologyReference, int> _changedEntities = new Dictionary<IMelmedexTopologyReference, int>();

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public MelmedexBRepManager(ICyroTra modelManager)
        {
            // The field stays null if the passed manager is not the concrete CyroTra,
            // and every later member access would then throw.
            _modelManager = modelManager as CyroTra;
        }

        #endregion

        #region Public Methods

        /// <inheritdoc/>
        public void ProcessNominalBody(IMelmedexPartReference parentPartReference, INominalBody nominalBody, IComponent component)
        {
            // No-op callback, so the short overload can reuse the full one without reporting
            // progress.
            Action<int, int, string> updateProgress = (index, count, message) => {};

            ProcessNominalBody(parentPartReference, nominalBody, component, updateProgress);
        }

        /// <inheritdoc/>
        public void ProcessNominalBody(IMelmedexPartReference parentPartReference, INominalBody nominalBody, IComponent component, Action<int, int, string> updateProgress)
        {
            // The raw modeler form and faceting come from the master's definition. Root, edge and
            // face cell names passed to the engine use master monikers, while dictionary keys are
            // built from the occurrence passed in.
            INominalBody bodyMaster = (INominalBody)nominalBody.GetMaster();
            INominalBodyDef bodyDefinition = bodyMaster.Definition;

            ISolidBody rawBodyForm = bodyDefinition.RawFormTemplate.Body;
            // A closed raw body yields a volume root cell and a Solid part type; an open one
            // yields a sheet root cell and a Surface part type.
            bool isClosedBody = rawBodyForm.IsClosedBody;
            eABrTopoType topologyType = isClosedBody ? eABrTopoType.kABrVolume : eABrTopoType.kABrSheet;

            parentPartReference.PartBodyType = isClosedBody ? ePartBodyType.Solid : ePartBodyType.Surface;

            // Add the root cell and root frame
            Matrix matrix = CalculateBRepTransformation(parentPartReference, component);
            // The body evaluator gets the same local-to-world matrix that is passed for every
            // vertex, edge and face below, so all cells of this body share one placement.
            var bodyEvaluator = new MelmedexBodyEvaluator(rawBodyForm, matrix);
            var monikerOfBodyMaster = nominalBody.Moniker;
            // The root cell carries no integer or coordinate data (both counts 0, empty arrays);
            // its geometry reaches the engine only through the evaluator.
            var rootCell = _modelManager.ModelManagerEngine.CreateTopoCell(parentPartReference, bodyMaster.Moniker.ToString(), topologyType, 0, EmptyArray<int>.Default, 0, EmptyArray<double>.Default, bodyEvaluator);

            // Keyed by the occurrence moniker, so later lookups by the body's own moniker find
            // this root cell.
            ConnectivityManager.TopologyReferenceDictionary.Add(new MelmedexMonikerLabel(monikerOfBodyMaster), rootCell);

            ProcessBodyLevelAttributes(parentPartReference, rootCell, nominalBody);

            // Map backwards from faces and edges to the nominalVertices.
            IBodyFaceting faceting = GetNominalBodyFaceting(bodyDefinition);
            // Without faceting (the definition is not a NominalBodyDef, or it returns none) the
            // body stops here with only its root cell and its name, material and enclosure
            // attributes: no vertices, edges, faces, colours or thicknesses are built.
            if (faceting == null)
                return;

            IDictionary<IFace, IFaceInfo> facetingFaceInfos = faceting.PerFaceInfo;
            // Per-call maps from modeler entities to their cells, used to wire uses in the later
            // passes. vertexMap holds reused and new vertex cells alike, while edgeMap and faceMap
            // hold only cells created in this call.
            var edgeMap = new Dictionary<IEdge, IMelmedexTopologyReference>();
            var faceMap = new Dictionary<IFace, IMelmedexTopologyReference>();
            var vertexMap = new Dictionary<IVertex, IMelmedexTopologyReference>();

            /* Process vertices. We want to be able to process vertices on their own
             * so that we don't make them appear out of nowhere, even if they were deleted.
             * Make sure that we look up existing entities before trying to create new ones. */
            foreach (IVertex vertex in rawBodyForm.Vertices)
            {
                // Coordinates are sent to the engine in world space; the evaluator instead gets
                // the local vertex plus the matrix.
                Point3D worldVertexLocation = matrix * vertex.Position; // matrix cannot be null since in this block we are geting information from OblaLio.
                double[] vertexCoordinate = {worldVertexLocation.X, worldVertexLocation.Y, worldVertexLocation.Z};
                var vertexEvaluator = new MelmedexVertexEvaluator(vertex, matrix);
                var vertexLabel = vertex.GetVertexLabel(nominalBody);
                // The label lookup chooses among three cases: no reference yet (create), a
                // reference owned by another part (drop that shared mapping and create a
                // part-local cell), or one owned by this part (reuse it).
                IMelmedexTopologyReference vertexReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(vertexLabel);

                // if we have a reference for this vertexReference we have already processed it
                if (vertexReference != null && vertexReference.PartId != parentPartReference.Id)
                    ConnectivityManager.TopologyReferenceDictionary.RemoveByTopologyReference(vertexReference);
                else if (vertexReference != null)
                {
                    // A reused vertex still goes into vertexMap, so the edge and degenerate-loop
                    // uses below can link to it.
                    vertexMap.Add(vertex, vertexReference);
                    continue;   // iterate to the next vertexReference
                }
                // Create the Vertices
                vertexReference = _modelManager.ModelManagerEngine.CreateTopoCell(parentPartReference, vertexLabel.ToString(), eABrTopoType.kABrVertex, 0, EmptyArray<int>.Default, (uint)vertexCoordinate.Length, vertexCoordinate, vertexEvaluator);
                // vertexMap must hold every vertex of the raw form before the edge pass, because
                // edge end uses and fin-less loops index it directly and a missing key throws
                // KeyNotFoundException.
                vertexMap.Add(vertex, vertexReference);
                ConnectivityManager.TopologyReferenceDictionary.Add(vertexLabel, vertexReference);
            }
            /* Process Edges */
            int edgesTotal = nominalBody.Edges.Count;
            // The counter is pre-incremented inside the callback, so progress runs from 1 to
            // edgesTotal, for example 1/12 through 12/12; edges skipped below still advance it.
            var edgesProcessed = 0;
            foreach (var nominalEdge in nominalBody.Edges)
            {
                updateProgress(++edgesProcessed, edgesTotal, Resources.ProgressProcessingEdges);

                INominalEdge nominalEdgeMaster = (INominalEdge)nominalEdge.GetMaster();
                IEdge modelerEdge = nominalEdgeMaster.ModelerEdge;
                // Zero-length edges get no cell. One warning naming the body is posted for each
                // such edge, and the edge stays out of edgeMap, so no face fin can link to it
                // later.
                if (Accuracy.LengthIsZero(modelerEdge.Length))
                {
                    _modelManager.StatusMessageManager.PostWarningMessage(string.Format(Resources.TopologyConstructionWarning, nominalBody.GetName(true)), false);
                    continue;
                }

                var edgeMonikerLabel = new MelmedexMonikerLabel(nominalEdge.Moniker);
                // Same ownership check as for vertices, except that an edge already owned by this
                // part ends the iteration without being added to edgeMap.
                IMelmedexTopologyReference sharedReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(edgeMonikerLabel);
                if (sharedReference != null)
                {
                    if (sharedReference.PartId == parentPartReference.Id)
                        continue; // We have already processed this edge.
                    ConnectivityManager.TopologyReferenceDictionary.RemoveByTopologyReference(sharedReference);
                }
                // ProcessEdge receives the master edge moniker as the cell name, plus the faceting
                // and the matrix; the returned reference is registered under the occurrence
                // moniker label.
                IMelmedexTopologyReference edgeReference = MelmedexEdgeProcessor.ProcessEdge(_modelManager.ModelManagerEngine, parentPartReference, modelerEdge, nominalEdgeMaster.Moniker.ToString(), faceting, matrix);

                edgeMap.Add(modelerEdge, edgeReference);
                ConnectivityManager.TopologyReferenceDictionary.Add(edgeMonikerLabel, edgeReference);

                // Create the Vertex Uses and Shells
                if (modelerEdge.Start != null)
                    _modelManager.ModelManagerEngine.CreateTopoUse(parentPartReference, edgeReference, vertexMap[modelerEdge.Start], null, true, eABrUseClass.kABrUseClass_Vertex);
                // The start use is flagged true and the end use false. A null end gets no use
                // here; the ellipse case of a missing end is covered by HandleInsertedVertex.
                if (modelerEdge.End != null)
                    _modelManager.ModelManagerEngine.CreateTopoUse(parentPartReference, edgeReference, vertexMap[modelerEdge.End], null, false, eABrUseClass.kABrUseClass_Vertex);

                // Must run after the edge is registered and has its regular vertex uses.
                HandleInsertedVertex(nominalEdgeMaster, parentPartReference, edgeReference, matrix);
            }
            /* Process Faces */
            int facesTotal = nominalBody.Faces.Count;
            // Face progress counts the same way, from 1 to facesTotal, including faces skipped
            // below.
            var facesProcessed = 0;
            foreach (INominalFace nominalFace in nominalBody.Faces)
            {
                updateProgress(++facesProcessed, facesTotal, Resources.ProgressProcessingFaces);

                INominalFace nominalFaceMaster = (INominalFace)nominalFace.GetMaster();
                IFace modelerFace = nominalFaceMaster.ModelerFace;
                var faceMonikerLabel = new MelmedexMonikerLabel(nominalFace.Moniker);
                // Faces follow the same ownership rule; a face already owned by this part is
                // skipped entirely, so it gets no loop frames, edge uses or shell use from this
                // call.
                IMelmedexTopologyReference faceReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(faceMonikerLabel);
                if (faceReference != null)
                {
                    if (faceReference.PartId == parentPartReference.Id)
                        continue; // We have already processed this face.
                    ConnectivityManager.TopologyReferenceDictionary.RemoveByTopologyReference(faceReference);
                }
                IFaceInfo faceInfo;
                // A face missing from the faceting's per-face info is still built, with null face
                // info, after a warning naming the body.
                if (!facetingFaceInfos.TryGetValue(modelerFace, out faceInfo))
                {
                    faceInfo = null;
                    _modelManager.StatusMessageManager.PostWarningMessage(string.Format(Resources.FaceWithoutFacetsWarning, nominalBody.GetName(true)), false);
                }
                // ProcessFace returns the face cell, named from the master face moniker; it owns
                // the loop frames and uses created below.
                IMelmedexTopologyReference shellReference = MelmedexFaceProcessor.ProcessFace(_modelManager.ModelManagerEngine, parentPartReference, modelerFace, nominalFaceMaster.Moniker, faceInfo, matrix);
                faceMap.Add(modelerFace, shellReference);
                ConnectivityManager.TopologyReferenceDictionary.Add(faceMonikerLabel, shellReference);

                foreach (ILoop loop in modelerFace.Loops)
                {
                    // Loops with fins become edge loops; loops without fins are degenerate loops
                    // made only of vertices.
                    if (loop.Fins.Count > 0)
                    {
                        try
                        {
                            // An outer loop maps to an external frame and an inner loop to an
                            // internal frame, one frame per loop.
                            eABrFrameClass frameClass = loop.IsOuter ? eABrFrameClass.kABrFrameClass_External : eABrFrameClass.kABrFrameClass_Internal;
                            IMelmedexTopologyFrame loopFrame = _modelManager.ModelManagerEngine.CreateTopoFrame(parentPartReference, shellReference, frameClass);

                            foreach (IFin fin in loop.Fins)
                            {
                                // A fin that is not reversed uses its edge in the same direction
                                // as the frame.
                                bool frameSame = !fin.IsReversed;

                                IMelmedexTopologyReference edgeReference;
                                // Fins whose edge has no cell from this call (zero length or
                                // already owned by this part) are passed over without any message.
                                if (edgeMap.TryGetValue(fin.Edge, out edgeReference))
                                    _modelManager.ModelManagerEngine.CreateTopoUse(parentPartReference, shellReference, edgeReference, loopFrame, frameSame, eABrUseClass.kABrUseClass_Edge);
                            }
                        }
                        catch (GeneralException e)
                        {
                            // A GeneralException while building one loop is traced and that loop
                            // is left as far as it got; later loops and faces still run.
                            Trace.WriteLine("Model Manager Loop Processing Error: " + e.Message);
                            continue;
                        }
                    }
                    else // loop has no fins
                    {
                        foreach (IVertex vertex in loop.Vertices)
                        {
                            // Each vertex of a fin-less loop gets its own vertex frame on the face
                            // and one same-direction vertex use; the vertexMap index requires the
                            // vertex to be in the raw form's vertex list.
                            IMelmedexTopologyFrame vertexFrame = _modelManager.ModelManagerEngine.CreateTopoFrame(parentPartReference, shellReference, eABrFrameClass.cABrFrameVertex);
                            IMelmedexTopologyReference vertexReference = vertexMap[vertex];
                            _modelManager.ModelManagerEngine.CreateTopoUse(parentPartReference, shellReference, vertexReference, vertexFrame, true, eABrUseClass.kABrUseClass_Vertex);
                        }
                    }
                }
            }

            // Shells link faces to the root cell: one frame per shell, then an Unknown-class use
            // for each face of the shell that has a cell from this call.
            foreach (IShell shell in rawBodyForm.Shells)
            {
                eABrFrameClass frameClass = GetFrameClassFromShell(shell);
                IMelmedexTopologyFrame shellFrame = _modelManager.ModelManagerEngine.CreateTopoFrame(parentPartReference, rootCell, frameClass);

                foreach (IFace face in shell.Faces)
                {
                    IMelmedexTopologyReference faceReference;
                    if (faceMap.TryGetValue(face, out faceReference))
                        _modelManager.ModelManagerEngine.CreateTopoUse(parentPartReference, rootCell, faceReference, shellFrame, true, eABrUseClass.kABrUseClass_Unknown);
                }
            }
            // Colours and thicknesses run last because they look up face cells by moniker label,
            // and those exist only once the face pass has registered them.
            ProcessColors(parentPartReference, rootCell, nominalBody);
            ProcessThicknesses(parentPartReference, rootCell, nominalBody);
        }

        /// <summary>
        /// Create an ellipse degenerative vertexReference if necessary
        /// Ellipse vertex has to be added after the edge has been created/updated because if there is a shared
        /// vertexReference, it requires an edge to be already present in the TopologyDictionary.
        /// </summary>
        public void HandleInsertedVertex(INominalEdge nominalEdge, IMelmedexPartReference parentPartReference, IMelmedexTopologyReference edgeReference, Matrix toWorldFromLocal)
        {
            IEdge edge = nominalEdge.ModelerEdge;
            // Only an ellipse edge missing its start or its end vertex qualifies; any other edge
            // is left untouched.
            if (edge.Curve is IEllipse && (edge.Start == null || edge.End == null))
            {
                // The position comes from EndVertexPoint and is moved into world space with
                // toWorldFromLocal.
                Point3D worldVertexLocation = toWorldFromLocal * edge.EndVertexPoint;
                double[] vertexCoordinate = { worldVertexLocation.X, worldVertexLocation.Y, worldVertexLocation.Z };
                var vertexLabel = new MelmedexEllipseVertexLabel(nominalEdge);
                // Unlike regular vertices this cell has no evaluator (null), and its label is
                // built from the nominal edge rather than from a modeler vertex.
                var vertexReference = _modelManager.ModelManagerEngine.CreateTopoCell(parentPartReference, vertexLabel.ToString(), eABrTopoType.kABrVertex, 0, EmptyArray<int>.Default, (uint)vertexCoordinate.Length, vertexCoordinate, null);
                ConnectivityManager.TopologyReferenceDictionary.Add(vertexLabel, vertexReference);
                // The one vertex is used twice, first as the end (false) and then as the start
                // (true), so both ends of the edge meet at this cell.
                _modelManager.ModelManagerEngine.CreateTopoUse(parentPartReference, edgeReference, vertexReference, null, false, eABrUseClass.kABrUseClass_Vertex);
                _modelManager.ModelManagerEngine.CreateTopoUse(parentPartReference, edgeReference, vertexReference, null, true, eABrUseClass.kABrUseClass_Vertex);
            }
        }

        /// <inheritdoc/>
        public void ProcessMeshBody(IMelmedexPartReference parentPartReference, IMesh meshBody)
        {
            // Set the PartBodyType attribute on the partReference
            parentPartReference.PartBodyType = ePartBodyType.Mesh;

            // Create N-lists for Mesh Conditions.
            var namedSelectionsNLists = ProcessMeshNamedSelections(meshBody);

            // The meshConnections is assumed to be in the same matrix as the body, so we aren't multiplying by any matrix.
            IList<IMelmedexConnectedMesh> connectedBodies = _modelManager.MeshBodyInformationProvider.GetConnectedMesh(meshBody, namedSelectionsNLists);

            // The master only supplies the root cell name; the occurrence moniker is the
            // dictionary key.
            IMesh metaBodyMaster = (IMesh)meshBody.GetMaster();

            // Closedness is judged from the first connected mesh alone: closed gives a volume
            // root, open a sheet. First() throws InvalidOperationException when GetConnectedMesh
            // returns an empty list.
            eABrTopoType topologyType = connectedBodies.First().IsMeshClosed() ? eABrTopoType.kABrVolume : eABrTopoType.kABrSheet;

            // Add the root cell and root frame
            var rootCell = _modelManager.ModelManagerEngine.CreateTopoCell(parentPartReference, metaBodyMaster.Moniker.ToString(), topologyType, 0, EmptyArray<int>.Default, 0, EmptyArray<double>.Default, null);
            // Mesh bodies get name and material here; colour is attached at the end of this
            // method.
            ProcessMeshBodyLevelAttributes(parentPartReference, rootCell, meshBody);
            ConnectivityManager.TopologyReferenceDictionary.Add(new MelmedexMonikerLabel(meshBody.Moniker), rootCell);

            // A single external frame holds every mesh face; mesh bodies get no shells, loops,
            // edges or vertices in this class.
            var rootFrame = _modelManager.ModelManagerEngine.CreateTopoFrame(parentPartReference, rootCell, eABrFrameClass.kABrFrameClass_External);

            foreach (var connectedBody in connectedBodies)
            {
                // Each connected mesh becomes one face cell, labelled by the mesh body plus that
                // mesh's own face label; the label's string is also the cell name.
                var faceLabel = new MelmedexMeshFaceLabel(meshBody, connectedBody.FaceLabel);
                var faceReference = MelmedexFaceProcessor.ProcessMeshFace(_modelManager.ModelManagerEngine, parentPartReference, meshBody, connectedBody, faceLabel.ToString());
                ConnectivityManager.TopologyReferenceDictionary.Add(faceLabel, faceReference);
                _modelManager.ModelManagerEngine.CreateTopoUse(parentPartReference, rootCell, faceReference, rootFrame, true, eABrUseClass.kABrUseClass_Unknown);
            }

            // NSMesh Color
            _modelManager.SupplementalDataManager.MelmedexColorData.CreateMeshBodyColorAttribute(parentPartReference, rootCell, meshBody);
        }

        /// <inheritdoc/>
        public void ProcessBeamBody(IMelmedexPartReference parentPartReference, IBeam beamBody, IComponent componenet)
        {
            // The part type is set to Line before any check, so it stays Line even when the beam
            // has no curve and nothing else is built.
            parentPartReference.PartBodyType = ePartBodyType.Line;

            IBeam beamMaster = (IBeam)beamBody.GetMaster();

            ITrimmedCurve beamCurve;
            // No trimmed curve means no root cell, no topology and no attributes for this beam.
            if (!beamMaster.TryGetTrimmedCurve(out beamCurve))
                return;

            Matrix matrix = CalculateBRepTransformation(parentPartReference, componenet);

            // Declared outside the partition scope so the colour and cross-section calls after it
            // can use them; an early return inside the scope skips those calls.
            IMelmedexTopologyReference rootCell = null;
            IMelmedexTopologyReference edgeReference = null;
            // The temporary curve body is created inside the default BRep partition and disposed
            // when the inner using ends, so the body itself lives only for this block.
            using (new SetPartition(Partition.DefaultBRepPart))
            {
                using (ISolidBody body = DefaultModeler.Modeler.CreateModel().CreateCurve(beamCurve))
                {
                    // A null body ends the method before any root cell exists.
                    if (body == null)
                        return;

                    // Add the root cell and root frame
                    var bodyEvaluator = new MelmedexBodyEvaluator(body, matrix);
                    // Beams get a wire root cell named by the master beam's moniker.
                    rootCell = _modelManager.ModelManagerEngine.CreateTopoCell(parentPartReference, beamMaster.Moniker.ToString(), eABrTopoType.kABrWire, 0, EmptyArray<int>.Default, 0, EmptyArray<double>.Default, bodyEvaluator);

                    ProcessBeamBodyLevelAttributes(parentPartReference, rootCell, beamBody);

                    ConnectivityManager.TopologyReferenceDictionary.Add(new MelmedexMonikerLabel(beamBody.Moniker), rootCell);

                    // The root frame uses the shell frame class and carries the single edge use.
                    IMelmedexTopologyFrame rootFrame = _modelManager.ModelManagerEngine.CreateTopoFrame(parentPartReference, rootCell, eABrFrameClass.cABrFrameShell);

                    // Add the single edge, edge use
                    IEdge edge = body.Edges.First();
                    // A return here, or at the label check below, leaves the root cell created and
                    // registered but without an edge, vertices, colour or cross-section.
                    if (edge == null)
                        return;
                    // Labels for the edge and both end points come from MelmedexBeamUtilities
                    // rather than from modeler vertices.
                    MelmedexBeamTopologyLabels labels = MelmedexBeamUtilities.GetBeamTopologyLabels(_modelManager, beamBody);
                    // SCP Files might have vertices added to the cache, but Beams Edge to be missing, and that is why these labels might be not valid
                    if (!labels.IsValid)
                        return;
                    bool isPathReversed = beamBody.IsPathReversed;
                    // The edge is named by the edge label's reference string, gets no faceting
                    // (null) and is told whether the beam path is reversed.
                    edgeReference = MelmedexEdgeProcessor.ProcessEdge(_modelManager.ModelManagerEngine, parentPartReference, edge, labels.EdgeLabel.GetReferenceString(), null, matrix, isPathReversed);
                    _modelManager.ModelManagerEngine.CreateTopoUse(parentPartReference, rootCell, edgeReference, rootFrame, true, eABrUseClass.kABrUseClass_Edge);

                    ConnectivityManager.TopologyReferenceDictionary.Add(labels.EdgeLabel, edgeReference);

                    IVertex vertex1 = edge.Start;
                    IVertex vertex2 = edge.End;
                    MelmedexTopologyLabel vertex1Label = labels.StartPointLabel;
                    MelmedexTopologyLabel vertex2Label = labels.EndPointLabel;
                    // Vertices and their labels swap together, so the start flag below always goes
                    // with the label matching that end. The test is an OR: when both flags are
                    // true the pair is still swapped once, not twice.
                    if (edge.IsReversed || isPathReversed)
                    {
                        Variables.Swap(ref vertex1, ref vertex2);
                        Variables.Swap(ref vertex1Label, ref vertex2Label);
                    }

                    // vertex1 gets the start use (true) and vertex2 the end use (false).
                    CreateBeamVertex(parentPartReference, edgeReference, vertex1, vertex1Label, true, matrix);
                    CreateBeamVertex(parentPartReference, edgeReference, vertex2, vertex2Label, false, matrix);
                }
            }

            // NSBeam Color
            _modelManager.SupplementalDataManager.MelmedexColorData.CreateBeamBodyColorAttribute(parentPartReference, rootCell, beamBody);

            // Section Properties
            _modelManager.SupplementalDataManager.MelmedexCrossSectionData.CreateCrossSectionAttribute(parentPartReference, rootCell, edgeReference, beamBody);
        }

        /// <inheritdoc/>
        public void UpdateBeamBody(IBeam beamBody)
        {
            // Rebuilds a beam's end vertices after a change and pushes the result through the
            // engine; a beam without a trimmed curve is left as it is.
            IBeam beamMaster = (IBeam)beamBody.GetMaster();

            ITrimmedCurve beamCurve;
            if (!beamMaster.TryGetTrimmedCurve(out beamCurve))
                return;

            IComponent ownerComponent = _modelManager.Document.GetOwnerComponentForPart(beamBody.Parent);

            // The part is found by the beam's own moniker; with no registered part there is
            // nothing to update.
            IMelmedexPartReference partReference = ConnectivityManager.PartReferenceDictionary.GetPartReferenceByEntity(beamBody.Moniker);
            if (partReference == null)
                return;

            MelmedexBeamTopologyLabels labels = MelmedexBeamUtilities.GetBeamTopologyLabels(_modelManager, beamBody);

            // Move the geometry back into world space
            double[] transformMatrix = _modelManager.QueryHelper.GetComponentTransform(partReference);
            // The component transform's 16 values feed the Matrix in index order 0 to 15; this
            // matrix goes to the updater, while matrix below places the vertex geometry.
            Matrix transformationMatrix = new Matrix(transformMatrix[0], transformMatrix[1], transformMatrix[2], transformMatrix[3], transformMatrix[4], transformMatrix[5], transformMatrix[6], transformMatrix[7], transformMatrix[8], transformMatrix[9], transformMatrix[10], transformMatrix[11], transformMatrix[12], transformMatrix[13], transformMatrix[14], transformMatrix[15]);

            Matrix matrix = CalculateBRepTransformation(partReference, ownerComponent);

            using (new SetPartition(Partition.DefaultBRepPart))
            {
                using (ISolidBody body = DefaultModeler.Modeler.CreateModel().CreateCurve(beamCurve))
                {
                    if (body == null)
                        return;

                    // Cleared before any UpdateChangedEntityMap call, so marks from an earlier
                    // update do not leak into this one.
                    _changedEntities.Clear();

                    IMelmedexTopologyReference edgeReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(labels.EdgeLabel);
                    // The beam edge is reported as modified; a null reference is ignored by
                    // UpdateChangedEntityMap.
                    UpdateChangedEntityMap(edgeReference, 1);

                    IEdge edge = body.Edges.First();
                    // Start and end are paired with StartPointLabel and EndPointLabel directly,
                    // with no IsReversed or IsPathReversed check.
                    UpdateBeamVertex(partReference, beamBody, edge.Start, matrix, labels, true);
                    UpdateBeamVertex(partReference, beamBody, edge.End, matrix, labels, false);

                    var changedEntityMap = ProcessChangedEntityMap();
                    var updater = new MelmedexBRepUpdater(_modelManager, Document, transformationMatrix);
                    // The engine reports its own resultant changes; only the created list is then
                    // replaced with the references created here, so the modified and deleted lists
                    // come from the engine.
                    _modelManager.ModelManagerEngine.UpdateConfiguration(updater, changedEntityMap, out IMelmedexTopologyReferenceChangeCollection resultantChangeTopology, false);
                    resultantChangeTopology.CreatedReferences = changedEntityMap.CreatedReferences;
                    PublishTopologyChangedNotifications(resultantChangeTopology);
                }
            }

            // Section Properties
            _modelManager.SupplementalDataManager.MelmedexCrossSectionData.UpdateCrossSectionAttribute(beamBody);
            // Cross-section, axial and type attributes are refreshed after the topology publish;
            // only the early returns above skip them.
            _modelManager.SupplementalDataManager.MelmedexBeamData.UpdateBeamBodyAxialAttribute(beamBody);
            _modelManager.SupplementalDataManager.MelmedexBeamData.UpdateBeamBodyTypeAttribute(beamBody);
        }
        
        /// <inheritdoc/>
        public void UpdateNominalBody(IMelmedexBodyUpdateChangeCollection topologyChanges)
        {
            // Only the concrete MelmedexBodyUpdateChangeCollection carries the nominal body and
            // the created, modified and deleted face and edge lists; any other implementation is
            // ignored.
            var updateChanges = topologyChanges as MelmedexBodyUpdateChangeCollection;
            if (updateChanges == null)
                return;

            INominalBody partBody = updateChanges.NominalBody;

            IComponent ownerComponent = _modelManager.Document.GetOwnerComponentForPart(partBody.Parent);

            // The part is looked up by the body's moniker and used both for the ownership checks
            // and for the transforms.
            IMelmedexPartReference partReference = ConnectivityManager.PartReferenceDictionary.GetPartReferenceByEntity(partBody.Moniker);

            Matrix matrix = CalculateBRepTransformation(partReference, ownerComponent);
            INominalBodyDef bodyDefinition = ((INominalBody)partBody.GetMaster()).Definition;
            IBodyFaceting faceting = GetNominalBodyFaceting(bodyDefinition);
            // Without faceting nothing is recorded, applied or published.
            if (faceting == null)
                return;

            IDictionary<IFace, IFaceInfo> facetingFaceInfos = faceting.PerFaceInfo;

            // The passes below run in a fixed order: created faces, created edges, modified faces,
            // modified edges, deleted faces, deleted edges. Because UpdateChangedEntityMap keeps
            // the smallest code, a reference marked created or modified earlier ends up deleted if
            // a later pass deletes it.
            _changedEntities.Clear();

            // Examine Face Changes
            foreach (var nominalFace in updateChanges.FaceChanges.CreatedTopology)
            {
                var nominalFaceMaster = (INominalFace)nominalFace.GetMaster();
                // Modeler entities are found by definition id in the master definition's raw form,
                // not by walking the body.
                var modelerFace = bodyDefinition.RawFormTemplate.GetModelerFace(nominalFaceMaster.Definition.Id);

                var faceMonikerLabel = new MelmedexMonikerLabel(nominalFace.Moniker);
                IMelmedexTopologyReference faceReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(faceMonikerLabel);
                if (faceReference != null)
                {
                    if (faceReference.PartId == partReference.Id)
                        continue; // We have already processed this face.
                    ConnectivityManager.TopologyReferenceDictionary.RemoveByTopologyReference(faceReference);
                }

                // The faceting lookup uses the indexer, so each created face needs per-face info;
                // a missing key throws KeyNotFoundException.
                IMelmedexTopologyReference shellReference = MelmedexFaceProcessor.ProcessFace(_modelManager.ModelManagerEngine, partReference, modelerFace, nominalFaceMaster.Moniker, facetingFaceInfos[modelerFace], matrix);
                ConnectivityManager.TopologyReferenceDictionary.Add(faceMonikerLabel, shellReference);
                // New face cells are recorded as created (2); vertices of the face's fin-less
                // loops are then created or refreshed through UpdateVertex.
                UpdateChangedEntityMap(shellReference, 2);

                foreach (var vertex in GetFaceDegenerativeVertices(modelerFace))
                    UpdateVertex(partReference, partBody, vertex, matrix);
            }
            foreach (var nominalEdge in updateChanges.EdgeChanges.CreatedTopology)
            {
                var nominalEdgeMaster = (INominalEdge)nominalEdge.GetMaster();
                var modelerEdge = bodyDefinition.RawFormTemplate.GetModelerEdge(nominalEdgeMaster.Definition.Id);

                var edgeMonikerLabel = new MelmedexMonikerLabel(nominalEdge.Moniker);
                IMelmedexTopologyReference sharedReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(edgeMonikerLabel);
                if (sharedReference != null)
                {
                    if (sharedReference.PartId == partReference.Id)
                        continue; // We have already processed this edge.
                    ConnectivityManager.TopologyReferenceDictionary.RemoveByTopologyReference(sharedReference);
                }

                // New edges are registered and recorded as created, then each non-null end vertex
                // goes through UpdateVertex, which may also fold in end vertices of neighbouring
                // edges.
                IMelmedexTopologyReference edgeReference = MelmedexEdgeProcessor.ProcessEdge(_modelManager.ModelManagerEngine, partReference, modelerEdge, nominalEdgeMaster.Moniker.ToString(), faceting, matrix);
                ConnectivityManager.TopologyReferenceDictionary.Add(edgeMonikerLabel, edgeReference);
                UpdateChangedEntityMap(edgeReference, 2);

                if (modelerEdge.Start != null)
                    UpdateVertex(partReference, partBody, modelerEdge.Start, matrix);
                if (modelerEdge.End != null)
                    UpdateVertex(partReference, partBody, modelerEdge.End, matrix);
            }
            // For a modified face the face cell is only marked modified (1) and its fin-less-loop
            // vertices refreshed; the face cell itself is not rebuilt here.
            foreach (var nominalFace in updateChanges.FaceChanges.ModifedTopology)
            {
                var nominalFaceMaster = (INominalFace)nominalFace.GetMaster();
                var modelerFace = bodyDefinition.RawFormTemplate.GetModelerFace(nominalFaceMaster.Definition.Id);

                var faceReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(nominalFace.Moniker));
                UpdateChangedEntityMap(faceReference, 1);

                foreach (var vertex in GetFaceDegenerativeVertices(modelerFace))
                    UpdateVertex(partReference, partBody, vertex, matrix);
            }
            // A modified edge is marked modified and its end vertices refreshed; for an ellipse
            // with neither end vertex, the vertex cell registered by HandleInsertedVertex is
            // marked modified too.
            foreach (var nominalEdge in updateChanges.EdgeChanges.ModifedTopology)
            {
                var nsEdge = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(nominalEdge.Moniker));
                UpdateChangedEntityMap(nsEdge, 1);

                var nominalEdgeMaster = (INominalEdge)nominalEdge.GetMaster();
                var modelerEdge = bodyDefinition.RawFormTemplate.GetModelerEdge(nominalEdgeMaster.Definition.Id);

                if (modelerEdge.Start != null)
                    UpdateVertex(partReference, partBody, modelerEdge.Start, matrix);
                if (modelerEdge.End != null)
                    UpdateVertex(partReference, partBody, modelerEdge.End, matrix);

                // Ellipse Vertices
                if (modelerEdge.Start == null && modelerEdge.End == null && modelerEdge.Curve is IEllipse)
                {
                    IMelmedexTopologyReference vertexReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexEllipseVertexLabel(nominalEdgeMaster));
                    UpdateChangedEntityMap(vertexReference, 1);
                }
            }

            // Examine Topologies that are only in the old, but not the new
            foreach (var nominalFace in updateChanges.FaceChanges.DeletedTopology)
            {
                var faceReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(nominalFace.Moniker));
                // Deleted faces are only marked 0; a face with no registered reference is ignored
                // by UpdateChangedEntityMap.
                UpdateChangedEntityMap(faceReference, 0);
            }
            foreach (var nominalEdge in updateChanges.EdgeChanges.DeletedTopology)
            {
                var edgeReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(nominalEdge.Moniker));
                if (edgeReference != null)
                {
                    // Each vertex of a deleted edge is examined; a vertex whose owning label is
                    // not a connection-set label is deleted outright.
                    ICollection<IMelmedexTopologyReference> vertices = _modelManager.ModelManagerQuery.TopologyQuery.GetEdgeVertices(edgeReference);
                    foreach (var vertexReference in vertices)
                    {
                        var entity = ConnectivityManager.TopologyReferenceDictionary.GetMasterEntityByTopologyReference(vertexReference); //if this vertexReference is shared by a vertex label
                        if (!(entity is MelmedexVertexConnectionSetLabel)) //if not update its changed state to be deleted
                            UpdateChangedEntityMap(vertexReference, 0);
                        else //if it is shared by a connection set label then determine whether it is shared by an edge connected with this edge
                        {
                            // A connection-set vertex may be shared, so each edge meeting it is
                            // checked: if its owning label no longer resolves to a nominal edge it
                            // is deleted, otherwise it stays as modified and any of its end
                            // vertices without a vertex-label mapping is recreated through
                            // UpdateVertex.
                            ICollection<IMelmedexTopologyReference> edges = _modelManager.ModelManagerQuery.TopologyQuery.GetVertexEdges(vertexReference);
                            foreach (var tr in edges)
                            {
                                // The edge's moniker comes from the label that owns its reference
                                // and is then resolved to a master against the current document.
                                var monikerOfeMasterEntity = ConnectivityManager.TopologyReferenceDictionary.GetMasterEntityByTopologyReference(tr).GetMoniker(_modelManager);
                                var masterEntityNominalEdge = MonikerUtilities.MonikerResolveMaster(monikerOfeMasterEntity, Document) as INominalEdge;
                                if (masterEntityNominalEdge == null) //if not, update the changed state of this reference to be deleted
                                    UpdateChangedEntityMap(tr, 0);
                                else
                                {
                                    UpdateChangedEntityMap(tr, 1);
                                    var nominalEdgeMaster = (INominalEdge)masterEntityNominalEdge.GetMaster();
                                    var modelerEdge = bodyDefinition.RawFormTemplate.GetModelerEdge(nominalEdgeMaster.Definition.Id);
                                    if (modelerEdge != null)
                                    {
                                        if (modelerEdge.Start != null && ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(modelerEdge.Start.GetVertexLabel(partBody)) == null)
                                            UpdateVertex(partReference, partBody, modelerEdge.Start, matrix);
                                        if (modelerEdge.End != null && ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(modelerEdge.End.GetVertexLabel(partBody)) == null)
                                            UpdateVertex(partReference, partBody, modelerEdge.End, matrix);
                                    }
                                }
                            }
                        }
                    }

                    // The deleted edge is marked last; since 0 is the lowest code it wins over any
                    // mark given to it earlier in this call.
                    UpdateChangedEntityMap(edgeReference, 0);
                }
            }

            // All marks collapse into one collection here; each reference lands in exactly one of
            // the deleted, modified or created lists.
            var hashChanges = ProcessChangedEntityMap();

            double[] transformMatrix = _modelManager.QueryHelper.GetComponentTransform(partReference);
            // Built from the same 16 component-transform values as in UpdateBeamBody, in index
            // order, for the updater.
            Matrix transformationMatrix = new Matrix(transformMatrix[0], transformMatrix[1], transformMatrix[2], transformMatrix[3], transformMatrix[4], transformMatrix[5], transformMatrix[6], transformMatrix[7], transformMatrix[8], transformMatrix[9], transformMatrix[10], transformMatrix[11], transformMatrix[12], transformMatrix[13], transformMatrix[14], transformMatrix[15]);

            var updater = new MelmedexBRepUpdater(_modelManager, Document, transformationMatrix);

            _modelManager.ModelManagerEngine.UpdateConfiguration(updater, hashChanges, out IMelmedexTopologyReferenceChangeCollection resultantChangeTopology, false);

            // The created list is taken from the collection built here rather than from the engine
            // result.
            resultantChangeTopology.CreatedReferences = hashChanges.CreatedReferences;

            PublishTopologyChangedNotifications(resultantChangeTopology);

            // Deleted references leave the dictionary only after notifications are published.
            foreach (var reference in resultantChangeTopology.DeletedReferences)
                ConnectivityManager.TopologyReferenceDictionary.RemoveByTopologyReference(reference);
        }

        /// <inheritdoc/>
        public IMelmedexTopologyReference CreateImprintedVertex(IMelmedexPartReference partReference, IEvaluation hostEvaluation, Point3D point, MelmedexTopologyLabel vertexLabel, Matrix toWorldFromLocal)
        {
            // Finds or builds the cell an imprinted point maps to on a host face or edge; a host
            // without a registered cell gives null.
            IMelmedexTopologyReference hostReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(hostEvaluation.Moniker));
            if (hostReference == null)
                return null;

            var nominalFace = hostEvaluation as INominalFace;
            if (nominalFace != null)
            {
                // Tests on a face host run in order: a loop vertex at the point first, then an
                // edge of the face that contains the point, and only then a free vertex on the
                // face itself.
                if (TryGetVertex(((INominalFace)nominalFace.GetMaster()).ModelerFace, point, out IVertex vertex))
                {
                    // An existing connection-set cell for that vertex is returned as is, so
                    // several imprints at one real vertex share a cell.
                    MelmedexVertexConnectionSetLabel vertexCSLabel = vertex.GetVertexConnectionSetLabel(nominalFace.Parent);
                    IMelmedexTopologyReference vertexCSReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(vertexCSLabel);
                    if (vertexCSReference != null)
                        return vertexCSReference;

                    // Otherwise a plain vertex cell is created under the vertex's own label for
                    // the body; the vertexLabel argument is not used in this branch, and no use
                    // links the new cell to the face.
                    return CreateVertex(partReference, nominalFace.Parent, vertex, toWorldFromLocal);
                }
                else if (TryGetNomEdge(nominalFace, point, out INominalEdge nominalEdge))
                {
                    IMelmedexTopologyReference edgeReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(nominalEdge.Moniker));
                    if (edgeReference == null)
                        return null;
                    // A vertex on an edge uses the supplied label and the point as given, with no
                    // matrix applied.
                    return CreateVertexOnEdge(partReference, edgeReference, point, vertexLabel);
                }

                // The free vertex lies on the face itself and also takes the point untransformed.
                return CreateVertexOnFace(partReference, hostReference, point, vertexLabel);
            }

            INominalEdge edgeNominal = hostEvaluation as INominalEdge;
            if (edgeNominal != null)
            {
                // For an edge host only the edge's two end points count as real vertices; any
                // other point becomes a new vertex on the edge.
                if (TryGetVertex(((INominalEdge)edgeNominal.GetMaster()).ModelerEdge, point, out IVertex vertex))
                {
                    MelmedexVertexConnectionSetLabel vertexCSLabel = vertex.GetVertexConnectionSetLabel(edgeNominal.Parent);
                    IMelmedexTopologyReference vertexCSReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(vertexCSLabel);
                    if (vertexCSReference != null)
                        return vertexCSReference;

                    return CreateVertex(partReference, edgeNominal.Parent, vertex, toWorldFromLocal);
                }

                // needs to be created on the fly
                IMelmedexTopologyReference edgeReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(edgeNominal.Moniker));
                if (edgeReference != null)
                    return CreateVertexOnEdge(partReference, edgeReference, point, vertexLabel);
            }

            // Hosts that are neither faces nor edges, or an edge host without a registered edge
            // cell, give null.
            return null;
        }

        /// <summary>
        /// Delete imprinted vertices related to the deleted hostEvaluation
        /// </summary>
        public void DeleteImprintedVertices(IEvaluation hostEvaluation)
        {
            // Removes the imprints hosted on a deleted host in one engine update; nothing happens
            // only when the host itself has no registered cell.
            IMelmedexTopologyReference hostReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(hostEvaluation.Moniker));
            if (hostReference == null)
                return;

            // One collection gathers every deletion and modification, so the engine runs once per
            // call, even if no hosted point qualifies.
            var deleteInfo = new MelmedexTopologyReferenceChangeCollection(_modelManager.ModelManagerQuery);

            //delete all the related imprinted vertices
            foreach (var hostedPoint in ConnectivityManager.HostedPointDictionary.GetHostedPointsByMoniker(hostEvaluation.Moniker))
            {
                // The label is built from the originating moniker, the host moniker and the point,
                // the same way as the labels passed to CreateImprintedVertex in this class.
                MelmedexHostedPointLabel vertexLabel = new MelmedexHostedPointLabel(hostedPoint.OriginatingObjectMoniker, hostEvaluation.Moniker, hostedPoint.Point);

                IMelmedexTopologyReference vertexReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(vertexLabel);
                if (vertexReference != null)
                {
                    INominalFace nominalFace = hostEvaluation as INominalFace;
                    if (nominalFace != null)
                    {
                        // A hosted point that coincides with a real modeler vertex is skipped. The
                        // other points are still processed, applied and published.
                        if (TryGetVertex(((INominalFace)nominalFace.GetMaster()).ModelerFace, hostedPoint.Point, out IVertex vertex))
                            continue;
                        // The vertex is removed from the dictionary at once, before the engine
                        // update, while the host face and each of its registered edges are marked
                        // modified; AddUnique keeps each listed once across many points.
                        deleteInfo.DeletedReferences.Add(vertexReference);
                        ConnectivityManager.TopologyReferenceDictionary.RemoveByTopologyReference(vertexReference);
                        deleteInfo.ModifiedReferences.AddUnique(hostReference); //adding host face to changed entities
                        foreach (var edge in nominalFace.Edges) //adding edges of the host face to changed entities
                        {
                            IMelmedexTopologyReference edgeReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(edge.Moniker));
                            if (edgeReference != null)
                                deleteInfo.ModifiedReferences.AddUnique(edgeReference);
                        }
                    }

                    INominalEdge nominalEdge = hostEvaluation as INominalEdge;
                    if (nominalEdge != null)
                    {
                        if (TryGetVertex(((INominalEdge)nominalEdge.GetMaster()).ModelerEdge, hostedPoint.Point, out IVertex vertex))
                            continue;
                        // An edge host only marks itself modified; a point matching one of its end
                        // points is skipped like the face case.
                        deleteInfo.DeletedReferences.Add(vertexReference);//adding deleted vertexReference
                        ConnectivityManager.TopologyReferenceDictionary.RemoveByTopologyReference(vertexReference);
                        deleteInfo.ModifiedReferences.AddUnique(hostReference); //adding host edge to changed entities
                    }
                }
            }

            // The updater gets the identity matrix here, as in the other imprint methods.
            var updater = new MelmedexBRepUpdater(_modelManager, Document, Matrix.Identity);
            _modelManager.ModelManagerEngine.UpdateConfiguration(updater, deleteInfo, out IMelmedexTopologyReferenceChangeCollection resultantChangeTopology, false);
            PublishTopologyChangedNotifications(resultantChangeTopology);
        }

        /// <summary>
        /// Delete an imprinted vertex, and create an vertexReference that has the exact semantics of the existing vertices
        /// </summary>
        public void DeleteImprintedVertex(IMelmedexPartReference partReference, IEvaluation hostEvaluation, Point3D point, MelmedexTopologyLabel vertexLabel)
        {
            // Removes one imprint and rebuilds the imprints hosted on edges the engine reports as
            // modified; if the point sits on a real vertex of the host, nothing is done.
            IMelmedexTopologyReference hostReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(hostEvaluation.Moniker));
            if (hostReference == null)
                return;

            var updateChanges = new MelmedexTopologyReferenceChangeCollection(_modelManager.ModelManagerQuery);

            INominalFace nominalFace = hostEvaluation as INominalFace;
            if (nominalFace != null)
            {
                if (TryGetVertex(((INominalFace)nominalFace.GetMaster()).ModelerFace, point, out IVertex vertex))
                    return;
                // Host face and registered edges are marked modified with Add rather than
                // AddUnique; duplicates are dropped later when SortTopologyReferencesByType builds
                // the published sets.
                updateChanges.ModifiedReferences.Add(hostReference);

                foreach (var edge in nominalFace.Edges)
                {
                    IMelmedexTopologyReference edgeReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(edge.Moniker));
                    if (edgeReference != null)
                        updateChanges.ModifiedReferences.Add(edgeReference);
                }
            }

            INominalEdge nominalEdge = hostEvaluation as INominalEdge;
            if (nominalEdge != null)
            {
                if (TryGetVertex(((INominalEdge)nominalEdge.GetMaster()).ModelerEdge, point, out IVertex vertex))
                    return;
                updateChanges.ModifiedReferences.Add(hostReference);
            }

            var updater = new MelmedexBRepUpdater(_modelManager, Document, Matrix.Identity);
            _modelManager.ModelManagerEngine.UpdateConfiguration(updater, updateChanges, out IMelmedexTopologyReferenceChangeCollection resultantChangeTopology, false);
            PublishTopologyChangedNotifications(resultantChangeTopology);

            // The imprint's own mapping is removed only after the engine update and publish.
            IMelmedexTopologyReference deleteReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(vertexLabel);
            if (deleteReference != null)
                ConnectivityManager.TopologyReferenceDictionary.RemoveByTopologyReference(deleteReference);

            // For each modified edge in the result, every hosted point on that edge is re-resolved
            // and recreated: the old mapping under the rebuilt label is removed first, then
            // CreateImprintedVertex maps it again.
            foreach (var changedTopology in resultantChangeTopology.ModifiedReferences)
            {
                if (changedTopology.TopologyType == eTopologyType.TopoEdge)
                {
                    IMelmedexTopologyLabel masterEntity = ConnectivityManager.TopologyReferenceDictionary.GetMasterEntityByTopologyReference(changedTopology);
                    if (masterEntity != null)
                    {
                        var monikerOfMasterEntity = masterEntity.GetMoniker(_modelManager);
                        foreach (var hostedPoint in ConnectivityManager.HostedPointDictionary.GetHostedPointsByMoniker(monikerOfMasterEntity))
                        {
                            // A host moniker that no longer resolves skips that point.
                            IEvaluation hostEvaluationOfMoniker = MonikerUtilities.MonikerResolve(hostedPoint.HostMoniker, _modelManager.Document);   //get new evaluation

                            if (hostEvaluationOfMoniker != null)
                            {
                                // Create Imprinted Vertex New Definition
                                MelmedexHostedPointLabel vertexNewLabel = new MelmedexHostedPointLabel(hostedPoint.OriginatingObjectMoniker, hostEvaluationOfMoniker.Moniker, hostedPoint.Point);

                                // Delete Old Entity
                                IMelmedexTopologyReference deleteOldReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(vertexNewLabel);
                                if (deleteOldReference != null)
                                    ConnectivityManager.TopologyReferenceDictionary.RemoveByTopologyReference(deleteOldReference);

                                // Create Imprinted vertexReference
                                CreateImprintedVertex(partReference, hostEvaluationOfMoniker, hostedPoint.Point, vertexNewLabel, Matrix.Identity);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Update the imprinted vertex under a specific face with the same location
        /// If the same vertex has been created on other partReferences, this method doesn't update mapping to the new vertex
        /// </summary>
        /// <returns>reference equivalent to the IVertex if it exists on the specific face, otherwise null</returns>
        public IMelmedexTopologyReference GetExistingVertexReferenceAtPoint(INominalFace nominalFace, Point3D point)
        {
            // The modeler face is found through the master face's parent definition and its
            // definition id; the label is built against the occurrence body, so a vertex not
            // registered under that label gives null.
            INominalFace nominalFaceMaster = (INominalFace)nominalFace.GetMaster();
            var modelerFace = nominalFaceMaster.Parent.Definition.RawFormTemplate.GetModelerFace(nominalFaceMaster.Definition.Id);
            if (TryGetVertex(modelerFace, point, out IVertex vertex))
            {
                IMelmedexTopologyLabel vertexLabel = StaticUtilities.GetVertexLabel(vertex, nominalFace.Parent);
                return ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(vertexLabel);
            }
            return null;
        }

        /// <summary>
        /// Check whther a specific face has imprinted vertex with the same location
        /// </summary>
        /// <returns>true if the input vertex exists </returns>
        public bool IsExistingVertexReferenceAtPoint(INominalFace nominalFace, Point3D point)
        {
            // Purely geometric: true when some loop vertex of the face sits at the point, whether
            // or not any cell is registered for it.
            INominalFace nominalFaceMaster = (INominalFace)nominalFace.GetMaster();
            var modelerFace = nominalFaceMaster.Parent.Definition.RawFormTemplate.GetModelerFace(nominalFaceMaster.Definition.Id);
            if (TryGetVertex(modelerFace, point, out IVertex vertex))
                return true;
            return false;
        }

        /// <summary>
        /// Update topology after changing the location of imprinted vertex 
        /// </summary>
        public void UpdateImprintedVertices(IMelmedexPartReference partReference, IEvaluation hostEvaluation, List<IMelmedexTopologyReference> deletedVertexReferences)
        {
            // Pushes a host whose imprints moved: the host and its edges become modified, the
            // caller's old vertex cells are marked deleted, and every hosted point is then
            // remapped.
            IMelmedexTopologyReference hostReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(hostEvaluation.Moniker));
            if (hostReference == null)
                return;

            var updateChanges = new MelmedexTopologyReferenceChangeCollection(_modelManager.ModelManagerQuery);

            INominalFace nominalFace = hostEvaluation as INominalFace;
            if (nominalFace != null)
            {
                updateChanges.ModifiedReferences.Add(hostReference);

                foreach (var edge in nominalFace.Edges)
                {
                    IMelmedexTopologyReference edgeReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(edge.Moniker));
                    if (edgeReference != null)
                        updateChanges.ModifiedReferences.Add(edgeReference);
                }
            }

            INominalEdge nominalEdge = hostEvaluation as INominalEdge;
            if (nominalEdge != null)
                updateChanges.ModifiedReferences.Add(hostReference);

            // These references are only marked deleted here; this method does not remove them from
            // the dictionary.
            foreach (var vertexReference in deletedVertexReferences)
                updateChanges.DeletedReferences.Add(vertexReference);

            var updater = new MelmedexBRepUpdater(_modelManager, Document, Matrix.Identity);

            _modelManager.ModelManagerEngine.UpdateConfiguration(updater, updateChanges, out IMelmedexTopologyReferenceChangeCollection resultantChangeTopology, false);
            // The result is cast to the concrete collection type before publishing.
            var resultantChangeCollection = resultantChangeTopology as MelmedexTopologyReferenceChangeCollection;
            PublishTopologyChangedNotifications(resultantChangeCollection);

            //recreate the imprinted vertices to reestablish the mapping between moniker and the equivalent vertexReference
            foreach (var hostedPoint in ConnectivityManager.HostedPointDictionary.GetHostedPointsByMoniker(hostEvaluation.Moniker))
            {
                // A host moniker that no longer resolves skips that point; otherwise the old
                // mapping is removed and the imprint recreated with the identity matrix.
                IEvaluation hostEvaluationOfMoniker = MonikerUtilities.MonikerResolve(hostedPoint.HostMoniker, _modelManager.Document);   //get new evaluation
                if (hostEvaluationOfMoniker != null)
                {
                    // Create Imprinted Vertex New Definition
                    MelmedexHostedPointLabel vertexNewLabel = new MelmedexHostedPointLabel(hostedPoint.OriginatingObjectMoniker, hostEvaluationOfMoniker.Moniker, hostedPoint.Point);

                    // Delete Old Entity
                    IMelmedexTopologyReference deleteOldReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(vertexNewLabel);
                    if (deleteOldReference != null)
                        ConnectivityManager.TopologyReferenceDictionary.RemoveByTopologyReference(deleteOldReference);

                    // Create Imprinted vertexReference
                    CreateImprintedVertex(partReference, hostEvaluationOfMoniker, hostedPoint.Point, vertexNewLabel, Matrix.Identity);
                }
            }
        }
        #endregion

        #region Class Properties

        /// <summary>
        /// Read through the model manager on each access, with no caching in this class.
        /// </summary>
        private IMelmedexConnectivityManager ConnectivityManager { get { return _modelManager.ConnectivityManager; } }

        /// <summary>
        /// Document used to resolve monikers and passed to every MelmedexBRepUpdater built here.
        /// </summary>
        private IDocument Document { get { return _modelManager.Document; } }

        #endregion

        #region Private Methods

        /// <summary>
        /// Name and material are always attached; the enclosure attribute is added only when the
        /// master body has an enclosure aspect, and it is keyed by the body's moniker.
        /// </summary>
        private void ProcessBodyLevelAttributes(IMelmedexPartReference parentPartReference, IMelmedexTopologyReference bodyReference, INominalBody nominalBody)
        {
            _modelManager.SupplementalDataManager.MelmedexBodyNameData.CreateBodyNameAttribute(parentPartReference, bodyReference, nominalBody);
            _modelManager.SupplementalDataManager.CreateBodyMaterialAttribute(parentPartReference, bodyReference, nominalBody);

            IEnclosureBodyAspect enclosureAspect;
            if (EnclosureBodyHelper.TryGetEnclosureAspect((INominalBody)nominalBody.GetMaster(), out enclosureAspect))
                _modelManager.SupplementalDataManager.CreateBodyEnclosureAttribute(parentPartReference, bodyReference, nominalBody.Moniker);
        }

        /// <summary>
        /// Mesh bodies get name and material only; colour is added at the end of ProcessMeshBody.
        /// </summary>
        private void ProcessMeshBodyLevelAttributes(IMelmedexPartReference parentPartReference, IMelmedexTopologyReference bodyReference, IMesh meshBody)
        {
            _modelManager.SupplementalDataManager.MelmedexBodyNameData.CreateMeshBodyNameAttribute(parentPartReference, bodyReference, meshBody);
            _modelManager.SupplementalDataManager.CreateMeshBodyMaterialAttribute(parentPartReference, bodyReference, meshBody);
        }

        /// <summary>
        /// Beam bodies get name, material, axial and type attributes on the root cell; colour and
        /// cross-section follow at the end of ProcessBeamBody.
        /// </summary>
        private void ProcessBeamBodyLevelAttributes(IMelmedexPartReference parentPartReference, IMelmedexTopologyReference bodyReference, IBeam beamBody)
        {
            _modelManager.SupplementalDataManager.MelmedexBodyNameData.CreateBeamBodyNameAttribute(parentPartReference, bodyReference, beamBody);
            _modelManager.SupplementalDataManager.CreateBeamBodyMaterialAttribute(parentPartReference, bodyReference, beamBody);
            _modelManager.SupplementalDataManager.MelmedexBeamData.CreateBeamBodyAxialAttribute(parentPartReference, bodyReference, beamBody);
            _modelManager.SupplementalDataManager.MelmedexBeamData.CreateBeamBodyTypeAttribute(parentPartReference, bodyReference, beamBody);
        }

        /// <summary>
        /// Body colour goes on the root cell, then each face colour goes on the face cell found by
        /// its moniker label; a face without a registered cell passes a null reference on.
        /// </summary>
        private void ProcessColors(IMelmedexPartReference parentPartReference, IMelmedexTopologyReference bodyReference, INominalBody nominalBody)
        {
            _modelManager.SupplementalDataManager.MelmedexColorData.CreateBodyColorAttribute(parentPartReference, bodyReference, nominalBody);

            foreach (var nominalFace in nominalBody.Faces)
            {
                IMelmedexTopologyReference faceReference = _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(nominalFace.Moniker));
                _modelManager.SupplementalDataManager.MelmedexColorData.CreateFaceColorAttribute(parentPartReference, faceReference, nominalBody, nominalFace);
            }
        }

        private void ProcessThicknesses(IMelmedexPartReference parentPartReference, IMelmedexTopologyReference bodyReference, INominalBody nominalBody)
        {
            // Only midsurface bodies carry thickness; other bodies get no thickness attributes.
            INominalMidsurfaceBody nominalMidsurfaceBody = nominalBody as INominalMidsurfaceBody;
            if (nominalMidsurfaceBody == null)
                return;

            double bodyThicknessValue = nominalMidsurfaceBody.BodyThickness;
            _modelManager.SupplementalDataManager.MelmedexThicknessData.CreateSurfaceBodyThicknessAttribute(parentPartReference, bodyReference, bodyThicknessValue);

            foreach (var nominalFace in nominalBody.Faces)
            {
                double faceThicknessValue;
                // Face thickness is written only when it differs from the body value by more than
                // ValueDifferenceTolerance. With body 2.0 and face 2.5 the difference is 0.5, so
                // the face gets an attribute if the tolerance is below 0.5; a face equal to the
                // body value never does.
                if (nominalMidsurfaceBody.TryGetFaceThickness(nominalFace, out faceThicknessValue) && Math.Abs(bodyThicknessValue - faceThicknessValue) > MelmedexThicknessData.ValueDifferenceTolerance)
                {
                    IMelmedexTopologyReference faceReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(nominalFace.Moniker));
                    _modelManager.SupplementalDataManager.MelmedexThicknessData.CreateFaceThicknessAttribute(parentPartReference, faceReference, faceThicknessValue);
                }
            }

            var offsetType = nominalMidsurfaceBody.BodyOffsetType;
            // The offset type is cast to MelmedexThicknessData.eOffsetType by underlying value, so
            // both enums must keep matching numbers.
            _modelManager.SupplementalDataManager.MelmedexThicknessData.CreateSheetThicknessOffsetAttribute(parentPartReference, bodyReference, (MelmedexThicknessData.eOffsetType)offsetType);
        }

        /// <summary>
        /// Create or reposition a beam vertex vertex and link it with the beam edge
        /// The vertex is associated to the parent body or component
        /// </summary>
        void CreateBeamVertex(IMelmedexPartReference parentPartReference, IMelmedexTopologyReference edgeReference, IVertex vertex, MelmedexTopologyLabel vertexLabel, bool isStart, Matrix toWorldFromLocal)
        {
            // Always creates a new cell with no lookup first; coordinates are in world space and
            // the label's reference string is the cell name.
            Point3D worldVertexLocation = toWorldFromLocal * vertex.Position;  // matrix cannot be null since in this block we are geting information from OblaLio.
            double[] vertexCoordinate = { worldVertexLocation.X, worldVertexLocation.Y, worldVertexLocation.Z };
            var vertexEvaluator = new MelmedexVertexEvaluator(vertex, toWorldFromLocal);
            var vertexReference = _modelManager.ModelManagerEngine.CreateTopoCell(parentPartReference, vertexLabel.GetReferenceString(), eABrTopoType.kABrVertex, 0, EmptyArray<int>.Default, (uint)vertexCoordinate.Length, vertexCoordinate, vertexEvaluator);
            ConnectivityManager.TopologyReferenceDictionary.Add(vertexLabel, vertexReference);
            _modelManager.ModelManagerEngine.CreateTopoUse(parentPartReference, edgeReference, vertexReference, null, isStart, eABrUseClass.kABrUseClass_Vertex);
        }

        /// <summary>
        /// Create a new vertex 
        /// The vertex is associated to the input nominalVertex
        /// like vertexReference of design edge or vertexReference in degenerate loop
        /// </summary>
        IMelmedexTopologyReference CreateVertex(IMelmedexPartReference partReference, INominalBody nominalBody, IVertex vertex, Matrix toWorldFromLocal)
        {
            // Creates and registers a vertex cell under the vertex's label for the given body; it
            // adds no use, so the caller must link it if a link is needed.
            Point3D worldVertexLocation = toWorldFromLocal * vertex.Position;  // matrix cannot be null since in this block we are geting information from OblaLio.
            double[] vertexCoordinate = { worldVertexLocation.X, worldVertexLocation.Y, worldVertexLocation.Z };
            var vertexEvaluator = new MelmedexVertexEvaluator(vertex, toWorldFromLocal);
            var vertexLabel = vertex.GetVertexLabel(nominalBody);
            var vertexReference = _modelManager.ModelManagerEngine.CreateTopoCell(partReference, vertexLabel.ToString(), eABrTopoType.kABrVertex, 0, EmptyArray<int>.Default, (uint)vertexCoordinate.Length, vertexCoordinate, vertexEvaluator);
            ConnectivityManager.TopologyReferenceDictionary.Add(vertexLabel, vertexReference);

            return vertexReference;
        }

        /// <summary>
        /// Create a new vertex and link it with the edge
        /// The vertex is associated to the input edgeReference
        /// </summary>
        IMelmedexTopologyReference CreateVertexOnEdge(IMelmedexPartReference partReference, IMelmedexTopologyReference edgeReference, Point3D point, MelmedexTopologyLabel vertexLabel)
        {
            // The point is taken as already in engine space; no matrix is applied.
            double[] vertexCoordinate = { point.X, point.Y, point.Z };

            var vertexReference = _modelManager.ModelManagerEngine.CreateTopoCell(partReference, vertexLabel.GetReferenceString(), eABrTopoType.kABrVertex, 0, EmptyArray<int>.Default, (uint)vertexCoordinate.Length, vertexCoordinate, null);
            ConnectivityManager.TopologyReferenceDictionary.Add(vertexLabel, vertexReference);
            // Linked to the edge as an end use (false) with no frame.
            _modelManager.ModelManagerEngine.CreateTopoUse(partReference, edgeReference, vertexReference, null, false, eABrUseClass.kABrUseClass_Vertex);

            return vertexReference;
        }

        /// <summary>
        /// Create a new vertex and link it to the face 
        /// The vertex is associated to the input faceReference
        /// </summary>
        IMelmedexTopologyReference CreateVertexOnFace(IMelmedexPartReference partReference, IMelmedexTopologyReference faceReference, Point3D point, MelmedexTopologyLabel vertexLabel)
        {
            double[] vertexCoordinate = { point.X, point.Y, point.Z };

            var vertexReference = _modelManager.ModelManagerEngine.CreateTopoCell(partReference, vertexLabel.GetReferenceString(), eABrTopoType.kABrVertex, 0, EmptyArray<int>.Default, (uint)vertexCoordinate.Length, vertexCoordinate, null);
            ConnectivityManager.TopologyReferenceDictionary.Add(vertexLabel, vertexReference);
            // Each free face vertex gets its own vertex frame, like the fin-less loops in
            // ProcessNominalBody.
            var vertexFrame = _modelManager.ModelManagerEngine.CreateTopoFrame(partReference, faceReference, eABrFrameClass.cABrFrameVertex);
            _modelManager.ModelManagerEngine.CreateTopoUse(partReference, faceReference, vertexReference, vertexFrame, true, eABrUseClass.kABrUseClass_Vertex);

            return vertexReference;
        }

        /// <summary>
        /// Get the first degenerative vertexReference in a face
        /// Return null if no vertexReference is found
        /// </summary>
        IVertex GetFaceDegenerativeVertex(IFace modelerFace)
        {
            // Scans loops in order and returns the first vertex of the first loop that has no fins
            // but has vertices.
            foreach (ILoop loop in modelerFace.Loops)
            {
                if (loop.Fins.Count == 0 && loop.Vertices.Count > 0)
                    return loop.Vertices.GetFirstMember();
            }
            return null;
        }

        /// <summary>
        /// Get all degenerative vertices in a face
        /// Return an empty list if no vertexReference is found
        /// </summary>
        ICollection<IVertex> GetFaceDegenerativeVertices(IFace modelerFace)
        {
            // Collects vertices from every fin-less loop in loop order; a face whose loops all
            // have fins gives an empty list.
            List<IVertex> vertices = new List<IVertex>();

            foreach (ILoop loop in modelerFace.Loops)
            {
                if (loop.Fins.Count == 0 && loop.Vertices.Count > 0)
                {
                    vertices.AddRange(loop.Vertices);
                }
            }

            return vertices;
        }

        /// <summary>
        /// Create, update or do nothing to a topology cell
        /// </summary>
        void UpdateVertex(IMelmedexPartReference partReference, INominalBody nominalBody, IVertex vertex, Matrix toWorldFromLocal)
        {
            var vertexLabel = vertex.GetVertexLabel(nominalBody);
            // A cell for this label owned by this part is only marked modified (the else branch);
            // otherwise the vertex is rebuilt as a cell of this part.
            IMelmedexTopologyReference vertexReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(vertexLabel);
            // check shared vertexReference
            if (vertexReference == null || partReference.Id != vertexReference.PartId)
            {
                IMelmedexTopologyReference sharedReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(vertexLabel);
                // if we have a reference for this vertexReference we have already processed it
                if (sharedReference != null)
                {
                    // A shared cell from another part loses its mapping, and a part-local cell is
                    // made below.
                    if (sharedReference.PartId != partReference.Id)
                        ConnectivityManager.TopologyReferenceDictionary.RemoveByTopologyReference(sharedReference);
                    else
                        return;
                }

                /*Get all partial vertex labels for the shared topology */
                IMelmedexTopologyReference classicVertexReference = null;
                // Labels of neighbouring edges' nearer end vertices are gathered here and later
                // mapped onto the new cell.
                List<IMelmedexTopologyLabel> connectedVertexLabels = new List<IMelmedexTopologyLabel>();
                foreach (IEdge modelerEdge in vertex.Edges)
                {
                    INominalEdge edge = StaticUtilities.GetNominalEdgeFromModelerEdge(nominalBody, modelerEdge);
                    IMelmedexTopologyReference edgePartialReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(edge.Moniker));
                    if (edgePartialReference != null && partReference.Id == edgePartialReference.PartId)
                    {
                        HashSet<MelmedexTopologyLabel> partialVertexReferences = new HashSet<MelmedexTopologyLabel>(new MelmedexTopologyLabelEqualityComparer());
                        // All labels mapped to the edge's reference are collected with a label
                        // comparer, then the edge's own moniker label is removed, leaving the
                        // other labels that share that edge cell.
                        foreach (IMelmedexTopologyLabel reference in ConnectivityManager.TopologyReferenceDictionary.GetEntitiesByTopologyReference(edgePartialReference))
                            partialVertexReferences.Add(reference as MelmedexTopologyLabel);

                        partialVertexReferences.Remove(new MelmedexMonikerLabel(edge.Moniker));

                        foreach (var partialVertexReference in partialVertexReferences)
                        {
                            // Only labels that resolve to a nominal edge in the current document
                            // are used.
                            INominalEdge nominalEdgeMaster = MonikerUtilities.MonikerResolve(partialVertexReference.GetMoniker(_modelManager), Document) as INominalEdge;
                            if (nominalEdgeMaster != null)
                            {
                                // The end nearer this vertex is chosen, and a tie picks the end.
                                // Example: vertex at (0,0,0), start at (0,0,0) and end at (10,0,0)
                                // give distances 0 and 10, so the start is chosen; its old cell is
                                // removed from the dictionary and its label kept for remapping.
                                if (Point3D.GetDistanceOfTwoPoints(vertex.Position, nominalEdgeMaster.ModelerEdge.Start.Position) < Point3D.GetDistanceOfTwoPoints(vertex.Position, nominalEdgeMaster.ModelerEdge.End.Position))
                                {
                                    MelmedexTopologyLabel vertexTopoLabel = (MelmedexTopologyLabel)StaticUtilities.GetVertexLabel(nominalEdgeMaster.ModelerEdge.Start, nominalEdgeMaster.Parent);
                                    classicVertexReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(vertexTopoLabel);
                                    if (classicVertexReference != null)
                                        ConnectivityManager.TopologyReferenceDictionary.RemoveByTopologyReference(classicVertexReference);
                                    connectedVertexLabels.Add(StaticUtilities.GetVertexLabel(nominalEdgeMaster.ModelerEdge.Start, nominalEdgeMaster.Parent));
                                }
                                else
                                {
                                    MelmedexTopologyLabel vertexTopoLabel = (MelmedexTopologyLabel)StaticUtilities.GetVertexLabel(nominalEdgeMaster.ModelerEdge.End, nominalEdgeMaster.Parent);
                                    classicVertexReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(vertexTopoLabel);
                                    if (classicVertexReference != null)
                                        ConnectivityManager.TopologyReferenceDictionary.RemoveByTopologyReference(classicVertexReference);
                                    connectedVertexLabels.Add(StaticUtilities.GetVertexLabel(nominalEdgeMaster.ModelerEdge.End, nominalEdgeMaster.Parent));
                                }
                            }
                        }
                    }
                }
                // Each edge of this part that meets the vertex is marked modified, so the engine
                // refreshes its vertex uses.
                foreach (IEdge modelerEdge in vertex.Edges)
                {
                    INominalEdge edge = StaticUtilities.GetNominalEdgeFromModelerEdge(nominalBody, modelerEdge);
                    var edgePartialReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(edge.Moniker));
                    if (edgePartialReference != null && partReference.Id == edgePartialReference.PartId)
                        UpdateChangedEntityMap(edgePartialReference, 1);
                }

                Point3D worldVertexLocation = toWorldFromLocal * vertex.Position;  // matrix cannot be null since in this block we are geting information from OblaLio.
                double[] vertexCoordinate = { worldVertexLocation.X, worldVertexLocation.Y, worldVertexLocation.Z };
                var vertexEvaluator = new MelmedexVertexEvaluator(vertex, toWorldFromLocal);
                // The new cell is named by this vertex's label string and mapped under that label
                // plus every collected neighbour label, so all of them resolve to one cell.
                vertexReference = _modelManager.ModelManagerEngine.CreateTopoCell(partReference, vertexLabel.ToString(), eABrTopoType.kABrVertex, 0, EmptyArray<int>.Default, (uint)vertexCoordinate.Length, vertexCoordinate, vertexEvaluator);
                ConnectivityManager.TopologyReferenceDictionary.Add(vertexLabel, vertexReference);
                foreach (IMelmedexTopologyLabel reference in connectedVertexLabels)
                    ConnectivityManager.TopologyReferenceDictionary.Add(reference, vertexReference);

                // Recorded as created (2); an existing cell owned by this part is recorded as
                // modified (1) instead.
                UpdateChangedEntityMap(vertexReference, 2);
            }
            else
                UpdateChangedEntityMap(vertexReference, 1);
        }

        /// <summary>
        /// Create a new beam vertexReference or update an existing one
        /// This function is encapsulated so that it can be re-used for start point ond end point 
        /// </summary>
        void UpdateBeamVertex(IMelmedexPartReference partReference, IBeam beam, IVertex vertex, Matrix toWorldFromLocal, MelmedexBeamTopologyLabels beamTopologyLabels, bool isStart)
        {
            // Picks the start or end label from the beam labels; the create-or-modify rule matches
            // UpdateVertex, but only the beam edge is marked modified.
            var vertexLabel = isStart ? beamTopologyLabels.StartPointLabel : beamTopologyLabels.EndPointLabel;

            IMelmedexTopologyReference vertexReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(vertexLabel);
            // check shared vertexReference
            if (vertexReference == null || partReference.Id != vertexReference.PartId)
            {
                IMelmedexTopologyReference sharedReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(vertexLabel);
                // if we have a reference for this vertexReference we have already processed it
                if (sharedReference != null)
                {
                    if (sharedReference.PartId != partReference.Id)
                        ConnectivityManager.TopologyReferenceDictionary.RemoveByTopologyReference(sharedReference);
                    else
                        return;
                }

                var sharedEdgeMoniker = beamTopologyLabels.EdgeLabel.GetMoniker(_modelManager);
                // The edge reference is found through the edge label's moniker wrapped in a
                // moniker label.
                var edgePartialReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(sharedEdgeMoniker));
                if (edgePartialReference != null && partReference.Id == edgePartialReference.PartId)
                    UpdateChangedEntityMap(edgePartialReference, 1);

                Point3D worldVertexLocation = toWorldFromLocal * vertex.Position;  // matrix cannot be null since in this block we are geting information from OblaLio.
                double[] vertexCoordinate = { worldVertexLocation.X, worldVertexLocation.Y, worldVertexLocation.Z };
                var vertexEvaluator = new MelmedexVertexEvaluator(vertex, toWorldFromLocal);
                vertexReference = _modelManager.ModelManagerEngine.CreateTopoCell(partReference, vertexLabel.ToString(), eABrTopoType.kABrVertex, 0, EmptyArray<int>.Default, (uint)vertexCoordinate.Length, vertexCoordinate, vertexEvaluator);
                ConnectivityManager.TopologyReferenceDictionary.Add(vertexLabel, vertexReference);

                UpdateChangedEntityMap(vertexReference, 2);
            }
            else
                UpdateChangedEntityMap(vertexReference, 1);
        }

        /// <summary>
        /// Updates the changed entity map with a val for a specific topology reference
        /// </summary>
        void UpdateChangedEntityMap(IMelmedexTopologyReference reference, int val)
        {
            // Null references are ignored, so callers can pass dictionary lookups unchecked.
            if (reference == null)
                return;

            if (!_changedEntities.ContainsKey(reference))
                _changedEntities[reference] = val;
            else
            {
                // The smaller code wins: created (2) then modified (1) stays 1, modified then
                // deleted (0) becomes 0, and a later 2 never raises an entry back up.
                if (_changedEntities[reference] > val)
                    _changedEntities[reference] = val; // if delete more important than update
            }
        }

        /// <summary>
        /// Processes the changed entity dictionary into a change collection structure which can be easily
        /// postprocessed and used for publishing notifications.
        /// </summary>
        MelmedexTopologyReferenceChangeCollection ProcessChangedEntityMap()
        {
            MelmedexTopologyReferenceChangeCollection changeCollection = new MelmedexTopologyReferenceChangeCollection(_modelManager.ModelManagerQuery);
            // Each entry goes into exactly one list by its code; codes other than 0, 1 and 2 are
            // dropped.
            foreach (KeyValuePair<IMelmedexTopologyReference, int> pair in _changedEntities)
            {
                if (pair.Value == 0)
                    changeCollection.DeletedReferences.Add(pair.Key);
                else if (pair.Value == 1)
                    changeCollection.ModifiedReferences.Add(pair.Key);
                else if (pair.Value == 2)
                    changeCollection.CreatedReferences.Add(pair.Key);
            }

            return changeCollection;
        }

        /// <summary>
        /// Process the result of the update and trigger the right notifications
        /// </summary>
        /// <param name="resultantChangeTopology"></param>
        void PublishTopologyChangedNotifications(IMelmedexTopologyReferenceChangeCollection resultantChangeTopology)
        {
            // Each list is deduplicated and split by topology type before being wrapped for
            // OnTopologyUpdated, with the model manager as sender.
            SortTopologyReferencesByType(resultantChangeTopology.CreatedReferences, out IMelmedexTopologyCollection createdChanges);
            SortTopologyReferencesByType(resultantChangeTopology.ModifiedReferences, out IMelmedexTopologyCollection modifiedChanges);
            SortTopologyReferencesByType(resultantChangeTopology.DeletedReferences, out IMelmedexTopologyCollection deletedChanges);

            var convertedTopologyChanges = new MelmedexTopologyUpdateCollection(createdChanges, modifiedChanges, deletedChanges);
            _modelManager.OnTopologyUpdated(_modelManager, convertedTopologyChanges);
        }

        /// <summary>
        /// Sort a collection of references and create an melmedex topology changes out of them
        /// </summary>
        void SortTopologyReferencesByType(ICollection<IMelmedexTopologyReference> topologyReferences, out IMelmedexTopologyCollection topologyChanges)
        {
            var faces = new List<IMelmedexTopologyReference>();
            var edges = new List<IMelmedexTopologyReference>();
            var vertices = new List<IMelmedexTopologyReference>();
            var topologyCells = new List<IMelmedexTopologyReference>();
            var seenEntities = new HashSet<IMelmedexTopologyReference>();

            foreach (var topologyRef in topologyReferences)
            {
                // HashSet.Add returns false for a repeat, so a reference listed twice is kept
                // once, at its first position.
                if (!seenEntities.Add(topologyRef)) // add to the list of seen entities, if it returns false then it is already there
                    continue;
                // Only face, edge, vertex and body references are kept; other topology types fall
                // out of all four lists.
                switch (topologyRef.TopologyType)
                {
                    case eTopologyType.TopoFace:
                        faces.Add(topologyRef);
                        break;
                    case eTopologyType.TopoEdge:
                        edges.Add(topologyRef);
                        break;
                    case eTopologyType.TopoVertex:
                        vertices.Add(topologyRef);
                        break;
                    case eTopologyType.TopoBody:
                        topologyCells.Add(topologyRef);
                        break;
                }
            }

            topologyChanges = new MelmedexTopologyCollection(faces, edges, vertices, topologyCells);
        }

        /// <summary>
        /// Get the Faceting associated with the passed bodyDefinition; try if it is an MelmedexNominalBodyDef
        /// </summary>
        private IBodyFaceting GetNominalBodyFaceting(INominalBodyDef bodyDefinition)
        {
            // Faceting comes only from the concrete NominalBodyDef; any other definition gives
            // null, which makes both nominal-body paths return early.
            NominalBodyDef melmedexNominalBodyDef = bodyDefinition as NominalBodyDef;
            if (melmedexNominalBodyDef == null)
                return null;

            return melmedexNominalBodyDef.GetBodyFaceting();
        }

        /// <summary>
        /// Enclosure shells map to an internal frame and void shells to an external one; any other
        /// shell type gives Unknown.
        /// </summary>
        private eABrFrameClass GetFrameClassFromShell(IShell shell)
        {
            eABrFrameClass frameClass = eABrFrameClass.kABrFrameClass_Unknown;

            if (shell.Type == ShellType.Enclosure)
                frameClass = eABrFrameClass.kABrFrameClass_Internal;
            else if (shell.Type == ShellType.Void)
                frameClass = eABrFrameClass.kABrFrameClass_External;

            return frameClass;
        }

        /// <summary>
        /// Returns the first loop vertex, in loop order, whose position compares equal to the
        /// point; a null face or no match gives false.
        /// </summary>
        private static bool TryGetVertex(IFace face, Point3D point, out IVertex vertex)
        {
            if (face != null)
            {
                foreach (ILoop loop in face.Loops)
                {
                    foreach (IVertex aVertex in loop.Vertices)
                    {
                        if (aVertex.Position == point)
                        {
                            vertex = aVertex;
                            return true;
                        }
                    }
                }
            }
            return TryGetHelper.Failed(out vertex);
        }

        /// <summary>
        /// Checks the start point before the end point, so a point matching both returns the start
        /// vertex.
        /// </summary>
        private static bool TryGetVertex(IEdge edge, Point3D point, out IVertex vertex)
        {
            if (edge != null)
            {
                if (edge.StartVertexPoint == point)
                {
                    vertex = edge.Start;
                    return true;
                }
                if (edge.EndVertexPoint == point)
                {
                    vertex = edge.End;
                    return true;
                }
            }
            return TryGetHelper.Failed(out vertex);
        }

        /// <summary>
        /// Returns the first edge of the face, in the face's edge order, that contains the point.
        /// </summary>
        private static bool TryGetNomEdge(INominalFace nomFace, Point3D point, out INominalEdge nomEdge)
        {
            if (nomFace != null)
            {
                foreach (INominalEdge aEdge in nomFace.Edges)
                {
                    if (aEdge.ContainsPoint(point))
                    {
                        nomEdge = aEdge;
                        return true;
                    }
                }
            }
            return TryGetHelper.Failed(out nomEdge);
        }

        /// <summary>
        /// Parses out the NamedSelections on this metabody and creates a set of NList evaluations for use in mesh condition creation.
        /// </summary>
        List<IEvaluation> ProcessMeshNamedSelections(IMesh meshBody)
        {
            var namedSelectionsNLists = new List<IEvaluation>();
            var nsToDelete = new List<INamedSelection>();
            
            // Deleted named selections are collected and handed to CleanupDeletedNS once after the
            // loop; the others add the mesh points of their primary selection whose parent is this
            // mesh.
            foreach (var namedSelection in _modelManager.SupplementalDataManager.MelmedexNamedSelectionData.CachedNamedSelections())
            {
                if (namedSelection.IsDeleted)
                    nsToDelete.Add(namedSelection);
                else
                    namedSelectionsNLists.AddRange(namedSelection.PrimarySelection.OfType<IMeshPoint>().Where(meshPoint => meshPoint.Parent == meshBody));
            }

            _modelManager.SupplementalDataManager.MelmedexNamedSelectionData.CleanupDeletedNS(nsToDelete);
            return namedSelectionsNLists;
        }

        /// <summary>
        /// Combines the part's component transform from the query helper with the component's own
        /// transform. An identity part transform returns the component transform as is; otherwise a
        /// part transform T and component transform C give T.Inverse * C.
        /// </summary>
        private Matrix CalculateBRepTransformation(IMelmedexPartReference partReference, IComponent component)
        {
            double[] transformMatrix = _modelManager.QueryHelper.GetComponentTransform(partReference);
            // The 16 values are passed to the Matrix constructor in index order 0 to 15.
            Matrix childMatrix = new Matrix(transformMatrix[0], transformMatrix[1], transformMatrix[2], transformMatrix[3], transformMatrix[4], transformMatrix[5], transformMatrix[6], transformMatrix[7], transformMatrix[8], transformMatrix[9], transformMatrix[10], transformMatrix[11], transformMatrix[12], transformMatrix[13], transformMatrix[14], transformMatrix[15]);
            Matrix parentMatrix = component.GetComponentTransform();
            if (childMatrix == Matrix.Identity)
                return parentMatrix;
            return childMatrix.Inverse * parentMatrix;
        }
        #endregion
    }
}
