/*
 * Records the isolated vertices on a set of faces and later imprints them again as point curves
 * after those faces have been moved or offset.
 * IsolatedVertexGroupHelper.IdentifyIsolatedVertexGroups gathers the moving faces plus their
 * neighbours, then builds one IsolatedVertexGroup per non-deleted face that has isolated vertices,
 * storing each vertex position with the surface normal there. A caller then passes each group a
 * map from face to offset distance or to transform. Reapply shifts the stored points to match and
 * imprints those that still lie on the face. Reapply uses only the positions captured when the
 * group was built and does not look at the vertices present on the face when it runs.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using Point3D = OblaLio.Geometry.Point3D;
namespace OblaLio
{
    public class IsolatedVertexGroup
    {
        private INominalFace theFace;
        private IList<Tuple<Point3D, Direction>> thePoints = new List<Tuple<Point3D, Direction>>();
        public IsolatedVertexGroup(OblaLio.INominalFace _face, IList<Tuple<Point3D, Direction>> _pointList)
        {
            theFace = _face;
            thePoints = _pointList;
        }
        /// <summary>
        /// Moves each stored point along its stored normal by the face's offset when the face is in
        /// the map, e.g. point (1,2,0) with normal (0,0,1) and offset 0.5 becomes (1,2,0.5); points
        /// are left where they are when the face is absent from the map. Returns false only when
        /// the face is deleted, otherwise true even if no point was imprinted.
        /// </summary>
        public bool Reapply(Dictionary<INominalFace, double> facesThatHaveBeenModified)
        {
            if (theFace.IsDeleted)
            {
                return false;
            }
            bool isInList;
            double offsetAmount;
            isInList = facesThatHaveBeenModified.TryGetValue(theFace, out offsetAmount);
            foreach (Tuple<Point3D, Direction> thisPoint in thePoints)
            {
                Point3D pointTMP = thisPoint.Item1;
                if (isInList)
                {
                    pointTMP += thisPoint.Item2 * offsetAmount;
                }
                ISurfaceEvaluation surfEval = theFace.ModelerFace.ProjectPoint(pointTMP);
                // Only points whose projection onto the face lies within LengthAccuracy are
                // imprinted, so a point that no longer sits on the changed surface is dropped
                // without notice.
                if (Point3D.GetDistanceOfTwoPoints(pointTMP, surfEval.Point) < Accuracy.LengthAccuracy)
                {
                    theFace.ModelerFace.ImprintCurve(TrimmedCurve.Create(new PointGeometryCurve(pointTMP)), null);
                }
            }
            return true;
        }

        /// <summary>
        /// Works like the offset overload, but maps each stored point through the face's transform
        /// instead of shifting it along the normal.
        /// </summary>
        public bool Reapply(Dictionary<INominalFace, Matrix> facesThatHaveBeenModified)
        {
            if (theFace.IsDeleted)
            {
                return false;
            }
            bool isInList;
            Matrix transform;
            isInList = facesThatHaveBeenModified.TryGetValue(theFace, out transform);
            foreach (Tuple<Point3D, Direction> thisPoint in thePoints)
            {
                Point3D pointTMP = thisPoint.Item1;
                if (isInList)
                {
                    pointTMP = transform * pointTMP;
                }
                ISurfaceEvaluation surfEval = theFace.ModelerFace.ProjectPoint(pointTMP);
                if (Point3D.GetDistanceOfTwoPoints(pointTMP, surfEval.Point) < Accuracy.LengthAccuracy)
                {
                    // For an occurrence face the point is imprinted on the master's modeler face
                    // rather than on the occurrence's.
                    if (theFace is INominalFaceOcc)
                    {
                        (theFace as INominalFaceOcc).Master.ModelerFace.ImprintCurve(TrimmedCurve.Create(new PointGeometryCurve(pointTMP)), null);
                    }
                    else
                    {
                        theFace.ModelerFace.ImprintCurve(TrimmedCurve.Create(new PointGeometryCurve(pointTMP)), null);
                    }
                }
            }
            return true;
        }
    }
    public class IsolatedVertexGroupHelper
    {
        public static ICollection<IsolatedVertexGroup> IdentifyIsolatedVertexGroups(INominalBody nomBody, ICollection<INominalFace> movingNomFaces, bool stepPastFillets = true)
        {
            List<IsolatedVertexGroup> listOfIsolatedGroups = new List<IsolatedVertexGroup>();
            List<INominalFace> analyzeTheseFaces = new List<INominalFace>();
            // Duplicates are filtered with List.Contains, so each face is analysed once, though
            // the cost grows quadratically with the number of collected faces.
            foreach (INominalFace thisFace in movingNomFaces)
            {
                // add theFace itself
                if (!analyzeTheseFaces.Contains(thisFace))
                {
                    analyzeTheseFaces.Add(thisFace);
                }
                foreach (INominalFace adjFace in thisFace.AdjacentFaces)
                {
                    if (!analyzeTheseFaces.Contains(adjFace))
                    {
                        analyzeTheseFaces.Add(adjFace);
                        IFilletInfo inf = adjFace.ModelerFace.FilletInfo;

                        // Stepping past a fillet happens only when that fillet is first collected
                        // here, so a fillet already in the list, such as a moving face itself,
                        // does not pull in its neighbours.
                        if (stepPastFillets && Fillet3DHelper.IsFilletFace(adjFace))
                        {
                            foreach (INominalFace nextFace in adjFace.AdjacentFaces)
                            {
                                if (!analyzeTheseFaces.Contains(nextFace))
                                {
                                    analyzeTheseFaces.Add(nextFace);
                                }
                            }
                        }
                    }
                }
            }
            foreach (INominalFace thisFace in analyzeTheseFaces)
            {
                // Deleted faces are skipped, and faces without isolated vertices produce no group.
                if (thisFace.IsDeleted == false)
                {
                    Set<IVertex> thisSet = OblaLio.Modeler.FaceHelper.GetIsolatedVertices(thisFace.ModelerFace);
                    if (thisSet.Count > 0)
                    {
                        List<Tuple<Point3D, Direction>> thisList = new List<Tuple<Point3D, Direction>>();
                        foreach (IVertex thisVertex in thisSet)
                        {
                            Point3D pointWorldSpace = thisVertex.Position;
                            Direction inOrOutNormal = thisFace.ModelerFace.ProjectPoint(pointWorldSpace).Normal;
                            // For an occurrence face, the position and normal taken from its
                            // modeler face are mapped by the transform from the master.
                            if (thisFace is INominalFaceOcc)
                            {
                                Matrix m = TransformOcc.GetTransformFromMaster(thisFace);
                                pointWorldSpace = m * pointWorldSpace;
                                inOrOutNormal = m * inOrOutNormal;
                            }

                            thisList.Add(new Tuple<Point3D, Direction>(pointWorldSpace, inOrOutNormal));

                        }
                        IsolatedVertexGroup thisVertexGroup = new IsolatedVertexGroup(thisFace, thisList);
                        listOfIsolatedGroups.Add(thisVertexGroup);
                    }
                }
            }
            return listOfIsolatedGroups;
        }
    }
}
