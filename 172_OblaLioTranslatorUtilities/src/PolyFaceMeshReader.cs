/*
 * Turns a polyface mesh descriptor into one flat list of triangle corners, each carrying its
 * triangle's plane normal. Vertices walks every face and has GetFaceDefinition reduce the face's
 * up to four 1-based vertex indices to distinct corners; faces left with fewer than three are
 * skipped. A three-corner face gives one triangle when its plane can be built. A four-corner face
 * is split into two triangles chosen by comparing the normals of planes through the corner triples
 * listed in pComb. Nothing is computed until the property is enumerated.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.TranslatorUtilities
{
    public class PolyFaceMeshReader
    {
        private readonly IPolyFaceMeshDescriptor descriptor;

        public PolyFaceMeshReader(IPolyFaceMeshDescriptor descriptor)
        {
            this.descriptor = descriptor;
        }

        /// <summary>
        /// As an iterator this runs only when enumerated, rereading the descriptor each time, and
        /// yields exactly one list; each consecutive triple of entries is one triangle.
        /// </summary>
        public IEnumerable<IList<FaceVertex>> Vertices
        {
            get
            {
                var vertices = new List<FaceVertex>();
                // facePlanes holds the first plane built for a quad and the first plane not
                // parallel to it; planes holds one candidate per pComb row.
                IPlane[] facePlanes = { null, null };
                IPlane[] planes = {
                null, null, null, null
            };
                var pts = new Point3D[4];
                var nFaceCount = descriptor.GetNumFaces();
                var faces = new int[4];
                for (var nFace = 0; nFace < nFaceCount; nFace++)
                {
                    // Reset per face so a quad is never compared with planes left over from the
                    // previous face.
                    facePlanes[0] = facePlanes[1] = null;
                    int lastIdx;
                    // faces is reused; afterwards faces[0..lastIdx] hold distinct positive
                    // indices, and lastIdx is their count minus one.
                    GetFaceDefinition(descriptor, nFace, ref faces, out lastIdx);
                    if (lastIdx < 2)
                    {
                        continue;
                    }
                    // Indices are 1-based, hence the -1; the array only serves as out targets for
                    // the three coordinates.
                    double[] pt = new double[3];
                    descriptor.GetVertexDef(faces[0] - 1, out pt[0], out pt[1], out pt[2]);
                    pts[0] = new Point3D(pt[0], pt[1], pt[2]);
                    descriptor.GetVertexDef(faces[1] - 1, out pt[0], out pt[1], out pt[2]);
                    pts[1] = new Point3D(pt[0], pt[1], pt[2]);
                    descriptor.GetVertexDef(faces[2] - 1, out pt[0], out pt[1], out pt[2]);
                    pts[2] = new Point3D(pt[0], pt[1], pt[2]);
                    if (lastIdx > 2)
                    {
                        descriptor.GetVertexDef(faces[3] - 1, out pt[0], out pt[1], out pt[2]);
                        pts[3] = new Point3D(pt[0], pt[1], pt[2]);
                        // With corners 0 to 3, rows 0 and 1 split the quad along diagonal 0–2, and
                        // rows 2 and 3 along diagonal 1–3; a null from Plane.Create leaves that
                        // slot null.
                        for (var j = 0; j < 4; j++)
                        {
                            planes[j] = Plane.Create(
                                pts[pComb[j,0]],
                                pts[pComb[j,1]],
                                pts[pComb[j,2]]);
                        }
                        var firstplane = -1;
                        var sameplane = -1;
                        var otherplane = -1;
                        // The first non-null plane becomes facePlanes[0]. Later planes parallel to
                        // it set sameplane, and the first non-parallel one becomes facePlanes[1],
                        // after which the rest are ignored.
                        for (var j = 0; j < 4; j++)
                        {
                            var plane = planes[j];
                            if (plane == null)
                            {
                                continue;
                            }
                            if (facePlanes[0] == null)
                            {
                                facePlanes[0] = plane;
                                firstplane = j;
                                continue;
                            }
                            if (facePlanes[1] != null)
                            {
                                continue;
                            }
                            if (!facePlanes[0].DirZ.IsParallelTo(plane.DirZ))
                            {
                                facePlanes[1] = plane;
                                otherplane = j;
                            }
                            else
                            {
                                sameplane = j;
                            }
                        }
                        if (facePlanes[0] != null)
                        {
                            if (facePlanes[0] != null && facePlanes[1] == null)
                            {
                                // Only one plane could be built, so only that one triangle of the
                                // quad is emitted.
                                if (firstplane != -1 &&
                                    sameplane == -1)
                                {
                                    vertices.Add(new FaceVertex(pts[pComb[firstplane,0]], facePlanes[0].DirZ));
                                    vertices.Add(new FaceVertex(pts[pComb[firstplane,1]], facePlanes[0].DirZ));
                                    vertices.Add(new FaceVertex(pts[pComb[firstplane,2]], facePlanes[0].DirZ));
                                }
                                else if (firstplane != -1 &&
                                         sameplane != -1)
                                {
                                    // Every built plane is parallel to the first, so the quad is
                                    // treated as flat and split along diagonal 1–3 into (0,1,3)
                                    // and (1,2,3), both with the first plane's normal.
                                    vertices.Add(new FaceVertex(pts[pComb[3,0]], facePlanes[0].DirZ));
                                    vertices.Add(new FaceVertex(pts[pComb[3,1]], facePlanes[0].DirZ));
                                    vertices.Add(new FaceVertex(pts[pComb[3,2]], facePlanes[0].DirZ));
                                    vertices.Add(new FaceVertex(pts[pComb[2,0]], facePlanes[0].DirZ));
                                    vertices.Add(new FaceVertex(pts[pComb[2,1]], facePlanes[0].DirZ));
                                    vertices.Add(new FaceVertex(pts[pComb[2,2]], facePlanes[0].DirZ));
                                }
                            }
                            else if (facePlanes[0] != null &&
                                     facePlanes[1] != null)
                            {
                                // The quad is not flat. The first plane's triangle and the first
                                // non-parallel plane's triangle are emitted, each with its own
                                // normal; with all four planes built and row 1 not parallel to row
                                // 0, this gives (0,1,2) and (2,3,0).
                                vertices.Add(new FaceVertex(pts[pComb[firstplane,0]], facePlanes[0].DirZ));
                                vertices.Add(new FaceVertex(pts[pComb[firstplane,1]], facePlanes[0].DirZ));
                                vertices.Add(new FaceVertex(pts[pComb[firstplane,2]], facePlanes[0].DirZ));
                                vertices.Add(new FaceVertex(pts[pComb[otherplane,0]], facePlanes[1].DirZ));
                                vertices.Add(new FaceVertex(pts[pComb[otherplane,1]], facePlanes[1].DirZ));
                                vertices.Add(new FaceVertex(pts[pComb[otherplane,2]], facePlanes[1].DirZ));
                            }
                        }
                    }
                    else
                    {
                        var triPlane = Plane.Create(pts[0], pts[1], pts[2]);
                        if (triPlane != null)
                        {
                            vertices.Add(new FaceVertex(pts[0], triPlane.DirZ));
                            vertices.Add(new FaceVertex(pts[1], triPlane.DirZ));
                            vertices.Add(new FaceVertex(pts[2], triPlane.DirZ));
                        }
                    }
                }
                yield return vertices;
            }
        }
        /// <summary>
        /// Compacts the face's four raw indices in place into distinct vertices. Signs are dropped
        /// and a zero index ends the face; an index is skipped when it equals a kept one, or its
        /// point equals a kept point by Point3D's ==. Writing to faces[++lastIdx] never passes slot
        /// i being read. Example: raw 5, -7, 7, 0 keeps 5 and 7 (if their points differ), skips the
        /// second 7, stops at 0 and gives lastIdx 1.
        /// </summary>
        public static void GetFaceDefinition(
            IPolyFaceMeshDescriptor descriptor,
            int index,
            ref int[] faces,
            out int lastIdx)
        {
            descriptor.GetFaceDef(index, out faces[0], out faces[1], out faces[2], out faces[3]);
            lastIdx = -1;
            Point3D? CopyPt = null;
            for (var i = 0; i < 4; i++)
            {
                var ptIdx = System.Math.Abs(faces[i]);
                if (ptIdx == 0)
                {
                    break;
                }
                descriptor.GetVertexDef(ptIdx - 1, out var x, out var y, out var z);
                var pt = new Point3D(x, y, z);
                if (lastIdx >= 0) // If we have processed at least 1 vertex for this face, check if its the same as the current vertex
                {
                    if (faces[lastIdx] == ptIdx ||
                        CopyPt.Value == pt)
                    {
                        continue;
                    }
                    var found = false;
                    // The most recently kept entry was checked just above, so this scan covers
                    // only the earlier ones, first by index and then by point.
                    for (var j = 0; j < lastIdx; j++)
                    {
                        if (System.Math.Abs(faces[j]) == System.Math.Abs(ptIdx))
                        {
                            found = true;
                            break;
                        }
                        descriptor.GetVertexDef(faces[j] - 1, out x, out y, out z);
                        var testPt = new Point3D(x, y, z);
                        if (testPt != pt)
                        {
                            continue;
                        }
                        found = true;
                        break;
                    }
                    if (found)
                    {
                        continue;
                    }
                }
                CopyPt = pt;
                faces[++lastIdx] = ptIdx;
            }
        }

        /// <summary>
        /// Each row's first three entries are the quad corners of the triangle used to build
        /// planes[row].
        /// </summary>
        private static readonly int[,] pComb = {
            { 0, 1, 2, 3 },
            { 2, 3, 0, 1 },
            { 1, 2, 3, 0 },
            { 0, 1, 3, 2 }
        };
    }
}
