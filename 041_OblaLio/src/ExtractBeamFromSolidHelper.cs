using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Modeler.Properties;
using OblaLio.Section;
using Point3D = OblaLio.Geometry.Point3D;

namespace OblaLio
{
  /// <summary>
  /// Extract SweepInfo from solid(s) for sample usage in extracing beams and plates from solid body.
  /// The class can be called directly, and it has nothing to do with the container designs. 
  /// </summary>
  public class ExtractBeamFromSolidHelper
  {
    /// <summary>
    /// Extract SweepInfo(s) from solids.
    /// </summary>
    /// <param name="nomBodies">nominal bodies</param>
    /// <param name="holesAndNotches">identified holes and pockets</param>
    /// <returns></returns>
    public static IDictionary<SweepInfoAdvance, INominalBody> ExtractBeamsFromSolids(ICollection<INominalBody> nomBodies, out IList<INominalFace> holesAndNotches)
    {
      holesAndNotches = new List<INominalFace>();
      var result = new Dictionary<SweepInfoAdvance, INominalBody>();

      var nTasks = 16;
      // Calculate face count in nomBodies.
      var faceCount = 0;
      foreach (var nomBody in nomBodies)
      {
        faceCount += nomBody.Faces.Count;
      }
      //
      double step = (double)faceCount / nTasks;
      double nextStep = step;
      int count = 0;
      using (var tracker = new ProgressTrackerTask(Resources.ExtractingBeams, nTasks, true))
      {
        // Loop all solids.
        foreach (var nomBody in nomBodies)
        {
          // The body is copied so that PreProcess can delete edges and features without altering
          // the design; both correspondence directions are stored so each copied face can be
          // traced back to its nominal face.
          var copyTracker = new CopyTracker(TrackerOptions.AddNewItems | TrackerOptions.StoreNewOldCorrespondence | TrackerOptions.StoreOldNewCorrespondence);
          var copiedBody = nomBody.Form.Body.Copy(copyTracker);
          // Built before PreProcess runs, so faces later removed or merged by PreProcess still
          // resolve here, while faces created by it have no entry.
          var copiedForm2NominalMap = new Association<IFace, INominalFace>();
          // No need to acquire read lock since the body were created within the same (RA) thread. 
          foreach (var face in copiedBody.Faces)
          {
            var oldFace = copyTracker.GetOldFace(face);
            var nomFace = nomBody.Form.GetDesignFace(oldFace);
            copiedForm2NominalMap.Add(face, nomFace);
          }

          // Holes, notches and protrusions are detected on the copy; they are reported through
          // holesAndNotches but stay in the copied body that the face loop below walks.
          PreProcess(copiedBody, out var holeFaces, out var notchFaces, out var protrusionFaces);
          foreach (var face in Walk.Over<IFace>(Walk.Over<IFace>(holeFaces, notchFaces), protrusionFaces))
          {
            holesAndNotches.Add(copiedForm2NominalMap.GetValue(face));
          }
          var faceSweep = new List<SweepInfo>();
          ITrimmedCurve trajectory = null;
          var sweepPair = default(Pair<ITrimmedCurve, IPlane>);

          // for extracting thickness information from nomBodies
          double? thickness = null;
          var thicknessValue = 0.0;
          // Only a midsurface body with one common thickness gets a value; otherwise thickness
          // stays null and no thickened sweeps are created during merging.
          if (nomBody is INominalMidsurfaceBody nomMidsurface && nomMidsurface.TryGetCommonThickness(out thicknessValue))
          {
            thickness = thicknessValue;
          }

          // Loop all faces.
          foreach (var face in copiedBody.Faces)
          {
            // count is shared across all bodies, so progress spans the whole collection rather
            // than restarting per body; tracker.Step() is called at most once per face even when
            // step is 0.
            if (count > nextStep)
            {
              tracker.Step();
              nextStep += step;
            }

            count++;
            copiedForm2NominalMap.TryGetValue(face, out var nomFace);
            if (nomFace == null)
            {
              continue;
            }

            switch (face.SurfaceType)
            {
              case SurfaceType.Plane:
                trajectory = FindTrajectoryFromPlanarFace(face);
                if (trajectory == null)
                {
                  continue;
                }
                sweepPair = ExtractProfileCurve(nomFace, trajectory, comparabiltiyTest: true);
                // Profile length times trajectory length approximates the area swept; requiring
                // more than 60% of the real face area rejects planar faces that are not strip-like
                // along the chosen edge. Example: a 10 x 2 face (area 20) with a 2-long profile
                // and 10-long trajectory gives 20/20 = 1.0.
                if (sweepPair.First != null && sweepPair.First.Length * trajectory.Length / face.Area > 0.6)
                {
                  faceSweep.Add(new SweepInfo(nomFace, trajectory, sweepPair));
                }
                break;

              case SurfaceType.Cylinder:
                trajectory = TrimmedCurve.Create(face.GetGeometry<ICylinder>().Axis, face.BoxUV.IntervalV);
                sweepPair = ExtractProfileCurve(nomFace, trajectory, comparabiltiyTest: true);
                if (sweepPair.First != null)
                {
                  // An axial sweep is accepted when the axis length is more than 7% of the section
                  // length, or when the section is closed and no neighbour has an inner loop; it
                  // is stored with low priority 1 so that sweeps of default priority sort ahead of
                  // it.
                  if (trajectory.Length / sweepPair.First.Length > 0.07 ||
                       !HasAdjacentFaceWithMoreThanOneLoop(face) && (sweepPair.First.StartPoint == sweepPair.First.EndPoint))
                  {
                    // Consider section plane, start and end face method, priority: low (1)
                    faceSweep.Add(new SweepInfo(nomFace, trajectory, sweepPair, 1));
                  }

                  // The cylinder is tried a second time with the section just found used as the
                  // trajectory, which covers cylinders that are bent sheet rather than pipe; this
                  // needs a trajectory of more than 60% of the new profile length.
                  trajectory = sweepPair.First;
                  sweepPair = ExtractProfileCurve(nomFace, trajectory, comparabiltiyTest: true);
                  if (sweepPair.First != null && trajectory.Length / sweepPair.First.Length > 0.6)
                  {
                    faceSweep.Add(new SweepInfo(nomFace, trajectory, sweepPair));
                  }
                }
                break;

              case SurfaceType.Cone:

                // Sweep for cone half angle zero. Priority: low (1)
                var cone = face.GetGeometry<ICone>();
                // A cone with a half angle of zero is effectively a cylinder, so its axis can act
                // as the trajectory.
                if (Math.Abs(cone.HalfAngle) < UIAccuracy.AngularThreshold)
                {
                  trajectory = TrimmedCurve.Create(cone.Axis, face.BoxUV.IntervalV);
                  sweepPair = ExtractProfileCurve(nomFace, trajectory, comparabiltiyTest: true);
                  if (sweepPair.First != null)
                  {
                    faceSweep.Add(new SweepInfo(nomFace, trajectory, sweepPair, 1));
                  }
                }
                // Sweep for curve approximated from radius. Priority: normal (5)
                trajectory = TrimmedCurve.Create(new Circle(cone.Origin, cone.DirX, cone.DirY, cone.Radius), face.BoxUV.IntervalU);
                sweepPair = ExtractProfileCurve(nomFace, trajectory, comparabiltiyTest: true);
                if (sweepPair.First != null)
                {
                  // Check the two circle centers. 
                  // One could locate the center of the cone bottom whereas the other locates the cone apex. 
                  var apex = cone.Apex == sweepPair.First.MidPoint ? sweepPair.First.StartPoint : sweepPair.First.MidPoint;
                  var center = cone.Axis.ProjectPoint(apex).Point;
                  var sweeRadius = Point3D.GetDistanceOfTwoPoints(center, apex);
                  var apexSweep = TrimmedCurve.Create(new Circle(center, cone.DirX, cone.DirY, sweeRadius), face.BoxUV.IntervalU);
                  if ((apexSweep.Length / sweepPair.First.Length) > 0.6)
                  {
                    faceSweep.Add(new SweepInfo(nomFace, trajectory, sweepPair));
                  }
                }
                break;

              case SurfaceType.Torus:
                // NOTE: torus might mean bent sheet of rectangle crosssection or a curved pipe. Currently we only consider it a sweep for a curved pipe.
                trajectory = TrimmedCurve.Create(face.GetGeometry<ITorus>().Circle, face.BoxUV.IntervalU);
                // No comparability test here, because sections cut across a torus at different
                // angles along the circle need not match once transformed.
                sweepPair = ExtractProfileCurve(nomFace, trajectory, comparabiltiyTest: false);
                if (sweepPair.First != null)
                {
                  // Having route for inner torus is acceptable for its span is relatively small compared to the body box diagonal. Computing profile curve is subject to cost, which should be avoided.
                  faceSweep.Add(new SweepInfo(nomFace, trajectory, sweepPair));
                }
                break;

              case SurfaceType.NurbsSurface:
                // Trajectory composed of partial of edge and split adjacent faces
                trajectory = FindTrajectoryFromModelerFace(face);
                if (trajectory != null)
                {
                  // takeMiddle makes the 50% cut decide the profile, which suits surfaces whose
                  // section varies along the path.
                  sweepPair = ExtractProfileCurve(nomFace, trajectory, comparabiltiyTest: true, takeMiddle: true);
                }
                if (trajectory != null && sweepPair.First != null)
                {
                  faceSweep.Add(new SweepInfo(nomFace, trajectory, sweepPair));
                }
                break;
            }
          }

          // Sort faceSweep by decending order
          for (var i = 0; i < faceSweep.Count; i++)
          {
            for (var j = i + 1; j < faceSweep.Count; j++)
            {
              if (faceSweep[i].Priority < faceSweep[j].Priority)
              {
                var temp = faceSweep[i];
                faceSweep[i] = faceSweep[j];
                faceSweep[j] = temp;
              }
            }
          }

          var beamFaces = new Dictionary<INominalFace, bool>();
          // Handle concurent sweep
          foreach (var sweepInfo in MergeSweepInfoBetweenFaces(faceSweep, thickness))
          {
            // A sweep sharing any face with an already accepted sweep does not mark its faces, but
            // it is still added to the result.
            var doNotUseSweep = false;
            // We give priority to profile extracted from bigger faces so that we can start it with openning it from there. 
            // The other faces are largely based on the profile from the bigger face. 
            // Here we check if the extraction has already been used by the previous extraction. 
            foreach (var face in sweepInfo.TargetFaces)
            {
              if (beamFaces.ContainsKey(face))
              {
                doNotUseSweep = true;
                break;
              }
            }

            // Faces are claimed only when end bodies can be created, so a failed sweep leaves its
            // faces free for later sweeps.
            if (!doNotUseSweep && sweepInfo.CreateEndBodiesIfPossible())
            {
              // Dictionary is used instead of HashSet, because .NET 3.5 does not have HashSet to use.
              // Notice that INominalFace is using pointer comparison because it's reference type.
              foreach (var face in sweepInfo.TargetFaces)
              {
                beamFaces[face] = true;
              }
            }

            result[sweepInfo] = nomBody;
          }

          // The copy is disposed only after all sweeps are built from it.
          copiedBody.Dispose();
        }
      }

      return result;
    }

