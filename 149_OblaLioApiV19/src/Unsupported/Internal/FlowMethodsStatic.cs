/*
 * Exposes geometry operations through a remote static service: silhouette edges, extrusions,
 * planar section bodies trimmed against an existing body, curve sweeps, parameter curves, plane
 * detection, sketch gap search and repair, lofting, surface extension, edge replacement, marching
 * to a face's extreme point, and tessellation bounding boxes. Most public methods follow one path:
 * check cheap arguments on the calling side, then run a lambda through RemoteObject.Result with a
 * chosen access mode and thread. Inside, API objects are unwrapped to geometry and modeler
 * objects, the modeler does the work, and results are wrapped back. Created bodies are added to
 * the inherited NewBodies list, and gap repair runs as a command built from the private
 * FixGapsCommand class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.AddInLibrary;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using Accuracy = OblaLio.Api.V19.Geometry.Accuracy;
using BoxUV = OblaLio.Api.V19.Geometry.BoxUV;
using Direction = OblaLio.Api.V19.Geometry.Direction;
using ITrimmedCurve = OblaLio.Api.V19.Geometry.ITrimmedCurve;
using Line = OblaLio.Geometry.Line;
using Matrix = OblaLio.Api.V19.Geometry.Matrix;
using Plane = OblaLio.Api.V19.Geometry.Plane;
using Surface = OblaLio.Api.V19.Geometry.Surface;
using TrimmedCurve = OblaLio.Api.V19.Geometry.TrimmedCurve;
using LineSegment = OblaLio.Geometry.LineSegment;

namespace OblaLio.Api.V19.Unsupported.Internal {
  using OblaLio.Api.V19.Modeler;

  internal class FlowMethodsStatic : RemoteStatic {
    /// <summary>
    /// Only the plane's DirZ is passed to the modeler, so the plane's origin has no effect on which
    /// silhouette edges come back.
    /// </summary>
    public ICollection<ITrimmedCurve> GetSilhouetteEdges(DesignFace desFace, Plane plane) {
      return RemoteObject.Result(
        RemoteObject.Access.Read, RemoteObject.UseThread.Any,
        () => {
          INominalFace face = DesignFace.Unwrap("desFace", desFace);
          OblaLio.Geometry.IPlane geomPlane = Plane.Unwrap("plane", plane);
          return TrimmedCurve.Wrap(face.ModelerFace.GetSilhouetteEdges(geomPlane.DirZ));
        });
    }

    /// <summary>
    /// Zero distance is rejected before any remote work, using Accuracy.LengthIsZero rather than an
    /// exact comparison. A negative distance is allowed and sweeps against the profile plane's
    /// normal.
    /// </summary>
    public Body ExtrudeProfileForFlow(Profile profile, double distance) {
      Argument.ObjectIsNotNull("profile", profile);
      if (Accuracy.LengthIsZero(distance))
        throw new System.ArgumentException("Distance cannot be zero.", "distance");
      return RemoteObject.Result(
        RemoteObject.Access.Write, RemoteObject.UseThread.Any,
        () => {
          // The plane is unwrapped under the argument name "profile", so an error from it names
          // the profile and not its plane.
          OblaLio.Geometry.IPlane geomPlane = Plane.Unwrap("profile", profile.Plane);
          ICollection<OblaLio.Geometry.ITrimmedCurve> geomCurves = TrimmedCurve.Unwrap("profile", profile.Boundary);
          // The profile boundary is turned into a planar section body, which is then swept along a
          // single straight path.
          ISolidBody section = BodyStatic.CreateSection(geomPlane, geomCurves, true, true, true);
          // The path runs from the plane origin along DirZ scaled by distance. For example, origin
          // (0,0,0), DirZ (0,0,1) and distance 10 give a segment ending at (0,0,10).
          ICollection<OblaLio.Geometry.ITrimmedCurve> pathCurves = CollectionHelper.Collection((OblaLio.Geometry.ITrimmedCurve) new LineSegment(geomPlane.Origin, geomPlane.Origin + distance * geomPlane.DirZ));
          ISolidBody result = BodyStatic.SweepAlongPath(section, pathCurves);
          NewBodies.Add(result);
          return Body.Wrap(result);
        });
    }

    /// <summary>
    /// Unlike ExtrudeProfileForFlow, no section is built here: the given body itself is swept. The
    /// plane only supplies the start point and direction of the straight path.
    /// </summary>
    public Body ExtrudeSurfaceForFlow(Body surface, Plane plane, double distance) {
      Argument.ObjectIsNotNull("surface", surface);
      if (Accuracy.LengthIsZero(distance)) {
        throw new System.ArgumentException("Distance cannot be zero.", "distance");
      }
      return RemoteObject.Result(
        RemoteObject.Access.Write, RemoteObject.UseThread.Any,
        () => {
          OblaLio.Geometry.IPlane geomPlane = Plane.Unwrap("profile", plane);
          ISolidBody geomSurface = Body.Unwrap("surface", surface);
          ICollection<OblaLio.Geometry.ITrimmedCurve> pathCurves = CollectionHelper.Collection((OblaLio.Geometry.ITrimmedCurve) new LineSegment(geomPlane.Origin, geomPlane.Origin + distance * geomPlane.DirZ));
          ISolidBody result = BodyStatic.SweepAlongPath(geomSurface, pathCurves);
          NewBodies.Add(result);
          return Body.Wrap(result);
        });
    }

    /// <summary>
    /// The section is computed from the unwrapped body, plane and curves by CreateSectionForFlow,
    /// then recorded in NewBodies and wrapped.
    /// </summary>
    public Body CreatePlanarBodyForFlow(Body originalBody, Plane plane, ICollection<ITrimmedCurve> profile) {
      return RemoteObject.Result(
        RemoteObject.Access.Read, RemoteObject.UseThread.Any,
        () => {
          ISolidBody geomBody = Body.Unwrap("originalBody", originalBody);
          OblaLio.Geometry.IPlane geomPlane = Plane.Unwrap("plane", plane);
          ICollection<OblaLio.Geometry.ITrimmedCurve> geomProfile = TrimmedCurve.Unwrap("profile", profile);
          ISolidBody result = CreateSectionForFlow(geomBody, geomPlane, geomProfile);
          NewBodies.Add(result);
          return Body.Wrap(result);
        });
    }

    /// <summary>
    /// Sweeps each curve from offset 0.0 to distance along dir. GroupSheets then collects the swept
    /// sheets into bodies, so the result can hold more than one body.
    /// </summary>
    public ICollection<Body> ExtrudeCurves(ICollection<ITrimmedCurve> curves, Direction dir, double distance) {
      return RemoteObject.Result(
        RemoteObject.Access.Read, RemoteObject.UseThread.Any,
        () => {
          OblaLio.Geometry.Direction geomDirection = Direction.Unwrap("dir", dir);
          ICollection<OblaLio.Geometry.ITrimmedCurve> geomCurves = TrimmedCurve.Unwrap("curves", curves);
          // Both vertex tables start empty and are handed to SweepCurves. Nothing in this method
          // reads them afterwards.
          IMultiValueDictionary<OblaLio.Geometry.ITrimmedCurve, IEdge> endVertexTable = new MultiValueDictionary<OblaLio.Geometry.ITrimmedCurve, IEdge>();
          IMultiValueDictionary<OblaLio.Geometry.ITrimmedCurve, IEdge> oppositeEndVertexTable = new MultiValueDictionary<OblaLio.Geometry.ITrimmedCurve, IEdge>();
          ICollection<ISolidBody> result = PullHelper.GroupSheets(ModelerPullHelper.SweepCurves(geomCurves, geomDirection, 0.0, distance, endVertexTable, oppositeEndVertexTable));
          NewBodies.AddRange(result);
          return Body.Wrap(result);
        });
    }

    /// <summary>
    /// Returns the surface's U parameter curve taken at the given v value. The curve is wrapped and
    /// nothing else is done to it.
    /// </summary>
    public ITrimmedCurve GetUParamCurve(Surface surface, double v) {
      return RemoteObject.Result(
        RemoteObject.Access.Read, RemoteObject.UseThread.Any,
        () => TrimmedCurve.Wrap(Surface.Unwrap("surface", surface).GetUParamCurve(v)));
    }

    /// <summary>
    /// Returns the mirror of GetUParamCurve: the V parameter curve taken at the given u value.
    /// </summary>
    public ITrimmedCurve GetVParamCurve(Surface surface, double u) {
      return RemoteObject.Result(
        RemoteObject.Access.Read, RemoteObject.UseThread.Any,
        () => TrimmedCurve.Wrap(Surface.Unwrap("surface", surface).GetVParamCurve(u)));
    }

    public Plane GetPlaneFromCurves(ICollection<ITrimmedCurve> trimmedCurves) {
      return RemoteObject.Result(
        RemoteObject.Access.Read, RemoteObject.UseThread.Any,
        () => {
          OblaLio.Geometry.IPlane plane;
          // IsPlanarSet decides whether the curves are coplanar and supplies their plane. When
          // they are not coplanar the method returns null instead of throwing.
          if (!OblaLio.Geometry.TrimmedCurve.IsPlanarSet(TrimmedCurve.Unwrap("trimmedCurves", trimmedCurves), out plane))
            return null;
          return Plane.Wrap(plane);
        });
    }

    /// <summary>
    /// Reports where gaps lie without changing anything: every gap contributes all of its end
    /// points, in the order FindGaps returns the gaps.
    /// </summary>
    public ICollection<Point> GetRepairableSketchPoints(ICollection<DesignCurve> desCurves, double tolerance, Plane plane) {
      return RemoteObject.Result(
        RemoteObject.Access.Read, RemoteObject.UseThread.Any,
        () => {
          ICollection<ISketchCurve> collection = DesignCurve.Unwrap("desCurves", desCurves);
          OblaLio.Geometry.IPlane geomPlane = Plane.Unwrap("plane", plane);
          return Point.Wrap(this.FindGaps(collection, tolerance, geomPlane));
        });
    }

    /// <summary>
    /// Returns true only when gap repair actually changed at least one curve and the fix command
    /// was executed. Otherwise it returns false.
    /// </summary>
    public bool RepairSketchCurves(ICollection<DesignCurve> desCurves, double tolerance, Plane plane) {
      return RemoteObject.Result(
        RemoteObject.Access.Read, RemoteObject.UseThread.Any,
        () => {
          ICollection<ISketchCurve> geomCurves = DesignCurve.Unwrap("desCurves", desCurves);
          OblaLio.Geometry.IPlane geomPlane = Plane.Unwrap("plane", plane);
          return this.FixGaps(geomCurves, tolerance, geomPlane);
        });
    }

    public Surface CreateLoft(IList<ICollection<ITrimmedCurve>> profiles, bool periodic, bool ruled) {
      Argument.ObjectIsNotNull("profiles", profiles);
      // An open loft needs at least two profiles and a periodic loft at least three. For example,
      // periodic with two profiles throws here, before any remote call.
      if (profiles.Count < (periodic ? 3 : 2)) {
        throw new System.ArgumentException("Insufficient number of profiles supplied.", nameof(profiles));
      }
      return RemoteObject.Result(
        RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => {
          IList<ICollection<OblaLio.Geometry.ITrimmedCurve>> geomProfiles = ListHelper.ConvertAll(profiles,
            profile => {
              // Null and empty profiles are only caught inside the lambda, on the main thread,
              // while the profiles are converted.
              if (profile == null) throw new System.ArgumentException("Null profile.");
              if (profile.Count == 0) throw new System.ArgumentException("Empty profile.");
              return TrimmedCurve.Unwrap("profiles", profile);
            });

          List<ICollection<OblaLio.Geometry.ITrimmedCurve>> profilesForLoft = new List<ICollection<OblaLio.Geometry.ITrimmedCurve>>();
          foreach (ICollection<OblaLio.Geometry.ITrimmedCurve> curveSet in geomProfiles) {
            bool? isPeriodic;
            double tolerance = OblaLio.Geometry.Accuracy.FitTolerance;
            // Chains the profile's curves into composite curves, passing the squared fit tolerance
            // as the join tolerance. isPeriodic reports whether the chain closes.
            ICollection<CompositeCurve> compositeCurveSet = CompositeCurveHelper.Create(curveSet, tolerance * tolerance, out isPeriodic);
            // More than one composite curve means the profile's curves do not join into a single
            // chain.
            if (compositeCurveSet.Count > 1) {
              throw new System.ArgumentException("disjoint profile curves.");
            }
            CompositeCurve compositeCurve = CollectionHelper.GetFirstMember(compositeCurveSet);
            // The chain must be G1 continuous and concatenate into one smooth curve, because the
            // loft gets exactly one curve per profile.
            if (!compositeCurve.CheckTrimmedCurvesG1Continuity()) {
              throw new System.ArgumentException("The profiles are unsuitable for lofting.");
            }
            OblaLio.Geometry.ITrimmedCurve wholeSmoothCurve;
            if (!compositeCurve.TryComputeConcatenatedSmoothCurve(tolerance, out wholeSmoothCurve)) {
              throw new System.ArgumentException("The profiles are unsuitable for lofting.");
            }

            // Only a chain reported as periodic is reversed. A null or false isPeriodic keeps the
            // curve's orientation.
            if (isPeriodic.HasValue && isPeriodic.Value) {
              wholeSmoothCurve = OblaLio.Geometry.TrimmedCurve.ReverseTrimmedCurve(wholeSmoothCurve);
            }
            List<OblaLio.Geometry.ITrimmedCurve> profile = new List<OblaLio.Geometry.ITrimmedCurve>() { wholeSmoothCurve };
            profilesForLoft.Add(profile);
          }

          // The loft body is disposed by the using block. Only the surface of its face is wrapped
          // and returned, and a null body or any face count other than one throws.
          using (ISolidBody body = DefaultModeler.Modeler.CreateModel().LoftProfiles(profilesForLoft, null, periodic, ruled, true)) {
            if (body == null) throw new System.ArgumentException("The profiles are unsuitable for lofting.");
            ICollection<IFace> faces = body.Faces;

            if (faces.Count != 1)
              throw new System.ArgumentException("Lofting given profiles do not result in single surface.");
            return Surface.Wrap(faces.GetFirstMember().Surface);
          }
        });
    }

    private bool FixGaps(ICollection<ISketchCurve> sketchCurves, double tolerance, OblaLio.Geometry.IPlane plane) {
      // Maps each trimmed curve back to its sketch curve, because gap fixing reports its changes
      // keyed by trimmed curve. Sketch curves sharing one trimmed curve collapse to the last one
      // listed.
      Dictionary<OblaLio.Geometry.ITrimmedCurve, ISketchCurve> curveTable = new Dictionary<OblaLio.Geometry.ITrimmedCurve, ISketchCurve>();
      foreach (ISketchCurve sketchCurve in sketchCurves) {
        curveTable[sketchCurve.TrimmedCurve] = sketchCurve;
      }
      ICollection<FixCurveGapsHelper.Gap> gaps = FixCurveGapsHelper.FindGaps(curveTable.Keys.ToArray(), tolerance, plane, true, null);
      ModifiedCurveTable curveChanges = new ModifiedCurveTable();
      // FixGaps' out value is discarded. Each replaced curve is recorded against its sketch curve
      // for the command.
      foreach (KeyValuePair<OblaLio.Geometry.ITrimmedCurve, OblaLio.Geometry.ITrimmedCurve> pair in FixCurveGapsHelper.FixGaps(gaps, plane, out _)) {
        curveChanges.Add(curveTable[pair.Key], pair.Value);
      }

      if (!curveChanges.Any()) return false;
      // The command runs against the active interaction window, and its Apply applies the
      // collected curve changes.
      this.ExecuteCommand(new FixGapsCommand(InteractionWindow.ActiveWindow, curveChanges));
      return true;
    }

    /// <summary>
    /// Runs the same gap search as FixGaps with the same flags, but returns the gap end points
    /// instead of modifying curves.
    /// </summary>
    private ICollection<OblaLio.Geometry.Point3D> FindGaps(ICollection<ISketchCurve> sketchCurves, double tolerance, OblaLio.Geometry.IPlane plane) {
      ICollection<FixCurveGapsHelper.Gap> gaps = FixCurveGapsHelper.FindGaps(sketchCurves.Select((sketchCurve => sketchCurve.TrimmedCurve)).ToArray(), tolerance, plane, true, null);
      List<OblaLio.Geometry.Point3D> points = new List<OblaLio.Geometry.Point3D>();
      foreach (FixCurveGapsHelper.Gap gap in gaps) {
        points.AddRange(gap.EndPoints.Select((endPoint => endPoint.Point)));
      }

      return points;
    }

    /// <summary>
    /// Wraps a ModifiedCurveTable as a fix command with fixed display names. Apply hands the table
    /// to SketchCurveModificationCommand.DoModification as an ApplyExtent modification in the
    /// window's root context.
    /// </summary>
    private class FixGapsCommand : FixCommand {
      private readonly ModifiedCurveTable table;

      public FixGapsCommand(IInteractionWindow window, ModifiedCurveTable table) : base(window) {
        this.table = table;
      }

      public override string NameSingular {
        get { return "Fix Gap"; }
      }

      public override string NamePlural {
        get { return "Fix Gaps"; }
      }

      public override string ProgressMessage {
        get { return "Fixing Gaps"; }
      }

      public override void Apply() {
        SketchCurveModificationCommand.DoModification(this.Window.RootContext, this.Window.RootContext, "",
          SketchCommandType.ApplyExtent, this.table);
      }
    }

    private static ISolidBody CreateSectionForFlow(ISolidBody originalBody, OblaLio.Geometry.IPlane plane,
      IEnumerable<OblaLio.Geometry.ITrimmedCurve> profile) {
      // Starts from a square planar sheet spanning -500 to 500 in both U and V of the plane, which
      // is large enough to hold the profile.
      ISolidBody geomBody = DefaultModeler.Modeler.CreateModel().CreateSheet(plane, new OblaLio.Geometry.BoxUV(new OblaLio.Geometry.ParamUV(-500.0, -500.0), new OblaLio.Geometry.ParamUV(500.0, 500.0)));
      // This edge is taken before imprinting, so it belongs to the square's outer border. After
      // imprinting, its face is the region between that border and the profile.
      IEdge edge = geomBody.Edges.GetFirstMember<IEdge>();
      foreach (OblaLio.Geometry.ITrimmedCurve trimmedCurve in profile) {
        // Faces are copied before imprinting because imprinting splits faces and would change the
        // collection being iterated.
        foreach (IFace modelerFace in geomBody.Faces.Copy<IFace>())
          modelerFace.ImprintCurve(trimmedCurve, null);
      }

      // A sheet border edge has exactly one face, so GetSingleMember finds the outer region.
      IFace face1 = edge.Faces.GetSingleMember<IFace>();
      // The adjacent faces are read before the outer region is deleted, while the adjacency still
      // exists.
      ICollection<IFace> adjacentFaces = face1.AdjacentFaces;
      geomBody.DeleteFaces(new IFace[1] {face1}, null);
      List<IFace> faces2 = new List<IFace>();
      // Among the faces left after deleting the outer region, those not adjacent to it are tested
      // against originalBody, and the ones that miss it are deleted. DeleteMergeableTopology then
      // merges what remains.
      GetInnermostFaces(originalBody, adjacentFaces, faces2);
      if (faces2.Any()) geomBody.DeleteFaces(faces2, null);
      geomBody.DeleteMergeableTopology(null);
      return geomBody;
    }

    /// <summary>
    /// Scans every face of the body owning the first outer face; an empty outerFaces makes First()
    /// throw. Faces in outerFaces are skipped.
    /// </summary>
    private static void GetInnermostFaces(ISolidBody originalBody, ICollection<IFace> outerFaces, ICollection<IFace> innermostFaces) {
      foreach (IFace face in outerFaces.First().Body.Faces) {
        if (!outerFaces.Contains(face)) {
          // The face is sampled at the middle of its parameter range. That point is used only if
          // it lies on the trimmed face, since a face with holes may not contain it.
          ISurfaceEvaluation eval = face.EvalProportion(0.5, 0.5);
          if (face.ContainsPoint(eval.Point)) {
            Line ray = new Line(eval.Point, eval.Normal);
            // A face is added when a line through the sample point along its normal does not
            // select originalBody within the length accuracy.
            if (!originalBody.IsGeometrySelected(ray, null,
              OblaLio.Geometry.Accuracy.LengthAccuracy)) innermostFaces.Add(face);
          }
        }
      }
    }

    /// <summary>
    /// Directions are checked as non-zero and perpendicular before the remote call. On failure
    /// extremePoint is set back to origin and the method returns false.
    /// </summary>
    public bool MarchToExtremity(Face face, Point origin, Direction toExtreme, Direction tangent, out Point extremePoint) {
      Argument.ObjectIsNotNull("face", face);
      Argument.DirectionIsNotZero("toExtreme", toExtreme);
      Argument.DirectionIsNotZero("tangent", tangent);
      Argument.DirectionsArePerpendicular("toExtreme", toExtreme, "tangent", tangent);

      // result is seeded from origin so it has a value before FindExtremePoint overwrites it.
      OblaLio.Geometry.Point3D result = Point.Unwrap("Origin", origin);
      if (RemoteObject.Result(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, () =>
        FindExtremePoint(Face.Unwrap("face", face), Point.Unwrap("origin", origin), Direction.Unwrap("toExtreme", toExtreme), Direction.Unwrap("tangent", tangent), out result))) {
        extremePoint = Point.Wrap(result);
        return true;
      }
      extremePoint = origin;
      return false;
    }

    /// <summary>
    /// Walks across the face toward toExtreme. It first cuts a copy of the face at the origin, then
    /// repeatedly asks the copy for its extreme point and turns the marching direction to follow
    /// the surface normal. It gives up after ten steps without converging.
    /// </summary>
    private static bool FindExtremePoint(IFace face, OblaLio.Geometry.Point3D origin, OblaLio.Geometry.Direction toExtreme, OblaLio.Geometry.Direction tangent, out OblaLio.Geometry.Point3D extremePoint) {
      OblaLio.Geometry.Point3D currentPoint = origin;
      extremePoint = currentPoint;

      OblaLio.Geometry.Direction currentNormal = face.ProjectPointToSurface(origin).Normal;
      OblaLio.Geometry.Direction vector = OblaLio.Geometry.Direction.Cross(toExtreme, tangent);
      // reversed records whether the face normal at the origin points against toExtreme × tangent.
      // Later directions rebuilt from tangent × normal are flipped to keep the original sense.
      bool reversed = OblaLio.Geometry.Vector.Dot(currentNormal, vector) < 0.0;
      ISolidBody modelerBody = face.Body as ISolidBody;
      if (modelerBody == null) return false;

      using (new ModelerTransaction()) {
        // The face is copied into its own body, so cutting and separating never touch the caller's
        // body. The copy is disposed when the block ends.
        using (ISolidBody modelerBody1 = modelerBody.CopyFaces(CollectionHelper.Collection(face))) {
          IModel model = DefaultModeler.Modeler.CreateModel();
          OblaLio.Geometry.Plane section = new OblaLio.Geometry.Plane(currentPoint, toExtreme);
          using (ISolidBody plane = model.CreateSheet(section)) {
            modelerBody1.ImprintFaces(modelerBody1.Faces, plane, null, null);
            if (modelerBody1.Faces.Count > 1) {
              Set<IFace> faces = new Set<IFace>();
              foreach (IFace modelerFace in modelerBody1.Faces) {
                OblaLio.Geometry.Point3D center = modelerFace.GetCenterOfMass();
                // A face's center lies behind the cut plane when the vector from it to its
                // projection points along toExtreme. For example, with toExtreme (1,0,0), a plane
                // at x=0 and a center at x=-2, the vector is (2,0,0), the dot product is 2, and
                // that face is separated off and disposed.
                if (OblaLio.Geometry.Vector.Dot(new OblaLio.Geometry.Vector(center, section.ProjectPoint(center).Point), toExtreme) > 0.0)
                  faces.Add(modelerFace);
              }

              modelerBody1.SeparateFaces(faces, null).Dispose();
            }
          }
          int step = 0;
          bool converged = false;
          do {
            ++step;
            OblaLio.Geometry.Point3D extremePoint1;
            // The boolean result of TryGetExtremePoint is not checked; extremePoint1 is used as
            // returned.
            modelerBody1.TryGetExtremePoint(toExtreme, tangent, currentNormal, out extremePoint1);
            OblaLio.Geometry.Direction normal = face.ProjectPointToSurface(extremePoint1).Normal;
            double magnitude = (extremePoint1 - currentPoint).Magnitude;
            currentPoint = extremePoint1;
            // Convergence means the latest step moved no more than FitTolerance. Only then is
            // currentPoint reported.
            if (magnitude <= OblaLio.Geometry.Accuracy.FitTolerance) {
              converged = true;
              break;
            }
            currentNormal = normal;
            // The new marching direction is tangent x normal, which stays perpendicular to the
            // caller's tangent. Flipping it when reversed keeps it pointing the way the original
            // toExtreme did.
            toExtreme = OblaLio.Geometry.Direction.Cross(tangent, currentNormal);
            if (reversed)
              toExtreme = -toExtreme;
          } while (step < 10);
          if (!converged) return false;
          extremePoint = currentPoint;
          return true;
        }
      }
    }
    
    
    /// <summary>
    /// Runs ReplaceEdgeWorker on the main thread with permitted write access.
    /// </summary>
    public bool ReplaceEdge(DesignFace face, DesignEdge edge, DesignEdge target) {
      return RemoteObject.Result(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, () => this.ReplaceEdgeWorker(face, edge, target));
    }
    
    /// <summary>
    /// Gives the edge the untrimmed curve of target while leaving the face's own surface in place,
    /// then returns whether ReplaceFaceGeometry succeeded. The body is unwrapped from the face's
    /// parent.
    /// </summary>
    public bool ReplaceEdgeWorker(DesignFace desFace, DesignEdge desEdge, DesignEdge target) {
      INominalBody body = DesignBody.Unwrap("desBody", (desFace.Parent));
      INominalFace face = DesignFace.Unwrap("desFace", desFace);
      INominalEdge edge = DesignEdge.Unwrap("desEdge", desEdge);
      OblaLio.Geometry.ISurface geometry = face.GetGeometry<OblaLio.Geometry.ISurface>();
      NominalFaceGeometry faceGeom = new NominalFaceGeometry(face, geometry);
      INominalEdge t = DesignEdge.Unwrap("target", target);
      
      OblaLio.Modeler.IEdge modelerEdge = edge.ModelerEdge;
      OblaLio.Geometry.ICurve curve = t.TrimmedCurve.Curve;
      var edgeEvalPoint = edge.TrimmedCurve.EvalProportion(0.5);
      ICurveEvaluation curveParamAtEvalPoint = t.TrimmedCurve.ProjectPoint(edgeEvalPoint.Point);
      // Orientation comes from comparing tangents at the edge's midpoint and at its projection
      // onto target. For example, (1,0,0) against (-1,0,0) gives a dot product of -1, so the edge
      // geometry is reversed.
      bool reversed = Accuracy.LengthIsNegative(OblaLio.Geometry.Vector.Dot(edgeEvalPoint.Derivative.Direction.UnitVector, curveParamAtEvalPoint.Derivative.Direction.UnitVector));
      
      EdgeGeometry edgeGeom = new EdgeGeometry(modelerEdge, curve, reversed);
      ICollection<NominalFaceGeometry> hitCollection = new List<NominalFaceGeometry> () {faceGeom};
      ICollection<IEdgeGeometry> edgeCollection = new List<IEdgeGeometry> {edgeGeom};
      ICollection<INominalBody> result;
      // All four modification options are passed as false, and the output bodies are not used.
      return FaceRelationship.ReplaceFaceGeometry(body, hitCollection, edgeCollection, new ModificationOptions(false, false, false, false), out result).Success;
    }

    public Surface ExtendModelerSurface(Surface surface, BoxUV bounds, bool extendLinearly) {
      Argument.ObjectIsNotNull("surface", surface);
      return RemoteObject.Result(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main,
        () => {
          // Only surfaces that unwrap to IModelerSurface can be extended. Any other kind throws
          // inside the lambda.
          OblaLio.Geometry.IModelerSurface geomSurface = Surface.Unwrap("surface", surface) as OblaLio.Geometry.IModelerSurface;
          if (geomSurface == null) {
            throw new System.ArgumentException("Surface must be modeler surface.");
          }
          OblaLio.Geometry.BoxUV geomBounds = BoxUV.Unwrap("bounds", bounds);
          return Surface.Wrap(geomSurface.Extend(geomBounds, extendLinearly));
        });
    }

    public OblaLio.Api.V19.Geometry.Box GetTessellationBoundingBox(DesignBody desBody, Matrix trans, bool tight) {
      return RemoteObject.Result(
        RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => {
          OblaLio.Geometry.Box box;
          IBodyDisplay bodyDisplay = GraphicsSceneContext.GetBodyDisplay(DesignBody.Unwrap("desBody", desBody));
          // Faceting is ensured first, because both boxes below are read from the body's display
          // mesh.
          bodyDisplay.EnsureBodyFaceting();
          OblaLio.Geometry.Matrix geomTrans = Matrix.Unwrap("trans", trans);
          // With an identity matrix the display's bounding box is returned and tight is ignored.
          // Any other transform goes through GetMeshBox, which honours tight.
          if (geomTrans.IsIdentity) {
            box = bodyDisplay.BoundingBox;
          }
          else {
            box = bodyDisplay.GetMeshBox(geomTrans, tight);
          }

          return OblaLio.Api.V19.Geometry.Box.Wrap(box);
        });
    }
  }
}
