/*
 * Connects the block faces and block edges of this hexa blocking to the icemHexaBlocking gateway.
 * Each method packs a face or edge into a gateway struct, usually from vertex hexa numbers, then
 * calls the gateway and checks its error code. It then turns the output into Point3D, Direction
 * and IEvaluation values. Edge creation runs through CreateBlockEdge, which calls
 * SetBlockEdgeShape (and through it GetEdgeCurveSegments and GetEdgeCurve), may attach a projected
 * shape, and registers the edge in blockEdgeTable. Gateway points are mapped by transformToMaster
 * when it is not the identity, and projection names become document entities through
 * docProjTopoMap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.IcemGateway;

namespace OblaLio.BlockModeler
{
    /// <summary>
    /// Represents HexaBlocking.
    /// </summary>	
    public partial class HexaBlocking : IHexaBlocking
    {
        /// <summary>
        /// Gets the block face normal and the distance to the given design.
        /// </summary>
        public int BlockFaceNormalDist(IBlockFace blkFace, IEvaluation upToEval,
            Direction normal_in, out Direction normal, out double dist)
        {
            // Returns 1 without calling the gateway in four cases: the face is null, upToEval is
            // not a nominal face, edge or edge point, no projection name is mapped for it, or the
            // face is unstructured. Otherwise it returns the gateway's error code, and normal is
            // non-zero only when that code is kIcemCFDNoError. dist stays 0.0 on every early
            // return.
            dist = 0.0;
            if (blkFace == null)
            {
                normal = Direction.Zero;
                return 1;
            }

            // get the master object
            INominalFace face = upToEval as INominalFace;
            // The target is tested as face, then edge, then point, and the first match wins. It
            // sets hexaType to 1, 2 or 3, which is passed to the gateway along with projName.
            INominalEdge edge = upToEval as INominalEdge;
            IEdgePoint point = upToEval as IEdgePoint;
            string projName;
            int hexaType = 0; 
            if (face != null)
            {
                // Only a face is resolved to its master through Occurrence.GetMaster before the
                // projection lookup; edges and points are looked up as given.
                IEvaluation eval = Occurrence.GetMaster<INominalFace>(face);
                if (!docProjTopoMap.GetProjForDoc(eval, out projName))
                {
                    normal = Direction.Zero;
                    return 1;
                }
                hexaType = 1;
            }
            else if (edge != null)
            {
                if (!docProjTopoMap.GetProjForDoc(edge, out projName))
                {
                    normal = Direction.Zero;
                    return 1;
                }
                hexaType = 2;
            }
            else if (point != null)
            {
                if (!docProjTopoMap.GetProjForDoc(point, out projName))
                {
                    normal = Direction.Zero;
                    return 1;
                }
                hexaType = 3;
            }
            else
            {
                normal = Direction.Zero;
                return 1;
            }

            // The gateway identifies the face by four integers in sides, and how they are filled
            // depends on the block type.
            _sIcemHexaFace hexFace = new _sIcemHexaFace();
            hexFace.sides = new System.Int32[4];

            if (blkFace.HexaBlockType == HexaBlockType.Structured)
            {
                // A structured face is identified by its first four corner numbers. Small-face
                // corners are attached only when present, while nsmall is copied in either case.
                int[] sides = blkFace.CornerNumbers;
                for (int i = 0; i < 4; i++)
                {
                    hexFace.sides[i] = sides[i];
                }
                int[] small = blkFace.SmallFaceCorners;
                hexFace.nsmall = blkFace.NumSmallFaces;
                if (small != null)
                {
                    hexFace.small_face = small;
                }
            }
            else if (blkFace.HexaBlockType == HexaBlockType.Unstructured)
            {
                // can't do this
                normal = Direction.Zero;
                return 1;
            }
            else
            {
                // Any block type other than structured or unstructured is encoded as super block,
                // neighbour super block and U block number. The fourth slot is -2 for a top face
                // and -1 otherwise.
                hexFace.sides[0] = blkFace.SuperBlock;
                hexFace.sides[1] = blkFace.NeighborSuperBlock;
                hexFace.sides[2] = blkFace.UBlockNumber;
                hexFace.sides[3] = (blkFace.TopFace) ? -2 : -1;
            }

            // call IcemGateway
            double norm_x = normal_in.X;
            // normal_in seeds the ref coordinates, and the same variables are read back as the
            // resulting normal after the call.
            double norm_y = normal_in.Y;
            double norm_z = normal_in.Z;
            int error = (int)eIcemCFDErrorCodes.kIcemCFDNoError;
            icemHexaBlocking.GetBlockFaceNormalDist(ref hexFace, hexaType, projName,
                ref norm_x, ref norm_y, ref norm_z, ref dist, ref error);
            if (error == (int)eIcemCFDErrorCodes.kIcemCFDNoError)
            {
                Direction d = new Direction(norm_x, norm_y, norm_z);
                normal = d;
            }
            else
            {
                normal = Direction.Zero;
            }
            return error;
        }

        /// <summary>
        /// Gets the block face normal and center.
        /// </summary>
        public int BlockFaceNormal(IBlockFace blkFace, Direction normal_in, out Direction normal, out Point3D center)
        {
            // Uses the same face encoding and the same return of 1 for a null or unstructured face
            // as BlockFaceNormalDist, but needs no target design. center stays at Point3D.Origin
            // unless the gateway reports kIcemCFDNoError; then both normal and center come from
            // its output.
            center = Point3D.Origin;
            if (blkFace == null)
            {
                normal = Direction.Zero;
                return 1;
            }

            _sIcemHexaFace hexFace = new _sIcemHexaFace();
            hexFace.sides = new System.Int32[4];

            if (blkFace.HexaBlockType == HexaBlockType.Structured)
            {
                int[] sides = blkFace.CornerNumbers;
                for (int i = 0; i < 4; i++)
                {
                    hexFace.sides[i] = sides[i];
                }
                int[] small = blkFace.SmallFaceCorners;
                hexFace.nsmall = blkFace.NumSmallFaces;
                if (small != null)
                {
                    hexFace.small_face = small;
                }
            }
            else if (blkFace.HexaBlockType == HexaBlockType.Unstructured)
            {
                // can't do this
                normal = Direction.Zero;
                return 1;
            }
            else
            {
                hexFace.sides[0] = blkFace.SuperBlock;
                hexFace.sides[1] = blkFace.NeighborSuperBlock;
                hexFace.sides[2] = blkFace.UBlockNumber;
                hexFace.sides[3] = (blkFace.TopFace) ? -2 : -1;
            }

            // call IcemGateway
            double norm_x = normal_in.X;
            double norm_y = normal_in.Y;
            double norm_z = normal_in.Z;
            double center_x = 0.0;
            double center_y = 0.0;
            double center_z = 0.0;
            int error = (int)eIcemCFDErrorCodes.kIcemCFDNoError;
            icemHexaBlocking.GetBlockFaceNormal(ref hexFace, ref norm_x, ref norm_y,
                ref norm_z, ref center_x, ref center_y,
                ref center_z, ref error);
            if (error == (int)eIcemCFDErrorCodes.kIcemCFDNoError)
            {
                Direction d = new Direction(norm_x, norm_y, norm_z);
                normal = d;
                Point3D c = new Point3D(center_x, center_y, center_z);
                center = c;
            }
            else
            {
                normal = Direction.Zero;
            }
            return error;
        }

        /// <summary>
        /// Gets Aligned Block Faces.
        /// </summary>
        public ICollection<IEvaluation> GetAlignedBlockFaces(IEvaluation blkFace, double angle)
        {
            // The input face is always the first entry, so every early return still yields a
            // one-element collection.
            ICollection<IEvaluation> faces = new List<IEvaluation>();
            faces.Add(blkFace);

            int error = (int)eIcemCFDErrorCodes.kIcemCFDNoError;

            // Two hexa commands run before the query: one clears all block marks, and one marks
            // the blocks of every live family, excluding blanked ones. For families A and B the
            // second command reads "mark_blocks A B -not_blanked".
            string command = "mark_blocks unmark";
            icemHexaBlocking.ProcessHexaCommand(command, ref error);
            if (error != (int)eIcemCFDErrorCodes.kIcemCFDNoError)
            {
                return faces;
            }

            command = "mark_blocks";
            foreach (string family in this.LiveHexaFamilies())
            {
                command = command + " " + family;
            }
            command = command + " -not_blanked";
            icemHexaBlocking.ProcessHexaCommand(command, ref error);
            if (error != (int)eIcemCFDErrorCodes.kIcemCFDNoError)
            {
                return faces;
            }

            // blkFace is read as an IBlockFace. A structured face is described to the gateway by
            // the hexa numbers of its block vertices, any other face by those of its top-face
            // vertices.
            IBlockFace k = blkFace as IBlockFace;
            IHexaBlocking blocking = k.Parent.GetHexaBlocking();
            IAnsUINTColl blockFaceIds = new AnsUINTColl();
            if (k.Structured)
            {
                foreach (IBlockVertex vert in k.BlockVertices)
                {
                    blockFaceIds.Add((UInt32)vert.HexaNumber);
                }
            }
            else
            {
                foreach (IBlockVertex vert in k.TopFaceVerts)
                {
                    blockFaceIds.Add((UInt32)vert.HexaNumber);
                }
            }

            // After this call blockFaceIds is parsed as the gateway's result, not as the vertex
            // numbers added above.
            icemHexaBlocking.GetAlignedBlockFaces(blockFaceIds, angle);

            // Fewer than four entries is taken as no aligned faces, leaving only the input face.
            if (blockFaceIds.Count < 4)
            {
                return faces; // only the input face
            }

            // otherwise, have list - get blocking and add to collection
            int cnt = (int)(blockFaceIds[1]);
            int[] blockFace = new int[4];
            uint i = 2;
            for (; i < cnt + 2; i += 4)
            {
                blockFace[0] = (int)blockFaceIds[i];
                blockFace[1] = (int)blockFaceIds[i + 1];
                blockFace[2] = (int)blockFaceIds[i + 2];
                blockFace[3] = (int)blockFaceIds[i + 3];
                IEvaluation face;
                // A face that GetSuperBlockFace or GetBlockFace cannot resolve is skipped
                // silently, so the result can hold fewer faces than the gateway listed.
                if (blocking.GetSuperBlockFace(blockFace, out face))
                {
                    faces.Add(face);
                }
            }

            // This loop continues from where the group-of-four loop left i, so the triples are
            // read right after the super-block entries.
            for (; i <= blockFaceIds.Count; i += 3)
            {
                int block = (int)blockFaceIds[i];
                int faceNumber = (int)blockFaceIds[i + 2];
                IEvaluation face;
                if (blocking.GetBlockFace(block, faceNumber, out face))
                {
                    faces.Add(face);
                }
            }

            return faces;
        }

        /// <summary>
        /// Create IBlockEdge.
        /// ScmBlocking must be set before calling Create.
        /// </summary>
        /// <param name="hexEdge">
        /// _sIcemHexaEdge.
        /// </param>
        protected IBlockEdge CreateBlockEdge(_sIcemHexaEdge hexEdge)
        {
            // Returns null without touching any table when ScmBlocking is unset or either end
            // vertex number is missing from blockVertexTable.
            if (ScmBlocking == null)
            {
                return null;
            }

            IBlockVertex v1 = null;
            blockVertexTable.GetBlockVertex(hexEdge.start_vnum, out v1);
            IBlockVertex v2 = null;
            blockVertexTable.GetBlockVertex(hexEdge.end_vnum, out v2);

            if (v1 == null || v2 == null)
            {
                return null;
            }

            // mid1_vnum and the numeric active flag are passed to the new edge; any non-zero
            // active value counts as true.
            IBlockEdge edge = BlockEdge.Create(ScmBlocking, v1, v2, hexEdge.mid1_vnum,
                Convert.ToBoolean(hexEdge.active));

            if (edge != null)
            {
                // The curve shape must be set before the projected shape. SetBlockEdgeShape ends
                // by removing any projected shape, so swapping these steps would discard it.
                this.SetBlockEdgeShape(edge);

                // handle projected shapes
                if (ProjectedEdgeShapeFlag > 0)
                {
                    List<Point3D[]> polyLines;
                    int[] polyLineDims;
                    if (this.GetProjectedEdgeShape(edge, out polyLines, out polyLineDims) > 0)
                    {
                        edge.SetProjectedEdgeShape(polyLines, polyLineDims);
                    }
                }

                // The edge is registered under its start and end vertex numbers, which is the key
                // GetBlockEdge looks it up with. If BlockEdge.Create returns null, neither the
                // table entry nor NCount is set.
                blockEdgeTable.SetBlockEdge(hexEdge.start_vnum, hexEdge.end_vnum, edge);

                edge.NCount = hexEdge.ncount;
            }
            return edge;
        }

        /// <summary>
        /// Get block edge. may return null;
        /// don't call until all vertices and edges have been created
        /// </summary>
        public IBlockEdge GetBlockEdge(int v1, int v2)
        {
            // Returns whatever blockEdgeTable holds for the vertex pair; edges get there only
            // through CreateBlockEdge.
            IBlockEdge edge = null;
            blockEdgeTable.GetBlockEdge(v1, v2, out edge);
            return edge;
        }

        /// <summary>
        /// Update the min edge lengths of the two adjacent vertices
        /// </summary>
        /// <param name="hexEdge"></param>
        protected void UpdateVertexMinEdgeLengths(_sIcemHexaEdge hexEdge)
        {
            // Lowers each end vertex's MinEdgeLength to this edge's straight-line length between
            // vertex positions. Lengths of 1e-06 or less are ignored, so coincident vertices never
            // set a zero minimum, and a missing vertex skips both updates. An edge of length 0.5
            // lowers a vertex at 0.8 to 0.5 and leaves one at 0.3 unchanged.
            IBlockVertex v1 = null;
            blockVertexTable.GetBlockVertex(hexEdge.start_vnum, out v1);
            IBlockVertex v2 = null;
            blockVertexTable.GetBlockVertex(hexEdge.end_vnum, out v2);

            if (v1 == null || v2 == null)
            {
                return;
            }

            Point3D p1 = v1.Position;
            Point3D p2 = v2.Position;
            Vector cVec = new  Vector(p2, p1);
            double edgeLength = cVec.Magnitude;
            if (edgeLength > 1e-06 && edgeLength < v1.MinEdgeLength)
            {
                v1.MinEdgeLength = edgeLength;
            }
            if (edgeLength > 1e-06 && edgeLength < v2.MinEdgeLength)
            {
                v2.MinEdgeLength = edgeLength;
            }
        }

        /// <summary>
        /// GetEdgeCurvePolyLine.
        /// </summary>
        /// <param name="blkEdge">
        /// input: IBlockEdge.
        /// </param>
        /// <param name="polyLine">
        /// output: Point3D array.
        /// </param>
        /// <param name="polyLineDims">
        /// output: polyLine dimensions.
        /// </param>
        public int GetEdgeCurvePolyLine(IBlockEdge blkEdge, out Point3D[] polyLine, out int[] polyLineDims)
        {
            // Returns 0 with null outputs on a gateway error, an empty shape or a failed copy, and
            // otherwise the number of points.
            polyLine = null;
            polyLineDims = null;

            // create hexEdge
            _sIcemEdgeShape shape = new _sIcemEdgeShape();
            _sIcemHexaEdge hexEdge = new _sIcemHexaEdge();
            hexEdge.start_vnum = blkEdge.StartVertex.HexaNumber;
            hexEdge.end_vnum = blkEdge.EndVertex.HexaNumber;
            hexEdge.mid1_vnum = blkEdge.Mid1VertexNumber;

            // call IcemGateway
            int error = (int)eIcemCFDErrorCodes.kIcemCFDNoError;

            // The edge's kIcemHexaEdgeCBCurve shape comes back through unmanaged pointers in
            // shape, so ResetEdgeShape is called on every return from here on.
            icemHexaBlocking.GetEdgeShape(ref hexEdge,
                eIcemHexaEdgeShapeType.kIcemHexaEdgeCBCurve, ref shape, ref error);
            if (error != (int)eIcemCFDErrorCodes.kIcemCFDNoError || shape.numPoints == 0)
            {
                icemHexaBlocking.ResetEdgeShape(shape);
                return 0;
            }

            // Copy polyline from unmanaged memory.    
            double[] pointCoords = new double[3 * shape.numPoints];
            // There is one dimension per segment between consecutive points, so n points give n -
            // 1 dims; with 5 points, 15 coordinates and 4 dims are copied.
            polyLineDims = new int[shape.numPoints - 1];
            try
            {
                System.Runtime.InteropServices.Marshal.Copy(shape.pointCoords, pointCoords, 0, pointCoords.Length);
                System.Runtime.InteropServices.Marshal.Copy(shape.subEdgeDim, polyLineDims, 0, polyLineDims.Length);
            }
            catch
            {
                icemHexaBlocking.ResetEdgeShape(shape);
                return 0;
            }

            // Return polyline in Point3D array.
            polyLine = new Point3D[shape.numPoints];
            for (int i = 0; i < shape.numPoints; i++)
            {
                // Coordinates arrive flattened as x, y, z triples, so point i reads entries 3i to
                // 3i + 2.
                polyLine[i] = new Point3D(pointCoords[i * 3], pointCoords[i * 3 + 1], pointCoords[i * 3 + 2]);
            }

            // transform to master is a flat matrix
            if (transformToMaster != Matrix.Identity)
            {
                for (int i = 0; i < polyLine.Length; i++)
                {
                    // Every point, including both ends, is mapped here, whereas
                    // GetEdgeCurveSegments leaves its vertex-based end points alone.
                    polyLine[i] = transformToMaster * polyLine[i];
                }
            }

            icemHexaBlocking.ResetEdgeShape(shape);
            return shape.numPoints;
        }

        /// <summary>
        /// SetBlockEdgeShape.
        /// </summary>
        /// <param name="blkEdge">
        /// IBlockEdge.
        /// </param>
        /// <param name="updateFaces">
        /// update attached faces.
        /// </param>
        public void SetBlockEdgeShape(IBlockEdge blkEdge, bool updateFaces = false)
        {
            // GetEdgeCurveSegments returns 0 on failure, or the mid-point count plus 2, so error -
            // 2 > 0 below holds exactly when the edge has at least one mid point. The segment data
            // is stored on the edge before that check, so a failed query stores its null outputs.
            HexaEdgeCurveType curveType;
            bool reversed;
            bool linked;
            Point3D[] points;
            int[] pointDims;
            IEvaluation[] pointDesigns;
            int error = this.GetEdgeCurveSegments(blkEdge, out curveType, out reversed, out linked,
                out points, out pointDims, out pointDesigns);
            blkEdge.SetEdgeCurveSegments(points, pointDims, pointDesigns);

            IBlockEdgeCurve blkEdgeCurve = null;
            if (error - 2 > 0)
            {
                // With mid points and curve type none, the curve is built directly from the
                // segment points. Any other type uses the gateway polyline, and only when it has
                // more than two points; otherwise no curve results.
                if (curveType == HexaEdgeCurveType.IcemCurveTypeNone)
                {
                    blkEdgeCurve = BlockEdgeCurve.Create(blkEdge, curveType, reversed, points, pointDims);
                }
                else
                {
                    Point3D[] poly;
                    int[] polyDims;
                    if (this.GetEdgeCurvePolyLine(blkEdge, out poly, out polyDims) > 2)
                    {
                        blkEdgeCurve = BlockEdgeCurve.Create(blkEdge, curveType, reversed, poly, polyDims);
                    }
                }
            }
            else if (linked)
            {
                // force creation of a smoothing spline through one midpoint for display purposes
                Point3D[] polyLine;
                int[] polyDims;
                // With no mid points, only a linked edge gets a curve, again only from a polyline
                // of more than two points. In every remaining case EdgeCurve is set to null,
                // replacing any earlier curve.
                if (this.GetEdgeCurvePolyLine(blkEdge, out polyLine, out polyDims) > 2)
                {
                    blkEdgeCurve = BlockEdgeCurve.Create(blkEdge, curveType, reversed, polyLine, polyDims);
                }
            }
            blkEdge.EdgeCurve = blkEdgeCurve;

            // in any case, remove projected edge shape
            blkEdge.RemoveProjectedEdgeShape();

            // Attached faces have their display facets rebuilt only on request, so they reflect
            // the new edge shape.
            if (updateFaces)
            {
                foreach (IBlockFace face in blkEdge.BlockFaces)
                {
                    this.UpdateDisplayFacets(face);
                }
            }
        }

        /// <summary>
        /// RemoveASFParsFromEdges. Pass null to call icemGateway
        /// with no edge.
        /// </summary>
        /// <param name="blkEdge">
        /// IBlockEdge.
        /// </param>
        public bool RemoveASFParsFromEdges(IBlockEdge blkEdge = null)
        {
            // For a null edge, doAll is set to 1 and a default-valued hexEdge is sent in place of
            // an edge's vertex numbers. Returns true only when the gateway reports
            // kIcemCFDNoError.
            int error = (int)eIcemCFDErrorCodes.kIcemCFDNoError;
            int doAll = 0;

            _sIcemHexaEdge hexEdge = new _sIcemHexaEdge();
            if (blkEdge != null)
            {
                // create hexEdge
                hexEdge.start_vnum = blkEdge.StartVertex.HexaNumber;
                hexEdge.end_vnum = blkEdge.EndVertex.HexaNumber;
                hexEdge.mid1_vnum = blkEdge.Mid1VertexNumber;
            }
            else
            {
                doAll = 1;
            }
            icemHexaBlocking.RemoveASFParsFromEdges(doAll, ref hexEdge, ref error);
            if (error != (int)eIcemCFDErrorCodes.kIcemCFDNoError)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// GetEdgeCurve.
        /// </summary>
        protected int GetEdgeCurve(IBlockEdge blkEdge, out _sIcemHexaEdgeCurve edgeCurve, 
            out Point3D[] midPoints, out _sIcemHexaIdent[] ids)
        {
            // This is a two-step gateway query. GetEdgeCurve fills edgeCurve, including n_mid,
            // then GetEdgeCurveSeg runs for indices 0 through n_mid. Every index gives an ident,
            // one per segment, but only indices below n_mid give a mid point. So 2 mid points give
            // 2 points and 3 idents.
            _sIcemHexaEdge hedge = new _sIcemHexaEdge();
            hedge.start_vnum = blkEdge.StartVertex.HexaNumber;
            hedge.mid1_vnum = blkEdge.Mid1VertexNumber;
            hedge.end_vnum = blkEdge.EndVertex.HexaNumber;

            int error = (int)eIcemCFDErrorCodes.kIcemCFDNoError;
            edgeCurve = new _sIcemHexaEdgeCurve();
            icemHexaBlocking.GetEdgeCurve(ref hedge, ref edgeCurve, ref error);
            // The output arrays are sized from n_mid before the error check, so the out values are
            // allocated arrays even when -1 is returned.
            int midCount = edgeCurve.n_mid;
            midPoints = new Point3D[midCount];
            ids = new _sIcemHexaIdent[midCount + 1];
            if (error != (int)eIcemCFDErrorCodes.kIcemCFDNoError)
            {
                return -1;
            }
            for (int i = 0; i <= midCount; i++)
            {
                _sIcemHexaVertex hexVert = new _sIcemHexaVertex();
                _sIcemHexaIdent ident = new _sIcemHexaIdent();
                icemHexaBlocking.GetEdgeCurveSeg(i, ref hexVert, ref ident, ref error);
                if (error != (int)eIcemCFDErrorCodes.kIcemCFDNoError)
                {
                    return -1;
                }
                // The last index supplies only its ident; its vertex is not stored as a mid point.
                if (i < midCount)
                {
                    midPoints[i] = new Point3D(hexVert.x,
                        hexVert.y, hexVert.z);
                }

                // Always record the (midPoints.Length + 1)th parameter,
                // since it's used by the caller
                ids[i] = ident;
            }
            return midCount;
        }

        /// <summary>
        /// GetHexaEdgeCurveType.
        /// </summary>
        public HexaEdgeCurveType GetHexaEdgeCurveType(int icem_hexa_curve_type)
        {
            // Any value outside the four known kinds maps to IcemCurveTypeNone.
            switch ((eIcemHexaEdgeCurveType)icem_hexa_curve_type)
            {
                case eIcemHexaEdgeCurveType.kIcemCurveTypeNone:
                    return HexaEdgeCurveType.IcemCurveTypeNone;
                case eIcemHexaEdgeCurveType.kIcemCurveTypeSpline:
                    return HexaEdgeCurveType.IcemCurveTypeSpline;
                case eIcemHexaEdgeCurveType.kIcemCurveTypePerpendicular:
                    return HexaEdgeCurveType.IcemCurveTypePerpendicular;
                case eIcemHexaEdgeCurveType.kIcemCurveTypeArc:
                    return HexaEdgeCurveType.IcemCurveTypeArc;
                default:
                    return HexaEdgeCurveType.IcemCurveTypeNone;
            }
        }

        /// <summary>
        /// GetEdgeCurveSegments.
        /// </summary>
        /// <param name="blkEdge">
        /// IBlockEdge.
        /// </param>
        public int GetEdgeCurveSegments(IBlockEdge blkEdge, out HexaEdgeCurveType curveType,
            out bool reversed, out bool linked, out Point3D[] segPoints,
            out int[] segDims, out IEvaluation[] segDesigns)
        {
            // Returns 0 with null arrays when the curve query fails, and otherwise midCount + 2,
            // the length of segPoints. segPoints runs from the start vertex through the mid points
            // to the end vertex. segDims and segDesigns hold one entry per segment between them.
            curveType = HexaEdgeCurveType.IcemCurveTypeNone;
            reversed = false;
            linked = false;
            segPoints = null;
            segDims = null;
            segDesigns = null;

            _sIcemHexaEdgeCurve edgeCurve;
            _sIcemHexaIdent[] ids;
            Point3D[] midPoints;
            int midCount = this.GetEdgeCurve(blkEdge, out edgeCurve, out midPoints, out ids);
            if (midCount < 0)
            {
                return 0;
            }
            // linked is set only when both link1 and link2 are positive.
            if (edgeCurve.link1 > 0 && edgeCurve.link2 > 0)
            {
                linked = true;
            }
            curveType = this.GetHexaEdgeCurveType(edgeCurve.curve_type);
            reversed = (edgeCurve.rev == 0) ? false : true;
            segPoints = new Point3D[midCount + 2];
            segDims = new int[midCount + 1];
            segDesigns = new IEvaluation[midCount + 1];
            segPoints[0] = blkEdge.StartVertex.Position; // didn't come from gateway

            for (int i = 1; i <= midCount; i++)
            {
                // With rev == 1 the mid points are taken in reverse: for midCount = 3, slots 1, 2
                // and 3 get midPoints[2], [1] and [0].
                segPoints[i] = (edgeCurve.rev == 1) ? midPoints[midCount - i] : midPoints[i - 1];
            }

            segPoints[midCount + 1] = blkEdge.EndVertex.Position; // didn't come from gateway

            if (transformToMaster != Matrix.Identity)
            {
                // Only the interior points from the gateway are transformed; the first and last
                // entries are vertex positions.
                for (int i = 1; i < segPoints.Length - 1; i++)
                {
                    segPoints[i] = transformToMaster * segPoints[i];
                }
            }

            int error = (int)eIcemCFDErrorCodes.kIcemCFDNoError;
            for (int i = 0; i <= midCount; i++)
            {
                // Each segment's dimension starts as its ident's dimension. The dimension-2 branch
                // below may change it to 1 when it resolves an edge.
                segDims[i] = ids[i].dimension;
                IEvaluation eval = null;
                // For dimension 1, ident names a composite curve whose projection name is mapped
                // to a design. A failed name lookup leaves eval null.
                if (ids[i].dimension == 1)
                {
                    _sIcemEntityName entName = new _sIcemEntityName();
                    icemHexaBlocking.GetCompCurveName(ids[i].ident, ref entName, ref error);
                    if (error == (int)eIcemCFDErrorCodes.kIcemCFDNoError)
                    {
                        string projName = CNameToString(entName.val);
                        docProjTopoMap.GetDocForProj(projName, out eval);
                    }
                }

                else if (ids[i].dimension == 2)
                {
                    // For dimension 2, a positive ident is used as a family id. A design is
                    // resolved only when that family has no surface projection names; if it has
                    // any, eval stays null.
                    if (ids[i].ident > 0)
                    {
                        string projName = String.Empty;
                        icemHexaBlocking.GetProjNamesPerDimInFamily(ids[i].ident, 2, ref projName);
                        if (projName == String.Empty)
                        {
                            ICollection<INominalEdge> edges = new List<INominalEdge>();
                            // if no edge in associated family, bypass - vertex name should apply
                            string edgeProj = String.Empty;
                            icemHexaBlocking.GetProjNamesPerDimInFamily(ids[i].ident, 1, ref edgeProj);
                            string[] edgeProjNames = null;
                            // When the family itself has no curve names, the families sharing its
                            // named selection are collected into candidateEdgeFamIds. That
                            // collection is shared and cleared before each use, and the first
                            // family with curve names wins.
                            if (edgeProj == String.Empty)
                            {
                                // multi-selection: get edge projection names from
                                // families with the same named selection
                                candidateEdgeFamIds.Clear();
                                icemHexaBlocking.FindFamiliesWithSameNamedSelection(
                                    ids[i].ident, candidateEdgeFamIds);
                                UInt32 numIds = candidateEdgeFamIds.Count;

                                for (UInt32 famId = 1; famId <= numIds; ++famId)
                                {
                                    int curId = (int)candidateEdgeFamIds[famId];
                                    icemHexaBlocking.GetProjNamesPerDimInFamily(curId, 1, ref edgeProj);

                                    if (edgeProj != String.Empty)
                                    {
                                        // Names are split on whitespace. The command then built
                                        // sets the edge projection from the start vertex number,
                                        // Mid1VertexNumber, the segment index i, the value 2 and
                                        // the found family id.
                                        edgeProjNames = edgeProj.Split();

                                        // Found a curve so set the edge's projection
                                        string cmd = "set_edge_projection " + blkEdge.StartVertex.HexaNumber
                                            + " " + blkEdge.Mid1VertexNumber + " " + i + " " + 2 + " " + curId;
                                        // set the projection (and vertex projections (cope with side effect)
                                        icemHexaBlocking.ProcessHexaCommand(cmd, ref error);
                                        // break out of for("find edge-based family") loop
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                edgeProjNames = edgeProj.Split();
                            }

                            if (edgeProjNames != null)
                            {
                                // AddUnique drops repeated entries. Several resolved edges are
                                // merged with CreateCompositeEdge, and a single one is used
                                // directly.
                                foreach (string name in edgeProjNames)
                                {
                                    IEvaluation eval2 = null;
                                    if (docProjTopoMap.GetDocForProj(name, out eval2))
                                    {
                                        edges.AddUnique(eval2 as INominalEdge);
                                    }
                                }
                                if (!edges.IsEmpty())
                                {
                                    if (edges.Count > 1)
                                    {
                                        eval = this.CreateCompositeEdge(edges);
                                    }
                                    else
                                    {
                                        eval = edges.First();
                                    }
                                    // Only an INominalEdge result is kept, and the segment is then
                                    // reported as dimension 1; any other result clears eval.
                                    if (eval is INominalEdge)
                                    {
                                        segDims[i] = 1;
                                    }
                                    else
                                    {
                                        eval = null;
                                    }
                                }
                            }
                        }
                    }
                    else if (ids[i].ident < 0)
                    {
                        // A negative ident encodes a domain id as -ident - 1, so -1 gives 0 and -4
                        // gives 3. That domain's dimension-2 projection name is then mapped to a
                        // design.
                        int domId = -ids[i].ident - 1;
                        _sIcemEntityName entName = new _sIcemEntityName();
                        icemHexaBlocking.GetProjName(2, domId, ref entName, ref error);
                        if (error == (int)eIcemCFDErrorCodes.kIcemCFDNoError)
                        {
                            string projName = CNameToString(entName.val);
                            docProjTopoMap.GetDocForProj(projName, out eval);
                        }
                    }
                }

                // add to the design array
                segDesigns[i] = eval;
            }
            return midCount + 2;
        }

        /// <summary>
        /// GetProjectedEdgeShape.
        /// </summary>
        /// <param name="blkEdge">
        /// IBlockEdge.
        /// </param>
        /// <param name="polyLines">
        /// List of polyLines.
        /// </param>
        /// <param name="polyLineDims">
        /// array of dimensions.
        /// </param>
        public int GetProjectedEdgeShape(IBlockEdge blkEdge,
            out List<Point3D[]> polyLines, out int[] polyLineDims)
        {
            // Returns 0 with null outputs when ProjectedEdgeShapeFlag is not 1, 2 or 3, on a
            // gateway error, or when the shape or any sub-edge is empty. Otherwise it returns the
            // sub-edge count, with one polyline and one associated dimension per sub-edge.
            polyLines = null;
            polyLineDims = null;

            _sIcemHexaEdge hexEdge;
            hexEdge = new _sIcemHexaEdge();
            hexEdge.start_vnum = blkEdge.StartVertex.HexaNumber;
            hexEdge.end_vnum = blkEdge.EndVertex.HexaNumber;
            hexEdge.mid1_vnum = blkEdge.Mid1VertexNumber;
            _sIcemEdgeShape shape = new _sIcemEdgeShape();
            eIcemHexaEdgeShapeType shapeType = eIcemHexaEdgeShapeType.kIcemHexaEdgeAssocGeom;
            switch (ProjectedEdgeShapeFlag)
            {
                case 1:
                    shapeType = eIcemHexaEdgeShapeType.kIcemHexaEdgeAssocGeom;
                    break;
                case 2:
                    shapeType = eIcemHexaEdgeShapeType.kIcemHexaEdgeExtendedGeom;
                    break;
                case 3:
                    shapeType = eIcemHexaEdgeShapeType.kIcemHexaEdgeExtEvenSubEdgesGeom;
                    break;
                default:
                    return 0;
            }
            shape.getDims = 1;
            int error = (int)eIcemCFDErrorCodes.kIcemCFDNoError;
            icemHexaBlocking.GetEdgeShape(ref hexEdge, shapeType, ref shape, ref error);
            if (error != (int)eIcemCFDErrorCodes.kIcemCFDNoError ||
                shape.numPoints == 0 || shape.numSubEdges == 0)
            {
                // release
                icemHexaBlocking.ResetEdgeShape(shape);
                return 0;
            }
            
            // Copy polyline from unmanaged memory.
            double[] pointCoords = new double[3 * shape.numPoints];
            try
            {
                System.Runtime.InteropServices.Marshal.Copy(shape.pointCoords, pointCoords, 0, pointCoords.Length);
                
            }
            catch
            {
                // release
                icemHexaBlocking.ResetEdgeShape(shape);
                return 0;
            }
            polyLines = new List <Point3D[]> (shape.numSubEdges);
            polyLineDims = new int[shape.numSubEdges];
            int i;
            //loop around polylines
            for (i = 0; i <shape.numSubEdges;i++)
            {               
                int startPointIndex = -1;
                int numPoints = 0;
                int assocDim = -1; 
                // Get Polyline    
                icemHexaBlocking.GetEdgeShapeSubEdgeInfo(ref shape, i, ref startPointIndex, ref numPoints, ref assocDim, ref error);
                // Unlike the shape-level check, which compares against kIcemCFDNoError, this one
                // treats only a negative error code as failure.
                if (error < 0 || numPoints == 0)
                {
                    // release
                    icemHexaBlocking.ResetEdgeShape(shape);
                    return 0;
                }
                Point3D[] pLine = new Point3D[numPoints];
                for (int n = startPointIndex; n < startPointIndex + numPoints; n++)              
                {
                    int j = 3 * n;
                    pLine[n-startPointIndex] = new Point3D(pointCoords[j], pointCoords[j + 1], pointCoords[j + 2]);
                }
                // polyline dim 
                polyLineDims[i] = assocDim;
                // add to list
                polyLines.Add(pLine);
            }
            // The sub-edge count is read before ResetEdgeShape, and the transform afterwards
            // touches only the managed copies.
            int nSubEdges = shape.numSubEdges;
            // release
            icemHexaBlocking.ResetEdgeShape(shape);
            // transform to master is a list of flat matrices
            if (transformToMaster != Matrix.Identity)
            {
                foreach(Point3D[] pLine in polyLines)
                {
                    for (int k = 0; k < pLine.Length; k++)
                    {
                        pLine[k] = transformToMaster * pLine[k];
                    }
                }
            }
            // Return polyline in Point3D array.            
            return nSubEdges ;
        }


        /// <summary>
        /// UpdateProjectedEdgeShape.
        /// </summary>
        public void UpdateProjectedEdgeShape(bool updateAttachedFaces=true)
        {
            // Does nothing in lite blocking, when projected shapes are off, or when ScmBlocking is
            // unset or deleted. Only active edges whose PolyLines is null are queried, so shapes
            // already computed are kept.
            if (this.BlockingLite())
                return;

            // Faces are gathered uniquely in the first loop, so a face shared by several updated
            // edges has its facets rebuilt once, and only if it is active.
            ICollection<IBlockFace> faces = new List<IBlockFace>();
            if (ProjectedEdgeShapeFlag > 0 && ScmBlocking != null &&
                !((IDeleteStateProvider)ScmBlocking).IsDeleted)
            {
                foreach (IBlockEdge edge in ScmBlocking.BlockEdges)
                {
                    if (edge.IsActive && edge.PolyLines == null)
                    {
                        List<Point3D[]> polyLines;
                        int[] polyLineDims;
                        if (this.GetProjectedEdgeShape(edge, out polyLines, out polyLineDims) > 0)
                        {
                            edge.SetProjectedEdgeShape(polyLines, polyLineDims);
                            if (updateAttachedFaces)
                            {
                                foreach (IBlockFace face in edge.BlockFaces)
                                {
                                    faces.AddUnique(face);
                                }
                            }
                        }
                    }
                }
            }
            // second loop to recalculate facets
            if (faces.Count > 0)
            {
                foreach (IBlockFace face in faces)
                {
                    if (face.IsActive)
                    {
                        this.UpdateDisplayFacets(face);
                    }
                }
            }
        }

        /// <summary>
        /// RemoveProjectedEdgeShapeFromAttachedEdges.
        /// </summary>
        public void RemoveProjectedEdgeShapeFromAttachedEdges(IBlockVertex modifiedVert)
        {
            // Each edge at the vertex that is active or holds polylines has its projected shape
            // removed; an inactive edge without polylines is left as is.
            foreach (IBlockEdge edge in modifiedVert.BlockEdges)
            {
                if (edge.IsActive || edge.PolyLines != null)
                {
                    edge.RemoveProjectedEdgeShape();
                }
            }
        }

        /// <summary>
        /// Get Edge Design Assocs.
        /// </summary>
        /// <param name="blkEdge">
        /// block edge.
        /// </param>
        public int GetEdgeDesignAssocs(IBlockEdge blkEdge, ref ICollection<IEvaluation> assocDesigns)
        {
            // assocDesigns is cleared first, even on failure. Returns -1 on a gateway error or
            // when the edge has no projected-curve associations. Otherwise returns the number that
            // resolved to a non-null design, which can be 0.
            assocDesigns.Clear();
            _sIcemHexaEdge edge;
            edge = new _sIcemHexaEdge();
            edge.start_vnum = blkEdge.StartVertex.HexaNumber;
            edge.end_vnum = blkEdge.EndVertex.HexaNumber;
            edge.mid1_vnum = blkEdge.Mid1VertexNumber;

            IAnsUINTColl projIds = new AnsUINTColl();
            int error = (int)eIcemCFDErrorCodes.kIcemCFDNoError;
            icemHexaBlocking.GetEdgeProjCrvAssocs(ref edge, projIds, ref error);
            if (error != (int)eIcemCFDErrorCodes.kIcemCFDNoError ||
                projIds.Count == 0)
            {
                return -1;
            }
            UInt32 n = projIds.Count;
            // projIds is read at indices 1 through Count, the same way the other gateway
            // collections in this code are read.
            for (UInt32 i = 1; i <= n; i++)
            {
                int projId = (int)projIds[i];
                _sIcemEntityName projName = new _sIcemEntityName();
                // Each id is looked up as a dimension-1 projection name; an id whose name lookup
                // fails is skipped.
                icemHexaBlocking.GetProjName(1, projId, ref projName, ref error);
                if (error == (int)eIcemCFDErrorCodes.kIcemCFDNoError)
                {
                    string name = CNameToString(projName.val);
                    IEvaluation edg = null;
                    if (docProjTopoMap.GetDocForProj(name, out edg))
                    {
                        if (edg != null)
                        {
                            assocDesigns.Add(edg);
                        }
                    }
                }
            }
            return assocDesigns.Count;
        }

        /// <summary>
        /// Get Edge parameter
        /// </summary>
        /// <param name="blkEdge">
        /// block edge.
        /// </param>
        /// <param name="point">
        /// Point3D.
        /// </param>
        public double GetEdgePar(IBlockEdge blkEdge, Point3D point)
        {
            // sum the edge lengths
            Point3D[] splinePoints = blkEdge.SegmentPoints;
            // Returns point's position along the segment polyline as a fraction of its total
            // length; the first loop sums the segment lengths.
            double distAlong = 0.0;
            for (int i = 0; i < splinePoints.Length - 1; i++)
            {
                Vector vec = new  Vector(splinePoints[i], splinePoints[i + 1]);
                distAlong += vec.Magnitude;
            }
            double dist = 0.0;
            // first find out what is between
            for (int i = 0; i < splinePoints.Length - 1; i++)
            {
                Vector p1ToPoint = new  Vector(splinePoints[i], point);
                Vector p2ToPoint = new  Vector(splinePoints[i + 1], point);
                Vector p1top2 = new  Vector(splinePoints[i], splinePoints[i + 1]);
                // The point is placed on segment i when the vectors from its two ends to the point
                // have a non-positive dot product. localpar is then the length of its projection
                // onto that segment. With points (0,0,0), (1,0,0), (3,0,0) and point (2,0,0), the
                // total is 3. The first segment fails the test and the second passes with localpar
                // 1, giving (1 + 1) / 3.
                if (Vector.Dot(p1ToPoint, p2ToPoint) <= 0.0)
                {
                    double localpar = Vector.Dot(p1ToPoint, p1top2) / p1top2.Magnitude;
                    return (dist + localpar) / distAlong;
                }
                // dist holds the lengths of the segments already passed. If no segment passes the
                // test, as with fewer than two points, 0.5 is returned.
                dist += p1top2.Magnitude;
            }
            // last resort set return just center
            return 0.5;
        }
    }
}
