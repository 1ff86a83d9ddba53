/*
 * Groups datum targets from one root part into a feature and derives from them a datum feature
 * simulator geometry (cylinder, sphere, plane or ellipse) and distances to a datum reference
 * frame. TryCreate maps occurrence targets to their masters, builds a definition in the root part
 * and evaluates it in that part's context. DatumTargets resolves the definition's monikers lazily
 * into the datumTargets field, which Update and RecordUpdateState clear so that the next read
 * re-resolves. TryGetGeometry checks a fixed sequence of target patterns and keeps the first match
 * in the cached geometry fields. The two simulator helpers reset and refill
 * cachedDatumAxisTargetsSets as a side effect, and TryGetDatumAxisTargetsSets reads that field.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Geometry;

namespace OblaLio
{
  /// <summary>
  /// A feature whose nominal faces and geometry come only from the datum targets its definition
  /// refers to by moniker; targets that fail to resolve or are no longer alive are dropped.
  /// </summary>
  public class DatumTargetSetFeature : Feature, IDatumTargetSetFeature
  {
    /// <summary>
    /// Returns false with a null result when any input target is not alive or when the targets
    /// resolve to different root part masters. For example, two targets on one part and a third on
    /// another part fail at the third target. On success the feature is evaluated in the root
    /// part's context and then mapped into the first input's occurrence, if the first input is an
    /// occurrence.
    /// </summary>
    public static bool TryCreate(ICollection<IDatumTarget> datumTargetsIn, out IDatumTargetSetFeature datumTargetSetFeature)
    {
      Argument.IsNotNull("datumTargetsIn", datumTargetsIn);
      Argument.IsGreaterThan("datumTargetsIn", datumTargetsIn.Count, 0);
      Argument.IsNotNull("datumTargetsIn", datumTargetsIn.First());

      datumTargetSetFeature = null;
      // A single dead target rejects the whole set before any master lookup is done.
      if (datumTargetsIn == null || datumTargetsIn.Any((f) => (!NominalHelper.IsAlive(f))))
        return false;

      IPart rootPart = null;
      IOccurrence occurrence = null;
      List<IDatumTarget> datumTargetsMasters = new List<IDatumTarget>();

      foreach (IDatumTarget datumTargetOcc in datumTargetsIn)
      {
        // Each input is reduced to its master, so the definition always refers to master targets,
        // whatever occurrence they were picked in.
        IDatumTarget datumTargetMaster = Occurrence.GetMaster(datumTargetOcc);
        if (rootPart == null)
        {
          // The first target fixes the root part. Every later target must report the same root
          // part master, or the loop returns false with the output still null.
          rootPart = Part.GetRootPartMaster(datumTargetMaster);
          // Only the first input supplies the occurrence used for mapping at the end. If it is not
          // an IOccurrence, the result stays at master level.
          occurrence = datumTargetOcc as IOccurrence;
        }
        else if (rootPart != Part.GetRootPartMaster(datumTargetMaster))
        {
          return false;
        }
        datumTargetsMasters.Add(datumTargetMaster);
      }

      // A null master for the first target rejects the set, so no definition is built.
      if (datumTargetsMasters.First() == null)
      {
        return false;
      }

      // The definition lives in the root part's definition and holds the master targets in input
      // order. The evaluation context comes from casting the root part to IEvaluation.
      DatumTargetSetFeatureDef datumTargetSetFeatureDef = new DatumTargetSetFeatureDef(rootPart.Definition, datumTargetsMasters.ToArray());
      datumTargetSetFeature = datumTargetSetFeatureDef.GetEvaluation(((IEvaluation)rootPart).Context);
      if (occurrence != null)
      {
        // Maps the master-level feature into the same occurrence as the first input, so the caller
        // gets a result in the context it passed in.
        datumTargetSetFeature = occurrence.GetEquivalentOccurrence(datumTargetSetFeature);
      }

      return true;
    }

    /// <summary>
    /// Instances are created through the definition's evaluation, which passes the evaluation
    /// context and the owning definition.
    /// </summary>
    protected internal DatumTargetSetFeature(IEvalContext context, IFeatureDef def) : base(context, def)
    {
    }

    /// <summary>
    /// Hides the base Definition with a typed view. The cast assumes the definition is always an
    /// IDatumTargetSetFeatureDef.
    /// </summary>
    public new IDatumTargetSetFeatureDef Definition => (IDatumTargetSetFeatureDef)base.Definition;

    /// <summary>
    /// Guards against re-entry while recording. Update, called below when a target is deleted, may
    /// lead back into this method, and the flag makes such calls return at once.
    /// </summary>
    private bool recordUpdateStateInProgress = false;
    /// <summary>
    /// Declared with new rather than override, so this version runs only when the call goes through
    /// this type's static type. Calls through a base reference reach the base method.
    /// </summary>
    public new void RecordUpdateState(IUpdateState state)
    {
      if (recordUpdateStateInProgress)
      {
        return;
      }

      try
      {
        recordUpdateStateInProgress = true;
        base.RecordUpdateState(state);

        // Records the parent and every body of the parent as dependencies, so a change in any of
        // them shows up in this feature's update state.
        state.AddState(Parent.UpdateState);
        foreach (INominalBody body in Parent.Bodies)
        {
          state.AddState(body.UpdateState);
        }

        bool deleted = false;

        // Reads the cached field rather than DatumTargets, so recording never triggers moniker
        // resolution. If targets were never resolved, only the parent and its bodies are recorded.
        if (datumTargets != null)
        {
          foreach (IDatumTarget datumTarget in datumTargets)
          {
            if (datumTarget != null)
            {
              if (datumTarget.IsDeleted)
              {
                deleted = true;
              }
              else
              {
                state.AddState(datumTarget.UpdateState);
              }
            }
          }
        }

        // A deleted cached target makes the cache out of date. Update drops it, so the next
        // DatumTargets read resolves the monikers again without the deleted target.
        if (deleted)
        {
          Update();
        }
      }
      finally
      {
        // Runs even when recording throws, so one failure does not make later calls return at
        // once.
        recordUpdateStateInProgress = false;
      }
    }

    /// <summary>
    /// Resolved, alive targets in moniker order; null means not yet resolved. The second field
    /// holds the ordered target groups found by the simulator helpers: two lists for two rings of
    /// points, one list for a set of lines.
    /// </summary>
    List<IDatumTarget> datumTargets = null;
    List<IDatumTarget>[] cachedDatumAxisTargetsSets = null;

    public override void Update()
    {
      // Alive cached targets are updated before the cache is dropped, so they refresh their own
      // state too.
      base.Update();

      if (datumTargets != null)
      {
        foreach (IDatumTarget datumTarget in datumTargets)
        {
          if (NominalHelper.IsAlive(datumTarget))
          {
            datumTarget.Update();
          }
        }
      }

      // Clearing both caches forces DatumTargets and the axis target sets to be rebuilt on next
      // use.
      datumTargets = null;
      cachedDatumAxisTargetsSets = null;
    }

    public sealed override IOccurrence CreateOccurrence(IInstance instance)
    {
      // The cast assumes every instance given here is an ITransformInstance. The occurrence wraps
      // this feature.
      return new DatumTargetSetFeatureOcc((ITransformInstance)instance, this);
    }

    public IEnumerable<IDatumTarget> DatumTargets
    {
      get
      {
        CheckUpdate();
        // Built on first enumeration. A deleted feature caches an empty, non-null list, which
        // stays empty until Update clears it.
        if (datumTargets == null)
        {
          datumTargets = new List<IDatumTarget>();
          if (!IsDeleted)
          {
            foreach (IMoniker<IDatumTarget> monikerDatumTarget in Definition.DatumTargetsMonikers)
            {
              IDatumTarget datumTarget = monikerDatumTarget.Resolve(Context);
              // Monikers that do not resolve to an alive target are skipped, so the count can fall
              // below the moniker count; IsValid relies on that difference.
              if (NominalHelper.IsAlive(datumTarget))
              {
                datumTargets.Add(datumTarget);
              }
            }
          }
        }
        // Because the getter is an iterator, no resolution happens when the property is read. It
        // runs when enumeration starts.
        foreach (IDatumTarget datumTarget in datumTargets)
        {
          yield return datumTarget;
        }
        yield break;
      }
    }

    public override IEnumerable<INominalFace> NominalFaces
    {
      get
      {
        CheckUpdate();
        // Faces are collected once and kept in first-seen order without duplicates. For example,
        // three targets on two faces give two faces.
        if (nominalFaces == null)
        {
          nominalFaces = new List<INominalFace>();
          foreach (IDatumTarget datumTarget in DatumTargets)
          {
            if (NominalHelper.IsAlive(datumTarget))
            {
              INominalFace face = datumTarget.Face;
              if (NominalHelper.IsAlive(face) && !nominalFaces.Contains(face))
              {
                nominalFaces.Add(face);
              }
            }
          }
        }
        foreach (INominalFace nominalFace in nominalFaces)
        {
          yield return nominalFace;
        }
        yield break;
      }
    }

    public override int NominalFacesCount
    {
      // Counts by fully enumerating NominalFaces on every call.
      get { return NominalFaces.Count(); }
    }

    public override bool IsValid
    {
      get
      {
        // True only when every moniker resolved to an alive target. For example, four monikers
        // with one deleted target give 3 versus 4, which is false.
        return Definition.DatumTargetsMonikers.Count() == DatumTargets.Count();
      }
    }

    /// <summary>
    /// When nothing is cached, the two-ring helper runs first and the line-set helper only if that
    /// fails. Each helper sets the cache to null on entry, so the last helper to run decides the
    /// result. The cylinder output is discarded; only the cached groups are returned.
    /// </summary>
    public bool TryGetDatumAxisTargetsSets(out List<IDatumTarget>[] datumAxisTargetsSets)
    {
      ICylinder cylinder;
      // This datum feature result is computed and stored in IDatumTargetSetFeature even if in fact it's no simulator, because is too much similar with simulator criteria.
      if (cachedDatumAxisTargetsSets == null && !TryGetDatumFeatureSimulatorUsingTwoDatumTargetSets(out cylinder))
      {
        TryGetDatumFeatureSimulatorUsingDatumTargetLinesSet(out cylinder);
      }

      // The groups stay cached until Update clears them, so repeated calls do not recompute.
      datumAxisTargetsSets = cachedDatumAxisTargetsSets;
      return (cachedDatumAxisTargetsSets != null);
    }

    /// <summary>
    /// Computes the geometry once and keeps it in cachedGeometry. A single target gives a cylinder
    /// for a line or a circle, and a sphere at the attachment point otherwise. Several targets try
    /// the two-ring helper, then the line-set helper, then pair rules based on the first two
    /// targets. If no rule matches, false is returned and the next call tries again.
    /// </summary>
    public override bool TryGetGeometry(out IGeometry geometry)
    {
      geometry = null;
      // A feature that is no longer alive returns false without touching the cache.
      if (!NominalHelper.IsAlive(this))
        return false;

      CheckUpdate();
      if (cachedGeometry == null)
      {
        // A local snapshot that shadows the field, so the indexing below works on a stable list.
        List<IDatumTarget> datumTargets = new List<IDatumTarget>(DatumTargets);
        if (datumTargets.Count > 0)
        {
          if (datumTargets.Count == 1)
          {
            //RFS
            IDatumTargetLine datumTargetLine = datumTargets[0] as IDatumTargetLine;
            IDatumTargetCircle datumTargetCircle = datumTargets[0] as IDatumTargetCircle;
            if (datumTargetLine != null)
            {
              LineSegment lineSegment;
              if (datumTargetLine.TryGetLineSegment(out lineSegment))
              {
                // The axis passes through the segment start, pointing from its end toward its
                // start. Every simulator built in this method uses the fixed radius 1.0.
                cachedCylinder = new Cylinder(lineSegment.StartPoint, (lineSegment.StartPoint - lineSegment.EndPoint).Direction, 1.0);
                cachedGeometry = cachedCylinder;
              }
            }
            else if (datumTargetCircle != null)
            {
              ICircle circle;
              if (datumTargetCircle.TryGetCircle(out circle))
              {
                // A circle target gives a cylinder on the circle's axis through its center.
                cachedCylinder = new Cylinder(circle.Origin, circle.Direction, 1.0);
                cachedGeometry = cachedCylinder;
              }
            }
            else
            {
              Point3D point;
              if (datumTargets[0].TryGetAttachmentPoint(out point))
              {
                cachedSphere = new Sphere(point, 1.0);
                cachedGeometry = cachedSphere;
              }
            }
          }
          else if (TryGetDatumFeatureSimulatorUsingTwoDatumTargetSets(out cachedCylinder))
          {
            cachedGeometry = cachedCylinder;
          }
          else if (TryGetDatumFeatureSimulatorUsingDatumTargetLinesSet(out cachedCylinder))
          {
            cachedGeometry = cachedCylinder;
          }
          else
          {
            // Fallback rules that read only the first two targets, even when more are present.
            // oneFace requires every target to share the first target's face.
            bool oneFace = datumTargets.All((dt) => { return (dt.Face == datumTargets[0].Face); });
            // Null unless the first target's face is cylindrical.
            ICylinder arrayAxe = datumTargets[0].Face.GetGeometry<ICylinder>();
            IDatumTargetLine datumTargetLine;
            LineSegment lineSegment;
            // Each line is null when its target is not a line target or its segment cannot be
            // obtained.
            ILine line0 = (datumTargetLine = datumTargets[0] as IDatumTargetLine) != null && datumTargetLine.TryGetLineSegment(out lineSegment) ? new Line(lineSegment.Origin, lineSegment.Direction) : null;
            ILine line1 = (datumTargetLine = datumTargets[1] as IDatumTargetLine) != null && datumTargetLine.TryGetLineSegment(out lineSegment) ? new Line(lineSegment.Origin, lineSegment.Direction) : null;
            // Cone collapsing applies only when all targets share one cylindrical face and the
            // first two are usable lines.
            if (oneFace && arrayAxe != null && line0 != null && line1 != null)
            {
              // Lines parallel to each other and to the cylinder axis give a median center only
              // when there are exactly two targets. With more targets, no geometry is set.
              if (line0.Direction.IsParallelTo(line1.Direction) && line0.Direction.IsParallelTo(arrayAxe.Direction))
              {
                if (datumTargets.Count == 2)
                {
                  // Datum feature simulator: Median Center (Cone Collapsing).
                  Point3D p0 = line0.Origin;
                  // Example: line0 starts at (0,0,0) and line1 runs along z through (4,0,0). Then
                  // p1 is (4,0,0), distance is 4, direction is +x and origin is (2,0,0), the
                  // midpoint between the lines.
                  Point3D p1 = line1.ProjectPoint(p0).Point;
                  double distance = (p1 - p0).Magnitude;
                  Direction direction = (p1 - p0).Direction;
                  Point3D origin = p0 + distance / 2 * direction;
                  cachedEllipse = new Ellipse(origin, direction, Vector.Cross(line0.Direction, direction).Direction, 1.0, 1.0);
                  cachedGeometry = cachedEllipse;
                }
              }
              else if (line0.Direction.IsPerpendicularTo(arrayAxe.Direction))
              {
                if (line1.Direction.IsPerpendicularTo(arrayAxe.Direction))
                {
                  // Datum feature simulator: Median Plane (Cone Collapsing).
                  Direction normal = Vector.Cross(line0.Direction, line1.Direction).Direction;
                  Plane direction1LinePlane = new Plane(line0.Origin, normal);
                  ITrimmedCurve frontLine1 = Line.ProjectToPlane(line1, new Interval(0, 1), direction1LinePlane);
                  Line newLine1 = new Line(frontLine1.StartPoint, (frontLine1.StartPoint - frontLine1.EndPoint).Direction);
                  Point3D intersectionPoint;
                  double angleBetween;
                  if (CurvesHelper.TryIntersectLines(line0, newLine1, out intersectionPoint) == LineIntersection.OK
                    && Vector.TryGetAngleBetween(line0.Direction, newLine1.Direction, out angleBetween))
                  {
                    line0 = new Line(intersectionPoint, line0.Direction);
                    // Rotating line0's direction by minus half the angle between the lines gives
                    // their bisector. For example, lines at 90 degrees give a bisector at 45
                    // degrees from each.
                    Matrix rotation = Matrix.CreateRotationAboutAxis(new Line(intersectionPoint, normal), -angleBetween / 2);
                    Line result = new Line(intersectionPoint, rotation * line0.Direction);
                    // Both ellipse axes lie in the plane of the two lines; xAxis is perpendicular
                    // to the bisector.
                    Direction xAxis = Vector.Cross(normal, result.Direction).Direction;
                    Direction yAxis = Vector.Cross(normal, xAxis).Direction;
                    cachedEllipse = new Ellipse(intersectionPoint, xAxis, yAxis, 1.0, 1.0);
                    cachedGeometry = cachedEllipse;
                  }
                }
              }
            }
            else
            {
              // Reached when the cone-collapsing conditions fail. Dispatches on the kinds of the
              // first two targets: line, circle or other.
              IDatumTargetLine drtLine0 = datumTargets[0] as IDatumTargetLine;
              IDatumTargetCircle drtArc0 = datumTargets[0] as IDatumTargetCircle;
              IDatumTargetLine drtLine1 = datumTargets[1] as IDatumTargetLine;
              IDatumTargetCircle drtArc1 = datumTargets[1] as IDatumTargetCircle;
              if (drtLine0 != null && drtLine1 != null)
              {
                LineSegment lineSegment0;
                LineSegment lineSegment1;
                if (drtLine0.TryGetLineSegment(out lineSegment0) && drtLine1.TryGetLineSegment(out lineSegment1))
                {
                  line0 = new Line(lineSegment0.Origin, lineSegment0.Direction);
                  line1 = new Line(lineSegment1.Origin, lineSegment1.Direction);
                  // Non-parallel lines give a mid-plane using the same projection and bisector
                  // steps as above. Its normal is perpendicular to the bisector, so the plane
                  // contains the bisector and the normal of the two lines.
                  if (!line0.Direction.IsParallelTo(line1.Direction))
                  {
                    // Datum feature simulator: DrtLine1minus0 & DrtLine1 Bestfit (Mid-Plane).
                    Direction normal = Vector.Cross(line0.Direction, line1.Direction).Direction;
                    Plane direction1LinePlane = new Plane(line0.Origin, normal);
                    ITrimmedCurve frontLine1 = Line.ProjectToPlane(line1, new Interval(0, 1), direction1LinePlane);
                    Line newLine1 = new Line(frontLine1.StartPoint, (frontLine1.StartPoint - frontLine1.EndPoint).Direction);
                    Point3D intersectionPoint;
                    double angleBetween;
                    if (CurvesHelper.TryIntersectLines(line0, newLine1, out intersectionPoint) == LineIntersection.OK
                      && Vector.TryGetAngleBetween(line0.Direction, newLine1.Direction, out angleBetween))
                    {
                      line0 = new Line(intersectionPoint, line0.Direction);
                      Matrix rotation = Matrix.CreateRotationAboutAxis(new Line(intersectionPoint, normal), -angleBetween / 2);
                      Line result = new Line(intersectionPoint, rotation * line0.Direction);
                      cachedPlane = new Plane(intersectionPoint, Vector.Cross(normal, result.Direction).Direction);
                      cachedGeometry = cachedPlane;
                    }
                  }
                  else if (Line.Coincident(line0, line1))
                  {
                    // Datum feature simulator: DrtLine1minus0 & DrtLine1 Bestfit (Min Max Shaft).
                    cachedCylinder = new Cylinder(lineSegment0.StartPoint, (lineSegment0.StartPoint - lineSegment0.EndPoint).Direction, 1.0);
                    cachedGeometry = cachedCylinder;
                  }
                  else if (NominalFacesCount == 1)
                  {
                    // Datum feature simulator: DrtLine1minus0 & DrtLine1 Bestfit (Min Max Plane).
                    cachedPlane = Plane.Create(lineSegment0.StartPoint, lineSegment0.EndPoint, lineSegment1.StartPoint);
                    cachedGeometry = cachedPlane;
                  }
                  else
                  {
                    IDatumTarget datumTarget0 = datumTargets[0];
                    IDatumTarget datumTarget1 = datumTargets[1];
                    // The casts assume each target's face implements IGeometric. Only whether each
                    // face is planar affects the branch taken below.
                    IGeometric geometric0 = (IGeometric)datumTarget0.Face;
                    IGeometric geometric1 = (IGeometric)datumTarget1.Face;
                    IPlane plane0 = geometric0.GetGeometry<IPlane>();
                    ISphere sphere0 = geometric0.GetGeometry<ISphere>();
                    ICylinder cylinder0 = geometric0.GetGeometry<ICylinder>();
                    IPlane plane1 = geometric1.GetGeometry<IPlane>();
                    ISphere sphere1 = geometric1.GetGeometry<ISphere>();
                    ICylinder cylinder1 = geometric1.GetGeometry<ICylinder>();
                    if (plane0 != null)
                    {
                      if (plane1 != null)
                      {
                        // Coincident or parallel face planes give the first face's plane.
                        // Otherwise the plane through three segment points is used.
                        if (Plane.Coincident(plane0, plane1))
                        {
                          cachedPlane = plane0;
                          cachedGeometry = cachedPlane;
                        }
                        else if (plane0.Direction.IsParallelTo(plane1.Direction))
                        {
                          cachedPlane = plane0;
                          cachedGeometry = cachedPlane;
                        }
                        else
                        {
                          cachedPlane = Plane.Create(lineSegment0.StartPoint, lineSegment0.EndPoint, lineSegment1.StartPoint);
                          cachedGeometry = cachedPlane;
                        }
                      }
                      else
                      {
                        // Datum feature simulator: DrtLine1minus0 & DrtLine1 Bestfit (Min Max Plane) // case 1: plane + sphere
                        // Datum feature simulator: DrtLine1minus0 & DrtLine1 Bestfit (Min Max Plane) // case 1: plane + cylinder
                        cachedPlane = Plane.Create(lineSegment0.StartPoint, lineSegment0.EndPoint, lineSegment1.StartPoint);
                        cachedGeometry = cachedPlane;
                      }
                    }
                    else
                    {
                      // Datum feature simulator: DrtLine1minus0 & DrtLine1 Bestfit (Min Max Plane) // case 1: sphere + sphere
                      // Datum feature simulator: DrtLine1minus0 & DrtLine1 Bestfit (Min Max Plane) // case 1: sphere + cylinder
                      // Datum feature simulator: DrtLine1minus0 & DrtLine1 Bestfit (Min Max Plane) // case 1: cylinder + sphere
                      cachedPlane = Plane.Create(lineSegment0.StartPoint, lineSegment0.EndPoint, lineSegment1.StartPoint);
                      cachedGeometry = cachedPlane;
                    }
                  }
                }
              }
              else if (drtArc0 != null && drtArc1 != null)
              {
                ICircle circle0;
                ICircle circle1;
                if (drtArc0.TryGetCircle(out circle0) && drtArc1.TryGetCircle(out circle1))
                {
                  line0 = new Line(circle0.Origin, circle0.Direction);
                  line1 = new Line(circle1.Origin, circle1.Direction);
                  // Coincident circle axes give a cylinder on the first circle's axis.
                  if (Line.Coincident(line0, line1))
                  {
                    // Datum feature simulator: DrtArc0 & DrtArc1 Bestfit (Min Max Shaft).
                    cachedCylinder = new Cylinder(circle0.Origin, circle0.Direction, 1.0);
                    cachedGeometry = cachedCylinder;
                  }
                  else if (line0.IntersectsOrCoincidentTo(line1))
                  {
                    // Datum feature simulator: DrtArc0 & DrtArc1 Bestfit (Mid-Plane).
                    cachedPlane = new Plane(line0.Origin, Vector.Cross(line0.Direction, line1.Direction).Direction);
                    cachedGeometry = cachedPlane;
                  }
                }
              }
              else if (drtLine0 != null && drtLine1 == null && drtArc1 == null)
              {
                LineSegment lineSegment0;
                Point3D point1;
                if (drtLine0.TryGetLineSegment(out lineSegment0) && datumTargets[1].TryGetAttachmentPoint(out point1))
                {
                  line0 = new Line(lineSegment0.Origin, lineSegment0.Direction);
                  if (line0.ContainsPoint(point1))
                  {
                    // Datum feature simulator: DrtLine1minus0 & Drt1 Bestfit (Min Max Shaft), being Drt1 a point.
                    cachedCylinder = new Cylinder(lineSegment0.StartPoint, (lineSegment0.StartPoint - lineSegment0.EndPoint).Direction, 1.0);
                    cachedGeometry = cachedCylinder;
                  }
                  else
                  {
                    IDatumTarget datumTarget0 = datumTargets[0];
                    IDatumTarget datumTarget1 = datumTargets[1];
                    IGeometric geometric0 = (IGeometric)datumTarget0.Face;
                    IGeometric geometric1 = (IGeometric)datumTarget1.Face;
                    IPlane plane0 = geometric0.GetGeometry<IPlane>();
                    ISphere sphere0 = geometric0.GetGeometry<ISphere>();
                    ICylinder cylinder0 = geometric0.GetGeometry<ICylinder>();
                    IPlane plane1 = geometric1.GetGeometry<IPlane>();
                    ISphere sphere1 = geometric1.GetGeometry<ISphere>();
                    ICylinder cylinder1 = geometric1.GetGeometry<ICylinder>();
                    if (plane0 != null)
                    {
                      if (plane1 != null)
                      {
                        if (Plane.Coincident(plane0, plane1))
                        {
                          cachedPlane = plane0;
                          cachedGeometry = cachedPlane;
                        }
                        else if (plane0.Direction.IsParallelTo(plane1.Direction))
                        {
                          cachedPlane = plane0;
                          cachedGeometry = cachedPlane;
                        }
                        else
                        {
                          cachedPlane = Plane.Create(lineSegment0.StartPoint, lineSegment0.EndPoint, point1);
                          cachedGeometry = cachedPlane;
                        }
                      }
                      else
                      {
                        // Datum feature simulator: DrtLine1minus0 & Drt1 Bestfit (Min Max Plane) // case 1: plane + sphere
                        // Datum feature simulator: DrtLine1minus0 & Drt1 Bestfit (Min Max Plane) // case 1: plane + cylinder
                        cachedPlane = Plane.Create(lineSegment0.StartPoint, lineSegment0.EndPoint, point1);
                        cachedGeometry = cachedPlane;
                      }
                    }
                    else
                    {
                      // Datum feature simulator: DrtLine1minus0 & Drt1 Bestfit (Min Max Plane) // case 1: sphere + sphere
                      // Datum feature simulator: DrtLine1minus0 & Drt1 Bestfit (Min Max Plane) // case 1: sphere + cylinder
                      // Datum feature simulator: DrtLine1minus0 & Drt1 Bestfit (Min Max Plane) // case 1: cylinder + sphere
                      cachedPlane = Plane.Create(lineSegment0.StartPoint, lineSegment0.EndPoint, point1);
                      cachedGeometry = cachedPlane;
                    }
                  }
                }
              }
              else if (drtLine0 == null && drtArc0 == null && drtLine1 != null)
              {
                Point3D point0;
                LineSegment lineSegment1;
                if (datumTargets[0].TryGetAttachmentPoint(out point0) && drtLine1.TryGetLineSegment(out lineSegment1))
                {
                  line1 = new Line(lineSegment1.Origin, lineSegment1.Direction);
                  if (line1.ContainsPoint(point0))
                  {
                    // Datum feature simulator: DrtLine1minus0 & Drt1 Bestfit (Min Max Shaft), being Drt1 a point.
                    cachedCylinder = new Cylinder(lineSegment1.StartPoint, (lineSegment1.StartPoint - lineSegment1.EndPoint).Direction, 1.0);
                    cachedGeometry = cachedCylinder;
                  }
                  else
                  {
                    IDatumTarget datumTarget0 = datumTargets[0];
                    IDatumTarget datumTarget1 = datumTargets[1];
                    IGeometric geometric0 = (IGeometric)datumTarget0.Face;
                    IGeometric geometric1 = (IGeometric)datumTarget1.Face;
                    IPlane plane0 = geometric0.GetGeometry<IPlane>();
                    ISphere sphere0 = geometric0.GetGeometry<ISphere>();
                    ICylinder cylinder0 = geometric0.GetGeometry<ICylinder>();
                    IPlane plane1 = geometric1.GetGeometry<IPlane>();
                    ISphere sphere1 = geometric1.GetGeometry<ISphere>();
                    ICylinder cylinder1 = geometric1.GetGeometry<ICylinder>();
                    if (plane0 != null)
                    {
                      if (plane1 != null)
                      {
                        if (Plane.Coincident(plane0, plane1))
                        {
                          cachedPlane = plane0;
                          cachedGeometry = cachedPlane;
                        }
                        else if (plane0.Direction.IsParallelTo(plane1.Direction))
                        {
                          cachedPlane = plane0;
                          cachedGeometry = cachedPlane;
                        }
                        else
                        {
                          cachedPlane = Plane.Create(lineSegment1.StartPoint, lineSegment1.EndPoint, point0);
                          cachedGeometry = cachedPlane;
                        }
                      }
                      else
                      {
                        // Datum feature simulator: DrtLine1minus0 & Drt1 Bestfit (Min Max Plane) // case 2: plane + sphere
                        // Datum feature simulator: DrtLine1minus0 & Drt1 Bestfit (Min Max Plane) // case 2: plane + cylinder
                        cachedPlane = Plane.Create(lineSegment1.StartPoint, lineSegment1.EndPoint, point0);
                        cachedGeometry = cachedPlane;
                      }
                    }
                    else
                    {
                      // Datum feature simulator: DrtLine1minus0 & Drt1 Bestfit (Min Max Plane) // case 2: sphere + sphere
                      // Datum feature simulator: DrtLine1minus0 & Drt1 Bestfit (Min Max Plane) // case 2: sphere + cylinder
                      // Datum feature simulator: DrtLine1minus0 & Drt1 Bestfit (Min Max Plane) // case 2: cylinder + sphere
                      cachedPlane = Plane.Create(lineSegment1.StartPoint, lineSegment1.EndPoint, point0);
                      cachedGeometry = cachedPlane;
                    }
                  }
                }
              }
              else
              {
                // The remaining kind pairs reach here. A line paired with a circle also lands here
                // and fails the no-line check below, so it leaves no geometry.
                Point3D point0, point1;
                // Datum feature simulator: Drt0 & Drt1 Bestfit (Mid-Plane) // case 1: point + point
                // Datum feature simulator: Drt0 & Drt1 Bestfit (Mid-Plane) // case 1: arc + point
                // Datum feature simulator: Drt0 & Drt1 Bestfit (Mid-Plane) // case 1: point + arc
                // Datum feature simulator: Drt0 & Drt1 Bestfit (Mid-Plane) // case 2: arc + arc
                // Datum feature simulator: Drt0 & Drt1 Bestfit (Mid-Plane) // case 4: arc + spherical arc
                if (drtLine0 == null && drtLine1 == null && datumTargets[0].TryGetAttachmentPoint(out point0) && datumTargets[1].TryGetAttachmentPoint(out point1))
                {
                  if (datumTargets.Count == 2)
                  {
                    // With exactly two targets, equal attachment points give a sphere and distinct
                    // ones give a cylinder.
                    if (point0 == point1)
                    {
                      // Datum feature simulator: Drt0 & Drt1 Bestfit (Min Max Shaft) // case 1: point + point
                      cachedSphere = new Sphere(point0, 1.0);
                      cachedGeometry = cachedSphere;
                    }
                    else
                    {
                      // Datum feature simulator: Drt0 & Drt1 Bestfit (Min Max Shaft) // case 2: arc + point
                      // Datum feature simulator: Drt0 & Drt1 Bestfit (Min Max Shaft) // case 3: point + arc
                      // Datum feature simulator: Drt0 & Drt1 Bestfit (Min Max Shaft) // case 5: arc + arc
                      // Datum feature simulator: Drt0 & Drt1 Bestfit (Min Max Shaft) // case 6: arc + spherical arc
                      cachedCylinder = new Cylinder(point0, (point0 - point1).Direction, 1.0);
                      cachedGeometry = cachedCylinder;
                    }
                  }
                  else
                  {
                    // Datum feature simulator: Drt0 & Drt1 Bestfit (Min Max Plane) 6 points equivalence.
                    Point3D point2;
                    // Three or more targets need the third one to be a point target with an
                    // attachment point.
                    if (datumTargets[2] is IDatumTargetPoint && datumTargets[2].TryGetAttachmentPoint(out point2))
                    {
                      // On a single face, the plane through the first three attachment points is
                      // used. Otherwise the first face's plane is used only if every target's face
                      // is planar and parallel to it.
                      if (NominalFacesCount == 1)
                      {
                        cachedPlane = Plane.Create(point0, point1, point2);
                        cachedGeometry = cachedPlane;
                      }
                      else
                      {
                        IPlane plane = datumTargets[0].Face.GetGeometry<IPlane>();
                        if (plane != null)
                        {
                          // The loop also checks the first target itself. Any non-planar face or
                          // non-parallel plane clears the candidate and ends the loop.
                          foreach (IDatumTarget datumTarget in datumTargets)
                          {
                            IPlane xPlane = datumTarget.Face.GetGeometry<IPlane>();
                            if (xPlane != null)
                            {
                              if (xPlane.Direction.IsParallelTo(plane.Direction))
                              {
                                continue;
                              }
                            }
                            plane = null;
                            break;
                          }
                        }
                        if (plane != null)
                        {
                          cachedPlane = plane;
                          cachedGeometry = cachedPlane;
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
      // If no rule matched, cachedGeometry stays null, so the result is false.
      geometry = cachedGeometry;
      return geometry != null;
    }

    /// <summary>
    /// These selectors pick one coordinate or axis direction from a reference frame, letting one
    /// distance routine serve X, Y and Z by permuting its arguments.
    /// </summary>
    delegate double? DrfCoord(IDatumReferenceFrame drf);
    delegate Direction DrfDir(IDatumReferenceFrame drf);

    /// <summary>
    /// coord1 and dir1 are the measured coordinate and axis, and dir2 and dir3 are the other two
    /// axes. Points and circles are measured as the unsigned distance to the plane through the
    /// frame origin spanned by dir2 and dir3. Lines are measured against a plane or a line
    /// depending on which axes are defined and on the primary datum feature. Unsupported cases
    /// return false with value 0.
    /// </summary>
    bool TryGetDistance(DrfCoord coord1, DrfCoord coord2, DrfDir dir1, DrfDir dir2, DrfDir dir3, out double value, IDatumTarget datumTarget)
    {
      value = 0.0;
      IDatumReferenceFrame datumReferenceFrame = BestDatumReferenceFrame;
      // When the frame origin is not fully constrained, the measured coordinate must still have a
      // value.
      if (!datumReferenceFrame.IsOriginFullyConstrained)
      {
        if (!coord1(datumReferenceFrame).HasValue)
          return false;
      }
      IDatumTargetPoint datumTargetPoint = datumTarget as IDatumTargetPoint;
      if (datumTargetPoint != null)
      {
        // A zero axis counts as undefined, and no plane can be built from it.
        if (dir2(datumReferenceFrame).IsZero || dir3(datumReferenceFrame).IsZero)
          return false;
        Point3D point;
        if (!datumTargetPoint.TryGetAttachmentPoint(out point))
          return false;
        Plane plane = new Plane(datumReferenceFrame.Origin, dir2(datumReferenceFrame), dir3(datumReferenceFrame));
        // Example: origin (0,0,0), with dir2 and dir3 along y and z, and point (5,2,1). The
        // projection is (0,2,1), so value is 5. The magnitude is always non-negative.
        value = (plane.ProjectPoint(point).Point - point).Magnitude;
        return true;
      }
      IDatumTargetLine datumTargetLine = datumTarget as IDatumTargetLine;
      if (datumTargetLine != null)
      {
        LineSegment lineSegment;
        if (!datumTargetLine.TryGetLineSegment(out lineSegment))
          return false;
        ILine axis = lineSegment.Axis;
        Direction direction = axis.Direction;
        // A defined measured axis needs the line to be perpendicular to it. A line that is not
        // perpendicular skips the dir3 branch and returns false.
        if (!dir1(datumReferenceFrame).IsZero)
        {
          if (direction.IsPerpendicularTo(dir1(datumReferenceFrame)))
          {
            Plane plane = new Plane(datumReferenceFrame.Origin, dir1(datumReferenceFrame));
            value = axis.Origin.GetDistanceToPlane(plane);
            return true;
          }
        }
        else if (!dir3(datumReferenceFrame).IsZero)
        {
          // Reached only when dir1 is zero. A line parallel to dir3 is measured radially from the
          // axis through the origin along dir3. For a planar primary datum feature, coord2 must
          // also have a value.
          if (datumReferenceFrame.Primary.First() is ICylindricalSurfaceDatumFeature && direction.IsParallelTo(dir3(datumReferenceFrame)))
          {
            Line line = new Line(datumReferenceFrame.Origin, dir3(datumReferenceFrame));
            value = axis.Origin.GetDistanceToLine(line);
            return true;
          }
          else if (datumReferenceFrame.Primary.First() is IPlanarSurfaceDatumFeature && direction.IsParallelTo(dir3(datumReferenceFrame)))
          {
            if (coord2(datumReferenceFrame).HasValue)
            {
              Line line = new Line(datumReferenceFrame.Origin, dir3(datumReferenceFrame));
              value = axis.Origin.GetDistanceToLine(line);
              return true;
            }
          }
        }
        return false;
      }
      IDatumTargetCircle targetCircle = datumTarget as IDatumTargetCircle;
      if (targetCircle != null)
      {
        ICircle circle;
        if (!targetCircle.TryGetCircle(out circle))
          return false;
        // A circle is measured at its center, the same way as a point.
        if (dir2(datumReferenceFrame).IsZero || dir3(datumReferenceFrame).IsZero)
          return false;
        Point3D center = circle.Origin;
        Plane plane = new Plane(datumReferenceFrame.Origin, dir2(datumReferenceFrame), dir3(datumReferenceFrame));
        value = (plane.ProjectPoint(center).Point - center).Magnitude;
        return true;
      }
      return false;
    }

    public override bool TryGetX(out double value, INominalFace face = null, IDatumTarget datumTarget = null)
    {
      // Measures along DirX from the plane spanned by DirY and DirZ; Y is the coordinate checked
      // for planar-primary lines.
      return TryGetDistance(
        (d) => { return d.X; },
        (d) => { return d.Y; },
        (d) => { return d.DirX; },
        (d) => { return d.DirY; },
        (d) => { return d.DirZ; },
        out value, datumTarget);
    }

    public override bool TryGetY(out double value, INominalFace face = null, IDatumTarget datumTarget = null)
    {
      // Measures along DirY from the plane spanned by DirX and DirZ; Z is the coordinate checked
      // for planar-primary lines.
      return TryGetDistance(
        (d) => { return d.Y; },
        (d) => { return d.Z; },
        (d) => { return d.DirY; },
        (d) => { return d.DirX; },
        (d) => { return d.DirZ; },
        out value, datumTarget);
    }

    public override bool TryGetZ(out double value, INominalFace face = null, IDatumTarget datumTarget = null)
    {
      // Measures along DirZ from the plane spanned by DirX and DirY; X is the coordinate checked
      // for planar-primary lines.
      return TryGetDistance(
        (d) => { return d.Z; },
        (d) => { return d.X; },
        (d) => { return d.DirZ; },
        (d) => { return d.DirX; },
        (d) => { return d.DirY; },
        out value, datumTarget);
    }

    /// <summary>
    /// Detects two evenly spaced rings of at least three point targets on the first target's
    /// cylindrical face. Each ring is the set of points that project to one spot on the face axis.
    /// On success the face cylinder is the simulator and the cache holds both rings in angular
    /// order.
    /// </summary>
    bool TryGetDatumFeatureSimulatorUsingTwoDatumTargetSets(out ICylinder simulator)
    {
      simulator = null;
      // Cleared on entry, so any false return leaves no stale groups behind.
      cachedDatumAxisTargetsSets = null;

      List<IDatumTarget> datumTargets = new List<IDatumTarget>(DatumTargets);

      // At least six targets are needed because each ring needs at least three.
      if (datumTargets.Count < 6)
        return false;

      ICylinder arrayAxe = datumTargets[0].Face.GetGeometry<ICylinder>();

      if (arrayAxe == null || !datumTargets.All((dt) => { return (dt is IDatumTargetPoint && dt.Face == datumTargets[0].Face); }))
        return false;

      // Get targets list
      List<Point3D> drtPoints = new List<Point3D>();
      foreach (IDatumTarget drt in datumTargets)
      {
        Point3D drtAttacheddPoint;
        if (!drt.TryGetAttachmentPoint(out drtAttacheddPoint))
          return false;
        drtPoints.Add(drtAttacheddPoint);
      }

      // Getting two axisProjectionPoints for sorting points list, considering both projected in array axis, and both with same distance
      List<Point3D>[] drtPointsSets = new List<Point3D>[2] { new List<Point3D>(), new List<Point3D>() };
      Point3D[] axisProjectionPoint = new Point3D[2] { Point3D.Origin, Point3D.Origin };

      // The first have privilegie against the second, because it's the first that should be collided in the cone collapsed, hence all the others doesn't has to project in the same point.
      drtPointsSets[0].Add(drtPoints[0]);
      // Ring 0 is every point that projects onto the axis at exactly the same point as the first
      // target.
      axisProjectionPoint[0] = arrayAxe.Axis.ProjectPoint(drtPointsSets[0][0]).Point;
      foreach (Point3D drtPoint in drtPoints)
      {
        if (drtPoint != drtPointsSets[0][0] && arrayAxe.Axis.ProjectPoint(drtPoint).Point == axisProjectionPoint[0])
        {
          drtPointsSets[0].Add(drtPoint);
        }
      }

      if (drtPointsSets[0].Count < 3)
        return false;

      // Ring 1 starts with the first point not in ring 0 and collects points with the same
      // projection. Points that fit neither ring are caught by the count check: for example, 3 + 3
      // of 7 points gives 6, not 7, which is false.
      foreach (Point3D drtPoint in drtPoints)
      {
        if (!drtPointsSets[0].Contains(drtPoint))
        {
          if (drtPointsSets[1].Count == 0)
          {
            axisProjectionPoint[1] = arrayAxe.Axis.ProjectPoint(drtPoint).Point;
            drtPointsSets[1].Add(drtPoint);
          }
          else if (arrayAxe.Axis.ProjectPoint(drtPoint).Point == axisProjectionPoint[1])
          {
            drtPointsSets[1].Add(drtPoint);
          }
        }
      }

      if (drtPointsSets[1].Count < 3 || (drtPointsSets[0].Count + drtPointsSets[1].Count) != drtPoints.Count)
        return false;

      // Sorting drtPointsSets arrays points in clockwise direction from a reference point. And this reference point for the first attemption was from the first datum target (datum preference).
      // For both sets.
      List<int>[] drtPointSorted = new List<int>[2] { new List<int>(), new List<int>() };
      for (int i = 0; i < 2; i++)
      {
        // Get a list of directions for all points regarding center
        List<Direction> source = new List<Direction>(from p in drtPointsSets[i] select new Direction(axisProjectionPoint[i], p));

        List<Direction> sorted = new List<Direction>();
        // This is an array of directions used to obtain the average of their angles, and hence obtain collinearity error.
        List<double> angles = new List<double>();
        double angle;
        Direction current = source[0];
        // Greedy angular sort: starting at the first direction, it repeatedly takes the unsorted
        // direction with the smallest clockwise angle about the axis from the current one and
        // records that gap.
        while (sorted.Count < source.Count)
        {
          if (sorted.Count != 0)
          {
            double a = double.MaxValue;
            Direction region = Direction.Zero;
            foreach (Direction x in source)
            {
              if (!sorted.Contains(x))
              {
                if (!Vector.TryGetAngleClockwiseViewedInDir(current, x, arrayAxe.Direction, out angle))
                  return false;
                if (a > angle)
                {
                  a = angle;
                  region = x;
                }
              }
            }
            // An array of angles relative to each other, in order to verify possible collinearity error.
            angles.Add(a);
            current = region;
          }
          sorted.Add(current);
          drtPointSorted[i].Add(source.IndexOf(current));
        }

        // Angle between last member and first one in the list.
        if (!Vector.TryGetAngleClockwiseViewedInDir(sorted[sorted.Count - 1], sorted[0], arrayAxe.Direction, out angle))
          return false;
        // Booked for last, neccessary to evaluate collinearity error.
        angles.Add(angle);
        // The allowed difference between neighbouring gaps is 2π/(10n). Four evenly spaced points
        // give gaps of π/2 each and a tolerance of about 0.157 rad; any neighbouring pair
        // differing by more fails.
        double deltaTolerance = (System.Math.PI * 2) / (10 * angles.Count);
        for (int j = 0; j < angles.Count - 1; j++)
        {
          if (System.Math.Abs(angles[j] - angles[j + 1]) > deltaTolerance)
            return false;
        }
      }

      simulator = arrayAxe;
      cachedDatumAxisTargetsSets = new List<IDatumTarget>[2] { new List<IDatumTarget>(), new List<IDatumTarget>() };
      for (int i = 0; i < 2; i++)
      {
        foreach (int index in drtPointSorted[i])
        {
          Point3D valueDrt = (drtPointsSets[i])[index];
          // Maps each sorted point back to its target through the first equal point in the full
          // list.
          int x = drtPoints.IndexOf(valueDrt);
          cachedDatumAxisTargetsSets[i].Add(datumTargets[x]);
        }
      }
      return true;
    }

    /// <summary>
    /// Detects at least three line targets on the first target's cylindrical face, each parallel to
    /// the cylinder axis and evenly spaced around it. On success the face cylinder is the simulator
    /// and one group of targets is cached in angular order.
    /// </summary>
    bool TryGetDatumFeatureSimulatorUsingDatumTargetLinesSet(out ICylinder simulator)
    {
      simulator = null;
      cachedDatumAxisTargetsSets = null;

      List<IDatumTarget> datumTargets = new List<IDatumTarget>(DatumTargets);

      if (datumTargets.Count < 3)
        return false;

      ICylinder cylinder = datumTargets[0].Face.GetGeometry<ICylinder>();

      if (cylinder == null || !datumTargets.All((dt) => { return (dt is IDatumTargetLine && dt.Face == datumTargets[0].Face); }))
        return false;

      // Get attached lines
      List<LineSegment> lines = new List<LineSegment>();
      foreach (IDatumTarget drt in datumTargets)
      {
        LineSegment line;
        // The first line that cannot give a segment, or is not parallel to the axis, ends
        // detection with false.
        if (!(drt as IDatumTargetLine).TryGetLineSegment(out line) || !(line.Direction.IsParallelTo(cylinder.Direction)))
          return false;
        lines.Add(line);
      }
      if (lines.Count != datumTargets.Count)
        return false;

      // Project lines onto plane.
      Plane projectPlane = new Plane(cylinder.Origin, cylinder.Direction);
      List<Point3D> points = new List<Point3D>();
      foreach (LineSegment sing in lines)
      {
        points.Add(projectPlane.ProjectPoint(sing.Origin).Point);
      }

      List<int> source_indices = new List<int>();

      // Get a list of directions for all points regarding center
      List<Direction> source = new List<Direction>(from p in points select new Direction(cylinder.Origin, p));

      List<Direction> sorted = new List<Direction>();
      // This is an array of directions used to obtain the average of their angles, and hence obtain collinearity error.
      List<double> angles = new List<double>();
      double angle;
      Direction current = source[0];
      // The same greedy clockwise sort and gap recording as the two-ring helper, using the
      // cylinder origin as center.
      while (sorted.Count < source.Count)
      {
        if (sorted.Count != 0)
        {
          Double a = double.MaxValue;
          Direction region = Direction.Zero;
          foreach (Direction x in source)
          {
            if (!sorted.Contains(x))
            {
              if (!Vector.TryGetAngleClockwiseViewedInDir(current, x, cylinder.Direction, out angle))
                return false;
              if (a > angle)
              {
                a = angle;
                region = x;
              }
            }
          }
          // An array of angles relative to each other, in order to verify possible collinearity error.
          angles.Add(a);
          current = region;
        }
        sorted.Add(current);
        source_indices.Add(source.IndexOf(current));
      }

      // Angle between last member and first one in the list.
      if (!Vector.TryGetAngleClockwiseViewedInDir(sorted[sorted.Count - 1], sorted[0], cylinder.Direction, out angle))
        return false;
      // Booked for last, neccessary to evaluate collinearity error.
      angles.Add(angle);
      // The same 2π/(10n) tolerance. For example, three lines at 120 degrees each allow
      // neighbouring gaps to differ by about 0.209 rad.
      double deltaTolerance = (System.Math.PI * 2) / (10 * angles.Count);
      for (int i = 0; i < angles.Count - 1; i++)
      {
        if (System.Math.Abs(angles[i] - angles[i + 1]) > deltaTolerance)
          return false;
      }

      simulator = cylinder;
      cachedDatumAxisTargetsSets = new List<IDatumTarget>[1] { new List<IDatumTarget>() };
      foreach (int index in source_indices)
      {
        // source_indices index into points, which follow the order of datumTargets, so they pick
        // the targets directly.
        cachedDatumAxisTargetsSets[0].Add(datumTargets[index]);
      }
      return true;
    }
  }
}