    private static bool HasAdjacentFaceWithMoreThanOneLoop(IFace face)
    {
      foreach (var adjFace in face.AdjacentFaces)
      {
        if (adjFace.Loops.Count > 1)
        {
          return true;
        }
      }
      return false;
    }

    private static ITrimmedCurve FindTrajectoryFromModelerFace(IFace face)
    {
      ITrimmedCurve trajectory = TrySimplifyFaceSurfaceToCylinder(face);

      if (trajectory == null)
      {
        trajectory = face.SweepPath;
      }
      if (trajectory == null)
      {
        var edgeList = new List<IEdge>(face.Edges);
        // Takes the longest edge, and only a straight one becomes the trajectory; a face with no
        // line as its longest edge yields null.
        var bestEdge = CollectionHelper.GetBestItem(edgeList, edge => (edge as ITrimmedCurve).Length);
        if (TrimmedCurve.GetCurveType(bestEdge) == CurveType.Line)
        {
          trajectory = TrimmedCurve.Copy(bestEdge);
        }
      }
      return trajectory;
    }

    /// <summary>
    /// Finds the trajectory for positive face
    /// </summary>
    /// <param name="face">The face.</param>
    /// <returns>The curve if the face is positive face, null otherwise.</returns>
    private static ITrimmedCurve FindTrajectoryFromPlanarFace(IFace face)
    {
      var edges = new List<IEdge>(face.Edges);
      // find the longest edge
      IEdge edge = null;
      var length = 0.0;
      var precision = 0.0;
      foreach (var e in face.Edges)
      {
        var takeEdge = edge == null;   // init
        if (!takeEdge)
        {
          // When precisions match, the longer edge wins. A less precise current edge is kept
          // unless the candidate is more than 10% longer; a candidate of better precision wins if
          // the current edge is at most 10% longer than it. Example: current edge 11 and coarse,
          // candidate 10 and finer: (11-10)/10 = 0.1, so the candidate is taken.
          if (Geometry.Accuracy.LengthIsZero(precision - e.Precision))
          {
            takeEdge = length < e.Length;
          }
          else if (precision > e.Precision)
          {
            takeEdge = (length - e.Length) / e.Length <= 0.1;
          }
          else
          {
            takeEdge = ((e.Length - length) / length) > 0.1;
          }
        }
        if (takeEdge)
        {
          edge = e;
          length = e.Length;
          precision = e.Precision;
        }
      }

      ITrimmedCurve curve = null;
      // A face with no edges leaves edge null; the curve type check then decides the result.
      switch (TrimmedCurve.GetCurveType(edge))
      {
        case CurveType.Line:
          curve = TrimmedCurve.Copy(edge);
          break;
        case CurveType.Spline:
          var lineSegment = CurveSimplifyHelper.SimplifyCurveToLineSegment(edge);
          if (lineSegment != null)
          {
            curve = lineSegment;
          }
          break;
        case CurveType.Circle:
          // Exclude case for positive faces with three rounded ends. 
          if (CollectionHelper.Filter(edges, e => TrimmedCurve.GetCurveType(e) == CurveType.Circle).Count == 2)
          {
            curve = TrimmedCurve.Copy(edge);
          }
          break;
      }
      return curve;
    }

