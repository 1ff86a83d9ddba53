using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.ElroNia;
using BriveVik.MeshModeler;
using System.IO;
using Melmedex.Common.Interop.IcemGateway;
using System.Runtime.InteropServices;
using IcemEntityName = Melmedex.Common.Interop.IcemGateway._sIcemEntityName;
using IcemHexaVertex = Melmedex.Common.Interop.IcemGateway._sIcemHexaVertex;

namespace OblaLio.BlockModeler
{
    /// <summary>
    /// Blocking class, manages one blocking entity
    /// </summary>
    public partial class HexaBlocking : IHexaBlocking
    {
        #region ProtectedMembers_Members

        ICollection<INominalBody> bodiesWithLinearElements = new List<INominalBody>();
        ICollection<INominalBody> bodiesWithQuadraticElements = new List<INominalBody>();
        ICollection<INominalBody> sheetBodiesWithLinearElements = new List<INominalBody>();
        ICollection<INominalBody> sheetBodiesWithQuadraticElements = new List<INominalBody>();
        private readonly Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl candidateEdgeFamIds = new Melmedex.Common.Interop.AnsCoreObjects.AnsUINTColl();
        private readonly Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl candidateVertexFamIds = new Melmedex.Common.Interop.AnsCoreObjects.AnsUINTColl();
        public eIcemHexaErrWarnMessageType[] hexaErrTypes = ((eIcemHexaErrWarnMessageType[])(Enum.GetValues(typeof(eIcemHexaErrWarnMessageType))));

        #endregion ProtectedMembers_Members

        #region ProtectedMembers_Methods

