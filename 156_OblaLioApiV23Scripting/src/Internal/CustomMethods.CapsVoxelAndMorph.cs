/*
 * Scripting entry points that reshape triangle meshes: they replace two cap regions by pushing
 * nearby vertices onto a tube around a path, voxelize a mesh and compare a mass-property entry,
 * carry or blend vertex positions from one mesh to another, warp points by a stored displacement
 * field, morph with fixed and control selections, and draw visual breakpoints. Each method unwraps
 * scripting handles to internal objects and then reads the ConnectedMesh from the mesh's display.
 * When that display or its ConnectedMesh is missing, the method does nothing, or returns null or
 * false. Where a method builds geometry, it adds it as a new mesh under the parent of the input or
 * master mesh. The cap methods also swap that geometry into the input mesh, and some methods run
 * their work inside a named command through Session.Current.ExecuteCommand.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Selection;
using Point = OblaLio.Api.V23.Geometry.Point;
using Window = OblaLio.Api.V23.Window;
using Matrix = OblaLio.Api.V23.Geometry.Matrix;
using Vector = OblaLio.Api.V23.Geometry.Vector;

namespace OblaLio.Api.V23.Scripting.Internal
{
    public static partial class CustomMethods
    {
        /// <summary>
        /// Finds a closed edge loop through the facet under each of the two mesh points and gathers
        /// the faces around both loops. It then moves those faces' vertices to distance radius from
        /// the path and subdivides the region twice, replacing the input mesh's geometry with the
        /// result. Nothing changes if a point lies on an edge or vertex, if no closed loop is
        /// found, or if either loop does not fit to a single curve. All mesh work runs inside a
        /// command named "capping".
        /// </summary>
        static public void ReplaceCapsWithSpheres(IDesignMesh mesh, IDesignMesh sphere1, IDesignMesh sphere2, IDesignPath path, double radius)
        {
            // The handles are unwrapped outside the command; the Task delegate captures these
            // locals and reads them when the command runs.
            OblaLio.IMesh meshImpl = DocObjectGeneral.Unwrap("mesh", mesh) as OblaLio.IMesh;
            OblaLio.IMeshPoint mp1Impl = DocObjectGeneral.Unwrap("Sphere1", sphere1) as OblaLio.IMeshPoint;
            OblaLio.IMeshPoint mp2Impl = DocObjectGeneral.Unwrap("Sphere2", sphere2) as OblaLio.IMeshPoint;
            OblaLio.Sketch.ISketchCurve pathImpl = DocObjectGeneral.Unwrap("path", path) as OblaLio.Sketch.ISketchCurve;
            bool success = false;

            // success is written inside the delegate only after every step has run, so it stays
            // false on any early exit inside.
            OblaLio.UserInterface.Session.Current.ExecuteCommand("capping", new OblaLio.Task(delegate
            {


                OblaLio.UserInterface.MeshDisplay md = (OblaLio.UserInterface.MeshDisplay)OblaLio.UserInterface.GraphicsSceneContext.GetMeshDisplay(meshImpl);
                // dot is passed unchanged as the threshold of every SelectIsoEdgeLoop call, and
                // tol is the tolerance for both polyline fits.
                double dot = 0.984;
                double tol = OblaLio.Geometry.Accuracy.FitTolerance;

                if (md != null && md.ConnectedMesh != null)
                {
                    OblaLio.ConnectedMesh cm = md.ConnectedMesh;
                    HashSet<int> faceIdsOfCap = null;
                    OblaLio.Geometry.Point3D[] polylineOfCap = null;
                    int faceIdOfSphere1=-1, faceIdOfSphere2=-1;
                    // Only a point whose code is neither Edge nor Vertex contributes its
                    // FacetIndex; otherwise the face id stays -1, the matching loop set stays
                    // null, and the later check skips all edits.
                    if (mp1Impl.Code!= OblaLio.MeshPointCode.Edge && mp1Impl.Code != OblaLio.MeshPointCode.Vertex)
                        faceIdOfSphere1 = mp1Impl.FacetIndex;
                    if (mp2Impl.Code != OblaLio.MeshPointCode.Edge && mp2Impl.Code != OblaLio.MeshPointCode.Vertex)
                        faceIdOfSphere2 = mp2Impl.FacetIndex;

                    if (faceIdOfSphere1 != -1)
                    {
                        // Each of the picked face's three edges seeds one iso edge loop; each
                        // result pairs a list of ids (First) with the loop's polyline points
                        // (Second).
                        int[] indicesOriginal1 = new int[] { cm.Faces[faceIdOfSphere1].E0, cm.Faces[faceIdOfSphere1].E1, cm.Faces[faceIdOfSphere1].E2 };
                        OblaLio.Collections.Pair<int[], OblaLio.Geometry.Point3D[]>[] isoEdgeSelects1 = new OblaLio.Collections.Pair<int[], OblaLio.Geometry.Point3D[]>[3];
                        for (int i = 0; i < 3; ++i)
                        {
                            cm.SelectIsoEdgeLoop(indicesOriginal1[i], dot, out isoEdgeSelects1[i]);
                        }
                        double minDist = double.MaxValue;
                        int s1 = -1;
                        for (int i = 0; i < 3; ++i)
                        {
                            var pointes = isoEdgeSelects1[i].Second;
                            // A loop counts only when its first and last points coincide exactly,
                            // so open loops are ignored. Among the closed ones, the smallest
                            // summed segment length wins: closed lengths 12.0 and 9.5 with an open
                            // third loop give s1 = the index of the 9.5 loop. Because the
                            // comparison is strict, a tie keeps the earlier index.
                            if (OblaLio.Geometry.Point3D.GetDistanceOfTwoPoints(pointes[0], pointes[pointes.Length - 1]) == 0)
                            {
                                double distance = 0;
                                for (int j = 1; j < pointes.Length; ++j)
                                {
                                    distance += OblaLio.Geometry.Point3D.GetDistanceOfTwoPoints(pointes[j - 1], pointes[j]);
                                }
                                if (distance < minDist)
                                {
                                    minDist = distance;
                                    s1 = i;
                                }
                            }
                        }
                        // With no closed loop, s1 stays -1 and faceIdsOfCap stays null. Otherwise
                        // the set holds the loop's First ids, which the neighborhood step later
                        // reads as indices into cm.Edges.
                        if (s1 != -1)
                        {
                            faceIdsOfCap = new HashSet<int>(isoEdgeSelects1[s1].First);
                            polylineOfCap = isoEdgeSelects1[s1].Second;
                        }
                    }

                    HashSet<int> faceIdsOfSphere = null;
                    OblaLio.Geometry.Point3D[] polylineOfSphere = null;
                    if (faceIdOfSphere2 != -1)
                    {
                        // The same closed-and-shortest loop choice is made for the second point's
                        // facet, and its result goes to faceIdsOfSphere and polylineOfSphere.
                        int[] indicesOriginal1 = new int[] { cm.Faces[faceIdOfSphere2].E0, cm.Faces[faceIdOfSphere2].E1, cm.Faces[faceIdOfSphere2].E2 };
                        OblaLio.Collections.Pair<int[], OblaLio.Geometry.Point3D[]>[] isoEdgeSelects1 = new OblaLio.Collections.Pair<int[], OblaLio.Geometry.Point3D[]>[3];
                        for (int i = 0; i < 3; ++i)
                        {
                            cm.SelectIsoEdgeLoop(indicesOriginal1[i], dot, out isoEdgeSelects1[i]);
                        }
                        double minDist = double.MaxValue;
                        int s1 = -1;
                        for (int i = 0; i < 3; ++i)
                        {
                            var pointes = isoEdgeSelects1[i].Second;
                            if (OblaLio.Geometry.Point3D.GetDistanceOfTwoPoints(pointes[0], pointes[pointes.Length - 1]) == 0)
                            {
                                double distance = 0;
                                for (int j = 1; j < pointes.Length; ++j)
                                {
                                    distance += OblaLio.Geometry.Point3D.GetDistanceOfTwoPoints(pointes[j - 1], pointes[j]);
                                }
                                if (distance < minDist)
                                {
                                    minDist = distance;
                                    s1 = i;
                                }
                            }
                        }
                        if (s1 != -1)
                        {
                            faceIdsOfSphere = new HashSet<int>(isoEdgeSelects1[s1].First);
                            polylineOfSphere = isoEdgeSelects1[s1].Second;
                        }
                    }

                    if(faceIdsOfCap !=null && faceIdsOfSphere != null)
                    {
                        // Both polylines are fitted with the bisector method; the edit continues
                        // only when each fit yields exactly one curve, so a loop that breaks into
                        // several pieces at tol stops the method.
                        var curveOfCap = OblaLio.Modeler.FitCurveHelper.FitPolyline(polylineOfCap, tol, OblaLio.Modeler.FitCurveHelper.FitMethod.Bisector);
                        var curveOfSphere = OblaLio.Modeler.FitCurveHelper.FitPolyline(polylineOfSphere, tol, OblaLio.Modeler.FitCurveHelper.FitMethod.Bisector);
                        if (curveOfCap.Count ==1 && curveOfSphere.Count == 1)
                        {
                            // Through the ref parameter, neighborhoodFaces collects the facets
                            // around both endpoints of every edge in both loops; the HashSet drops
                            // facets reached from shared vertices more than once.
                            HashSet<int> neighborhoodFaces = new HashSet<int>();
                            foreach (int i in faceIdsOfCap)
                            {
                                var edge = cm.Edges[i];
                                cm.GetFacetsFromVertex(edge.Start, ref neighborhoodFaces);
                                cm.GetFacetsFromVertex(edge.End, ref neighborhoodFaces);
                            }
                            foreach (int i in faceIdsOfSphere)
                            {
                                var edge = cm.Edges[i];
                                cm.GetFacetsFromVertex(edge.Start, ref neighborhoodFaces);
                                cm.GetFacetsFromVertex(edge.End, ref neighborhoodFaces);
                            }
                            // FillHoleInSelection and then ShrinkSelection turn the neighborhood
                            // into the face set whose corners will move. The corner ids are
                            // gathered into a HashSet, so a vertex shared by several faces is
                            // moved once.
                            var filledFaces = cm.FillHoleInSelection(neighborhoodFaces);
                            filledFaces = cm.ShrinkSelection(filledFaces);
                            HashSet<int> vertexIdList = new HashSet<int>();
                            foreach (int i in filledFaces)
                            {
                                vertexIdList.Add(cm.Faces[i].V0);
                                vertexIdList.Add(cm.Faces[i].V1);
                                vertexIdList.Add(cm.Faces[i].V2);
                            }
                            int curIdx = 0;
                            // vertexPosition is filled in the HashSet's enumeration order, and
                            // ReplaceVertices gets the ids from ToArray of the same unchanged set,
                            // so index k of both arrays refers to the same vertex.
                            OblaLio.Geometry.Point3D[] vertexPosition = new OblaLio.Geometry.Point3D[vertexIdList.Count];
                            foreach (int i in vertexIdList)
                            {
                                var oldPos = cm.Vertices[i].Position;
                                // Each vertex is projected onto the path and pushed along the ray
                                // from the foot point to exactly radius from it. A vertex 3 units
                                // from its foot with radius 2 ends up 2 units away on the same
                                // ray.
                                var projFoot = pathImpl.ProjectPoint(oldPos);
                                var newPos = projFoot + (oldPos - projFoot).Direction * radius;
                                vertexPosition[curIdx++] = newPos;

                            }
                            // From here on, edits go to newcm; cm is read again only for its face
                            // count.
                            OblaLio.ConnectedMesh newcm = cm.ReplaceVertices(OblaLio.Collections.CollectionHelper.ToArray(vertexIdList), vertexPosition, false);
                            int[] triMap = null;
                            // triInMap holds three entries per face of the mesh before
                            // subdivision, and triMap is assigned through the ref argument of the
                            // first SubDivide.
                            int[] triInMap = new int[cm.FaceCount() * 3];
                            var facesToSubdivide = newcm.ExpandSelection(neighborhoodFaces);
                            // The angle argument 180.0 / 1.0 * π / 180 evaluates to π radians.
                            // This first pass subdivides the expanded neighborhood and fills
                            // triMap.
                            newcm = newcm.SubDivide(false, false, 180.0 / 1.0 * System.Math.PI / 180, facesToSubdivide, null, null, null, ref triMap, false, triInMap, null);

                            // triInMap is resized to three entries per face of the once-subdivided
                            // mesh before the second pass. That pass subdivides the faces listed
                            // in triMap from the first pass, with the ninth argument set to true.
                            triInMap = new int[newcm.FaceCount() * 3];
                            newcm = newcm.SubDivide(false, false, 180.0 / 1.0 * System.Math.PI / 180, new HashSet<int>(triMap), null, null, null, ref triMap, true, triInMap, null);
                            // The new mesh is created under the input's parent, its persistent
                            // region named selections are moved from meshImpl (point selections
                            // are not), and ReplaceMeshGeometry is then called with newMesh and
                            // meshImpl.
                            OblaLio.IMesh newMesh = OblaLio.UserInterface.GraphicsSceneContext.CreateMesh(meshImpl.Parent, newcm);
                            OblaLio.NamedSelectionHelper.ReplaceMeshParentforPersistentMeshPoints(meshImpl, newMesh, transferregionNS: true, transferPointNS: false);
                            OblaLio.Commands.MeshBodyHelper.ReplaceMeshGeometry(newMesh, meshImpl, null);




                            success = true;



                        }



                    }

                }



            }));




        }

        /// <summary>
        /// Runs the same loop selection, vertex push and two subdivision passes directly, without
        /// wrapping them in a command, and returns the wrapped new mesh. It returns null when the
        /// display is missing, a point is on an edge or vertex, no closed loop is found, or a fit
        /// gives more than one curve. It calls ReplaceVertices with two arguments and transfers no
        /// region named selections.
        /// </summary>
        static public IDesignMesh ReplaceCapsWithSpheresOld(IDesignMesh mesh, IDesignMesh sphere1, IDesignMesh sphere2, IDesignPath path, double radius)
        {
            OblaLio.IMesh meshImpl = DocObjectGeneral.Unwrap("mesh", mesh) as OblaLio.IMesh;
            OblaLio.IMeshPoint mp1Impl = DocObjectGeneral.Unwrap("Sphere1", sphere1) as OblaLio.IMeshPoint;
            OblaLio.IMeshPoint mp2Impl = DocObjectGeneral.Unwrap("Sphere2", sphere2) as OblaLio.IMeshPoint;
            // The mesh display is read here, before path is unwrapped, and before any command
            // context.
            OblaLio.UserInterface.MeshDisplay md = (OblaLio.UserInterface.MeshDisplay)OblaLio.UserInterface.GraphicsSceneContext.GetMeshDisplay(meshImpl);
            OblaLio.Sketch.ISketchCurve pathImpl = DocObjectGeneral.Unwrap("path", path) as OblaLio.Sketch.ISketchCurve;


            double dot = 0.984;
            double tol = OblaLio.Geometry.Accuracy.FitTolerance;
            if (md != null && md.ConnectedMesh != null)
            {
                OblaLio.ConnectedMesh cm = md.ConnectedMesh;
                HashSet<int> faceIdsOfCap = null;
                OblaLio.Geometry.Point3D[] polylineOfCap = null;
                int faceIdOfSphere1 = -1, faceIdOfSphere2 = -1;
                if (mp1Impl.Code != OblaLio.MeshPointCode.Edge && mp1Impl.Code != OblaLio.MeshPointCode.Vertex)
                    faceIdOfSphere1 = mp1Impl.FacetIndex;
                if (mp2Impl.Code != OblaLio.MeshPointCode.Edge && mp2Impl.Code != OblaLio.MeshPointCode.Vertex)
                    faceIdOfSphere2 = mp2Impl.FacetIndex;

                if (faceIdOfSphere1 != -1)
                {
                    int[] indicesOriginal1 = new int[] { cm.Faces[faceIdOfSphere1].E0, cm.Faces[faceIdOfSphere1].E1, cm.Faces[faceIdOfSphere1].E2 };
                    OblaLio.Collections.Pair<int[], OblaLio.Geometry.Point3D[]>[] isoEdgeSelects1 = new OblaLio.Collections.Pair<int[], OblaLio.Geometry.Point3D[]>[3];
                    for (int i = 0; i < 3; ++i)
                    {
                        cm.SelectIsoEdgeLoop(indicesOriginal1[i], dot, out isoEdgeSelects1[i]);
                    }
                    double minDist = double.MaxValue;
                    int s1 = -1;
                    for (int i = 0; i < 3; ++i)
                    {
                        var pointes = isoEdgeSelects1[i].Second;
                        if (OblaLio.Geometry.Point3D.GetDistanceOfTwoPoints(pointes[0], pointes[pointes.Length - 1]) == 0)
                        {
                            double distance = 0;
                            for (int j = 1; j < pointes.Length; ++j)
                            {
                                distance += OblaLio.Geometry.Point3D.GetDistanceOfTwoPoints(pointes[j - 1], pointes[j]);
                            }
                            if (distance < minDist)
                            {
                                minDist = distance;
                                s1 = i;
                            }
                        }
                    }
                    if (s1 != -1)
                    {
                        faceIdsOfCap = new HashSet<int>(isoEdgeSelects1[s1].First);
                        polylineOfCap = isoEdgeSelects1[s1].Second;
                    }
                }

                HashSet<int> faceIdsOfSphere = null;
                OblaLio.Geometry.Point3D[] polylineOfSphere = null;
                if (faceIdOfSphere2 != -1)
                {
                    int[] indicesOriginal1 = new int[] { cm.Faces[faceIdOfSphere2].E0, cm.Faces[faceIdOfSphere2].E1, cm.Faces[faceIdOfSphere2].E2 };
                    OblaLio.Collections.Pair<int[], OblaLio.Geometry.Point3D[]>[] isoEdgeSelects1 = new OblaLio.Collections.Pair<int[], OblaLio.Geometry.Point3D[]>[3];
                    for (int i = 0; i < 3; ++i)
                    {
                        cm.SelectIsoEdgeLoop(indicesOriginal1[i], dot, out isoEdgeSelects1[i]);
                    }
                    double minDist = double.MaxValue;
                    int s1 = -1;
                    for (int i = 0; i < 3; ++i)
                    {
                        var pointes = isoEdgeSelects1[i].Second;
                        if (OblaLio.Geometry.Point3D.GetDistanceOfTwoPoints(pointes[0], pointes[pointes.Length - 1]) == 0)
                        {
                            double distance = 0;
                            for (int j = 1; j < pointes.Length; ++j)
                            {
                                distance += OblaLio.Geometry.Point3D.GetDistanceOfTwoPoints(pointes[j - 1], pointes[j]);
                            }
                            if (distance < minDist)
                            {
                                minDist = distance;
                                s1 = i;
                            }
                        }
                    }
                    if (s1 != -1)
                    {
                        faceIdsOfSphere = new HashSet<int>(isoEdgeSelects1[s1].First);
                        polylineOfSphere = isoEdgeSelects1[s1].Second;
                    }
                }

                if(faceIdsOfCap !=null && faceIdsOfSphere != null)
                {
                    var curveOfCap = OblaLio.Modeler.FitCurveHelper.FitPolyline(polylineOfCap, tol, OblaLio.Modeler.FitCurveHelper.FitMethod.Bisector);
                    var curveOfSphere = OblaLio.Modeler.FitCurveHelper.FitPolyline(polylineOfSphere, tol, OblaLio.Modeler.FitCurveHelper.FitMethod.Bisector);
                    if (curveOfCap.Count ==1 && curveOfSphere.Count == 1)
                    {
                        HashSet<int> neighborhoodFaces = new HashSet<int>();
                        foreach (int i in faceIdsOfCap)
                        {
                            var edge = cm.Edges[i];
                            cm.GetFacetsFromVertex(edge.Start, ref neighborhoodFaces);
                            cm.GetFacetsFromVertex(edge.End, ref neighborhoodFaces);
                        }
                        foreach (int i in faceIdsOfSphere)
                        {
                            var edge = cm.Edges[i];
                            cm.GetFacetsFromVertex(edge.Start, ref neighborhoodFaces);
                            cm.GetFacetsFromVertex(edge.End, ref neighborhoodFaces);
                        }
                        var filledFaces = cm.FillHoleInSelection(neighborhoodFaces);
                        filledFaces = cm.ShrinkSelection(filledFaces);
                        HashSet<int> vertexIdList = new HashSet<int>();
                        foreach (int i in filledFaces)
                        {
                            vertexIdList.Add(cm.Faces[i].V0);
                            vertexIdList.Add(cm.Faces[i].V1);
                            vertexIdList.Add(cm.Faces[i].V2);
                        }
                        int curIdx = 0;
                        OblaLio.Geometry.Point3D[] vertexPosition = new OblaLio.Geometry.Point3D[vertexIdList.Count];
                        foreach(int i in vertexIdList)
                        {
                            var oldPos = cm.Vertices[i].Position;
                            var projFoot = pathImpl.ProjectPoint(oldPos);
                            var newPos = projFoot + (oldPos - projFoot).Direction * radius;
                            vertexPosition[curIdx++] = newPos;

                        }
                        // ReplaceVertices gets the same ids and positions as above but without the
                        // third argument used in the command-based method.
                        OblaLio.ConnectedMesh newcm = cm.ReplaceVertices(OblaLio.Collections.CollectionHelper.ToArray(vertexIdList), vertexPosition);
                        int[] triMap = null;
                        int[] triInMap = new int[cm.FaceCount() * 3];
                        var facesToSubdivide = newcm.ExpandSelection(neighborhoodFaces);
                        newcm = newcm.SubDivide(false, false, 180.0 / 1.0 * System.Math.PI / 180, facesToSubdivide, null, null, null, ref triMap, false, triInMap, null);

                        triInMap = new int[newcm.FaceCount() * 3];
                        newcm = newcm.SubDivide(false, false, 180.0 / 1.0 * System.Math.PI / 180, new HashSet<int>(triMap), null, null, null, ref triMap, true, triInMap, null);
                        OblaLio.IMesh newMesh = OblaLio.UserInterface.GraphicsSceneContext.CreateMesh(meshImpl.Parent, newcm);
                        // With transferregionNS false, region named selections stay with meshImpl;
                        // the point-selection flag is left at its default.
                        OblaLio.NamedSelectionHelper.ReplaceMeshParentforPersistentMeshPoints(meshImpl, newMesh, transferregionNS: false);
                        OblaLio.Commands.MeshBodyHelper.ReplaceMeshGeometry(newMesh, meshImpl);




                        // The returned handle wraps the newly created mesh; meshImpl also had its
                        // geometry replaced on the previous line.
                        return DesignMeshGeneral.Wrap(newMesh);



                    }



                }




            }

            // Any failed check above falls through to null without changing the mesh.
            return null;

        }


        /// <summary>
        /// Builds a voxelized copy of the mesh in world placement, adds it as a new mesh, and
        /// reports through localRatio the ratio of mass-property entry 1 of the mesh to that of its
        /// voxelized copy. The out values start as false, 0.0 and -1.0, so a missing display
        /// returns these unchanged.
        /// </summary>
        static public void VoxelizeMesh(IDesignMesh designMesh, double voxelLength, out bool useProjection, out double voxelArea, out double localRatio)
        {

            useProjection = false;
            voxelArea = 0.0;
            localRatio = -1.0;
            OblaLio.IMesh mesh = DocObjectGeneral.Unwrap("designMesh", designMesh) as OblaLio.IMesh;
            // The display is looked up on the master mesh, so occurrences share the master's
            // ConnectedMesh, and placement is applied separately below.
            OblaLio.IMesh masterMesh = OblaLio.Occurrence.GetMaster<OblaLio.IMesh>(mesh);
            OblaLio.UserInterface.MeshDisplay md = (OblaLio.UserInterface.MeshDisplay)OblaLio.UserInterface.GraphicsSceneContext.GetMeshDisplay(masterMesh);
            if (md != null && md.ConnectedMesh != null)
            {
                // The tracker is created with 30 as its step count, stepped once here, and handed
                // to the voxelizer. The using block disposes it when the work ends.
                using (OblaLio.ProgressTrackerTask progressTask = new OblaLio.ProgressTrackerTask("Voxelizing " + OblaLio.CaptionHelper.GetName(mesh), 30, OblaLio.ProgressTrackerTask.Options.PopupWithDelay))
                {
                    progressTask.Step();
                    OblaLio.ConnectedMesh cm = md.ConnectedMesh;
                    // The world transform is MasterTransform, multiplied by TransformFromMaster
                    // for an occurrence. TransformVertices is skipped when the product is the
                    // identity, so cm then stays the display's own mesh.
                    OblaLio.Geometry.Matrix transformMatrix = masterMesh.MasterTransform;

                    if (mesh is OblaLio.IMeshOcc)
                    {
                        OblaLio.IMeshOcc meshOcc = mesh as OblaLio.IMeshOcc;
                        transformMatrix *= meshOcc.TransformFromMaster;
                    }
                    if (!transformMatrix.IsIdentity)
                        cm = cm.TransformVertices(null, transformMatrix);
                    OblaLio.Geometry.Box bbox = cm.BoundingBox;
                    if (!useProjection)
                    {
                        //Voxel
                        double xLen = bbox.Max.X - bbox.Min.X;
                        double yLen = bbox.Max.Y - bbox.Min.Y;
                        double zLen = bbox.Max.Z - bbox.Min.Z;
                        // Each grid dimension is ceil(extent / voxelLength) + 1. An extent of 10.2
                        // with voxelLength 1 gives ceil(10.2) + 1 = 12 voxels, and a flat axis
                        // with extent 0 still gets 1.
                        int voxelDimX = (int)System.Math.Ceiling(xLen / voxelLength) + 1;
                        int voxelDimY = (int)System.Math.Ceiling(yLen / voxelLength) + 1;
                        int voxelDimZ = (int)System.Math.Ceiling(zLen / voxelLength) + 1;

                        OblaLio.ConnectedMesh voxelizedMesh = cm.CreateVoxelizedVertsion(bbox.Min, voxelDimX, voxelDimY, voxelDimZ, refVoxelSize: voxelLength,
                            (OblaLio.IProgressTrackerTask)progressTask);

                        // One five-entry array is reused: it first receives the voxelized mesh's
                        // properties, whose entry 1 is kept in voxelArea, and is then overwritten
                        // by cm's. localRatio is cm's entry 1 over the voxel value: 4.0 against
                        // 5.0 gives 0.8.
                        double[] moments = new double[5];
                        voxelizedMesh.TryGetMassProperties(moments);
                        voxelArea = moments[1];
                        cm.TryGetMassProperties(moments);
                        localRatio = moments[1] / voxelArea;


                        if (voxelizedMesh != null)
                        {
                            // The voxelized mesh goes under the master's parent and is named from
                            // voxelLength times 1000, so voxelLength 0.5 gives "VoxelMesh 500 mm".
                            OblaLio.IMesh voxelizedDoc = OblaLio.UserInterface.GraphicsSceneContext.CreateMesh(masterMesh.Parent, voxelizedMesh);
                            OblaLio.CaptionHelper.SetName(voxelizedDoc, "VoxelMesh " + voxelLength * 1000 + " mm");
                            if (mesh is OblaLio.IMeshOcc)
                            {
                                voxelizedDoc = OblaLio.Occurrence.GetEquivalentOccurrence<OblaLio.IMesh>(mesh, voxelizedDoc);
                            }
                        }

                    }
                    else
                    {
                        OblaLio.ConnectedMesh cmX = cm.Clone(true);
                        double projectedArea = 0.0;
                        double[] moments = new double[5];
                        OblaLio.Geometry.Point3D[] pts = new OblaLio.Geometry.Point3D[cm.VertexCount()];
                        for (int m = 0; m < 3; ++m)
                        {
                            for (int n = 0; n < cm.VertexCount(); ++n)
                            {
                                pts[n] = cm.Vertices[n].Position;
                                if (m == 0) pts[n].X = 0;
                                else if (m == 1) pts[n].Y = 0;
                                else pts[n].Z= 0;
                            }
                            cmX.AdjustVerticesInPlace(pts);
                            cmX.TryGetMassProperties(moments, true, false);
                            projectedArea += moments[1];

                        }
                        cm.TryGetMassProperties(moments, true, false);
                        localRatio = moments[1] / projectedArea;
                    }
                }


            }


        }

        /// <summary>
        /// Moves each vertex of the original mesh to its closest point on the deformed mesh and
        /// adds the moved copy as a new mesh under the original's parent. It returns true only when
        /// both displays exist and the two meshes have different vertex counts; every other case
        /// returns false without creating anything.
        /// </summary>
        static public bool VoxelizeTransformPoints(IDesignMesh originalMesh, IDesignMesh deformedMesh)
        {

            OblaLio.IMesh originalMeshImpl = DocObjectGeneral.Unwrap("designMesh", originalMesh) as OblaLio.IMesh;
            OblaLio.IMesh deformedMeshImpl = DocObjectGeneral.Unwrap("designMesh", deformedMesh) as OblaLio.IMesh;
            OblaLio.UserInterface.MeshDisplay originalMD = (OblaLio.UserInterface.MeshDisplay)OblaLio.UserInterface.GraphicsSceneContext.GetMeshDisplay(originalMeshImpl);
            OblaLio.UserInterface.MeshDisplay deformedMD = (OblaLio.UserInterface.MeshDisplay)OblaLio.UserInterface.GraphicsSceneContext.GetMeshDisplay(deformedMeshImpl);
            if (deformedMD != null && deformedMD.ConnectedMesh != null)
            {
                if (originalMD != null && originalMD.ConnectedMesh != null)
                {
                    OblaLio.ConnectedMesh cmOriginal = originalMD.ConnectedMesh;
                    OblaLio.ConnectedMesh cmDeformed = deformedMD.ConnectedMesh;
                    if (cmOriginal.VertexCount() != cmDeformed.VertexCount())
                    {
                        // pts lists the original vertex positions in index order, so resultPts[i]
                        // from the closest-point search belongs to original vertex i.
                        OblaLio.Geometry.Point3D[] pts = new OblaLio.Geometry.Point3D[cmOriginal.VertexCount()];
                        for(int i =0; i< cmOriginal.VertexCount(); ++i)
                        {
                            pts[i] = cmOriginal.Vertices[i].Position;
                        }
                        OblaLio.Geometry.Point3D[] resultPts = new OblaLio.Geometry.Point3D[cmOriginal.VertexCount()];
                        double[] parameters = new double[cmOriginal.VertexCount()];
                        cmDeformed.ComputeClosestPointsBVH(pts, resultPts, parameters);
                        // The copy keeps the original's connectivity; AdjustVerticesInPlace then
                        // sets every vertex to its closest point on the deformed surface.
                        OblaLio.ConnectedMesh morphedMesh = cmOriginal.Clone(true);
                        morphedMesh.AdjustVerticesInPlace(resultPts);
                        OblaLio.IMesh newMesh = OblaLio.UserInterface.GraphicsSceneContext.CreateMesh(originalMeshImpl.Parent, morphedMesh);
                        return true;

                    }

                }


            }



            return false;




        }

        /// <summary>
        /// Blends each original vertex toward the deformed vertex with the same index by percentage
        /// and returns the blended copy as a new mesh, or null when either display is missing.
        /// Vertices pair by index, so the deformed mesh needs at least as many vertices as the
        /// original, in matching order.
        /// </summary>
        static public IDesignMesh VoxelizeMorphMesh(IDesignMesh originalMesh, IDesignMesh deformedMesh, double percentage)

        {
            OblaLio.IMesh originalMeshImpl = DocObjectGeneral.Unwrap("designMesh", originalMesh) as OblaLio.IMesh;
            OblaLio.IMesh deformedMeshImpl = DocObjectGeneral.Unwrap("designMesh", deformedMesh) as OblaLio.IMesh;

            OblaLio.UserInterface.MeshDisplay originalMD = (OblaLio.UserInterface.MeshDisplay)OblaLio.UserInterface.GraphicsSceneContext.GetMeshDisplay(originalMeshImpl);
            OblaLio.UserInterface.MeshDisplay deformedMD = (OblaLio.UserInterface.MeshDisplay)OblaLio.UserInterface.GraphicsSceneContext.GetMeshDisplay(deformedMeshImpl);

            if (originalMD != null && originalMD.ConnectedMesh != null && deformedMD != null && deformedMD.ConnectedMesh != null)
            {
                OblaLio.ConnectedMesh cmOriginal = originalMD.ConnectedMesh;
                OblaLio.ConnectedMesh cmDeformed = deformedMD.ConnectedMesh;
                OblaLio.Geometry.Point3D[] resultPts = new OblaLio.Geometry.Point3D[cmOriginal.VertexCount()];
                for (int i = 0; i < cmOriginal.VertexCount(); ++i)
                {
                    // The blend is linear: original x = 2 and deformed x = 6 with percentage 0.25
                    // give 2 + 4 · 0.25 = 3. Percentage 0 reproduces the original and 1 the
                    // deformed mesh, while values outside 0 to 1 extrapolate.
                    resultPts[i] = cmOriginal.Vertices[i].Position + (cmDeformed.Vertices[i].Position - cmOriginal.Vertices[i].Position) * percentage;
                }
                // ReplaceVertices gets no id list and a position for every vertex in index order,
                // and the result keeps the original's faces.
                OblaLio.ConnectedMesh result = cmOriginal.ReplaceVertices(null, resultPts);
                OblaLio.IMesh newMesh = OblaLio.UserInterface.GraphicsSceneContext.CreateMesh(originalMeshImpl.Parent, result);

                return DesignMeshGeneral.Wrap(newMesh);
            }
            return null;
        }

        /// <summary>
        /// Moves the given points with the displacement field stored on the mesh's single
        /// vertex-displacement child. The work runs inside a "Warp Points" command, and visual
        /// breakpoints show the input points in blue, the warped points in red, and green segments
        /// from each input to its warped result. resultPoints receives whatever warpedPoints holds
        /// after ExecuteCommand returns and stays null when the checks inside fail.
        /// </summary>
        static public void WarpPoints(IDesignMesh originalMesh, Point[] thePts,out OblaLio.Geometry.Point3D[] resultPoints, double percentage = 1.0, double epsilon = -1)

        {

            OblaLio.Geometry.Point3D[] warpedPoints = null;

            OblaLio.UserInterface.Session.Current.ExecuteCommand("Warp Points", new OblaLio.Task(
                delegate()
                {
                    OblaLio.IMesh originalMeshImpl = DocObjectGeneral.Unwrap("designMesh", originalMesh) as OblaLio.IMesh;
                    OblaLio.Geometry.Point3D[] points = OblaLio.Collections.CollectionHelper.ToArray(Point.Unwrap("points", thePts));

                    OblaLio.UserInterface.MeshDisplay originalMD = (OblaLio.UserInterface.MeshDisplay)OblaLio.UserInterface.GraphicsSceneContext.GetMeshDisplay(originalMeshImpl);
                    // Exactly one IVertexDisplacementAspect child is required; a mesh with none or
                    // with several leaves warpedPoints null.
                    var list = originalMeshImpl.GetChildren<OblaLio.IVertexDisplacementAspect>();

                    if (originalMD != null && originalMD.ConnectedMesh != null && list != null && list.Count == 1)
                    {

                        warpedPoints = new OblaLio.Geometry.Point3D[points.Length];
                        OblaLio.ConnectedMesh cmOriginal = originalMD.ConnectedMesh;
                        // Only the exact default -1 picks the mesh's average edge length; any
                        // other value, including 0 or another negative number, is passed as given.
                        double epsilonReal = epsilon == -1 ? cmOriginal.AverageEdgeLength() : epsilon;
                        // The displacement array is copied into a list and later turned back into
                        // an array for WarpPoints.
                        List<OblaLio.Geometry.Vector> disp = new List<OblaLio.Geometry.Vector>(OblaLio.Collections.CollectionHelper.GetFirstMember(list).DisplacementArray);
                        using (OblaLio.VisualBreakpoint vb = new OblaLio.VisualBreakpoint(OblaLio.VisualBreakpoint.MeshShellingShowSizeField))
                        {
                            OblaLio.Vector4f[] result = new OblaLio.Vector4f[points.Length];
                            for (int i = 0; i < points.Length; ++i)
                            {
                                // The float Vector4f copies with W = -3 exist only for display;
                                // WarpPoints still gets the double-precision points.
                                result[i].X = (float)points[i].X;
                                result[i].Y = (float)points[i].Y;
                                result[i].Z = (float)points[i].Z;
                                result[i].W = -3;
                            }
                            vb.AddPoints(result, -3, System.Drawing.Color.Blue);
                        }
                        // warpedPoints was sized to points.Length and is filled here,
                        // index-aligned with points, using percentage and the chosen epsilon.
                        cmOriginal.WarpPoints(disp.ToArray(), points, warpedPoints, percentage, epsilonReal);
                        using (OblaLio.VisualBreakpoint vb = new OblaLio.VisualBreakpoint(OblaLio.VisualBreakpoint.MeshShellingShowSizeField))
                        {
                            OblaLio.Vector4f[] result = new OblaLio.Vector4f[points.Length];
                            for (int i = 0; i < points.Length; ++i)
                            {
                                result[i].X = (float)warpedPoints[i].X;
                                result[i].Y = (float)warpedPoints[i].Y;
                                result[i].Z = (float)warpedPoints[i].Z;
                                result[i].W = -3;
                                vb.Add(points[i], warpedPoints[i], Color.Green, -3);
                            }

                            vb.AddPoints(result, -3, Color.Red);
                        }

                    }

                }));

            resultPoints = warpedPoints;


        }


        /// <summary>
        /// Turns the fixed and control selections into facet-id lists and morphs a copy of the mesh
        /// with the given transform. The morphed copy is added as a new mesh with the input's
        /// placement. The method returns null when the display is missing or when the selections do
        /// not both resolve to the display's ConnectedMesh.
        /// </summary>
        static public IDesignMesh ApplyMorph(IDesignMesh originalMesh, OblaLio.Api.V23.Scripting.Selection.ISelection fixedFaces, OblaLio.Api.V23.Scripting.Selection.ISelection controlFaces, int interpolator, Matrix transform)
        {
            OblaLio.IMesh mesh = DocObjectGeneral.Unwrap("designMesh", originalMesh) as OblaLio.IMesh;
            OblaLio.IMesh masterMesh = OblaLio.Occurrence.GetMaster<OblaLio.IMesh>(mesh);
            // origTrans starts from MasterTransform and, for an occurrence, is multiplied by
            // TransformFromMaster; it goes to CreateMesh along with the morphed copy.
            OblaLio.Geometry.Matrix origTrans = mesh.MasterTransform;
            if (mesh is OblaLio.Occurrence)
            {
                OblaLio.IMeshOcc mo = mesh as OblaLio.IMeshOcc;
                origTrans *= mo.TransformFromMaster;
            }


            OblaLio.UserInterface.MeshDisplay md = (OblaLio.UserInterface.MeshDisplay)OblaLio.UserInterface.GraphicsSceneContext.GetMeshDisplay(mesh);
            if (md != null && md.ConnectedMesh != null)
            {
                OblaLio.ConnectedMesh cm = md.ConnectedMesh;
                System.Collections.Generic.IList<int> range = null;
                System.Collections.Generic.IList<int> range1 = null;
                OblaLio.ConnectedMesh cmf = OblaLio.Commands.MorphHelper.GetFacetIds(
                    SelectionMethods.GetEvaluations(fixedFaces),
                    out range);
                // The && short-circuits, so the control selection is resolved only after the fixed
                // one returned a mesh. Both results must be the same object as cm when compared
                // with ==; otherwise the method returns null.
                if (cmf != null &&
                    OblaLio.Commands.MorphHelper.GetFacetIds(
                        SelectionMethods.GetEvaluations(controlFaces), out range1) == cmf
                    && cmf == cm)
                {
                    OblaLio.ConnectedMesh result = cm.Clone(true);
                    // interpolator is cast straight to the Morpher.Interpolator enum, and range
                    // and range1 are the facet ids from the fixed and control selections.
                    OblaLio.Morpher morpher = OblaLio.Morpher.Create(result, range, range1,(OblaLio.Morpher.Interpolator) interpolator);
                    // Morph changes result, the clone, rather than cm, and the transform is
                    // unwrapped from its scripting wrapper first.
                    morpher.Morph(WrapperHelper.RemoveWrapper(transform));
                    OblaLio.IMesh solution = OblaLio.UserInterface.GraphicsSceneContext.CreateMesh(masterMesh.Parent, result, origTrans);
                    if (mesh is OblaLio.Occurrence)
                    {
                        solution = OblaLio.Occurrence.GetEquivalentOccurrence<OblaLio.IMesh>(mesh, solution);
                    }
                    IDesignMesh ret = DesignMeshGeneral.Wrap(solution);
                    return ret;

                }
            }
            return null;
        }


        /// <summary>
        /// Works like ApplyMorph but resolves the selections to vertex ids and per-vertex
        /// parameters at the given offset. It drives the morph with the control parameters instead
        /// of a transform. It returns null under the same display and same-mesh checks.
        /// </summary>
        static public IDesignMesh ApplyMorphWithOffset(IDesignMesh originalMesh, OblaLio.Api.V23.Scripting.Selection.ISelection fixedFaces, double offset, OblaLio.Api.V23.Scripting.Selection.ISelection controlFaces, int interpolator)
        {
            OblaLio.IMesh mesh = DocObjectGeneral.Unwrap("designMesh", originalMesh) as OblaLio.IMesh;
            OblaLio.IMesh masterMesh = OblaLio.Occurrence.GetMaster<OblaLio.IMesh>(mesh);
            OblaLio.Geometry.Matrix origTrans = mesh.MasterTransform;
            if (mesh is OblaLio.Occurrence)
            {
                OblaLio.IMeshOcc mo = mesh as OblaLio.IMeshOcc;
                origTrans *= mo.TransformFromMaster;
            }


            OblaLio.UserInterface.MeshDisplay md = (OblaLio.UserInterface.MeshDisplay)OblaLio.UserInterface.GraphicsSceneContext.GetMeshDisplay(mesh);
            if (md != null && md.ConnectedMesh != null)
            {
                OblaLio.ConnectedMesh cm = md.ConnectedMesh;
                System.Collections.Generic.IList<int> vids0 = null;
                System.Collections.Generic.IList<double> vParams0 = null;
                System.Collections.Generic.IList<int> vids1 = null;
                System.Collections.Generic.IList<double> vParams1 = null;
                // GetVertexInfo fills the vertex ids and parameters for each selection, and the
                // same short-circuit and same-mesh test as in ApplyMorph follows.
                OblaLio.ConnectedMesh cmf = OblaLio.Commands.MorphHelper.GetVertexInfo(
                    SelectionMethods.TryGetEvaluations(fixedFaces), offset,
                    out vids0, out vParams0);
                if (cmf != null &&
                    OblaLio.Commands.MorphHelper.GetVertexInfo(
                        SelectionMethods.TryGetEvaluations(controlFaces), offset,
                        out vids1, out vParams1) == cmf
                    && cmf == cm)
                {

                    OblaLio.ConnectedMesh result = cm.Clone(true);
                    OblaLio.Morpher morpher = OblaLio.Morpher.Create(result,vids0, vids1, (OblaLio.Morpher.Interpolator) interpolator);
                    System.Collections.Generic.List<int> indices = new System.Collections.Generic.List<int>();
                    // Morph receives the control-vertex parameters and a new, empty indices list.
                    morpher.Morph(vParams1 , indices);

                    OblaLio.IMesh solution = OblaLio.UserInterface.GraphicsSceneContext.CreateMesh(masterMesh.Parent, result, origTrans);
                    if (mesh is OblaLio.Occurrence)
                    {
                        solution = OblaLio.Occurrence.GetEquivalentOccurrence<OblaLio.IMesh>(mesh, solution);
                    }
                    IDesignMesh ret = DesignMeshGeneral.Wrap(solution);

                    return ret;

                }
            }
            return null;
        }

        /// <summary>
        /// Draws one visual breakpoint that compares two meshes face by face. It shows the
        /// original's facets, then red and blue triangle outlines wherever the faces at the same
        /// index differ in vertex or edge ids, and, when vertex counts match, a dark grey segment
        /// from each original vertex to its deformed counterpart. Both handles must unwrap to
        /// IMeshOcc, since the direct casts throw otherwise, and both masters need a display.
        /// </summary>
        static public void ComputeMeshDifferenceInAspectRatio(IDesignMesh originalMesh, IDesignMesh deformedMesh)
        {
            OblaLio.IMesh originalMasterMesh = (OblaLio.Occurrence.GetMaster<OblaLio.IMesh>(  DocObjectGeneral.Unwrap("designMesh", originalMesh) as OblaLio.IMesh));
            OblaLio.IMesh deformedMasterMesh = (OblaLio.Occurrence.GetMaster<OblaLio.IMesh>(DocObjectGeneral.Unwrap("designMesh", deformedMesh) as OblaLio.IMesh));

            OblaLio.Geometry.Matrix originalTrans = ((OblaLio.IMeshOcc)DocObjectGeneral.Unwrap("designMesh", originalMesh)).TransformFromMaster;
            OblaLio.Geometry.Matrix deformedTrans = ((OblaLio.IMeshOcc)DocObjectGeneral.Unwrap("designMesh", deformedMesh)).TransformFromMaster;

            OblaLio.ConnectedMesh cmOrig = ((OblaLio.UserInterface.MeshDisplay)OblaLio.UserInterface.GraphicsSceneContext.GetMeshDisplay(originalMasterMesh)).ConnectedMesh;
            OblaLio.ConnectedMesh cmDeformed = ((OblaLio.UserInterface.MeshDisplay)OblaLio.UserInterface.GraphicsSceneContext.GetMeshDisplay(deformedMasterMesh)).ConnectedMesh;

            using (OblaLio.VisualBreakpoint bp = new OblaLio.VisualBreakpoint(true))
            {

                bp.AddFacets(cmOrig, System.Drawing.Color.Aquamarine, System.Drawing.Color.Black);
                // Only indices shared by both meshes are compared: 100 and 120 faces compare
                // indices 0 to 99, and extra faces are not drawn in outline.
                int minFaces = System.Math.Min(cmOrig.FaceCount(), cmDeformed.FaceCount());
                for (int i = 0; i < minFaces; ++i)
                {
                    if (cmOrig.Faces[i].V0 != cmDeformed.Faces[i].V0 ||
                        cmOrig.Faces[i].V1 != cmDeformed.Faces[i].V1 ||
                        cmOrig.Faces[i].V2 != cmDeformed.Faces[i].V2 ||
                        cmOrig.Faces[i].E0 != cmDeformed.Faces[i].E0 ||
                        cmOrig.Faces[i].E1 != cmDeformed.Faces[i].E1 ||
                        cmOrig.Faces[i].E2 != cmDeformed.Faces[i].E2)
                    {
                        // Each outline has four points, with the fourth repeating the first to
                        // close the triangle. Outline corners are placed with each occurrence's
                        // TransformFromMaster.
                        OblaLio.Geometry.Point3D[] ptsOrig = new OblaLio.Geometry.Point3D[4];
                        ptsOrig[0] = originalTrans * cmOrig.Vertices[cmOrig.Faces[i].V0].Position;
                        ptsOrig[1] = originalTrans * cmOrig.Vertices[cmOrig.Faces[i].V1].Position;
                        ptsOrig[2] = originalTrans * cmOrig.Vertices[cmOrig.Faces[i].V2].Position;
                        ptsOrig[3] = ptsOrig[0];
                        OblaLio.Geometry.Point3D[] ptsModified = new OblaLio.Geometry.Point3D[4];
                        ptsModified[0] = deformedTrans * cmDeformed.Vertices[cmDeformed.Faces[i].V0].Position;
                        ptsModified[1] = deformedTrans * cmDeformed.Vertices[cmDeformed.Faces[i].V1].Position;
                        ptsModified[2] = deformedTrans * cmDeformed.Vertices[cmDeformed.Faces[i].V2].Position;
                        ptsModified[3] = ptsModified[0];
                        bp.Add(ptsOrig, System.Drawing.Color.Red);
                        bp.Add(ptsModified, System.Drawing.Color.Blue);


                    }
                }
                if (cmOrig.VertexCount() == cmDeformed.VertexCount())
                {
                    for (int i = 0; i < cmOrig.VertexCount(); ++i)
                    {
                        // These segments use the raw master positions, without the occurrence
                        // transforms applied to the outlines above.
                        bp.Add(cmOrig.Vertices[i].Position, cmDeformed.Vertices[i].Position, System.Drawing.Color.DarkGray);
                    }

                }
            }

        }

        /// <summary>
        /// Runs FixBadTrianglesBySwappingEdges with a 2.5 degree threshold on the mesh that owns
        /// the given facet location and adds the result as a new mesh under that mesh's parent. The
        /// source mesh stays as it is, and mpf must unwrap to an IMeshPoint because the direct cast
        /// throws otherwise.
        /// </summary>
        static public void InvertNodes(CustomEvaluations.CustomMeshFacetLocation mpf)
        {
            OblaLio.IMesh parent = ((OblaLio.IMeshPoint)mpf.Unwrap()).Parent;
            OblaLio.UserInterface.MeshDisplay md = (OblaLio.UserInterface.MeshDisplay)OblaLio.UserInterface.GraphicsSceneContext.GetMeshDisplay(parent);
            if (md != null && md.ConnectedMesh != null)
            {
                OblaLio.ConnectedMesh cm = md.ConnectedMesh;
                double thresholdInDegree = 2.5;
                OblaLio.ConnectedMesh result = cm.FixBadTrianglesBySwappingEdges(thresholdInDegree);
                OblaLio.UserInterface.GraphicsSceneContext.CreateMesh(parent.Parent, result);
            }
        }

        static public void ReMeshFacesTiming(IDesignMesh[] designMeshes)
        {
            OblaLio.UserInterface.Session.Current.ExecuteCommand("Remesh faces timing", new OblaLio.Task(
                delegate()
                {
                }));

        }
    }
}