    /// <summary>
    /// Try to simplify face.surface to cylinder to extract trajectory, for instance "EllipticCone".
    /// </summary>
    /// <param name="face"></param>
    /// <returns></returns>
    private static ITrimmedCurve TrySimplifyFaceSurfaceToCylinder(IFace face)
    {
      // This method shall never be openned to public.
      if (!face.ToString().Contains("EllipticCone"))
      {
        return null;
      }

      var option = new SimplifySurfaceOptions();
      // Tight deviation, so only surfaces that are in fact cylinders or cones of zero angle are
      // replaced.
      option.DistanceDeviation = 2E-5;
      option.DebugOperation = true;

      SimplifySurfaceResults results = null;
      if (face.Body.SimplifyFaceSurface(face, option, out results) && results != null)
      {
        ILine line = null;
        if (results.Surface is ICylinder cylinder)
        {
          line = new Line(cylinder.Origin, cylinder.Direction);
        }
        // simplifies cones with zero angle at the apex
        var cone = results.Surface as ICone;
        if (cone != null && Math.Abs(cone.HalfAngle) < Accuracy.AngleAccuracy)
        {
          line = new Line(cone.Origin, cone.Direction);
        }
        if (line != null)
        {
          // The trimmed V range of the simplified surface bounds the line, so the trajectory spans
          // the face only.
          return TrimmedCurve.Create(line, new Interval(results.VMin, results.VMax));
        }
      }
      return null;
    }

