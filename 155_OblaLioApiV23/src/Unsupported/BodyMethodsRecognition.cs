/*
 * Converts API bodies, faces, edges and curves into modeler objects, runs modeler operations on
 * them, and converts the results back to API objects. The operations are projection, solids from
 * facets, gap and missing-face search, gap zipping, face offsets, stitching, tessellation, feature
 * recognition, combining, revolving, blending, inspection and repair. Recognition holds public
 * static entry points: each one creates a result container and passes it by ref to
 * UnsupportedBodyMethodsStatic, which does the modeler work. Many operations run their work inside
 * Result or Execute with an access level, open a Transaction, and commit only after the modeler
 * call finishes; when the body has a nominal counterpart, a BodyTracker inside a
 * BufferedTrackerBlock records the changes. Failure handling differs between methods: some swallow
 * exceptions and return false or an empty list, others throw.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using OblaLio.Api.V23;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Api.V23.Unsupported
{
    using OblaLio.Api.V23.Geometry;
    using FillHelper = OblaLio.Commands.FillHelper;
    using OblaLio.Api.V23.Modeler;

    /// <summary>
    /// Contains new functions added in V19
    /// </summary>
    public partial class BodyMethods
    {
#pragma warning disable 1591
        /// <summary>
        /// Static entry points for feature recognition. Each method creates the outer result list,
        /// lets the lazily created BodyMethods.Static instance fill it, and returns the filled
        /// list, so the caller always gets a new list and never one passed in.
        /// </summary>
        public class Recognition
        {
            /// <summary>
            /// Each inner list holds the wrapped faces of one bolt hole reported by the modeler.
            /// When nothing matches, the outer list is empty, not null.
            /// </summary>
            public static List<List<Face>> FindBoltHoles(Body body, double maxRadiusCutoff, double fitError)
            {
                // A FastIndexList can be stored in a List<List<Face>> variable, so it derives from
                // List; the callee appends to this object through the ref parameter and does not
                // replace it.
                List<List<Face>> bolts = new FastIndexList<List<Face>>();
                BodyMethods.Static.FindBoltHoles(body, maxRadiusCutoff, fitError, ref bolts);
                return bolts;
            }

            /// <summary>
            /// Searches the whole body. Each inner list is one logo's faces, in the order the
            /// modeler reported them.
            /// </summary>
            public static List<List<Face>> FindLogos(Body body, double minHeight, double maxHeight, double maxFilletRadioAsSharp, double fitError)
            {
                List<List<Face>> logos = new FastIndexList<List<Face>>();
                BodyMethods.Static.FindLogos(body, minHeight, maxHeight, maxFilletRadioAsSharp, fitError, ref logos);
                return logos;
            }

            /// <summary>
            /// The face-to-info dictionary is passed to the modeler unchanged. Unlike the body
            /// overload, the outer result is a plain List and not a FastIndexList.
            /// </summary>
            public static List<List<Face>> FindLogos(IDictionary<IFace, IFaceInfo> knownTess, double minHeight, double maxHeight, double maxFilletRadioAsSharp, double fitError)
            {
                List<List<Face>> logos = new List<List<Face>>();
                BodyMethods.Static.FindLogos(knownTess, minHeight, maxHeight, maxFilletRadioAsSharp, fitError, ref logos);
                return logos;
            }

            /// <summary>
            /// Only the given faces are handed to the modeler, as raw modeler faces, so the search
            /// covers just this selection and not the rest of their bodies.
            /// </summary>
            public static List<List<Face>> FindLogos(ICollection<Face> faces, double minHeight, double maxHeight, double maxFilletRadioAsSharp, double fitError)
            {
                List<List<Face>> logos = new List<List<Face>>();
                BodyMethods.Static.FindLogos(faces, minHeight, maxHeight, maxFilletRadioAsSharp, fitError, ref logos);
                return logos;
            }

            /// <summary>
            ///  Helix
            /// </summary>
            /// <param name="inTheseEdges">progenitors, need to at least be G1</param>
            /// <param name="minRadius">recommend 0.0001 or 0.004 depending on where you think the outliers are, !!!needs to be greater than 0.0!!!</param>
            /// <param name="maxRadius">recommend 0.001 or 0.02 depending on where you think the outliers are, >=minRadius!!!</param>
            /// <param name="fitRadiusError">recommend 0.0001 or 0.001 depending on where you think the outliers are, !!!needs to be greater than 0.0</param>
            public static List<Pair<ITrimmedCurve, ICollection<Edge>>> FindHelixes(ICollection<Edge> inTheseEdges, double minRadius, double maxRadius, double fitRadiusError)
            {
                // Three steps: unwrap the API edges to modeler edges, let the modeler fill helix
                // and progenitor pairs, then wrap each pair back into an API curve and edge list.
                // The output has one pair per modeler pair, in the same order.
                List<Pair<ITrimmedCurve, ICollection<Edge>>> ret = new List<Pair<ITrimmedCurve, ICollection<Edge>>>();
                // Unwrap of
                List<OblaLio.Modeler.IEdge> inTheseEdgesModeler = new List<OblaLio.Modeler.IEdge>();
                // Each element is read as the V23 modeler Edge, and its RawSubject is what the
                // modeler receives.
                foreach (OblaLio.Api.V23.Modeler.Edge e in inTheseEdges)
                {
                    inTheseEdgesModeler.Add(e.RawSubject);
                }
                // The modeler appends its pairs to this collection through the ref parameter; the
                // list starts empty, so only this call's results are wrapped below.
                ICollection<Pair<OblaLio.Geometry.IModelerHelixCurve, ICollection<OblaLio.Modeler.IEdge>>> helixesAndProgenitors = new List<Pair<IModelerHelixCurve, ICollection<IEdge>>>();
                BodyMethods.Static.FindHelixes(inTheseEdgesModeler, minRadius, maxRadius, fitRadiusError, ref helixesAndProgenitors);
                // Wrap of progenitors start
                foreach (Pair<IModelerHelixCurve, ICollection<IEdge>> p in helixesAndProgenitors)
                {
                    // tc stays null when the modeler pair has no helix curve. That pair is still
                    // returned, with a null First and its progenitor edges.
                    ITrimmedCurve tc = null;
                    if (p.First != null)
                    {
                        IModelerHelixCurve hc = p.First;
                        // The helix is bounded by its own full parameter interval from GetInterval
                        // and then wrapped, so the returned curve spans the whole fitted helix.
                        tc = OblaLio.Api.V23.Geometry.TrimmedCurve.Wrap(OblaLio.Geometry.TrimmedCurve.Create(hc, hc.GetInterval()));
                    }
                    List<Edge> edges = new List<Edge>();
                    // Each progenitor edge is wrapped again as an API Edge, keeping the order the
                    // modeler returned.
                    foreach (OblaLio.Modeler.IEdge e in p.Second)
                    {
                        edges.Add(Edge.Wrap(e));
                    }
                    ret.Add(new Pair<ITrimmedCurve, ICollection<Edge>>(tc, edges));
                }
                return ret;
            }
        }
#pragma warning restore

        /// <summary>
        /// Holds the implementations behind the public BodyMethods facade. It derives from
        /// RemoteStatic, whose Result and Execute run a delegate with a given access level and
        /// thread choice. It keeps no state of its own: each method works only on its arguments and
        /// on DefaultModeler.Modeler.
        /// </summary>
        internal class UnsupportedBodyMethodsStatic : RemoteStatic
        {
            /// <summary>
            /// All argument checks run before the delegate, so null or empty collections, a zero
            /// direction or point curves raise exceptions before any modeler work starts.
            /// </summary>
            public ICollection<ITrimmedCurve> ProjectPlanarLines(ICollection<Face> targetFaces, ICollection<ITrimmedCurve> trimmedCurves
                 , Direction dir, double distance, Plane plane)
            {
                Argument.ObjectIsNotNull(nameof(targetFaces), targetFaces);
                Argument.CollectionIsNotEmpty(nameof(targetFaces), targetFaces);
                Argument.ObjectIsNotNull(nameof(trimmedCurves), trimmedCurves);
                Argument.CollectionIsNotEmpty(nameof(trimmedCurves), trimmedCurves);
                Argument.DirectionIsNotZero(nameof(dir), dir);

                // One curve whose geometry is a PointCurve rejects the whole call, even when every
                // other curve is valid.
                if (trimmedCurves.Any(c => c.Geometry is PointCurve))
                {
                    throw new ArgumentException("ProjectPlanarLines(): trimmedCurves cannot contain PointCurves");
                }

                // Runs under read access. The delegate's return value, the wrapped projected
                // curves, becomes the method's result.
                return Result(Access.Read, UseThread.Any, delegate
                {
                    ICollection<OblaLio.Modeler.IFace> mys = Face.Unwrap(nameof(targetFaces), targetFaces);
                    ICollection<OblaLio.Geometry.ITrimmedCurve> mtc = TrimmedCurve.Unwrap(nameof(trimmedCurves), trimmedCurves)
;
                    OblaLio.Geometry.Direction d = Direction.Unwrap(nameof(dir), dir);
                    // distance is used as given. The public overload without a distance passes
                    // twice the largest distance from a reference point to a corner of the faces'
                    // combined bounding box. For example, a farthest corner 5 units away gives 10.
                    return TrimmedCurve.Wrap(BodyMethodsHelper.ProjectPlanarLines(mys, mtc, d, distance, plane));
                });
            }

            /// <summary>
            /// Per the public documentation, every three consecutive vertices form one triangle.
            /// The modeler call also produces renderings through an out parameter; they are not
            /// returned.
            /// </summary>
            public ICollection<Body> CreateFromFacets(IList<Point> vertices)
            {
                return Result(Access.Read, UseThread.Any, delegate
                {
                    // Points are unwrapped in list order and passed as an array, so the triangle
                    // grouping follows the caller's order exactly.
                    IList<OblaLio.Geometry.Point3D> myVertices = Point.Unwrap(nameof(vertices), vertices);
                    return Body.Wrap(DefaultModeler.Modeler.CreateSolidFromFacets(myVertices.ToArray(),
                        1.0, true, null, out IBodyRendering[] renderings));
                });
            }

            /// <summary>
            /// Returns null in two cases: the body has no nominal counterpart (checked before any
            /// Result work), or the helper yields no face collection. An empty helper collection
            /// gives an empty list.
            /// </summary>
            public ICollection<Face> FindBadFaces(Body body)
            {
                INominalBody nomBody = NominalBody.GetNominalBody(body.Subject);
                if (nomBody == null)
                {
                    return null;
                }
                return Result(Access.Read, UseThread.Any, delegate
                {
                    // Find faults
                    ICollection<Face> mfs = null;
                    ICollection<INominalFace> nfs = null;
                    ICollection<INominalEdge> nes = null;
                    // The helper reports both bad nominal faces and bad nominal edges; only the
                    // faces go into the result.
                    OblaLio.Commands.FindFixHelper.FindBadFaces(nomBody, out nfs, out nes, null);

                    // Wrap modeler faces to API
                    if (nfs != null)
                    {
                        mfs = new List<Face>(nfs.Count);
                        // Each nominal face is read as an IDesignFace to reach its ModelerFace,
                        // which is then wrapped as the API face.
                        foreach (OblaLio.IDesignFace nf in nfs)
                        {
                            mfs.Add(Face.Wrap(nf.ModelerFace));
                        }
                    }

                    // Get and return faults
                    return mfs;
                });
            }

            /// <summary>
            /// Finds the gaps and zips each one, all under write access and inside one transaction.
            /// Returns true when no gaps exist and when all zips finish. Returns false when any
            /// step throws; Commit is then skipped. The angle arrives in degrees and is converted
            /// to radians for both the search and the zip.
            /// </summary>
            public bool FindAndFixGaps(Body body, double angle, double distance)
            {
                bool ok = false;
                Execute(Access.Write, UseThread.Any, delegate
                {
                    OblaLio.Modeler.ISolidBody mbody = Body.Unwrap(nameof(body), body);
                    INominalBody nbody = NominalBody.GetNominalBody(mbody);

                    using (Transaction trans = new Transaction())
                    {
                        try
                        {
                            // The same angle and distance limits drive the gap search here and the
                            // zipping below, so only gaps found within these limits are closed.
                            IEnumerable<ICollection<OblaLio.Modeler.IEdge>> gaps = FindHelper.FindGaps(mbody, AngleHelper.ToRadians(angle), distance, null);
                            if (gaps.Any())
                            {
                                if (nbody != null)
                                {
                                    // The tracker has no tool bodies, so it records changes only
                                    // against this body's nominal counterpart. The buffered block
                                    // stays open over all zips.
                                    BodyTracker nbodyTracker = new BodyTracker(nbody, Array.Empty<INominalBody>());

                                    using (new BufferedTrackerBlock(nbodyTracker))
                                    {
                                        foreach (ICollection<OblaLio.Modeler.IEdge> gap in gaps)
                                        {
                                            FillHelper.ZipEdges(mbody, gap, AngleHelper.ToRadians(angle), distance, nbodyTracker);
                                        }
                                    }
                                }
                                else
                                {
                                    // Without a nominal body, the zips run with no tracker, so no
                                    // nominal changes are recorded.
                                    foreach (ICollection<OblaLio.Modeler.IEdge> gap in gaps)
                                    {
                                        FillHelper.ZipEdges(mbody, gap, AngleHelper.ToRadians(angle), distance, null);
                                    }
                                }
                                // Commit runs only after every gap is zipped. If any zip throws,
                                // the catch skips Commit for the whole batch.
                                trans.Commit();
                            }
                            ok = true;
                        }
                        catch
                        {
                            ok = false;
                        }
                    }
                });
                return ok;
            }

            /// <summary>
            /// Works like FindAndFixGaps, but zips gap groups the caller supplies, such as those
            /// from FindGaps. An empty list returns true with nothing changed. A null list makes
            /// gaps.Any() throw inside the try, so the method returns false.
            /// </summary>
            public bool FixGaps(Body body, IList<IList<Edge>> gaps, double angle, double distance)
            {
                bool ok = false;
                Execute(Access.Write, UseThread.Any, delegate
                {
                    OblaLio.Modeler.ISolidBody mbody = Body.Unwrap(nameof(body), body);
                    INominalBody nbody = NominalBody.GetNominalBody(mbody);

                    using (Transaction trans = new Transaction())
                    {
                        try
                        {
                            if (gaps.Any())
                            {
                                // Every gap is unwrapped before any zip runs. If unwrapping an
                                // edge throws, the catch returns false before the body is touched.
                                List<List<OblaLio.Modeler.IEdge>> modelerGaps = new List<List<OblaLio.Modeler.IEdge>>();
                                foreach (IList<Edge> gap in gaps)
                                {
                                    List<OblaLio.Modeler.IEdge> modelerGap = new List<OblaLio.Modeler.IEdge>();
                                    foreach (Edge edge in gap)
                                    {
                                        modelerGap.Add(Edge.Unwrap(nameof(edge), edge));
                                    }
                                    modelerGaps.Add(modelerGap);
                                }
                                // Same tracker choice as in FindAndFixGaps: nominal changes are
                                // recorded only when the body has a nominal counterpart.
                                if (nbody != null)
                                {
                                    BodyTracker nbodyTracker = new BodyTracker(nbody, Array.Empty<INominalBody>());

                                    using (new BufferedTrackerBlock(nbodyTracker))
                                    {   
                                        foreach (List<OblaLio.Modeler.IEdge> modelerGap in modelerGaps)// list of edges
                                        {
                                            FillHelper.ZipEdges(mbody, modelerGap, AngleHelper.ToRadians(angle), distance, nbodyTracker);
                                        }
                                    }
                                }
                                else
                                {
                                    foreach (List<OblaLio.Modeler.IEdge> modelerGap in modelerGaps)// list of edges
                                    {
                                        FillHelper.ZipEdges(mbody, modelerGap, AngleHelper.ToRadians(angle), distance, null);
                                    }
                                }
                                // Commit runs once, after all caller-supplied gaps are zipped.
                                trans.Commit();
                            }
                            ok = true;
                        }
                        catch
                        {
                            ok = false;
                        }
                    }
                });
                return ok;
            }

            /// <summary>
            /// Uses Accuracy.LinearResolution as the tolerance when the caller gives none.
            /// </summary>
            public bool OffsetBodyFaces(Body body, IList<Face> faces, double offsetDistance, out OffsetErrorInfo errorInfo)
            {
                return OffsetBodyFaces(body, faces, offsetDistance, Accuracy.LinearResolution, out errorInfo);
            }

            /// <summary>
            /// Every selected face gets the same offset distance. The modeler reports success
            /// through ok, and its error info is captured in a local so it can be wrapped after
            /// Execute returns. Exceptions are swallowed: ok then stays false when the modeler call
            /// itself threw. errorInfo stays null unless the modeler produced error info.
            /// </summary>
            public bool OffsetBodyFaces(Body body, IList<Face> faces, double offsetDistance, double tolerance, out OffsetErrorInfo errorInfo)
            {
                bool ok = false;
                errorInfo = null;
                OblaLio.Modeler.OffsetErrorInfo modelerErrorInfo = null;
                Execute(Access.Write, UseThread.Any, delegate
                {
                    OblaLio.Modeler.ISolidBody mybody = Body.Unwrap(nameof(body), body);

                    INominalBody nominalBody = NominalBody.GetNominalBody(mybody);
                    ICollection<OblaLio.Modeler.IFace> myfaces = null;
                    // A null face list means every face of the body, read through the
                    // IBodyWithFacesInternal cast.
                    if (faces != null)
                    {
                        myfaces = Face.Unwrap(nameof(faces), faces);
                    }
                    else
                    {
                        myfaces = ((IBodyWithFacesInternal)mybody).Faces;
                    }

                    // Builds one face-distance pair per face. For example, three faces with
                    // offsetDistance 0.5 give three pairs, each with 0.5.
                    ICollection<KeyValuePair<OblaLio.Modeler.IFace, double>> faceoffsets = new List<KeyValuePair<OblaLio.Modeler.IFace, double>>();
                    foreach (OblaLio.Modeler.IFace modelerface in myfaces)
                    {
                        faceoffsets.Add(new KeyValuePair<OblaLio.Modeler.IFace, double>(modelerface, offsetDistance));
                    }

                    using (Transaction trans = new Transaction())
                    {
                        try
                        {
                            OffsetBodyFacesOptions options = new OffsetBodyFacesOptions();
                            // The tolerance goes to the modeler through the options object, not as
                            // a separate argument.
                            options.Tolerance = tolerance;
                            if (nominalBody != null)
                            {
                                // When the body has a nominal counterpart, the offset runs inside
                                // a buffered tracker block so its changes are recorded. Otherwise
                                // the modeler gets a null tracker.
                                BodyTracker nominalBodyTracker = new BodyTracker(nominalBody, Array.Empty<INominalBody>());
                                using (new BufferedTrackerBlock(nominalBodyTracker))
                                {
                                    ok = DefaultModeler.Modeler.OffsetBodyFaces(mybody, faceoffsets, options, out modelerErrorInfo,
                                   nominalBodyTracker);
                                }
                            }
                            else
                            {
                                ok = DefaultModeler.Modeler.OffsetBodyFaces(mybody, faceoffsets, options, out modelerErrorInfo,
                               null);
                            }

                            // Commit runs only when the modeler reports success. A reported
                            // failure leaves the transaction uncommitted while errorInfo is still
                            // filled.
                            if (ok)
                            {
                                trans.Commit();
                            }
                        }
                        catch
                        {
                        }
                    }
                });
                // Wrap modeler errorInfo to API
                if (modelerErrorInfo != null)
                {
                    errorInfo = OffsetErrorInfo.Wrap(modelerErrorInfo);
                }
                return ok;
            }

            /// <summary>
            /// Find gaps starts
            /// </summary>
            /// <param name="angle">whatever the user wants, !!!greater than 0 or less than or equal to 90 in degrees!!!</param>
            /// <param name="distance">whatever the user wants, !!!greater than 0!!!</param>
            public IList<IList<Edge>> FindGaps(Body body, double angle, double distance)
            {
                // Returns the gap edge groups as API edges, in the order the helper yields them.
                // The angle is in degrees and converted to radians. No gaps and any failure both
                // give an empty list.
                List<IList<Edge>> results = new List<IList<Edge>>();

                Execute(Access.Write, UseThread.Any, delegate
                {
                    OblaLio.Modeler.ISolidBody mybody = Body.Unwrap(nameof(body), body);
                    try
                    {
                        // The tracker argument is null, so the search records nothing against a
                        // nominal body.
                        IEnumerable<ICollection<OblaLio.Modeler.IEdge>> gaps = FindHelper.FindGaps(mybody, AngleHelper.ToRadians(angle), distance, null);
                        if (gaps.Any())
                        {
                            foreach (ICollection<OblaLio.Modeler.IEdge> gap in gaps)
                            {
                                List<Edge> modelerGap = new List<Edge>();
                                foreach (OblaLio.Modeler.IEdge edge in gap)
                                {
                                    modelerGap.Add(Edge.Wrap(edge));
                                }
                                results.Add(modelerGap);
                            }
                        }
                    }
                    catch
                    {
                        // Clearing drops groups that were already wrapped before the exception, so
                        // callers never get a partial result.
                        results.Clear();
                    }
                });
                return results;
            }

            /// <summary>
            /// Same pattern as FindGaps, but the edge groups come from FindHelper.FindMissingFaces.
            /// Failures are swallowed and give an empty list.
            /// </summary>
            public IList<IList<Edge>> FindMissingFaces(Body body, double angle, double distance)
            {
                List<IList<Edge>> results = new List<IList<Edge>>();
                Execute(Access.Write, UseThread.Any, delegate
                {
                    OblaLio.Modeler.ISolidBody mybody = Body.Unwrap(nameof(body), body);
                    try
                    {
                        IEnumerable<ICollection<OblaLio.Modeler.IEdge>> gaps = FindHelper.FindMissingFaces(mybody, AngleHelper.ToRadians(angle), distance, null);
                        if (gaps.Any())
                        {
                            foreach (ICollection<OblaLio.Modeler.IEdge> gap in gaps)
                            {
                                List<Edge> modelerGap = new List<Edge>();
                                foreach (OblaLio.Modeler.IEdge edge in gap)
                                {
                                    modelerGap.Add(Edge.Wrap(edge));
                                }
                                results.Add(modelerGap);
                            }
                        }
                    }
                    catch
                    {
                        // Partial results are dropped here too, so an empty list means either
                        // nothing was found or the search failed.
                        results.Clear();
                    }
                });
                return results;
            }

            /// <summary>
            /// Stitches modeler bodies and appends the stitched bodies to the caller's collection.
            /// The public wrapper then converts them to API bodies. When tracker is null, the
            /// buffered block is built around a null tracker.
            /// </summary>
            public void StitchBodies(ICollection<OblaLio.Modeler.ISolidBody> bodies,
                ICollection<OblaLio.Modeler.ISolidBody> resultbodies, double tolerance, Tracker tracker)
            {
                using (BufferedTrackerBlock trackblock = new BufferedTrackerBlock(tracker == null ? null
                    : tracker.InternalTracker))
                {
                    using (Transaction trans = new Transaction())
                    {
                        ICollection<OblaLio.Modeler.ISolidBody> stitchedBodies = null;
                        // The modeler writes through the tracker held by the buffered block, not
                        // directly to the caller's tracker.
                        DefaultModeler.Modeler.StitchBodies(bodies, out stitchedBodies, tolerance,
                            trackblock.Tracker);
                        // The transaction commits before the tracker block. Results are appended
                        // only after both commits, so a modeler exception leaves resultbodies
                        // unchanged.
                        trans.Commit();
                        trackblock.Commit();
                        foreach (OblaLio.Modeler.ISolidBody sb in stitchedBodies)
                        {
                            resultbodies.Add(sb);
                        }

                    }
                }
            }

            /// <summary>
            /// Runs the modeler call directly, with no Execute, Result or Transaction. Returns
            /// null, not an empty collection, when the modeler reports no curves.
            /// </summary>
            public ICollection<ITrimmedCurve> GetIntersectionCurves(Body iTarget, Body iBlank)
            {
                OblaLio.Modeler.ISolidBody mTarget = iTarget.Subject;
                OblaLio.Modeler.ISolidBody mBlank = iBlank.Subject;
                ICollection<OblaLio.Geometry.ITrimmedCurve> results;
                DefaultModeler.Modeler.GetIntersectionCurves(mTarget, mBlank, out results);
                ICollection<ITrimmedCurve> ret = null;
                if (results != null && results.Count > 0)
                    ret = TrimmedCurve.Wrap(results);

                return ret;
            }

            /// <summary>
            /// Has an effect only when the default modeler is a MixedModeler with a lightweight
            /// modeler; in every other case the call does nothing.
            /// </summary>
            public void ClearLastErrorBodies()
            {
                if (DefaultModeler.Modeler is MixedModeler modeler && modeler.LightweightModeler != null)
                {
                    modeler.LightweightModeler.ClearLastError();
                }
            }

            /// <summary>
            /// Returns an empty list when the default modeler is not a MixedModeler with a
            /// lightweight modeler. Otherwise it wraps the lightweight modeler's fallback bodies
            /// from its last error.
            /// </summary>
            public IList<Body> GetLastErrorBodies()
            {
                List<Body> bodies = new List<Body>();
                if (DefaultModeler.Modeler is MixedModeler modeler && modeler.LightweightModeler != null)
                {
                    foreach (OblaLio.Modeler.ISolidBody sb in modeler.LightweightModeler.LastErrorFallbackBodies)
                    {
                        bodies.Add(Body.Wrap(sb));
                    }
                }
                return bodies;
            }

            /// <summary>
            /// For each input pair, builds one tuple: the body, its converted body options, and its
            /// converted per-face options. The modeler tessellates all tuples in one call. Each
            /// returned rendering is paired back with the input at the same position to get the API
            /// body. bodyTess stays null if the modeler call throws.
            /// </summary>
            public void GetBodiesTessellation(ICollection<KeyValuePair<OblaLio.Modeler.ISolidBody, TessellationOptions2>> bodies, out ICollection<BodyTessellation> bodyTess, Tracker tracker)
            {
                bodyTess = null;
                using (BufferedTrackerBlock trackblock = new BufferedTrackerBlock(tracker == null ? null
                    : tracker.InternalTracker))
                {
                    using (Transaction trans = new Transaction())
                    {
                        ICollection<Tuple<OblaLio.Modeler.ISolidBody, TessellationInfo, ICollection<KeyValuePair<OblaLio.Modeler.IFace, TessellationInfo>>>> tessInfoList = new List<Tuple<OblaLio.Modeler.ISolidBody, TessellationInfo, ICollection<KeyValuePair<OblaLio.Modeler.IFace, TessellationInfo>>>>();
                        foreach (KeyValuePair<OblaLio.Modeler.ISolidBody, TessellationOptions2> kvp in bodies)
                        {
                            OblaLio.Modeler.ISolidBody body = kvp.Key;
                            TessellationOptions2 options = kvp.Value;
                            ICollection<KeyValuePair<OblaLio.Modeler.IFace, TessellationInfo>> modelerFaceOptions = new List<KeyValuePair<OblaLio.Modeler.IFace, TessellationInfo>>();
                            // Body options are converted even when IgnoreBody is set; the
                            // converted value is then replaced by null below.
                            TessellationInfo modelerBodyOptions = TessellationOptionsHelper.ToInternal(options.BodyOptions());
                            foreach (KeyValuePair<OblaLio.Api.V23.Modeler.Face, OblaLio.Api.V23.Modeler.TessellationOptions> k in options.FaceOptions)
                            {
                                TessellationInfo modelerFaceOption = TessellationOptionsHelper.ToInternal(k.Value);
                                // Per-face options are keyed by each face's raw modeler face, the
                                // same form the modeler uses for faces.
                                modelerFaceOptions.Add(new KeyValuePair<OblaLio.Modeler.IFace, TessellationInfo>(k.Key.RawSubject, modelerFaceOption));
                            }
                            if (options.IgnoreBody)
                            {
                                // A null body entry leaves only the per-face options in the tuple.
                                modelerBodyOptions = null;
                            }
                            tessInfoList.Add(new Tuple<OblaLio.Modeler.ISolidBody, TessellationInfo, ICollection<KeyValuePair<OblaLio.Modeler.IFace, TessellationInfo>>>(body, modelerBodyOptions, modelerFaceOptions));
                        }

                        DefaultModeler.Modeler.GetBodiesTessellation(tessInfoList, out ICollection<IBodyRendering> mRenderings);

                        trans.Commit();
                        trackblock.Commit();
                        bodyTess = new List<BodyTessellation>();
                        // The i-th rendering is matched to the i-th input's TargetBody, so this
                        // relies on the modeler returning renderings in input order.
                        for (int i = 0; i < mRenderings.Count; i++)
                        {
                            Body myBody = bodies.ElementAt(i).Value.TargetBody;
                            Dictionary<Face, FaceTessellation> tess = new Dictionary<OblaLio.Api.V23.Modeler.Face, OblaLio.Api.V23.Modeler.FaceTessellation>();
                            IBodyRendering r = mRenderings.ElementAt(i);
                            // A null rendering is skipped. The output can then be shorter than the
                            // input, and later entries no longer line up with input positions.
                            if (r != null)
                            {
                                foreach (KeyValuePair<OblaLio.Modeler.IFace, OblaLio.Modeler.IFaceRendering> kvp in r.FaceRendering)
                                {
                                    // Each face rendering is keyed by a new API Face built from
                                    // the raw modeler face; a later duplicate key overwrites the
                                    // earlier entry.
                                    Face f = new Face(kvp.Key);
                                    FaceTessellation add = new FaceTessellation(kvp.Value);
                                    tess[f] = add;
                                }
                                BodyTessellation t = new BodyTessellation(myBody, tess);
                                bodyTess.Add(t);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Find Bolt methods start
            /// </summary>
            /// <param name="maxRadiusCutoff">0.005 is usually a good value</param>
            /// <param name="fitError">0.001 is usually a good value</param>
            /// <param name="bolts">receives the found bolt holes, each as a list of faces</param>
            public void FindBoltHoles(Body body, double maxRadiusCutoff, double fitError, ref List<List<Face>> bolts)
            {
                // Runs the modeler call and the wrapping inside one transaction, without Execute.
                // Each bolt hole is appended to the caller's list, so entries already in bolts are
                // kept.
                OblaLio.Modeler.ISolidBody mBody = body.Subject;

                ICollection<ICollection<OblaLio.Modeler.IFace>> modelerBolts = new List<ICollection<OblaLio.Modeler.IFace>>();
                using (Transaction trans = new Transaction())
                {
                    DefaultModeler.Modeler.FindBoltHoles(mBody, maxRadiusCutoff, fitError,
                        modelerBolts);
                    foreach (ICollection<OblaLio.Modeler.IFace> modelerBolt in modelerBolts)
                    {
                        // Each hole's faces go into a FastIndexList, matching the outer
                        // FastIndexList the public entry point creates.
                        List<Face> bolt = new FastIndexList<Face>();
                        foreach (OblaLio.Modeler.IFace modelerFace in modelerBolt)
                        {
                            Face myBoltFace = Face.Wrap(modelerFace);
                            bolt.Add(myBoltFace);
                        }
                        bolts.Add(bolt);
                    }

                    // Commit runs after the wrapping, so a failure while wrapping also skips the
                    // commit.
                    trans.Commit();
                }
            }
            /// <summary>
            /// Find logo methods
            /// </summary>
            /// <param name="oLogos">Modeler Logo results</param>
            internal void FindLogos(Body body, double minHeight, double maxHeight, double maxFilletRadioAsSharp, double fitError, ref List<List<Face>> oLogos)
            {
                // Appends each logo found on the body, as a list of wrapped faces, to oLogos. The
                // modeler's run time is written to Trace.
                OblaLio.Modeler.ISolidBody mBody = body.Subject;
                ICollection<ICollection<OblaLio.Modeler.IFace>> logos = new List<ICollection<OblaLio.Modeler.IFace>>();
                using (Transaction trans = new Transaction())
                {
                    // The elapsed time is the difference of two SwissClock.SecondsTick readings
                    // around the modeler call. For example, readings of 12.5 and 13.75 give 1.25
                    // seconds.
                    double t0 = SwissClock.SecondsTick;
                    DefaultModeler.Modeler.FindLogos(mBody, minHeight, maxHeight, maxFilletRadioAsSharp, fitError, logos);
                    double t1 = SwissClock.SecondsTick;
                    Trace.WriteLine(string.Format("FindLogo elapsed time : {0} sec (Modeler time, body version)", t1 - t0));
                    foreach (ICollection<OblaLio.Modeler.IFace> oneLogo in logos)
                    {
                        List<Face> one = new List<Face>();
                        foreach (OblaLio.Modeler.IFace f in oneLogo)
                        {
                            Face oneF = Face.Wrap(f);
                            one.Add(oneF);
                        }
                        oLogos.Add(one);
                    }
                    trans.Commit();
                }

            }
            /// <summary>
            /// The API faces are reduced to raw modeler faces inside the transaction, and only that
            /// list goes to the modeler.
            /// </summary>
            internal void FindLogos(ICollection<Face> faces, double minHeight, double maxHeight, double maxFilletRadioAsSharp, double fitError, ref List<List<Face>> oLogos)
            {
                ICollection<ICollection<OblaLio.Modeler.IFace>> logos = new List<ICollection<OblaLio.Modeler.IFace>>();
                using (Transaction trans = new Transaction())
                {
                    List<OblaLio.Modeler.IFace> ifaces = new List<OblaLio.Modeler.IFace>();
                    foreach (Face f in faces)
                    {
                        ifaces.Add(f.RawSubject);
                    }
                    double t0 = SwissClock.SecondsTick;
                    DefaultModeler.Modeler.FindLogos(ifaces, minHeight, maxHeight, maxFilletRadioAsSharp, fitError, logos);
                    double t1 = SwissClock.SecondsTick;
                    // The trace message names the faces version, so it can be told apart from the
                    // body and tessellation versions.
                    Trace.WriteLine(string.Format("FindLogo elapsed time : {0} sec (modeler time faces version)", t1 - t0));
                    foreach (ICollection<OblaLio.Modeler.IFace> oneLogo in logos)
                    {
                        List<Face> one = new List<Face>();
                        foreach (OblaLio.Modeler.IFace f in oneLogo)
                        {
                            Face oneF = Face.Wrap(f);
                            one.Add(oneF);
                        }
                        oLogos.Add(one);
                    }
                    trans.Commit();
                }

            }


            /// <summary>
            /// The dictionary is passed to the modeler unchanged; results are wrapped and appended
            /// to oLogos as in the other overloads.
            /// </summary>
            internal void FindLogos(IDictionary<OblaLio.Modeler.IFace, OblaLio.Modeler.IFaceInfo> knownTess, double minHeight, double maxHeight, double maxFilletRadioAsSharp, double fitError, ref List<List<Face>> oLogos)
            {
                ICollection<ICollection<OblaLio.Modeler.IFace>> logos = new List<ICollection<OblaLio.Modeler.IFace>>();
                using (Transaction trans = new Transaction())
                {
                    double t0 = SwissClock.SecondsTick;
                    DefaultModeler.Modeler.FindLogos(knownTess, minHeight, maxHeight, maxFilletRadioAsSharp, fitError, logos);
                    double t1 = SwissClock.SecondsTick;
                    Trace.WriteLine(string.Format("FindLogo elapsed time : {0} sec (Modeler time tess version)", t1 - t0));
                    foreach (ICollection<OblaLio.Modeler.IFace> oneLogo in logos)
                    {
                        List<Face> one = new List<Face>();
                        foreach (OblaLio.Modeler.IFace f in oneLogo)
                        {
                            Face oneF = Face.Wrap(f);
                            one.Add(oneF);
                        }
                        oLogos.Add(one);
                    }
                    trans.Commit();
                }

            }
            /// <summary>
            ///  Helixish methods
            /// </summary>
            internal void FindHelixes(ICollection<OblaLio.Modeler.IEdge> inTheseEdges, double minRadius, double maxRadius, double fitRadiusError,
                ref ICollection<Pair<OblaLio.Geometry.IModelerHelixCurve, ICollection<OblaLio.Modeler.IEdge>>> helixesAndProgenitors)
            {
                // The modeler appends straight into the caller's collection, which this method
                // never replaces. The transaction commits only when the modeler call returns
                // normally.
                using (Transaction trans = new Transaction())
                {
                    DefaultModeler.Modeler.FindHelixes(inTheseEdges, minRadius, maxRadius, fitRadiusError, helixesAndProgenitors);
                    trans.Commit();
                }
            }

            /// <summary>
            /// overload of the modeler call for API users
            /// </summary>
            public ICollection<Body> CombineSolidBodies(ICollection<Body> bodies)
            {
                // The plain combine is the merge overload with merge set to false, so mergeable
                // edges and vertices are kept.
                return CombineSolidBodies(bodies, false);
            }

            /// <summary>
            /// overload of the modeler call with merge flag for API users
            /// </summary>
            public void CombineSolidBodies(ICollection<Body> bodies, bool merge, out ICollection<Body> results)
            {
                // Out-parameter form of the merge overload, so the public wrapper can call it
                // inside a RemoteObject.Execute delegate under write access.
                results = CombineSolidBodies(bodies, merge);
            }

            /// <summary>
            /// Perform a combine on solid bodies with merge
            /// </summary>
            public ICollection<Body> CombineSolidBodies(ICollection<Body> bodies, bool merge)
            {
                // The first body is the target and all later ones are tools. Every input is
                // checked for manifoldness before any modeling. After the combine, the surviving
                // target is added first, then the surviving tools in input order. Each surviving
                // result must still be manifold, and with merge set, mergeable edges and vertices
                // are removed. Any failure throws a BooleanException and cancels the tracker
                // block.
                List<Body> results = new FastIndexList<Body>();
                BodyTracker tracker = null;
                List<OblaLio.Modeler.ISolidBody> toolBodies = new List<OblaLio.Modeler.ISolidBody>();
                OblaLio.Modeler.ISolidBody targetBody = null;
                INominalBody targetNominalBody = null;
                List<INominalBody> nBodies = new List<INominalBody>();

                foreach (Body body in bodies)
                {
                    OblaLio.Modeler.ISolidBody modelerbody = body.Subject;

                    // Check manifoldness
                    if (!modelerbody.IsManifold)
                    {
                        // The failure info lists each non-manifold edge and its faces, so the
                        // caller can find the problem geometry.
                        BooleanFailureInfo info = new BooleanFailureInfo();
                        info.ErrorType = BooleanFailure.ProblemBody;
                        foreach (OblaLio.Modeler.IEdge edge in ((IBodyWithEdgesInternal)modelerbody).Edges)
                        {
                            // An edge is non-manifold when more than two faces use it. For
                            // example, an edge with three faces adds the edge plus three faces,
                            // and a face already listed is not added again.
                            if (edge.Faces.Count > 2)
                            {
                                info.TargetEntities.Add(edge);
                                foreach (OblaLio.Modeler.IFace face in edge.Faces)
                                {
                                    if (!info.TargetEntities.Contains(face))
                                    {
                                        info.TargetEntities.Add(face);
                                    }
                                }
                            }
                        }
                        // The first non-manifold input throws right away, so later inputs are
                        // never checked.
                        BooleanException.Throw(info);
                    }

                    INominalBody nbody = NominalBodyHelper.GetNominalBody(modelerbody);
                    // First body is target body
                    if (targetBody == null)
                    {
                        // The first body in enumeration order becomes the target, whether or not
                        // it has a nominal counterpart.
                        targetBody = modelerbody;
                        if (nbody != null)
                        {
                            targetNominalBody = nbody;
                            new OblaLio.UserInterface.BodyAppearanceHelper(nbody);
                        }
                    }
                    // All the rest are tools
                    else
                    {
                        toolBodies.Add(modelerbody);
                        // Tools without a nominal counterpart join the combine but are not listed
                        // among the tracker's tool bodies.
                        if (nbody != null)
                        {
                            nBodies.Add(nbody);
                        }
                    }
                }

                // Tool bodies have nominal equivalents while the target does not
                if (targetNominalBody == null && toolBodies.Any(tool => NominalBodyHelper.GetNominalBody(tool) != null))
                {
                    // Thrown when the target has no nominal body but at least one tool does. A
                    // nominal target with plain tools is allowed.
                    throw Body.InconsistentBodies;
                }

                // nominal body tracking
                tracker = targetNominalBody == null ? null : new BodyTracker(targetNominalBody, nBodies, null);
                // A using statement accepts a null resource, so trackerBlock is null whenever no
                // nominal tracker exists.
                using (BufferedTrackerBlock trackerBlock = tracker == null ? null : new BufferedTrackerBlock(tracker))
                {
                    try
                    {
                        using (Transaction trans = new Transaction())
                        {
                            // boolean combine modeler call
                            ModelerStatus status = new ModelerStatus(true);
                            BooleanFailureInfo info = new BooleanFailureInfo();
                            // info is passed by ref so the combine can fill in failure details. A
                            // false return turns them into a BooleanException.
                            if (!CombineMultipleBodies.ManifoldCombine(targetBody, toolBodies, tracker, status, ref info))
                            {
                                BooleanException.Throw(info);
                            }


                            // target continues to exist after the combine
                            if (!targetBody.IsDeleted)
                            {
                                // A target that is non-manifold after the union fails with
                                // PostUnionBody, listing edges with more than two faces and their
                                // faces.
                                if (!targetBody.IsManifold)
                                {
                                    info.ErrorType = BooleanFailure.PostUnionBody;
                                    foreach (OblaLio.Modeler.IEdge edge in ((IBodyWithEdgesInternal)targetBody).Edges)
                                    {
                                        if (edge.Faces.Count > 2)
                                        {
                                            info.TargetEntities.Add(edge);
                                            foreach (OblaLio.Modeler.IFace face in edge.Faces)
                                            {
                                                if (!info.TargetEntities.Contains(face))
                                                {
                                                    info.TargetEntities.Add(face);
                                                }
                                            }
                                        }
                                    }
                                    BooleanException.Throw(info);
                                }

                                // Merge
                                if (merge)
                                {
                                    // Edges are merged before vertices, and both steps report
                                    // through the same tracker.
                                    targetBody.DeleteMergeableEdges(((IBodyWithEdgesInternal)targetBody).Edges, tracker);
                                    targetBody.DeleteMergeableVertices(((IBodyWithVerticesInternal)targetBody).Vertices, tracker);
                                }
                                // The target body is part of the results
                                results.Add(Body.Wrap(targetBody));
                            }

                            // Remaining tool bodies that continue to exist after the combine are part of the results

                            foreach (OblaLio.Modeler.ISolidBody toolBody in toolBodies)
                            {
                                // Tools absorbed by the combine are deleted and left out of the
                                // results.
                                if (!toolBody.IsDeleted)
                                {
                                    // Surviving tools get the same post-union manifold check as
                                    // the target.
                                    if (!toolBody.IsManifold)
                                    {
                                        info.ErrorType = BooleanFailure.PostUnionBody;
                                        foreach (OblaLio.Modeler.IEdge edge in ((IBodyWithEdgesInternal)toolBody).Edges)
                                        {
                                            if (edge.Faces.Count > 2)
                                            {
                                                info.TargetEntities.Add(edge);
                                                foreach (OblaLio.Modeler.IFace face in edge.Faces)
                                                {
                                                    if (!info.TargetEntities.Contains(face))
                                                    {
                                                        info.TargetEntities.Add(face);
                                                    }
                                                }
                                            }
                                        }
                                        BooleanException.Throw(info);
                                    }

                                    if (merge)
                                    {
                                        toolBody.DeleteMergeableEdges(((IBodyWithEdgesInternal)toolBody).Edges, tracker);
                                        toolBody.DeleteMergeableVertices(((IBodyWithVerticesInternal)toolBody).Vertices, tracker);
                                    }
                                    // The tool body is part of the results
                                    results.Add(Body.Wrap(toolBody));
                                }
                            }

                            // Commit runs only after every check passes. Any throw before this
                            // point skips it, and the catch cancels the tracker block.
                            trans.Commit();
                        }
                        // The tracker block is committed after the transaction, matching the order
                        // used in StitchBodies and GetBodiesTessellation.
                        if (trackerBlock != null)
                        {
                            trackerBlock.Commit();
                        }
                    }
                    catch (Exception e)
                    {
                        // On failure the buffered tracker changes are cancelled, and the exception
                        // is thrown again to the caller.
                        if (trackerBlock != null)
                        {
                            trackerBlock.Cancel();
                        }
                        throw e;
                    }
                }
                return results;
            }

            /// <summary>
            /// The axis is rebuilt component by component as modeler types, and the angle goes to
            /// the modeler still in degrees. The result is converted with as, so a result that is
            /// not a solid body becomes null before it is wrapped.
            /// </summary>
            public Body RevolveTrimmedCurves(ICollection<ITrimmedCurve> profileCurves, Point axisOrigin, Direction axisDirection, double angleInDegrees)
            {
                ICollection<OblaLio.Geometry.ITrimmedCurve> mtc = TrimmedCurve.Unwrap(nameof(profileCurves), profileCurves)
;
                OblaLio.Geometry.Direction drc = new OblaLio.Geometry.Direction(axisDirection.X, axisDirection.Y, axisDirection.Z);
                OblaLio.Geometry.Point3D ori = new OblaLio.Geometry.Point3D(axisOrigin.X, axisOrigin.Y, axisOrigin.Z);
                return Body.Wrap(DefaultModeler.Modeler.RevolveProfileCurves(mtc, ori, drc, angleInDegrees) as OblaLio.Modeler.ISolidBody);
            }

            /// <summary>
            /// Both support sets are unwrapped to raw faces. hasPoint decides whether helpPoint is
            /// used at all. With a nominal body, the blend runs in a transaction and a tracker
            /// block, and both commit only when faces are produced. Without one, the blend runs
            /// with no transaction. In both cases no faces means an exception.
            /// </summary>
            public List<Face> BlendFaces(Body body, ICollection<Face> leftSupports, ICollection<Face> rightSupports, double radius, bool hasPoint,
                Point helpPoint)
            {
                OblaLio.Modeler.ISolidBody mBody = body.Subject;
                List<OblaLio.Modeler.IFace> lsp = new List<OblaLio.Modeler.IFace>();
                foreach (Face f in leftSupports)
                {
                    lsp.Add(f.RawSubject);
                }
                List<OblaLio.Modeler.IFace> rsp = new List<OblaLio.Modeler.IFace>();
                foreach (Face f in rightSupports)
                {
                    rsp.Add(f.RawSubject);
                }
                // 3 in Modeler is G0
                EdgeConvexity g0 = EdgeConvexity.Mixed;
                // A null point means no stop point. The public overload without a point passes the
                // origin with hasPoint false, so that origin is never used.
                Point3D? wrap;
                if (hasPoint)
                {
                    wrap = new Point3D(helpPoint.X, helpPoint.Y, helpPoint.Z);
                }
                else
                {
                    wrap = null;
                }

                ICollection<OblaLio.Modeler.IFace> faces = null;

                INominalBody nBody = NominalBody.GetNominalBody(body.Subject);
                List<Face> ret = new List<Face>();
                if (nBody != null)
                {
                    BodyTracker nTracker = new BodyTracker(nBody, Array.Empty<INominalBody>());
                    using (BufferedTrackerBlock trackerBlock = new BufferedTrackerBlock(nTracker))
                    {
                        using (Transaction trans = new Transaction())
                        {
                            faces = mBody.BlendFaces(lsp, rsp, radius, g0, wrap, nTracker);
                            // Commit runs only for a non-empty result. An empty blend leaves both
                            // the transaction and the tracker block uncommitted.
                            if (faces != null && faces.Count > 0)
                            {
                                trans.Commit();
                                trackerBlock.Commit();
                            }
                        }
                    }
                }
                else
                {
                    faces = mBody.BlendFaces(lsp, rsp, radius, g0, wrap, null);
                }
                // This check covers both branches, so an empty result throws whether or not the
                // body is tracked.
                if (faces == null || faces.Count == 0)
                {
                    throw new Exception("Could not blend");
                }
                foreach (OblaLio.Modeler.IFace mf in faces)
                {
                    ret.Add(Face.Wrap(mf));
                }
                return ret;

            }

            /// <summary>
            /// Every entity is unwrapped before the modeler inspects them in one call. A null
            /// modeler result gives null rather than an empty result.
            /// </summary>
            public InspectResult Inspect(ICollection<Topology> entities, InspectOptions options)
            {
                List<OblaLio.Modeler.ITopology> sources = new List<OblaLio.Modeler.ITopology>();
                foreach (Topology t in entities)
                {
                    sources.Add(Topology.Unwrap("entity", t));
                }
                OblaLio.InspectOptions options2 = InspectOptions.UnWrap(options);
                OblaLio.InspectResult result = null;
                DefaultModeler.Modeler.Inspect(sources, options2, out result);

                if (result != null)
                {
                    return InspectResult.Wrap(result);
                }
                return null;
            }


            /// <summary>
            /// Single-entity form: the entity goes to the modeler as a one-item list.
            /// </summary>
            public InspectResult Inspect(Topology entity, InspectOptions options)
            {
                List<OblaLio.Modeler.ITopology> sources = new List<OblaLio.Modeler.ITopology>();
                sources.Add(Topology.Unwrap(nameof(entity), entity));
                OblaLio.InspectOptions options2 = InspectOptions.UnWrap(options);
                OblaLio.InspectResult result = null;
                DefaultModeler.Modeler.Inspect(sources, options2, out result);

                if (result != null)
                {
                    return InspectResult.Wrap(result);
                }
                return null;
            }


            /// <summary>
            /// Converts each API check message into a modeler message with the same entities, type,
            /// id and text, then repairs all messages in one modeler call with default options.
            /// Only one nominal body is tracked: the body of the first entity of the first
            /// messages.
            /// </summary>
            public void RepairBody(ICollection<CheckMessage> defects)
            
            {
                List<OblaLio.CheckMessage> messages = new List<OblaLio.CheckMessage>();
                INominalBody nominalBody = null;
                foreach (CheckMessage m in defects)
                {
                    List<OblaLio.Modeler.ITopology> myEntities = new List<OblaLio.Modeler.ITopology>();
                    foreach (Topology t in m.ModelerEntities)
                    {
                        // Once a nominal body lookup has run, later entities never replace it,
                        // even when they belong to other bodies.
                        if (nominalBody == null)
                        {
                            if (t is Body)
                            {
                                // A Body entity is looked up directly; any other topology is
                                // looked up through its owning body.
                                nominalBody = NominalBody.GetNominalBody((t as Body).Subject);
                            }
                            else
                            {
                                nominalBody = NominalBody.GetNominalBody(t.Body.Subject);
                            }
                        }
                        myEntities.Add(OblaLio.Api.V23.Modeler.Topology.Unwrap("entity", t));
                    }
                    OblaLio.CheckMessage modelerError = new OblaLio.CheckMessage(myEntities, CheckMessageTypeHelper.GetInternal(m.Type), CheckMessageTypeHelper.GetInternal(m.MessageId), m.ModelerMessage);
                    messages.Add(modelerError);
                }
                OblaLio.Modeler.RepairOptions options = new OblaLio.Modeler.RepairOptions();
                // A tracker is used only when that first lookup found a nominal body; otherwise
                // the repair gets a null tracker.
                if (nominalBody != null)
                {
                    BodyTracker nominal = new BodyTracker(nominalBody, Array.Empty<INominalBody>());
                    using (new BufferedTrackerBlock(nominal))
                    {
                        DefaultModeler.Modeler.RepairBody(messages, options, nominal);
                    }
                }
                else
                {
                    DefaultModeler.Modeler.RepairBody(messages, options, null);
                }
            }
        }
    }
}
