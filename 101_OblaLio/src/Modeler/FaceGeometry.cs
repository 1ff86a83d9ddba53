/*
 * Describes how a face is to take on a new or changed surface, and gives static helpers that read
 * geometry off faces. A FaceGeometry instance pairs a face with a surface and a reversed flag,
 * plus optional point or parameter mappings. The static factories build the surface first (offset
 * or mirror) and then wrap it; NeedReverseForNewGeometry works out the flag by comparing normals.
 * The remaining helpers read normals, points and axes, test planarity and size, and shrink a
 * face's UV box. Plane, cylinder and sphere faces get their own box-shrinking routines; other
 * faces are shrunk by stepping inward from the corners.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using Coordinate = System.Double;
namespace OblaLio.Modeler
{
  public class FaceGeometry : IFaceGeometryReplacement, IFaceGeometry
  {
    private readonly IFace face;
    private readonly ISurface surface;
    /// <summary>
    /// True when the face's orientation runs against the stored surface's normal; the
    /// normal-test-point constructors derive it through NeedReverseForNewGeometry.
    /// </summary>
    private readonly bool reversed;
    private bool extendFlag;
    /// <summary>
    /// Only the point-mapping constructor sets this; every other constructor leaves it null. The
    /// same holds for paramMapping with its own constructor.
    /// </summary>
    private readonly Func<Point3D, Point3D> pointMapping;
    private readonly Func<ParamUV, ParamUV> paramMapping;
    /// <summary>
    /// Never set by a constructor, so it stays false until the property setter is used.
    /// </summary>
    private bool fixEdgesVertices;

    public static FaceGeometry CreateOffsetGeometry(IFace face, ISurface surface, bool isReversed, double offset)
    {
      // A zero-length offset keeps the given surface unchanged. Any other offset builds a new
      // offset surface.
      if (!Accuracy.LengthIsZero(offset))
      {
        // The offset is negated for a reversed face. For example, offset 2 on a reversed face
        // becomes CreateOffsetSurface(-2), so the offset follows the face's own normal rather than
        // the surface's.
        if (isReversed)
          offset = -offset;
        surface = surface.CreateOffsetSurface(offset);
      }
      return new FaceGeometry(face, surface, isReversed);
    }

    public static FaceGeometry CreateMirrorGeometry(IFace face, ISurface surface, bool isReversed, IPlane plane)
    {
      // A null surface is passed through unmirrored, so the result may carry a null Surface.
      if (surface != null)
        surface = surface.Mirror(plane);
      return new FaceGeometry(face, surface, isReversed);
    }

    /// <summary>
    /// Returns the first geometry whose Face is the given face. Since Face is an interface, ==
    /// compares references. A null sequence, null entries or no match all yield default (null for
    /// reference types).
    /// </summary>
    public static TFaceGeometry FindFaceGeometry<TFaceGeometry>(IEnumerable<TFaceGeometry> geometries, IFace face) where TFaceGeometry : IFaceGeometry
    {
      if (geometries == null)
        return default(TFaceGeometry);
      foreach (TFaceGeometry geometry in geometries)
      {
        if (geometry != null && geometry.Face == face)
          return geometry;
      }
      return default(TFaceGeometry);
    }

    /// <summary>
    /// These three constructors default extendFlag to true; use the bool overload to start with it
    /// false.
    /// </summary>
    public FaceGeometry(IFace face, ISurface surface, bool reversed)
    {
      this.face = face;
      this.surface = surface;
      this.reversed = reversed;
      extendFlag = true;
    }

    public FaceGeometry(IFace face, ISurface surface, bool reversed, Func<Point3D, Point3D> pointMapping)
      : this(face, surface, reversed)
    {
      this.pointMapping = pointMapping;
    }

    public FaceGeometry(IFace face, ISurface surface, bool reversed, Func<ParamUV, ParamUV> paramMapping)
      : this(face, surface, reversed)
    {
      this.paramMapping = paramMapping;
    }

    public FaceGeometry(IFace face, ISurface surface, bool reversed, bool extendFlag)
    {
      this.face = face;
      this.surface = surface;
      this.reversed = reversed;
      this.extendFlag = extendFlag;
    }

    public FaceGeometry(IFace face, ISurface surface, Point3D? normalTestPoint)
      : this(face, surface, normalTestPoint, true)
    {
    }

    /// <summary>
    /// The reversed flag is not taken from the caller but computed from the face, the new surface
    /// and the optional test point.
    /// </summary>
    public FaceGeometry(IFace face, ISurface surface, Point3D? normalTestPoint, bool extendFlag)
    {
      this.face = face;
      this.surface = surface;
      this.extendFlag = extendFlag;
      reversed = NeedReverseForNewGeometry(face, surface, normalTestPoint);
    }

    public IFace Face
    {
      get { return face; }
    }

    public ISurface Surface
    {
      get { return surface; }
    }

    public bool IsReversed
    {
      get { return reversed; }
    }

    public bool ExtendFlag
    {
      get { return extendFlag; }
      set { extendFlag = value; }
    }

    public Func<Point3D, Point3D> PointMapping
    {
      get { return pointMapping; }
    }

    public Func<ParamUV, ParamUV> ParamMapping
    {
      get { return paramMapping; }
    }

    public bool FixEdgesVertices
    {
      get { return fixEdgesVertices; }
      set { fixEdgesVertices = value; }
    }

    /// <summary>
    /// Starts from the face's own reversed flag and flips it when the old and new surface normals
    /// point into opposite half-spaces (negative dot product) at the test point. Without a test
    /// point, the face is evaluated at the centre of its UV box. Any exception during evaluation or
    /// projection is swallowed and leaves the face's flag unchanged.
    /// </summary>
    public static bool NeedReverseForNewGeometry(IFace face, ISurface newSurf, Point3D? testPoint)
    {
      bool reverse = face.IsReversed;
      ISurface faceSurface = face.Surface;
      try
      {
        Point3D point;
        if (testPoint.HasValue)
          point = testPoint.Value;
        else
          point = face.Evaluate(face.BoxUV.Center).Point;
        Direction oldNormal = faceSurface.ProjectPoint(point).Normal;
        Direction newNormal = newSurf.ProjectPoint(point).Normal;
        if (Vector.Dot(oldNormal, newNormal) < 0)
          reverse = !reverse;
      }
      catch (Exception)
      {
      }
      return reverse;
    }

    public static ILine NormalLine(IFace face)
    {
      // Uses the middle of both parameter ranges (proportions 0.5, 0.5).
      return NormalLine(face, 0.5, 0.5);
    }

    public static ILine NormalLine(IFace face, double proportionU, double proportionV)
    {
      // Returns null when evaluation fails or the normal is zero, so callers must check for null.
      // Otherwise the line starts at the evaluated point and follows the face's outward sense,
      // negated for reversed faces.
      ISurfaceEvaluation evaluation = face.EvalProportion(proportionU, proportionV);
      if (evaluation == null)
        return null;
      Direction normal = evaluation.Normal;
      if (normal.IsZero)
        return null;
      if (face.IsReversed)
        return new Line(evaluation.Point, -normal);
      return new Line(evaluation.Point, normal);
    }

    public static ILine NormalLine(IFace face, Point3D point)
    {
      // Same as the proportion overload, but the point is first projected onto the face's
      // unbounded surface, so the line's origin is the foot of the projection, not the given
      // point.
      ISurfaceEvaluation evaluation = face.ProjectPointToSurface(point);
      if (evaluation == null || evaluation.Normal.IsZero)
        return null;
      if (face.IsReversed)
        return new Line(evaluation.Point, -evaluation.Normal);
      return new Line(evaluation.Point, evaluation.Normal);
    }

    /// <summary>
    /// The point at the middle of the face's parameter range, where Normal(face) and NormalLine(face)
    /// evaluate it.
    /// </summary>
    public static Point3D MidPoint(IFace face)
    {
      return face.EvalProportion(0.5, 0.5).Point;
    }

    public static Direction Normal(IFace face)
    {
      Direction normal;
      // A plane's normal is constant, so its DirZ is used directly. Other surfaces are sampled at
      // the middle of the face's parameter ranges.
      IPlane plane = face.GetSurface<IPlane>();
      if (plane != null)
        normal = plane.DirZ;
      else
        normal = face.EvalProportion(0.5, 0.5).Normal;
      if (face.IsReversed)
        return -normal;
      return normal;
    }

    public static Direction Normal(IFace face, IEdge edge, double proportion)
    {
      // Returns Direction.Zero when the edge cannot be evaluated at that proportion. Otherwise the
      // normal is taken at the edge point through Normal(face, point).
      ICurveEvaluation evaluation = edge.EvalProportion(proportion);
      if (evaluation == null)
        return Direction.Zero;
      return Normal(face, evaluation.Point);
    }

    public static Direction Normal(IFace face, ParamUV uv)
    {
      // Does not check the evaluation for null, unlike the point and proportion overloads.
      ISurfaceEvaluation evaluation = face.Evaluate(uv);
      if (face.IsReversed)
        return -evaluation.Normal;
      return evaluation.Normal;
    }

    public static Direction Normal(IFace face, Point3D point)
    {
      Direction normal;
      // For planes, the given point is not used; the normal is DirZ whatever the point. Other
      // surfaces project the point and return Direction.Zero when projection fails.
      if (face.SurfaceType == SurfaceType.Plane)
      {
        normal = face.GetSurface<IPlane>().DirZ;
      }
      else
      {
        ISurfaceEvaluation evaluation = face.ProjectPointToSurface(point);
        if (evaluation == null)
          return Direction.Zero;
        normal = evaluation.Normal;
      }
      if (!face.IsReversed)
        return normal;
      return -normal;
    }

    /// <summary>
    /// Only applies the face's orientation to an evaluation the caller already has, with no null
    /// check on it.
    /// </summary>
    public static Direction Normal(IFace face, ISurfaceEvaluation surfaceEvaluation)
    {
      if (face.IsReversed)
        return -surfaceEvaluation.Normal;
      return surfaceEvaluation.Normal;
    }

    public static bool IsFaceSpherical(IFace face)
    {
      if (face == null)
        return false;
      // A transformed face is judged by its master face, recursively, since a transform does not
      // change the surface type.
      TransformedFace transformedFace = face as TransformedFace;
      if (transformedFace != null)
        return IsFaceSpherical(transformedFace.Master);
      if (face.SurfaceType == SurfaceType.Sphere)
        return true;
      return false;
    }

    public static bool TryGetAxisOfRevolution(IFace face, out ILine axis)
    {
      if (face == null)
        return TryGetHelper.Failed(out axis);
      TransformedFace transformedFace = face as TransformedFace;
      // For a transformed face, the master's axis is found recursively and then carried through
      // the face's transform. An identity transform skips the copy. Failure on the master makes
      // the whole call fail.
      if (transformedFace != null)
      {
        if (!TryGetAxisOfRevolution(transformedFace.Master, out axis))
          return TryGetHelper.Failed(out axis);
        Matrix transform = transformedFace.Transform;
        if (!transform.IsIdentity)
          axis = axis.CreateTransformedCopy(transform);
        return true;
      }
      SurfaceType surfaceType = face.SurfaceType;
      // Only cylinders, cones and tori are treated as surfaces of revolution here. Any other
      // surface type, or one that gives no IHasAxisGeometry, fails with the out value set by
      // TryGetHelper.Failed.
      if (surfaceType == SurfaceType.Cylinder || surfaceType == SurfaceType.Cone || surfaceType == SurfaceType.Torus)
      {
        IHasAxisGeometry axisGeometry = face.GetGeometry<IHasAxisGeometry>();
        if (axisGeometry == null)
          return TryGetHelper.Failed(out axis);
        axis = axisGeometry.Axis;
        return true;
      }
      return TryGetHelper.Failed(out axis);
    }

    public static Point3D MidPoint(ITrimmedSurface face)
    {
      return face.EvalProportion(0.5, 0.5).Point;
    }

    public static Point3D Point(IFace face, ParamUV uv)
    {
      return face.Evaluate(uv).Point;
    }

    public static Point3D Point(IFace face, double proportionU, double proportionV)
    {
      return face.EvalProportion(proportionU, proportionV).Point;
    }

    public static bool IsInfinite(IFace face)
    {
      // Treats a face as infinite when its parameter box reaches past the fixed bound of 200 on
      // either side. Planes are tested in both U and V; cylinders only in V. Every other surface
      // type returns false.
      BoxUV box = face.BoxUV;
      Interval intervalU = box.IntervalU;
      Interval intervalV = box.IntervalV;
      if (face.GetSurface<IPlane>() != null)
        return intervalU.Start < -200 || intervalU.End > 200 || intervalV.Start < -200 || intervalV.End > 200;
      return face.GetSurface<ICylinder>() != null && (intervalV.Start < -200 || intervalV.End > 200);
    }

    public static bool IsPlanar(IFace face)
    {
      SurfaceType surfaceType = face.SurfaceType;
      if (surfaceType == SurfaceType.Plane)
        return true;
      // Only NURBS faces are sampled; any other non-plane type is taken as non-planar without
      // evaluation.
      if (surfaceType != SurfaceType.Nurbs)
        return false;
      Direction firstNormal = Direction.Zero;
      BoxUV box = face.BoxUV;
      // Read as five (u, v) pairs taken in order; the box is indexed with each pair. The first
      // normal is the reference, and any later normal not parallel to it ends the test with false.
      double[] samples = new double[] { 0.47352, 0.51777, 0.07531, 0.06345, 0.8377, 0.12379, 0.94561, 0.88775, 0.10752, 0.91555 };
      for (int i = 0; i < samples.Length; i += 2)
      {
        Direction normal = face.Evaluate(box[samples[i], samples[i + 1]]).Normal;
        if (i == 0)
          firstNormal = normal;
        else if (!firstNormal.IsParallelTo(normal))
          return false;
      }
      return true;
    }

    /// <summary>
    /// When considerSurfaceType is false, tightening always runs; when true, it runs only for
    /// rotational faces. The tightened box is the box of a standalone copy of this face made from
    /// its solid body. If there is no solid body, the copy fails or it has no face, the face's own
    /// box is returned.
    /// </summary>
    public static BoxUV TryTightenUVbox(IFace face, bool considerSurfaceType)
    {
      bool tighten = false;
      if (!considerSurfaceType)
        tighten = true;
      else if (face.IsRotational)
        tighten = true;
      if (tighten)
      {
        ISolidBody body = face.Body as ISolidBody;
        if (body != null)
        {
          // The copied body is disposed at the end of the using block. The box is copied into a
          // new BoxUV before that happens.
          using (ISolidBody copy = ((ISolidBodyInternal)body).CopyFaces(CollectionHelper.Create<IFace>(new IFace[] { face }), null))
          {
            IFace copiedFace;
            if (copy != null && CollectionHelper.TryGetFirstMember<IFace>(((IBodyWithFacesInternal)copy).Faces, out copiedFace))
              return new BoxUV(copiedFace.BoxUV.IntervalU, copiedFace.BoxUV.IntervalV);
          }
        }
      }
      return face.BoxUV;
    }

    /// <summary>
    /// Uses 100 steps across each parameter span; for the general case see the overload below.
    /// </summary>
    public static bool TryTightenUVbox(IFace face, out Interval uInterval, out Interval vInterval)
    {
      int tightenStepsQuant = 100;
      return TryTightenUVbox(face, tightenStepsQuant, out uInterval, out vInterval);
    }

    public static bool TryTightenUVbox(IFace face, int tightenStepsQuant, out Interval uInterval, out Interval vInterval)
    {
      // Planes, cylinders and spheres are routed to extreme-point routines. Other surfaces fall
      // through to the inward-stepping search below, which starts from the face's full box.
      if (face.GetSurface<IPlane>() != null)
        return TryTightenUVboxOnPlane(face, out uInterval, out vInterval);
      if (face.GetSurface<ICylinder>() != null)
        return TryTightenUVboxOnCylinder(face, out uInterval, out vInterval);
      if (face.GetSurface<ISphere>() != null)
        return TryTightenUVboxOnSphere(face, out uInterval, out vInterval);
      uInterval = face.BoxUV.IntervalU;
      vInterval = face.BoxUV.IntervalV;
      double spanU = uInterval.Span;
      double spanV = vInterval.Span;
      double uStart = uInterval.Start;
      double uEnd = uInterval.End;
      double vStart = vInterval.Start;
      double vEnd = vInterval.End;
      int lowerSteps = 0;
      int upperSteps = 0;
      // Number of samples taken across the other parameter when testing one line. For example, 100
      // steps gives max(10, 10) = 10, so each line is tested at 11 points, i = 0..10.
      int sampleCount = Math.Max(10, tightenStepsQuant / 10);
      double stepU, stepV, sampleStep;
      bool found;

      // The lower corner is moved only when the point at (uStart, vStart) lies outside the face. A
      // face that already reaches that corner keeps its lower bounds.
      bool changed = !face.ContainsPoint(Point(face, new ParamUV(uStart, vStart)));
      // Each pass tries one step on U and then one on V. A parameter advances only when no sample
      // on the next line inward hits the face. The loop ends once a pass moves neither, or after 3
      // * tightenStepsQuant + 1 passes.
      while (changed && lowerSteps <= 3 * tightenStepsQuant)
      {
        changed = false;
        // The step is a fixed fraction of the current span, signed toward uEnd. For example, span
        // 2 with 100 steps gives 0.02, and the step shrinks as the span does.
        stepU = spanU / tightenStepsQuant * Math.Sign(uEnd - uStart);
        sampleStep = spanV / sampleCount;
        found = false;
        for (int i = 0; !found && i <= sampleCount; i++)
        {
          double v = vStart + i * sampleStep;
          if (face.ContainsPoint(Point(face, new ParamUV(uStart + stepU, v))))
            found = true;
        }
        if (!found)
        {
          uStart += stepU;
          spanU = uEnd - uStart;
          changed = true;
        }
        stepV = spanV / tightenStepsQuant * Math.Sign(vEnd - vStart);
        // Samples along U use spanU as it stands after this pass's U step, so they cover only the
        // U range kept so far.
        sampleStep = spanU / sampleCount;
        found = false;
        for (int i = 0; !found && i <= sampleCount; i++)
        {
          double u = uStart + i * sampleStep;
          if (face.ContainsPoint(Point(face, new ParamUV(u, vStart + stepV))))
            found = true;
        }
        if (!found)
        {
          vStart += stepV;
          spanV = vEnd - vStart;
          changed = true;
        }
        if (changed)
          lowerSteps++;
      }

      // The upper corner is handled the same way, moving uEnd and vEnd down toward the start
      // values already found.
      changed = !face.ContainsPoint(Point(face, new ParamUV(uEnd, vEnd)));
      while (changed && upperSteps <= 3 * tightenStepsQuant)
      {
        changed = false;
        stepU = spanU / tightenStepsQuant * Math.Sign(uEnd - uStart);
        sampleStep = spanV / sampleCount;
        found = false;
        for (int i = 0; !found && i <= sampleCount; i++)
        {
          double v = vEnd - i * sampleStep;
          if (face.ContainsPoint(Point(face, new ParamUV(uEnd - stepU, v))))
            found = true;
        }
        if (!found)
        {
          uEnd -= stepU;
          spanU = uEnd - uStart;
          changed = true;
        }
        stepV = spanV / tightenStepsQuant * Math.Sign(vEnd - vStart);
        sampleStep = spanU / sampleCount;
        found = false;
        for (int i = 0; !found && i <= sampleCount; i++)
        {
          double u = uEnd - i * sampleStep;
          if (face.ContainsPoint(Point(face, new ParamUV(u, vEnd - stepV))))
            found = true;
        }
        if (!found)
        {
          vEnd -= stepV;
          spanV = vEnd - vStart;
          changed = true;
        }
        if (changed)
          upperSteps++;
      }

      // False means nothing moved or the bounds crossed. In that case the out intervals keep the
      // face's own box.
      if (lowerSteps == 0 && upperSteps == 0)
        return false;
      if (uStart > uEnd || vStart > vEnd)
        return false;
      uInterval = new Interval(uStart, uEnd);
      vInterval = new Interval(vStart, vEnd);
      return true;
    }

    internal static bool TryTightenUVboxOnPlane(IFace face, out Interval uInterval, out Interval vInterval)
    {
      // The face's box is the fallback for any bound that finds no extreme point.
      uInterval = face.BoxUV.IntervalU;
      vInterval = face.BoxUV.IntervalV;
      IPlane plane = face.GetSurface<IPlane>();
      if (plane == null)
        return false;
      Point3D extremePoint = Point3D.UnDefined;
      Coordinate vMid = (vInterval.Start + vInterval.End) / 2;
      Point3D leftUBorder2Mean = Point(face, new ParamUV(uInterval.Start, vMid));
      Point3D rightUBorder2Mean = Point(face, new ParamUV(uInterval.End, vMid));
      Coordinate uMid = (uInterval.Start + uInterval.End) / 2;
      Point3D lowerBorder2Mean = Point(face, new ParamUV(uMid, vInterval.Start));
      Point3D upperBorder2Mean = Point(face, new ParamUV(uMid, vInterval.End));
      // In-plane directions across the face, from the midpoint of the start edge of the box to
      // that of the end edge, in U and in V.
      Direction xDir = new Direction(leftUBorder2Mean, rightUBorder2Mean);
      Direction yDir = new Direction(lowerBorder2Mean, upperBorder2Mean);
      Direction xDirAdjusted, yDirAdjusted;
      double maxUParam = double.NegativeInfinity;
      double minUParam = double.PositiveInfinity;
      double maxVParam = double.NegativeInfinity;
      double minVParam = double.PositiveInfinity;
      // Every enum value is visited, but only U and V are handled; any other value is skipped.
      foreach (UorV uOrv in Enum.GetValues(typeof(UorV)))
      {
        if (uOrv.Equals(UorV.U) || uOrv.Equals(UorV.V))
        {
          xDirAdjusted = xDir;
          yDirAdjusted = yDir;
          bool wasVisited = false;
          bool isRevert = false;
          // This loop runs exactly twice. The first pass (isRevert false) queries the directions
          // as given; the second (isRevert true) queries them negated, so both extremes along the
          // axis are found.
          while (!isRevert)
          {
            isRevert = wasVisited;
            wasVisited = true;
            switch (uOrv)
            {
              // For U, the extreme is sought along the U-wise direction. For V, the two directions
              // are swapped so the primary search runs along the V-wise direction.
              case UorV.U:
                {
                  xDirAdjusted = xDir;
                  yDirAdjusted = yDir;
                  break;
                }
              case UorV.V:
                {
                  xDirAdjusted = yDir;
                  yDirAdjusted = xDir;
                  break;
                }
            }
            if (face.TryGetExtremePoint(isRevert ? -xDirAdjusted : xDirAdjusted, isRevert ? -yDirAdjusted : yDirAdjusted, plane.Direction, out extremePoint))
            {
              // Each extreme point is projected back to parameters. Only the coordinate for this
              // pass is used to widen the running min and max, so the box ends up spanning the
              // face's actual extent in U and V.
              ParamUV paramExtremePoint = face.ProjectPointToSurface(extremePoint).Param;
              switch (uOrv)
              {
                case UorV.U:
                  {
                    if (maxUParam < paramExtremePoint.U)
                      maxUParam = paramExtremePoint.U;
                    if (minUParam > paramExtremePoint.U)
                      minUParam = paramExtremePoint.U;
                    break;
                  }
                case UorV.V:
                  {
                    if (maxVParam < paramExtremePoint.V)
                      maxVParam = paramExtremePoint.V;
                    if (minVParam > paramExtremePoint.V)
                      minVParam = paramExtremePoint.V;
                    break;
                  }
              }
            }
          }
        }
      }
      // A bound that never found an extreme point stays infinite, and that interval keeps the
      // face's box. The method succeeds if either interval was replaced.
      bool hasT = (!double.IsInfinity(minUParam) && !double.IsInfinity(maxUParam));
      if (hasT)
        uInterval = new Interval(minUParam, maxUParam);
      bool hasY = (!double.IsInfinity(minVParam) && !double.IsInfinity(maxVParam));
      if (hasY)
        vInterval = new Interval(minVParam, maxVParam);
      return hasT || hasY;
    }
    /// <summary>
    /// Widens a bound to the full period when an extreme point of a curve lies on the seam of a
    /// periodic U or V parameter. The curve is sampled 1/50 of its span on each side of the point,
    /// wrapping around for a closed curve and clamping for an open one. Both neighbours are
    /// projected, and the method counts how many fall below or above the midpoint of the range.
    /// Example with range [0, 2π]: neighbours at U = 0.1 and 6.2 give one each, so both bounds
    /// become 0 and 2π. Neighbours only near 0 set just minParam to 0.
    /// </summary>
    static void AdjustPeriodicSurfUVBox(IFace face, ITrimmedCurve testCurve, Point3D extremePoint, UorV uOrv, ref double minParam, ref double maxParam)
    {
      if (face == null || testCurve == null)
        return;
      ISurface surf = face.Surface;
      // Only a periodic parameter can wrap. A non-periodic parameter, or UorV.unknownDir, leaves the
      // bounds untouched.
      if (uOrv == UorV.unknownDir || (uOrv == UorV.U && !surf.ParameterizationU.IsPeriodic)
        || (uOrv == UorV.V && !surf.ParameterizationV.IsPeriodic))
        return;
      // Points not on the test curve, or not exactly on the range's low or high seam value, leave
      // the bounds as they are.
      if (!testCurve.ContainsPoint(extremePoint))
        return;
      ParamUV pOnS = face.ProjectPointToSurface(extremePoint).Param;
      Coordinate minTemp = 0;
      Coordinate maxTemp = 0;
      if (uOrv == UorV.U)
      {
        minTemp = surf.ParameterizationU.Range.Low;
        maxTemp = surf.ParameterizationU.Range.High;
        if (!Accuracy.EqualDoubles(pOnS.U, minTemp) && !Accuracy.EqualDoubles(pOnS.U, maxTemp))
          return;
      }
      else if (uOrv == UorV.V)
      {
        minTemp = surf.ParameterizationV.Range.Low;
        maxTemp = surf.ParameterizationV.Range.High;
        if (!Accuracy.EqualDoubles(pOnS.V, minTemp) && !Accuracy.EqualDoubles(pOnS.V, maxTemp))
          return;
      }
      bool closed = testCurve.StartPoint == testCurve.EndPoint;
      double peramPto = testCurve.ProjectPointToCurve(extremePoint).Param;
      if (testCurve.Interval.Contains(peramPto))
      {
        // Example: a curve interval [0, 10] gives offset 0.2. Projecting at 0.1 on a closed curve
        // sends the lower neighbour to 10 - (0.2 - 0.1) = 9.9.
        Coordinate offsetp = Math.Abs(testCurve.Interval.Span) / 50;
        double p1p = peramPto - offsetp;
        if (p1p < testCurve.Interval.Low)
        {
          if (closed) p1p = testCurve.Interval.High - (offsetp - (peramPto - testCurve.Interval.Low));
          else p1p = testCurve.Interval.Low;
        }
        double p3p = peramPto + offsetp;
        if (p3p > testCurve.Interval.High)
        {
          if (closed) p3p = testCurve.Interval.Low + (offsetp - (testCurve.Interval.High - peramPto));
          else p3p = testCurve.Interval.High;
        }
        double[] pps = new double[2];
        if (uOrv == UorV.U)
        {
          pps[0] = face.ProjectPointToSurface(testCurve.Evaluate(p1p).Point).Param.U;
          pps[1] = face.ProjectPointToSurface(testCurve.Evaluate(p3p).Point).Param.U;
        }
        else if (uOrv == UorV.V)
        {
          pps[0] = face.ProjectPointToSurface(testCurve.Evaluate(p1p).Point).Param.V;
          pps[1] = face.ProjectPointToSurface(testCurve.Evaluate(p3p).Point).Param.V;
        }
        int lessThanMidOneCount = 0;
        int greaterThanMidOneCount = 0;
        for (int t = 0; t < 2; t++)
        {
          // A neighbour lying on a seam value itself is not counted, since it could belong to
          // either end of the period.
          if (pps[t] < (minTemp + maxTemp) / 2 && !Accuracy.EqualDoubles(pps[t], minTemp))
            lessThanMidOneCount++;
          if (pps[t] > (minTemp + maxTemp) / 2 && !Accuracy.EqualDoubles(pps[t], maxTemp))
            greaterThanMidOneCount++;
        }
        if (lessThanMidOneCount == 1 && greaterThanMidOneCount == 1)
        {
          minParam = minTemp;
          maxParam = maxTemp;
        }
        else if (lessThanMidOneCount >= 1 && greaterThanMidOneCount == 0)
          minParam = minTemp;
        else if (lessThanMidOneCount == 0 && greaterThanMidOneCount >= 1)
          maxParam = maxTemp;
      }
    }
    internal static bool TryTightenUVboxOnCylinder(IFace face, out Interval uInterval, out Interval vInterval)
    {
      uInterval = face.BoxUV.IntervalU;
      vInterval = face.BoxUV.IntervalV;
      ICylinder surface = face.GetSurface<ICylinder>();
      if (surface == null)
        return false;
      // Three extreme points are taken per query set, one per cyclic ordering of the cylinder's
      // axis, DirX and DirY.
      int minSampleCountOfEdges = 3;
      Point3D[] extremePoint = new Point3D[minSampleCountOfEdges];
      for (int i = 0; i < minSampleCountOfEdges; i++)
        extremePoint[i] = Point3D.UnDefined;
      double maxUParam = double.NegativeInfinity;
      double minUParam = double.PositiveInfinity;
      double maxVParam = double.NegativeInfinity;
      double minVParam = double.PositiveInfinity;
      // The face and each of its edges are searched, so the box covers the extremes of the
      // boundary curves as well as the face.
      List<IBoundedSpatialWithExtremePointsAndSpan> points = new List<IBoundedSpatialWithExtremePointsAndSpan>();
      points.Add(face);
      foreach (IEdge edge in face.Edges)
      {
        points.Add(edge);
      }
      for (int i = 0; i < points.Count; i++)
      {
        IBoundedSpatialWithExtremePointsAndSpan pt = points[i];
        Direction currentDirection = surface.Direction;
        Direction currentXDirection = surface.DirX;
        Direction currentYDirection = surface.DirY;
        bool wasVisited = false;
        bool isReverse = false;
        // This loop runs twice, with the direction triples as given and then all negated. The
        // three points are used only when all three queries succeed in that pass.
        while (!isReverse)
        {
          isReverse = wasVisited;
          wasVisited = true;
          if (pt.TryGetExtremePoint(isReverse ? -currentDirection : currentDirection, isReverse ? -currentXDirection : currentXDirection, isReverse ? -currentYDirection : currentYDirection, out extremePoint[0]))
          {
            if (pt.TryGetExtremePoint(isReverse ? -currentXDirection : currentXDirection, isReverse ? -currentYDirection : currentYDirection, isReverse ? -currentDirection : currentDirection, out extremePoint[1]))
            {
              if (pt.TryGetExtremePoint(isReverse ? -currentYDirection : currentYDirection, isReverse ? -currentDirection : currentDirection, isReverse ? -currentXDirection : currentXDirection, out extremePoint[2]))
              {
                for (int j = 0; j < minSampleCountOfEdges; j++)
                {
                  ParamUV paramExtremePoint = face.ProjectPointToSurface(extremePoint[j]).Param;
                  // U values equal to either of these two values are treated as lying on the seam;
                  // for an edge, AdjustPeriodicSurfUVBox may then widen the U bounds to the full
                  // range. The face itself is passed only if it is an ITrimmedCurve.
                  double tempU = surface.ParameterizationU.Range.Low;
                  double tempV = surface.ParameterizationU.Range.High;
                  if (Accuracy.EqualDoubles(paramExtremePoint.U, tempU) || Accuracy.EqualDoubles(paramExtremePoint.U, tempV))
                  {
                    ITrimmedCurve currentCurve = pt as ITrimmedCurve;
                    if (currentCurve != null)
                      AdjustPeriodicSurfUVBox(face, currentCurve, extremePoint[j], UorV.U, ref minUParam, ref maxUParam);
                  }
                  // The projected point still widens the running bounds after any seam adjustment,
                  // so a widened bound can only grow further here.
                  if (maxUParam < paramExtremePoint.U)
                    maxUParam = paramExtremePoint.U;
                  if (minUParam > paramExtremePoint.U)
                    minUParam = paramExtremePoint.U;
                  if (maxVParam < paramExtremePoint.V)
                    maxVParam = paramExtremePoint.V;
                  if (minVParam > paramExtremePoint.V)
                    minVParam = paramExtremePoint.V;
                }
              }
            }
          }
        }
      }
      bool hasT = (!double.IsInfinity(minUParam) && !double.IsInfinity(maxUParam));
      if (hasT)
        uInterval = new Interval(minUParam, maxUParam);
      bool hasY = (!double.IsInfinity(minVParam) && !double.IsInfinity(maxVParam));
      if (hasY)
        vInterval = new Interval(minVParam, maxVParam);
      return hasT || hasY;
    }
    internal static bool TryTightenUVboxOnSphere(IFace face, out Interval uInterval, out Interval vInterval)
    {
      uInterval = face.BoxUV.IntervalU;
      vInterval = face.BoxUV.IntervalV;
      ISphere surface = face.GetSurface<ISphere>();
      if (surface == null)
        return false;
      // A face with no edges returns false and keeps its own box.
      if (face.Edges.Count == 0)
        return false;
      Point3D extremePoint = Point3D.UnDefined;
      // Three search directions are built from surface points evaluated at fixed parameter values,
      // each running from one evaluated point to another.
      Point3D lowerBorder2Mean = Point(face, new ParamUV(0, -(Math.PI / 2)));
      Point3D upperBorder2Mean = Point(face, new ParamUV(0, (Math.PI / 2)));
      Point3D leftBorder2Mean = Point(face, new ParamUV(0, 0));
      Point3D rightBorder2Mean = Point(face, new ParamUV((Math.PI), 0));
      Point3D points1Mean = Point(face, new ParamUV((Math.PI / 2), 0));
      Point3D points2Mean = Point(face, new ParamUV(-(Math.PI / 2), 0));
      Direction xDir = new Direction(lowerBorder2Mean, upperBorder2Mean);
      Direction yDir = new Direction(leftBorder2Mean, rightBorder2Mean);
      Direction zDir = new Direction(points1Mean, points2Mean);
      double maxUParam = double.NegativeInfinity;
      double minUParam = double.PositiveInfinity;
      double maxVParam = double.NegativeInfinity;
      double minVParam = double.PositiveInfinity;
      List<IBoundedSpatialWithExtremePointsAndSpan> points = new List<IBoundedSpatialWithExtremePointsAndSpan>();
      points.Add(face);
      foreach (IEdge edge in face.Edges)
      {
        points.Add(edge);
      }
      for (int i = 0; i < points.Count; i++)
      {
        IBoundedSpatialWithExtremePointsAndSpan pt = points[i];
        bool wasVisited = false;
        bool isReverse = false;
        // This loop runs twice, with the direction triple as given and then negated. Each
        // successful query widens the bounds in both U and V.
        while (!isReverse)
        {
          isReverse = wasVisited;
          wasVisited = true;
          if (pt.TryGetExtremePoint(isReverse ? -xDir : xDir, isReverse ? -yDir : yDir, isReverse ? -zDir : zDir, out extremePoint))
          {
            ParamUV paramExtremePoint = face.ProjectPointToSurface(extremePoint).Param;
            if(maxUParam < paramExtremePoint.U)
              maxUParam = paramExtremePoint.U;
            if (minUParam > paramExtremePoint.U)
              minUParam = paramExtremePoint.U;
            if (maxVParam < paramExtremePoint.V)
              maxVParam = paramExtremePoint.V;
            if (minVParam > paramExtremePoint.V)
              minVParam = paramExtremePoint.V;
          }
        }
      }
      // Unlike the plane and cylinder routines, an interval is replaced only when its bounds
      // differ. A collapsed range keeps the face's box.
      bool hasT = (!double.IsInfinity(minUParam) && !double.IsInfinity(maxUParam) && !Accuracy.EqualDoubles(minUParam, maxUParam));
      if (hasT)
        uInterval = new Interval(minUParam, maxUParam);
      bool hasY = (!double.IsInfinity(minVParam) && !double.IsInfinity(maxVParam) && !Accuracy.EqualDoubles(minVParam, maxVParam));
      if(hasY)
        vInterval = new Interval(minVParam, maxVParam);
      return hasT || hasY;
    }

    public static bool TryGetTangentOutAtEdge(IFace face, IEdge edge, Point3D point, out Direction tang)
    {
      tang = Direction.Zero;
      // The edge must belong to the face, and the point must lie on the edge within tolerance or
      // within the edge's precision of one of its vertices. Otherwise the method returns false
      // with tang set to zero.
      if (!face.Edges.Contains(edge))
        return false;
      if (!EdgeHelper.IsPointOnEdgeImplyingTolerance(edge, point))
      {
        Coordinate precision = EdgeHelper.PrecisionWithVertices(edge);
        if (!point.IsInVicinity(edge.StartVertexPoint, precision) && !point.IsInVicinity(edge.EndVertexPoint, precision))
          return false;
      }

      Direction normOfPoint = Normal(face, point);
      Direction tangOfPoint = EdgeHelper.GetEdgeTangent(edge, point);

      // The cross product of the face normal and the edge tangent lies in the tangent plane and
      // across the edge. Its sign is settled by the probe below.
      tang = Direction.Cross(normOfPoint, tangOfPoint);
      // The probe distance is 1% of the diameter of the edge's bounding box.
      Coordinate diagBB = 0.01 * edge.GetBoundingBox(Matrix.Identity).Diameter;
      Point3D inP = new Point3D(point.X + diagBB * tang.X, point.Y + diagBB * tang.Y, point.Z + diagBB * tang.Z);
      Point3D pp1 = face.ProjectPoint(inP).Point;
      Point3D pp2 = face.ProjectPointToSurface(inP).Point;
      // The face projection and the surface projection are compared for probes on each side of the
      // edge. When they agree on the + side but differ on the − side, the direction is negated so
      // it points toward the side where they differ. In every other case the cross product is kept
      // as it is.
      if (pp1.Equals(pp2))
      {
        Point3D outP = new Point3D(point.X - diagBB * tang.X, point.Y - diagBB * tang.Y, point.Z - diagBB * tang.Z);
        Point3D pp3 = face.ProjectPoint(outP).Point;
        Point3D pp4 = face.ProjectPointToSurface(outP).Point;
        if (!pp3.Equals(pp4))
        {
          tang = -tang;
        }
      }
      return true;
    }
  }
}
