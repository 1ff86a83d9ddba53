/*
 * Builds modeler bodies from API-level inputs (lofts, planar sheets, surface patches, NURBS
 * conversions, wires, imports, extrusions and sweeps) and computes hidden-line renderings for sets
 * of placed bodies. Each public builder checks its arguments first, then runs its work in a Result
 * lambda with write access on any thread. Inside, it unwraps API types into modeler types, calls
 * the default modeler, adds the new body to NewBodies and returns it wrapped. Planar profiles go
 * through CreateSection, which imprints curves on a large square sheet and prunes faces with
 * GetFacesToDelete; extrusions and sweeps then hand that sheet to SweepAlongPath, which disposes
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;

namespace OblaLio.Api.V13.Modeler
{
    internal class BodyStatic : RemoteStatic
    {
        public Body LoftProfiles(IList<ICollection<Geometry.ITrimmedCurve>> profiles, bool periodic, bool ruled)
        {
            Argument.ObjectIsNotNull("profiles", profiles);
            // A periodic loft needs at least three profiles and an open one at least two; for
            // example, a periodic request with two profiles throws here before any modeler work
            // starts.
            if (profiles.Count < (periodic ? 3 : 2)) throw new ArgumentException("Insufficient number of profiles supplied.", "profiles");

            return Result(Access.Write, UseThread.Any, () =>
            {
                // Null and empty profiles are detected inside the Result lambda rather than up
                // front; ConvertAll keeps the caller's order, which becomes the loft order.
                IList<ICollection<OblaLio.Geometry.ITrimmedCurve>> profiles2 = profiles.ConvertAll(profile =>
                {
                    if (profile == null) throw new ArgumentException("Null profile.");
                    if (profile.Count == 0) throw new ArgumentException("Empty profile.");
                    return Geometry.TrimmedCurve.Unwrap("profiles", profile);
                });

                var profile2 = OblaLio.Modeler.DefaultModeler.Modeler.CreateModel().LoftProfiles(profiles2, null, periodic, ruled, true);
                // A null loft result is reported as an argument error, blaming the profiles,
                // rather than as a general operation failure.
                if (profile2 == null) throw new ArgumentException("The profiles are unsuitable for lofting.");

                NewBodies.Add(profile2);
                return Body.Wrap(profile2);
            });
        }

        /// <summary>
        /// Sections are built in order: the optional start loop, then each profile, then the
        /// optional end loop. Any of the three may be null, and the total section count is not
        /// checked in this method.
        /// </summary>
        public Body LoftProfiles(Loop startLoop, IList<ICollection<Geometry.ITrimmedCurve>> profiles, Loop endLoop, ICollection<Geometry.ITrimmedCurve> guides)
        {
            return Result(Access.Write, UseThread.Any, () =>
            {
                var sections = new List<OblaLio.Modeler.NewLoftSection>();

                string errorMessage;
                OblaLio.Modeler.LoftUnit loftUnit;

                if (startLoop != null)
                {
                    OblaLio.Modeler.ILoop loop = Loop.Unwrap("startLoop", startLoop);
                    var section = new OblaLio.Modeler.LoftSectionLoop(null, loop, null);
                    // The boundary loop's own face goes into the section's NonTangents set, just
                    // as edge-backed profile curves below contribute their faces.
                    section.NonTangents.Add(loop.Face);
                    sections.Add(new OblaLio.Modeler.NewLoftSection(section.Collection()));
                }

                if (profiles != null)
                {
                    foreach (ICollection<Geometry.ITrimmedCurve> profile in profiles)
                    {
                        if (profile == null) throw new ArgumentException("Null profile.");
                        if (profile.Count == 0) throw new ArgumentException("Empty profile.");

                        // The first curve of a profile opens the section and every later curve
                        // must extend it through AddContinuationCurve; a curve that cannot
                        // continue the chain rejects the whole profile.
                        OblaLio.Modeler.LoftSectionLoop section = null;
                        foreach (OblaLio.Geometry.ITrimmedCurve curve in Geometry.TrimmedCurve.Unwrap("profiles", profile))
                        {
                            if (section == null)
                            {
                                section = new OblaLio.Modeler.LoftSectionLoop(null, curve, null);
                            }
                            else
                            {
                                if (!section.AddContinuationCurve(curve, null)) throw new ArgumentException("Invalid profile.", "profiles");
                            }

                            // Only curves that are modeler edges add their adjacent faces to the
                            // non-tangent set; free curves contribute nothing.
                            var edge = curve as OblaLio.Modeler.IEdge;
                            if (edge != null) section.NonTangents.AddRange(edge.Faces);
                        }

                        sections.Add(new OblaLio.Modeler.NewLoftSection(section.Collection()));
                    }
                }

                if (endLoop != null)
                {
                    OblaLio.Modeler.ILoop loop = Loop.Unwrap("endLoop", endLoop);
                    var section = new OblaLio.Modeler.LoftSectionLoop(null, loop, null);
                    section.NonTangents.Add(loop.Face);
                    sections.Add(new OblaLio.Modeler.NewLoftSection(section.Collection()));
                }

                loftUnit = new OblaLio.Modeler.LoftUnit(sections);

                if (guides != null)
                {
                    // Guides are unwrapped, joined into smooth composite curves using squared
                    // length accuracy and the UI angular threshold, and then checked against the
                    // loft unit. On failure the specific error message is dropped and a generic
                    // argument error is thrown.
                    ICollection<OblaLio.Geometry.ITrimmedCurve> guides2 = Geometry.TrimmedCurve.Unwrap("guides", guides);
                    double tolerance = OblaLio.Geometry.Accuracy.LengthAccuracySquared;
                    double angularTolerance = OblaLio.Geometry.UIAccuracy.AngularThreshold;
                    IList<OblaLio.Modeler.CompositeCurve> guides3 = OblaLio.Modeler.SmoothCompositeCurveHelper.Create(guides2, tolerance, angularTolerance).ToList<OblaLio.Modeler.CompositeCurve>();
                    if (!loftUnit.CheckGuideCurves(guides3, out errorMessage, false)) throw new ArgumentException("Invalid guide curves.", "guides");
                }

                // The loft always uses local guides and is never periodic. DoLoft may return
                // several bodies, but only the first is recorded and returned, and a null or empty
                // result becomes OperationFailed.
                var loftOptions = new OblaLio.Modeler.UILoftOptions() { LocalGuide = true, Periodic = false };
                IList<OblaLio.Modeler.ISolidBody> solidBodies = loftUnit.DoLoft(loftOptions, null, null, out errorMessage);
                if (solidBodies == null || solidBodies.Count == 0) throw Error.OperationFailed;

                OblaLio.Modeler.ISolidBody solidBody = solidBodies.First();

                NewBodies.Add(solidBody);

                return Body.Wrap(solidBody);
            });
        }

        public Body CreatePlanarBody(Geometry.Plane plane, ICollection<Geometry.ITrimmedCurve> profile)
        {
            Argument.ObjectIsNotNull("plane", plane);
            Argument.ObjectIsNotNull("profile", profile);
            Argument.CollectionIsNotEmpty("profile", profile);
            return Result(Access.Write, UseThread.Any, () =>
            {
                OblaLio.Geometry.IPlane plane2 = Geometry.Plane.Unwrap("plane", plane);
                ICollection<OblaLio.Geometry.ITrimmedCurve> profile2 = Geometry.TrimmedCurve.Unwrap("profile", profile);

                // CreateSection throws for a profile that does not enclose a region inside its
                // working square, so no body is recorded in that case.
                OblaLio.Modeler.ISolidBody body = CreateSection(plane2, profile2);

                NewBodies.Add(body);

                return Body.Wrap(body);
            });
        }

        public Body CreateSurfaceBody(Geometry.Surface surface, Geometry.BoxUV region)
        {
            Argument.ObjectIsNotNull("surface", surface);

            return Result(Access.Write, UseThread.Any, () =>
            {
                OblaLio.Geometry.ISurface surface2 = Geometry.Surface.Unwrap("surface", surface);
                OblaLio.Geometry.BoxUV region2 = Geometry.BoxUV.Unwrap("region", region);

                double minU;
                double maxU;
                double minV;
                double maxV;

                // An empty region means the surface's own parameter bounds are used, and then all
                // four bounds must have values. An unbounded parameterization therefore needs an
                // explicit region from the caller.
                if (region2.IsEmpty)
                {
                    OblaLio.Bounds<double?> boundsU = surface2.ParameterizationU.Bounds;
                    OblaLio.Bounds<double?> boundsV = surface2.ParameterizationV.Bounds;
                    if (!(boundsU.Start.HasValue && boundsU.End.HasValue &&
                        boundsV.Start.HasValue && boundsV.End.HasValue))
                    {
                        throw new ArgumentException("Surface parameterization is unbounded, so a non-empty extent must be supplied.");
                    }
                    minU = boundsU.Start.Value;
                    maxU = boundsU.End.Value;
                    minV = boundsV.Start.Value;
                    maxV = boundsV.End.Value;
                }
                else
                {
                    minU = region2.IntervalU.Start;
                    maxU = region2.IntervalU.End;
                    minV = region2.IntervalV.Start;
                    maxV = region2.IntervalV.End;
                }

                // The patch covers the rectangle minU..maxU by minV..maxV in the surface's
                // parameter space.
                OblaLio.Modeler.ISolidBody body = OblaLio.Modeler.DefaultModeler.Modeler.CreatePatchSheet(surface2, minU, maxU, minV, maxV);
                NewBodies.Add(body);

                return Body.Wrap(body);
            });
        }

        public Body CreateNurbsBody(Body body)
        {
            Argument.ObjectIsNotNull("body", body);

            return Result(Access.Write, UseThread.Any, () =>
            {
                OblaLio.Modeler.ISolidBody body2 = Body.Unwrap("body", body);
                // The converted body, not the input body, is the one recorded in NewBodies and
                // returned.
                OblaLio.Modeler.ISolidBody newBody = body2.ConvertToSpline();
                NewBodies.Add(newBody);
                return Body.Wrap(newBody);
            });
        }

        public Body CreateNurbsBody(Face face)
        {
            Argument.ObjectIsNotNull("face", face);

            return Result(Access.Write, UseThread.Any, () =>
            {
                OblaLio.Modeler.IFace face2 = Face.Unwrap("face", face);
                // Converting a single face yields a whole body, which is recorded and returned
                // like the other results.
                OblaLio.Modeler.ISolidBody newBody = face2.ConvertToSpline();
                NewBodies.Add(newBody);
                return Body.Wrap(newBody);
            });
        }

        public Body CreateWireBody(Geometry.ITrimmedCurve segment)
        {
            Argument.ObjectIsNotNull("segment", segment);

            return Result(Access.Write, UseThread.Any, () =>
            {
                OblaLio.Modeler.ISolidBody body = OblaLio.Modeler.DefaultModeler.Modeler.CreateModel().CreateCurve(Geometry.TrimmedCurve.Unwrap("segment", segment));
                NewBodies.Add(body);

                return Body.Wrap(body);
            });
        }

        public Body Import(OblaLio.Modeler.ForeignBody foreignBody, out IDictionary<string, Face> idToFace, out IDictionary<string, Edge> idToEdge)
        {
            Argument.ObjectIsNotNull("foreignBody", foreignBody);

            // C# lambdas cannot assign out parameters, so the maps are built into captured locals
            // and copied to the out parameters after Result returns.
            Dictionary<string, Face> mapIdToFace = null;
            Dictionary<string, Edge> mapIdToEdge = null;

            Body body = Result(Access.Write, UseThread.Any, () =>
            {
                // The importer fills the face and edge tables, keyed by string id, while it builds
                // the body. Each entry is then rewrapped under the same key, and the keys cannot
                // collide because they come from a dictionary.
                var options = new OblaLio.Modeler.ForeignBodyImporterOptions()
                {
                    FaceTable = new Dictionary<string, OblaLio.Modeler.IFace>(),
                    EdgeTable = new Dictionary<string, OblaLio.Modeler.IEdge>(),
                };

                OblaLio.Modeler.ISolidBody solidBody = OblaLio.Modeler.DefaultModeler.Modeler.CreateModel().ImportBody(foreignBody, null, options);
                if (solidBody == null) throw Error.OperationFailed;

                mapIdToFace = new Dictionary<string, Face>(options.FaceTable.Count);
                foreach (KeyValuePair<string, OblaLio.Modeler.IFace> kv in options.FaceTable)
                {
                    mapIdToFace.Add(kv.Key, Face.Wrap(kv.Value));
                }

                mapIdToEdge = new Dictionary<string, Edge>(options.EdgeTable.Count);
                foreach (KeyValuePair<string, OblaLio.Modeler.IEdge> kv in options.EdgeTable)
                {
                    mapIdToEdge.Add(kv.Key, Edge.Wrap(kv.Value));
                }

                NewBodies.Add(solidBody);
                return Body.Wrap(solidBody);
            });

            idToFace = mapIdToFace;
            idToEdge = mapIdToEdge;
            return body;
        }

        public Body ExtrudeProfile(Geometry.Profile profile, double distance)
        {
            Argument.ObjectIsNotNull("profile", profile);
            // Zero is judged by the modeler's length accuracy. A negative distance is allowed and
            // extrudes against DirZ; for example, -5 gives a segment from Origin to Origin - 5 *
            // DirZ.
            if (OblaLio.Geometry.Accuracy.LengthIsZero(distance)) throw new ArgumentException("Distance cannot be zero.", "distance");

            return Result(Access.Write, UseThread.Any, () =>
            {
                // Both unwraps report failures under the "profile" name, because plane and
                // boundary come from that one argument.
                OblaLio.Geometry.IPlane plane = Geometry.Plane.Unwrap("profile", profile.Plane);
                ICollection<OblaLio.Geometry.ITrimmedCurve> boundary = Geometry.TrimmedCurve.Unwrap("profile", profile.Boundary);

                OblaLio.Modeler.ISolidBody section = CreateSection(plane, boundary);

                ICollection<OblaLio.Geometry.ITrimmedCurve> path = OblaLio.Collections.CollectionHelper.Collection<OblaLio.Geometry.ITrimmedCurve>(
                    new OblaLio.Geometry.LineSegment(plane.Origin, plane.Origin + distance * plane.DirZ));

                // SweepAlongPath takes ownership of section and disposes it, so section must not
                // be used after this call.
                OblaLio.Modeler.ISolidBody body = SweepAlongPath(section, path);

                NewBodies.Add(body);

                return Body.Wrap(body);
            });
        }

        public Body SweepProfile(Geometry.Profile profile, ICollection<Geometry.ITrimmedCurve> path)
        {
            Argument.ObjectIsNotNull("profile", profile);
            Argument.ObjectIsNotNull("path", path);
            Argument.CollectionIsNotEmpty("path", path);

            return Result(Access.Write, UseThread.Any, () =>
            {
                OblaLio.Geometry.IPlane plane = Geometry.Plane.Unwrap("profile", profile.Plane);
                ICollection<OblaLio.Geometry.ITrimmedCurve> boundary = Geometry.TrimmedCurve.Unwrap("profile", profile.Boundary);

                OblaLio.Modeler.ISolidBody section = CreateSection(plane, boundary);

                // Unlike ExtrudeProfile, the path comes from the caller, and its curves are
                // unwrapped as given.
                ICollection<OblaLio.Geometry.ITrimmedCurve> path2 = Geometry.TrimmedCurve.Unwrap("path", path);

                OblaLio.Modeler.ISolidBody body = SweepAlongPath(section, path2);

                NewBodies.Add(body);

                return Body.Wrap(body);
            });
        }

        public Body SweepChain(ICollection<Geometry.ITrimmedCurve> chain, ICollection<Geometry.ITrimmedCurve> path)
        {
            Argument.ObjectIsNotNull("chain", chain);
            Argument.CollectionIsNotEmpty("chain", chain);
            Argument.ObjectIsNotNull("path", path);
            Argument.CollectionIsNotEmpty("path", path);

            return Result(Access.Write, UseThread.Any, () =>
            {
                ICollection<OblaLio.Geometry.ITrimmedCurve> chain2 = Geometry.TrimmedCurve.Unwrap("chain", chain);
                ICollection<OblaLio.Geometry.ITrimmedCurve> path2 = Geometry.TrimmedCurve.Unwrap("path", path);

                // The chain is passed straight to the modeler instead of going through
                // CreateSection, so it is not checked for enclosing a region here; a null result
                // becomes OperationFailed.
                OblaLio.Modeler.ISolidBody body = OblaLio.Modeler.DefaultModeler.Modeler.CreateModel().ExtrudeSketch(path2, chain2, null, true, true);
                if (body == null) throw Error.OperationFailed;

                NewBodies.Add(body);

                return Body.Wrap(body);
            });
        }

        private static OblaLio.Modeler.ISolidBody CreateSection(OblaLio.Geometry.IPlane plane, IEnumerable<OblaLio.Geometry.ITrimmedCurve> profile)
        {
            // The sheet spans -500..500 in both u and v of the plane, so profile curves must lie
            // inside that square to split off an inner region.
            const double extent = 500; // infinite planes are not well supported.

            OblaLio.Modeler.ISolidBody body = OblaLio.Modeler.DefaultModeler.Modeler.CreateModel().CreateSheet(plane, new OblaLio.Geometry.BoxUV(new OblaLio.Geometry.ParamUV(-extent, -extent), new OblaLio.Geometry.ParamUV(extent, extent)));
            // This edge is taken before imprinting, while it is still on the square's border.
            // Afterwards it identifies the face that touches the border, the region outside the
            // profile.
            OblaLio.Modeler.IEdge edge = body.Edges.GetFirstMember();

            foreach (OblaLio.Geometry.ITrimmedCurve curve in profile)
            {
                // Imprinting splits faces and changes body.Faces, so each curve is imprinted onto
                // a copied snapshot of the current faces.
                foreach (OblaLio.Modeler.IFace face in body.Faces.Copy())
                {
                    face.ImprintCurve(curve, null);
                }
            }

            // A single face means the curves enclosed nothing. A vertex with more than two edges
            // means curves cross, branch or meet the border. Either way the sheet is disposed
            // before throwing, so it does not leak.
            if (body.Faces.Count == 1 || body.GetVertices().Any(vertex => vertex.Edges.Count > 2))
            {
                body.Dispose();
                throw InvalidProfile;
            }

            // A border edge of a sheet has exactly one face, the outer region left after
            // imprinting.
            OblaLio.Modeler.IFace outerFace = edge.Faces.GetSingleMember();
            body.DeleteFaces(GetFacesToDelete(outerFace), null, null);
            // Deleting the alternate faces can leave edges that no longer separate distinct faces;
            // DeleteMergeableTopology tidies the remaining sheet.
            body.DeleteMergeableTopology(null);

            return body;
        }

        /// <summary>
        /// Each access builds a new exception instance, so no exception object is shared between
        /// throws.
        /// </summary>
        private static Exception InvalidProfile
        {
            get
            {
                return new ArgumentException("Invalid profile.");
            }
        }

        /// <summary>
        /// Breadth-first walk over face adjacency that alternates deletion. Neighbours of a face
        /// marked for deletion are kept, and neighbours of a kept face are marked. Nested loops
        /// therefore give: border region deleted, profile region kept, a hole inside it deleted, an
        /// island inside the hole kept.
        /// </summary>
        private static ICollection<OblaLio.Modeler.IFace> GetFacesToDelete(OblaLio.Modeler.IFace outerFace)
        {
            var visitedSet = new OblaLio.Collections.Set<OblaLio.Modeler.IFace> { outerFace };
            var resultSet = new OblaLio.Collections.Set<OblaLio.Modeler.IFace> { outerFace };

            var queue = new Queue<OblaLio.Modeler.IFace>();
            queue.Enqueue(outerFace);

            while (queue.Count > 0)
            {
                OblaLio.Modeler.IFace face = queue.Dequeue();
                // A face's status is fixed by whichever neighbour reaches it first, because
                // visitedSet stops it from being enqueued or reclassified again.
                bool delete = resultSet.Contains(face);

                foreach (OblaLio.Modeler.IEdge edge in face.Edges)
                {
                    // A null neighbour occurs across an open sheet edge, such as the outer border,
                    // and is skipped.
                    OblaLio.Modeler.IFace otherFace = face.GetAdjacentFace(edge);
                    if (otherFace != null && !visitedSet.Contains(otherFace))
                    {
                        visitedSet.Add(otherFace);
                        if (!delete) resultSet.Add(otherFace);
                        queue.Enqueue(otherFace);
                    }
                }
            }

            return resultSet;
        }

        private static OblaLio.Modeler.ISolidBody SweepAlongPath(OblaLio.Modeler.ISolidBody section, ICollection<OblaLio.Geometry.ITrimmedCurve> path)
        {
            // The using block disposes the section whether the sweep returns a body or throws.
            using (section)
            {
                OblaLio.Modeler.ISolidBody body = OblaLio.Modeler.DefaultModeler.Modeler.CreateModel().ExtrudeSketch(path, section, null, true, 1e-8, true);
                if (body == null) throw new ArgumentException("The path is invalid, or it is unsuitable for the profile.");

                return body;
            }
        }

        public IDictionary<TransformedBody, BodyRendering> GetHiddenLineImage(ICollection<TransformedBody> transformedBodies, Geometry.Direction viewDir)
        {
            Argument.ObjectIsNotNull("transformedBodies", transformedBodies);
            Argument.DirectionIsNotZero("viewDir", viewDir);

            int count = transformedBodies.Count;
            // An empty input returns the shared empty dictionary without calling the modeler.
            if (count == 0) return EmptyDictionary<TransformedBody, BodyRendering>.Default;

            // The array fixes the order, so index i pairs bwt[i] with transformedBodyArray[i] when
            // results are mapped back.
            TransformedBody[] transformedBodyArray = transformedBodies.ToArray();

            OblaLio.Modeler.BodyWithTransformation[] bwt = transformedBodyArray.ToArray(transBody => new OblaLio.Modeler.BodyWithTransformation(Body.Unwrap("Body", transBody.Body), Geometry.Matrix.Unwrap("Transform", transBody.Transform)));

            OblaLio.Geometry.Matrix xf = GetProjectionFromViewDir(Geometry.Direction.Unwrap("viewDir", viewDir));
            OblaLio.Modeler.RenderingModeQualityFlags quality = 0;
            // CreateWire fills each BodyWithTransformation in bwt with its WireRendering, which
            // the loop below reads back by index.
            OblaLio.Modeler.DefaultModeler.Modeler.CreateWire(OblaLio.RenderingMode.HiddenLineRemoved, quality, xf, true, false, false, null, bwt, out quality);

            const int visibleFlags = 0xF80;

            var imageMap = new Dictionary<TransformedBody, BodyRendering>(count);
            for (int i = 0; i < count; i++)
            {
                OblaLio.Modeler.BodyWithTransformation transBody = bwt[i];

                var edgeRenderings = new Dictionary<OblaLio.Modeler.IEdge, List<EdgeRendering>>(transBody.Body.Edges.Count);
                var faceRenderings = new Dictionary<OblaLio.Modeler.IFace, List<FaceRendering>>();
                foreach (OblaLio.Modeler.ExtendedWireRendering extendedRendering in transBody.WireRendering.ExtendedWireRenderings)
                {
                    OblaLio.Modeler.ITopology topology = extendedRendering.Topology;
                    // A rendering counts as visible when its Visibility value shares any bit with
                    // visibleFlags.
                    bool visible = ((int)extendedRendering.Visibility & visibleFlags) != 0;

                    // Topologies that are neither edges nor faces are skipped. One edge or face
                    // may produce several renderings, and each is appended to that topology's
                    // list.
                    var edge = topology as OblaLio.Modeler.IEdge;
                    if (edge != null)
                    {
                        List<EdgeRendering> list;
                        if (!edgeRenderings.TryGetValue(edge, out list)) edgeRenderings[edge] = list = new List<EdgeRendering>();
                        list.Add(new EdgeRendering(visible, Geometry.Interval.Wrap(extendedRendering.Interval)));
                    }
                    else
                    {
                        var face = topology as OblaLio.Modeler.IFace;
                        if (face != null)
                        {
                            List<FaceRendering> list;
                            if (!faceRenderings.TryGetValue(face, out list)) faceRenderings[face] = list = new List<FaceRendering>();
                            // Face renderings carry the wrapped curve segment and the polyline,
                            // converted point by point.
                            list.Add(new FaceRendering(visible, Geometry.TrimmedCurve.Wrap(extendedRendering.Segment), Array.ConvertAll(extendedRendering.Polyline, Geometry.Point.Wrap)));
                        }
                    }
                }
                TransformedBody transformedBody = transformedBodyArray[i];
                // Results are keyed by the caller's TransformedBody, so an input listed twice
                // under equal keys ends with the later entry.
                imageMap[transformedBody] = new BodyRendering(edgeRenderings, faceRenderings);
            }

            return imageMap;
        }

        /// <summary>
        /// Builds a frame with viewDir as x, an arbitrary perpendicular as z and y as x cross z,
        /// then returns the inverse of the rotation built from z and y. World geometry is thereby
        /// expressed in a frame tied to the view direction.
        /// </summary>
        private static OblaLio.Geometry.Matrix GetProjectionFromViewDir(OblaLio.Geometry.Direction viewDir)
        {
            OblaLio.Geometry.Direction x = viewDir;
            OblaLio.Geometry.Direction z = x.ArbitraryPerpendicular;
            OblaLio.Geometry.Direction y = OblaLio.Geometry.Direction.Cross(x, z);
            return OblaLio.Geometry.Matrix.CreateRotation(z, y).Inverse;
        }
    }
}
