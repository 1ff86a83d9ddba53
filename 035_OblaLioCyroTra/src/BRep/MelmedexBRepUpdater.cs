/*
 * Answers topology and geometry queries from a COM caller about bodies, faces, edges, vertices and
 * beams. Each incoming modeler reference is wrapped as a topology reference and looked up in the
 * connectivity manager's topology reference dictionary. The moniker of the matching label is then
 * resolved in the document, and the resolved object is read. Results go back as counts,
 * out-parameter arrays, frame-info objects, or COM reference collections built by the two
 * GetEntityTopoRefs overloads, which map results back through the same dictionary. Geometry is
 * given in the frame of the owner component's transform times the inverse of the part
 * transformation, and no state is kept besides the three readonly fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelsaFen.Engine.COM;
using WelsaFen.ReferenceManager.COM;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.MelmedexBRep;
using MelmedexBRepTypes = Melmedex.Common.Interop.MelmedexBRepTypes;
using OblaLio.ElroNia;
using OblaLio.ElroNia.BRep;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.CyroTra.ComponentReferences;
using OblaLio.CyroTra.ComponentReferences.TopologyLabels;
using OblaLio.CyroTra.Utilities;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;

namespace OblaLio.CyroTra.BRep
{
    /// <summary>
    /// An instance is tied to one model manager, one document and one part transformation, all
    /// fixed at construction, so repeated queries against the same document can share it.
    /// </summary>
    internal class MelmedexBRepUpdater : IMelmedexConfigurationUpdater, IAnsConfigurationUpdaterCOM
    {
        public MelmedexBRepUpdater(ICyroTra modelManager, IDocument document, Matrix partTransformation)
        {
            // The cast to the concrete CyroTra gives null for any other ICyroTra, and every COM
            // method below then fails when it reads ModelManagerQuery or ConnectivityManager.
            _modelManager = modelManager as CyroTra;
            _document = document;
            _partTransformation = partTransformation;
        }

        #region IAnsConfigurationUpdaterCOM Members

        /// <summary>
        /// The body is classified from its master's raw form template. An open body with faces is a
        /// sheet. A closed body, or an open body with no faces, is a volume. A reference that does
        /// not resolve to a nominal body gives kABrUnknown.
        /// </summary>
        public MelmedexBRepTypes.eABrTopoType GetBodyType(IMelvirenModelerReferenceCOM volumeId)
        {
            // get the appropriate entity
            IMoniker moniker = ConnectivityManager.TopologyReferenceDictionary.GetMasterEntityByTopologyReference(new MelmedexTopologyReference(_modelManager.ModelManagerQuery, volumeId)).GetMoniker(_modelManager);
            INominalBody nominalBody = MonikerUtilities.MonikerResolve(moniker, _document) as INominalBody;
            if (nominalBody == null)
            {
                return MelmedexBRepTypes.eABrTopoType.kABrUnknown;
            }

            ISolidBody body = nominalBody.GetMaster().Definition.RawFormTemplate.Body;

            if (!body.IsClosedBody)
            {
                if (body.Faces.Count > 0)
                {
                    return MelmedexBRepTypes.eABrTopoType.kABrSheet; // open solid
                }

                return MelmedexBRepTypes.eABrTopoType.kABrVolume; // wirebody
            }

            return MelmedexBRepTypes.eABrTopoType.kABrVolume; // closed solid
        }

        /// <summary>
        /// One edge reference can map to several labels. Each label that resolves to a nominal edge
        /// adds the faces next to its modeler edge, converted to nominal faces. Labels that resolve
        /// to anything else add nothing.
        /// </summary>
        public void GetEdgeFaces(IMelvirenModelerReferenceCOM edgeId, out IMelvirenModelerReferenceCollCOM edgeFaces)
        {
            // get the appropriate entity
            IEnumerable<IMelmedexTopologyLabel> entities = ConnectivityManager.TopologyReferenceDictionary.GetEntitiesByTopologyReference(new MelmedexTopologyReference(_modelManager.ModelManagerQuery, edgeId));

            // The set keeps each face once, for example when two labels lead to edges that share a
            // face.
            HashSet<IEvaluation> entityEvals = new HashSet<IEvaluation>();

            foreach (IMelmedexTopologyLabel label in entities)
            {
                INominalEdge nominalEdge = MonikerUtilities.MonikerResolve(label.GetMoniker(_modelManager), _document) as INominalEdge;

                if (nominalEdge == null)
                {
                    continue;
                }

                INominalEdgeDef edge = nominalEdge.GetMaster().Definition;
                // The modeler edge is found by id in the master definition's parent template, and
                // its Faces are the adjacent modeler faces.
                foreach (IFace face in edge.Parent.RawFormTemplate.GetModelerEdge(edge.Id).Faces)
                {
                    // The nominal face is looked up in nominalEdge.Parent, the body the resolved
                    // edge belongs to, not in the master definition's body.
                    INominalFace nominalFace = StaticUtilities.GetNominalFaceFromModelerFace(nominalEdge.Parent, face);

                    entityEvals.Add(nominalFace);
                }
            }

            // Faces that have no topology reference in the dictionary are dropped, so the result
            // can hold fewer entries than the set.
            edgeFaces = GetEntityTopoRefs(entityEvals);
        }

        /// <summary>
        /// Edges of nominal bodies give labels for their start and end vertices. Sketch curves give
        /// moniker labels for their end points, and beams give the start and end point labels from
        /// their beam topology labels. Any other resolved object yields an empty collection.
        /// </summary>
        public void GetEdgeVertices(IMelvirenModelerReferenceCOM edgeId, out IMelvirenModelerReferenceCollCOM edgeVertices)
        {
            IMoniker edgeMoniker = ConnectivityManager.TopologyReferenceDictionary.GetMasterEntityByTopologyReference(new MelmedexTopologyReference(_modelManager.ModelManagerQuery, edgeId)).GetMoniker(_modelManager);

            var entityLabels = new List<IMelmedexTopologyLabel>();
            var edgeEvaluation = MonikerUtilities.MonikerResolve(edgeMoniker, _document);

            if (edgeEvaluation is INominalEdge)
            {
                INominalEdge nominalEdge = (INominalEdge)edgeEvaluation;

                INominalEdgeDef edge = nominalEdge.GetMaster().Definition;

                IEdge modelerEdge = edge.Parent.RawFormTemplate.GetModelerEdge(edge.Id);

                // A missing start or end vertex is skipped, so an edge with only one vertex
                // reports one label.
                if (modelerEdge.Start != null)
                {
                    entityLabels.Add(StaticUtilities.GetVertexConnectionSetLabel(modelerEdge.Start, nominalEdge.Parent));
                }

                if (modelerEdge.End != null)
                {
                    entityLabels.Add(StaticUtilities.GetVertexConnectionSetLabel(modelerEdge.End, nominalEdge.Parent));
                }

                // An ellipse edge with neither vertex still reports two vertices.
                if (modelerEdge.Start == null && modelerEdge.End == null)
                {
                    if (modelerEdge.Curve is IEllipse)
                    {
                        // Two ellipse vertex labels are built from the same edge, so the caller
                        // sees a start and an end. The list keeps both, and each is looked up in
                        // the dictionary on its own.
                        entityLabels.Add(new MelmedexEllipseVertexLabel(nominalEdge));
                        entityLabels.Add(new MelmedexEllipseVertexLabel(nominalEdge));
                    }
                }
            }
            else if (edgeEvaluation is ISketchCurve)
            {
                foreach (ICurvePoint endPoint in ((ISketchCurve)edgeEvaluation).GetEndPoints())
                {
                    entityLabels.Add(new MelmedexMonikerLabel(endPoint.Moniker));
                }
            }
            else if (edgeEvaluation is IBeam)
            {
                IBeam beam = (IBeam)edgeEvaluation;
                MelmedexBeamTopologyLabels beamTopologyLabels = MelmedexBeamUtilities.GetBeamTopologyLabels(_modelManager, beam);

                entityLabels.Add(beamTopologyLabels.StartPointLabel);
                entityLabels.Add(beamTopologyLabels.EndPointLabel);
            }

            // The label overload keeps list order, start before end, and keeps repeated labels.
            edgeVertices = GetEntityTopoRefs(entityLabels);
        }

        /// <summary>
        /// Maps every label of the entity to its owner. Faces and edges give their parent body.
        /// Sketch curves and curve points give the beam that BeamReferenceHelper finds for them,
        /// and a beam gives itself. Labels with no moniker are skipped.
        /// </summary>
        public void GetEntityOwnerBodies(IMelvirenModelerReferenceCOM entityId, out IMelvirenModelerReferenceCollCOM bodies)
        {
            // get the appropriate entity
            IEnumerable<IMelmedexTopologyLabel> topologyLabels = ConnectivityManager.TopologyReferenceDictionary.GetEntitiesByTopologyReference(new MelmedexTopologyReference(_modelManager.ModelManagerQuery, entityId));

            // The set collapses owners reached through several labels. For example, two faces of
            // one body give a single body entry.
            HashSet<IEvaluation> entityEvals = new HashSet<IEvaluation>();

            foreach (IMelmedexTopologyLabel label in topologyLabels)
            {
                IMoniker moniker = label.GetMoniker(_modelManager);
                if (moniker == null)
                {
                    continue;
                }
                // The moniker is resolved once per cast. The if chain below takes the first match
                // in the order face, edge, sketch curve, curve point, beam.
                INominalFace nominalFace = MonikerUtilities.MonikerResolve(moniker, _document) as INominalFace;
                INominalEdge nominalEdge = MonikerUtilities.MonikerResolve(moniker, _document) as INominalEdge;
                ISketchCurve sketchCurve = MonikerUtilities.MonikerResolve(moniker, _document) as ISketchCurve;
                ICurvePoint curvePoint = MonikerUtilities.MonikerResolve(moniker, _document) as ICurvePoint;
                IBeam beam = MonikerUtilities.MonikerResolve(moniker, _document) as IBeam;

                if (nominalFace != null)
                {
                    entityEvals.Add(nominalFace.Parent);
                }
                else if (nominalEdge != null)
                {
                    entityEvals.Add(nominalEdge.Parent);
                }
                else if (sketchCurve != null)
                {
                    IBeam sketchBeam = BeamReferenceHelper.GetBeamFromEval(sketchCurve);
                    entityEvals.Add(sketchBeam);
                }
                else if (curvePoint != null)
                {
                    // For a curve point, the beam is looked up from the point's parent curve, not
                    // from the point itself.
                    IBeam curvePointBeam = BeamReferenceHelper.GetBeamFromEval(curvePoint.Parent);
                    entityEvals.Add(curvePointBeam);
                }
                else if (beam != null)
                {
                    entityEvals.Add(beam);
                }
            }

            bodies = GetEntityTopoRefs(entityEvals);
        }

        /// <summary>
        /// Returns frame info for the loop at a zero-based index of the master face's modeler face.
        /// loopsInfo stays null when the reference does not resolve to a face or the index is out
        /// of range.
        /// </summary>
        public void GetFaceEdgeLoop(IMelvirenModelerReferenceCOM faceId, uint index, out IAnsConfigurationUpdaterFrameInfoCOM loopsInfo)
        {
            // initialize out parameter
            loopsInfo = null;

            // get the appropriate entity
            INominalFace nominalFace = MonikerUtilities.MonikerResolve(ConnectivityManager.TopologyReferenceDictionary.GetMasterEntityByTopologyReference(new MelmedexTopologyReference(_modelManager.ModelManagerQuery, faceId)).GetMoniker(_modelManager), _document) as INominalFace;
            if (nominalFace == null)
            {
                return;
            }

            // check index
            INominalFaceDef face = nominalFace.GetMaster().Definition;
            IFace modelerFace = face.Parent.RawFormTemplate.GetModelerFace(face.Id);

            // With two loops, index 2 or more returns here with loopsInfo null.
            if (index >= modelerFace.Loops.Count)
            {
                return;
            }

            // count only advances on skipped loops. For index 1, the first loop (count 0) is
            // skipped and count becomes 1, then the second loop matches.
            int count = 0;
            foreach (ILoop loop in modelerFace.Loops)
            {
                if (index != count)
                {
                    count++;
                    continue;
                }

                // The frame info pairs the resolved face's parent body with a loop taken from the
                // master face's modeler face.
                MelmedexBRepUpdaterFaceFrameInfo frameInfo = new MelmedexBRepUpdaterFaceFrameInfo(_modelManager, nominalFace.Parent, loop);
                loopsInfo = frameInfo;
                return; // we are done
            }
        }

        /// <summary>
        /// Looks up the per-face tessellation data for the modeler face in the body's faceting.
        /// Returns null when the body definition is not the concrete NominalBodyDef or the faceting
        /// has no entry for that face.
        /// </summary>
        public IFaceInfo GetFaceFacets(INominalFaceDef face)
        {
            INominalBodyDef bodyDef = face.Parent;
            IFace modelerFace = bodyDef.RawFormTemplate.GetModelerFace(face.Id);

            NominalBodyDef bodyDefInternal = bodyDef as NominalBodyDef;

            IFaceInfo val;
            if (bodyDefInternal != null && bodyDefInternal.GetBodyFaceting().PerFaceInfo.TryGetValue(modelerFace, out val))
            {
                return val;
            }

            return null;
        }

        /// <summary>
        /// Dispatches on the topology type of the reference: faces and edges are filled by the face
        /// and edge processors, and vertices by their label's location. Any other type returns the
        /// defaults set at the start.
        /// </summary>
        public void GetGeomDetails(IMelvirenModelerReferenceCOM entityId, out MelmedexBRepTypes.eABrTopoType eType,
            out uint iSizeIntArray, out int[] iArray, out uint iSizeDblArray, out double[] dArray,
            out IABrEvaluator piEval)
        {
            // initialize out parameters
            iSizeIntArray = 0;
            // All outputs are set before any branch, so every path that returns early hands back
            // zero sizes, null arrays, a null evaluator and the default topology type.
            iArray = null;
            iSizeDblArray = 0;
            dArray = null;
            piEval = null;
            eType = default(MelmedexBRepTypes.eABrTopoType);

            MelmedexTopologyReference topologyRef = new MelmedexTopologyReference(_modelManager.ModelManagerQuery, entityId);

            if (topologyRef.TopologyType == eTopologyType.TopoFace)
            {
                INominalFace nomFace = MonikerUtilities.MonikerResolve(ConnectivityManager.TopologyReferenceDictionary.GetMasterEntityByTopologyReference(new MelmedexTopologyReference(_modelManager.ModelManagerQuery, entityId)).GetMoniker(_modelManager), _document) as INominalFace;
                if (nomFace != null)
                {
                    INominalFace face = nomFace.GetMaster();
                    if (face != null)
                    {
                        INominalFaceDef def = face.Definition;
                        if (def != null)
                        {
                            IFace modelerFace = def.Parent.RawFormTemplate.GetModelerFace(def.Id);
                            // The component that owns the face's part is found through
                            // nomFace.Parent.Parent, and its transform is combined with the
                            // inverse part transformation.
                            Matrix transform = StaticUtilities.GetComponentTransform(StaticUtilities.GetOwnerComponentForPart(_document, nomFace.Parent.Parent)) * _partTransformation.Inverse;
                            IMelmedexBRepEvaluator facet;
                            // The face processor fills the type, the integer and double arrays and
                            // an evaluator, using the faceting that GetFaceFacets finds for the
                            // master definition.
                            MelmedexFaceProcessor.GetFaceData(modelerFace, GetFaceFacets(def), transform, out eType, out iArray, out dArray, out facet);
                            iSizeIntArray = (uint)iArray.Length;
                            iSizeDblArray = (uint)dArray.Length;

                            // Only a MelmedexFaceEvaluator exposes a COM evaluator. Any other
                            // result leaves piEval null.
                            MelmedexFaceEvaluator evaluatorForMelmedex = facet as MelmedexFaceEvaluator;
                            piEval = evaluatorForMelmedex != null ? evaluatorForMelmedex.EvaluatorCOM : null;
                        }
                    }
                }
            }
            else if (topologyRef.TopologyType == eTopologyType.TopoEdge)
            {
                IMoniker entityMoniker = ConnectivityManager.TopologyReferenceDictionary.GetMasterEntityByTopologyReference(new MelmedexTopologyReference(_modelManager.ModelManagerQuery, entityId)).GetMoniker(_modelManager);

                INominalEdge nomEdge = MonikerUtilities.MonikerResolve(entityMoniker, _document) as INominalEdge;
                if (nomEdge != null)
                {
                    INominalEdge edge = nomEdge.GetMaster();
                    if (edge != null)
                    {
                        INominalEdgeDef def = edge.Definition;
                        if (def != null)
                        {
                            INominalBodyDef body = def.Parent;
                            IEdge modelerEdge = body.RawFormTemplate.GetModelerEdge(def.Id);
                            NominalBodyDef nominalBodyDef = body as NominalBodyDef;
                            // Edge data needs the concrete NominalBodyDef because the faceting
                            // comes from its GetBodyFaceting. Without it the arrays stay null, and
                            // the checks below leave both sizes at 0.
                            if (nominalBodyDef != null)
                            {
                                Matrix transform = StaticUtilities.GetComponentTransform(StaticUtilities.GetOwnerComponentForPart(_document, nomEdge.Parent.Parent)) * _partTransformation.Inverse;
                                IMelmedexBRepEvaluator facet;
                                MelmedexEdgeProcessor.GetEdgeData(modelerEdge, nominalBodyDef.GetBodyFaceting(), transform, out eType, out iArray, out dArray, out facet);

                                MelmedexEdgeEvaluator evaluatorForMelmedex = facet as MelmedexEdgeEvaluator;
                                piEval = evaluatorForMelmedex != null ? evaluatorForMelmedex.EvaluatorCOM : null;
                            }
                            if (iArray != null)
                            {
                                iSizeIntArray = (uint)iArray.Length;
                            }

                            if (dArray != null)
                            {
                                iSizeDblArray = (uint)dArray.Length;
                            }
                        }
                    }
                }

                // The same moniker is also tried as a sketch curve and then as a beam. These
                // checks are separate ifs, not else branches, so a later match overwrites the
                // outputs of an earlier one.
                ISketchCurve sketchCurve = MonikerUtilities.MonikerResolve(entityMoniker, _document) as ISketchCurve;
                if (sketchCurve != null)
                {
                    ISketchCurve edge = sketchCurve.GetMaster();
                    // A sketch curve's geometry comes from its master's trimmed curve. Its
                    // parent's parent is cast directly to IPart to find the owner component.
                    GetBeamEdgeGeomDetails((IPart)sketchCurve.Parent.Parent, edge.TrimmedCurve, out eType,
                        out iSizeIntArray, out iArray, out iSizeDblArray, out dArray, out piEval);
                }

                IBeam nomBeamEdge = MonikerUtilities.MonikerResolve(entityMoniker, _document) as IBeam;
                if (nomBeamEdge != null)
                {
                    IBeam edge = nomBeamEdge.GetMaster();

                    ITrimmedCurve trimmedCurve;
                    // A beam with no trimmed curve returns at once, keeping whatever an earlier
                    // branch in this call set.
                    if (!edge.TryGetTrimmedCurve(out trimmedCurve))
                    {
                        return;
                    }

                    GetBeamEdgeGeomDetails(nomBeamEdge.Parent, trimmedCurve, out eType, out iSizeIntArray,
                        out iArray, out iSizeDblArray, out dArray, out piEval);
                }
            }
            else if (topologyRef.TopologyType == eTopologyType.TopoVertex)
            {
                // The vertex location comes from the master label as a vertex label, given the
                // part transformation.
                Point3D? point = (ConnectivityManager.TopologyReferenceDictionary.GetMasterEntityByTopologyReference(
                                      new MelmedexTopologyReference(_modelManager.ModelManagerQuery, entityId)) as IMelmedexVertexLabel)
                    .GetVertexLocationForBRep(_modelManager, _partTransformation);

                if (point.HasValue)
                {
                    // A vertex is three doubles in X, Y, Z order with no integers. When the
                    // location has no value, every output keeps its default.
                    dArray = new[] { point.Value.X, point.Value.Y, point.Value.Z };
                    iSizeDblArray = (uint)dArray.Length;
                    eType = MelmedexBRepTypes.eABrTopoType.kABrVertex;
                    iSizeIntArray = 0;
                }
            }
        }

        /// <summary>
        /// Builds a temporary model whose body is made from the trimmed curve. It takes that body's
        /// first edge and runs the edge processor on it with no faceting.
        /// </summary>
        private void GetBeamEdgeGeomDetails(
            IPart parentPart,
            ITrimmedCurve edge,
            out MelmedexBRepTypes.eABrTopoType eType,
            out uint iSizeIntArray, out int[] iArray, out uint iSizeDblArray, out double[] dArray,
            out IABrEvaluator piEval)
        {
            // initialize out parameters
            iSizeIntArray = 0;
            iArray = null;
            iSizeDblArray = 0;
            dArray = null;
            piEval = null;
            eType = default(MelmedexBRepTypes.eABrTopoType);

            // A fresh model is created on every call, so nothing is shared between calls.
            var masterModel = DefaultModeler.Modeler.CreateModel();
            ISolidBody body = masterModel.CreateCurve(edge);

            if (body != null)
            {
                // First() throws InvalidOperationException if the curve body has no edges.
                IEdge bodyEdge = body.Edges.First();

                IMelmedexBRepEvaluator facet;
                // With no parent part the curve is taken relative to this part through the
                // inverse part transformation alone.
                Matrix transform = _partTransformation.Inverse;
                if (parentPart != null)
                {
                    transform = StaticUtilities.GetComponentTransform(
                                    StaticUtilities.GetOwnerComponentForPart(_document, parentPart)) *
                                _partTransformation.Inverse;
                }

                // Null is passed for the faceting because the temporary curve body has none.
                MelmedexEdgeProcessor.GetEdgeData(bodyEdge,
                                               null,
                                               transform,
                                               out eType, out iArray, out dArray, out facet);

                MelmedexEdgeEvaluator evaluatorForMelmedex = facet as MelmedexEdgeEvaluator;
                piEval = evaluatorForMelmedex != null ? evaluatorForMelmedex.EvaluatorCOM : null;


                if (iArray != null)
                {
                    iSizeIntArray = (uint)iArray.Length;
                }

                if (dArray != null)
                {
                    iSizeDblArray = (uint)dArray.Length;
                }
            }
        }

        /// <summary>
        /// MonikerResolveMaster already yields the master face, so its Definition is read directly
        /// without GetMaster. A reference that does not resolve to a face leaves the count at 0.
        /// </summary>
        public void GetNumFaceEdgeLoops(IMelvirenModelerReferenceCOM faceId, out uint numFaceLoops)
        {
            // initialize out parameter
            numFaceLoops = 0;

            INominalFace nominalFace = MonikerUtilities.MonikerResolveMaster(ConnectivityManager.TopologyReferenceDictionary.GetMasterEntityByTopologyReference(new MelmedexTopologyReference(_modelManager.ModelManagerQuery, faceId)).GetMoniker(_modelManager), _document) as INominalFace;
            if (nominalFace == null)
            {
                return;
            }

            INominalFaceDef face = nominalFace.Definition;
            IFace modelerFace = face.Parent.RawFormTemplate.GetModelerFace(face.Id);

            numFaceLoops = (uint)modelerFace.Loops.Count;
        }

        /// <summary>
        /// Bodies report the shell count of their master's raw form template, and beams always
        /// report one shell. Anything else reports 0.
        /// </summary>
        public void GetNumVolumeShells(IMelvirenModelerReferenceCOM volumeId, out uint numVolumeShells)
        {
            // initialize out parameter
            numVolumeShells = 0;

            IMoniker volumeMoniker = ConnectivityManager.TopologyReferenceDictionary.GetMasterEntityByTopologyReference(new MelmedexTopologyReference(_modelManager.ModelManagerQuery, volumeId)).GetMoniker(_modelManager);

            INominalBody nominalBody = MonikerUtilities.MonikerResolveMaster(volumeMoniker, _document) as INominalBody;

            if (nominalBody == null)
            {
                // The moniker is resolved a second time to test for a beam when it is not a
                // nominal body.
                if (MonikerUtilities.MonikerResolveMaster(volumeMoniker, _document) is IBeam)
                {
                    numVolumeShells = 1;
                }

                return;
            }

            ISolidBody body = nominalBody.Definition.RawFormTemplate.Body;
            numVolumeShells = (uint)body.Shells.Count;
        }

        /// <summary>
        /// Returns frame info for the shell at a zero-based index, or leaves shellInfo null.
        /// </summary>
        public void GetVolumeShell(IMelvirenModelerReferenceCOM volumeId, uint index, out IAnsConfigurationUpdaterFrameInfoCOM shellInfo)
        {
            // initialize out parameter
            shellInfo = null;

            // get the appropriate entity
            IMoniker volumeMoniker = ConnectivityManager.TopologyReferenceDictionary.GetMasterEntityByTopologyReference(new MelmedexTopologyReference(_modelManager.ModelManagerQuery, volumeId)).GetMoniker(_modelManager);

            // If the moniker comes from upstream and the part does not exist in the current assembly, resolving the model will yield nothing.  This occurs when a part is deleted but still exists in upsteam results.
            INominalBody nominalBody = MonikerUtilities.MonikerResolve(volumeMoniker, _document) as INominalBody;

            if (nominalBody == null)
            {
                // For a beam, a temporary curve body is built, and its first shell is returned
                // whatever the index is.
                IBeam beam = MonikerUtilities.MonikerResolve(volumeMoniker, _document) as IBeam;
                if (beam != null)
                {
                    ITrimmedCurve trimmedCurve;
                    if (!beam.GetMaster().TryGetTrimmedCurve(out trimmedCurve))
                    {
                        return;
                    }

                    var masterModel = DefaultModeler.Modeler.CreateModel();
                    ISolidBody body = masterModel.CreateCurve(trimmedCurve);

                    if (body == null)
                    {
                        return;
                    }

                    MelmedexBeamBRepUpdaterVolumeFrameInfo frameInfo = new MelmedexBeamBRepUpdaterVolumeFrameInfo(_modelManager, beam,
                                                                                                          body.Shells.First());
                    shellInfo = frameInfo;
                }

                return;
            }

            // Shells come from the master's raw form template, while the frame info gets the
            // resolved body.
            ISolidBody bodyShells = nominalBody.GetMaster().Definition.RawFormTemplate.Body;

            // check index
            if (index >= bodyShells.Shells.Count)
            {
                return;
            }

            // The index is matched as in GetFaceEdgeLoop: count only grows on skipped shells, so
            // index 0 takes the first shell.
            int count = 0;
            foreach (IShell shell in bodyShells.Shells)
            {
                if (index != count)
                {
                    count++;
                    continue;
                }

                MelmedexBRepUpdaterVolumeFrameInfo frameInfo = new MelmedexBRepUpdaterVolumeFrameInfo(_modelManager, nominalBody, shell);
                shellInfo = frameInfo;
                return; // we are done
            }
        }

        /// <summary>
        /// Reports a single size measure, with -1 meaning no value. Wire bodies give their total
        /// edge length, closed bodies their volume and open bodies their total face area. Beams
        /// give their trimmed curve length.
        /// </summary>
        public void GetMassProperty(IMelvirenModelerReferenceCOM bodyId, out double massProperty)
        {
            // initialize out parameter
            massProperty = -1;

            // get the appropriate entity
            IMoniker bodyMoniker = ConnectivityManager.TopologyReferenceDictionary.GetMasterEntityByTopologyReference(new MelmedexTopologyReference(_modelManager.ModelManagerQuery, bodyId)).GetMoniker(_modelManager);

            INominalBody nominalBody = MonikerUtilities.MonikerResolve(bodyMoniker, _document) as INominalBody;
            if (nominalBody != null)
            {
                ISolidBody body = nominalBody.GetMaster().Definition.RawFormTemplate.Body;
                // Face count is tested before closedness, so a body with no faces is always
                // measured as a wire. A wire body with no edges gives 0.
                if (body.Faces.Count == 0)
                {
                    // Is a profile/wire body
                    massProperty = 0;
                    massProperty += body.Edges.Sum(bodyEdge => bodyEdge.Length);
                }
                else if (body.IsClosedBody)
                {
                    // Is a closed solid
                    IList<Pair<double, Direction>> volumeAndDirections;
                    Point3D position;
                    double error;
                    // A failed volume computation sets massProperty back to -1.
                    if (!body.TryGetMassProperties(out massProperty, out position, false, out volumeAndDirections, out error))
                    {
                        massProperty = -1;
                    }
                }
                else
                {
                    // Is an open solid (surface body or sheet body)
                    massProperty = 0;
                    // For example, an open body with two faces of areas 3 and 5 gives 8.
                    massProperty += body.Faces.Sum(bodyFace => bodyFace.Area);
                }
            }
            else
            {
                IBeam beam = MonikerUtilities.MonikerResolve(bodyMoniker, _document) as IBeam;

                if (beam != null)
                {
                    ITrimmedCurve trimmedCurve;
                    if (!beam.GetMaster().TryGetTrimmedCurve(out trimmedCurve))
                    {
                        // A beam without a trimmed curve leaves the value at -1.
                        return;
                    }

                    massProperty = trimmedCurve.Length;
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Wraps each evaluation's moniker in a moniker label and asks the dictionary for its
        /// topology reference. Only results that are MelmedexTopologyReference are kept. The output
        /// follows the collection's enumeration order, which for a HashSet is not defined.
        /// </summary>
        public IMelvirenModelerReferenceCollCOM GetEntityTopoRefs(ICollection<IEvaluation> entityEvals)
        {
            AnsModelerReferenceCOMColl entParts = new AnsModelerReferenceCOMColl();

            foreach (IEvaluation entityEval in entityEvals)
            {
                MelmedexTopologyReference entPart = ConnectivityManager
                    .TopologyReferenceDictionary.GetTopologyReferenceByEntity(
                        new MelmedexMonikerLabel(entityEval.Moniker))
                    as MelmedexTopologyReference;

                if (entPart != null)
                {
                    entParts.Add(entPart.TopologyReferenceCOM);
                }
            }

            return entParts;
        }

        /// <summary>
        /// Same lookup as the evaluation overload, but each label is passed to the dictionary as
        /// given.
        /// </summary>
        public IMelvirenModelerReferenceCollCOM GetEntityTopoRefs(
            ICollection<IMelmedexTopologyLabel> topologyLabels)
        {
            AnsModelerReferenceCOMColl entParts = new AnsModelerReferenceCOMColl();

            foreach (IMelmedexTopologyLabel label in topologyLabels)
            {
                MelmedexTopologyReference entPart =
                    ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(label)
                    as MelmedexTopologyReference;

                if (entPart != null)
                {
                    entParts.Add(entPart.TopologyReferenceCOM);
                }
            }

            return entParts;
        }

        /// <summary>
        /// Read from the model manager on every use rather than stored, so each call uses the model
        /// manager's current connectivity manager.
        /// </summary>
        private IMelmedexConnectivityManager ConnectivityManager
        {
            get
            {
                return _modelManager.ConnectivityManager;
            }
        }

        #endregion

        #region Protected Data Members

        /// <summary>
        /// Held as the concrete CyroTra type so both ModelManagerQuery and ConnectivityManager are
        /// available.
        /// </summary>
        private readonly CyroTra _modelManager;
        /// <summary>
        /// The document that every moniker is resolved against, and where owner components are
        /// searched for parts.
        /// </summary>
        private readonly IDocument _document;
        /// <summary>
        /// Its inverse is applied after the component transform, so geometry is reported relative
        /// to this part transformation.
        /// </summary>
        private readonly Matrix _partTransformation;

        #endregion
    }
}