    /// <summary>
    /// Pre-definied by classifying the faces on the modeler solid. 
    /// </summary>
    /// <param name="body">modeler solid</param>
    /// <param name="holeFaces"></param>
    /// <param name="notchFaces"></param>
    /// <param name="protrusionFaces"></param>
    private static void PreProcess(ISolidBody body, out ICollection<IFace> holeFaces, out ICollection<IFace> notchFaces, out ICollection<IFace> protrusionFaces)
    {
      // COMMENT: the order of the following method call will have profound impact on the feature deleting effect!

      // Delete all the smooth edges mergeable
      DeleteMergeableEdges(body);
      // For holes
      holeFaces = DetectHolesAndNotches(body);

      notchFaces = new List<IFace>();

      protrusionFaces = new List<IFace>();

      // Protrusions and depressions are removed in place; the collections it returns are not used,
      // and notchFaces and protrusionFaces stay empty.
      DeleteProtrusionHelper.DeleteInternalProtrusionsAndDepressions(body, holeFaces, out var protrusions, out var edges);
    }

    /// <summary>
    /// Note that the faces wrapping around the circles.
    /// </summary>
    /// <param name="body">modeler solid</param>
    /// <returns></returns>
    private static ICollection<IFace> DetectHolesAndNotches(ISolidBody body)
    {
      ICollection<IFace> holePlaneFaces = new Set<IFace>();
      double factor = 0.1;

      foreach (var edge in body.Edges)
      {
        // Only manifold edges are examined, with exactly one fin on each side.
        if (edge.Fins.Count == 2)
        {
          var firstFin = CollectionHelper.GetFirstMember(edge.Fins);
          var lastFin = CollectionHelper.GetLastMember(edge.Fins);
          IFace holeFace = null;
          IFace sideFace = null;
          if (!firstFin.Loop.IsOuter)
          {
            holeFace = firstFin.Face;
            sideFace = lastFin.Face;
          }
          else if (!lastFin.Loop.IsOuter)
          {
            holeFace = lastFin.Face;
            sideFace = firstFin.Face;
          }
          // Hole or notch
          if (holeFace != null && sideFace != null && ((sideFace.Area) / (holeFace.Area) <= factor))
          {
            holePlaneFaces.Add(sideFace);
          }
        }
      }
      return holePlaneFaces;
    }

    private static void DeleteMergeableEdges(ISolidBody solidBody)
    {
      ICollection<IEdge> mergeableEdges = new List<IEdge>(solidBody.Edges.Count);
      foreach (var edge in solidBody.Edges)
      {
        if (edge.IsSmooth)
        {
          mergeableEdges.Add(edge);
        }
      }

      if (mergeableEdges.Count > 0)
      {
        // Only edges flagged smooth are passed; nothing is deleted when none exist.
        solidBody.DeleteMergeableEdges(mergeableEdges, null);
      }
    }

