/*
 * Builds modeler bodies for the API layer: lofts through profiles and loops, planar and surface
 * sheets, spline conversions, wire bodies, imported foreign bodies, extrusions and sweeps, and it
 * also produces hidden-line renderings. Each public method checks its arguments first, then does
 * its work inside RemoteObject.Result with write access. That work unwraps API objects into
 * modeler objects, calls the modeler, records most new modeler bodies in NewBodies and wraps the
 * result back into a Body. Planar sections go through CreateSection, which an incubator option
 * routes either to an imprint-on-a-large-sheet path or to a layout-surface path. ExtrudeProfile
 * and SweepProfile pass that section to SweepAlongPath, which disposes it after sweeping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;

namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// Derives from RemoteStatic; the methods below record the modeler bodies they create in
    /// NewBodies before wrapping them.
    /// </summary>
    internal class BodyStatic : RemoteStatic
    {
        /// <summary>
        /// Creates a body by lofting the specified profiles.
        /// </summary>
        /// <param name="profiles">A list of profiles.</param>
        /// <param name="periodic">
        /// If true the faces of the loft closes upon themselves without a gap and a cylinder
        /// shape is obtained. The profiles should be provided with the same start points and same direction
        /// for a patent cylinder shape to be obtained.
        /// </param>
        /// <param name="ruled">
        /// If true the loft will be faceted with planar faces between the provided profiles.
        /// </param>
        public Body LoftProfiles(IList<ICollection<Geometry.ITrimmedCurve>> profiles, bool periodic, bool ruled)
        {
            // The null check runs before any work is queued through RemoteObject.Result, so a
            // missing list fails on the caller's side.
            Argument.ObjectIsNotNull("profiles", profiles);
            return RemoteObject.Result<Body>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
            {
                // One NewLoftSection is built per profile, in the order the profiles are given,
                // and that order is the order the loft passes through them.
                List<OblaLio.Modeler.NewLoftSection> sections = new List<OblaLio.Modeler.NewLoftSection>();
                // A periodic loft needs at least three profiles and an open loft at least two; for
                // example, two profiles with periodic set to true throw here.
                if (profiles.Count < (periodic ? 3 : 2))
                {
                    //modeler requirements
                    throw new System.ArgumentException("Insufficient number of profiles supplied.", "profiles");
                }
                if (profiles != null)
                {
                    // Each profile becomes a single LoftSectionLoop: the first curve starts the
                    // loop and each later curve must be accepted as a continuation of it.
                    foreach (ICollection<Geometry.ITrimmedCurve> profile in profiles)
                    {
                        if (profile == null)
                        {
                            throw new System.ArgumentException("Null profile.");
                        }
                        if (profile.Count == 0)
                        {
                            throw new System.ArgumentException("Empty profile.");
                        }
                        OblaLio.Modeler.LoftSectionLoop loftLoop = null;
                        // The unwrap uses "profiles" as the argument name, so errors in any single
                        // profile are reported against the whole list.
                        foreach (OblaLio.Geometry.ITrimmedCurve curve in Geometry.TrimmedCurve.Unwrap("profiles", profile))
                        {
                            if (loftLoop == null)
                            {
                                loftLoop = new OblaLio.Modeler.LoftSectionLoop(null, curve, null);
                            }
                            else
                            {
                                // A false return means the loop would not take this curve as a
                                // continuation, and the entire loft is rejected as an invalid
                                // profile.
                                if (!loftLoop.AddContinuationCurve(curve, null))
                                {
                                    throw new System.ArgumentException("Invalid profile.", "profiles");
                                }
                            }
                            // Curves that are model edges rather than free geometry add their
                            // adjacent faces to this loop's NonTangents; plain geometric curves
                            // add nothing.
                            OblaLio.Modeler.IEdge edge = curve as OblaLio.Modeler.IEdge;
                            if (edge != null)
                            {
                                loftLoop.NonTangents.AddRange(edge.Faces);
                            }
                        }
                        // Each section holds exactly one loop, built from this profile's curves.
                        sections.Add(new OblaLio.Modeler.NewLoftSection(OblaLio.Collections.CollectionHelper.Collection(loftLoop)));
                    }
                }

                // Only the periodic and ruled choices are set; every other loft option keeps its
                // default.
                var loftOptions = new OblaLio.Modeler.UILoftOptions()
                {
                    Periodic = periodic,
                    RuledSegments = ruled
                };
                OblaLio.Modeler.UILoftOp.Result result =
                    new OblaLio.Modeler.UILoftOp(sections, loftOptions).Execute();
                // Any outcome other than Success becomes the generic Error.OperationFailed, with
                // no detail about why the loft failed.
                if (result.Outcome != OblaLio.Modeler.UILoftOp.OutcomeType.Success)
                {
                    throw Error.OperationFailed;
                }
                // Only the first body of the result is kept, recorded and returned.
                var loft = result.Bodies.First();
                //stored for post-history purposes
                NewBodies.Add(loft);
                Body loftedBody = Body.Wrap(loft);
                return loftedBody;
            });
        }

        /// <summary>
        /// Creates a body by lofting the specified profiles.
        /// </summary>
        /// <param name="profiles">A list of profiles.</param>
        /// <param name="startMagnitude">
        /// magnitude of the tangent to the loft at the first profile.
        /// </param>
        /// <param name="endMagnitude">
        /// magnitude of the tangent to the loft at the last profile.
        /// </param>
        /// <param name="tightTolerance">
        /// true if setting tight tolerance is required internal to the modeler
        /// </param>
        public Body LoftProfiles(IList<ICollection<Geometry.ITrimmedCurve>> profiles, double startMagnitude, double endMagnitude, bool tightTolerance = false)
        {
            // The argument checks in this overload, including the magnitude range, all run before
            // the remote call.
            Argument.ObjectIsNotNull("profiles", profiles);
            // Each magnitude must lie in the closed range 0 to 2: 0.0 and 2.0 are accepted, while
            // -0.1 or 2.1 throw.
            if ((startMagnitude < 0.0) || (endMagnitude < 0.0))
            {
                throw new System.ArgumentException("Invalid magnitude");
            }
            //magnitude must not be greater than 2, else modeler fails to loft
            if ((startMagnitude > 2.0) || (endMagnitude > 2.0))
            {
                throw new System.ArgumentException("Invalid magnitude");
            }
            return RemoteObject.Result<Body>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
            {
                // The sections are built the same way as in the periodic/ruled overload, except
                // that edge faces go into one shared list instead of each loop's NonTangents.
                List<OblaLio.Modeler.NewLoftSection> sections = new List<OblaLio.Modeler.NewLoftSection>();
                // Collects the adjacent faces of every edge curve across all profiles, so every
                // section later sees the faces from every profile.
                List<OblaLio.Modeler.IFace> nonTangents = new List<OblaLio.Modeler.IFace>();
                if (profiles != null)
                {
                    foreach (ICollection<Geometry.ITrimmedCurve> profile in profiles)
                    {
                        if (profile == null)
                        {
                            throw new System.ArgumentException("Null profile.");
                        }
                        if (profile.Count == 0)
                        {
                            throw new System.ArgumentException("Empty profile.");
                        }
                        OblaLio.Modeler.LoftSectionLoop loftLoop = null;
                        foreach (OblaLio.Geometry.ITrimmedCurve curve in Geometry.TrimmedCurve.Unwrap("profiles", profile))
                        {
                            if (loftLoop == null)
                            {
                                loftLoop = new OblaLio.Modeler.LoftSectionLoop(null, curve, null);
                            }
                            else
                            {
                                if (!loftLoop.AddContinuationCurve(curve, null))
                                {
                                    throw new System.ArgumentException("Invalid profile.", "profiles");
                                }
                            }
                            OblaLio.Modeler.IEdge edge = curve as OblaLio.Modeler.IEdge;
                            if (edge != null)
                            {
                                // Faces are pooled here rather than attached to this loop; they
                                // are applied to every section in the loop after this one.
                                nonTangents.AddRange(edge.Faces);
                            }
                        }
                        sections.Add(new OblaLio.Modeler.NewLoftSection(OblaLio.Collections.CollectionHelper.Collection(loftLoop)));
                    }

                }
                // Every section receives the full pooled face list, and only the first and last
                // allow tangency; with four sections, indices 0 and 3 pass true and indices 1 and
                // 2 pass false.
                for (int count = 0; count < sections.Count; count++)
                {
                    //allow tangency at start/end profiles
                    bool allowTangency = (count == 0) || (count == sections.Count - 1);
                    sections[count].AddTangentFaces(nonTangents, allowTangency);
                }
                //start/end profile magnitude specification
                sections[0].Loops[0].Magnitude = startMagnitude;
                sections[sections.Count - 1].Loops[0].Magnitude = endMagnitude;

                // This overload never builds a periodic or ruled loft; TightSurfaceTolerance is
                // set only when requested and otherwise stays at its default.
                var loftOptions = new OblaLio.Modeler.UILoftOptions();
                loftOptions.Periodic = false;
                loftOptions.RuledSegments = false;
                if (tightTolerance)
                {
                    loftOptions.TightSurfaceTolerance = true;
                }

                OblaLio.Modeler.UILoftOp.Result result =
                    new OblaLio.Modeler.UILoftOp(sections, loftOptions).Execute();
                if (result.Outcome != OblaLio.Modeler.UILoftOp.OutcomeType.Success)
                {
                    throw Error.OperationFailed;
                }
                // As in the other overloads, only the first body is kept.
                var loft = result.Bodies.First();
                //stored for post-history purposes
                NewBodies.Add(loft);
                Body loftedBody = Body.Wrap(loft);
                return loftedBody;
            });
        }
        /// <summary>
        /// Lofts from an optional start face loop, through optional curve profiles, to an optional
        /// end face loop, optionally steered by guide curves; none of the arguments is checked for
        /// null here.
        /// </summary>
        public Body LoftProfiles(Loop startLoop, IList<ICollection<Geometry.ITrimmedCurve>> profiles, Loop endLoop, ICollection<Geometry.ITrimmedCurve> guides)
        {
            return RemoteObject.Result<Body>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
            {
                // Sections are appended in the order start loop, then each profile, then end loop,
                // and the loft follows that order.
                List<OblaLio.Modeler.NewLoftSection> sections = new List<OblaLio.Modeler.NewLoftSection>();
                if (startLoop != null)
                {
                    // The start loop is a face loop, so its own face becomes a non-tangent face
                    // for that section.
                    OblaLio.Modeler.ILoop loop = Loop.Unwrap("startLoop", startLoop);
                    OblaLio.Modeler.LoftSectionLoop loftLoop = new OblaLio.Modeler.LoftSectionLoop(null, loop, null);
                    loftLoop.NonTangents.Add(loop.Face);
                    sections.Add(new OblaLio.Modeler.NewLoftSection(OblaLio.Collections.CollectionHelper.Collection(loftLoop)));
                }
                if (profiles != null)
                {
                    // Each profile is chained into one loop exactly as in the other overloads,
                    // with edge curves adding their faces to that loop's NonTangents.
                    foreach (ICollection<Geometry.ITrimmedCurve> profile in profiles)
                    {
                        if (profile == null)
                        {
                            throw new System.ArgumentException("Null profile.");
                        }
                        if (profile.Count == 0)
                        {
                            throw new System.ArgumentException("Empty profile.");
                        }
                        OblaLio.Modeler.LoftSectionLoop loftLoop = null;
                        foreach (OblaLio.Geometry.ITrimmedCurve curve in Geometry.TrimmedCurve.Unwrap("profiles", profile))
                        {
                            if (loftLoop == null)
                            {
                                loftLoop = new OblaLio.Modeler.LoftSectionLoop(null, curve, null);
                            }
                            else
                            {
                                if (!loftLoop.AddContinuationCurve(curve, null))
                                {
                                    throw new System.ArgumentException("Invalid profile.", "profiles");
                                }
                            }
                            OblaLio.Modeler.IEdge edge = curve as OblaLio.Modeler.IEdge;
                            if (edge != null)
                            {
                                loftLoop.NonTangents.AddRange(edge.Faces);
                            }
                        }
                        sections.Add(new OblaLio.Modeler.NewLoftSection(OblaLio.Collections.CollectionHelper.Collection(loftLoop)));
                    }

                }
                if (endLoop != null)
                {
                    // The end loop is handled like the start loop, with its face as the section's
                    // non-tangent face.
                    OblaLio.Modeler.ILoop loop = Loop.Unwrap("endLoop", endLoop);
                    OblaLio.Modeler.LoftSectionLoop loftLoop = new OblaLio.Modeler.LoftSectionLoop(null, loop, null);
                    loftLoop.NonTangents.Add(loop.Face);
                    sections.Add(new OblaLio.Modeler.NewLoftSection(OblaLio.Collections.CollectionHelper.Collection(loftLoop)));
                }

                // No ruled setting is made here, so that option keeps its default.
                var loftOptions = new OblaLio.Modeler.UILoftOptions();
                // Make the conditions local, i.e. a C1 surface
                loftOptions.LocalGuide = true;
                loftOptions.Periodic = false;
                // The operation is created before Execute so that guide curves can be attached to
                // it first.
                OblaLio.Modeler.UILoftOp op = new OblaLio.Modeler.UILoftOp(sections, loftOptions);
                if (guides != null)
                {
                    // The guides are unwrapped and merged into smooth composite curves, using the
                    // squared length accuracy and the angular threshold as the joining tolerances.
                    ICollection<OblaLio.Geometry.ITrimmedCurve> guideCol = Geometry.TrimmedCurve.Unwrap("guides", guides);
                    double squaredLengthAccuracy = OblaLio.Geometry.Accuracy.LengthAccuracySquared;
                    double angularThreshold = OblaLio.Geometry.UIAccuracy.AngularThreshold;
                    IList<OblaLio.Modeler.CompositeCurve> curves = OblaLio.Modeler.SmoothCompositeCurveHelper.Create(guideCol, squaredLengthAccuracy, angularThreshold).ToList<OblaLio.Modeler.CompositeCurve>();
                    // Have the guide curves use exact conditions at faces, so C2
                    op.AddGuideCurves(curves, false);
                }

                // The loft runs whether or not guides were supplied.
                OblaLio.Modeler.UILoftOp.Result result = op.Execute();
                if (result.Outcome != OblaLio.Modeler.UILoftOp.OutcomeType.Success)
                {
                    // A BadGuidesFailure outcome becomes an ArgumentException naming the guides
                    // parameter; every other failure becomes Error.OperationFailed.
                    if (result.Outcome == OblaLio.Modeler.UILoftOp.OutcomeType.BadGuidesFailure)
                    {
                        throw new System.ArgumentException("Invalid guide curves.", "guides");
                    }
                    else
                    {
                        throw Error.OperationFailed;
                    }
                }
                // Only the first result body is kept, recorded and returned.
                var loft = result.Bodies.First();
                //stored for post-history purposes
                NewBodies.Add(loft);
                Body loftedBody = Body.Wrap(loft);
                return loftedBody;
            });
        }

        /// <summary>
        /// Creates a planar body by imprinting the given profile onto an infinite plane.
        /// </summary>
        /// <remarks>The body will span out to at least a meter in every direction.</remarks>
        /// <param name="plane">The given plane</param>
        /// <param name="profile">A list of trimmed curves that correspond to the profile</param>
        /// <param name="allowNonManifold">Whether to create the body with non-manifold topology if it improves the likelihood of success</param>
        /// <param name="mergeTopology">If true, the modeler combines vertices and edges designed as such. Otherwise, they will remain separate.</param>
        /// <param name="removeInnerRegions">If true, the modeler assumes the profile is considered solid only where enclosed by the outer boundary.</param>
        public Body CreatePlanarBody(Geometry.Plane plane, ICollection<Geometry.ITrimmedCurve> profile, bool allowNonManifold, bool mergeTopology, bool removeInnerRegions, IDictionary<Geometry.ITrimmedCurve, ICollection<Edge>> curvesToEdges)
        {
            // Plane and profile must be non-null, and the profile must be non-empty; curvesToEdges
            // may be null.
            Argument.ObjectIsNotNull("plane", plane);
            Argument.ObjectIsNotNull("profile", profile);
            Argument.CollectionIsNotEmpty("profile", profile);
            return RemoteObject.Result<Body>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
            {
                // The unwrap calls run inside the remote call, after the null checks above.
                OblaLio.Geometry.IPlane modelerPlane = Geometry.Plane.Unwrap("plane", plane);
                ICollection<OblaLio.Geometry.ITrimmedCurve> modelerProfile = Geometry.TrimmedCurve.Unwrap("profile", profile);

                // create a dictionary to collect any new edges if curvesToEdges is to be filled
                IDictionary<OblaLio.Geometry.ITrimmedCurve, ICollection<OblaLio.Modeler.IEdge>> newCurvesToEdges = curvesToEdges == null ? null : new Dictionary<OblaLio.Geometry.ITrimmedCurve, ICollection<OblaLio.Modeler.IEdge>>();
                // mergeTopology is passed on as the deleteMergeableTopology argument of
                // CreateSection.
                OblaLio.Modeler.ISolidBody modelerBody = CreateSection(modelerPlane, modelerProfile, allowNonManifold, mergeTopology, removeInnerRegions, newCurvesToEdges);

                // copy into the dictionary passed in if this exists
                if (curvesToEdges != null)
                {
                    // If wrapping or adding fails, for example because the caller's dictionary
                    // already holds one of the keys and Dictionary.Add throws, the new body is
                    // disposed and never reaches NewBodies.
                    try
                    {
                        // Each modeler curve key and its edge collection are wrapped into API
                        // objects before being added to the caller's dictionary.
                        foreach (KeyValuePair<OblaLio.Geometry.ITrimmedCurve, ICollection<OblaLio.Modeler.IEdge>> pair in newCurvesToEdges)
                            curvesToEdges.Add(Geometry.TrimmedCurve.Wrap(pair.Key), Edge.Wrap(pair.Value));
                    }
                    catch
                    {
                        modelerBody.Dispose();
                        throw;
                    }
                }
                // The body is recorded only after the caller's dictionary has been filled.
                NewBodies.Add(modelerBody);
                return Body.Wrap(modelerBody);
            });
        }

        /// <summary>
        /// Creates a surface body
        /// </summary>
        /// <param name="surface">The surface to use to create the body</param>
        /// <param name="region">Optional bounding region to limit the surface</param>
        public Body CreateSurfaceBody(Geometry.Surface surface, Geometry.BoxUV region)
        {
            // Only surface is checked for null; region goes straight to the unwrap.
            Argument.ObjectIsNotNull("surface", surface);
            return RemoteObject.Result<Body>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
            {
                OblaLio.Geometry.ISurface modelerSurface = Geometry.Surface.Unwrap("surface", surface);
                // An empty region means the whole surface should be used, within its own parameter
                // bounds.
                OblaLio.Geometry.BoxUV modelerRegion = Geometry.BoxUV.Unwrap("region", region);

                double startU, endU, startV, endV;
                if (modelerRegion.IsEmpty)
                {
                    OblaLio.Bounds<double?> boundsU = modelerSurface.ParameterizationU.Bounds;
                    OblaLio.Bounds<double?> boundsV = modelerSurface.ParameterizationV.Bounds;
                    // If any of the four parameter bounds is open, a surface with no size cannot
                    // be made, so the caller must give a region; for example, a surface whose U
                    // range has no end throws here.
                    if (boundsU.Start == null || boundsU.End == null || boundsV.Start == null || boundsV.End == null)
                    {
                        throw new ArgumentException("Surface parameterization is unbounded, so a non-empty extent must be supplied.");
                    }
                    startU = boundsU.Start.Value;
                    endU = boundsU.End.Value;
                    startV = boundsV.Start.Value;
                    endV = boundsV.End.Value;
                }
                else
                {
                    // A non-empty region overrides the surface's own bounds in both directions.
                    startU = modelerRegion.IntervalU.Start;
                    endU = modelerRegion.IntervalU.End;
                    startV = modelerRegion.IntervalV.Start;
                    endV = modelerRegion.IntervalV.End;
                }

                // Builds a single sheet over the rectangle in U and V chosen above.
                var result = OblaLio.Modeler.DefaultModeler.Modeler.CreatePatchSheet(modelerSurface, startU, endU, startV, endV);
                NewBodies.Add(result);
                return Body.Wrap(result);
            });
        }

        public Body CreateNurbsBody(Body body)
        {
            Argument.ObjectIsNotNull("body", body);
            return RemoteObject.Result<Body>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
            {
                // The unwrapped body is cast to ISolidBodyInternal to reach ConvertToSpline; a
                // body that does not implement it fails the cast with InvalidCastException.
                OblaLio.Modeler.ISolidBody result = ((OblaLio.Modeler.ISolidBodyInternal)Body.Unwrap("body", body)).ConvertToSpline();
                NewBodies.Add(result);
                return Body.Wrap(result);
            });
        }

        public Body CreateNurbsBody(Face face)
        {
            Argument.ObjectIsNotNull("face", face);
            return RemoteObject.Result<Body>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
            {
                // ConvertToSpline on a face may return null.
                var result = Face.Unwrap("face", face).ConvertToSpline();
                // A converted face yields a new body, which is recorded and wrapped.
                if (result != null)
                {
                    NewBodies.Add(result);
                    return Body.Wrap(result);
                }
                else
                {
                    // copy the body so we don't have alter the existing body
                    return face.Body.CopyFaces(new List<Face> { face });
                }
            });
        }

        /// <summary>
        /// Creates a wire body.
        /// </summary>
        /// <param name="segment">A curve geometry to be converted to a shape for visual representation.</param>
        public Body CreateWireBody(Geometry.ITrimmedCurve segment)
        {
            // Only null is rejected here; a curve the modeler cannot capture is handled after the
            // call.
            Argument.ObjectIsNotNull("segment", segment);
            return RemoteObject.Result<Body>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
            {
                OblaLio.Modeler.ISolidBody result = OblaLio.Modeler.DefaultModeler.Modeler.CreateModel().CreateCurve(Geometry.TrimmedCurve.Unwrap("segment", segment));
                // When the curve is too small to capture, null is returned rather than an
                // exception, so callers must handle a null Body.
                if (result == null)
                {
                    // The curve is too small to be captured.
                    return null;
                }
                NewBodies.Add(result);
                return Body.Wrap(result);
            });
        }

        /// <summary>
        /// Imports a body from another CAD system.
        /// </summary>
        /// <param name="foreignBody"></param>
        /// <param name="idToFace">if not null, this will be set to a map of the geometric identifiers for the input
        /// body to the corresponding <see cref="Face" />.</param>
        /// <param name="idToEdge">if not null, this will be set to a map of the geometric identifiers for the input
        /// body to the corresponding <see cref="Edge" />.</param>
        public Body Import(ForeignBody foreignBody, out IDictionary<string, Face> idToFace, out IDictionary<string, Edge> idToEdge)
        {
            // foreignBody is checked before the remote call; the two out maps are filled only if
            // the import succeeds.
            Argument.ObjectIsNotNull("foreignBody", foreignBody);

            // These locals are filled inside the lambda and copied to the out parameters once it
            // returns.
            Dictionary<string, Face> mapIdToFace = null;
            Dictionary<string, Edge> mapIdToEdge = null;
            Body body = RemoteObject.Result<Body>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
            {
                // The importer fills these tables with the geometric identifier of each face and
                // edge of the foreign body mapped to its modeler object.
                var options = new OblaLio.Modeler.ForeignBodyImporterOptions
                {
                    FaceTable = new Dictionary<string, OblaLio.Modeler.IFace>(),
                    EdgeTable = new Dictionary<string, OblaLio.Modeler.IEdge>(),
                };
                OblaLio.Modeler.ISolidBody result = OblaLio.Modeler.DefaultModeler.Modeler.CreateModel().ImportBody(WrapperMethods.Wrap(foreignBody), null, options);
                if (result == null)
                {
                    // A null import becomes Error.OperationFailed, and the out parameters are
                    // never reached because the exception leaves the method first.
                    throw Error.OperationFailed;
                }

                // Capacity matches the importer's table, and each modeler face is wrapped into an
                // API Face under the same identifier.
                mapIdToFace = new Dictionary<string, Face>(options.FaceTable.Count);
                foreach (KeyValuePair<string, OblaLio.Modeler.IFace> pair in options.FaceTable)
                {
                    mapIdToFace.Add(pair.Key, Face.Wrap(pair.Value));
                }

                // Edges are wrapped the same way as faces, keyed by their identifiers.
                mapIdToEdge = new Dictionary<string, Edge>(options.EdgeTable.Count);
                foreach (KeyValuePair<string, OblaLio.Modeler.IEdge> pair in options.EdgeTable)
                {
                    mapIdToEdge.Add(pair.Key, Edge.Wrap(pair.Value));
                }
                NewBodies.Add(result);
                return Body.Wrap(result);
            });

            // we can't be setting our out parameters in the static call above because lambda functions cannot use out parameters.
            idToFace = mapIdToFace;
            // idToFace and idToEdge always hold new dictionaries here, even when the tables are
            // empty.
            idToEdge = mapIdToEdge;
            return body;
        }

        /// <summary>
        /// Extrudes a profile in the direction of its plane's normal.
        /// </summary>
        public Body ExtrudeProfile(Geometry.Profile profile, double distance)
        {
            // profile must be non-null; its Plane and Boundary are unwrapped later, inside the
            // remote call.
            Argument.ObjectIsNotNull("profile", profile);
            // A distance too short to count as a length is rejected; a negative distance is
            // allowed and sweeps against the plane normal.
            if (Geometry.Accuracy.LengthIsZero(distance)) throw new ArgumentException("Distance cannot be zero.", "distance");
            return RemoteObject.Result<Body>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
            {
                // Both unwraps report errors against "profile", since plane and boundary come from
                // that one argument.
                var plane = OblaLio.Api.V23.Geometry.Plane.Unwrap("profile", profile.Plane);
                var boundary = Geometry.TrimmedCurve.Unwrap("profile", profile.Boundary);
                // Uses the section defaults: manifold only, mergeable topology deleted, inner
                // regions removed.
                var section = CreateSection(plane, boundary);

                // The path is a single straight segment from the plane origin along DirZ scaled by
                // distance; with distance 0.25 it runs from Origin to Origin + 0.25 * DirZ.
                var path = CollectionHelper.Collection<OblaLio.Geometry.ITrimmedCurve>(
                    new OblaLio.Geometry.LineSegment(plane.Origin, plane.Origin + distance * plane.DirZ));
                // SweepAlongPath disposes the section, so only the swept result survives here.
                var result = SweepAlongPath(section, path);
                NewBodies.Add(result);
                return Body.Wrap(result);
            });
        }

        /// <summary>
        /// Creates a body by sweeping the specified profile around the specified path.
        /// </summary>
        public Body SweepProfile(Geometry.Profile profile, ICollection<Geometry.ITrimmedCurve> path)
        {
            // Profile and path are checked before the remote call, and the path must contain at
            // least one curve.
            Argument.ObjectIsNotNull("profile", profile);
            Argument.ObjectIsNotNull("path", path);
            Argument.CollectionIsNotEmpty("path", path);
            return RemoteObject.Result<Body>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
            {
                var plane = OblaLio.Api.V23.Geometry.Plane.Unwrap("profile", profile.Plane);
                var boundary = Geometry.TrimmedCurve.Unwrap("profile", profile.Boundary);
                // The section is built exactly as in ExtrudeProfile; only the path differs.
                var section = CreateSection(plane, boundary);

                // The path curves are passed to the sweep in the order their collection yields
                // them.
                var modelerPath = Geometry.TrimmedCurve.Unwrap("path", path);
                var result = SweepAlongPath(section, modelerPath);
                NewBodies.Add(result);
                return Body.Wrap(result);
            });
        }

        /// <summary>
        /// Creates a body by sweeping the specified chain around the specified path.
        /// </summary>
        public Body SweepChain(ICollection<Geometry.ITrimmedCurve> chain, ICollection<Geometry.ITrimmedCurve> path)
        {
            // Both chain and path must be non-null and non-empty before the remote call.
            Argument.ObjectIsNotNull("chain", chain);
            Argument.CollectionIsNotEmpty("chain", chain);
            Argument.ObjectIsNotNull("path", path);
            Argument.CollectionIsNotEmpty("path", path);
            return RemoteObject.Result<Body>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
            {
                ICollection<OblaLio.Geometry.ITrimmedCurve> modelerChain = Geometry.TrimmedCurve.Unwrap("chain", chain);
                ICollection<OblaLio.Geometry.ITrimmedCurve> modelerPath = Geometry.TrimmedCurve.Unwrap("path", path);
                //extrudeMap == null, closedProfile, createSheets 
                OblaLio.Modeler.ISolidBody sb = OblaLio.Modeler.DefaultModeler.Modeler.CreateModel().ExtrudeSketch(modelerPath, modelerChain, null, true, true, null);
                // A null sweep becomes Error.OperationFailed and nothing is recorded.
                if (sb == null)
                {
                    throw Error.OperationFailed;
                }
                NewBodies.Add(sb);
                return Body.Wrap(sb);
            });
        }

        /// <summary>
        /// Both implementations take the same arguments and defaults; an incubator flag decides
        /// which one runs, and callers see the same signature either way.
        /// </summary>
        internal static OblaLio.Modeler.ISolidBody CreateSection(OblaLio.Geometry.IPlane plane, IEnumerable<OblaLio.Geometry.ITrimmedCurve> profile, bool allowNonManifold = false, bool deleteMergeableTopology = true, bool removeInnerRegions = true, IDictionary<OblaLio.Geometry.ITrimmedCurve, ICollection<OblaLio.Modeler.IEdge>> curvesToEdges = null)
        {
            if (IncubatorOptions.ValdanoCreatePlanarBodyFix)
            {
                return CreateSectionExperimental(plane, profile, allowNonManifold, deleteMergeableTopology, removeInnerRegions, curvesToEdges);
            }
            else
            {
                return CreateSectionImprint(plane, profile, allowNonManifold, deleteMergeableTopology, removeInnerRegions, curvesToEdges);
            }
        }

        private static OblaLio.Modeler.ISolidBody CreateSectionImprint(OblaLio.Geometry.IPlane plane, IEnumerable<OblaLio.Geometry.ITrimmedCurve> profile, bool allowNonManifold = false, bool deleteMergeableTopology = true, bool removeInnerRegions = true, IDictionary<OblaLio.Geometry.ITrimmedCurve, ICollection<OblaLio.Modeler.IEdge>> curvesToEdges = null)
        {
            var modeler = OblaLio.Modeler.DefaultModeler.Modeler;
            // Starts from a planar sheet spanning -500 to 500 in both parameters on the given
            // plane, into which the profile is imprinted.
            OblaLio.Modeler.ISolidBody result = modeler.CreateModel().CreateSheet(plane,
                new OblaLio.Geometry.BoxUV(new OblaLio.Geometry.ParamUV(-500, -500), new OblaLio.Geometry.ParamUV(500, 500)));
            // An edge of the fresh sheet is kept before imprinting, so that afterwards its single
            // face identifies the outer region that surrounds the profile.
            OblaLio.Modeler.IEdge adjustableEdge = result.Edges.GetFirstMember();
            // Polygon curves are replaced by their sub-curves before imprinting, while other
            // curves pass through unchanged.
            if (profile.Where(c => c.Curve.Geometry is OblaLio.Geometry.IPolygon).Any())
            {
                var newProfile = new List<OblaLio.Geometry.ITrimmedCurve>();
                foreach (OblaLio.Geometry.ITrimmedCurve c in profile)
                {
                    if (c.Geometry is OblaLio.Geometry.IPolygon)
                    {
                        newProfile.AddRange(c.SubCurves);
                    }
                    else
                    {
                        newProfile.Add(c);
                    }
                }
                profile = newProfile;
            }

            OblaLio.Collections.IMultiValueDictionary<OblaLio.Geometry.ITrimmedCurve, OblaLio.Modeler.IEdge> map =
                result.ImprintCurves(profile, null, null);
            // If the sheet still has one face, the profile enclosed no region; the sheet is
            // disposed before the exception so it does not leak.
            if (result.Faces.Count == 1)
            {
                result.Dispose();
                throw InvalidProfile;
            }
            // Selects vertices where more than two edges meet, the places where regions can touch
            // at a single point.
            var verticesWithMoreThanOneFace = BodyHelper.GetVertices(result).Where(vertex => vertex.Edges.Count > 2);
            // Unless non-manifold topology is allowed, any such vertex that touches more than one
            // face makes the profile invalid, and the sheet is disposed.
            if (!allowNonManifold && verticesWithMoreThanOneFace.Any(v => v.Faces.Count > 1))
            {
                // vertices with more than one face must have only two edges, otherwise the shell won't make it 2-manifold
                result.Dispose();
                throw InvalidProfile;
            }
            // Looked up only after the imprint, so it names the face that now surrounds the
            // profile rather than the whole original sheet.
            OblaLio.Modeler.IFace outerFace = adjustableEdge.Faces.GetSingleMember();
            if (removeInnerRegions)
            {
                // GetFacesToDelete removes the outer face together with every region that counts
                // as a hole; allowNonManifold also lets faces that only share a vertex count as
                // neighbours.
                result.DeleteFaces(GetFacesToDelete(outerFace, allowNonManifold), null, null);
            }
            else
            {
                // Without inner-region removal only the outer face goes, so every enclosed region,
                // holes included, stays as a face.
                result.DeleteFaces(outerFace.List(), null, null);
            }
            if (deleteMergeableTopology) result.DeleteMergeableTopology(null);

            if (curvesToEdges != null)
            {
                // Only edges that survived the deletions are reported, and a curve whose edges
                // were all deleted gets no entry.
                foreach (KeyValuePair<OblaLio.Geometry.ITrimmedCurve, ICollection<OblaLio.Modeler.IEdge>> pair in map)
                {
                    // remove deleted edges, we only want new, valid, edges
                    List<OblaLio.Modeler.IEdge> edges = new List<OblaLio.Modeler.IEdge>();
                    foreach (OblaLio.Modeler.IEdge e in pair.Value)
                    {
                        if (!e.IsDeleted)
                        {
                            edges.Add(e);
                        }
                    }
                    if (edges.Any())
                    {
                        curvesToEdges.Add(pair.Key, edges);
                    }
                }
            }

            return result;
        }

        private static OblaLio.Modeler.ISolidBody CreateSectionExperimental(OblaLio.Geometry.IPlane plane, IEnumerable<OblaLio.Geometry.ITrimmedCurve> profile, bool allowNonManifold = false, bool deleteMergeableTopology = true, bool removeInnerRegions = true, IDictionary<OblaLio.Geometry.ITrimmedCurve, ICollection<OblaLio.Modeler.IEdge>> curvesToEdges = null)
        {
            // The layout box is grown to cover every profile curve, and it bounds the layout
            // surface.
            var layout = new OblaLio.Geometry.Box();
            foreach (var curve in profile)
            {
                layout += curve.GetBoundingBox(OblaLio.Geometry.Matrix.Identity);
            }
            OblaLio.Collections.IMultiValueDictionary<OblaLio.Geometry.ITrimmedCurve, OblaLio.Modeler.IEdge> map;
            IDictionary<OblaLio.Geometry.ITrimmedCurve, OblaLio.Geometry.IntervalSet> mapCurveToIntervals;
            // The layout helper builds the body and fills the curve-to-edge map in one call.
            var result = OblaLio.Modeler.ModelerSubdivideSketchHelper.CreateModelerLayoutSurface(plane, layout, profile.ToList(), null, false, out map, out mapCurveToIntervals);

            // Entries are copied with the indexer, so a key already in curvesToEdges is replaced
            // rather than causing an error.
            if (curvesToEdges != null)
            {
                foreach (var pair in map)
                {
                    curvesToEdges[pair.Key] = pair.Value;
                }
            }

            return result;
        }

        /// <summary>
        /// A new exception is created on every read, so each throw gets its own stack trace.
        /// </summary>
        private static Exception InvalidProfile
        {
            get { return new ArgumentException("Invalid profile."); }
        }

        /// <summary>
        /// Walks breadth-first out from the outer face and returns every other ring of regions: the
        /// outer face, the holes inside the regions it touches, the holes inside islands within
        /// those holes, and so on.
        /// </summary>
        private static ICollection<OblaLio.Modeler.IFace> GetFacesToDelete(OblaLio.Modeler.IFace outerFace, bool facesSharingVertexAreAdjacent)
        {
            var visitedFaces = new OblaLio.Collections.Set<OblaLio.Modeler.IFace> { outerFace };
            // The outer face is always deleted, and it seeds the alternation below.
            var result = new OblaLio.Collections.Set<OblaLio.Modeler.IFace> { outerFace };
            var queue = new Queue<OblaLio.Modeler.IFace>();
            queue.Enqueue(outerFace);
            while (queue.Count > 0)
            {
                OblaLio.Modeler.IFace face = queue.Dequeue();
                // A dequeued face in the delete set passes "keep" to its new neighbours, while a
                // kept face passes "delete". For a square with a round hole, the outer face is
                // deleted, the square region kept and the hole deleted.
                bool outerFaceRemoved = result.Contains(face);
                foreach (OblaLio.Modeler.IEdge edge in face.Edges)
                {
                    OblaLio.Modeler.IFace adjacentFace = face.GetAdjacentFace(edge);
                    // A face takes the parity of the first face that reaches it; later routes to
                    // an already visited face change nothing.
                    if (adjacentFace != null && !visitedFaces.Contains(adjacentFace))
                    {
                        visitedFaces.Add(adjacentFace);
                        if (!outerFaceRemoved)
                        {
                            result.Add(adjacentFace);
                        }
                        queue.Enqueue(adjacentFace);
                    }
                }

                // When enabled, faces touching a vertex of this face's inner loops count as
                // neighbours too, which handles regions that meet only at a point.
                if (facesSharingVertexAreAdjacent)
                {
                    foreach (OblaLio.Modeler.IVertex vertex in GetInnerFaceVertices(face))
                    {
                        // Null vertices from the inner loops are skipped.
                        if (vertex != null)
                        {
                            foreach (OblaLio.Modeler.IFace adjacentFace in GetAdjacentFaces(face, vertex))
                            {
                                if (!visitedFaces.Contains(adjacentFace))
                                {
                                    visitedFaces.Add(adjacentFace);
                                    if (!outerFaceRemoved)
                                    {
                                        result.Add(adjacentFace);
                                    }
                                    queue.Enqueue(adjacentFace);
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        private static IEnumerable<OblaLio.Modeler.IVertex> GetInnerFaceVertices(OblaLio.Modeler.IFace face)
        {
            // Goes over the fins of the non-outer loops only, so only vertices on holes in the
            // face are produced.
            foreach (OblaLio.Modeler.IFin fin in face.Loops.Where(loop => !loop.IsOuter).SelectMany(loop => loop.Fins))
            {
                // Yields the vertex where each fin starts in loop direction, which is the edge's
                // End when the fin runs against its edge.
                yield return fin.IsReversed ? fin.Edge.End : fin.Edge.Start;
            }
        }

        private static IEnumerable<OblaLio.Modeler.IFace> GetAdjacentFaces(OblaLio.Modeler.IFace face, OblaLio.Modeler.IVertex vertex)
        {
            // Returns every face at the vertex except the given face, so the walk never treats a
            // face as its own neighbour.
            return vertex.Faces.Where(adjacentFace => adjacentFace != face);
        }

        internal static OblaLio.Modeler.ISolidBody SweepAlongPath(OblaLio.Modeler.ISolidBody section, ICollection<OblaLio.Geometry.ITrimmedCurve> path)
        {
            var modeler = OblaLio.Modeler.DefaultModeler.Modeler;
            // The section is disposed whether the sweep succeeds, returns null or throws, so
            // callers must not use it after this call.
            using (section)
            {
                // Sweeps the section along the path curves in the order given.
                OblaLio.Modeler.ISolidBody result = modeler.CreateModel().ExtrudeSketch(path, section, null, true, 1e-8, true, null);
                if (result == null)
                {
                    // The modeler reports failure with null, which becomes an ArgumentException
                    // blaming the path.
                    throw new ArgumentException("The path is invalid, or it is unsuitable for the profile.");
                }
                return result;
            }
        }

        /// <summary>
        /// Gets a rendering of the specified bodies in the specified view.
        /// </summary>
        /// <param name="transformedBodies">The transformed bodies.</param>
        /// <param name="viewDir">The direction of the back ray.</param>
        public IDictionary<TransformedBody, BodyRendering> GetHiddenLineImage(ICollection<TransformedBody> transformedBodies, Geometry.Direction viewDir)
        {
            // The argument checks run on the caller's thread; no remote call wraps this method.
            Argument.ObjectIsNotNull("transformedBodies", transformedBodies);
            Argument.DirectionIsNotZero("viewDir", viewDir);
            int count = transformedBodies.Count;
            // An empty input returns the shared empty dictionary without calling the modeler.
            if (count == 0)
            {
                return OblaLio.Collections.EmptyDictionary<TransformedBody, BodyRendering>.Default;
            }
            // The input is copied to an array once, so index i means the same body in sourceBodies
            // and in modelerTransformedBodies.
            var sourceBodies = transformedBodies.ToArray();
            // Each body and its transform are unwrapped into a modeler body-with-transformation,
            // keeping the input order.
            var modelerTransformedBodies = sourceBodies.ToArray(transBody => new OblaLio.Modeler.BodyWithTransformation(Body.Unwrap("Body", transBody.Body), Geometry.Matrix.Unwrap("Transform", transBody.Transform)));
            // The view direction becomes a projection matrix; see GetProjectionFromViewDir.
            var matrix = GetProjectionFromViewDir(Geometry.Direction.Unwrap("viewDir", viewDir));
            OblaLio.Modeler.RenderingModeQualityFlags flags = OblaLio.Modeler.RenderingModeQualityFlags.None;
            // As V19's GetHiddenLineImage: the modeler's wire rendering with intervals (the
            // visibility of each piece), written into each body's WireRendering. The quality flags
            // are passed in as none and overwritten with the returned value.
            OblaLio.Modeler.DefaultModeler.Modeler.CreateWire(
                RenderingMode.Transparent,
                flags,
                matrix,
                true,
                false,
                false,
                null,
                modelerTransformedBodies,
                out flags);

            // At most one entry per input body; bodies with no extended wire renderings get no
            // entry, so the result can hold fewer than count entries.
            var result = new Dictionary<TransformedBody, BodyRendering>(count);

            for (var i = 0; i < count; ++i)
            {
                var resultTransformedBody = modelerTransformedBodies[i];
                // Rendering pieces are grouped per edge and per face, with each topology holding
                // its own list of pieces.
                var edgeRenderings = new Dictionary<OblaLio.Modeler.IEdge, List<EdgeRendering>>(resultTransformedBody.Body.Edges.Count);
                var faceRenderings = new Dictionary<OblaLio.Modeler.IFace, List<FaceRendering>>();

                var extendedWireRenderings = resultTransformedBody.WireRendering?.ExtendedWireRenderings;
                if (extendedWireRenderings != null)
                {
                    foreach (var edgeRendering in extendedWireRenderings)
                    {
                        var topo = edgeRendering.Topology;
                        // A piece counts as visible when any bit in the mask is set in its
                        // visibility value.
                        var visible = ((int)edgeRendering.Visibility & 0xF80) != 0;

                        // Pieces on edges record only visibility and the parameter interval on
                        // that edge.
                        var edge = topo as OblaLio.Modeler.IEdge;
                        if (edge != null)
                        {
                            List<EdgeRendering> renderings;
                            if (!edgeRenderings.TryGetValue(edge, out renderings))
                            {
                                edgeRenderings[edge] = renderings = new List<EdgeRendering>();
                            }
                            var newRendering = new EdgeRendering(visible, Geometry.Interval.Wrap(edgeRendering.Interval));
                            renderings.Add(newRendering);
                        }
                        else
                        {
                            // Pieces on faces keep their curve segment and polyline points as
                            // well; pieces whose topology is neither an edge nor a face are
                            // dropped.
                            var face = topo as OblaLio.Modeler.IFace;
                            if (face != null)
                            {
                                List<FaceRendering> renderings;
                                if (!faceRenderings.TryGetValue(face, out renderings))
                                {
                                    faceRenderings[face] = renderings = new List<FaceRendering>();
                                }
                                var newRendering = new FaceRendering(visible,
                                    Geometry.TrimmedCurve.Wrap(edgeRendering.Segment),
                                    Array.ConvertAll(edgeRendering.Polyline, Geometry.Point.Wrap));
                                renderings.Add(newRendering);
                            }
                        }
                    }

                    var sourceBody = sourceBodies[i];
                    // Keyed by the caller's TransformedBody; an equal key later in the input
                    // replaces the earlier entry.
                    result[sourceBody] = new BodyRendering(edgeRenderings, faceRenderings);
                }
            }

            return result;
        }

        private static OblaLio.Geometry.Matrix GetProjectionFromViewDir(OblaLio.Geometry.Direction viewDir)
        {
            // Builds a right-handed frame with the view direction as its third axis: first is any
            // perpendicular to it, and second is third crossed with first.
            var third = viewDir;
            var first = third.ArbitraryPerpendicular;
            var second = OblaLio.Geometry.Direction.Cross(third, first);
            var frame = OblaLio.Geometry.Matrix.CreateRotation(first, second);
            // The rotation's inverse is returned, so that the projection expresses world
            // coordinates in this view frame.
            return frame.Inverse;
        }
    }
}
