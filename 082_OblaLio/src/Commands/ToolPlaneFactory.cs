/*
 * Chooses the plane a tool should work in from the user's selection, and turns a selected object
 * into curves for sectioning. The two TryGet methods first ask GetRawSectionPlane for a plane
 * defined by a single picked object. If that gives nothing, they fall back to
 * CreatePlaneFromSelection, which tries PlaneFactory and then planes tangent to picked cylindrical
 * faces. The secondary-selection variant then turns the plane about its own normal so that its X
 * axis follows a picked line. Every member is static and no state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
  public static class ToolPlaneFactory
  {
    public static IPlane TryGetSectionPlane(ICollection<SelectionPoint> selectionPoints, IPlane sectionPlaneHint = null)
    {
      IPlane sectionPlane = null;
      if (selectionPoints.Count == 1)
      {
        IEvaluation target = selectionPoints.First().Target;
        IMeshPoint iMeshPoint = target as IMeshPoint;
        // The raw single-object plane is skipped only for an interior mesh point touching at least
        // three facets; such a pick goes straight to the selection-based fallback.
        if (iMeshPoint == null || iMeshPoint.Code != MeshPointCode.Interior || iMeshPoint.Facets.Count < 3)
        {
          sectionPlane = GetRawSectionPlane(target, sectionPlaneHint);
        }
      }
      // This also runs when the raw lookup returned null, so a single pick can still produce a
      // plane from PlaneFactory or the cylinder tangency logic.
      if (sectionPlane == null && selectionPoints.Count > 0)
      {
        sectionPlane = CreatePlaneFromSelection(selectionPoints);
      }
      return sectionPlane;
    }

    public static IPlane TryGetSectionPlaneWithSecondarySelection(ICollection<SelectionPoint> selectionPoints, ICollection<SelectionPoint> secondarySelection)
    {
      IPlane iPlane = null;
      if (selectionPoints.Count == 1)
      {
        SelectionPoint selectionPoint = selectionPoints.First();
        iPlane = GetRawSectionPlane(selectionPoint.Target, null);
      }
      if (iPlane == null && selectionPoints.Count > 0)
      {
        iPlane = CreatePlaneFromSelection(selectionPoints);
      }
      if (iPlane != null && secondarySelection.Count == 1)
      {
        SelectionPoint selectionPoint2 = secondarySelection.First();
        ILine lineFromObject = LineFactory.GetLineFromObject(selectionPoint2.Target);
        if (lineFromObject != null)
        {
          Direction direction = lineFromObject.Direction;
          // Projecting the line direction into the plane keeps the normal fixed; a line parallel
          // to the normal projects to zero and leaves the plane unchanged.
          Direction direction2 = direction.RemoveComponent(iPlane.DirZ);
          if (!direction2.IsZero)
          {
            // The origin is kept, X becomes the projected line direction and Y is Z cross X, so
            // the new plane has the same normal as before.
            iPlane = new Plane(iPlane.Origin, direction2, Vector.Cross(iPlane.DirZ, direction2).Direction);
          }
        }
      }
      return iPlane;
    }

    public static IPlane GetRawSectionPlane(IEvaluation section, IPlane sectionPlaneHint = null)
    {
      if (section == null)
      {
        return null;
      }
      // With that flag set, a mesh point whose code lies strictly between None and Wildcard and
      // whose N0 is non-zero supplies its own plane before any other lookup.
      if (LegacyHelper.ReverseEngineeringFeatures && section is IMeshPoint { Code: > MeshPointCode.None and < MeshPointCode.Wildcard } iMeshPoint && !iMeshPoint.N0.IsZero)
      {
        return iMeshPoint.Plane;
      }
      IPlane planeFromObject = PlaneFactory.GetPlaneFromObject(section);
      // When PlaneFactory finds no plane, the fallbacks are tried in a fixed order and the first
      // match wins: sketch curve, annotation view, framed evaluation, reference image, then a face
      // whose edges are coplanar.
      if (planeFromObject == null)
      {
        if (section is ISketchCurve iSketchCurve)
        {
          if (iSketchCurve.Parent is ISketch iSketch)
          {
            return iSketch.Plane;
          }
          // The hint is used only for a curve it actually contains and only when that curve has no
          // neighbours.
          if (sectionPlaneHint != null && sectionPlaneHint.ContainsCurve(iSketchCurve.TrimmedCurve) && !PlaneFactory.TrimmedCurveHasNeighbors(iSketchCurve))
          {
            return sectionPlaneHint;
          }
          if (TrimmedCurve.IsPlanarSet(CollectionHelper.Create(iSketchCurve.TrimmedCurve), out IPlane plane))
          {
            return plane;
          }
        }
        if (section is IAnnotationView iAnnotationView)
        {
          return iAnnotationView.GetViewCrossSectionPlaneOrSheetPlane();
        }
        if (section is IFramedEvaluation iFramedEvaluation)
        {
          // A datum found on the object or its parents takes priority over the object's own frame.
          IDatum parentOrSelf = iFramedEvaluation.GetParentOrSelf<IDatum>();
          if (parentOrSelf != null)
          {
            return parentOrSelf.Plane;
          }
          IFrame frame = iFramedEvaluation.Frame;
          if (frame == null)
          {
            return null;
          }
          // Without a datum, the plane is the frame's XY plane at the frame origin.
          return new Plane(frame.Origin, frame.DirX, frame.DirY);
        }
        if (section is IRefImage iRefImage)
        {
          return iRefImage.ImageSurface.GetGeometry<IPlane>();
        }
        if (section.GetHasGeometry<IModelerSurface>() != null && section is INominalFace iNominalFace)
        {
          // An empty edge list or non-coplanar edges fall through to the final null.
          ICollection<ITrimmedCurve> collection = iNominalFace.Edges.ConvertAll((INominalEdge ne) => (ITrimmedCurve)ne.ModelerEdge);
          IPlane plane2 = null;
          if (collection.Any() && TrimmedCurve.IsPlanarSet(collection, out plane2))
          {
            return plane2;
          }
        }
        return null;
      }
      // Design faces get the plane moved or flipped to match the modeler face, and a face without
      // a modeler face yields null.
      if (section is IDesignFace nomFace)
      {
        return CenterPlaneOnFace(nomFace, planeFromObject);
      }
      return planeFromObject;
    }

    private static IPlane CenterPlaneOnFace(IDesignFace nomFace, IPlane plane)
    {
      OblaLio.Modeler.IFace modelerFace = nomFace.ModelerFace;
      if (modelerFace == null)
      {
        return null;
      }
      // On the legacy path the origin is left where PlaneFactory put it and only X is flipped for
      // a reversed face; flipping X while keeping Y reverses the normal.
      if (LegacyBehavior.IsLegacy(1.16))
      {
        if (modelerFace.IsReversed)
        {
          return new Plane(plane.Origin, -plane.DirX, plane.DirY);
        }
        return plane;
      }
      // Otherwise the origin moves to the face point at parameter proportions 0.5, 0.5.
      Point3D point = modelerFace.EvalProportion(0.5, 0.5).Point;
      Direction dirX = plane.DirX;
      if (modelerFace.IsReversed)
      {
        dirX = -dirX;
      }
      return new Plane(point, dirX, plane.DirY);
    }

    public static IPlane CreatePlaneFromSelection(ICollection<SelectionPoint> selectionPoints)
    {
      // The cylinder tangency fallback is reached only when PlaneFactory returns null for the
      // picked evaluations.
      return PlaneFactory.CreatePlaneFromObjects(SelectionPoint.Evaluations(selectionPoints)) ?? GetPlaneTangentToCylinders(selectionPoints);
    }

    private static IPlane GetPlaneTangentToCylinders(ICollection<SelectionPoint> selectionPoints)
    {
      // Tangency planes are built from one or two picks only.
      if (selectionPoints.Count > 2)
      {
        return null;
      }
      // The dictionary keeps faces with axis geometry and their pick points, and the list keeps a
      // centered plane for any pick that has one, including the same pick.
      IDictionary<IDesignFace, Point3D> dictionary = new Dictionary<IDesignFace, Point3D>();
      ICollection<IPlane> collection = new List<IPlane>();
      foreach (SelectionPoint selectionPoint in selectionPoints)
      {
        IPlane centeredPlaneFromObject = PlaneFactory.GetCenteredPlaneFromObject(selectionPoint.Target);
        if (centeredPlaneFromObject != null)
        {
          collection.Add(centeredPlaneFromObject);
        }
        if (!(selectionPoint.Target is IDesignFace iDesignFace))
        {
          continue;
        }
        OblaLio.Modeler.IFace modelerFace = iDesignFace.ModelerFace;
        if (modelerFace != null && modelerFace.GetGeometry<IHasAxisGeometry>() != null)
        {
          Point3D? point3D = selectionPoint.ApproximatePoint;
          if (point3D.HasValue)
          {
            // A face picked a second time keeps only its latest pick point.
            dictionary[iDesignFace] = point3D.Value;
          }
        }
      }
      // A single pick on an axis face gives the plane tangent to that face at the pick point.
      if (dictionary.Count == 1 && selectionPoints.Count == 1)
      {
        KeyValuePair<IDesignFace, Point3D> firstEntry = DictionaryHelper.GetFirstEntry(dictionary);
        return GetTangentPlane(firstEntry.Key, firstEntry.Value);
      }
      // This handles one axis face together with one centered plane. It applies only when the
      // plane's normal is perpendicular to the cylinder axis within the angle accuracy.
      if (dictionary.Count == 1 && collection.Count == 1)
      {
        KeyValuePair<IDesignFace, Point3D> firstEntry = DictionaryHelper.GetFirstEntry(dictionary);
        ICylinder surface = firstEntry.Key.ModelerFace.GetSurface<ICylinder>();
        IPlane iPlane = collection.First();
        if (iPlane != null && surface != null && Math.Abs(Vector.Dot(iPlane.Direction, surface.Axis.Direction)) < Accuracy.AngleAccuracy)
        {
          // Four candidate offsets of one radius, along ± the plane normal and ± the in-plane
          // perpendicular, give tangent planes that are either parallel or perpendicular to the
          // picked plane.
          Direction direction = Vector.Cross(surface.Axis.Direction, iPlane.Direction).Direction;
          Vector[] offsets = new Vector[4]
          {
            iPlane.Direction * surface.Radius,
            -iPlane.Direction * surface.Radius,
            direction * surface.Radius,
            -direction * surface.Radius
          };
          double nearestDistance = 0.0;
          Vector? nearestOffset = null;
          foreach (Vector offset in offsets)
          {
            // The nearest candidate is measured from the cylinder origin. With the axis along X,
            // normal +Z and radius 2, the candidates are (0,0,±2) and (0,∓2,0), and a pick near
            // the top selects (0,0,2).
            double distance = (firstEntry.Value - (surface.Origin + offset)).Magnitude;
            if (!nearestOffset.HasValue || distance < nearestDistance)
            {
              nearestDistance = distance;
              nearestOffset = offset;
            }
          }
          // The chosen offset is added to the pick point's projection on the axis, so the plane
          // touches the cylinder at the pick's position along the axis and faces outward.
          return new Plane(surface.Axis.ProjectPoint(firstEntry.Value).Point + nearestOffset.Value, nearestOffset.Value.Direction);
        }
      }
      else if (dictionary.Count == 2)
      {
        // Two distinct axis faces lead to a plane tangent to both cylinders.
        IDesignFace key = dictionary.Keys.First();
        IDesignFace key2 = dictionary.Keys.Last();
        return GetTangentPlane(key, dictionary[key], key2, dictionary[key2]);
      }
      return null;
    }

    private static IPlane GetTangentPlane(IDesignFace nomFace, Point3D point)
    {
      // The plane passes through the pick point itself, not through its projection, and takes the
      // surface normal found at that projection.
      ISurfaceEvaluation iSurfaceEvaluation = nomFace.ModelerFace.ProjectPointToSurface(point);
      return new Plane(point, iSurfaceEvaluation.Normal);
    }

    private static IPlane GetTangentPlane(IDesignFace nomFaceA, Point3D pickPointA, IDesignFace nomFaceB, Point3D pickPointB)
    {
      ICylinder surface = nomFaceA.ModelerFace.GetSurface<ICylinder>();
      if (surface == null)
      {
        return null;
      }
      ICylinder surface2 = nomFaceB.ModelerFace.GetSurface<ICylinder>();
      if (surface2 == null)
      {
        return null;
      }
      ILine axis = surface.Axis;
      ILine axis2 = surface2.Axis;
      // Non-parallel axes give no common tangent plane here.
      if (!axis.Direction.IsParallelTo(axis2.Direction))
      {
        return null;
      }
      // Both circles lie in one cross-section, taken through face A's midpoint and carried to axis
      // B by projection.
      Point3D point3D = axis.ProjectPoint(nomFaceA.ModelerFace.MidPoint()).Point;
      Point3D point2 = axis2.ProjectPoint(point3D).Point;
      ITrimmedCurve trimmedCurveA = TrimmedCurve.Create(new Circle(point3D, axis.Direction, surface.Radius));
      ITrimmedCurve trimmedCurveB = TrimmedCurve.Create(new Circle(point2, axis2.Direction, surface2.Radius));
      // The pick points' parameters on the circles tell the tangency helper which of the possible
      // tangent lines to choose.
      ParamPoint cornerA = new ParamPoint(trimmedCurveA, trimmedCurveA.ProjectPoint(pickPointA).Param);
      TangencyHelper.TangentTicket tangentTicket = new TangencyHelper.TangentTicket(cornerA);
      ParamPoint cornerB = new ParamPoint(trimmedCurveB, trimmedCurveB.ProjectPoint(pickPointB).Param);
      TangencyHelper.TangentTicket tangentTicket2 = new TangencyHelper.TangentTicket(cornerB);
      if (TangencyHelper.GetTangentPosition(ref tangentTicket, ref tangentTicket2))
      {
        Point3D resultPoint = tangentTicket.ResultPoint;
        Point3D resultPoint2 = tangentTicket2.ResultPoint;
        // A third point one unit along axis A makes the plane contain both tangent points and the
        // axis direction.
        Point3D point3 = resultPoint + 1.0 * axis.Direction;
        return Plane.Create(resultPoint, resultPoint2, point3);
      }
      return null;
    }

    public static IPlane GetArbitraryPlaneThroughAxis(ILine line)
    {
      // The plane contains the line: X is the line direction and Y is perpendicular to it, with
      // the rotation about the line left arbitrary.
      Direction direction = line.Direction.ArbitraryPerpendicular;
      return new Plane(line.Origin, line.Direction, Vector.Cross(direction, line.Direction).Direction);
    }

    public static ICollection<ITrimmedCurve> GetCurvesFromObjectRespectingSectioning(IInteractionContext context, IEvaluation eval)
    {
      switch (eval)
      {
        case INominalFace iNominalFace:
          // A face gives cross-section curves only while a sketching plane is active, and
          // otherwise gives an empty collection.
          if (context.SketchingPlane != null)
          {
            return SelectionHelper.GetCrossSectionCurves(context, iNominalFace);
          }
          return EmptyCollection<ITrimmedCurve>.Default;
        case ISegment iSegment:
          return SelectionHelper.GetCrossSectionCurves(context, iSegment);
        case IDatumBase iDatumBase:
          if (!iDatumBase.IsDeleted)
          {
            return context.ActiveGraphics.GetDatumSection(iDatumBase);
          }
          // A deleted datum breaks out of the switch and is then handled like any other object,
          // through the point lookup.
          break;
        case IMeshPoint iMeshPoint:
          return CollectionHelper.Create(iMeshPoint.HitPointCurve);
      }
      Point3D? pointFromObject = PlaneFactory.GetPointFromObject(eval);
      if (pointFromObject.HasValue)
      {
        IPlane sketchingPlane = context.SketchingPlane;
        // A point that lies off the active sketching plane gives no curves.
        if (sketchingPlane != null && !sketchingPlane.ContainsPoint(pointFromObject.Value))
        {
          return EmptyCollection<ITrimmedCurve>.Default;
        }
        // Any other point becomes a single degenerate point curve.
        return CollectionHelper.Create(TrimmedCurve.Create(new PointGeometryCurve(pointFromObject.Value)));
      }
      return EmptyCollection<ITrimmedCurve>.Default;
    }
  }
}