    private static ITrimmedCurve SimplifyCurve(ITrimmedCurve inputCurve)
    {
      if (inputCurve == null)
      {
        return inputCurve;
      }

      var spline = inputCurve.GetGeometry<ISpline>();
      if (spline != null)
      {
        Interval outputInterval = default;
        // Get Nurbs curve representation 
        var modelerCurve = spline.GetModelerCurve();

        // Simplify the curve to circular arcs or line segment within max distance deviation
        var output = modelerCurve.Simplify(Accuracy.FitTolerance, ref outputInterval);
        // The result is used only when the spline was replaced by a line or arc; otherwise the
        // original curve is kept.
        if (output != null && !(output is ISpline))
        {
          return new TrimmedCurve(output, outputInterval);
        }
      }
      return inputCurve;
    }

    /// <summary>
    /// Extract the profile curve of a modeler solid by cutting through 25%, 50%, 75% positions along the trajectory, and choose the one with maximum length.
    /// </summary>
    /// <param name="nomFace"></param>
    /// <param name="trajectory"></param>
    /// <param name="comparabiltiyTest"></param>
    /// <param name="takeMiddle"></param>
    /// <returns></returns>
    private static Pair<ITrimmedCurve, IPlane> ExtractProfileCurve(INominalFace nomFace, ITrimmedCurve trajectory, bool comparabiltiyTest, bool takeMiddle = false)
    {
      var testPlanes = new MultiValueDictionary<IPlane, ITrimmedCurve>();
      // Push a plane through the tested point, with the normal as the trajectory's tangent. Section at the bound face to get a profile curve.
      foreach (var testParam in Walk.Over(0.25, 0.50, 0.75))
      {
        var evalResult = trajectory.EvalProportion(testParam);
        // Each cutting plane is normal to the trajectory at 25%, 50% and 75% of its length.
        var plane = new Plane(evalResult.Point, evalResult.Tangent);
        var planarSection = SectionManager.DemandPlanarSection(nomFace.Parent, plane);
        // When multiple cuts exist, the narrowest one would be the one we want. 
        // Notice that this method expensive. 
        // Here is the optimization.
        //  1、Multiple return may caused by tiny feature interval, we should ignore those cut by comparing the nominal trajectory direction.
        if (planarSection.GetCuts(nomFace).Count > 1)
        {
          // When a plane gives several cuts, only those whose distance from the trajectory point
          // stays within five fit tolerances of the face's own distance are kept, which drops cuts
          // through small features elsewhere on the face.
          var closetPoint = nomFace.ProjectPoint(evalResult.Point);
          var distance = Point3D.GetDistanceOfTwoPoints(evalResult.Point, closetPoint);
          foreach (var cut in planarSection.GetCuts(nomFace))
          {
            var projectPoint = cut.Geometry.ProjectPoint(evalResult.Point).Point;
            if (Point3D.GetDistanceOfTwoPoints(evalResult.Point, projectPoint) < (distance + Accuracy.FitTolerance * 5))
            {
              testPlanes.Add(plane, SimplifyCurve(cut.Geometry));
            }
          }
        }
        else if (planarSection.GetCuts(nomFace).Count > 0)
        {
          // Handling straight trajectory sweep.
          testPlanes.Add(plane, SimplifyCurve(planarSection.GetCuts(nomFace)[0].Geometry));
        }
      }

      // No cut at any of the three stations means no profile, so an empty pair is returned and
      // callers check First for null.
      if (testPlanes.KeyCount == 0)
      {
        return default;
      }

      // Case where no profile curve can be extracted.
      if (comparabiltiyTest && !AreSectionsComparable(nomFace, trajectory, testPlanes))
      {
        return default;
      }

      // Find the biggest profile
      var result = default(Pair<ITrimmedCurve, IPlane>);
      var oldSize = 0.0;
      int count = 0;
      foreach (var item in testPlanes)
      {
        // With takeMiddle, the size is reset at the second plane and the loop stops after it, so
        // the longest cut on that plane wins over the first one. This relies on the dictionary
        // keeping insertion order.
        if (count == 1 && takeMiddle) // Take middle loop for extracting ellipse cone
        {
          oldSize = 0;
        }

        foreach (var prof in item.Value)
        {
          if (oldSize < prof.Length)
          {
            oldSize = prof.Length;
            result = new Pair<ITrimmedCurve, IPlane>(prof, item.Key);
          }
        }
        if (count == 1 && takeMiddle) // Take middle loop for extracting ellipse cone
        {
          break;
        }
        count++;
      }

      return result;
    }