        /// <summary>
        /// Rebuilds the document-to-projection map from the engine's projected model, walking
        /// bodies, then surfaces, then curves with their end points, and finally merging
        /// shared-topology faces and edges. It returns early without changes when the document has
        /// no evaluation context. Curves must be mapped before the deferred end points, and both
        /// before the shared-edge merge, because each later step reads names written by the earlier
        /// ones.
        /// </summary>
        public void LoadDocMapFromProj()
        {
            IDocument doc = ScmBlockingDef.Document;
            IEvalContext context = DocManager.Instance.GetContext(doc);
            if (context == null)
                return;

            // Iterate over all projected bodies, faces, edges, edge points and create map of corresponding document entities
            int nBodies = 0;
            icemHexaBlocking.GetNumProjBodies(ref nBodies);
            int type = (int)eDormantType.V;
            ICollection<INominalBody> nomBodies = new List<INominalBody>();
            for (int i = 0; i < nBodies; i++)
            {
                int intId1 = 0, intId2 = 0;
                int projIndex = i;
                icemHexaBlocking.GetSCObjectId(type, projIndex, ref intId1, ref intId2);
                // A second id of zero or less means the projected entity has no document object,
                // so it is skipped.
                if (intId2 > 0)
                {
                    ObjectId objId1 = new ObjectId(intId1, intId2);
                    ObjectId<INominalBodyDef> objId2 = new ObjectId<INominalBodyDef>(objId1);
                    IDefinition bodyDef = objId2.Resolve(ScmBlockingDef.Document);
                    if (bodyDef != null)
                    {
                        IEvalContext defCon = DocManager.Instance.GetContext(bodyDef.Document);
                        INominalBody nobmBody = bodyDef.GetEvaluation(defCon) as INominalBody;
                        nomBodies.Add(nobmBody);
                        IcemEntityName icemName = new IcemEntityName();
                        int retVal = 0;
                        icemHexaBlocking.GetProjName(type, projIndex, ref icemName, ref retVal);
                        if (retVal == 0)
                        {
                            string projName = CNameToString(icemName.val);
                            // Add to map
                            // If body has not been modified after entering blocking mode and before this step in CanExit(),
                            // bodyDef.GetEvaluation(context) should be the same as bodyDef.GetEvaluation(defCon)
                            docProjTopoMap.AddEntityToMap(bodyDef.GetEvaluation(context), projName);
                        }
                    }
                }
            }
            // BodiesToBlock is replaced even when some ids failed to resolve, so it holds only the
            // bodies found in this pass.
            BodiesToBlock = nomBodies;

            int nFaces = 0;
            icemHexaBlocking.GetNumProjSurfaces(ref nFaces);
            type = (int)eDormantType.S;
            for (int i = 0; i < nFaces; i++)
            {
                int intId1 = 0, intId2 = 0;
                int projIndex = i;
                icemHexaBlocking.GetSCObjectId(type, projIndex, ref intId1, ref intId2);
                if (intId2 > 0)
                {
                    ObjectId objId1 = new ObjectId(intId1, intId2);
                    ObjectId<INominalFaceDef> objId2 = new ObjectId<INominalFaceDef>(objId1);
                    IDefinition faceDef = objId2.Resolve(ScmBlockingDef.Document);
                    // A projected surface may come from a mesh definition rather than a nominal
                    // face, so that lookup is tried second.
                    if (faceDef == null)
                    {
                        // Check on meshdef
                        ObjectId<IMeshDef> objId3 = new ObjectId<IMeshDef>(objId1);
                        faceDef = objId3.Resolve(ScmBlockingDef.Document);
                    }
                    if (faceDef != null)
                    {
                        IcemEntityName icemName = new IcemEntityName();
                        int retVal = 0;
                        icemHexaBlocking.GetProjName(type, projIndex, ref icemName, ref retVal);
                        if (retVal == 0)
                        {
                            string projName = CNameToString(icemName.val);
                            docProjTopoMap.AddEntityToMap(faceDef.GetEvaluation(context), projName);
                        }
                    }
                }
            }
            int nCurves = 0;
            icemHexaBlocking.GetNumProjCurves(ref nCurves);
            ICollection<IEdgePoint> endPointsToCheck = new List<IEdgePoint>();
            type = (int)eDormantType.E;
            // Curves/edges
            for (int i = 0; i < nCurves; i++)
            {
                int intId1 = 0, intId2 = 0;
                int projIndex = i;
                string projName = null;
                IcemEntityName icemName = new IcemEntityName();
                int retVal = 0;
                // The curve name is read first because the reference-id fallback below may need it
                // to find the part manager ids.
                icemHexaBlocking.GetProjName(type, projIndex, ref icemName, ref retVal);
                if (retVal == 0)
                    projName = CNameToString(icemName.val);
                // Try to get the edge from the document
                IDefinition scEdgeDef = null;
                bool checkOnRef = false;
                icemHexaBlocking.GetSCObjectId(type, projIndex, ref intId1, ref intId2);
                if (intId2 <= 0)
                    checkOnRef = true;
                else
                {
                    ObjectId objId1 = new ObjectId(intId1, intId2);
                    ObjectId<INominalEdgeDef> objId2 = new ObjectId<INominalEdgeDef>(objId1);
                    scEdgeDef = objId2.Resolve(ScmBlockingDef.Document);

                    if (scEdgeDef == null)
                        checkOnRef = true;
                }
                // It's possible that the parent of the edge is not an external component on entering Blocking mode,
                // but users may enable it external after that, such as retrieving a cached mesh.
                // This leads to different DefIds between projected model and the external component on exiting Blocking mode.
                // In this case, use MelmedexRefId which is the same even enable external after entering blocking, instead.
                // So, query the edge on refId through the model manager as master nodes can be unavailable during assembly mesh workflow.
                INominalEdge scEdge = null;
                if (checkOnRef)
                {
                    // UInt32.MaxValue is kept as the "not found" sentinel; only a result strictly
                    // between zero and that value is used as a reference id, so a zero from the
                    // projection falls through to a lookup by name.
                    uint edgeRefId = UInt32.MaxValue;
                    icemHexaBlocking.GetRefIdFromProj(type, projIndex, ref edgeRefId);
                    if (edgeRefId == 0)
                    {
                        uint pmId = UInt32.MaxValue;
                        GetPartManagerIdsFromName(projName, ref edgeRefId, ref pmId);
                    }
                    // Any failure while resolving the reference id is swallowed, which leaves
                    // scEdge null so the curve is skipped rather than aborting the whole map load.
                    if (edgeRefId > 0 && edgeRefId < UInt32.MaxValue)
                    {
                        try
                        {
                            var partTopoRef = ModelManager.QueryHelper.GetTopologyReferenceById(edgeRefId);
                            scEdge = ModelManager.QueryHelper.GetEvaluationFromTopologyReference(partTopoRef) as INominalEdge;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                else
                    scEdge = scEdgeDef.GetEvaluation(context) as INominalEdge;
                if (scEdge != null)
                {
                    // We have found the edge. Add it with the proj name
                    if (projName != null)
                        docProjTopoMap.AddEntityToMap(scEdge, projName);

                    // Try to find the corresponding end points
                    foreach (IEdgePoint ep in scEdge.GetChildren<IEdgePoint>())
                    {
                        string proj = null;
                        if (!(docProjTopoMap.GetProjForDoc(ep, out proj)))
                        {
                            // If it is not there, then we need to go back and query for it.  This could happen if
                            // the evaluated isn't available at this individual edge, but becomes available at a later
                            // edge.  For instance, if the edge is on a weld surface we will not be
                            // able to get the evaluated edge point of the edge because it doesn't exist.
                            Point3D pt = ep.Point;
                            if (ScmBlocking.MelmedexPartTransform != null)
                                pt = ScmBlocking.MelmedexPartTransform * pt;
                            IcemHexaVertex vert = new IcemHexaVertex();
                            vert.x = pt.X;
                            vert.y = pt.Y;
                            vert.z = pt.Z;
                            IcemEntityName icemEndPt = new IcemEntityName();
                            // The end point is looked up by position on this named curve, which is
                            // why the point is first moved into part coordinates with
                            // MelmedexPartTransform; a raw document point would miss the curve ends.
                            icemHexaBlocking.GetProjCurveEndAt(projName, ref vert, ref icemEndPt, ref retVal);//edges
                            // If the point doesn't exist in this document, record that the adjacent
                            // edges need to map this point to the right field when querying for them.
                            if (retVal == 0)
                            {
                                proj = CNameToString(icemEndPt.val);
                                docProjTopoMap.AddEntityToMap(ep, proj);
                            }
                            else
                            {
                                // Points that cannot be matched on this curve are deferred and
                                // resolved after every curve is mapped, because the adjacent edge
                                // that can name them may only be mapped later in the loop.
                                CollectionHelper.AddUnique(endPointsToCheck, ep);
                            }
                        }
                    }
                }
            }

            // The remaining vertices to fill need to be modified to match the projected
            // proj edge name.
            foreach (IEdgePoint ep in endPointsToCheck)
            {
                // Only the first two mapped adjacent edges are kept; a point on a closed edge
                // yields a single name and leaves the second slot empty.
                string[] projNames = { string.Empty, string.Empty };
                int strCount = 0;
                // If this point has 2 adjacent edge, then the point is shared.  If it's just one
                // edge, then the point is part of a closed edge.
                foreach (INominalEdge adjEdge in ep.AdjacentEdges)
                {
                    string projName = null;
                    docProjTopoMap.GetProjForDoc(adjEdge, out projName);
                    if (projName != null)
                        projNames[strCount++] = projName;
                    if (strCount == 2)
                        break;
                }
                // Look up the proj names to see if they share a common curve name end point.  If they do,
                // set the name to that.  Otherwise, query for which curve name it belongs to.
                IcemEntityName commonName = new IcemEntityName();
                IcemEntityName commonRevName = new IcemEntityName();
                int workStatus = 1;
                icemHexaBlocking.GetCommonProjCurvesEndpoints(projNames, ref commonName, ref commonRevName, ref workStatus);
                if (workStatus == (int)eIcemStatusWorkFlag.ICEM_STATUS_WORKFLAG_OK)
                {
                    string projNameStr = CNameToString(commonName.val);
                    string projNameRevStr = CNameToString(commonRevName.val);
                    // When only one edge is known, or the engine reports a reversed candidate as
                    // well, the shared name is ambiguous, so the point's own position decides
                    // which curve end it is.
                    if (strCount == 1 || projNameRevStr != string.Empty)
                    {
                        // Need to check which curve it belongs to
                        IcemHexaVertex arrPt = new IcemHexaVertex();
                        IcemEntityName name = new IcemEntityName();
                        // As in the first pass, this position is run through
                        // MelmedexPartTransform before the lookup.
                        Point3D epPt = ep.Point;
                        if (ScmBlocking.MelmedexPartTransform != null)
                            epPt = ScmBlocking.MelmedexPartTransform * epPt;
                        arrPt.x = epPt.X;
                        arrPt.y = epPt.Y;
                        arrPt.z = epPt.Z;
                        icemHexaBlocking.GetProjCurveEndAt(projNames[0], ref arrPt, ref name, ref workStatus);
                        if (workStatus != (int)eIcemStatusWorkFlag.ICEM_STATUS_WORKFLAG_OK)
                            continue;
                        string projNameCheck = CNameToString(name.val);
                        // If the end at this position matches neither the common name nor the
                        // reversed one, the point is left unmapped rather than given a wrong name.
                        if (projNameCheck != projNameStr)
                        {
                            if (projNameRevStr != string.Empty && projNameCheck == projNameRevStr)
                                projNameStr = projNameRevStr;
                            else
                                continue;
                        }
                    }

                    if (projNameStr != string.Empty)
                    {
                        // Check that none of the names is in the map already (unlikely)
                        IEvaluation evalEnt = null;
                        // A projection name is mapped to at most one document entity; if another
                        // entity already owns it, this point is not added.
                        docProjTopoMap.GetDocForProj(projNameStr, out evalEnt);
                        if (evalEnt == null)
                            docProjTopoMap.AddEntityToMap(ep, projNameStr);
                    }
                }
            }

            // Add the sketched closeboundary faces that have became separate objects after
            // the shared topology computation (need to combine faces)
            var body = this.scmBlkMaster.Parent;
            var groups = ((IEvaluation)body).GetChildren<ISharedTopologyFaceGroup>();
            foreach (var grp in groups)
            {
                // Try to combine faces that share topology.  If they do, then make sure
                // they both have dormancy, and use the same dormancy between them.  Here, we
                // do not want to create a new map.  We want to find the topo that already
                // belongs to the dormancy.
                if (grp.Faces.Count <= 2)
                {
                    string projName = string.Empty;
                    INominalFace matchFaceWithProj = null;
                    foreach (INominalFace face in grp.Faces)
                    {
                        // The first face that already has a non-empty projection name supplies the
                        // name; faces with no mapping or an empty name are skipped.
                        if (docProjTopoMap.GetProjForDoc(face, out projName) && projName != null && projName != string.Empty)
                        {
                            matchFaceWithProj = face;
                            break;
                        }
                    }

                    if (matchFaceWithProj != null)
                    {
                        // Give the other faces of the group the same projName
                        foreach (INominalFace face in grp.Faces)
                        {
                            if (matchFaceWithProj != face)
                                docProjTopoMap.AddEntityToMap(face, projName);
                        }
                    }
                }
            }

            // Combine shared edges (which are in Parent shared edge groups) for nominal edges
            // with proj name. This is allow blocking entities edited to that curve to project back
            // to one edge rather than multiple edges.
            var peerGroups = ((IEvaluation)body).GetChildren<ISharedTopologyEdgeGroup>();
            foreach (var grp in peerGroups)
            {
                string projName = string.Empty;
                INominalEdge matchEdgeWithProj = null;
                // Try to combine edges that share topology.  If they do, then make sure
                // they both have dormancy, and use the same dormancy between them.
                foreach (INominalEdge edge in grp.Edges)
                {
                    if (docProjTopoMap.GetProjForDoc(edge, out projName) && projName != null && projName != string.Empty)
                    {
                        matchEdgeWithProj = edge;
                        break;
                    }
                }

                if (matchEdgeWithProj != null)
                {
                    IGeometry crv = ((IDesignEdge)matchEdgeWithProj).ModelerEdge.Curve;
                    // The curve is tested for null before its geometry is compared with the other
                    // edges in the group.
                    if (crv != null && crv != null)
                    {
                        // Give the other edges of the group the same projName
                        foreach (INominalEdge edge in grp.Edges)
                        {
                            IGeometry curveMatch = ((IDesignEdge)edge).ModelerEdge.Curve;
                            // Edges in a shared group get the name only when their curve is
                            // geometrically coincident with the named edge, so group members that
                            // diverge in shape stay unmapped.
                            if (curveMatch != null && matchEdgeWithProj != edge &&
                                GeometryComparisonHelper.CoincidentForms((IGeometry)crv, (IGeometry)curveMatch))
                            {
                                docProjTopoMap.AddEntityToMap(edge, projName);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the edge that carries the projection name for this edge, or null. It works only
        /// when topology is shared or a body list was given. It first tries the edge's own master;
        /// failing that, it looks for a coincident edge on another blocked body and copies that
        /// edge's name onto the master, also mapping any unmapped end points.
        /// </summary>
        public INominalEdge FindSharedTopoParentEdge(INominalEdge edge)
        {
            if (ScmBlocking.Parent.ShareTopology == ShareTopologyType.Share ||
                this.bodiesToBlock != null)
            {
                INominalEdge nomEdge = Occurrence.GetMaster<INominalEdge>(edge);
                string projName2 = string.Empty;
                if (docProjTopoMap.GetProjForDoc(nomEdge, out projName2) && projName2 != null && projName2 != string.Empty)
                {
                    return nomEdge;
                }

                // Check if we can find the coincident edge on the master object
                IGeometry edgeCrv = ((IDesignEdge)nomEdge).ModelerEdge.Curve;
                if (edgeCrv == null)
                    return null;
                if (bodiesToBlock == null)
                    return null;
                INominalEdge nomParent = null;
                INominalBody nomBody1 = Occurrence.GetMaster<INominalBody>(nomEdge.Parent);
                foreach (INominalBody body2Occu in bodiesToBlock)
                {
                    INominalBody nomBody2 = Occurrence.GetMaster<INominalBody>(body2Occu);
                    // The edge's own body is skipped, since a coincident partner must lie on a
                    // different body.
                    if (nomBody2 == nomBody1)
                        continue;
                    foreach (INominalEdge bodEdgeMaster in nomBody2.Edges)
                    {
                        IGeometry bodEdgeCrv = ((IDesignEdge)bodEdgeMaster).ModelerEdge.Curve;
                        if (bodEdgeCrv == null || !GeometryComparisonHelper.CoincidentForms(bodEdgeCrv, edgeCrv))
                            continue;
                        // Let's see if we can blindly assume the first edge in our projection map will be the one
                        if (docProjTopoMap.GetProjForDoc(bodEdgeMaster, out projName2) && projName2 != null && projName2 != string.Empty)
                        {
                            nomParent = bodEdgeMaster;
                            break;
                        }
                    }

                    if (nomParent != null)
                        break;
                }

                if (nomParent != null)
                {
                    docProjTopoMap.AddEntityToMap(nomEdge, projName2);
                    // Need to get the proj query/info for the entity too
                    foreach (IEdgePoint ep in nomEdge.GetChildren<IEdgePoint>())
                    {
                        string projName = null;
                        if (!(docProjTopoMap.GetProjForDoc(ep, out projName)))
                        {
                            Point3D pt = ep.Point;
                            if (ScmBlocking.MelmedexPartTransform != null)
                                pt = ScmBlocking.MelmedexPartTransform * pt;
                            IcemHexaVertex vert = new IcemHexaVertex();
                            vert.x = pt.X;
                            vert.y = pt.Y;
                            vert.z = pt.Z;
                            IcemEntityName icemEntityName = new IcemEntityName();
                            int retVal = -1;
                            icemHexaBlocking.GetProjCurveEndAt(projName2, ref vert, ref icemEntityName, ref retVal);
                            if (retVal == (int)eIcemStatusWorkFlag.ICEM_STATUS_WORKFLAG_OK)
                            {
                                projName = CNameToString(icemEntityName.val);
                                docProjTopoMap.AddEntityToMap(ep, projName);
                            }
                        }
                    }
                }
                return nomParent;
            }
            return null;
        }

        /// <summary>
        /// Returns the master edge point once it has a projection name, or null. Failing a direct
        /// hit, it maps the master through the named parent of an adjacent edge, using the point's
        /// transformed position on that curve. Each adjacent edge may add entries to the map
        /// through FindSharedTopoParentEdge.
        /// </summary>
        public IEdgePoint FindSharedTopoParentEdgePoint(IEdgePoint edgePoint)
        {
            string projName;
            if (ScmBlocking.Parent.ShareTopology == ShareTopologyType.Share ||
                this.bodiesToBlock != null)
            {
                IEdgePoint epParent;

                epParent = Occurrence.GetMaster<IEdgePoint>(edgePoint);
                // This checks the master, which is the key the map uses, and returns it.
                if (docProjTopoMap.GetProjForDoc(epParent, out projName))
                    return epParent;

                // The shared entities will have the same master object, so just look through
                // the adjacent edges
                string projName2 = string.Empty;
                foreach (IDesignEdge edge in epParent.AdjacentEdges)
                {
                    INominalEdge nomEdge = edge as INominalEdge;
                    if (nomEdge != null)
                    {
                        INominalEdge nomEdgeParent = FindSharedTopoParentEdge(nomEdge);
                        if (nomEdge != null && docProjTopoMap.GetProjForDoc(nomEdgeParent, out projName2) &&
                            projName2 != null && projName2 != string.Empty)
                        {
                            Point3D pt = epParent.Point;
                            if (ScmBlocking.MelmedexPartTransform != null)
                                pt = ScmBlocking.MelmedexPartTransform * pt;
                            IcemHexaVertex vert = new IcemHexaVertex();
                            vert.x = pt.X;
                            vert.y = pt.Y;
                            vert.z = pt.Z;
                            IcemEntityName icemEntityName = new IcemEntityName();
                            int retVal = -1;
                            icemHexaBlocking.GetProjCurveEndAt(projName2, ref vert, ref icemEntityName, ref retVal);
                            if (retVal == (int)eIcemStatusWorkFlag.ICEM_STATUS_WORKFLAG_OK)
                            {
                                projName = CNameToString(icemEntityName.val);
                                docProjTopoMap.AddEntityToMap(epParent, projName);
                                return epParent;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Both arrays start with the input point so the engine has the original coordinates; the
        /// result is read from transPt.
        /// </summary>
        public void ProjectPoint(
            double pointX, double pointY, double pointZ,
            out double projX, out double projY, out double projZ)
        {
            double[] ptToProj = new double[3];
            double[] transPt = new double[3];
            ptToProj[0] = transPt[0] = pointX; ptToProj[1] = transPt[1] = pointY; ptToProj[2] = transPt[2] = pointZ;
            icemHexaBlocking.ProjectPoint(ptToProj, transPt);
            projX = transPt[0]; projY = transPt[1]; projZ = transPt[2];
        }

        /// <summary>
        /// Moves or renames the engine family for every mapped body, face, edge or point in evals.
        /// When the old name is empty, entities are moved into the new family; otherwise the old
        /// family name is replaced. Nothing happens when both names are equal, and unmapped
        /// entities are skipped. Start and End must stay paired around the calls.
        /// </summary>
        public void AdjustNamedSelectionFamily(IList<IEvaluation> evals, string newNSName, string oldNSName)
        {
            // Nothing changed - do nothing
            if (string.Equals(newNSName, oldNSName))
                return;

            // Start Internal command
            int type = -1; // Start with invalid type
            string projName = string.Empty;
            icemHexaBlocking.StartProcessNamedSelection();
            foreach (IEvaluation obj in evals)
            {
                if (obj is INominalBody)
                {
                    INominalBody body = Occurrence.GetMaster<INominalBody>((INominalBody)obj);
                    if (!docProjTopoMap.GetProjForDoc(body, out projName) || projName == null || projName == string.Empty)
                        continue;
                    type = (int)eDormantType.V;
                }
                else if (obj is INominalFace)
                {
                    INominalFace face = Occurrence.GetMaster<INominalFace>((INominalFace)obj);
                    if (!docProjTopoMap.GetProjForDoc(face, out projName) || projName == null || projName == string.Empty)
                        continue;
                    type = (int)eDormantType.S;
                }
                else if (obj is INominalEdge)
                {
                    INominalEdge edge = Occurrence.GetMaster<INominalEdge>((INominalEdge)obj);
                    if (!docProjTopoMap.GetProjForDoc(edge, out projName) || projName == null || projName == string.Empty)
                        continue;
                    type = (int)eDormantType.E;
                }
                else if (obj is IEdgePoint)
                {
                    IEdgePoint vert = Occurrence.GetMaster<IEdgePoint>((IEdgePoint)obj);
                    if (!docProjTopoMap.GetProjForDoc(vert, out projName) || projName == null || projName == string.Empty)
                        continue;
                    type = (int)eDormantType.P;
                }

                // projName is written by every branch, so an object of some other type reuses the
                // name and type left over from the previous entity.
                if (!string.IsNullOrEmpty(projName))
                {
                    if (string.IsNullOrEmpty(oldNSName))
                        icemHexaBlocking.MoveToNamedSelectionFamily(type, projName, newNSName);
                    else icemHexaBlocking.ChangeRemoveNamedSelectionInFamilyName(type, projName, oldNSName, newNSName);
                }
            }
            // End Internal Command
            icemHexaBlocking.EndProcessNamedSelection();
        }

        #endregion ProtectedMembers_Methods

        #region PublicMethods_Methods
        /// <summary>
        /// Copy transformed the blocking (proj) of one hexa blocking onto another
        /// It transforms and copys the entites of one ICEM Idemifier database to another
        /// </summary>
        /// <param name="hexaBlk2">Destination hexablocking</param>
        /// <param name="transMat">Transformation matrix</param>
        /// <returns> 0 Success, -1 Failure </returns>
        public int CopyTransformBlocking(HexaBlocking hexaBlk2, Matrix transMat)
        {
            // retVal is 0 for success and -1 for failure, as the engine reports it. Composite
            // edges are refreshed afterwards whatever the result.
            int retVal = 0;
            icemHexaBlocking.CopyTransformBlocking(hexaBlk2.icemHexaBlocking, transMat.ToDouble(), ref retVal);
            UpdateCompositeEdges();

            return retVal;
        }
        /// <summary>
        /// Set selected Nominal Edges Dormant the blocking edges (proj ICEM)
        /// </summary>
        /// <param name="nomEdges">Nominal edges</param>
        /// <param name="applySuppress">true to suppress, false to unsuppress the dormancy</param>
        /// <returns> 0 Success </returns>
        public int SetEdgesDormant(ICollection<INominalEdge> nomEdges, bool applySuppress)
        {
            // Always returns 0; edges that have no mapping or an unknown projection id are skipped
            // without reporting.
            int retVal = 0;
            int eType = (int)eDormantType.E;
            string projName;
            int dormantSuppress = applySuppress ? 1 : 0;
            foreach (var edge in nomEdges)
            {
                if (docProjTopoMap.GetProjForDoc(edge, out projName))
                {
                    int projId = -1;
                    icemHexaBlocking.GetProjIdent(eType, projName, ref projId);
                    if (projId >= 0)
                        icemHexaBlocking.SetDormant(eType, projId, dormantSuppress);
                }
            }

            return retVal;
        }
        /// <summary>
        /// Set selected Nominal Edge points Dormant the blocking edge points (proj ICEM)
        /// </summary>
        /// <param name="edgePoints">Nominal edge points</param>
        /// <param name="applySuppress">true to suppress, false to unsuppress the dormancy</param>
        /// <returns> 0 Success </returns>
        public int SetPointsDormant(ICollection<IEdgePoint> edgePoints, bool applySuppress)
        {
            int retVal = 0;
            int eType = (int)eDormantType.P;
            string projName;
            int dormantSuppress = applySuppress ? 1 : 0;

            foreach (var vert in edgePoints)
            {
                // Point occurrences are reduced to their master before lookup, since the map is
                // keyed on masters; the edge version does not do this.
                IEdgePoint med = Occurrence.GetMaster<IEdgePoint>(vert);
                if (docProjTopoMap.GetProjForDoc(med, out projName))
                {
                    if (projName == null || projName == string.Empty)
                        continue;
                    int projId = -1;
                    icemHexaBlocking.GetProjIdent(eType, projName, ref projId);
                    if (projId >= 0)
                        icemHexaBlocking.SetDormant(eType, projId, dormantSuppress);
                }
            }

            return retVal;
        }

        // ******
        // Face   *------* edgePoint
        // ******
        /// <summary>
        /// Set edge point vertex type on nominal face
        /// Summary: Sets the vertex type for the projected face (in ICEM) of the point (in Melmedex)
        /// </summary>
        /// <param name="face">Nominal face</param>
        /// <param name="VType">Mapped face vertex type</param>
        /// <param name="edgePoint">Nominal edge point</param>
        /// <returns> 0 Success, 1 Failure </returns>
        public int SetMappedVertexTypeOnSurface(INominalFace face, MappedFaceVertexType VType, IEdgePoint edgePoint)
        {
            // Returns 1 when the face or point has no mapping. Ids the engine cannot resolve stay
            // -1 and are passed on unchecked.
            int retVal = 0;
            int surfaceId = -1;
            string projName;
            if (!docProjTopoMap.GetProjForDoc(face, out projName))
            {
                retVal = 1;
                return retVal;
            }
            icemHexaBlocking.GetProjIdent((int)eDormantType.S, projName, ref surfaceId);

            int vertId = -1;
            string vertName;
            if (!docProjTopoMap.GetProjForDoc(edgePoint, out vertName) || vertName == null || vertName == string.Empty)
            {
                retVal = 1;
                return retVal;
            }
            icemHexaBlocking.GetProjIdent((int)eDormantType.P, vertName, ref vertId);

            icemHexaBlocking.SetMappedVertexTypeOnSurface(surfaceId, (int)VType, vertId);
            return retVal;
        }

        /// <summary>
        /// Set Multizone control on nominal face
        /// </summary>
        /// <param name="face">Nominal face</param>
        /// <param name="method">Mapped meshing method</param>
        /// <param name="nDiv">Number of divisions</param>
        /// <param name="meshType">Mapped meshing type</param>
        /// <returns> 0 Success, 1 Failure </returns>
        public int SetMappedControlOnSurface(INominalFace face, MapMeshMethod method, int nDiv, MapMeshType meshType)
        {
            int retVal = 0;
            int projIdent = -1;
            string projName;
            if (!docProjTopoMap.GetProjForDoc(face, out projName))
            {
                retVal = 1;
                return retVal;
            }
            icemHexaBlocking.GetProjIdent((int)eDormantType.S, projName, ref projIdent);

            SurfaceMeshType mType;
            // The document's mapped-mesh methods are folded onto four engine surface types, and
            // any method not listed falls back to Map. For example, CovePoint becomes Pave.
            switch (method)
            {
                case MapMeshMethod.CoveNodeInEdge:
                case MapMeshMethod.FillInOut:
                    mType = SurfaceMeshType.Free;
                    break;

                case MapMeshMethod.CovePoint:
                    mType = SurfaceMeshType.Pave;
                    break;

                case MapMeshMethod.WrapSplitQuad:
                    mType = SurfaceMeshType.Stitch;
                    break;

                default:
                    mType = SurfaceMeshType.Map;
                    break;
            }

            icemHexaBlocking.SetMappedControlOnSurface(projIdent, (int)mType, nDiv, (int)meshType);

            return retVal;
        }

        /// <summary>
        /// Set onto Nominal body the multizone params
        /// </summary>
        /// <param name="body">Nominal body</param>
        /// <param name="mappingType">Mapping Type (All/ByContainedFaces)</param>
        /// <param name="solidElementShape">Element shape</param>
        /// <param name="surfaceElementShape">Element shape</param>
        /// <returns> 0 Success, 1 Failure </returns>
        public int SetMultizoneParamsOnBody(INominalBody body, MappingType mappingType,
            ElementShapeType? solidElementShape, ElementShapeType? surfaceElementShape)
        {
            // Returns 1 only when the body has no mapping. A null shape, or a shape not valid for
            // that dimension, stays -1, so Tet given as a surface shape is sent as -1.
            int retVal = 0;
            int ident = -1;
            string projName;
            if (!docProjTopoMap.GetProjForDoc(body, out projName))
            {
                retVal = 1;
                return retVal;
            }
            // This will work only for a single body
            icemHexaBlocking.GetProjIdent((int)eDormantType.V, projName, ref ident);
            int solidElemType = -1;
            int surfElemType = -1;
            if (solidElementShape != null)
            {
                switch (solidElementShape.Value)
                {
                    case ElementShapeType.Hex:
                        solidElemType = (int)TypeShapeValue.Hex;
                        break;

                    case ElementShapeType.Wedge:
                        solidElemType = (int)TypeShapeValue.Wedge;
                        break;

                    case ElementShapeType.Tet:
                        solidElemType = (int)TypeShapeValue.Tet;
                        break;

                    default:
                        break;
                }
            }
            if (surfaceElementShape != null)
            {
                switch (surfaceElementShape.Value)
                {
                    case ElementShapeType.Quad:
                        surfElemType = (int)TypeShapeValue.Quad;
                        break;

                    case ElementShapeType.Tri:
                        surfElemType = (int)TypeShapeValue.Tri;
                        break;

                    case ElementShapeType.Mixed:
                        surfElemType = (int)TypeShapeValue.QuadOrTri;
                        break;

                    default:
                        break;
                }
            }

            icemHexaBlocking.SetMultizoneParamsOnBody(ident, (int)mappingType, solidElemType, surfElemType);

            return retVal;
        }

        /// <summary>
        /// Can project the Nominal face in the document
        /// </summary>
        /// <param name="face">Nominal face</param>
        /// <returns> true - face is in document, false - not in document </returns>
        public bool IsFaceInDocProjTopoMap(INominalFace face)
        {
            string projName;
            return docProjTopoMap.GetProjForDoc(face, out projName);
        }

        #endregion PublicMethods_Methods

        #region ProtectedMembers_Methods

        /// <summary>
        /// Common initialization of all blocking constructors
        /// </summary>
        /// <param name="inter">Interrupted object</param>
        private HexaBlocking(Interrupted inter)
        {
            // Shared initialisation for all constructors: it creates empty tables and a fresh map
            // and resets every state flag, so the public constructors only set up the server and
            // model references.
            blockVertexTable = BlockVertexTable.Create();
            blockEdgeTable = BlockEdgeTable.Create();
            blockFaceTable = BlockFaceTable.Create();
            blockFacesCachedTable = BlockFaceTable.Create();
            blockVolumeTable = BlockVolumeTable.Create();
            blockMaterialTable = BlockMaterialTable.Create();
            blockMeshTable = BlockMeshTable.Create();
            compEdgeTable = CompositeEdgeTable.Create();
            nsInfoTable = NamedSelectionInfoTable.Create();
            blockToFacesTable = BlockToFacesTable.Create();
            docProjTopoMap = new DocProjTopoMap();
            interrupted = inter;
            wasPaused = false;
            isDeleted = false;
            isDone = false;
            hasInvertedElements = false;
            projectedEdgeShapeFlag = BlockingVisibility.GetCurrentProjectedEdgeShapeFlag();
            blockingDimension = 0;
            blockingType = HexaBlockingType.Unknown;
            useCurvatureASF = false;
            asfMeshFile = null;
            inputMeshFile = null;
            doProximityRefinement = false;
            doSaveResumeAsfMesh = OblaLio.IncubatorOptions.BlockingSaveResumeAsfMesh;
            addBodies = null;
            addMeshes = null;
            bodiesToBlock = null;
            transformToMaster = Matrix.Identity;
            mixedTransform = false;
            activePartRefIds = null;
            doParametricUpdate = false;
            isAssemblyMeshUpToDate = false;
            isRegionMeshUpToDate = false;
            hasRegionMesh = false;
            scopedBodyRefsByPartRef = null;
            modifiedRegionMeshBodyRefsByPartRef = null;
            BlockingSweepFaces = null;
            remoteServer = null;
            exportAsEngineeringTopology = false;
            blockTopoTracker = new BlockTopologyTracker();
            bodiesWithFailedMesh = new List<INominalBody>();
            hasPartManagerInfo = -1;
            regionMeshConfig = null;
            FailedBlockVolumes = new List<int>();
            FailedBlockFaces = new List<int>();
            AllQuadBlockFacesWithTris = new List<int>();
            PeridocErrorSBlockFaces = new List<int>();
            PeridocErrorSuperFaceCorners = new List<int[]>();
            meshWasRegenerated = false;
            computedMeshState = 0;
            displayFacetMeshState = -1;
            numBlocksLocked = 0;
            numSheetBlocks = 0;
        }

        /// <summary>
        /// Constructor for the common Blocking interface
        /// </summary>
        /// <param name="meshModeler">reference of MELMEDEX Mesh model</param>
        /// <param name="inter">Interrupted object</param>
        /// <param name="serverType">blocking server type</param>
        protected HexaBlocking(ILorlaLin meshModeler, Interrupted inter, BlockingServerType serverType)
            : this(inter)
        {
            // The engine object is created only for a local server. For other server types
            // icemHexaBlocking stays null, which is why the undo start below is guarded.
            icemMeshService = new IcemWBMeshService();

            blkServerType = serverType;
            if (blkServerType == BlockingServerType.Local)
            {
                icemHexaBlocking = new IcemHexaBlocking();
                if (meshModeler != null && meshModeler.ModelManager != null)
                    partManager = meshModeler.ModelManager.PartManager;
            }
            if (meshModeler != null)
            {
                this.meshModeler = meshModeler;
                this.modelManager = meshModeler.ModelManager;
            }

            // Suspend undo
            if (icemHexaBlocking != null)
            {
                // Undo is started and then suspended at once, so the engine records no undo steps
                // while it is being set up.
                icemHexaBlocking.StartUndo();
                icemHexaBlocking.SuspendUndo();
            }
        }
    
		/// <summary>
		/// Constructor for creating a new blocking
		/// </summary>
		/// <param name="blockingDef">the blocking definition</param>
		/// <param name="modelManager">the model manager</param>
		/// <param name="meshModeler">the mesh modeler</param>
		/// <param name="inter">Interrupted object</param>
		/// <param name="serverType">blocking server type</param>
		protected HexaBlocking(IBlockingDef blockingDef, ICyroTra modelManager, ILorlaLin meshModeler, Interrupted inter, BlockingServerType serverType = BlockingServerType.OnCadDoc)
            : this(inter)
        {
            scmBlkDef = blockingDef;
            if (scmBlkDef != null)
            {
                scmBlkMaster = ScmBlocking;
            }

            icemMeshService = new IcemWBMeshService();

            if (OblaLio.IncubatorOptions.BlockingRemoteServer)
                BlockingMeshSettings.BlkServerType = BlockingServerType.RemoteDiscovery;

            blkServerStarted = false;
            // OnCadDoc acts as "use the configured default". When the remote option is on, that
            // default is switched to RemoteDiscovery before it is read here.
            blkServerType = serverType != BlockingServerType.OnCadDoc ? serverType : BlockingMeshSettings.BlkServerType;
            if (blkServerType == BlockingServerType.Local)
            {
                icemHexaBlocking = new IcemHexaBlocking();
                if (modelManager != null)
                    partManager = modelManager.PartManager;
            }
            if (modelManager != null)
            {
                this.modelManager = modelManager;
            }
            if (meshModeler != null)
            {
                this.meshModeler = meshModeler;
            }

            // Suspend undo upon startup
            if (icemHexaBlocking != null)
            {
                icemHexaBlocking.StartUndo();
                icemHexaBlocking.SuspendUndo();
            }
        }
        #endregion ProtectedMembers_Methods

        #region Destructor

        /// <summary>
        /// The finalizer calls Delete, so Delete runs on the finalizer thread whenever an instance
        /// is collected.
        /// </summary>
        ~HexaBlocking()
        {
            Delete();
        }
        #endregion Destructor

        #region PublicMethods_Methods

        /// <summary>
        /// Create the Parent Blocking pipe entity
        /// </summary>
        /// <param name="blockingDef">the blocking definition</param>
        /// <param name="modelManager">the model manager</param>
        /// <param name="meshModeler">the mesh modeler</param>
        /// <param name="inter">Interrupted object</param>
        /// <param name="serverType">blocking server type</param>
        /// <returns>new instance of Common Blocking</returns>
		public static HexaBlocking Create(IBlockingDef blockingDef, ICyroTra modelManager, ILorlaLin meshModeler, Interrupted inter, BlockingServerType serverType = BlockingServerType.OnCadDoc)
        {
            // This is the public way to build a new blocking; the protected constructors are
            // reached only through it or through subclasses.
            return new HexaBlocking(blockingDef, modelManager, meshModeler, inter, serverType);
        }
        #endregion PublicMethods_Methods
    }
}
