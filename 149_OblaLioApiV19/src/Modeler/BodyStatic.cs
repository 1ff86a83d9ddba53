/*
 * Builds new modeler bodies from API-level geometry (lofts, planar and surface sheets, spline
 * conversions, wire bodies, imports, extrusions and sweeps) and computes hidden-line renderings.
 * Most public methods check their arguments first, then run a lambda through RemoteObject.Result
 * with write access. In that lambda, API wrappers are unwrapped to modeler objects and the modeler
 * operation runs; the new body is added to NewBodies and returned wrapped. Planar sections go
 * through CreateSection, which picks one of two builders by an incubator option. Profile extrusion
 * and sweep chain CreateSection into SweepAlongPath, which disposes the section it is given.
 * GetHiddenLineImage projects bodies along a view direction and groups the modeler's wire
 * renderings by edge and face.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V19.Geometry;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Modeler;
using Point = OblaLio.Api.V19.Geometry.Point;
using ITrimmedCurve = OblaLio.Api.V19.Geometry.ITrimmedCurve;
using TrimmedCurve = OblaLio.Api.V19.Geometry.TrimmedCurve;
using Plane = OblaLio.Api.V19.Geometry.Plane;
using Surface = OblaLio.Api.V19.Geometry.Surface;
using BoxUV = OblaLio.Api.V19.Geometry.BoxUV;
using Interval = OblaLio.Api.V19.Geometry.Interval;
using Profile = OblaLio.Api.V19.Geometry.Profile;
using Direction = OblaLio.Api.V19.Geometry.Direction;
using Matrix = OblaLio.Geometry.Matrix;
using IPolygon = OblaLio.Geometry.IPolygon;

namespace OblaLio.Api.V19.Modeler
{
    internal class BodyStatic : RemoteStatic
    {
        /// <summary>
        /// Lofts through profiles in list order, where each profile is a collection of curves. A
        /// periodic loft needs at least three profiles and an open one needs two, so two profiles
        /// with periodic set to true throw before any modeler work starts.
        /// </summary>
        public Body LoftProfiles(IList<ICollection<ITrimmedCurve>> profiles, bool periodic, bool ruled)
        {
            Argument.ObjectIsNotNull("profiles", profiles);
            if (profiles.Count < (periodic ? 3 : 2))
                throw new ArgumentException("Insufficient number of profiles supplied.", "profiles");
            return RemoteObject.Result<Body>
            (
                RemoteObject.Access.Write,
                RemoteObject.UseThread.Any,
                () =>
                {
                    // Null and empty profiles are rejected here, inside the write-access call,
                    // rather than by the up-front count check. ConvertAll keeps list order, so
                    // section order matches the caller's order.
                    var oblaLioProfiles = profiles.ConvertAll
                    (
                        profile =>
                        {
                            if (profile == null)
                                throw new ArgumentException("Null profile.");
                            if (profile.Count == 0)
                                throw new ArgumentException("Empty profile.");
                            return (ICollection<OblaLio.Geometry.ITrimmedCurve>)TrimmedCurve.Unwrap("profiles", profile);
                        }
                    );
                    ISolidBody body = OblaLio.Modeler.DefaultModeler.Modeler.CreateModel().LoftProfiles(oblaLioProfiles, null, periodic, ruled, true);
                    // A null result means the modeler could not loft these profiles, and it is
                    // reported as an argument error rather than as an operation failure.
                    if (body is null)
                        throw new ArgumentException("The profiles are unsuitable for lofting.");
                    NewBodies.Add(body);
                    return Body.Wrap(body);
                }
            );
        }

        /// <summary>
        /// Every input is optional. Sections are appended in a fixed order: the start loop, then
        /// each profile, then the end loop. If nothing is supplied, the loft unit has no sections
        /// and the outcome depends on DoLoft; a null or empty result is reported as
        /// OperationFailed.
        /// </summary>
        public Body LoftProfiles(Loop? startLoop, IList<ICollection<ITrimmedCurve>>? profiles, Loop? endLoop, ICollection<ITrimmedCurve>? guides)
        {
            return RemoteObject.Result<Body>
            (
                RemoteObject.Access.Write,
                RemoteObject.UseThread.Any,
                () =>
                {
                    var loftSections = new List<NewLoftSection>();
                    if (startLoop != null)
                    {
                        var curveLoop = Loop.Unwrap("startLoop", startLoop);
                        var loftLoop = new LoftSectionLoop(null, curveLoop, null);
                        // The loop's own face goes into NonTangents. This is the same set that
                        // edge-based profile curves fill with their adjacent faces below.
                        loftLoop.NonTangents.Add(curveLoop.Face);
                        var loftSection = new NewLoftSection(CollectionHelper.Collection(loftLoop));
                        loftSections.Add(loftSection);
                    }
                    if (profiles is not null)
                    {
                        foreach (var profile in profiles)
                        {
                            if (profile is null)
                                throw new ArgumentException("Null profile.");
                            if (profile.Count == 0)
                                throw new ArgumentException("Empty profile.");
                            // The first curve starts the section loop, and every later curve must
                            // be accepted by AddContinuationCurve. A curve that is rejected
                            // throws, so the curves must join up in the order given.
                            OblaLio.Modeler.LoftSectionLoop? loftLoop = null;
                            foreach (var curve in TrimmedCurve.Unwrap("profiles", profile))
                            {
                                if (loftLoop is null)
                                {
                                    loftLoop = new LoftSectionLoop(null, curve, null);
                                }
                                else
                                {
                                    if (!loftLoop.AddContinuationCurve(curve, null))
                                        throw new ArgumentException("Invalid profile.", "profiles");
                                }
                                // Curves that are model edges add all their faces to NonTangents.
                                // Plain geometric curves add nothing.
                                if (curve is IEdge edge)
                                    loftLoop.NonTangents.AddRange(edge.Faces);
                            }
                            var loftSection = new NewLoftSection(CollectionHelper.Collection(loftLoop));
                            loftSections.Add(loftSection);
                        }
                    }
                    if (endLoop != null)
                    {
                        var curveLoop = Loop.Unwrap("endLoop", endLoop);
                        var loftLoop = new LoftSectionLoop(null, curveLoop, null);
                        loftLoop.NonTangents.Add(curveLoop.Face);
                        var loftSection = new NewLoftSection(CollectionHelper.Collection(loftLoop));
                        loftSections.Add(loftSection);
                    }
                    var tempUnit = new LoftUnit(loftSections);
                    string loftError;
                    // The guides are merged into smooth composite curves, using the squared length
                    // accuracy and the UI angular threshold. They are then checked against the
                    // assembled sections, and a rejection throws before any loft is attempted.
                    if (guides is not null)
                    {
                        var oblaLioGuides = TrimmedCurve.Unwrap("guides", guides);
                        var lengthEps = OblaLio.Geometry.Accuracy.LengthAccuracySquared;
                        var angleEps = UIAccuracy.AngularThreshold;
                        var oblaLioSmoothGuides = SmoothCompositeCurveHelper.Create(oblaLioGuides!, lengthEps, angleEps).ToList<OblaLio.Modeler.CompositeCurve>();
                        if (!tempUnit.CheckGuideCurves(oblaLioSmoothGuides!, out loftError, false))
                            throw new ArgumentException("Invalid guide curves.", "guides");
                    }
                    // The loft runs with local guides and is never periodic here. Only the first
                    // returned body is registered and wrapped.
                    var uiL = new UILoftOptions();
                    uiL.LocalGuide = true;
                    uiL.Periodic = false;
                    var bodies = tempUnit.DoLoft(uiL, null, null, out loftError);

                    if (bodies is null || bodies.Count == 0)
                        throw Error.OperationFailed;
                    var body = bodies.First();
                    NewBodies.Add(body);
                    return Body.Wrap(body);
                }
            );
        }

        /// <summary>
        /// When curvesToEdges is supplied, CreateSection fills a modeler-level map, which is then
        /// translated into API wrappers in the caller's dictionary. If that translation throws (for
        /// example, Add on a key the caller's dictionary already holds), the body is disposed
        /// before rethrowing. It is added to NewBodies only after the mapping succeeds, so a failed
        /// call leaves no registered body.
        /// </summary>
        public Body CreatePlanarBody(Plane plane, ICollection<ITrimmedCurve> profile, bool allowNonManifold, bool mergeTopology, bool removeInnerRegions, IDictionary<ITrimmedCurve, ICollection<Edge>>? curvesToEdges)
        {
            Argument.ObjectIsNotNull("plane", plane);
            Argument.ObjectIsNotNull("profile", profile);
            Argument.CollectionIsNotEmpty("profile", profile);

            return RemoteObject.Result<Body>
            (
                RemoteObject.Access.Write,
                RemoteObject.UseThread.Any,
                () =>
                {
                    var oblaLioPlane = Plane.Unwrap("plane", plane);
                    var oblaLioProfile = TrimmedCurve.Unwrap("profile", profile);
                    // A null map tells CreateSection to skip collecting curve-to-edge data.
                    var curveMap = curvesToEdges is not null ? new Dictionary<OblaLio.Geometry.ITrimmedCurve, ICollection<IEdge>>() : null;
                    var body = CreateSection(oblaLioPlane, oblaLioProfile, allowNonManifold, mergeTopology, removeInnerRegions, curveMap);
                    if (curvesToEdges is not null)
                    {
                        try
                        {
                            foreach (var pair in curveMap!)
                                curvesToEdges.Add(TrimmedCurve.Wrap(pair.Key), Edge.Wrap(pair.Value));
                        }
                        catch
                        {
                            body.Dispose();
                            throw;
                        }
                    }

                    NewBodies.Add(body);
                    return Body.Wrap(body);
                }
            );
        }

        /// <summary>
        /// An empty region means the surface's full parameter bounds are used. If any of the four
        /// bounds is open, as on an unbounded surface, the call throws. A non-empty region is used
        /// as given, without clipping to the surface bounds: a region with U from 0 to 2 on a
        /// surface bounded at 0 to 1 still passes 0 and 2 to CreatePatchSheet.
        /// </summary>
        public Body CreateSurfaceBody(Surface surface, BoxUV region)
        {
            Argument.ObjectIsNotNull("surface", surface);

            return RemoteObject.Result<Body>
            (
                RemoteObject.Access.Write,
                RemoteObject.UseThread.Any,
                () =>
                {
                    var oblaLioSurface = Surface.Unwrap("surface", surface);
                    var oblaLioRegion = BoxUV.Unwrap("region", region);
                    double u0;
                    double u1;
                    double v0;
                    double v1;
                    if (oblaLioRegion.IsEmpty)
                    {
                        var boundsU = oblaLioSurface.ParameterizationU.Bounds;
                        var boundsV = oblaLioSurface.ParameterizationV.Bounds;
                        if (!boundsU.Start.HasValue || !boundsU.End.HasValue || !boundsV.Start.HasValue || !boundsV.End.HasValue)
                            throw new ArgumentException("Surface parameterization is unbounded, so a non-empty extent must be supplied.");
                        u0 = boundsU.Start.Value;
                        u1 = boundsU.End.Value;
                        v0 = boundsV.Start.Value;
                        v1 = boundsV.End.Value;
                    }
                    else
                    {
                        u0 = oblaLioRegion.IntervalU.Start;
                        u1 = oblaLioRegion.IntervalU.End;
                        v0 = oblaLioRegion.IntervalV.Start;
                        v1 = oblaLioRegion.IntervalV.End;
                    }
                    var body = OblaLio.Modeler.DefaultModeler.Modeler.CreatePatchSheet(oblaLioSurface, u0, u1, v0, v1);
                    NewBodies.Add(body);
                    return Body.Wrap(body);
                }
            );
        }

        /// <summary>
        /// Converts a whole body to spline form through its internal interface. The converted body
        /// is registered as a new body.
        /// </summary>
        public Body CreateNurbsBody(Body body)
        {
            Argument.ObjectIsNotNull("body", body);

            return RemoteObject.Result<Body>
            (
                RemoteObject.Access.Write,
                RemoteObject.UseThread.Any,
                () =>
                {
                    var oblaLioBody = ((OblaLio.Modeler.ISolidBodyInternal)Body.Unwrap("body", body)).ConvertToSpline();
                    NewBodies.Add(oblaLioBody);
                    return Body.Wrap(oblaLioBody);
                }
            );
        }

        /// <summary>
        /// Converts a single face to spline form, producing a new registered body.
        /// </summary>
        public Body CreateNurbsBody(Face face)
        {
            Argument.ObjectIsNotNull("face", face);

            return RemoteObject.Result<Body>
            (
                RemoteObject.Access.Write,
                RemoteObject.UseThread.Any,
                () =>
                {
                    var body = Face.Unwrap("face", face).ConvertToSpline();
                    NewBodies.Add(body);
                    return Body.Wrap(body);
                }
            );
        }

        /// <summary>
        /// Builds a wire body from one trimmed curve. A null modeler result is returned as null
        /// rather than thrown, and nothing is registered in that case.
        /// </summary>
        public Body CreateWireBody(ITrimmedCurve segment)
        {
            Argument.ObjectIsNotNull("segment", segment);

            return RemoteObject.Result<Body>
            (
                RemoteObject.Access.Write,
                RemoteObject.UseThread.Any,
                () =>
                {
                    var body = OblaLio.Modeler.DefaultModeler.Modeler.CreateModel().CreateCurve(TrimmedCurve.Unwrap("segment", segment));
                    if (body is null)
                        return null;
                    NewBodies.Add(body);
                    return Body.Wrap(body);
                }
            );
        }

        /// <summary>
        /// The importer fills string-keyed face and edge tables in the options. These are
        /// translated into API wrappers inside the lambda. They are assigned to the out parameters
        /// only after Result returns, because a lambda cannot assign out parameters.
        /// </summary>
        public Body Import(ForeignBody foreignBody, out IDictionary<string, Face>? idToFace, out IDictionary<string, Edge>? idToEdge)
        {
            Argument.ObjectIsNotNull("foreignBody", foreignBody);

            Dictionary<string, Face>? mapIdToFace = null;
            Dictionary<string, Edge>? mapIdToEdge = null;
            var result = RemoteObject.Result<Body>
            (
                RemoteObject.Access.Write,
                RemoteObject.UseThread.Any,
                () =>
                {
                    var options = new OblaLio.Modeler.ForeignBodyImporterOptions { FaceTable = new Dictionary<string, OblaLio.Modeler.IFace>(), EdgeTable = new Dictionary<string, OblaLio.Modeler.IEdge>() };
                    var body = OblaLio.Modeler.DefaultModeler.Modeler.CreateModel().ImportBody(WrapperMethods.Wrap(foreignBody), null, options);
                    if (body is null)
                        throw Error.OperationFailed;
                    mapIdToFace = new Dictionary<string, Face>(options.FaceTable.Count);
                    foreach (var item in options.FaceTable)
                        mapIdToFace.Add(item.Key, Face.Wrap(item.Value));
                    mapIdToEdge = new Dictionary<string, Edge>(options.EdgeTable.Count);
                    foreach (var item in options.EdgeTable)
                        mapIdToEdge.Add(item.Key, Edge.Wrap(item.Value));
                    NewBodies.Add(body);
                    return Body.Wrap(body);
                }
            );
            idToFace = mapIdToFace;
            idToEdge = mapIdToEdge;
            return result;
        }

        /// <summary>
        /// Distance may be negative but not zero within length accuracy. The path is one line
        /// segment from the plane origin along the plane's z direction: with distance 2, it runs
        /// from the origin to origin + 2·DirZ, and with -2 it runs the other way. The section is
        /// built with CreateSection's defaults: manifold only, mergeable topology deleted and inner
        /// regions removed.
        /// </summary>
        public Body ExtrudeProfile(Profile profile, double distance)
        {
            Argument.ObjectIsNotNull("profile", profile);
            if ((OblaLio.Api.V19.Geometry.Accuracy.LengthIsZero(distance) == true))
                throw new ArgumentException("Distance cannot be zero.", "distance");

            return RemoteObject.Result<Body>
            (
                RemoteObject.Access.Write,
                RemoteObject.UseThread.Any,
                () =>
                {
                    var oblaLioPlane = Plane.Unwrap("profile", profile.Plane);
                    var oblaLioProfile = TrimmedCurve.Unwrap("profile", profile.Boundary);
                    var section = CreateSection(oblaLioPlane, oblaLioProfile);
                    var path = CollectionHelper.Collection<OblaLio.Geometry.ITrimmedCurve>(new OblaLio.Geometry.LineSegment(oblaLioPlane.Origin, oblaLioPlane.Origin + distance * oblaLioPlane.DirZ));
                    var body = SweepAlongPath(section, path);
                    NewBodies.Add(body);
                    return Body.Wrap(body);
                }
            );
        }

        /// <summary>
        /// Builds the same default planar section as ExtrudeProfile, but sweeps it along the
        /// caller's curves instead of a straight segment.
        /// </summary>
        public Body SweepProfile(Profile profile, ICollection<ITrimmedCurve> path)
        {
            Argument.ObjectIsNotNull("profile", profile);
            Argument.ObjectIsNotNull("path", path);
            Argument.CollectionIsNotEmpty("path", path);

            return RemoteObject.Result<Body>
            (
                RemoteObject.Access.Write,
                RemoteObject.UseThread.Any,
                () =>
                {
                    var oblaLioPlane = Plane.Unwrap("profile", profile.Plane);
                    var oblaLioProfile = TrimmedCurve.Unwrap("profile", profile.Boundary);
                    var section = CreateSection(oblaLioPlane, oblaLioProfile);
                    var oblaLioPath = TrimmedCurve.Unwrap("path", path);
                    var body = SweepAlongPath(section, oblaLioPath);
                    NewBodies.Add(body);
                    return Body.Wrap(body);
                }
            );
        }

        /// <summary>
        /// The chain goes to ExtrudeSketch as loose curves rather than as a planar section, so no
        /// plane is involved. A null result becomes OperationFailed.
        /// </summary>
        public Body SweepChain(ICollection<ITrimmedCurve> chain, ICollection<ITrimmedCurve> path)
        {
            Argument.ObjectIsNotNull("chain", chain);
            Argument.CollectionIsNotEmpty("chain", chain);
            Argument.ObjectIsNotNull("path", path);
            Argument.CollectionIsNotEmpty("path", path);

            return RemoteObject.Result<Body>
            (
                RemoteObject.Access.Write,
                RemoteObject.UseThread.Any,
                () =>
                {
                    var oblaLioChain = TrimmedCurve.Unwrap("chain", chain);
                    var oblaLioPath = TrimmedCurve.Unwrap("path", path);
                    var body = OblaLio.Modeler.DefaultModeler.Modeler.CreateModel().ExtrudeSketch(oblaLioPath, oblaLioChain, null, true, true, null);
                    if (body is null)
                        throw Error.OperationFailed;
                    NewBodies.Add(body);
                    return Body.Wrap(body);
                }
            );
        }

        /// <summary>
        /// The incubator option selects the builder: the layout-surface builder when it is set, the
        /// imprint builder otherwise. The defaults here are the ones ExtrudeProfile and
        /// SweepProfile rely on.
        /// </summary>
        internal static ISolidBody CreateSection(IPlane plane, IEnumerable<OblaLio.Geometry.ITrimmedCurve> profile, bool allowNonManifold = false, bool deleteMergeableTopology = true, bool removeInnerRegions = true, IDictionary<OblaLio.Geometry.ITrimmedCurve, ICollection<IEdge>>? curvesToEdges = null)
        {
            if (IncubatorOptions.ValdanoCreatePlanarBodyFix)
                return CreateSectionExperimental(plane, profile, allowNonManifold, deleteMergeableTopology, removeInnerRegions, curvesToEdges);
            else
                return CreateSectionImprint(plane, profile, allowNonManifold, deleteMergeableTopology, removeInnerRegions, curvesToEdges);
        }

        static ISolidBody CreateSectionImprint(IPlane plane, IEnumerable<OblaLio.Geometry.ITrimmedCurve> profile, bool allowNonManifold = false, bool deleteMergeableTopology = true, bool removeInnerRegions = true, IDictionary<OblaLio.Geometry.ITrimmedCurve, ICollection<IEdge>>? curvesToEdges = null)
        {
            // Creates one sheet face covering -500 to 500 in both parameters of the plane. It then
            // remembers one boundary edge of that face. After imprinting, the face on that edge is
            // the region outside every profile loop, which is found below as outerFace.
            var body = OblaLio.Modeler.DefaultModeler.Modeler.CreateModel().CreateSheet(plane, new OblaLio.Geometry.BoxUV(new ParamUV(-500, -500), new ParamUV(500, 500)));
            var ignoreToolEdge = ((IBodyWithEdgesInternal)body).Edges.GetFirstMember();
            if (profile.Where(c => c.Curve.Geometry is IPolygon).Any())
            {
                // When we added Polygon curve support as a part of the SketchLine omplementation,
                // the planar body creation start failing on closed polylines that have siblings (e.g. pierced sketch from CrossFold).
                // It looks like an open modeler bug, but the only solution we can find now is to replace polygon by its sub-curves.
                // Otherwise, the planar imprint is getting failed.
                List<OblaLio.Geometry.ITrimmedCurve> subProfile = new();
                foreach (var curve in profile)
                {
                    if (curve.Geometry is IPolygon)
                        subProfile.AddRange(curve.SubCurves);
                    else
                        subProfile.Add(curve);
                }
                profile = subProfile;
            }
            var faceToCurveSegmentMap = ((IBodyWithFacesInternal)body).ImprintCurves(profile);
            // If the sheet still has only one face after imprinting, the curves enclosed no
            // region. The body is then disposed and the profile rejected.
            if (body.Faces.Count == 1)
            {
                body.Dispose();
                throw InvalidProfile;
            }
            // A vertex with more than two edges is a junction, such as two loops touching at a
            // point. Unless non-manifold results are allowed, such a vertex is rejected when it
            // touches more than one face.
            var startVertices = BodyHelper.GetVertices(body).Where(vertex => vertex.Edges.Count > 2);
            if (!allowNonManifold && startVertices.Any())
            {
                if (startVertices.Where(v => v.Faces.Count > 1).Any())
                {
                    body.Dispose();
                    throw InvalidProfile;
                }
            }
            // A boundary edge of a sheet has exactly one face, so GetSingleMember returns the
            // outer region.
            var outerFace = ignoreToolEdge.Faces.GetSingleMember();
            if (removeInnerRegions)
            {
                // Deletes alternate layers of faces, starting with the outer face. For an outer
                // loop with a hole, the outer face and the hole are deleted and the ring between
                // them is kept. Without removeInnerRegions, only the outer face is deleted and
                // every enclosed region remains.
                body.DeleteFaces(GetFacesToDelete(outerFace, allowNonManifold));
            }
            else
            {
                body.DeleteFaces(ListHelper.List(outerFace));
            }
            // Merging runs before the curve map is built, so edges removed by merging are filtered
            // out by the IsDeleted check below.
            if (deleteMergeableTopology)
                body.DeleteMergeableTopology(null);
            if (curvesToEdges is not null)
            {
                // Each key is a profile curve and each value is the edges imprinted from it. Edges
                // deleted along with faces or by merging are dropped, and a curve left with no
                // live edges gets no entry.
                foreach (var pair in faceToCurveSegmentMap)
                {
                    var edges = new List<IEdge>();
                    foreach (var edge in pair.Value)
                    {
                        if (!edge.IsDeleted)
                            edges.Add(edge);
                    }
                    if (edges.Any())
                        curvesToEdges.Add(pair.Key, edges);
                }
            }
            return body;
        }
        static ISolidBody CreateSectionExperimental(IPlane plane, IEnumerable<OblaLio.Geometry.ITrimmedCurve> profile, bool allowNonManifold = false, bool deleteMergeableTopology = true, bool removeInnerRegions = true, IDictionary<OblaLio.Geometry.ITrimmedCurve, ICollection<IEdge>>? curvesToEdges = null)
        {
            // Sums the bounding boxes of all the curves, so the layout surface is sized to the
            // profile rather than to a fixed extent.
            var bounds = default(OblaLio.Geometry.Box);
            foreach (var curve in profile)
                bounds += curve.GetBoundingBox(Matrix.Identity);
            IMultiValueDictionary<OblaLio.Geometry.ITrimmedCurve, IEdge>? curveSegmentMap = null;
            var body = ModelerSubdivideSketchHelper.CreateModelerLayoutSurface(plane, bounds, profile.ToList(), null, false, out curveSegmentMap, out _);
            if (curvesToEdges is not null)
            {
                // The indexer is used here rather than Add, so a key already present in
                // curvesToEdges is overwritten instead of throwing.
                foreach (var pair in curveSegmentMap!)
                    curvesToEdges[pair.Key] = pair.Value;
            }
            return body;
        }
        
        /// <summary>
        /// A new exception is created on each access, so every throw carries its own stack trace.
        /// </summary>
        private static Exception InvalidProfile
        {
            get { return new ArgumentException("Invalid profile."); }
        }

        /// <summary>
        /// Runs a breadth-first walk from outerFace. Neighbours of a face that is in the result are
        /// visited but left out, while neighbours of a face that is not in the result are added, so
        /// membership alternates by layer. Example: outer face (in), ring (out), hole inside the
        /// ring (in). visitedFaces makes each face keep the layer at which it is first reached.
        /// When the flag is set, faces meeting only at a vertex of an inner loop also count as
        /// neighbours.
        /// </summary>
        private static ICollection<IFace> GetFacesToDelete(IFace outerFace, bool facesSharingVertexAreAdjacent)
        {
            var visitedFaces = new Set<IFace>{ outerFace };
            var innerFaces = new Set<IFace>{ outerFace };
            var queue = new Queue<IFace>();
            queue.Enqueue(outerFace);
            while(queue.Count > 0)
            {
                var face = queue.Dequeue();
                var isInnerFace = innerFaces.Contains(face);
                foreach(var edge in face.Edges)
                {
                    var adjacentFace = face.GetAdjacentFace(edge);
                    if (adjacentFace is not null && !visitedFaces.Contains(adjacentFace))
                    {
                        visitedFaces.Add(adjacentFace);
                        if(!isInnerFace)
                            innerFaces.Add(adjacentFace);
                        queue.Enqueue(adjacentFace);
                    }
                }
                if(facesSharingVertexAreAdjacent)
                {
                    foreach(var vertex in GetInnerFaceVertices(face))
                    {
                        foreach(var adjacentFace in GetAdjacentFaces(face, vertex))
                        {
                            if(!visitedFaces.Contains(adjacentFace))
                            {
                                visitedFaces.Add(adjacentFace);
                                if(!isInnerFace)
                                    innerFaces.Add(adjacentFace);
                                queue.Enqueue(adjacentFace);  
                            }
                        }
                    }
                }
            }
            return innerFaces;
        }

        /// <summary>
        /// For every fin on a non-outer loop, yields the vertex where the fin starts along its own
        /// direction: the edge end when the fin is reversed, otherwise the edge start. A vertex can
        /// be yielded more than once; the caller's visited set absorbs the repeats.
        /// </summary>
        private static IEnumerable<IVertex> GetInnerFaceVertices(IFace face)
        {
            foreach (var finAtVertex in face.Loops.Where(loop => !loop.IsOuter).SelectMany(loop => loop.Fins))
                yield return finAtVertex.IsReversed ? finAtVertex.Edge.End : finAtVertex.Edge.Start;
        }

        /// <summary>
        /// All faces at the vertex except the given one. Duplicates are again handled by the
        /// caller's visited set.
        /// </summary>
        private static IEnumerable<IFace> GetAdjacentFaces(IFace face, IVertex vertex)
        {
            return vertex.Faces.Where(adjacentFace => adjacentFace != face);
        }

        /// <summary>
        /// Takes ownership of section. The using block disposes it on both success and failure, so
        /// callers must not touch it afterwards. A null sweep result becomes an argument error.
        /// </summary>
        internal static ISolidBody SweepAlongPath(ISolidBody section, ICollection<OblaLio.Geometry.ITrimmedCurve> path)
        {
            using(section)
            {
                var body = OblaLio.Modeler.DefaultModeler.Modeler.CreateModel().ExtrudeSketch(path, section, null, true, 1e-8, true, null);
                if (body is null)
                    throw new ArgumentException("The path is invalid, or it is unsuitable for the profile.");
                return body;
            }
        }

        /// <summary>
        /// An empty input returns the shared empty dictionary without calling the modeler.
        /// transBodies and bodies are built from the same collection in the same order, so index i
        /// pairs each caller entry with its modeler counterpart. CreateWire fills each entry's
        /// WireRendering, which the loop below reads.
        /// </summary>
        public IDictionary<TransformedBody, BodyRendering> GetHiddenLineImage(
            ICollection<TransformedBody> transformedBodies,
            Direction viewDir)
        {
            Argument.ObjectIsNotNull("transformedBodies", transformedBodies);
            Argument.DirectionIsNotZero("viewDir", viewDir);
            var n = transformedBodies.Count;
            if (n == 0)
                return EmptyDictionary<TransformedBody, BodyRendering>.Default;
            var transBodies = transformedBodies.ToArray();

            var bodies = transformedBodies.ToArray(transBody =>
                new OblaLio.Modeler.BodyWithTransformation(
                    Body.Unwrap("Body", transBody.Body),
                    OblaLio.Api.V19.Geometry.Matrix.Unwrap("Transform", transBody.Transform)));

            var viewDir2 = Direction.Unwrap("viewDir", viewDir);
            var transform = GetProjectionFromViewDir(viewDir2);

            var flags = RenderingModeQualityFlags.None;
            // The projection from GetProjectionFromViewDir is what makes visibility depend on
            // viewDir.
            OblaLio.Modeler.DefaultModeler.Modeler.CreateWire(
                RenderingMode.Transparent,
                RenderingModeQualityFlags.None,
                transform,
                true,
                false,
                false,
                null,
                bodies,
                out flags);


            var ret = new Dictionary<TransformedBody, BodyRendering>(n);

            for (int i = 0; i < n; i++)
            {
                var bodyWithTransformation = bodies[i];

                // The edge map is presized to the body's edge count, because an edge can have
                // several rendered intervals.
                var edgeMap = new Dictionary<OblaLio.Modeler.IEdge, List<EdgeRendering>>(((OblaLio.Modeler.IBodyWithEdgesInternal)bodyWithTransformation.Body).Edges.Count);
                var faceMap = new Dictionary<OblaLio.Modeler.IFace, List<FaceRendering>>();
                foreach (var extendedWireRendering in bodyWithTransformation.WireRendering.ExtendedWireRenderings)
                {
                    OblaLio.Modeler.ITopology topology = extendedWireRendering.Topology;
                    // A rendering counts as visible if any bit of VisibleMask is set.
                    bool isVisible = (extendedWireRendering.Visibility & OblaLio.Modeler.Visibility.VisibleMask) != 0;
                    // Topology that is neither an edge nor a face adds nothing to either map.
                    var edge = topology as OblaLio.Modeler.IEdge;
                    if (edge is not null)
                    {
                        if (!edgeMap.TryGetValue(edge, out var renderings))
                            edgeMap[edge] = renderings = new List<EdgeRendering>();
                        renderings.Add(new EdgeRendering(isVisible, Interval.Wrap(extendedWireRendering.Interval)));
                    }
                    else
                    {
                        var face = topology as OblaLio.Modeler.IFace;
                        if (face is not null)
                        {
                            if (!faceMap.TryGetValue(face, out var renderings))
                                faceMap[face] = renderings = new List<FaceRendering>();
                            renderings.Add(new FaceRendering(isVisible, TrimmedCurve.Wrap(extendedWireRendering.Segment), Array.ConvertAll(extendedWireRendering.Polyline, Point.Wrap)));
                        }
                    }
                }
                var transBody = transBodies[i];
                // Results are keyed by the caller's TransformedBody. If the input repeats an
                // entry, the indexer keeps the last rendering for it.
                ret[transBody] = new BodyRendering(edgeMap, faceMap);
            }

            return ret;
        }

        /// <summary>
        /// Builds a frame whose z axis is the view direction: x is an arbitrary perpendicular, and
        /// y = z × x completes a right-handed triple. The inverse of the rotation built from x and
        /// y is the projection passed to CreateWire.
        /// </summary>
        private static Matrix GetProjectionFromViewDir(OblaLio.Geometry.Direction viewDir)
        {
            var zDir = viewDir;
            var xDir = zDir.ArbitraryPerpendicular;
            var yDir = OblaLio.Geometry.Direction.Cross(zDir, xDir);
            var ret = Matrix.CreateRotation(xDir, yDir).Inverse;
            return ret;
        }

    }
}