    /// <summary>
    /// Check the comparability between sections generated by clip planes perpendicular to the sweep trajectory. 
    /// </summary>
    /// <param name="nomFace"></param>
    /// <param name="trajectory"></param>
    /// <param name="sectionCurves"></param>
    /// <returns></returns>
    private static bool AreSectionsComparable(INominalFace nomFace, ITrimmedCurve trajectory, IMultiValueDictionary<IPlane, ITrimmedCurve> sectionCurves)
    {
      IDictionary<ITrimmedCurve, IPlane> hashProfile = new Dictionary<ITrimmedCurve, IPlane>();
      Comparison<ITrimmedCurve> comparer = (curveA, curveB) => curveA.Length.CompareTo(curveB.Length);
      // The section curve shall be the biggest one.
      foreach (var plane in sectionCurves.Keys)
      {
        var sortedProfileOnPlane = new List<ITrimmedCurve>(sectionCurves.GetValues(plane));
        if (sortedProfileOnPlane.Count == 0)
        {
          continue;
        }

        sortedProfileOnPlane.Sort(comparer);
        // Each plane contributes only its longest cut.
        hashProfile.Add(ListHelper.GetTail(sortedProfileOnPlane), plane);
      }

      // Getting the ideal profile curve, with priority：preserve elbow barrel > preserve elbow torus.
      var curves = new List<ITrimmedCurve>(hashProfile.Keys);
      curves.Sort(comparer);
      // The longest profile over all planes is the reference; every other one is moved onto its
      // plane and sampled at ten evenly spaced points, and any point more than ten fit tolerances
      // from the reference fails the test.
      var idealProfileCurve = ListHelper.GetTail(curves);

      // Two planes with cuts of the same curve object would clash on the key in Add above.
      var idealPlane = hashProfile[idealProfileCurve];

      foreach (var pair in hashProfile)
      {
        if (pair.Key != idealProfileCurve)
        {
          var transformedCurve = TransformProfileAlongTrajectory(trajectory, pair.Key, pair.Value, idealPlane);
          const int check = 10;
          for (int i = 0; i < check; i++)
          {
            var param = (i + 0.0) / (check - 1);
            var point = transformedCurve.EvalProportion(param).Point;
            if (Point3D.GetDistanceOfTwoPoints(point, idealProfileCurve.ProjectPoint(point).Point) > (10 * Accuracy.FitTolerance))
            {
              return false;
            }
          }
        }
      }
      return true;
    }

    /// <summary>
    /// Transform sample profile curve implied from the transverse cut on the trajectory point. 
    /// For checking section comparability and obtaining the ideal profile curve. 
    /// Trajectory direction from the cutting section should be considered.
    /// </summary>
    /// <param name="trajectory"></param>
    /// <param name="profile"></param>
    /// <param name="srcPlane"></param>
    /// <param name="dstPlane"></param>
    public static ITrimmedCurve TransformProfileAlongTrajectory(ITrimmedCurve trajectory, ITrimmedCurve profile, IPlane srcPlane, IPlane dstPlane)
    {
      Direction? trajDirZ = null;
      // A trajectory curve with a frame supplies its Z direction so the plane-to-plane transform
      // keeps a consistent in-plane rotation; others pass null.
      if (trajectory.Curve is IHasFrame dirCurve)
      {
        trajDirZ = dirCurve.DirZ;
      }

      // Align normal direction
      var matrix = Matrix.CreateTransformFromPlaneToPlane(srcPlane, dstPlane, trajDirZ);
      var transformCurve = TrimmedCurve.Create(profile, matrix);
      return transformCurve;
    }

    private static void MergeSweeps(ICollection<SweepInfoAdvance> result, Func<SweepInfoAdvance, SweepInfoAdvance, SweepInfoAdvance> mergeFunc)
    {
      Set<SweepInfoAdvance> removed = new Set<SweepInfoAdvance>();
      Set<SweepInfoAdvance> added = new Set<SweepInfoAdvance>();
      Set<SweepInfoAdvance> tested = new Set<SweepInfoAdvance>();

      foreach (var sweepInfoAdvance in result)
      {
        if (tested.Contains(sweepInfoAdvance))
        {
          continue;
        }
        tested.Add(sweepInfoAdvance);
        var mergedSweepInfo = sweepInfoAdvance;
        bool bNoMerge = false;
        // Keeps merging untested sweeps into the growing one until a full pass merges nothing;
        // intermediate merged results go into removed and are then dropped from added.
        do
        {
          bNoMerge = true;
          foreach (var extraSweepInfo in result)
          {
            if (!tested.Contains(extraSweepInfo))
            {
              var newSweepInfo = mergeFunc(mergedSweepInfo, extraSweepInfo);
              if (newSweepInfo != null)
              {
                removed.Add(mergedSweepInfo);
                removed.Add(extraSweepInfo);
                mergedSweepInfo = newSweepInfo;
                added.Add(mergedSweepInfo);
                tested.Add(extraSweepInfo);
                bNoMerge = false;
              }
            }
          }
        }
        while (!bNoMerge); // break when not merge
      }

      // Removals are applied before additions, so a sweep both merged and produced is never left
      // twice.
      foreach (var item in removed)
      {
        added.Remove(item);
        result.Remove(item);
      }
      foreach (var merged in added)
      {
        result.Add(merged);
      }
    }

