using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Holds the working state for one loft attempt. Reset has to run first, because it sets the
    /// section list, the mapping list and the loft interface that every later step reads.
    /// </summary>
    public class InteractiveLoft : Disposable
    {
        #region Settings!!!
        /// <summary>
        /// Modeler loft options filled in by SetDefaultLoftOptions and adjusted per attempt by
        /// UpdateLoftOptions. They reach SectionData.CreateFromUISection and
        /// loftInterface.SetSections, so they must be final before the sections are prepared.
        /// </summary>
        private ModelerLoftOptions options;
        #endregion

        /// <summary>
        /// Working data per section, in the same order as loftSections, so index i here, in
        /// loftSections and in the loft interface's wires refers to the same section.
        /// InitializeSections links the entries through Previous and Next and closes the ring when
        /// the loft is periodic.
        /// </summary>
        private List<SectionData> sectionData;
        /// <summary>
        /// Copy of the caller's section list, made by Reset. The list is new but the
        /// LoftSectionLoop objects are the caller's, so the blend points that StoreUpSplits writes
        /// back are visible to the caller.
        /// </summary>
        private List<LoftSectionLoop> loftSections;
        /// <summary>
        /// The caller's mapping curves, kept by reference. An entry with a Guide acts as a guide
        /// rail, and an entry's MappingPoints give one point per section. The whole list can be
        /// null, and most readers here check for that before use.
        /// </summary>
        private IList<MappingCurve> givenMapping;

        /// <summary>
        /// Everything this instance disposes in Dispose: each SectionData and the loft interface.
        /// Entries are removed from this set before they are disposed elsewhere, so nothing is
        /// disposed twice through it.
        /// </summary>
        private Set<IDisposable> cachedEntities;
        /// <summary>
        /// Modeler-side loft builder created in Reset. It is null when the modeler cannot create
        /// one, and Reset then returns false.
        /// </summary>
        private IInteractiveLoftModeler loftInterface;
        /// <summary>
        /// Space-separated failure tags collected across the steps and handed out as messages.
        /// NativeBreakUpFailed and NativeAlignmentFailed store their state as tags in this string,
        /// so changing the tag text changes what BuildMappingByKernel decides.
        /// </summary>
        private string errorMessage;

        public ModelerLoftOptions Options => options;

        /// <summary>
        /// Derives this attempt's modeler options from the UI options, the section independence
        /// flags and whether guides are present. It reads loftSections and givenMapping, so it
        /// belongs after Reset and before UpdateLoftOptions, which only retunes a few of the values
        /// set here. Several flags below are only switched on here and never cleared.
        /// </summary>
        public void SetDefaultLoftOptions(UILoftOptions ops)
        {
            options.CheckSelfInt = true;
            options.RuledSegments = ops.RuledSegments;
            options.Periodic = ops.Periodic;
            // && binds tighter than ||, so this is Periodic || RuledSegments || (PreferSkinning &&
            // AllIndependent). For example, with neither periodic nor ruled, skinning preferred
            // and one dependent section, skinning stays off.
            options.Skinning = options.Periodic || options.RuledSegments || ops.PreferSkinning && AllIndependent;

            var hasGuides = HasGuides;
            // Guides cancel skinning under DefaultModeler.IsParasolid. This runs before the
            // NoTwist step below, so NoTwist sees the final skinning value.
            if (HasGuides && DefaultModeler.IsParasolid)
            {
                options.Skinning = false;
            }
            // use virtual guides by default
            options.VirtualGuides = hasGuides && !ops.LocalGuide;
            // Together with the line above, VirtualGuides ends as hasGuides && !LocalGuide &&
            // AllIndependent.
            if (hasGuides && !AllIndependent)
            {
                //having both independent sections and virtual guides (with mapping points) would take some effort, so let's not support it for now
                options.VirtualGuides = false;
            }
            // NoTwist is only set here, never cleared, so without skinning it keeps whatever value
            // the options already held.
            if (options.Skinning)
            {
                options.NoTwist = true;
            }

            // A periodic loft is forced closed and solid. The ops.Solid check below can add
            // solidity but cannot remove it, so Solid ends true when either flag is set.
            if (ops.Periodic)
            {
                options.Closed = true;
                options.Solid = true;
            }
            // Guide rails switch simplification off.
            if (hasGuides)
            {
                options.Simplify = false;
            }
            if (ops.Solid)
            {
                options.Solid = true;
            }

            options.RotationalSegments = ops.RotationalSegments;
            // Arc-length reparameterization is on unless every profile curve of every section is a
            // line, circle or ellipse. UpdateLoftOptions also turns it on for any retry.
            options.ReparameterizesProfilesToArcLength = !AllAnalyticProfile;

            options.ClockIt = ops.ClockIt;
            options.MergeWireCoedges = ops.MergeWireCoedges;
            options.SheetMetalBlend = ops.SheetMetalBlend;
            options.NormalToCenterline = ops.NormalToCenterlineBlend;

            options.TightSurfaceTolerance = ops.TightSurfaceTolerance;
            options.OptimizeTolerance = ops.OptimizeTolerance;
        }

        //depending on the number of already tried modes, updates the loft options that were defaulted by SetDefaultLoftOptions
        public void UpdateLoftOptions(int nTried)
        {
            // try broken profiles, just in case nothing works
            if (nTried != 0 && !options.ReparameterizesProfilesToArcLength)
            {
                // On a retry (callers pass 1 for the second attempt) arc-length reparameterization
                // is forced on if the defaults left it off. The first attempt keeps the default.
                options.ReparameterizesProfilesToArcLength = true;
            }

            // BuildMappingIfNoGiven is false only for the first attempt with DefaultModeler.IsAcis
            // and ClockIt off; every other combination sets it true. The static loft methods stop
            // retrying once it is true, so a second attempt can only follow that first case, and
            // only when the sections carry no given splits.
            options.BuildMappingIfNoGiven = !(nTried == 0 && DefaultModeler.IsAcis && !options.ClockIt);

            // Under DefaultModeler.IsParasolid a retry drops tolerance optimization.
            if (DefaultModeler.IsParasolid && nTried != 0)
            {
                options.OptimizeTolerance = false;
            }

            // Without mapping curves the guide tolerance stays as it is.
            if (givenMapping == null)
            {
                return;
            }

            // GuideTolerance grows to the largest Precision of any mapping curve that has a guide,
            // and never shrinks. For example, a tolerance of 1e-5 with guide precisions 1e-4 and
            // 1e-6 becomes 1e-4.
            var fMaxPrecision = options.GuideTolerance;
            foreach (var gmci in givenMapping)
            {
                if (gmci.Guide != null)
                {
                    fMaxPrecision = Math.Max(gmci.Precision, fMaxPrecision);
                }
            }
            options.GuideTolerance = fMaxPrecision;
        }

        /// <summary>
        /// Returns the first section with the highest vertex count, because the comparison is
        /// strict: counts 4, 6, 6 select the second section. With no sections the result is null.
        /// </summary>
        private SectionData SectionWithMaxVertices
        {
            get
            {
                var nMax = -1;
                SectionData maxSec = null;
                foreach (var sec in sectionData)
                {
                    var nN = sec.Vertices.Count;
                    if (nN > nMax)
                    {
                        nMax = nN;
                        maxSec = sec;
                    }
                }
                return maxSec;
            }
        }

        /// <summary>
        /// Null when there are no sections. Callers such as OrientStartEndSections and
        /// TryResetStartsIfAllPeriodic use the result directly, so they rely on InitializeSections
        /// having filled sectionData.
        /// </summary>
        private SectionData FirstSection
            => sectionData.Count == 0
            ? null
            : sectionData[0];

        private SectionData LastSection
            => sectionData.Count == 0
            ? null
            : sectionData.GetLastMember();

        /// <summary>
        /// True when every profile curve of every section carries circle or ellipse geometry, and
        /// also true when there are no sections. Each coedge goes through a hard cast to
        /// IHasGeometry, so a profile element without that interface throws InvalidCastException.
        /// </summary>
        private bool AllCircularProfile
        {
            get
            {
                foreach (var sec in loftSections)
                {
                    foreach (var coedge in sec.Profile)
                    {
                        var iGeometry = (IHasGeometry)coedge;
                        var circle = iGeometry.GetGeometry<ICircle>();
                        var ellipse = iGeometry.GetGeometry<IEllipse>();
                        if (circle == null && ellipse == null)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Same test as AllCircularProfile, with lines also accepted. SetDefaultLoftOptions uses it
        /// to decide on arc-length reparameterization.
        /// </summary>
        private bool AllAnalyticProfile
        {
            get
            {
                foreach (var sec in loftSections)
                {
                    foreach (var coedge in sec.Profile)
                    {
                        var iGeometry = (IHasGeometry)coedge;
                        var circle = iGeometry.GetGeometry<ICircle>();
                        var ellipse = iGeometry.GetGeometry<IEllipse>();
                        var line = iGeometry.GetGeometry<ILine>();
                        if (circle == null && ellipse == null && line == null)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
        }

        //returns if successful
        public bool InitializeSections()
        {
            // i is both the index given to CreateFromUISection and the position the new section
            // takes in sectionData.
            var i = 0;
            foreach (var loftsection in loftSections)
            {
                //creating SectionData for each UI Section
                var newsection = SectionData.CreateFromUISection(loftsection, i, options);
                // A section that cannot be created stops the whole build. The sections created so
                // far stay in sectionData and cachedEntities, and the next ClearSectionWire or
                // Dispose disposes them.
                if (newsection == null)
                {
                    return false;
                }
                // The link to the previous section is made before the new section is added,
                // because GetLastMember has to return the previous section here.
                if (i > 0)
                {
                    //link Previous and next
                    var prevSection = sectionData.GetLastMember();
                    prevSection.Next = newsection;
                    newsection.Previous = prevSection;
                }
                // For a periodic loft the last section links back to the first, closing the ring;
                // with three sections the chain is 0↔1↔2↔0. The i != 0 check keeps a single
                // section from linking to itself. Because of this ring, walkers over Next and
                // Previous such as CalculateAndBreakUpSections bound their loops by the section
                // count.
                if (i != 0 && i == loftSections.Count - 1 && options.Periodic)
                {
                    //handle peridic...
                    var firstSection = sectionData.GetFirstMember();
                    newsection.Next = firstSection;
                    firstSection.Previous = newsection;
                }
                sectionData.Add(newsection);
                // Registered so that this instance disposes it.
                cachedEntities.Add(newsection);
                i++;
            }

            return true;
        }

        /// <summary>
        /// Returns the common axis when every guide curve is a circle and all circle axes coincide.
        /// A non-circular guide or a different axis gives null, and so does having no guides at
        /// all, since axis then stays null. TrySimplify takes a null axis as the signal to skip
        /// simplification.
        /// </summary>
        internal ILine RevolveAxis
        {
            get
            {
                var guides = GuideCurves;
                ILine axis = null;
                foreach (var guide in guides)
                {
                    var circle = guide.GetCurve<ICircle>();
                    if (circle == null)
                    {
                        return null;
                    }

                    if (axis == null)
                    {
                        axis = circle.Axis;
                    }
                    else if (!GeometryComparisonHelper.CoincidentForms(Line.CompareLines(axis, circle.Axis)))
                    {
                        return null;
                    }
                }
                return axis;
            }
        }

        // Check if the loft is a revolve, if so replace the faces with surface
        // analytic revolve analysis faces.
        internal bool TrySimplify(ISolidBody loftBody)
        {
            // Without a common revolve axis the body is left unchanged and false is returned.
            var axis = RevolveAxis;
            if (axis == null)
            {
                return false;
            }

            //get rid of zero area faces first
            //we end up with that due to matching the overlapping edges/faces of the guides 
            //such garbage will break the simplification logic(and mostly also the loft itself)
            var deleteFaces = new Set<IFace>();
            // Zero-area faces are collected first and deleted in one call afterwards, so the Faces
            // collection does not change while it is being enumerated. A face qualifies only when
            // it has no edges, a null surface type, an area of at most 1e-16 and a midpoint on the
            // axis.
            foreach (var f in loftBody.Faces)
            {
                if (f.Edges.Count == 0
                    && f.SurfaceType == SurfaceType.Null
                    && Math.Abs(f.Area) <= 1e-16
                    && axis.ContainsPoint(FaceGeometry.MidPoint(f)))
                {
                    deleteFaces.Add(f);
                }
            }
            if (deleteFaces.Count > 0)
            {
                loftBody.DeleteFaces(deleteFaces, null, null);
            }

            // Replacement geometry for every simplifiable lateral face is gathered, each with the
            // face midpoint, and applied in a single ReplaceFaceGeometry call whose result becomes
            // the method's result.
            var replacedFaces = new Set<IFaceGeometry>();
            foreach (var f in loftBody.Faces)
            {
                ISurface analysisSurface = null;
                if (TrySimplify(f, axis, out analysisSurface))
                {
                    replacedFaces.Add(new FaceGeometry(f, analysisSurface, FaceGeometry.MidPoint(f)));
                }
            }

            return loftBody.ReplaceFaceGeometry(replacedFaces);
        }

        //out : replacing surface
        //surface back param should be already set if success
        private bool TrySimplify(IFace lateralFace, ILine revolveAxis, out ISurface analysisSurface)
        {
            // Only faces whose surface type is SurfaceType.Null are candidates; a face with a
            // known surface type is left alone.
            analysisSurface = null;
            if (lateralFace.SurfaceType != SurfaceType.Null)
            {
                return false;
            }

            // Only the first section's profile serves as the generating curve, and the face must
            // be bounded by exactly one of its curves.
            var sectionCoedgeProfile = new Set<ITrimmedCurve>();
            var iSection = loftSections[0];
            if (!options.Periodic)
            {
                // The loop variable holds an edge of the face. A profile curve matches when it
                // contains every point of the edge's polyline, so the test does not depend on how
                // the edge is parameterized.
                foreach (var face in lateralFace.Edges)
                {
                    var iPoints = face.GetPolyline(new PolylineAccuracy(5));
                    foreach (var coedge in iSection.Profile)
                    {
                        var found = true;
                        foreach (var p in iPoints)
                        {
                            if (!coedge.ContainsPoint(p))
                            {
                                found = false;
                                break;
                            }
                        }
                        if (found)
                        {
                            sectionCoedgeProfile.Add(coedge);
                        }
                    }
                }
            }
            else
            {
                // In a periodic loft the face boundary is not used. A profile curve matches when
                // it lies on the face itself, which ContainsCurve checks by sampling.
                foreach (var coedge in iSection.Profile)
                {
                    if (ContainsCurve(lateralFace, coedge))
                    {
                        sectionCoedgeProfile.Add(coedge);
                    }
                }
            }

            // Zero matches and more than one match both leave the face unsimplified.
            if (sectionCoedgeProfile.Count != 1)
            {
                //not simplifiable then
                return false;
            }

            var testEdge = sectionCoedgeProfile.GetFirstMember();
            var midPoint = testEdge.MidPoint;
            var testLine = testEdge.GetCurve<ILine>();
            var testCircle = testEdge.GetCurve<ICircle>();
            // A line generator gives a cylinder when it is parallel to the axis, a cone when it is
            // skew to the axis but meets it, and a plane when it is perpendicular to it.
            if (testLine != null)
            {
                if (testLine.Direction.IsParallelTo(revolveAxis.Direction))
                {
                    var iRadius = testLine.Origin.GetDistanceToLine(revolveAxis);
                    // A line lying on the axis would give a zero-radius cylinder, so a radius up
                    // to FitTolerance produces no surface.
                    if (iRadius > Accuracy.FitTolerance)
                    {
                        analysisSurface = new Cylinder(revolveAxis.Origin, revolveAxis.Direction, iRadius);
                    }
                }
                else if (!testLine.Direction.IsPerpendicularTo(revolveAxis.Direction))
                {
                    Point3D p1, p2;
                    var shortestDist = 100000d;
                    Line.TryGetShortestDistance(testLine, revolveAxis, out p1, out p2, out shortestDist);
                    // The cone case needs the line to meet the axis within LengthAccuracy; p2 is
                    // then the apex on the axis.
                    if (shortestDist < Accuracy.LengthAccuracy)
                    {
                        // Taking the absolute value of the dot product keeps the half-angle
                        // between 0 and a quarter turn whichever way either direction points. A
                        // line at 30 degrees to the axis gives 30 degrees.
                        var angle = AngleHelper.Acos(Math.Abs(Vector.Dot(testLine.Direction, revolveAxis.Direction)));
                        // The direction from the apex toward the generator's midpoint decides
                        // which way along the axis the cone opens; its dot product with the axis
                        // picks +axis or -axis.
                        var dir = (midPoint - p2).Direction;
                        if (!dir.IsZero && angle > Accuracy.AngleAccuracy)
                        {
                            if (Vector.Dot(dir, revolveAxis.Direction) > 0)
                            {
                                dir = revolveAxis.Direction;
                            }
                            else
                            {
                                dir = -revolveAxis.Direction;
                            }
                            // The cone origin sits one unit from the apex along the opening
                            // direction. At that distance a line with this half-angle lies
                            // tan(angle) from the axis (30 degrees gives about 0.577), and that
                            // value is passed together with the angle.
                            analysisSurface = new Cone(p2 + new Vector(dir.X, dir.Y, dir.Z), dir, Math.Tan(angle), angle);
                        }
                    }
                }
                else
                {
                    // A generator perpendicular to the axis sweeps a plane through its midpoint,
                    // normal to the axis.
                    analysisSurface = new Plane(midPoint, revolveAxis.Direction);
                }
            }
            else if (testCircle != null)
            {
                // A circular generator must have its axis perpendicular to the revolve axis, which
                // means its plane contains the revolve direction; otherwise no analytic surface is
                // tried.
                if (!testCircle.Axis.Direction.IsPerpendicularTo(revolveAxis.Direction))
                {
                    return false;
                }
                // A center on the axis gives a sphere, and a center farther from the axis than the
                // radius gives a torus with that distance as major radius. For example, distance
                // 10 with radius 2 gives a torus, while distance 1 with radius 2 gives no surface
                // and false.
                var distance = testCircle.Origin.GetDistanceToLine(revolveAxis);
                if (Accuracy.LengthIsZero(distance))
                {
                    analysisSurface = new Sphere(testCircle.Origin, testCircle.Radius);
                }
                else if (distance > testCircle.Radius)
                {
                    // The torus center is the circle center projected onto the revolve axis.
                    var torusOrigin = revolveAxis.ProjectPoint(testCircle.Origin).Point;
                    analysisSurface = new Torus(torusOrigin, revolveAxis.Direction, distance, testCircle.Radius);
                }
            }

            // Every unsupported generator shape ends here with false.
            if (analysisSurface == null)
            {
                return false;
            }

            //test it more, many approx points, +max/min point on surface
            return Replaceable(lateralFace, analysisSurface);
        }

        //Check if the analysis surface can replace the face by sampling
        private bool Replaceable(IFace face, ISurface surface)
        {
            // Spheres and tori are checked against circle profiles of the same radius, other
            // surfaces against line profiles. In each section exactly one such profile curve must
            // lie both on the face and on the candidate surface; a second match in a section
            // rejects the surface at once.
            var sphere = surface as Sphere;
            var torus = surface as Torus;
            var useMidPoint = torus != null || sphere != null;

            double fMidPointRadius = 0;
            if (useMidPoint)
            {
                fMidPointRadius = sphere != null
                ? sphere.Radius
                : torus.MinorRadius;
            }

            // Ends true only when each section had exactly one matching profile curve, and turns
            // false at the first section without a match. With no sections it stays true.
            var atLeastOneMatch = true;
            foreach (var section in loftSections)
            {
                var matchFound = false;
                foreach (var curve in section.Profile)
                {
                    if (useMidPoint)
                    {
                        var circle = curve.GetCurve<ICircle>();
                        if (circle == null)
                        {
                            continue;
                        }

                        // The radius is compared with the sphere radius or the torus minor radius;
                        // profile circles of any other radius are skipped.
                        if (!Accuracy.EqualLengths(circle.Radius, fMidPointRadius))
                        {
                            continue;
                        }
                    }
                    else if (curve.GetCurve<ILine>() == null)
                    {
                        continue;
                    }

                    if (ContainsCurve(face, curve) && ContainsCurve(surface, curve))
                    {
                        if (matchFound)
                        {
                            return false;
                        }
                        matchFound = true;
                    }
                }

                // A section without a match stops the scan, and the surface is then judged by
                // sampling alone with the strict tolerance.
                if (!matchFound)
                {
                    atLeastOneMatch = false;
                    break;
                }
            }

            // For spheres and tori a full per-section match is accepted without sampling.
            if (useMidPoint && atLeastOneMatch)
            {
                return atLeastOneMatch;
            }

            // Samples the face's parameter box at the four corners, the four edge midpoints and
            // four fixed interior positions, twelve points in all.
            var allParams = face.BoxUV;
            var face_surface = face.Surface;
            var aPoints = new[]
            {
                allParams[0, 0], allParams[0, 1], allParams[1, 0], allParams[1, 1],
                allParams[0, 0.5], allParams[0.5, 1], allParams[1, 0.5], allParams[0.5, 0],
                allParams[0.3738, 0.4591], allParams[0.3697, 0.7183],
                allParams[0.7529, 0.3238], allParams[0.6836, 0.7164]
            };
            // Sampling allows half the fit tolerance, or fifty times it when every section matched
            // a profile, so the relaxed limit is one hundred times the strict one.
            var tol = 0.5 * Accuracy.FitTolerance;
            if (atLeastOneMatch)
            {
                // here we are more tolerant since approximate profiles is ok
                tol = 50 * Accuracy.FitTolerance;
            }
            // A sample farther than the tolerance from its projection on the candidate surface
            // rejects the replacement.
            foreach (var param in aPoints)
            {
                var point = face_surface.Evaluate(param).Point;
                if (Point3D.GetDistanceOfTwoPoints(surface.ProjectPoint(point).Point, point) > tol)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Tests whether a trimmed curve lies on a face, surface or curve by sampling eight
        /// proportions from 0 to 1, ends included. Every sample must be within FitTolerance of its
        /// projection onto the geometry; points between the samples are not checked.
        /// </summary>
        private static bool ContainsCurve(IHasGeometry geometry, ITrimmedCurve curve)
        {
            var asMidParams = new[]
            {
                0, .23574934, .354614563, .563214863, .7563214636, .842115631, .95423544, 1.0
            };
            var tol = Accuracy.FitTolerance;
            foreach (var param in asMidParams)
            {
                var point = curve.EvalProportion(param).Point;
                if (Point3D.GetDistanceOfTwoPoints(geometry.ProjectPoint(point), point) > tol)
                {
                    return false;
                }
            }
            return true;
        }

        //Remove edges shared by two already coincident faces.
        private void RemoveRedundantEdges(ISolidBody loftBody)
        {
            // Nothing is removed for a null body or under DefaultModeler.IsAcis.
            if (loftBody == null || DefaultModeler.IsAcis)
            {
                return;
            }

            var aGuides = GuideCurves;
            var edges_to_delete = new Set<IEdge>();
            foreach (IEdge aedge in loftBody.Edges)
            {
                // Seam edges are removed whatever faces they border.
                if (aedge.IsSeam)
                {
                    //at least parasolid does't remove seam edge automatically
                    edges_to_delete.Add(aedge);
                    continue;
                }
                // With guides, a smooth edge is removed when it lies along any guide curve; the
                // set keeps a single entry when several guides match.
                if (aGuides.Count != 0 && aedge.IsSmooth)
                {
                    foreach (var sec in aGuides)
                    {
                        if (ContainsCurve(sec, aedge))
                        {
                            edges_to_delete.Add(aedge);
                        }
                    }
                }
                else if (aedge.IsSmooth)
                {
                    // Without guides, a smooth edge is removed only when its first face is planar
                    // and every further face's surface compares Equal, Coincident or Reversed to
                    // that face's surface. A non-planar first face ends the loop with the edge
                    // kept. An edge with a single planar face is also kept, since no comparison
                    // sets the flag.
                    var bShouldDelete = false;
                    IFace firstface = null;
                    foreach (var f in aedge.Faces)
                    {
                        if (firstface == null)
                        {
                            firstface = f;
                            if (firstface.Surface.SurfaceType == SurfaceType.Plane)
                            {
                                continue;
                            }
                            else
                            {
                                break;
                            }
                        }

                        switch (f.Surface.CompareGeometry(firstface.Surface))
                        {
                            case GeometryComparison.Equal:
                            case GeometryComparison.Coincident:
                            case GeometryComparison.Reversed:
                                bShouldDelete = true;
                                break;

                            default:
                                bShouldDelete = false;
                                break;
                        }
                        if (!bShouldDelete)
                        {
                            break;
                        }
                    }
                    if (bShouldDelete)
                    {
                        edges_to_delete.Add(aedge);
                    }
                }
            }
            // All collected edges are deleted in one call, after the enumeration of the body's
            // edges has finished.
            loftBody.DeleteMergeableEdges(edges_to_delete);
        }

        /// <summary>
        /// Runs at most two attempts, numbered 0 and 1, each with a fresh InteractiveLoft that the
        /// using block disposes. A failed step moves on to the next attempt, and message holds the
        /// text of the last attempt. If Reset fails (fewer than two sections or no loft interface),
        /// null is returned at once.
        /// </summary>
        public static ISolidBody DoStandardLoft(IList<LoftSectionLoop> loftSections, IList<MappingCurve> givenMapping, UILoftOptions ops, CopyTracker startTracker, CopyTracker endTracker, out string message)
        {
            message = string.Empty;
            int nTried = -1;
            var bCanStopAfterNTry = false;
            // The pre-increment makes nTried start at 0. The second condition ends the loop after
            // an attempt that marked itself as final.
            while ((++nTried) < 2 && !bCanStopAfterNTry)
            {
                ISolidBody result = null;
                message = string.Empty;

                using (var hBuilder = new InteractiveLoft())
                {
                    if (!hBuilder.Reset(loftSections, givenMapping, ops))
                    {
                        return null;
                    }

                    hBuilder.SetDefaultLoftOptions(ops);
                    hBuilder.UpdateLoftOptions(nTried);
                    // The final-attempt flag is set before any step can fail. So when given splits
                    // exist or the mapping may be computed, a failure ends with null instead of a
                    // second try.
                    if (hBuilder.HasGivenSplits || hBuilder.options.BuildMappingIfNoGiven)
                    {
                        bCanStopAfterNTry = true;    // no need to try more cleanings
                    }

                    //if perpendicular sections doesn't find it's orientation (i.e bad guides) the operation will be aborted
                    if (!hBuilder.PrepareSections(out message))
                    {
                        // continue still leaves the using block, so the failed attempt's builder
                        // is disposed.
                        continue;
                    }

                    if (!hBuilder.AddMappingCurves())
                    {
                        // The mapping step writes its reason only into the error string, so that
                        // text becomes the message.
                        message = hBuilder.RefErrorMessage;
                        continue;
                    }

                    result = hBuilder.BuildLoftBody(out message);
                    if (result == null)
                    {
                        continue;
                    }
                    // Split points, topology tracking and simplification run only on a built body.
                    // TrySimplify's return value is not used; it can only alter the body in place.
                    hBuilder.StoreUpSplits();

                    hBuilder.TrackTopology(result, startTracker, endTracker);

                    hBuilder.TrySimplify(result);
                }

                // The body is not registered in cachedEntities, so disposing the builder does not
                // dispose the body.
                if (result != null)
                {
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the same two-attempt scheme as DoStandardLoft, but passes an empty mapping list and
        /// lofts along the given center line. When PrepareSectionsCenterLineLoft has already split
        /// the two sections at their closest points, AddMappingCurves is skipped.
        /// </summary>
        public static ISolidBody DoCenterLineLoft(IList<LoftSectionLoop> loftSections, ITrimmedCurve centerLine, UILoftOptions ops, CopyTracker startTracker, CopyTracker endTracker, out string message)
        {
            message = string.Empty;
            int nTried = -1;
            var bCanStopAfterNTry = false;
            while ((++nTried) < 2 && !bCanStopAfterNTry)
            {
                ISolidBody result = null;
                message = string.Empty;

                using (var hBuilder = new InteractiveLoft())
                {
                    // Because this is an empty list rather than null, the null checks on
                    // givenMapping pass and HasGivenMappingPoints and HasGuides are false.
                    if (!hBuilder.Reset(loftSections, new List<MappingCurve>(), ops))
                    {
                        return null;
                    }

                    hBuilder.SetDefaultLoftOptions(ops);
                    hBuilder.UpdateLoftOptions(nTried);
                    if (hBuilder.HasGivenSplits || hBuilder.options.BuildMappingIfNoGiven)
                    {
                        bCanStopAfterNTry = true;    // no need to try more cleanings
                    }
                    //if perpendicular sections doesn't find it's orientation (i.e bad guides) the operation will be aborted
                    var didMinimizeTwist = false;
                    // Through the short-circuit in the next condition, didMinimizeTwist decides
                    // whether AddMappingCurves runs at all.
                    if (!hBuilder.PrepareSectionsCenterLineLoft(centerLine, out message, out didMinimizeTwist))
                    {
                        continue;
                    }
                    // no need to add mapping curves when the sections were already split at their closest points
                    if (!didMinimizeTwist && !hBuilder.AddMappingCurves())
                    {
                        message = hBuilder.RefErrorMessage;
                        continue;
                    }

                    result = hBuilder.BuildCenterLineLoftBody(centerLine, out message);
                    if (result == null)
                    {
                        continue;
                    }
                    hBuilder.StoreUpSplits();

                    hBuilder.TrackTopology(result, startTracker, endTracker);

                    hBuilder.TrySimplify(result);
                }

                if (result != null)
                {
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Makes a single attempt with first-attempt options. The results of PrepareSections and
        /// the modeler calls are not checked. Without given splits the modeler minimizes twist and
        /// breaks up the wires before the sheet-metal break-up, and then the body is built; the
        /// message ends as whatever BuildLoftBody reported.
        /// </summary>
        public static ISolidBody DoSheetMetalLoft(IList<LoftSectionLoop> loftSections, UILoftOptions ops, CopyTracker startTracker, CopyTracker endTracker, out string message)
        {
            message = string.Empty;
            ISolidBody result = null;
            message = string.Empty;

            using (var hBuilder = new InteractiveLoft())
            {
                if (!hBuilder.Reset(loftSections, null, ops))
                {
                    return null;
                }

                // Reset has just cleared the error string, so the message starts empty here; later
                // steps overwrite it.
                message = hBuilder.RefErrorMessage;

                hBuilder.SetDefaultLoftOptions(ops);
                hBuilder.UpdateLoftOptions(0);

                hBuilder.PrepareSections(out message);
                if (!hBuilder.HasGivenSplits)
                {
                    hBuilder.MinimizeTwistByModeler();
                    hBuilder.BreakUpWiresByModeler();
                }

                hBuilder.SheetMetalBreakup();

                result = hBuilder.BuildLoftBody(out message);
                hBuilder.StoreUpSplits();

                hBuilder.TrackTopology(result, startTracker, endTracker);

                hBuilder.TrySimplify(result);

                if (result != null)
                {
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Always returns null with a fixed message.
        /// </summary>
        public static ISolidBody DoMergeCoedgeLoft(IList<LoftSectionLoop> loftSections, UILoftOptions ops, CopyTracker startTracker, CopyTracker endTracker, out string message)
        {
            message = "Not Yet Implemented";
            return null;
        }

        /// <summary>
        /// Delegates to the loft interface, which Reset must have created.
        /// </summary>
        public bool SheetMetalBreakup()
        {
            return loftInterface.SheetMetalBreakup();
        }

        //just split the first section at the nearest point on 2nd section & pass that as split points to 2nd.  Then we can avoid the twist minimization.
        public bool PrepareSectionsCenterLineLoft(ITrimmedCurve centerLine, out string message, out bool didMinimizeTwist)
        {
            // Does the same preparation as PrepareSections plus the two-section alignment below,
            // but without the modeler wire alignment afterwards.
            message = string.Empty;
            didMinimizeTwist = false;
            ClearSectionWire();
            if (!InitializeSections())
            {
                errorMessage += " InitializeSections(failed)";
                return false;
            }

            // Its result is always true, so it is not checked.
            MapProfileSegments();

            // if 2 sections, both one closed edge
            if (SectionsCount == 2 && FirstSection.SectionBody.Edges.Count == 1 && LastSection.SectionBody.Edges.Count == 1 && FirstSection.IsClosed && LastSection.IsClosed)
            {
                // both have the same native orient direction, and it is perpendicular to the center line tangent direction
                var native_orient = FirstSection.FindNativeOrientDirection();
                // The center-line tangent at its start is the reference for the first section. The
                // section is reversed when its native orientation points against that tangent.
                var probable_perpendicular = centerLine.EvalProportion(0).Derivative.Direction;
                // .Value needs FindNativeOrientDirection to return a direction; a section without
                // one throws here.
                if (Vector.Dot(native_orient.Value, probable_perpendicular) < 0) { FirstSection.ReverseProfiles(); }   // align first closed section
                var second_native_orient = LastSection.FindNativeOrientDirection();
                // The tangent at the end of the center line is the reference for the last section.
                probable_perpendicular = centerLine.EvalProportion(1).Derivative.Direction;
                if (Vector.Dot(second_native_orient.Value, probable_perpendicular) < 0) { LastSection.ReverseProfiles(); }   // align last closed section
                // Read again after the possible reversals, so the comparison below sees the
                // current orientations.
                native_orient = FirstSection.FindNativeOrientDirection();
                second_native_orient = LastSection.FindNativeOrientDirection();
                // If the two sections still face opposite ways, both are split at their mutually
                // closest points, so their starts correspond and twist minimization is not needed.
                if (Vector.Dot(native_orient.Value, second_native_orient.Value) < 0)
                {
                    Point3D closestPtFromFirstSection, closestPtFromSecSection;
                    double distance;
                    DefaultModeler.Modeler.TryGetClosestSpan(FirstSection.SectionBody, LastSection.SectionBody, out closestPtFromFirstSection, out closestPtFromSecSection, out distance);

                    // A closest distance of zero, as for touching sections, leaves both sections
                    // unsplit and didMinimizeTwist false.
                    if (distance > 0)
                    {
                        FirstSection.Split(new List<Point3D> { closestPtFromFirstSection });
                        LastSection.Split(new List<Point3D> { closestPtFromSecSection });
                        didMinimizeTwist = true;
                    }
                }
            }
            // The sections go to the loft interface whether or not the split happened, and the
            // interface's text becomes the message.
            var success = loftInterface.SetSections(sectionData, givenMapping, options, out message);
            if (!success)
            {
                errorMessage += " SetSectionsIntoLoftModeler(failed)";
                return false;
            }

            return success;
        }

        /// <summary>
        /// Rebuilds the section data from loftSections, splits and orients the profiles, and hands
        /// them to the loft interface. When the modeler is to build the mapping, the modeler also
        /// aligns the wires; a failure there is only tagged, and the method still reports success.
        /// </summary>
        public bool PrepareSections(out string message)
        {
            message = string.Empty;
            // Disposes the section data from any earlier preparation before rebuilding it.
            ClearSectionWire();
            if (!InitializeSections())
            {
                errorMessage += " InitializeSections(failed)";
                return false;
            }

            MapProfileSegments();

            var success = loftInterface.SetSections(sectionData, givenMapping, options, out message);
            if (!success)
            {
                errorMessage += " SetSectionsIntoLoftModeler(failed)";
                return false;
            }

            // BuildMappingByKernel reads the tags that MapProfileSegments has just written, so
            // this decision depends on how the break-up and sorting went.
            if (BuildMappingByKernel)
            {
                // here AlignWiresByModeler is for global twist minimization
                if (!AlignWiresByModeler())
                {
                    errorMessage += " AlignWiresByModeler(failed)";
                }
            }

            return success;
        }

        // break up segment and guide rails intersection
        public bool MapProfileSegments()
        {
            // Order matters. Periodic starts and guide-driven orientation are fixed before the
            // break-up, and sorting reads the break-up outcome through NativeBreakUpFailed.
            // An exception from BreakUpSections counts as a failed break-up.
            TryResetStartsIfAllPeriodic();

            // This can reverse sections, reset their starts and set OrientationFixed and
            // StartFixed, and the later sorting honours those flags.
            TrySortProfilesWithGuides();

            try
            {
                // A break-up that does not produce matching sections sets the tag that makes
                // BuildMappingByKernel true.
                NativeBreakUpFailed = !BreakUpSections();
            }
            catch
            {
                NativeBreakUpFailed = true;
            }

            // The setter appends the sorting-failure tag or removes it.
            NativeAlignmentFailed = !SortProfilesInSection();

            // Under DefaultModeler.IsParasolid, sections with fully flipped senses are reversed
            // through the modeler. Otherwise the first and last sections get their AcisOrient
            // flags from the end-face normals.
            if (DefaultModeler.IsParasolid)
            {
                SetSenseForLoftProfiles();
            }
            else
            {
                OrientStartEndSections();
            }

            // Always reports success; failures show up only as tags in the error string.
            return true;
        }

        /// <summary>
        /// Adds mapping points (when lofting and this code owns the mapping, or whenever
        /// DefaultModeler.IsParasolid is set) and then the guide curves to the loft interface. Only
        /// a guide-curve failure returns false; mapping-point, twist and break-up failures are
        /// tagged but not returned.
        /// </summary>
        public bool AddMappingCurves()
        {
            // Read once before anything changes, so the value stays the same for the whole method.
            var buildMappingByKernel = BuildMappingByKernel;
            if (options.Lofting)
            {
                if (DefaultModeler.IsParasolid || !buildMappingByKernel)
                {
                    //for parasolid, always add the mapping curves. have to do this to avoid having the order of solid edges change at the end
                    // also in the case given split points then we can get the split points on guide we added :)
                    var aPoints = GivenMappingPointsToAdd;
                    // Given mapping points come first. When none are left after filtering, points
                    // built from the section vertices are used instead.
                    if (aPoints.Count == 0)
                    {
                        aPoints = OurMappingPointsToAdd;
                    }

                    if (AddMappingPoints(aPoints))
                    {
                        // Once the mapping points are added, the modeler splits the wires at them.
                        loftInterface.BreakUpWires(0, 0);
                    }
                    else
                    {
                        errorMessage += " AddMappingPoints(failed)";
                    }
                }
            }

            // Guide curves are added even when lofting is off.
            if (!AddGuideCurves(XGuideCurves))
            {
                // The modeler's error text is searched for the non-intersection marker, so the tag
                // can tell that case apart from other failures.
                if ((loftInterface != null ? loftInterface.ErrorMessage : string.Empty).Contains("SKIN_GUIDE_NOT_INTERSECT"))
                {
                    errorMessage += " AddGuideCurves(SKIN_GUIDE_NOT_INTERSECT)";
                }
                else
                {
                    errorMessage += " AddGuideCurves(failed)";
                }
                return false;
            }

            // When the modeler owns the correspondence it also minimizes twist and splits the
            // wires; both steps only tag their failures.
            if (buildMappingByKernel)
            {
                if (!MinimizeTwistByModeler())
                {
                    errorMessage += " MinimizeTwistByModeler(failed)";
                }

                //need to do this to avoid split points being out of order in later related tracking
                if (!BreakUpWiresByModeler())
                {
                    errorMessage += " BreakUpWiresByModeler(failed)";
                }
            }
            return true;
        }

        // mapPoints: for each mapping, one point per section
        public bool AddMappingPoints(IList<IList<Point3D>> mapPoints)
        {
            // Without a loft interface no points are added and false is returned.
            if (loftInterface == null)
            {
                return false;
            }
            return loftInterface.AddMappingPoints(mapPoints);
        }

        /// <summary>
        /// Collects the mapping point lists of mapping curves that carry no guide rail;
        /// guide-carrying curves are excluded. Lists with two points on one guide are dropped, and
        /// lists that coincide with a neighbour are moved to the end, with the first and last lists
        /// also compared when every section is closed.
        /// </summary>
        private IList<IList<Point3D>> GivenMappingPointsToAdd
        {
            get
            {
                IList<IList<Point3D>> resultToAdd = new List<IList<Point3D>>();
                foreach (var guide in givenMapping)
                {
                    if (guide.Guide == null)
                    {
                        //new loft guides
                        resultToAdd.Add(guide.MappingPoints);
                    }
                }

                resultToAdd = RemoveMappingPointsOnGuide(resultToAdd);
                return SortMappingPointList(resultToAdd, !HasOpenSection);
            }
        }

        /// <summary>
        /// Builds one mapping point list per vertex index, holding one point per section, from the
        /// sections' own vertices. For example, three sections with four vertices each give four
        /// lists of three points. The result is empty when the modeler owns the mapping or when the
        /// vertex counts differ.
        /// </summary>
        private IList<IList<Point3D>> OurMappingPointsToAdd
        {
            get
            {
                if (BuildMappingByKernel)
                {
                    return EmptyList<IList<Point3D>>.Default;
                }

                //if for any reason the given splits are not present, but the profiles are possible to break up at this point,
                //add mapping point at intersection points of our profiles. 
                IList<IList<Point3D>> result = new List<IList<Point3D>>();
                IList<IList<IVertex>> splitVertices = new List<IList<IVertex>>();
                foreach (var data in sectionData)
                {
                    var vertices = data.Vertices;
                    splitVertices.Add(vertices);
                    // The count test runs after each section is added, so the first section is
                    // compared with itself. Any later section with a different count ends the
                    // method with no mapping points.
                    if (splitVertices[0].Count != vertices.Count)
                    {
                        return result; //no mapping points
                    }
                }
                // Transposes the per-section vertex lists into per-index point lists, so list k
                // joins vertex k of every section.
                for (int iPoint = 0; iPoint < splitVertices[0].Count; iPoint++)
                {
                    IList<Point3D> currentPoint = new List<Point3D>();
                    for (int iSection = 0; iSection < splitVertices.Count; iSection++)
                    {
                        currentPoint.Add(splitVertices[iSection][iPoint].Position);
                    }
                    result.Add(currentPoint);
                }

                result = RemoveMappingPointsOnGuide(result);
                return SortMappingPointList(result, !HasOpenSection);
            }
        }

        /// <summary>
        /// Removes mapping point lists that have at least two points placed on
        /// the same guide curve. The given list is also changed.
        /// </summary>
        private IList<IList<Point3D>> RemoveMappingPointsOnGuide(IList<IList<Point3D>> points)
        {
            // Without guides nothing is removed.
            IList<ITrimmedCurve> guides = GuideCurves;
            if (guides.Count == 0)
            {
                return points;
            }
            foreach (var guide in guides)
            {
                // Iterates over a copy, so points can be removed from the original list inside the
                // loop.
                foreach (var iMapPoints in new List<IList<Point3D>>(points))
                {
                    var count = 0;
                    foreach (var mapPoint in iMapPoints)
                    {
                        if (guide.ContainsPoint(mapPoint))
                        {
                            // Counting stops at the second point found on the same guide, and the
                            // whole list is removed. For example, a list whose points for sections
                            // 0 and 1 both lie on one guide is dropped.
                            if ((++count) >= 2)
                            {
                                // in case same guide to n profiles we need only one point to not cause problem
                                points.Remove(iMapPoints);
                                break;
                            }
                        }
                    }
                }
            }
            return points;
        }

        /// <summary>
        /// Moves mapping point lists that share a point with a neighbouring list to the end and
        /// keeps the others in order. Neighbours are consecutive lists, and when closed is true the
        /// last list is also compared with the first. Fewer than three lists, or
        /// DefaultModeler.IsParasolid, return the input unchanged.
        /// </summary>
        private IList<IList<Point3D>> SortMappingPointList(IList<IList<Point3D>> points, bool closed)
        {
            if (points.Count < 3 || DefaultModeler.IsParasolid)
            {
                // Not necessary, do quick return
                return points;
            }
            //clear the same results
            var sameIndices = new Set<int>();
            {
                // For a closed loop the modulo below also compares the last list with the first.
                // With four lists, closed compares pairs (0,1), (1,2), (2,3) and (3,0), while open
                // compares only the first three.
                var lastIndex = closed ? points.Count - 1 : points.Count - 2;
                for (int i = 0; i <= lastIndex; i++)
                {
                    var j = (i + 1) % points.Count;
                    // The first list's point count is used for every list, so each list needs at
                    // least that many points.
                    for (int iGuide = 0; iGuide < points[0].Count; iGuide++)
                    {
                        if (Point3D.GetDistanceOfTwoPoints(points[i][iGuide], points[j][iGuide]) <= Accuracy.LengthAccuracy)
                        {
                            sameIndices.Add(i);
                            sameIndices.Add(j);
                            break;
                        }
                    }
                }
            }
            // If no list is marked, or every list is, reordering cannot separate them and the
            // input is returned.
            if (sameIndices.Count == 0 ||
                sameIndices.Count == points.Count)
            {
                // nothing to do or no way to do anything about it
                return points;
            }
            // Unmarked lists keep their order, and the marked ones follow in the order the set
            // yields them. With four open lists where lists 1 and 2 share a point, the result
            // starts with 0 and 3 and ends with 1 and 2.
            var sortedPoints = new List<IList<Point3D>>();
            //move the same items to the end
            for (int i = 0; i < points.Count; i++)
            {
                if (!sameIndices.Contains(i))
                {
                    sortedPoints.Add(points[i]);
                }
            }
            foreach (var index in sameIndices)
            {
                sortedPoints.Add(points[index]);
            }
            return sortedPoints;
        }

        // SECTION matching to kernel or not
        public void StoreUpSplits()
        {
            // Picks where the stored split points come from: the modeler's wires when the modeler
            // owned the mapping, otherwise this code's section vertices. Both paths store nothing
            // when mapping points were given.
            if (BuildMappingByKernel)
            {
                StoreUpSplitPointsFromModeler();
            }
            else
            {
                StoreUpSplitPoints();
            }
        }

        private void StoreUpSplitPoints()
        {
            // Given mapping points already fix the correspondence, so the sections' points are
            // left as they are.
            if (HasGivenMappingPoints)
            {
                return;
            }

            for (int iSection = 0; iSection < SectionsCount; iSection++)
            {
                var allPoints = sectionData[iSection].Vertices;
                // Copied into a new set so it can be passed as the hard-point collection.
                var hardPoints = new Set<IVertex>(sectionData[iSection].HardVertices);

                UpDateSplitPointsOnSection(loftSections[iSection], allPoints, hardPoints);
            }
        }

        /// <summary>
        /// Collects the vertices of the modeler's wire for each section and writes them back as
        /// split points. Original hard vertices carry over by position: each one is matched to at
        /// most one wire vertex within LengthAccuracy.
        /// </summary>
        private void StoreUpSplitPointsFromModeler()
        {
            if (HasGivenMappingPoints)
            {
                return;
            }

            for (int iSection = 0; iSection < SectionsCount; iSection++)
            {
                var allPoints = new Set<IVertex>();
                // A section for which the modeler has no wire keeps its existing points.
                var sectionWire = loftInterface.GetLoftWire(iSection);
                if (sectionWire != null)
                {
                    //add first and last vertices of a wire always
                    allPoints.Add(sectionWire.Start);
                    allPoints.Add(sectionWire.End);
                    var loopEnds = sectionWire;
                    // Walks the chain of wire segments through Next until a segment links to
                    // itself or the walk comes back to the first segment. The set absorbs the
                    // start and end vertices that repeat.
                    while (sectionWire != null && sectionWire.Next != sectionWire && sectionWire.Next != loopEnds)
                    {
                        allPoints.Add(sectionWire.Start);
                        allPoints.Add(sectionWire.End);
                        sectionWire = sectionWire.Next;
                        if (sectionWire != null)
                        {
                            allPoints.Add(sectionWire.End);
                        }
                    }
                    var originalHardPoints = sectionData[iSection].HardVertices;

                    var hardPoints = new Set<IVertex>();

                    ICollection<IVertex> tempPoints = new Set<IVertex>(allPoints);
                    foreach (var hardPoint in originalHardPoints)
                    {
                        // Iterates over a copy because the matched vertex is removed from
                        // tempPoints, so two hard vertices cannot claim the same wire vertex.
                        foreach (var bodyPoint in tempPoints.Copy())
                        {
                            if (hardPoint.Position.IsInVicinity(bodyPoint.Position, Accuracy.LengthAccuracy))
                            {
                                hardPoints.Add(bodyPoint);
                                tempPoints.Remove(bodyPoint);
                                break;
                            }
                        }
                    }

                    UpDateSplitPointsOnSection(loftSections[iSection], allPoints, hardPoints);
                }
            }
        }

        /// <summary>
        /// determine the hard points from/to soft points
        /// </summary>
        private void UpDateSplitPointsOnSection(LoftSectionLoop section, ICollection<IVertex> allPoints, ICollection<IVertex> hardPoints)
        {
            // Rewrites a section's blend points from the given vertices: hard vertices become
            // HardAngular and the rest SoftAngular, each mapped back into the section's own frame.
            var blendPoints = new List<BlendPoint>();
            // A new set, so promoting guide vertices below does not change the caller's
            // collection.
            hardPoints = new Set<IVertex>(hardPoints);
            foreach (var vertex in allPoints)
            {
                // is it point on guide rail 
                if (!hardPoints.Contains(vertex) && DefaultModeler.IsAcis)
                {
                    // Under DefaultModeler.IsAcis, a vertex lying on any guide curve is also
                    // treated as hard.
                    foreach (var guide in GuideCurves)
                    {
                        if (guide.ContainsPoint(vertex.Position))
                        {
                            hardPoints.Add(vertex);
                            break;
                        }
                    }
                }
            }
            foreach (var vertex in allPoints)
            {
                BlendPointType type = hardPoints.Contains(vertex)
                    ? BlendPointType.HardAngular
                    : BlendPointType.SoftAngular;

                var pos = vertex.Position;
                // Stored positions are in the section's frame, so world positions go through the
                // inverse section matrix, the reverse of the transform applied in
                // GetGivenSoftSplitPoints.
                if (section.Matrix != Matrix.Identity)
                {
                    pos = section.Matrix.Inverse * pos;
                }
                var blend = new BlendPoint(pos, type);
                // Lets the section fill in the rest of each blend point from its profile before
                // the point is stored.
                LoftSectionLoop.FillMissingBreakPointData(section.Profile, ref blend);
                blendPoints.Add(blend);
            }
            // The points are replaced wholesale. HasGivenSplits reads this list, so a later loft
            // over the same section objects treats these points as given splits.
            section.Points.Clear();
            foreach (var blendPoint in blendPoints)
            {
                section.Points.Add(blendPoint);
            }
        }

        public bool AddGuideCurves(IMultiValueDictionary<ITrimmedCurve, Point3D> xGuideCurves)
        {
            // No guide curves counts as success.
            if (xGuideCurves == null ||
                xGuideCurves.KeyCount == 0)
            {
                return true;
            }
            return loftInterface.AddGuideCurves(xGuideCurves);
        }

        /// <summary>
        /// Stored as a tag inside errorMessage rather than in a field, so BuildMappingByKernel and
        /// SortProfilesInSection see it through the error text.
        /// </summary>
        private bool NativeBreakUpFailed
        {
            get => errorMessage.Contains("OurBreakUpWires(failed)");
            set
            {
                if (value)
                {
                    // The tag is appended only when it is not already present, so repeated sets do
                    // not duplicate it.
                    if (value != NativeBreakUpFailed)
                    {
                        errorMessage += " OurBreakUpWires(failed)";
                    }
                }
                else
                {
                    // Clearing removes every occurrence of the tag together with its leading
                    // space; for example, " A OurBreakUpWires(failed) B" becomes " A B".
                    errorMessage = errorMessage.Replace(" OurBreakUpWires(failed)", string.Empty);
                }
            }
        }

        public bool BreakUpWiresByModeler()
        {
            // When all sections have equal fin counts no modeler break-up is needed, and success
            // is returned without a tag.
            if (AllSectionsHasEqualVerticesCount)
            {
                return true;
            }

            var bSuccess = loftInterface != null ? loftInterface.BreakUpWires(0, 0) : false;
            errorMessage += bSuccess ? "BreakUpWiresByModeler(succeeded)" : "BreakUpWiresByModeler(failed)";
            return bSuccess;
        }

        /// <remarks>
        /// return true in case splitting mathes expected results and operation will continue
        /// </remarks>
        private bool BreakUpSections()
        {
            // With given splits, each section is split at them: at the full points under
            // DefaultModeler.IsAcis and at the soft points otherwise. Success then needs every
            // split to succeed when mapping points were given, or equal fin counts otherwise.
            if (HasGivenSplits)
            {
                var success = true;
                var i = 0;
                foreach (var section in sectionData)
                {
                    IList<Point3D> splits = null;

                    if (DefaultModeler.IsAcis)
                    {
                        splits = GetGivenSplitPoints(i);
                    }
                    else
                    {
                        splits = GetGivenSoftSplitPoints(i);
                    }

                    if (!section.Split(splits))
                    {
                        success = false;
                    }

                    i++;
                }

                if (HasGivenMappingPoints)
                {
                    return success;
                }

                return AllSectionsHasEqualVerticesCount;
            }

            // Without given splits, split points are computed only when the options allow it;
            // otherwise success simply means the fin counts already agree.
            if (options.BuildMappingIfNoGiven)
            {
                return CalculateAndBreakUpSections();
            }

            return AllSectionsHasEqualVerticesCount;
        }

        /// <summary>
        /// Splits every section to the vertex count of the section with the most vertices. A first
        /// pass walks outward from that section, alternating one step along Next and one along
        /// Previous, and splits each visited section non-strictly; a second, strict pass over all
        /// sections decides success. Finally, multi-fin sections marked SingleReverse are reversed
        /// and the mark is cleared.
        /// </summary>
        public bool CalculateAndBreakUpSections()
        {
            var max = SectionWithMaxVertices;
            var max1 = max.Vertices.Count;

            var i = 0;
            var sign = false;

            //break from highest resolution to 1st and end
            //do back and forth
            var firstNext = max.Next;
            var firstPrev = max.Previous;

            // Bounded by the section count, so a periodic ring, where Next and Previous wrap
            // around, cannot loop forever. With four sections and the largest at index 1 in an
            // open loft, the visits are 2, 0, 3, then nothing, because Previous of section 0 is
            // null.
            while (i++ < sectionData.Count)
            {
                sign = !sign;

                // Once the Next chain runs out, the else branch runs on every turn, so the walk
                // carries on backward alone.
                if (sign && firstNext != null)
                {
                    var splitPoints = firstNext.CalculateSplitPoints(max1, false);
                    if (splitPoints != null)
                    {
                        firstNext.Split(splitPoints);
                    }

                    firstNext = firstNext.Next;
                }
                else if (firstPrev != null)
                {
                    var splitPoints = firstPrev.CalculateSplitPoints(max1, false);
                    if (splitPoints != null)
                    {
                        firstPrev.Split(splitPoints);
                    }

                    firstPrev = firstPrev.Previous;
                }
            }

            var success = true;
            foreach (var data in sectionData)
            {
                // The strict pass includes the largest section itself. Any section for which no
                // split points are found makes the result false, while the others are still split.
                var points = data.CalculateSplitPoints(max1, true);
                if (points != null)
                {
                    data.Split(points);
                }
                else
                {
                    success = false; //we haven't found an match
                }
            }

            foreach (var data in sectionData)
            {
                if (data.ProfileLoop.Count > 1 && data.SingleReverse)
                {
                    data.SingleReverse = false;
                    // OrientationFixed is cleared around the reversal and restored afterwards, so
                    // the reversal is carried out and the section keeps its fixed state.
                    var orientationFixed = data.OrientationFixed;
                    data.OrientationFixed = false;
                    data.ReverseProfiles();
                    data.OrientationFixed = orientationFixed;
                }
            }

            return success;
        }

        /// <summary>
        /// Sets matching start points on sections that are each a single closed periodic curve,
        /// such as a circle. A guide that crosses every section splits them at its intersections;
        /// otherwise each section's start is carried over from the previous one by projection.
        /// Under DefaultModeler.IsAcis nothing is done and true is returned.
        /// </summary>
        private bool TryResetStartsIfAllPeriodic()
        {
            if (DefaultModeler.IsAcis)
            {
                return true;
            }

            // A single section that is open, has several fins or is not periodic makes the whole
            // method return false without splitting anything.
            foreach (var data in sectionData)
            {
                //only single periodic profiles (e.g. multiple circle profiles are not supported.
                if (!data.IsClosed || data.ProfileLoop.Count != 1 || !data.ProfileLoop[0].Edge.Curve.Parameterization.IsPeriodic)
                {
                    return false;
                }
            }

            //findout if any of the guides has an intersection
            //this is a safety check. for some cases (e.g. circle - rectangle) there's no intersection, and we try to identify something that seems appropriate for starting

            if (givenMapping != null)
            {
                IList<Point3D> intersectionPoints = null;
                foreach (var guide in givenMapping)
                {
                    if (guide.Guide != null)
                    {
                        intersectionPoints = guide.IntersectionPointsWithProfiles;
                        // A guide counts only when it meets the profiles exactly once per section;
                        // section i is then split at intersection i and the method returns.
                        if (intersectionPoints != null && intersectionPoints.Count == SectionsCount)
                        {
                            for (int i = 0; i < SectionsCount; i++)
                            {
                                sectionData[i].Split(new List<Point3D> { intersectionPoints[i] });
                            }
                            return true;//the given guide is now splitting the sections
                        }
                    }
                }
            }
            //look for the nearest points
            var startPoint = FirstSection.Start.Position;
            // The first section keeps its own start, and every later section's start is derived
            // from the one before it.
            var prevCurve = FirstSection.ProfileLoop[0].Edge.Curve;
            for (int i = 1; i < sectionData.Count; i++)
            {
                var nextEdge = sectionData[i].ProfileLoop[0].Edge;
                var nextCurve = nextEdge.Curve;
                // By default the new start is the point of the next edge closest to the previous
                // start.
                var nextStartPoint = nextEdge.ProjectPoint(startPoint).Point;

                // For two circles, the previous start is first carried over by the plane-to-plane
                // transform, so it keeps its angular position instead of jumping to the nearest
                // point.
                if (prevCurve is ICircle && nextCurve is ICircle)
                {
                    //the mapping from previous arc to the next
                    var matrix = MappingTransformFromCircleToCircle(prevCurve as ICircle, nextCurve as ICircle);
                    nextStartPoint = nextEdge.ProjectPoint(matrix * startPoint).Point;
                }

                sectionData[i].Split(ListHelper.Create(nextStartPoint));
                // The chain continues from the new start, so any error carries forward section by
                // section.
                startPoint = nextStartPoint;
                prevCurve = nextCurve;
            }
            return true;
        }

        /// <remarks>
        /// If the sections are the same type (circle or ellipse) but they are not aligned (circular or eliptical),
        /// we will align them using the monotone twist minimization ( see the call site for TryResetStartsIfAllPeriodic() )
        /// </remarks>
        private Matrix MappingTransformFromCircleToCircle(ICircle preCircle, ICircle thisCircle)
        {
            // create a plane that is perpendicular to both circle planes
            var zAxis = preCircle.Direction.ArbitraryPerpendicular;
            // If the circle planes are not parallel, zAxis is perpendicular to both normals; for
            // parallel planes the arbitrary perpendicular of the first normal is used.
            if (!preCircle.Direction.IsParallelTo(thisCircle.Direction))
            {
                zAxis = Direction.Cross(preCircle.Direction, thisCircle.Direction);
            }

            // yAxis and taxis lie in their circle's plane and are perpendicular to zAxis, so the
            // four candidate points below share the plane whose normal is zAxis.
            var yAxis = Direction.Cross(preCircle.Direction, zAxis); // assumes perpendicular
            var taxis = Direction.Cross(thisCircle.Direction, zAxis); // assumes perpendicular

            // project origins on the perpendicular plane
            var pl = new Plane(Point3D.Origin, zAxis);
            // Both centers are projected onto the plane through the origin with normal zAxis, so
            // the comparisons below happen in two dimensions.
            var circle01Pos = pl.ProjectPoint(preCircle.Origin).Point;
            var circle02Pos = pl.ProjectPoint(thisCircle.Origin).Point;

            // make a list of the 4 candidate lines
            var linePrePosY = circle01Pos + preCircle.Radius * yAxis;
            // Each circle contributes the two points at plus and minus its radius along its
            // in-plane axis.
            var linePreNegY = circle01Pos - preCircle.Radius * yAxis;
            var lineThisTaxis = circle02Pos + thisCircle.Radius * taxis;
            var lineThisvTaxis = circle02Pos - thisCircle.Radius * taxis;

            // make 2 segs that are candidates
            var lineSeg1 = linePrePosY == lineThisTaxis
                ? null
                : new LineSegment(linePrePosY, lineThisTaxis);
            // Segment 1 joins the two plus points and segment 2 the two minus points. A segment is
            // null when its endpoints coincide.
            var lineSeg2 = linePreNegY == lineThisvTaxis
                ? null
                : new LineSegment(linePreNegY, lineThisvTaxis);
            // The two flags record how the plus-to-plus pairing and the crossed pairing behave,
            // and their combination below decides whether this circle's plane is reversed.
            bool oriAreCoincide = false;
            bool oriArePerp = false;

            // check if we can find the orientation/perpendicular config else consider no reorientation needed
            if (lineSeg1 == null || lineSeg2 == null)
            {
                // A degenerate first pairing counts as consistent: coincident false and
                // perpendicular true, which keeps thisPlane as it is.
                oriAreCoincide = false;
                oriArePerp = true;
            }
            else
            {
                var coincidentFound = false;
                if (lineSeg1.Direction.IsParallelTo(lineSeg2.Direction))
                {
                    // in this case it can be coincident or diagonal
                    // coincident this is right orinetation for circle
                    // diagonal means not correct orientation
                    if (lineSeg1.Line.ContainsPoint(lineSeg2.Origin))
                    {
                        // Collinear parallel segments set both flags, and the crossed check is
                        // skipped.
                        oriAreCoincide = true;
                        oriArePerp = true;
                        coincidentFound = true;
                    }
                    else
                    {
                        oriAreCoincide = false;
                    }
                }
                else
                {
                    // find out if intersecting
                    double distance = 100000d;
                    // The out arguments reuse circle01Pos and circle02Pos for the closest points;
                    // the projected centers are not needed after this.
                    Line.TryGetShortestDistance(lineSeg1.Line, lineSeg2.Line, out circle01Pos, out circle02Pos, out distance);
                    // Non-parallel segments count as crossing when their lines meet within 1e-08
                    // at points inside both segments.
                    oriAreCoincide = distance < 1e-08 && lineSeg1.ContainsPoint(circle01Pos) && lineSeg2.ContainsPoint(circle02Pos);
                }

                if (!coincidentFound)
                {
                    // check the other combination
                    lineSeg1 = linePrePosY == lineThisvTaxis
                        ? null
                        : new LineSegment(linePrePosY, lineThisvTaxis);
                    // The crossed pairing joins plus to minus and minus to plus.
                    lineSeg2 = linePreNegY == lineThisTaxis
                        ? null
                        : new LineSegment(linePreNegY, lineThisTaxis);

                    // A degenerate crossed pairing sets coincident true and perpendicular false,
                    // which reverses thisPlane below.
                    if (lineSeg1 == null || lineSeg2 == null)
                    {
                        oriAreCoincide = true;
                        oriArePerp = false;
                    }
                    else
                    {
                        if (lineSeg1.Direction.IsParallelTo(lineSeg2.Direction))
                        {
                            // in this case it can be coincident or diagonal
                            // diagonal means not correct orientation
                            if (lineSeg1.Line.ContainsPoint(lineSeg2.Origin))
                            {
                                oriAreCoincide = true;
                                oriArePerp = true;
                            }
                            else
                            {
                                oriArePerp = false;
                            }
                        }
                        else
                        {
                            double lMinDist = 100000d;
                            Line.TryGetShortestDistance(lineSeg1.Line, lineSeg2.Line, out circle01Pos, out circle02Pos, out lMinDist);
                            // Segments of the crossed pairing that cross each other set
                            // oriArePerp.
                            oriArePerp = lMinDist < 1e-08 && lineSeg1.ContainsPoint(circle01Pos) && lineSeg2.ContainsPoint(circle02Pos);
                        }
                    }
                }
            }

            // creates a matrix to transform coordinates from preplane to thisplane
            var prePlane = preCircle.Plane;
            var thisPlane = thisCircle.Plane;

            // Decision table: coincident without perpendicular reverses thisPlane, and
            // perpendicular without coincident keeps it. With neither flag the plane is reversed
            // when the normals point apart; with both it is reversed when the normals agree.
            if (oriAreCoincide != oriArePerp)
            {
                if (oriAreCoincide)
                {
                    thisPlane = thisPlane.Reverse();
                }
            }
            else
            {
                if (!oriAreCoincide)
                {
                    if (Vector.Dot(prePlane.Direction, thisPlane.Direction) < 0)
                    {
                        thisPlane = thisPlane.Reverse();
                    }
                }
                else
                {
                    // this is the case circle -circle diagonal
                    if (Vector.Dot(prePlane.Direction, thisPlane.Direction) > 0)
                    {
                        thisPlane = thisPlane.Reverse();
                    }
                }
            }

            // The transform maps the previous circle's plane frame onto this circle's plane,
            // possibly reversed, and is applied to the previous start point.
            return Matrix.CreateTransformFromPlaneToPlane(prePlane, thisPlane);
        }

        /// <summary>
        /// Keeps the alignment-failure state as a tag in errorMessage, reads it through the
        /// ErrorMessage copy, and otherwise handles it like NativeBreakUpFailed.
        /// </summary>
        private bool NativeAlignmentFailed
        {
            get => ErrorMessage.Contains("OurSortProfilesInSection(failed)");
            set
            {
                if (value)
                {
                    if (value != NativeAlignmentFailed)
                    {
                        errorMessage += " OurSortProfilesInSection(failed)";
                    }
                }
                else
                {
                    errorMessage = errorMessage.Replace(" OurSortProfilesInSection(failed)", string.Empty);
                }
            }
        }

        /// <summary>
        /// Modeler-side wire alignment; returns false when there is no loft interface.
        /// </summary>
        public bool AlignWiresByModeler()
        {
            if (loftInterface == null)
            {
                return false;
            }
            return loftInterface.AlignWires(0, 0);
        }

        /// <summary>
        /// Modeler-side twist minimization; returns false when there is no loft interface.
        /// </summary>
        public bool MinimizeTwistByModeler()
        {
            if (loftInterface == null)
            {
                return false;
            }
            return loftInterface.MinimizeTwist(0, 0);
        }

        /// <summary>
        /// Sets AcisOrient on the first and last sections by measuring the end-face normals against
        /// the line that joins the normals' origins. A dependent last section is marked first; when
        /// either end face is missing, that mark is the only change.
        /// </summary>
        public void OrientStartEndSections()
        {
            if (!LastSection.Independent)
            {
                LastSection.AcisOrient = true;
            }

            IFace first_face = loftSections[0].Face;
            IFace last_face = loftSections[loftSections.Count - 1].Face;
            if (first_face == null || last_face == null)
            {
                return;
            }

            var orientOtherWay = false;
            var lastFlag = true;
            var normalStart = FaceGeometry.NormalLine(first_face);
            var normalEnd = FaceGeometry.NormalLine(last_face);

            // The face normals are moved through each section's matrix, so both are in the same
            // coordinates as the line between them.
            if (loftSections[0].Matrix != Matrix.Identity)
            {
                normalStart = normalStart.CreateTransformedCopy(loftSections[0].Matrix);
            }
            if (loftSections[loftSections.Count - 1].Matrix != Matrix.Identity)
            {
                normalEnd = normalEnd.CreateTransformedCopy(loftSections[loftSections.Count - 1].Matrix);
            }

            // The direction from the start face's normal origin to the end face's normal origin is
            // the reference for both ends.
            var centerLineDirection = (normalEnd.Origin - normalStart.Origin).Direction;

            // The first section is marked when its normal does not point along the reference by
            // more than LengthAccuracy. For example, a start normal equal to the reference gives a
            // dot product of 1 and leaves the section unmarked.
            if (Vector.Dot(normalStart.Direction, centerLineDirection) > Accuracy.LengthAccuracy)
            {
                orientOtherWay = false;
            }
            else
            {
                orientOtherWay = true;
            }

            // Same test for the end face: an end normal along the reference clears the flag, and
            // one pointing back or sideways sets it.
            if (Vector.Dot(normalEnd.Direction, centerLineDirection) > Accuracy.LengthAccuracy)
            {
                lastFlag = false;
            }
            else
            {
                lastFlag = true;
            }

            FirstSection.AcisOrient = orientOtherWay;
            LastSection.AcisOrient = lastFlag;
        }

        //Try to sort profile based on open ends, average distance from mapping point on closed profiles and finally consistency
        private bool TrySortProfilesWithGuides()
        {
            // Nothing happens and false is returned when mapping points are given, when computing
            // the mapping is not allowed, or when there is no mapping list.
            if (HasGivenMappingPoints || !options.BuildMappingIfNoGiven || givenMapping == null)
            {
                return false;
            }

            // Reversal decision per section; only sections that get an entry here are changed
            // below.
            IDictionary<SectionData, bool> sectionDataReverse = new Dictionary<SectionData, bool>();

            // For open sections, the first mapping curve that meets every section at its Start or
            // End vertex decides: hitting Start keeps a section and hitting End reverses it. The
            // object casts make these identity comparisons, not equality checks.
            if (HasOpenSection)
            {
                foreach (var mappingCurve in givenMapping)
                {
                    IList<bool> reverseList = new List<bool>();
                    foreach (var section in sectionData)
                    {
                        Point3D intersectionPoint;
                        ITopology intersectTopology = null;
                        section.TryGetIntersection(mappingCurve, out intersectionPoint, out intersectTopology);

                        if ((object)intersectTopology == (object)section.Start)
                        {
                            reverseList.Add(false);
                        }
                        else if ((object)intersectTopology == (object)section.End)
                        {
                            reverseList.Add(true);
                        }
                        else
                        {
                            // If one section is hit anywhere else, this curve's decisions are
                            // discarded and the next curve is tried.
                            reverseList.Clear();
                            break;
                        }
                    }

                    if (reverseList.Count != 0)
                    {
                        for (int i = 0; i < reverseList.Count; i++)
                        {
                            sectionDataReverse[sectionData[i]] = reverseList[i];
                        }
                        break;
                    }
                }
            }

            // if not success in above case try to sort based on orientation
            if (sectionDataReverse.Count == 0)
            {
                // Relative reversal between each section and the one before it, for the pairs
                // whose orientations CompareOrientation can compare.
                IDictionary<SectionData, bool> reverseSectionData = new Dictionary<SectionData, bool>();
                bool isReverse = false;
                for (int i = 1; i < sectionData.Count; i++)
                {
                    if (SectionData.CompareOrientation(sectionData[i - 1], sectionData[i], givenMapping, out isReverse))
                    {
                        reverseSectionData[sectionData[i]] = isReverse;
                    }
                }

                SectionData previousSection = null;
                foreach (var section in sectionData)
                {
                    if ((object)previousSection != null && sectionDataReverse.ContainsKey(previousSection) && reverseSectionData.ContainsKey(section))
                    {
                        // A section whose predecessor is decided takes the predecessor's decision
                        // combined with the relative flag by exclusive-or. For example, a reversed
                        // predecessor and a relative flag of true leave this section unreversed.
                        sectionDataReverse[section] = sectionDataReverse[previousSection] != reverseSectionData[section];
                    }
                    else
                    {
                        foreach (var mappingCurve in givenMapping)
                        {
                            bool isSupported = false;
                            // Otherwise the first mapping curve that yields an orientation for
                            // this section gives an absolute decision.
                            if (!sectionDataReverse.ContainsKey(section) && section.CalculateOrientation(mappingCurve, out isSupported))
                            {
                                sectionDataReverse[section] = isSupported;
                                break;
                            }
                        }
                    }
                    previousSection = section;
                }
            }

            // Decisions are applied only when the first section got one. Each decided section is
            // then reversed if needed and gets its orientation fixed, and an open section also
            // gets its start fixed.
            if (sectionDataReverse.ContainsKey(FirstSection))
            {
                foreach (var sectionReverse in sectionDataReverse)
                {
                    if (sectionReverse.Value)
                    { sectionReverse.Key.ReverseProfiles(); }
                    sectionReverse.Key.OrientationFixed = true;
                    if (!sectionReverse.Key.IsClosed) { sectionReverse.Key.StartFixed = true; }
                }
            }

            // Open sections keep their ends as starts, so the start reset below is not done for
            // them.
            if (HasOpenSection)
            {
                return true; //do not do the rest for open profiles
            }

            // Read before any start is reset. Starts are marked fixed only when all sections
            // already have equal fin counts.
            var reset_vertices = AllSectionsHasEqualVerticesCount;

            //look for the mapping points
            foreach (var mappingCurve in givenMapping)
            {
                Point3D intersectionPoint;
                ITopology intersectTopology = null;

                // The first mapping curve that meets every section at a vertex supplies the new
                // start of each section; one hit that is not a vertex discards that curve.
                var mappingPoints = new List<IVertex>();
                foreach (var section in sectionData)
                {
                    section.TryGetIntersection(mappingCurve, out intersectionPoint, out intersectTopology);
                    if (intersectTopology is IVertex)
                    {
                        mappingPoints.Add((IVertex)intersectTopology);
                    }
                    else
                    {
                        mappingPoints.Clear();
                        break;
                    }
                }

                if (mappingPoints.Count != 0)
                {
                    for (int i = 0; i < sectionData.Count; i++)
                    {
                        // StartFixed is set only on sections whose start actually moved.
                        if (sectionData[i].ResetStart(mappingPoints[i]))
                        {
                            sectionData[i].StartFixed = reset_vertices;
                        }
                    }
                    break;
                }
            }
            // Returns true even when no mapping curve gave a start.
            return true;
        }

        /// <summary>
        /// Puts each section's fins into an order and orientation that match the previous section.
        /// Open sections are reversed by end-point distance, given mapping points order the fins by
        /// split points, and with a computed mapping each closed section is matched to the one
        /// before it. A false result sets the alignment-failure tag.
        /// </summary>
        private bool SortProfilesInSection()
        {
            if (HasOpenSection)
            {
                for (int i = 1; i < sectionData.Count; i++)
                {
                    var prevSection = sectionData[i - 1];
                    var thisSection = sectionData[i];

                    // Sections already oriented by the guides, and single-point sections, are left
                    // as they are.
                    if (thisSection.OrientationFixed || thisSection.isSinglePoint)
                    {
                        continue;
                    }

                    // For a single-point previous section, its one point stands in for both ends.
                    var prevSectionStartPoint = prevSection.Start == null ? prevSection.SinglePoint : prevSection.Start.Position;
                    var prevSectionEndPoint = prevSection.End == null ? prevSection.SinglePoint : prevSection.End.Position;

                    // Compares the summed end distances of the straight and crossed pairings. For
                    // example, previous ends at (0,0,0) and (10,0,0) with this start at (10,0,5)
                    // and end at (0,0,5) give about 22.36 straight and 10 crossed, so the section
                    // is reversed.
                    var orientationType1Length = Point3D.GetDistanceOfTwoPoints(prevSectionStartPoint, thisSection.Start.Position) + Point3D.GetDistanceOfTwoPoints(prevSectionEndPoint, thisSection.End.Position);
                    var orientationType2Length = Point3D.GetDistanceOfTwoPoints(prevSectionEndPoint, thisSection.Start.Position) + Point3D.GetDistanceOfTwoPoints(prevSectionStartPoint, thisSection.End.Position);

                    if (Accuracy.LengthIsPositive(orientationType1Length - orientationType2Length))
                    {
                        thisSection.ReverseProfiles();
                    }
                }

                return true;
            }

            if (HasGivenMappingPoints)
            {
                // Fins are reordered to follow the section's split points, which come from the
                // mapping curves here.
                foreach (var section in sectionData)
                {
                    var splitPoints = GetGivenSplitPoints(section.SectionIndex);
                    section.ProfileLoop = SortLoftSection(section.ProfileLoop, splitPoints);
                }

                // Under DefaultModeler.IsParasolid each section is also matched to the one before
                // it; the reverse flags and results of that matching are not used.
                if (DefaultModeler.IsParasolid)
                {
                    var firstSection = FirstSection;
                    for (int i = 1; i < sectionData.Count; i++)
                    {
                        var secondSection = sectionData[i];
                        bool reverse;
                        SortClosedSectionByPrevious(ref secondSection, firstSection, givenMapping, out reverse);
                        firstSection = secondSection;
                    }
                }

                return true;
            }

            // A computed mapping is sorted only when the break-up succeeded. Each section is
            // matched to its already sorted predecessor, and one failure makes the result false
            // while the remaining sections are still sorted.
            if (options.BuildMappingIfNoGiven && !NativeBreakUpFailed)
            {
                var typeFirstSection = FirstSection;
                var bResult = true;
                for (int i = 1; i < sectionData.Count; i++)
                {
                    bool reverse = false;
                    var sec = sectionData[i];
                    if (!SortClosedSectionByPrevious(ref sec, typeFirstSection, givenMapping, out reverse))
                    {
                        bResult = false;
                    }
                    typeFirstSection = sec;
                }
                return bResult;
            }
            // Reached when the mapping may not be computed or the break-up failed. The false
            // result sets the alignment-failure tag, which hands the mapping to the modeler.
            return false;
        }

        /// <summary>
        /// Returns split points from the mapping curves when they cover every section; otherwise
        /// returns the section's own Splits as stored, without its matrix applied.
        /// </summary>
        private IList<Point3D> GetGivenSplitPoints(int sectionIndex)
        {
            if (HasGivenMappingPoints)
            {
                return MappingCurve.GetSplitPoints(givenMapping, sectionIndex);
            }
            return loftSections[sectionIndex].Splits;
        }

        /// <summary>
        /// Like GetGivenSplitPoints, but returns soft split points from the mapping curves, or the
        /// section's Splits moved into world coordinates through its matrix.
        /// </summary>
        private IList<Point3D> GetGivenSoftSplitPoints(int sectionIndex)
        {
            if (HasGivenMappingPoints)
            {
                return MappingCurve.GetSoftSplitPoints(givenMapping, sectionIndex);
            }

            var ls = loftSections[sectionIndex];
            var points = new List<Point3D>();
            foreach (var splitPoint in ls.Splits)
            {
                //move to world coordinates transform which is identity now for most cases.
                var newpoint = ls.Matrix * splitPoint;
                points.Add(newpoint);
            }
            return points;
        }

        //Sort loft section for matching given mapping points
        private static IList<IFin> SortLoftSection(IList<IFin> coedgeList, ICollection<Point3D> blendPoints)
        {
            // Fewer than two fins, or no points, leave the list as it is.
            if (coedgeList.Count < 2 || blendPoints == null || blendPoints.Count == 0)
            {
                return coedgeList;
            }

            var blendPointCount = blendPoints.Count;
            var coedgeLstCount = coedgeList.Count;
            var myTol = Accuracy.LengthAccuracy;

            IList<IFin> sortedList = new List<IFin>();
            IList<IFin> sortedListLocal = new List<IFin>(coedgeList);

            // With as many points as fins, the points form a ring and the last pair wraps to the
            // first point; otherwise that wrap pair is skipped. Four points and four fins give
            // pairs (0,1), (1,2), (2,3), (3,0); four points and three fins give only the first
            // three.
            int skip = coedgeLstCount == blendPointCount ? 0 : 1;

            for (int i = 0; i < blendPointCount - skip; i++)
            {
                var splitPointStart = blendPoints.GetMemberByIndex(i);
                var nextIndex = i == blendPointCount - 1 ? 0 : i + 1;
                var splitPointEnd = blendPoints.GetMemberByIndex(nextIndex);
                foreach (var coedge in sortedListLocal)
                {
                    var edgeStart = coedge.StartVertexPoint(); var edgeEnd = coedge.EndVertexPoint();
                    // A fin matches a pair when its end points coincide with the two points in
                    // either order, within LengthAccuracy. The first remaining match is taken and
                    // removed from the pool.
                    if ((edgeStart.IsInVicinity(splitPointStart, myTol) && edgeEnd.IsInVicinity(splitPointEnd, myTol)) ||
                        (edgeStart.IsInVicinity(splitPointEnd, myTol) && edgeEnd.IsInVicinity(splitPointStart, myTol)))
                    {
                        sortedListLocal.Remove(coedge);
                        sortedList.Add(coedge);
                        break;
                    }
                }
            }
            // If any fin went unmatched, the original order is returned instead of a partial one.
            if (sortedList.Count != coedgeLstCount)
            {
                sortedList = coedgeList;
            }
            return sortedList;
        }

        //note..this may actually give incorrect results since sections
        //may be defined in totally different orientations(and that can be corrected only by global analysis between sections
        internal static bool SortClosedSectionByPrevious(ref SectionData iSection, SectionData iPrevSection, IList<MappingCurve> iGivenMapping, out bool oReverse)
        {
            bool returnCase = false;
            oReverse = false;
            // A section whose start and orientation are both fixed by the guides is accepted
            // without change.
            if (iSection.StartFixed && iSection.OrientationFixed)
            {
                returnCase = true;
                return returnCase;
            }
            // Sections with different fin counts cannot be matched, so false is returned.
            if (iSection.ProfileLoop.Count != iPrevSection.ProfileLoop.Count)
            {
                return false;
            }
            bool shouldProceed = true;

            // no true 3 D profiles sweep vertex ordering should not be changed
            // for 3D profiles ( vertex - fin - vertex) -fin only zigzags caused wrong orientation
            if (iSection.IsPlanar && iPrevSection.IsPlanar && iSection.Vertices.Count > 1)
            {
                // Planar sections in parallel planes are matched by nearest vertices first. When
                // that fails, or the planes are not parallel, the twist-angle search decides.
                if (iSection.Plane.Direction.IsParallelTo(iPrevSection.Plane.Direction))
                {
                    shouldProceed = false;
                }
            }

            if (!shouldProceed) { returnCase = SortClosedParallelSections(iSection, iPrevSection, out oReverse); }
            if (!returnCase) { returnCase = SortClosedSectionsByMinimumTwistAngle(iSection, iPrevSection, iGivenMapping, out oReverse); }

            return returnCase;
        }

        /// <summary>
        /// Tries every start offset of this section against the previous section's first fin,
        /// forward and reversed as OrienConsistent allows, and keeps the candidate with the
        /// smallest total twist. Ties keep the earlier candidate, and forward wins a tie with
        /// reversed. For example, forward totals 3.0, 0.2, 2.5 with every reversed total above 0.2
        /// shift the section by one; false means no comparison could be made.
        /// </summary>
        private static bool SortClosedSectionsByMinimumTwistAngle(SectionData iSection, SectionData iPrevSection, IList<MappingCurve> iGivenMapping, out bool oReverse)
        {
            oReverse = false;
            var mapPointwithMinDist = 0;
            var loopProfile = iSection.ProfileLoop;

            // A fixed orientation counts as consistent, so only forward candidates are tried. Null
            // means undecided, and both directions are tried.
            var orientationOk = iSection.OrientationFixed ? true as bool? : OrienConsistent(iSection, iPrevSection);

            double? minimumTwistAngle = null;

            if (orientationOk == null || orientationOk.Value == true)
            {
                for (int i = 0; i < loopProfile.Count; i++)
                {
                    double result;
                    if (TwistAngle(iPrevSection, 0, iSection, i, false, iGivenMapping, out result))
                    {
                        if (minimumTwistAngle == null || minimumTwistAngle.Value > result)
                        {
                            minimumTwistAngle = result;
                            mapPointwithMinDist = i;
                        }
                    }
                }
            }

            if (orientationOk == null || orientationOk.Value == false)
            {
                for (int i = 0; i < loopProfile.Count; i++)
                {
                    double result;
                    if (TwistAngle(iPrevSection, 0, iSection, i, true, iGivenMapping, out result))
                    {
                        if (minimumTwistAngle == null || minimumTwistAngle.Value > result)
                        {
                            minimumTwistAngle = result;
                            mapPointwithMinDist = i;
                            oReverse = true;
                        }
                    }
                }
            }

            var success = minimumTwistAngle != null;
            // The reversal comes before the shift because the offsets of reversed candidates were
            // counted on the reversed fin order.
            if (oReverse)
            { iSection.ReverseProfiles(); }

            if (mapPointwithMinDist != 0)
            {
                //shift to the minimum mapping point to start from there.
                iSection.ShiftProfiles(mapPointwithMinDist);
            }
            return success;
        }

        /// <summary>
        /// Matches a section lying in a plane parallel to the previous one by nearest vertices,
        /// after moving the previous section so the projected centers of both orientation loops
        /// coincide. The vertex nearest the previous first vertex becomes the start, and the vertex
        /// nearest the previous second vertex gives the direction. The previous section needs at
        /// least two vertices.
        /// </summary>
        private static bool SortClosedParallelSections(SectionData iSection, SectionData iPrevSection, out bool oReverse)
        {
            oReverse = false;
            var mapPointwithMinDist = 0;
            var orientationOk = iSection.OrientationFixed ? true as bool? : OrienConsistent(iSection, iPrevSection);
            // bring the oriented sections to the same place
            Point3D orientCenter = iSection.Plane.ProjectPoint(iSection.OrientLoop.GetBoundingBox(Matrix.Identity).Center).Point;
            Point3D previousOrientCenter = iPrevSection.Plane.ProjectPoint(iPrevSection.OrientLoop.GetBoundingBox(Matrix.Identity).Center).Point;

            // Translation from the previous section's center to this one's, applied to the
            // previous vertex positions.
            var translatedVector = orientCenter - previousOrientCenter;
            var perfVertex = iPrevSection.Vertices[0];
            var perfVertex2 = iPrevSection.Vertices[1];

            var perfPoint = perfVertex.Position + translatedVector;
            var perfPoint2 = perfVertex2.Position + translatedVector;

            var secondIndex = 0;
            var distPerfConst = double.MaxValue;
            var distPerfConst2 = double.MaxValue;

            var count2 = 0;

            // Index of this section's vertex nearest the translated previous first vertex; on a
            // tie the earlier vertex is kept.
            foreach (var iVertices in iSection.Vertices)
            {
                var secPoint = iVertices.Position;
                var dist = Point3D.GetDistanceOfTwoPoints(perfPoint, secPoint);

                if (dist < distPerfConst)
                {
                    distPerfConst = dist;
                    mapPointwithMinDist = count2;

                }
                count2++;
            }

            count2 = 0;

            // The second search skips the vertex already chosen, so the two indexes differ when
            // this section has more than one vertex.
            foreach (var iVertices in iSection.Vertices)
            {
                if (count2 != mapPointwithMinDist)
                {
                    var secPoint = iVertices.Position;
                    var dist = Point3D.GetDistanceOfTwoPoints(perfPoint2, secPoint);

                    if (dist < distPerfConst2)
                    {
                        distPerfConst2 = dist;
                        secondIndex = count2;
                    }
                }
                count2++;
            }

            if (orientationOk == null || orientationOk.Value == false)
            {
                // Unless the orientation is known to be consistent, the section is reversed unless
                // the second vertex directly follows the first, and the wrap from last to first
                // also counts as following. With four vertices: first 1 and second 2 keep the
                // order, first 1 and second 0 reverse, first 3 and second 0 keep.
                oReverse = mapPointwithMinDist + 1 != secondIndex;
                if (oReverse && secondIndex == 0 && mapPointwithMinDist == iSection.Vertices.Count - 1) oReverse = false;
            }

            // Every translated previous vertex is paired with its nearest vertex here. If two
            // previous vertices land on the same vertex the match is ambiguous, and false is
            // returned before anything is shifted or reversed.
            var dicVertices = new Dictionary<IVertex, IVertex>();
            foreach (var iVertices in iPrevSection.Vertices)
            {
                var secPoint = iVertices.Position + translatedVector;
                var minDist = double.MaxValue;
                IVertex minIndex = null;
                foreach (var tvertices in iSection.Vertices)
                {
                    var point = tvertices.Position;
                    var dist = Point3D.GetDistanceOfTwoPoints(secPoint, point);

                    if (dist < minDist)
                    {
                        minDist = dist;
                        minIndex = tvertices;
                    }
                }
                if (dicVertices.ContainsValue(minIndex))
                {
                    // two vertices map to the same vertex, so the sections can't be matched this way
                    return false;
                }

                dicVertices[iVertices] = minIndex;
            }

            // With two vertices in a closed section the vertex test cannot tell the direction.
            // Instead, in both sections, the tangent leaving the first vertex along the first fin
            // between the two vertices is compared.
            if (mapPointwithMinDist == 0 && dicVertices.Count == 2 && iSection.IsClosed)
            {
                IFin firstCoedge = iSection.GetSegments(iSection.Vertices[0], iSection.Vertices[1])[0];
                IFin nextCoedge = iPrevSection.GetSegments(iPrevSection.Vertices[0], iPrevSection.Vertices[1])[0];

                Vector searchCoedge1;
                // The tangent is taken at whichever edge end sits at the first vertex and is
                // negated for a reversed fin, so it points the way the fin is used.
                if (firstCoedge.Edge.Start == iSection.Vertices[0])
                {
                    searchCoedge1 = firstCoedge.Edge.EvalProportion(0).Derivative;
                    if (firstCoedge.IsReversed) { searchCoedge1 *= -1; }
                }
                else
                {
                    searchCoedge1 = firstCoedge.Edge.EvalProportion(1).Derivative;
                    if (firstCoedge.IsReversed) { searchCoedge1 *= -1; }
                }

                Vector searchCoedge2;
                if (nextCoedge.Edge.Start == iPrevSection.Vertices[0])
                {
                    searchCoedge2 = nextCoedge.Edge.EvalProportion(0).Derivative;
                    if (nextCoedge.IsReversed) { searchCoedge2 *= -1; }
                }
                else
                {
                    searchCoedge2 = nextCoedge.Edge.EvalProportion(1).Derivative;
                    if (nextCoedge.IsReversed) { searchCoedge2 *= -1; }
                }


                searchCoedge1 /= searchCoedge1.Magnitude;
                searchCoedge2 /= searchCoedge2.Magnitude;

                double dotResult = Vector.Dot(searchCoedge1, searchCoedge2);
                // Opposed or nearly perpendicular tangents reverse the section.
                if (dotResult < 0 || Accuracy.AngleIsZero(dotResult))
                {
                    oReverse = true;
                }
            }
            // The shift comes first so the matched vertex becomes the start; the optional reversal
            // follows.
            if (mapPointwithMinDist != 0)
            {
                iSection.ShiftProfiles(mapPointwithMinDist);
            }
            if (oReverse)
            {
                iSection.ReverseProfiles();
            }
            return true;
        }

        /// <summary>
        /// Sums the twist between two sections when fin startIndex2 of the second is paired with
        /// fin startIndex1 of the first, optionally with the second section reversed. Each fin pair
        /// adds the twist at its start vertices and at its end vertices. False when the fin counts
        /// differ.
        /// </summary>
        private static bool TwistAngle(SectionData section1, int startIndex1, SectionData section2, int startIndex2,
            bool reverseSecond, IList<MappingCurve> givenMapping, out double angle)
        {
            IList<IFin> profile1 = section1.ProfileLoop;
            IList<bool> sense1 = section1.FinSense;
            IList<IFin> profile2 = section2.ProfileLoop;
            IList<bool> sense2 = section2.FinSense;

            // Reversing the fin list also reverses the sense list, and each sense is negated,
            // because a reversed loop uses every fin in the other direction.
            if (reverseSecond)
            {
                profile2 = ListHelper.ReverseList(profile2);
                sense2 = ListHelper.ReverseList(sense2);
                for (int i = 0; i < sense2.Count; i++)
                {
                    sense2[i] = !sense2[i];
                }
            }
            angle = 0;
            if (profile1.Count != profile2.Count)
            {
                return false;
            }
            // Lateral information per vertex: the nearest mapping curve and a lateral direction,
            // which may be zero. Zero directions are filled from the section centers unless
            // DefaultModeler.IsAcis is set.
            IDictionary<IVertex, Pair<MappingCurve, Direction>> vertexToDirection1 = section1.TryGetLateralInfo(givenMapping);
            IDictionary<IVertex, Pair<MappingCurve, Direction>> vertexToDirection2 = section2.TryGetLateralInfo(givenMapping);
            computeZeroDirections2(section1, section2, ref vertexToDirection1, ref vertexToDirection2);
            for (int i = 0, count = profile1.Count; i < count; i++)
            {
                // Offsets wrap around the loop. With four fins and startIndex2 3, fin 0 of the
                // first section pairs with fin 3, fin 1 with fin 0, and so on.
                var i1 = (i + startIndex1) % count;
                var i2 = (i + startIndex2) % count;
                IVertex p1start, p1end, p2start, p2end;
                Direction d1start, d1end, d2start, d2end;

                GetEnds(profile1[i1], sense1[i1], out p1start, out p1end, out d1start, out d1end);
                GetEnds(profile2[i2], sense2[i2], out p2start, out p2end, out d2start, out d2end);
                // A fin without both vertices adds nothing to the total.
                if (p1start == null || p2start == null || p1end == null || p2end == null)
                {
                    angle += 0;   // add a zero penalty if either profile is degenerate
                }
                else
                {
                    angle += TwistAngle(p1start, d1start, vertexToDirection1[p1start], p2start, d2start, vertexToDirection2[p2start]);
                    angle += TwistAngle(p1end, d1end, vertexToDirection1[p1end], p2end, d2end, vertexToDirection2[p2end]);
                }
            }
            return true;
        }

        /// <summary>
        /// Fills zero lateral directions for both sections from their native orientation
        /// directions, oriented toward the vector from the first vertex of the first map to the
        /// first vertex of the second. Under DefaultModeler.IsAcis, or when either section has no
        /// native direction, nothing changes.
        /// </summary>
        private static void computeZeroDirections(SectionData section1, SectionData section2, ref IDictionary<IVertex, Pair<MappingCurve, Direction>> vertexToDirection1, ref IDictionary<IVertex, Pair<MappingCurve, Direction>> vertexToDirection2)
        {
            if (DefaultModeler.IsAcis)
            {
                return;
            }
            var nativeOrient1 = section1.FindNativeOrientDirection();
            var nativeOrient2 = section2.FindNativeOrientDirection();
            if (nativeOrient1 != null && nativeOrient2 != null)
            {
                Direction dir1 = nativeOrient1.Value;
                Direction dir2 = nativeOrient2.Value;
                // The first entry each map yields stands for its section's position, so both maps
                // need at least one entry.
                IVertex start1 = null;
                IVertex start2 = null;
                foreach (var pair in vertexToDirection1)
                {
                    start1 = pair.Key;
                    break;
                }
                foreach (var pair in vertexToDirection2)
                {
                    start2 = pair.Key;
                    break;
                }
                Direction dir3 = new Direction(start2.Position - start1.Position);

                // Each section starts from its own native direction, which FillZeroDirections
                // flips against the other section's direction and then against the connecting
                // vector.
                FillZeroDirections(dir1, dir2, dir3, ref vertexToDirection1);
                FillZeroDirections(dir2, dir1, dir3, ref vertexToDirection2);
            }
        }

        // does not work when sweeping sections are symmetrically, then the normals are colinear in an arbitrary direction from the origin to vertice
        private static void computeZeroDirections2(SectionData section1, SectionData section2, ref IDictionary<IVertex, Pair<MappingCurve, Direction>> vertexToDirection1, ref IDictionary<IVertex, Pair<MappingCurve, Direction>> vertexToDirection2)
        {
            if (DefaultModeler.IsAcis)
            {
                return;
            }

            // Accumulates the mean vertex position of the first section's lateral map.
            var x = 0.0;
            var y = 0.0;
            var z = 0.0;
            foreach (var pair in vertexToDirection1)
            {
                var p1 = pair.Key.Position;
                x = x + p1.X;
                y = y + p1.Y;
                z = z + p1.Z;
            }
            var COM_S1 = new Point3D(x / vertexToDirection1.Count, y / vertexToDirection1.Count, z / vertexToDirection1.Count);

            x = 0.0;
            y = 0.0;
            z = 0.0;
            foreach (var pair in vertexToDirection2)
            {
                var p2 = pair.Key.Position;
                x = x + p2.X;
                y = y + p2.Y;
                z = z + p2.Z;
            }
            var COM_S2 = new Point3D(x / vertexToDirection1.Count, y / vertexToDirection1.Count, z / vertexToDirection1.Count);

            // Replacements are collected first and written back afterwards, since a dictionary
            // cannot be changed while it is being enumerated.
            IDictionary<IVertex, Pair<MappingCurve, Direction>> vToDirection = new AddOnlyDictionary<IVertex, Pair<MappingCurve, Direction>>();
            // The vector between the two centers replaces every zero lateral direction; for
            // example, centers at (0,0,0) and (0,0,10) give the +Z direction.
            var v = COM_S2 - COM_S1;
            foreach (var pair in vertexToDirection1)
            {
                if (pair.Value.Second.IsZero)
                {
                    vToDirection[pair.Key] = new Pair<MappingCurve, Direction>(pair.Value.First, new Direction(v));
                }
            }

            foreach (var pair in vToDirection)
            {
                vertexToDirection1[pair.Key] = pair.Value;
            }

            foreach (var pair in vertexToDirection2)
            {
                if (pair.Value.Second.IsZero)
                {
                    vToDirection[pair.Key] = new Pair<MappingCurve, Direction>(pair.Value.First, new Direction(v));
                }
            }

            foreach (var pair in vToDirection)
            {
                vertexToDirection2[pair.Key] = pair.Value;
            }
        }

        // get vertices and directions from the sense
        private static bool GetEnds(IFin fin, bool sense, out IVertex start, out IVertex end, out Direction startDirection, out Direction endDirection)
        {
            // Vertices and tangents come back in the order the loop uses the fin: a true sense
            // swaps start and end and takes the start tangent from the fin's end.
            start = fin.StartVertex();
            end = fin.EndVertex();
            startDirection = Direction.Zero;
            endDirection = Direction.Zero;

            if (sense)
            {
                Variables.Swap(ref start, ref end);
            }

            // A fin without a vertex at either end returns false with zero directions.
            if (start == null || end == null)
            {
                return false;
            }

            startDirection = sense ? fin.EndTangentOut() : fin.StartTangentOut();
            endDirection = !sense ? fin.EndTangentOut() : fin.StartTangentOut();
            return true;
        }

        /// <summary>
        /// Chooses the lateral directions for the twist at a vertex pair. When both vertices share
        /// the same nearest mapping curve, that curve's directions are used, falling back to the
        /// guide tangents at the vertices if either direction is zero.
        /// </summary>
        private static double TwistAngle(IVertex vertex1, Direction tangent1, Pair<MappingCurve, Direction> lateralInfo1,
            IVertex vertex2, Direction tangent2, Pair<MappingCurve, Direction> lateralInfo2)
        {
            MappingCurve closestCurve1 = lateralInfo1.First;
            MappingCurve closestCurve2 = lateralInfo2.First;
            Direction direction1 = lateralInfo1.Second;
            Direction direction2 = lateralInfo2.Second;

            if (closestCurve1 != null && closestCurve1 == closestCurve2)
            {
                if (direction1.IsZero || direction2.IsZero)
                {
                    direction1 = closestCurve1.Guide.ProjectPoint(vertex1.Position).Tangent;
                    direction2 = closestCurve2.Guide.ProjectPoint(vertex2.Position).Tangent;
                }
                return TwistAngle(vertex1, tangent1, direction1, vertex2, tangent2, direction2);

            }
            // different closest curves: allow a full turn as penalty and let the sorting logic distribute it
            if (closestCurve1 != closestCurve2)
            {
                // Vertices attached to different mapping curves, one of which may be null, get a
                // full turn as penalty.
                return 2 * Math.PI;
            }

            // Reached when neither vertex has a mapping curve; the stored directions are used as
            // they are.
            return TwistAngle(vertex1, tangent1, direction1, vertex2, tangent2, direction2);
        }

        /// <summary>
        /// Measures the twist at a vertex pair as the angle between normal × tangent on each side,
        /// so equal tangents and normals give zero. For example, normals of +Z on both sides with
        /// tangents +X and +Y give +Y and -X, a quarter turn apart.
        /// </summary>
        private static double TwistAngle(IVertex vertex1, Direction tangent1, Direction normal1, IVertex vertex2,
            Direction tangent2, Direction normal2)
        {
            // The line between the two vertices serves as the fallback normal and also detects
            // coincident vertices.
            Direction centerline = (vertex2.Position - vertex1.Position).Direction;
            if (centerline.IsZero)
            {
                //if there's no centerline, use the normal vectors to the tangents to decide which one risks twisting less
                if (Vector.Dot(tangent1, tangent2) < 0)
                {
                    return Math.PI;
                }
                return 0.0;
            }

            // If either normal is missing, both are replaced with the line between the vertices,
            // so both sides are measured against the same reference.
            if (normal1.IsZero || normal2.IsZero)
            {
                normal1 = normal2 = centerline;
            }

            return AngleHelper.GetAngle(
                Vector.Cross(normal1, tangent1).Direction,
                Vector.Cross(normal2, tangent2).Direction);
        }

        /// <summary>
        /// Tells whether two sections face the same way (true), opposite ways (false), or cannot be
        /// compared (null). Null covers missing orientation loops, different face types, faces
        /// other than plane or cylinder, missing native directions, directions more than about 15
        /// degrees from parallel or antiparallel, and faces whose normal lines start at the same
        /// height along the previous normal.
        /// </summary>
        private static bool? OrienConsistent(SectionData thisSec, SectionData previous)
        {
            var thisLoop = thisSec.OrientLoop;
            var prevLoop = previous.OrientLoop;

            if (thisLoop == null || prevLoop == null)
            { return null; }

            var thisFaceType = thisLoop.Face.SurfaceType;
            var prevFaceType = prevLoop.Face.SurfaceType;
            if (thisFaceType != prevFaceType) { return null; }
            if (thisFaceType != SurfaceType.Plane && thisFaceType != SurfaceType.Cylinder)
            { return null; }

            var thisDir = thisSec.FindNativeOrientDirection();
            if (thisDir == null)
            {
                return null;
            }

            var prevDir = previous.FindNativeOrientDirection();
            if (prevDir == null)
            {
                return null;
            }

            double dotResult = Vector.Dot(thisDir.Value, prevDir.Value);
            // 0.966 is about the cosine of 15 degrees. For example, a dot product of 0.9 is
            // undecided, while -0.99 gives false.
            if (Math.Abs(dotResult) < 0.966)// 0.966 -is angle of 15 degree
            {
                return null;
            }

            // Check if the normals are on the same line
            var prevNormalLine = FaceGeometry.NormalLine(thisLoop.Face);

            // The origin of this section's normal line is projected onto the previous normal line.
            // A parameter near zero means there is no offset along that normal, so the direction
            // test could not tell which way the loft runs.
            if (Math.Abs(FaceGeometry.NormalLine(prevLoop.Face).ProjectPoint(prevNormalLine.Origin).Param) < 0.0001)
            {
                return null;
            }

            return dotResult > 0.0;
        }

        /// <summary>
        /// Reverses the sense of each fin edge through the loft interface, but only in sections
        /// whose fin senses are all true. Sections without a sense list are skipped, and an empty
        /// sense list counts as all true.
        /// </summary>
        private void SetSenseForLoftProfiles()
        {
            foreach (var section in sectionData)
            {
                var needToChangeSense = true;
                var currentFinSenses = section.FinSense;
                if (currentFinSenses == null)
                {
                    continue;
                }

                foreach (var finSense in currentFinSenses)
                {
                    if (!finSense)
                    {
                        needToChangeSense = false;
                        break;
                    }
                }
                if (!needToChangeSense)
                {
                    continue;
                }

                foreach (var fin in section.ProfileLoop)
                {
                    bool result;
                    loftInterface.ReverseSense(fin.Edge, out result);
                }

                // For a single fin, or two fins forming a closed section, the SingleReverse mark
                // is toggled, so two reversals cancel out.
                if (section.ProfileLoop.Count == 1 || section.ProfileLoop.Count == 2 && section.IsClosed)
                {
                    //if a single(or multiple overlapping) profile(s) with circular shape has been reverted then we just reset the single reverse prop
                    section.SingleReverse = !section.SingleReverse;
                }
            }
        }

        /// <summary>
        /// Counts loftSections, which matches sectionData only after InitializeSections has
        /// succeeded.
        /// </summary>
        private int SectionsCount => loftSections.Count;

        /// <summary>
        /// A separate string with the current text; RefErrorMessage hands out the field's current
        /// string itself.
        /// </summary>
        public string ErrorMessage => string.Copy(this.errorMessage);

        public string RefErrorMessage => this.errorMessage;

        /// <summary>
        /// True when no section depends on another, and also when there are no sections.
        /// </summary>
        private bool AllIndependent
        {
            get
            {
                foreach (var ls in loftSections)
                {
                    if (!ls.Independent)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Compares the ProfileLoop fin counts across sections: counts 4, 4, 4 give true, counts 4
        /// and 3 give false, and no sections give false.
        /// </summary>
        private bool AllSectionsHasEqualVerticesCount
        {
            get
            {
                var expectedCount = -1;
                foreach (var data in sectionData)
                {
                    if (expectedCount == -1)
                    {
                        expectedCount = data.ProfileLoop.Count;
                    }
                    else if (expectedCount != data.ProfileLoop.Count)
                    {
                        return false;
                    }
                }
                return expectedCount != -1;
            }
        }

        private bool HasOpenSection
        {
            get
            {
                foreach (var data in sectionData)
                {
                    if (!data.IsClosed)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// True when at least one mapping curve exists and every mapping curve, guides included,
        /// has exactly one mapping point per section. With three sections, point counts of 3 and 3
        /// give true, while 3 and 0 give false.
        /// </summary>
        private bool HasGivenMappingPoints
        {
            get
            {
                if (givenMapping == null || givenMapping.Count == 0)
                {
                    return false;
                }

                bool b = false;
                foreach (var guide in givenMapping)
                {
                    if (guide.MappingPoints.Count != SectionsCount)
                    {
                        return false;
                    }
                    b = true; //need at least one guide to have mapping points
                }

                return b;
            }
        }

        private bool HasGuides
        {
            get
            {
                if (givenMapping != null)
                {
                    foreach (var guide in givenMapping)
                    {
                        if (guide.Guide != null)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// True when any section already holds blend points, whether they came from the caller or
        /// from an earlier StoreUpSplits.
        /// </summary>
        public bool HasGivenSplits
        {
            get
            {
                foreach (var section in loftSections)
                {
                    if (section.Points.Count > 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Decides whether the modeler sets up the correspondence between sections. Given mapping
        /// points keep it in this code; otherwise given splits, a disallowed computed mapping, or a
        /// failed break-up or sorting hand it to the modeler. The last two come from error tags, so
        /// the value can change during MapProfileSegments.
        /// </summary>
        public bool BuildMappingByKernel
        {
            get
            {
                if (HasGivenMappingPoints)
                {
                    return false;
                }

                if (HasGivenSplits)
                {
                    return true;
                }

                if (!options.BuildMappingIfNoGiven)
                {
                    return true;
                }

                if (NativeBreakUpFailed)
                {
                    return true;
                }

                if (NativeAlignmentFailed)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Builds a new list of the guide rails on each call; it is empty when there are no mapping
        /// curves.
        /// </summary>
        private IList<ITrimmedCurve> GuideCurves
        {
            get
            {
                if (givenMapping == null)
                {
                    return EmptyList<ITrimmedCurve>.Default;
                }

                var guideList = new List<ITrimmedCurve>();
                foreach (var guide in givenMapping)
                {
                    if (guide.Guide != null)
                    {
                        guideList.Add(guide.Guide);
                    }
                }

                return guideList;
            }
        }

        /// <summary>
        /// Given for ModelerLoftOptions.XGuideCurves
        ///  It has a set of points where the guide curves and profiles intersect.
        /// </summary>
        private IMultiValueDictionary<ITrimmedCurve, Point3D> XGuideCurves
        {
            // Maps each guide rail to its intersection points with the profiles, reversing the
            // curve first when ReversedGuide is true. A null or false ReversedGuide keeps the
            // curve as given.
            get
            {
                if (givenMapping == null)
                {
                    return EmptyMultiValueDictionary<ITrimmedCurve, Point3D>.Default;
                }

                IMultiValueDictionary<ITrimmedCurve, Point3D> xGuideCurves = new MultiValueDictionary<ITrimmedCurve, Point3D>();
                foreach (var guide in givenMapping)
                {
                    if (guide.Guide != null)
                    {
                        var curve = guide.Guide;
                        if (guide.ReversedGuide.HasValue)
                        {
                            if (guide.ReversedGuide.Value)
                            {
                                curve = TrimmedCurve.ReverseTrimmedCurve(guide.Guide);
                            }
                        }
                        xGuideCurves.AddRange(curve, guide.IntersectionPointsWithProfiles);
                    }
                }

                return xGuideCurves;
            }
        }

        /// <summary>
        /// Disposes every cached section and the loft interface, then empties the cache. The
        /// finally block makes base.Dispose run even when one of them throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                foreach (var entity in cachedEntities)
                {
                    entity.Dispose();
                }
                cachedEntities.Clear();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Each section is removed from the cache before it is disposed, so Dispose does not reach
        /// it again.
        /// </summary>
        private void ClearSectionWire()
        {
            foreach (var data in sectionData)
            {
                cachedEntities.Remove(data);
                data.Dispose();
            }

            sectionData.Clear();
        }

        private void FreeLoftInterface()
        {
            if (loftInterface != null)
            {
                // Removed from the cache first, for the same reason as the sections.
                cachedEntities.Remove(loftInterface);
                loftInterface.Dispose();
                loftInterface = null;
            }
        }

        /// <summary>
        /// Prepares the instance for a new loft: copies the section list, keeps the mapping by
        /// reference, clears the error text, disposes the old section data and the old interface,
        /// and creates a new interface. False means fewer than two sections or no interface, and
        /// the calling loft method then stops.
        /// </summary>
        public bool Reset(ICollection<LoftSectionLoop> loftSections, IList<MappingCurve> givenMapping, UILoftOptions ops)
        {
            this.loftSections = new List<LoftSectionLoop>(loftSections);
            this.givenMapping = givenMapping;
            errorMessage = string.Empty;
            ClearSectionWire();
            FreeLoftInterface();
            loftInterface = DefaultModeler.Modeler.CreateLoftModeler();
            if (loftInterface != null)
            {
                cachedEntities.Add(loftInterface);
            }
            return this.loftSections.Count > 1 && loftInterface != null;
        }

        /// <summary>
        /// Builds a loft along a center line, using the first fin edge of each section as its
        /// profile. The body gets the same redundant-edge and vertex cleanup and the same check as
        /// in BuildLoftBody; for a null result the reason is tagged and returned as the message.
        /// </summary>
        public ISolidBody BuildCenterLineLoftBody(ITrimmedCurve centerLine, out string outMessage)
        {
            outMessage = string.Empty;
            ISolidBody result = null;

            var profiles = new List<ITrimmedCurve>();
            foreach (var sec in sectionData)
            {
                var profile = sec.ProfileLoop[0].Edge;
                profiles.Add(profile);
            }

            // An edge center line is replaced by a trimmed curve built from its underlying curve
            // before it reaches the interface.
            if (centerLine is IEdge)
            { //the api is being extracted to the interface, but some pieces of loft code are still non-transition safe
                centerLine = TrimmedCurve.Create((centerLine as IEdge).Curve);
            }

            result = loftInterface != null ? loftInterface.BuildCenterLineLoftBody(centerLine) : null;
            if (result != null)
            {
                // Cleanup runs before the check, so the body that is checked is the one returned.
                RemoveRedundantEdges(result);
                result.DeleteMergeableVertices(result.Vertices);
                List<CheckMessage> checkMessages = new List<CheckMessage>();
                // A failed check rejects the body only when a message containing "Error" mentions
                // an intersection or an overlapping tolerant vertex; other check failures keep the
                // body. A rejected body is disposed and null is returned.
                if (!result.Check(ModelerCheckLevel.CompleteCheck_70, false, checkMessages))
                {
                    foreach (var checkMsg in checkMessages)
                    {
                        if (checkMsg.ModelerMessage.Contains("Error"))
                        {
                            if (checkMsg.ModelerMessage.Contains("intersection") || checkMsg.ModelerMessage.Contains("overlapping tolerant vertex"))
                            {
                                result.Dispose();
                                result = null;

                                errorMessage += " BuildLoftBody(check_body_error)";
                                outMessage = checkMsg.ToString();

                                return null;
                            }
                        }
                    }
                }
            }
            else
            {
                // The interface's error text is mapped to a short tag, and the message returned is
                // the whole accumulated error string.
                if (loftInterface.ErrorMessage.Contains("Surface U and V"))
                {
                    errorMessage += " Bad surface condition"; //some time it causes solid to fail check
                }
                else if (loftInterface.ErrorMessage.Contains("Lateral gap cannot be filled"))
                {
                    errorMessage += " lateral gap";
                }
                else
                {
                    errorMessage += " BuildLoftBody(failed)";
                }
                outMessage = errorMessage.ToString();
            }
            return result;
        }

        /// <summary>
        /// Builds the loft body from what was prepared and added to the interface, removes
        /// redundant edges and vertices, and checks the result. A body that fails the check with an
        /// intersection or overlapping-vertex error is disposed, and interface failures are
        /// translated into tags.
        /// </summary>
        public ISolidBody BuildLoftBody(out string outMessage)
        {
            outMessage = string.Empty;

            var loftBody = loftInterface != null ? loftInterface.BuildLoftBody() : null;
            if (loftBody != null) 
            {
                RemoveRedundantEdges(loftBody);
                loftBody.DeleteMergeableVertices(loftBody.Vertices);
                var checkMessages = new List<CheckMessage>();
                                    
                if (!loftBody.Check(ModelerCheckLevel.CompleteCheck_70, false, checkMessages))
                {
                    foreach (var checkMsg in checkMessages)
                    {
                        if (checkMsg.ModelerMessage.Contains("Error"))
                        {
                            if (checkMsg.ModelerMessage.Contains("intersection") || checkMsg.ModelerMessage.Contains("overlapping tolerant vertex"))
                            {
                                loftBody.Dispose();
                                loftBody = null;

                                errorMessage += " BuildLoftBody(check_body_error)";
                                outMessage = checkMsg.ToString();

                                return null;
                            }
                        }
                    }
                }
            }
            else
            {
                // Known interface messages map to specific tags; anything else gets the generic
                // failure tag.
                if (loftInterface.ErrorMessage.Contains("Surface U and V"))
                {// some time it causes solid to fail check
                    errorMessage += " Bad surface condition"; 
                }
                else if (loftInterface.ErrorMessage.Contains("Lateral gap cannot be filled"))
                {
                    errorMessage += " lateral gap";
                }
                else if (loftInterface.ErrorMessage.Contains("PK_BODY_loft_check_failure_c"))
                {
                    errorMessage += " BuildLoftBody(check_body_error)";
                }
                else if (loftInterface.ErrorMessage.Contains("Guide wire vertices do not intersect with profile vertices correctly"))
                {
                    errorMessage += " BuildLoftBody(Guide(s) do not intersect profile(s))";
                }
                else
                {
                    errorMessage += " BuildLoftBody(failed)";
                }

                outMessage = errorMessage.ToString();
            }
            return loftBody;
        }

        /// <summary>
        /// Tells the trackers which loft edges and faces came from the profile edges and faces of
        /// the first and last sections. An edge is matched when it contains the source edge's
        /// midpoint, so one source edge can match several. A face is matched when the source face
        /// midpoint lies on it, or else when all of its edges were tracked from that source face.
        /// </summary>
        public void TrackTopology(ISolidBody loftBody, CopyTracker startTracker, CopyTracker endTracker)
        {
            if (loftBody == null)
            {
                return;
            }

            var sectionIndex = -1;
            foreach (var tracker in Walk.Over(startTracker, endTracker))
            {
                // The first tracker yielded maps to section 0 and any later one to the last
                // section; with three sections that is index 0, then 2. The index advances even
                // for a null tracker.
                sectionIndex = sectionIndex == -1 ? 0 : SectionsCount - 1;
                if (tracker != null)
                {
                    // copy profile edges
                    foreach (var coedge in Walk.Filter<IEdge>(loftSections[sectionIndex].Profile))
                    {
                        var midpoint = coedge.MidPoint;
                        foreach (var newedge in loftBody.Edges)
                        {
                            if (newedge.ContainsPoint(midpoint))
                            {
                                tracker.OnCopyEdge(coedge, newedge);
                            }
                        }
                    }
                    var srcFace = loftSections[sectionIndex].Face;
                    if (srcFace != null)
                    {
                        // copy profile face
                        bool bNotFoundExactMatch = false;
                        //first try matching by geometry
                        var midPointSrcFace = FaceGeometry.MidPoint(srcFace);
                        // The flag turns true once a loft face has been matched by position.
                        foreach (var loftFace in loftBody.Faces)
                        {
                            if (Point3D.GetDistanceOfTwoPoints(loftFace.ProjectPoint(midPointSrcFace).Point, midPointSrcFace) <= Accuracy.LengthAccuracy)
                            {
                                tracker.OnCopyFace(srcFace, loftFace);
                                bNotFoundExactMatch = true;
                                break;
                            }
                        }

                        if (!bNotFoundExactMatch)
                        {
                            var hCopiedEdges = new Set<IEdge>();
                            foreach (var profileEdge in srcFace.Edges)
                            {
                                IEdge loftEdge = null;
                                if (tracker.TryGetNewEdge(profileEdge, out loftEdge) && loftEdge != null)
                                {
                                    hCopiedEdges.Add(loftEdge);
                                }
                            }

                            // The edge-based fallback runs only when every edge of the source face
                            // was tracked to a loft edge, and it takes the first loft face whose
                            // edges all lie in that set.
                            if (hCopiedEdges.Count == srcFace.Edges.Count)
                            {
                                foreach (var loftFace in loftBody.Faces)
                                {
                                    if (hCopiedEdges.ContainsAll(loftFace.Edges))
                                    {
                                        tracker.OnCopyFace(srcFace, loftFace);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills zero lateral directions with a single forward direction: dir1, flipped when it
        /// opposes dir2, then flipped again when it opposes dir3. For example, dir1 +Z and dir2 -Z
        /// give -Z, and a dir3 of +Z turns it back to +Z.
        /// </summary>
        internal static void FillZeroDirections(Direction dir1, Direction dir2, Direction dir3, ref IDictionary<IVertex, Pair<MappingCurve, Direction>> vertexToDirection)
        {
            IDictionary<IVertex, Pair<MappingCurve, Direction>> vToDirection = new AddOnlyDictionary<IVertex, Pair<MappingCurve, Direction>>();
            Vector vForward = dir1.UnitVector;


            if (Vector.Dot(dir1, dir2) < 0)
            {
                vForward = -1.0 * vForward;
            }
            if (Vector.Dot(vForward, dir3) < 0)
            {
                vForward = -1.0 * vForward;
            }


            // Replacements go into a separate dictionary first and are then written back into the
            // map, since the map cannot be changed while it is being enumerated.
            foreach (var pair in vertexToDirection)
            {
                if (pair.Value.Second.IsZero)
                {
                    vToDirection[pair.Key] = new Pair<MappingCurve, Direction>(pair.Value.First, new Direction(vForward));
                }
            }

            foreach (var pair in vToDirection)
            {
                vertexToDirection[pair.Key] = pair.Value;
            }
        }
    }
}
