/*
 * Intersects two triangulated faces and returns where they cross as polylines. IntersectFaceInfo
 * holds a copy of a face's mesh moved by a matrix. IntersectWithOther rejects by bounding boxes,
 * then IntersectWithoutSort tests each overlapping pair of triangles with TriangleIntersect, which
 * cuts one triangle by the other's plane and clips the result to the other triangle, tracking
 * whether each end lies on a vertex, an edge or the interior of both triangles.
 * TriangleIntrPosHelper turns those places into 64-bit codes built from mesh vertex indices or
 * triangle indices, so an end on a vertex or edge shared by neighbouring triangles gets the same
 * code from each of them. SegmentChain.SortIntersectSements links segments whose end codes match,
 * and each chain becomes one polyline.
 */
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    /////////////////////////////////////////////////////////////////////////////////////
    public partial class IntersectFaceInfo
    {
        public partial class InterSegment
        {
            readonly Geometry.Point3D start;
            readonly Geometry.Point3D end;
            /// <summary>
            /// Codes from TriangleIntrPosHelper.EncodeIntrPos: the upper 32 bits place the point on
            /// the first mesh and the lower 32 bits on the second; SegmentChain joins segments by
            /// comparing these codes only, never the points.
            /// </summary>
            readonly UInt64 startPosCode;
            readonly UInt64 endPosCode;

            public InterSegment(Geometry.Point3D start, Geometry.Point3D end, UInt64 startPosCode, UInt64 endPosCode)
            {
                this.start = start;
                this.end = end;
                this.startPosCode = startPosCode;
                this.endPosCode = endPosCode;
            }

            public UInt64 StartPosCode { get { return startPosCode; } }
            public UInt64 EndPosCode { get { return endPosCode; } }
            public Geometry.Point3D Start { get { return start; } }
            public Geometry.Point3D End { get { return end; } }
        }

        /// <summary>
        /// An ordered run of segments joined end to end by equal position codes; each segment keeps
        /// its own direction, and reverseFlag[k] records whether segment k is walked from End to
        /// Start.
        /// </summary>
        internal class SegmentChain
        {
            IList<InterSegment> sortedChain;
            IList<bool> reverseFlag;
            /// <summary>
            /// Codes of the chain's free ends: startCode belongs to the polyline's first point and
            /// endCode to its last; both are 0 until the first Add.
            /// </summary>
            UInt64 startCode;
            UInt64 endCode;

            public SegmentChain()
            {
                sortedChain = null;
                reverseFlag = null;
                startCode = 0U;
                endCode = 0U;
            }

            /// <summary>
            /// Builds Count+1 points: point 0 is the entry end of the first segment and point k is
            /// the exit end of segment k-1, with reverseFlag choosing Start or End. Example: A not
            /// reversed then B reversed gives A.Start, A.End, B.Start. An empty chain gives the
            /// array from EmptyArray.
            /// </summary>
            public Geometry.Point3D[] ToPolyline()
            {
                if (this.sortedChain == null || this.sortedChain.Count == 0)
                    return OblaLio.Collections.EmptyArray<Geometry.Point3D>.Default as Geometry.Point3D[];

                var polyline = new Geometry.Point3D[sortedChain.Count + 1];
                for (int i = 1; i < polyline.Length; i++)
                {
                    if (this.reverseFlag[i - 1])
                        polyline[i] = this.sortedChain[i - 1].Start;
                    else
                        polyline[i] = this.sortedChain[i - 1].End;
                }
                if (this.reverseFlag[0])
                    polyline[0] = this.sortedChain[0].End;
                else
                    polyline[0] = this.sortedChain[0].Start;

                return polyline;
            }

            /// <summary>
            /// True when both free ends have the same code, which also holds for a single segment
            /// whose two codes are equal.
            /// </summary>
            public bool IsColosed
            {
                get { return SegCount > 0 && startCode == endCode; }
            }

            public int SegCount
            {
                get
                {
                    if (this.sortedChain == null)
                        return 0;
                    return this.sortedChain.Count;
                }
            }

            /// <summary>
            /// Joins seg at whichever free end shares one of its codes, testing chain start against
            /// seg start, then seg end, then chain end against seg start, then seg end, and moves
            /// that chain end to seg's other code. Returns false and leaves the chain unchanged
            /// when nothing matches; the first segment into an empty chain is always taken as is.
            /// </summary>
            public bool Add(InterSegment seg)
            {
                UInt64 code1 = seg.StartPosCode;
                UInt64 code2 = seg.EndPosCode;

                if (SegCount == 0)
                {
                    this.sortedChain = new List<InterSegment>();
                    this.reverseFlag = new List<bool>();
                    this.sortedChain.Add(seg);
                    this.reverseFlag.Add(false);
                    startCode = code1;
                    endCode = code2;
                    return true;
                }
                // Seg starts where the chain starts, so it goes first and is walked backwards.
                // Example: start code 7 and seg 7→9 give a reversed first segment and start code
                // 9.
                if (this.startCode == code1)
                {
                    this.sortedChain.Insert(0, seg);
                    this.reverseFlag.Insert(0, true);
                    this.startCode = code2;
                    return true;
                }
                else if (this.startCode == code2)
                {
                    // Seg ends where the chain starts, so it goes first in its own direction and
                    // its start becomes the chain start.
                    this.sortedChain.Insert(0, seg);
                    this.reverseFlag.Insert(0, false);
                    this.startCode = code1;
                    return true;
                }
                else if (this.endCode == code1)
                {
                    // Seg starts where the chain ends, so it is appended forwards.
                    this.sortedChain.Add(seg);
                    this.reverseFlag.Add(false);
                    this.endCode = code2;
                    return true;
                }
                else if (this.endCode == code2)
                {
                    // Seg ends where the chain ends, so it is appended reversed and its start
                    // becomes the new chain end.
                    this.sortedChain.Add(seg);
                    this.reverseFlag.Add(true);
                    this.endCode = code1;
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Greedy grouping: each pass offers the remaining segments to every existing chain
            /// until a chain accepts none, then opens a new chain with the first leftover segment.
            /// Each pass removes at least one segment, so the loop ends. Chains are never merged
            /// with each other, and the grouping follows input order. The caller's list is copied,
            /// not changed.
            /// </summary>
            public static IList<SegmentChain> SortIntersectSements(IList<InterSegment> xSegments)
            {
                if (xSegments == null || xSegments.Count == 0)
                    return OblaLio.Collections.EmptyList<SegmentChain>.Default as IList<SegmentChain>;

                long tick = GraphicsScene.Stopwatch.ElapsedMilliseconds;

                var chains = new List<SegmentChain>();
                var remainSeg = new List<InterSegment>(xSegments);
                while (remainSeg.Count > 0)
                {
                    foreach (var chain in chains)
                    {
                        // segCount caps the attempts at the number left when this chain's turn
                        // starts; each success removes one segment, and the scan restarts at index
                        // 0 because the chain's ends have moved.
                        int segCount = remainSeg.Count;
                        for (int i = 0; i < segCount; i++)
                        {
                            bool matched = false;
                            for (int j = 0; j < remainSeg.Count; j++)
                            {
                                if (chain.Add(remainSeg[j]))
                                {
                                    remainSeg.RemoveAt(j);
                                    matched = true;
                                    break;
                                }
                            }
                            if (!matched)
                                break;
                        }
                    }

                    if (remainSeg.Count > 0)
                    {
                        var newChain = new SegmentChain();
                        // Add on an empty chain always succeeds, so the leftover segment always
                        // starts a chain and is removed.
                        if (newChain.Add(remainSeg[0]))
                            chains.Add(newChain);
                        remainSeg.Remove(remainSeg[0]);
                    }
                }

                StopWatch.AddNamedTime("SortIntersectSements", GraphicsScene.Stopwatch.ElapsedMilliseconds - tick);

                return chains;
            }
        }

        /// <summary>
        /// Turns the local place codes below into mesh-wide codes. Edge code 3+k joins local vertex
        /// k to vertex (k+1)%3: 3 is 0–1, 4 is 1–2, 5 is 2–0.
        /// </summary>
        internal static class TriangleIntrPosHelper
        {
            //0,1,2为三角形顶点;3,4,5为三角形边;6为三角形中心
            public static bool IsOnEdge(int pos)
            {
                return (pos >= 3) && (pos <= 5);
            }
            public static bool IsOnVertex(int pos)
            {
                return (pos >= 0) && (pos <= 2);
            }
            public static bool IsInside(int pos)
            {
                return (pos == 6);
            }
            public static bool IsOutside(int pos)
            {
                return (pos < 0) || (pos > 6);
            }
            /// <summary>
            /// Finds the edge from the sum of two distinct local vertices: 0+1=1 gives 3, 0+2=2
            /// gives 5, 1+2=3 gives 4; equal or non-vertex input gives -1.
            /// </summary>
            public static int GetEdgeCode(int vertexId1, int vertexId2)
            {
                if (vertexId1 == vertexId2 || !IsOnVertex(vertexId1) || !IsOnVertex(vertexId2))
                    return -1;
                int edgeCode = vertexId1 + vertexId2;
                if (edgeCode == 1)
                    return 3;
                else if (edgeCode == 2)
                    return 5;
                else
                    return 4;
            }
            /// <summary>
            /// True for the two ends of edge edgeId, e.g. edge 5 holds vertex 2 (5-3) and vertex 0
            /// ((5-2)%3); callers in this class pass only edge codes 3..5.
            /// </summary>
            public static bool IsVertexOnEdge(int vertexId, int edgeId)
            {
                return (vertexId == edgeId - 3) || (vertexId == (edgeId - 2) % 3);
            }

            /// <summary>
            /// After one end of a segment is cut back to edge trimEdgeindex of triangle 2, slot 0
            /// (place on triangle 1) is derived from the other end's place and slot 1 (place on
            /// triangle 2) moves onto the trim edge.
            /// </summary>
            public static void UpdatePosAfterTrim(int trimEdgeindex, int firstPosOfOtherSide, ref int[] cutSidePos)
            {
                UpdateFirstPosAfterTrim(firstPosOfOtherSide, ref cutSidePos[0]);
                UpdateSecondPosAfterTrim(trimEdgeindex, ref cutSidePos[1]);
            }

            /// <summary>
            /// The cut point lies between the old cut point and the other end on triangle 1, so its
            /// place is the smallest feature holding both: two different vertices give their edge,
            /// a vertex with an edge through it gives that edge, equal places stay, anything else
            /// becomes interior 6. Example: cut at vertex 0 and other end at vertex 2 give edge 5.
            /// Interior 6 stays 6.
            /// </summary>
            internal static void UpdateFirstPosAfterTrim(int otherSidePos, ref int cutSidePos)
            {
                int needUpdate1 = cutSidePos;
                int otherSide = otherSidePos;

                if (needUpdate1 <= 2)
                {
                    if (otherSide <= 2)
                    {
                        if (needUpdate1 != otherSide)
                            needUpdate1 = GetEdgeCode(needUpdate1, otherSide);
                    }
                    else if (otherSide <= 5)
                    {
                        if (IsVertexOnEdge(needUpdate1, otherSide))
                            needUpdate1 = otherSide;
                        else
                            needUpdate1 = 6;
                    }
                    else
                    {
                        needUpdate1 = 6;
                    }
                }
                else if (needUpdate1 <= 5)
                {
                    if (otherSide <= 2)
                    {
                        if (!IsVertexOnEdge(otherSide, needUpdate1))
                            needUpdate1 = 6;
                    }
                    else if (otherSide <= 5)
                    {
                        if (otherSide != needUpdate1)
                            needUpdate1 = 6;
                    }
                    else
                    {
                        needUpdate1 = 6;
                    }
                }
                cutSidePos = needUpdate1;
            }
            /// <summary>
            /// A place still -1 becomes the trim edge. A place already on another edge becomes the
            /// vertex the two edges share, found from the sum of the edge codes: 3+4=7 gives vertex
            /// 1, 3+5=8 gives vertex 0, 4+5=9 gives vertex 2.
            /// </summary>
            internal static void UpdateSecondPosAfterTrim(int trimEdgeindex, ref int cutSidePos)
            {
                if ((cutSidePos < 0) || (cutSidePos > 6))
                {
                    cutSidePos = trimEdgeindex + 3;
                    return;
                }

                int needUpdate2 = trimEdgeindex + 3 + cutSidePos;
                if (needUpdate2 == 7)
                    cutSidePos = 1;
                else if (needUpdate2 == 8)
                    cutSidePos = 0;
                else
                    cutSidePos = 2;
            }

            /// <summary>
            /// Keeps the place codes in step with TriangleIntersect when one or both ends lie on
            /// the line of edge trimEdgeindex (side 0). Ends on the line move onto that edge in
            /// slot 1. When the other end was outside (side &gt; 0) it has been moved onto the
            /// on-line end, so it takes that end's place on triangle 1 and also moves onto the
            /// edge; an end inside (side &lt; 0) is left as is.
            /// </summary>
            public static void UpdatePosAfterSnap(int trimEdgeindex, int[] side, ref int[] intersectPos1, ref int[] intersectPos2)
            {
                if (side[0] == 0)
                {
                    if (side[1] == 0)
                    {
                        UpdateSecondPosAfterTrim(trimEdgeindex, ref intersectPos1[1]);
                        UpdateSecondPosAfterTrim(trimEdgeindex, ref intersectPos2[1]);
                    }
                    else if (side[1] > 0)
                    {
                        intersectPos2[0] = intersectPos1[0];
                        UpdateSecondPosAfterTrim(trimEdgeindex, ref intersectPos1[1]);
                        UpdateSecondPosAfterTrim(trimEdgeindex, ref intersectPos2[1]);
                    }
                    else
                    {
                        UpdateSecondPosAfterTrim(trimEdgeindex, ref intersectPos1[1]);
                    }
                }
                else if (side[1] == 0)
                {
                    if (side[0] > 0)
                    {
                        intersectPos1[0] = intersectPos2[0];
                        UpdateSecondPosAfterTrim(trimEdgeindex, ref intersectPos1[1]);
                        UpdateSecondPosAfterTrim(trimEdgeindex, ref intersectPos2[1]);
                    }
                    else
                    {
                        UpdateSecondPosAfterTrim(trimEdgeindex, ref intersectPos2[1]);
                    }
                }
            }

            /// <summary>
            /// Adds one to each index so -1 becomes 0, meaning absent. A face index wins and is
            /// returned as faceIndex+1. Otherwise the vertex indices are ordered so an edge codes
            /// the same from either direction: vertices 7 and 4 give (5&lt;&lt;16)+8 = 327688, a
            /// lone vertex 4 gives 5&lt;&lt;16 = 327680, and nothing gives 0.
            /// </summary>
            internal static UInt32 EncodeIntrPos_OneSide(int faceIndex, int vertexIndex1, int vertexIndex2)
            {
                faceIndex += 1; vertexIndex1 += 1; vertexIndex2 += 1;
                if (faceIndex > 0)
                {
                    return (UInt32)faceIndex;
                }
                else
                {
                    if (vertexIndex1 > vertexIndex2)
                    {
                        int temp = vertexIndex1;
                        vertexIndex1 = vertexIndex2;
                        vertexIndex2 = temp;
                    }
                    UInt32 posCode = 0;
                    if (vertexIndex1 > 0)
                    {
                        posCode = (UInt32)(vertexIndex1 << 16);
                        posCode += (UInt32)(vertexIndex2);
                    }
                    else if (vertexIndex2 > 0)
                    {
                        posCode = (UInt32)(vertexIndex2 << 16);
                    }
                    return posCode;
                }
            }

            /// <summary>
            /// Maps place 0..6 on triangle faceIndex, whose mesh vertex indices are verticesIndex,
            /// to a one-mesh code: a vertex by its mesh index, edge 3+k by its ends k and (k+1)%3,
            /// the interior by the triangle index. Any place outside 0..6, including -1, gives 0.
            /// </summary>
            internal static UInt32 MakeHalfPosCodeFromTriIntrPos(int faceIndex, int[] verticesIndex, int triangleIntersectPos)
            {
                UInt32 code = 0U;
                if (triangleIntersectPos < 0 || triangleIntersectPos > 6)
                    return 0U;

                if (triangleIntersectPos < 3)
                    code = (UInt32)TriangleIntrPosHelper.EncodeIntrPos_OneSide(-1, verticesIndex[triangleIntersectPos], -1);
                else if (triangleIntersectPos < 6)
                    code = (UInt32)TriangleIntrPosHelper.EncodeIntrPos_OneSide(-1, verticesIndex[triangleIntersectPos - 3], verticesIndex[(triangleIntersectPos - 2) % 3]);
                else
                    code = (UInt32)TriangleIntrPosHelper.EncodeIntrPos_OneSide(faceIndex, -1, -1);

                return code;
            }

            /// <summary>
            /// intersectPos1 and intersectPos2 hold [place on triangle 1, place on triangle 2] for
            /// the first and second end; each output code puts triangle 1's half in the upper 32
            /// bits and triangle 2's in the lower. Returns false with both codes 0 as soon as any
            /// half is 0.
            /// </summary>
            public static bool EncodeIntrPos(int indexOfTri1, int[] vIndexOfTri1, int indexOfTri2, int[] vIndexOfTri2, int[] intersectPos1, int[] intersectPos2, out UInt64 pos1, out UInt64 pos2)
            {
                pos1 = 0UL;
                pos2 = 0UL;

                UInt32 halfPosCode11 = TriangleIntrPosHelper.MakeHalfPosCodeFromTriIntrPos(indexOfTri1, vIndexOfTri1, intersectPos1[0]);
                if (halfPosCode11 < 1U)
                    return false;
                UInt32 halfPosCode12 = TriangleIntrPosHelper.MakeHalfPosCodeFromTriIntrPos(indexOfTri1, vIndexOfTri1, intersectPos2[0]);
                if (halfPosCode12 < 1U)
                    return false;
                UInt32 halfPosCode21 = TriangleIntrPosHelper.MakeHalfPosCodeFromTriIntrPos(indexOfTri2, vIndexOfTri2, intersectPos1[1]);
                if (halfPosCode21 < 1U)
                    return false;
                UInt32 halfPosCode22 = TriangleIntrPosHelper.MakeHalfPosCodeFromTriIntrPos(indexOfTri2, vIndexOfTri2, intersectPos2[1]);
                if (halfPosCode22 < 1U)
                    return false;

                pos1 = ((UInt64)(halfPosCode11) << 32) + (UInt64)halfPosCode21;
                pos2 = ((UInt64)(halfPosCode12) << 32) + (UInt64)halfPosCode22;

                return true;
            }
        }

        /// <summary>
        /// Box around the transformed vertices, used to skip a whole face pair before any triangle
        /// test.
        /// </summary>
        Geometry.Box meshBox;
        /// <summary>
        /// Flat triangle list: each run of three entries indexes meshVertices.
        /// </summary>
        IList<int> meshFacetIndices;
        IList<Modeler.FaceVertex> meshVertices;

        /// <summary>
        /// Takes a copy of the face's mesh, its vertices carried by trans into the space the
        /// other face is intersected in, and the box around them.
        /// </summary>
        public IntersectFaceInfo(FaceInfo faceInfo, Geometry.Matrix trans)
        {
            // Indices are copied unchanged; only vertex positions and normals go through trans.
            Modeler.FacetsIndices indices = faceInfo.GetFacetsIndices();
            Modeler.FacetsVertices vertices = faceInfo.GetFacetsVertices();
            this.meshFacetIndices = new List<int>(indices.Count);
            for (int i = 0; i < indices.Count; i++)
                this.meshFacetIndices.Add(indices[i]);
            this.meshVertices = new List<Modeler.FaceVertex>(vertices.Count);
            var positions = new List<Geometry.Point3D>(vertices.Count);
            for (int i = 0; i < vertices.Count; i++)
            {
                Modeler.FaceVertex v = vertices[i];
                Geometry.Point3D position = trans * v.Position;
                // The normal is multiplied by the same trans as the position, and the UV is kept.
                this.meshVertices.Add(new Modeler.FaceVertex(position, trans * v.Normal, v.ParamUV));
                positions.Add(position);
            }
            this.meshBox = new Geometry.Box(positions);
        }

        public Geometry.Box MeshBox { get { return this.meshBox; } }
        public ICollection<int> MeshFacetIndices { get { return this.meshFacetIndices; } }
        public ICollection<Modeler.FaceVertex> MeshVertices { get { return this.meshVertices; } }

        /// <summary>
        /// Axis-aligned boxes are apart when separated on any axis; the comparisons are strict, so
        /// boxes that only touch still count as overlapping and get tested.
        /// </summary>
        private static bool IsDisjoint(Geometry.Box box, Geometry.Box anotherBox)
        {
            return
                (
                    box.Min.X > anotherBox.Max.X || box.Min.Y > anotherBox.Max.Y || box.Min.Z > anotherBox.Max.Z ||
                    box.Max.X < anotherBox.Min.X || box.Max.Y < anotherBox.Min.Y || box.Max.Z < anotherBox.Min.Z
                );
        }

        /// <summary>
        /// Returns one point array per chain of linked segments, or the list from EmptyList when
        /// the face boxes are apart.
        /// </summary>
        public IList<Geometry.Point3D[]> IntersectWithOther(IntersectFaceInfo otherFaceInfo)
        {
            var box1 = this.MeshBox;
            var box2 = otherFaceInfo.MeshBox;
            if (IsDisjoint(box1, box2))
            {
                return OblaLio.Collections.EmptyList<Geometry.Point3D[]>.Default as IList<Geometry.Point3D[]>;
            }

            var intrSegs = IntersectWithoutSort(otherFaceInfo);
            var chains = SegmentChain.SortIntersectSements(intrSegs);

            var lines = new List<Geometry.Point3D[]>();
            foreach (var chain in chains)
            {
                if (chain.SegCount > 0)
                    lines.Add(chain.ToPolyline());
            }

            return lines;
        }

        /// <summary>
        /// Tests every triangle of this mesh against every triangle of the other, skipping pairs
        /// whose triangle boxes are apart, and keeps one segment per pair that TriangleIntersect
        /// reports as type 1. Triangle indices i and j serve as interior codes, so each end code
        /// names where the point lies on both meshes. The work grows with the product of the two
        /// triangle counts.
        /// </summary>
        public List<InterSegment> IntersectWithoutSort(IntersectFaceInfo otherFaceInfo)
        {
            long tick = GraphicsScene.Stopwatch.ElapsedMilliseconds;

            var tri1Index = this.meshFacetIndices;
            var tri1Positions = this.meshVertices;
            // Indices are read in threes; a trailing remainder is dropped by the integer division.
            int tri1Count = tri1Index.Count / 3;

            var tri2Index = otherFaceInfo.meshFacetIndices;
            var tri2Positions = otherFaceInfo.meshVertices;
            int tri2Count = tri2Index.Count / 3;

            // Scratch arrays of the current triangles' corner positions, refilled on every pass.
            var verticesIndex1 = new Geometry.Point3D[3] as Geometry.Point3D[];
            var verticesIndex2 = new Geometry.Point3D[3] as Geometry.Point3D[];

            var intersectSegmentPos = new List<InterSegment>();

            for (int i = 0; i < tri1Count; i++)
            {
                verticesIndex1[0] = tri1Positions[tri1Index[i * 3]].Position;
                verticesIndex1[1] = tri1Positions[tri1Index[i * 3 + 1]].Position;
                verticesIndex1[2] = tri1Positions[tri1Index[i * 3 + 2]].Position;

                // Box of triangle i, built once and reused against every triangle of the other
                // mesh.
                var box1 = new Geometry.Box(verticesIndex1);

                for (int j = 0; j < tri2Count; j++)
                {
                    verticesIndex2[0] = tri2Positions[tri2Index[j * 3]].Position;
                    verticesIndex2[1] = tri2Positions[tri2Index[j * 3 + 1]].Position;
                    verticesIndex2[2] = tri2Positions[tri2Index[j * 3 + 2]].Position;

                    var box2 = new Geometry.Box(verticesIndex2);

                    if (IsDisjoint(box1, box2))
                        continue;

                    int intersectType = 0;
                    Geometry.Point3D intersectPnt1, intersectPnt2;
                    int[] intersectPosOnTri1, intersectPosOnTri2;
                    intersectType = TriangleIntersect(verticesIndex1, verticesIndex2, out intersectPnt1, out intersectPnt2, out intersectPosOnTri1, out intersectPosOnTri2);
                    if (intersectType == 1)
                    {
                        int[] tri1VertexIndex = new int[3];
                        int[] tri2VertexIndex = new int[3];

                        tri1VertexIndex[0] = tri1Index[i * 3];
                        tri1VertexIndex[1] = tri1Index[i * 3 + 1];
                        tri1VertexIndex[2] = tri1Index[i * 3 + 2];

                        tri2VertexIndex[0] = tri2Index[j * 3];
                        tri2VertexIndex[1] = tri2Index[j * 3 + 1];
                        tri2VertexIndex[2] = tri2Index[j * 3 + 2];

                        UInt64 posCode1 = 0, posCode2 = 0;
                        TriangleIntrPosHelper.EncodeIntrPos(i, tri1VertexIndex, j, tri2VertexIndex, intersectPosOnTri1, intersectPosOnTri2, out posCode1, out posCode2);

                        var seg = new InterSegment(intersectPnt1, intersectPnt2, posCode1, posCode2);
                        intersectSegmentPos.Add(seg);
                    }
                }

            }

            StopWatch.AddNamedTime("IntersectWithoutSort", GraphicsScene.Stopwatch.ElapsedMilliseconds - tick);

            return intersectSegmentPos;
        }

        /// <summary>
        /// Returns 1 with the segment intrPnt1–intrPnt2 where triangle 1 meets triangle 2; a single
        /// touching point gives a segment with equal ends. Returns 0 when they don't meet or when
        /// triangle 1 lies in triangle 2's plane. First triangle 1's edges are cut by triangle 2's
        /// plane, then that segment is clipped against each edge of triangle 2 within the plane.
        /// </summary>
        public static int TriangleIntersect(
            Geometry.Point3D[] triangle1,
            Geometry.Point3D[] triangle2,
            out Geometry.Point3D intrPnt1,
            out Geometry.Point3D intrPnt2,
            out int[] intersectPos1,
            out int[] intersectPos2
        )
        {
            /*
                0,1,2为三角形顶点;3,4,5为三角形边;6为三角形中心
                intersectResult[0]表示三角形1的信息，intersectResult[1]表示三角形2信息
                intersectResult[i] = 0, 1, 2，分别对应相交点在三角形顶点
                intersectResult[i] = 3, 4, 5, 相交点为顶点对应的边
                intersectResult[i] = 6, 相交点在三形中心或两个三角形相交为线段
                intersectResult[i] = -1, 异常，或相交为点、顶点与线段相交的三种情况
            */
            intersectPos1 = new int[2];
            intersectPos2 = new int[2];
            // Both ends start inside triangle 1 (6) with no place yet on triangle 2 (-1); the
            // steps below overwrite these.
            intersectPos1[0] = intersectPos2[0] = 6;
            intersectPos2[1] = intersectPos1[1] = -1;
            intrPnt1 = Geometry.Point3D.Origin;
            intrPnt2 = Geometry.Point3D.Origin;

            var edgeDir = new Geometry.Direction[3] as Geometry.Direction[];
            for (int i = 0; i < 3; i++)
            {
                // edgeDir[k] runs from corner k to corner (k+1)%3 of triangle 2, matching edge
                // code 3+k.
                edgeDir[i] = (triangle2[(i + 1) % 3] - triangle2[i]).Direction;
            }

            //plane equation
            Geometry.Point3D pntOnPlane = triangle2[0];
            // Normal from the first two edges; the sign of each dot product below tells which side
            // of the plane a corner of triangle 1 is on, with DoubleAccuracy as the on-plane band.
            Geometry.Direction dirNormalPlane = Geometry.Direction.Cross(edgeDir[0], edgeDir[1]);

            var dotProducts = new Double[3] as double[];
            var sideFlags = new int[3] as int[];

            for (int i = 0; i < 3; i++)
            {
                dotProducts[i] = Geometry.Vector.Dot(dirNormalPlane, triangle1[i] - pntOnPlane);

                if (dotProducts[i] > Geometry.Accuracy.DoubleAccuracy)
                    sideFlags[i] = 1;
                else if (dotProducts[i] < -Geometry.Accuracy.DoubleAccuracy)
                    sideFlags[i] = -1;
                else
                    sideFlags[i] = 0;
                // Absolute distances are kept as the interpolation weights.
                dotProducts[i] = Math.Abs(dotProducts[i]);
            }

            var intersectPnts = new List<Geometry.Point3D>();

            // A corner on the plane becomes an end with place i; edge i→(i+1)%3 with ends strictly
            // on opposite sides gives a crossing with place i+3. Edges with an on-plane end are
            // not crossed, so such a corner is counted once.
            for (int i = 0; i < 3; i++)
            {
                int j = (i + 1) % 3;
                if (sideFlags[i] == 0)
                {
                    intersectPnts.Add(triangle1[i]);
                    if (intersectPnts.Count == 1)
                        intersectPos1[0] = i;
                    else if (intersectPnts.Count == 2)
                        intersectPos2[0] = i;
                }
                else if ((sideFlags[j] != 0) && (sideFlags[i] != sideFlags[j]))
                {
                    // Crossing at fraction d_i/(d_i+d_j) from corner i: distances 0.2 and 0.6 put
                    // it a quarter of the way to corner j.
                    var newPoint = (triangle1[i] + (dotProducts[i] / (dotProducts[i] + dotProducts[j])) * (triangle1[j] - triangle1[i]));
                    intersectPnts.Add(newPoint);
                    if (intersectPnts.Count == 1)
                        intersectPos1[0] = i + 3;
                    else if (intersectPnts.Count == 2)
                        intersectPos2[0] = i + 3;
                }
            }
            // More than two points occur only when all three corners are on the plane, and that
            // coplanar case is reported as no intersection.
            if (intersectPnts.Count == 0)
                return 0;
            if (intersectPnts.Count > 2)
                return 0;

            // A single touching point is doubled so the clipping below can treat it as a segment
            // of zero length.
            if (intersectPnts.Count == 1)
            {
                intersectPnts.Add(intersectPnts[0]);
                intersectPos2[0] = intersectPos1[0];
            }

            var edgeNormals = new Geometry.Direction[edgeDir.Length] as Geometry.Direction[];
            for (int i = 0; i < edgeDir.Length; i++)
            {
                // edgeNormals[i] lies in the plane and points away from triangle 2 across edge i,
                // so a positive value means the end is outside that edge.
                edgeNormals[i] = Geometry.Direction.Cross(edgeDir[i], dirNormalPlane);
                for (int j = 0; j < 2; j++)
                {
                    dotProducts[j] = Geometry.Vector.Dot(edgeNormals[i], intersectPnts[j] - triangle2[i]);
                    if (dotProducts[j] > Geometry.Accuracy.DoubleAccuracy)
                        sideFlags[j] = 1;
                    else if (dotProducts[j] < -Geometry.Accuracy.DoubleAccuracy)
                        sideFlags[j] = -1;
                    else
                        sideFlags[j] = 0;
                    dotProducts[j] = Math.Abs(dotProducts[j]);
                }

                // An end on the edge line: the outside end, if any, is pulled onto it, and
                // UpdatePosAfterSnap records the new places.
                if (sideFlags[0] == 0 || sideFlags[1] == 0)
                {
                    if (sideFlags[0] > 0)
                    {
                        intersectPnts[0] = intersectPnts[1];
                    }
                    else if (sideFlags[1] > 0)
                    {
                        intersectPnts[1] = intersectPnts[0];
                    }
                    TriangleIntrPosHelper.UpdatePosAfterSnap(i, sideFlags, ref intersectPos1, ref intersectPos2);
                }
                else if (sideFlags[1] == sideFlags[0])
                {
                    // Both ends outside this edge means no overlap; both inside leaves the segment
                    // as is for this edge.
                    if (sideFlags[0] == 1)
                        return 0;
                    else
                        continue;
                }
                else
                {
                    // Ends on opposite sides: the crossing with the edge line, found with the same
                    // distance fraction as above, replaces the outside end, and UpdatePosAfterTrim
                    // derives that end's places from the other end's place on triangle 1 and edge
                    // i on triangle 2.
                    Geometry.Point3D newPoint = (intersectPnts[0] + (dotProducts[0] / (dotProducts[0] + dotProducts[1])) * (intersectPnts[1] - intersectPnts[0]));
                    if (sideFlags[0] == 1)
                    {
                        intersectPnts[0] = newPoint;
                        TriangleIntrPosHelper.UpdatePosAfterTrim(i, intersectPos2[0], ref intersectPos1);
                    }
                    else
                    {
                        intersectPnts[1] = newPoint;
                        TriangleIntrPosHelper.UpdatePosAfterTrim(i, intersectPos1[0], ref intersectPos2);
                    }
                }
            }

            // An end that no edge of triangle 2 touched lies inside triangle 2.
            if (intersectPos2[1] == -1)
                intersectPos2[1] = 6;
            if (intersectPos1[1] == -1)
                intersectPos1[1] = 6;

            intrPnt1 = intersectPnts[0];
            intrPnt2 = intersectPnts[1];
            return 1;
        }
    }
}