    /// <summary>
    /// Merge sweep info between planar faces, due to defining the orientation using normal plane to trajectory.
    /// </summary>
    /// <param name="nomFaceSweep"></param>
    /// <param name="thickness"></param>
    /// <returns></returns>
    private static IEnumerable<SweepInfoAdvance> MergeSweepInfoBetweenFaces(IList<SweepInfo> nomFaceSweep, double? thickness)
    {
      IList<SweepInfoAdvance> result = new List<SweepInfoAdvance>();
      var visited = new Set<int>();
      var copyList = new List<SweepInfo>(nomFaceSweep);
      // Only when every sweep lies on a planar face are the faces taken largest first, and then
      // each merge restarts the scan so the larger face's profile leads.
      var doMergeIfNeed = LargerFaceHasPriority(nomFaceSweep);
      if (doMergeIfNeed)
      {
        copyList.Sort((SweepInfo a, SweepInfo b) => b.Face.ModelerFace.Area.CompareTo(a.Face.ModelerFace.Area));
      }
      for (var i = 0; i < copyList.Count; ++i)
      {
        var originalSweepInfo = copyList[i];
        if (visited.Contains(i))
        {
          continue;
        }
        var mergedSweepInfo = new SweepInfoAdvance(originalSweepInfo.Face, originalSweepInfo);
        var skipLoopBreak = false;
        do
        {
          skipLoopBreak = true;
          for (var j = 0; j < copyList.Count; ++j)
          {
            var sweepInfo = copyList[j];
            if (i != j && !visited.Contains(j))
            {
              // Merge sweep info if the location is identified as connected face. 
              var newSweepInfo = SweepInfoAdvance.MergeProfileByFaceConnectivity(mergedSweepInfo, sweepInfo);
              if (newSweepInfo != null)
              {
                mergedSweepInfo = newSweepInfo;
                // Index i is marked visited only after some merge, so an unmerged sweep is still
                // added once but stays open for later merging.
                visited.Add(i);
                visited.Add(j);
                skipLoopBreak = false;
                if (doMergeIfNeed)
                {
                  break;
                }
              }
            }
          }
        }
        while (!skipLoopBreak);// break when not merge

        result.Add(mergedSweepInfo);
      }
      // Handle normal offset face, it's for sheet which doesn't indicate agaist side face. #8832 #8971
      if (thickness.HasValue && !Geometry.Accuracy.LengthIsZero(thickness.Value))
      {
        var semiThick = Math.Abs(thickness.Value) / 2;
        var length = result.Count;
        for (var i = 0; i < length; i++)
        {
          if (result[i].CreateThickenSweepInfo(semiThick, out var lower, out var upper))
          {
            result[i] = lower;
            result.Add(upper);
          }
        }
      }

      // The order matters: merge by comparable profile, align trajectories, merge by trajectory,
      // then close profiles, and only then filter.
      MergeSweeps(result, SweepInfoAdvance.MergeProfileByComparability);

      // Reshape result
      for (var i = 0; i < result.Count; ++i)
      {
        result[i] = SweepInfoAdvance.AlignTrajectory(result[i]);
      }

      MergeSweeps(result, SweepInfoAdvance.TryMergeTrajectory);

      // Reshape result 2
      for (var i = 0; i < result.Count; ++i)
      {
        var sweep = result[i];
        result[i] = SweepInfoAdvance.TryMakeProfileClosedByConnectInnerOuter(sweep);
        result[i] = SweepInfoAdvance.TryMakeProfileClosedByConnectStartEnd(result[i]);
        result[i] = SweepInfoAdvance.TryMakeProfileClosed(result[i]);
      }

      DeleteUnwantedSweepInfos(ref result);

      return result.Select(s => SweepInfoAdvance.Amend(s));
    }

    /// <summary>
    /// 1st, find holes whose profile in the hole's neighbour faces
    /// 2nd, find a lower level beam which
    /// - It's not closed profile and should be closed. 
    /// - Thickness is comparable.
    /// - Neighbouring nominal faces are conical.
    /// </summary>
    /// <param name="sweepInfos"></param>
    private static void DeleteUnwantedSweepInfos(ref IList<SweepInfoAdvance> sweepInfos)
    {
      var sweepInfoSet = new Set<SweepInfoAdvance>(sweepInfos);
      var removalList = new List<SweepInfoAdvance>();
      // Main loop for finding overlapped concurrent sweep.
      foreach (var baseSweep in sweepInfoSet)
      {
        // A sweep already marked for removal is not used as a base.
        if (removalList.Contains(baseSweep))
        {
          continue;
        }


        var userInterestedEdges = GetPossibleHoleEdges(baseSweep);
        // No need to compare is there are no edges.
        if (userInterestedEdges.Count == 0)
        {
          continue;
        }

        foreach (var extraSweep in sweepInfoSet)
        {
          if (removalList.Contains(extraSweep))
          {
            continue;
          }

          var hashSet = new Set<INominalEdge>();
          foreach (var face in extraSweep.TargetFaces)
          {
            hashSet.AddRange(face.Edges);
          }

          // Remove common edges
          hashSet.RemoveRange(ConnectivityHelper.GetCommonEdges(extraSweep.TargetFaces));
          var edges = NominalHelper.GetModelerEdges(hashSet);
          // A sweep is dropped when its free edges, at least two, all lie on another sweep's inner
          // loops and its faces form a depression, meaning it is the wall of a hole.
          if (edges.Count > 1 && CollectionHelper.ContainsAll(userInterestedEdges, edges) &&
              GeometryHelper.IsDepression(NominalHelper.GetModelerFaces(extraSweep.TargetFaces)))
          {
            removalList.Add(extraSweep);
          }
        }
      }

      sweepInfoSet.RemoveRange(removalList);
      removalList.Clear();

      // 1st force removing extraSweep which profile base check
      var profileOppositeSet = new List<SweepInfoAdvance>();
      var profileClosedNFaceSet = new Set<INominalFace>();
      foreach (var sweep in sweepInfoSet)
      {
        if (sweep.ProfileType == ProfileType.SingleLoop || sweep.ProfileType == ProfileType.MultipleLoop)
        {
          profileOppositeSet.Add(sweep);
          profileClosedNFaceSet.AddRange(sweep.TargetFaces);
        }
      }


      foreach (var sweep in sweepInfoSet)
      {
        if (!profileOppositeSet.Contains(sweep))
        {
          var faces = sweep.TargetFaces;
          // 1st verify a one nonClosed sweep triangle formatted by one planar face
          if (faces.Count == 1 && profileClosedNFaceSet.Contains(faces[0]))
          {
            removalList.Add(sweep);
          }
        }
      }
      sweepInfoSet.RemoveRange(removalList);
      removalList.Clear();

      // 2nd, Found no-closed sweep which profile plane bounded by freeEdges, thickness comparable. Swap primaryFace? Offset Trajectory & More Arcs.
      // Another solution is 
      // openning the profile with the parallel shortest edge
      // Case study needed.
      // Make selection on result or not, depending on the circumstance.
      // Exclude planar faces whose profile set can be opened by smallest divergent planar face.

      var adjFaceSet = ConnectivityHelper.GetAdjacentFaces(profileClosedNFaceSet);

      // Iterates the original list, so sweeps removed in the earlier passes are tested again;
      // removing them twice has no further effect.
      foreach (var sweep in sweepInfos)
      {
        if (removalList.Contains(sweep))
        {
          continue;
        }

        var faces = sweep.TargetFaces;
        ICollection<INominalFace> facesAdjacentSet = new List<INominalFace>();
        foreach (var face in faces)
        {
          if (adjFaceSet.Contains(face))
          {
            facesAdjacentSet.Add(face);
          }
        }

        // A single-face sweep touching a closed-profile sweep is dropped, as is one whose faces
        // are all planar and adjacent to those closed sweeps.
        if (facesAdjacentSet.Count == 1 && faces.Count == 1)
        {
          removalList.Add(sweep);
          continue;
        }

        // simple condition
        // cone faces should be considered
        facesAdjacentSet = CollectionHelper.Filter(facesAdjacentSet, nomFace => nomFace.ModelerFace.SurfaceType == SurfaceType.Plane);

        if (facesAdjacentSet.Count == faces.Count)
        {
          removalList.Add(sweep);
        }
      }
      sweepInfoSet.RemoveRange(removalList);
      removalList.Clear();

      sweepInfos = new List<SweepInfoAdvance>(sweepInfoSet);
    }

    /// <summary>
    /// Filter the inner loop edge for sweep info with target faces.
    /// </summary>
    /// <param name="sweep"></param>
    /// <returns></returns>
    private static ICollection<IEdge> GetPossibleHoleEdges(SweepInfoAdvance sweep)
    {
      Set<IEdge> edges = new Set<IEdge>();

      foreach (var nomFace in sweep.TargetFaces)
      {
        foreach (var loop in nomFace.ModelerFace.Loops)
        {
          if (!loop.IsOuter)
          {
            edges.AddRange(loop.Edges);
          }
        }
      }
      return edges;
    }

    private static bool LargerFaceHasPriority(IList<SweepInfo> nomFaceSweep)
    {
      foreach (var sweep in nomFaceSweep)
      {
        if (sweep.Face.ModelerFace.SurfaceType != SurfaceType.Plane)
        {
          return false;
        }
      }
      return true;
    }
  }
}
