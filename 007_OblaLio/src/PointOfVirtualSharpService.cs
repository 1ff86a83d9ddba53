/*
 * Derives a point at the center of a virtual sharp, and builds the geometry that center comes
 * from. PointOfVirtualSharp stores only a moniker to an evaluation. Each query resolves that
 * moniker in the given context, reads the IVirtualSharpGeometry from an IVirtualSharp or an
 * IVirtualSharpPresentation, and returns its CenterPoint, mapped to paper space through a parent
 * view frame when asked. VirtualSharpHelper.CreateVirtualSharpGeometry turns two projected trimmed
 * curves into a VirtualSharpGeometry holding extension lines, their intersection center and
 * per-side parameters, or returns the shared InvalidVirtualSharpData instance when a step fails.
 * TryMakeVirtualSharpDisplay then turns a valid geometry into two-point segments according to the
 * rendering setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
	using Geometry;
	using Annotations;
	using Collections;

	/// <summary>
	/// A derived point whose only own state is the moniker: equality, validity, dependency,
	/// determinants and remapping all work through that one field, and most queries report failure
	/// or no geometry for a null moniker instead of throwing.
	/// </summary>
	[Serializable]
	public class PointOfVirtualSharp : 
	  DerivedGeometryBase,
	  IDerivedPointGeometry,
	  IDerivedBoundedGeometry
  {
    /// <summary>
    /// Reference to the evaluation whose geometry supplies the point; it stays null after the
    /// parameterless constructor, or after the moniker constructor when given null.
    /// </summary>
    private readonly IMoniker<IEvaluation> virtualSharpMoniker;

         #region CopyReverseFreeze methods that need to be overriden

    /// <summary>
    /// A shallow MemberwiseClone, so the copy shares this moniker and nothing is flipped.
    /// </summary>
    public IDerivedGeometry GetReversedCopy()
    {
      return (IDerivedGeometry) this.MemberwiseClone();
    }

    IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
    {
      return (IDerivedObject) this.GetReversedCopy();
    }

    /// <summary>
    /// Also a shallow clone: context and freezePredicate are not consulted, so the copy still
    /// resolves through the same moniker each time it is queried.
    /// </summary>
    public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
    {
      return (IDerivedGeometry) this.MemberwiseClone();
    }

    IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
    {
      return this.GetFrozenCopy(context, freezePredicate);
    }

         #endregion

         #region CONSTRUCTORS

    /// <summary>
    /// The moniker is read from the evaluation here, so virtualSharp must not be null or the
    /// Moniker access throws NullReferenceException.
    /// </summary>
    public PointOfVirtualSharp(IEvaluation virtualSharp)
    {
      this.virtualSharpMoniker = virtualSharp.Moniker;
    }

    /// <summary>
    /// Copies the base data through the base copy constructor, then shares the other instance's
    /// moniker.
    /// </summary>
    public PointOfVirtualSharp(PointOfVirtualSharp other) : base((DerivedGeometryBase)other)
    {
      this.virtualSharpMoniker = other.virtualSharpMoniker;
    }

    /// <summary>
    /// Used by remapping: copies other, then replaces the moniker only when a non-null one is
    /// given, so passing null keeps other's moniker.
    /// </summary>
    protected PointOfVirtualSharp(PointOfVirtualSharp other, IMoniker<IEvaluation> virtualSharpMoniker) : this(other)
    {
      if (virtualSharpMoniker == null)
        return;
      this.virtualSharpMoniker = virtualSharpMoniker;
    }

    /// <summary>
    /// Only the moniker is set; base data comes from the base default constructor.
    /// </summary>
    protected PointOfVirtualSharp(IMoniker<IEvaluation> virtualSharpMoniker)
    {
      this.virtualSharpMoniker = virtualSharpMoniker;
    }

    /// <summary>
    /// Leaves the moniker null, so IsValid is false and GetPoint yields no point.
    /// </summary>
    protected PointOfVirtualSharp()
    {
    }

         #endregion

         #region IDerivedGeometry

    object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
    {
      return this.GetDerivedGeometry(context, forcePaperSpace);
    }

    /// <summary>
    /// The single determinant is the referenced evaluation, which the helper wraps in a one-item
    /// collection.
    /// </summary>
    public ICollection<IEvaluation> Determinants(IEvalContext context)
    {
      return DerivedGeometryHelper.CreateSingleDeterminantCollection(context, (IMoniker) this.virtualSharpMoniker);
    }

    /// <summary>
    /// Valid only while the moniker exists and can still be resolved in doc.
    /// </summary>
    public bool IsValid(IDocument doc)
    {
      if (this.virtualSharpMoniker == null)
        return false;
      return ((IMoniker) this.virtualSharpMoniker).IsResolvable(doc, (IDefinition) null);
    }

	    /// <summary>
	    /// Returns true with an empty survivor set when the moniker resolves directly. Otherwise it
	    /// returns false and wraps each survivor moniker the document reports into a new
	    /// PointOfVirtualSharp, so one lost reference can yield zero, one or several replacement
	    /// points. A null moniker gets TryGetHelper's failed-collection result.
	    /// </summary>
	    public bool IsValidOrGetSurvivors(
	      IDocument doc,
	      out ICollection<IDerivedPointGeometry> survivors)
    {
      if (this.virtualSharpMoniker == null)
        return TryGetHelper.FailedCollection<IDerivedPointGeometry>(out survivors);
      if (((IMoniker) this.virtualSharpMoniker).IsDirectlyResolvable(doc, (IDefinition) null))
      {
        survivors = (ICollection<IDerivedPointGeometry>) EmptyCollection<IDerivedPointGeometry>.Default;
        return true;
      }
      survivors = (ICollection<IDerivedPointGeometry>) doc.GetSurvivors((IMoniker) this.virtualSharpMoniker).Select<IMoniker, PointOfVirtualSharp>((Func<IMoniker, PointOfVirtualSharp>) (survivor => new PointOfVirtualSharp(survivor.ConvertToTypedMoniker<IEvaluation>()))).ToArray<PointOfVirtualSharp>();
      return false;
    }

    /// <summary>
    /// False for a null moniker or a null eval; otherwise the moniker decides whether it resolves
    /// to eval.
    /// </summary>
    public bool IsDependentOn(IEvaluation eval)
    {
      if (this.virtualSharpMoniker == null)
        return false;
      IEvaluation evaluation = eval;
      if (evaluation == null)
        return false;
      return ((IMoniker) this.virtualSharpMoniker).ResolvesTo(evaluation);
    }

    IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
    {
      return (IGeometry) this.GetDerivedGeometry(context, forcePaperSpace);
    }

         #endregion
         #region AbstractDerivedGeometry Methods

    /// <summary>
    /// Determines if both the derived geometries have the same input data
    /// </summary>
    /// <param name="other">The derived geometirs to be verified </param>
    /// <returns>True both derived geometries generate the same geometry</returns>
    protected override bool EqualData(IDerivedGeometry other)
    {
      // Equality depends only on the monikers, compared with object.Equals, so instances of
      // another type never match.
      PointOfVirtualSharp other1 = other as PointOfVirtualSharp;
      if (other1 == null)
        return false;
      return object.Equals((object) this.virtualSharpMoniker, (object) other1.virtualSharpMoniker);
    }
	    /// <summary>
	    /// Returns the center of the virtual sharp
	    /// </summary>
	    /// <returns>The point where refPoint should lie</returns>
	    private Point3D? GetPoint(IEvalContext context, bool forcePaperSpace)
    {
      // Each failure returns an empty Point3D? instead of throwing: no context, no moniker, a
      // resolved object of neither virtual sharp kind, or geometry that is missing or invalid.
      if (context == null)
        return new Point3D?();
      if (this.virtualSharpMoniker == null)
        return new Point3D?();
      IEvaluation evaluation = this.virtualSharpMoniker.Resolve(context);
      IVirtualSharp virtualSharp = evaluation as IVirtualSharp;
      IVirtualSharpPresentation sharpPresentation = evaluation as IVirtualSharpPresentation;
      if (virtualSharp == null && sharpPresentation == null)
        return new Point3D?();
      // If the resolved object implements both interfaces, the presentation's geometry wins
      // because it is assigned last.
      IVirtualSharpGeometry virtualSharpGeometry = (IVirtualSharpGeometry) null;
      if (virtualSharp != null)
        virtualSharpGeometry = virtualSharp.Geometry;
      if (sharpPresentation != null)
        virtualSharpGeometry = sharpPresentation.Geometry;
      // This IsValid test keeps CenterPoint from being read on InvalidVirtualSharpData, whose
      // CenterPoint throws, or on an invalid VirtualSharpGeometry, whose CheckValid throws.
      if (virtualSharpGeometry == null || !virtualSharpGeometry.IsValid)
        return new Point3D?();
      // Paper-space mapping applies only to the IVirtualSharp case that has an
      // IViewAnnotationFrameBase parent. A presentation, or a sharp with no such parent, gets the
      // unmapped center even when forcePaperSpace is set.
      if (forcePaperSpace && virtualSharp != null)
      {
        IViewAnnotationFrameBase parent = ((IEvaluation) virtualSharp).GetParent<IViewAnnotationFrameBase>();
        if (parent != null)
          return new Point3D?(parent.ViewOrientTransform * virtualSharpGeometry.CenterPoint);
      }
      return new Point3D?(virtualSharpGeometry.CenterPoint);
    }
	    /// <summary>
	    /// Returns the everything required to create a point ofthe virtual sharp
	    /// </summary>
	    /// <returns>A point curve at the center of the virtual sharp</returns>
	    private PointGeometryCurve GetDerivedPointGeometryCurve(
	      IEvalContext context,
	      bool forcePaperSpace)
    {
      // Yields null when GetPoint has no value, so GetDerivedGeometry and DerivedObject return
      // null rather than a curve at a default point.
      Point3D? point = this.GetPoint(context, forcePaperSpace);
      if (!point.HasValue)
        return (PointGeometryCurve) null;
      return new PointGeometryCurve(point.Value);
    }

    public IPointCurve GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
    {
      return (IPointCurve) this.GetDerivedPointGeometryCurve(context, forcePaperSpace);
    }

    /// <summary>
    /// The copy is rebuilt from the evaluation the moniker resolves to in context, so it refers to
    /// the same sharp as this instance.
    /// </summary>
    public IDerivedPointGeometry CopyAndSetForm(IEvalContext context, Point3D newPoint)
    {
      return (IDerivedPointGeometry) new PointOfVirtualSharp(this.virtualSharpMoniker.Resolve(context));
    }

    /// <summary>
    /// Delegates to GetProjectedGeometry, so the bounded and projected results are the same trimmed
    /// point curve.
    /// </summary>
    public IBoundedSpatial GetBoundedGeometry(
      IEvalContext context,
      IPlane plane,
      bool implicitSplineProjections,
      bool forcePaperSpace)
    {
      return (IBoundedSpatial) this.GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
    }

    public ITrimmedCurve GetProjectedGeometry(
      IEvalContext context,
      IPlane plane,
      bool implicitSplineProjections,
      bool forcePaperSpace)
    {
      // The base method receives a factory and decides when to run it. The factory projects the
      // center onto plane and wraps it as a trimmed point curve, returning null when context,
      // plane or the center is missing.
      return base.GetProjectedGeometry(context, plane, forcePaperSpace, (Func<ITrimmedCurve>) (() =>
      {
        if (context == null || plane == null)
          return (ITrimmedCurve) null;
        Point3D? point = this.GetPoint(context, forcePaperSpace);
        if (!point.HasValue)
          return (ITrimmedCurve) null;
        Point3D point3D = plane.ProjectPoint(point.Value).Point;
        return TrimmedCurve.Create((ICurve) new PointGeometryCurve(point3D));
      }));
    }

    /// <summary>
    /// Without a center the outputs are Interval.Empty and 0, and the result is false; otherwise
    /// the helper computes the default height range for the center against plane.
    /// </summary>
    public bool TryGetProjectionReferenceHeight(
      IEvalContext context,
      IPlane plane,
      bool forcePaperSpace,
      out Interval heightRange,
      out double defaultHeight)
    {
      Point3D? point = this.GetPoint(context, forcePaperSpace);
      if (!point.HasValue)
      {
        heightRange = Interval.Empty;
        defaultHeight = 0.0;
        return false;
      }
      Point3D point3D = point.Value;
      return DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight(point3D, plane, out heightRange, out defaultHeight);
    }

    /// <summary>
    /// A single point is its own extreme in any direction, so dir1, dir2 and dir3 do not affect the
    /// result; failure returns Origin and false.
    /// </summary>
    public bool TryGetExtremePoint(
      IEvalContext context,
      bool forcePaperSpace,
      Direction dir1,
      Direction dir2,
      Direction dir3,
      out Point3D extremePoint)
    {
      Point3D? point = this.GetPoint(context, forcePaperSpace);
      if (!point.HasValue)
      {
        extremePoint = Point3D.Origin;
        return false;
      }
      Point3D point3D = point.Value;
      extremePoint = point3D;
      return true;
    }

         #region Remapping Code

    /// <summary>
    /// This and the other IDerivedObject overload forward to the IDerivedGeometry overloads and
    /// cast the out value, so each pair shares one implementation.
    /// </summary>
    public bool TryCreateRemappedCopy(
      IEvalContext myOldContext,
      IEvalContext myNewContext,
      RemapEvaluation remapDelegate,
      out IDerivedObject copy)
    {
      IDerivedGeometry copy1;
      bool remappedCopy = this.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out copy1);
      copy = (IDerivedObject) copy1;
      return remappedCopy;
    }

    /// <summary>
    /// Resolves the moniker in the old context, maps the evaluation through remapDelegate, and
    /// builds a copy whose moniker targets the new object in the new context. It returns false with
    /// a null copy when the moniker, the old object or the mapped object is null. If
    /// GetTargetMoniker returns null, the protected constructor keeps this instance's moniker.
    /// </summary>
    public bool TryCreateRemappedCopy(
      IEvalContext myOldContext,
      IEvalContext myNewContext,
      RemapEvaluation remapDelegate,
      out IDerivedGeometry copy)
    {
      copy = (IDerivedGeometry) null;
      if (this.virtualSharpMoniker == null)
        return false;
      IEvaluation oldObject = this.virtualSharpMoniker.Resolve(myOldContext);
      if (oldObject == null)
        return false;
      IEvaluation newObject = remapDelegate(oldObject);
      if (newObject == null)
        return false;
      copy = (IDerivedGeometry) new PointOfVirtualSharp(this, newObject.GetTargetMoniker(myNewContext));
      return true;
    }

    public bool TryCreateRemappedCopy(
      RemapMoniker remapDelegate,
      out IDerivedObject copy)
    {
      IDerivedGeometry copy1;
      bool remappedCopy = this.TryCreateRemappedCopy(remapDelegate, out copy1);
      copy = (IDerivedObject) copy1;
      return remappedCopy;
    }

    /// <summary>
    /// Works on monikers alone, with no context, and fails when the delegate's result is not an
    /// IMoniker&lt;IEvaluation&gt;. The copy uses the moniker-only constructor, so unlike the
    /// evaluation overload it does not copy base data from this instance.
    /// </summary>
    public bool TryCreateRemappedCopy(
      RemapMoniker remapDelegate,
      out IDerivedGeometry copy)
    {
      copy = (IDerivedGeometry) null;
      IMoniker<IEvaluation> moniker = remapDelegate((IMoniker) this.virtualSharpMoniker) as IMoniker<IEvaluation>;
      if (moniker == null)
        return false;
      copy = (IDerivedGeometry) new PointOfVirtualSharp(moniker);
      return true;
    }

         #endregion

         #endregion
  }

  /// <summary>
  /// Shared result returned whenever a virtual sharp cannot be built. Callers must test IsValid
  /// first: the side queries return neutral values (0, null, false, Origin), but CenterPoint and
  /// the extension accessors throw.
  /// </summary>
  public class InvalidVirtualSharpData : IVirtualSharpGeometry
  {
    /// <summary>
    /// Private, so outside code reaches the object only through Instance.
    /// </summary>
    private InvalidVirtualSharpData()
    {
    }

    public static InvalidVirtualSharpData Instance
    {
      get
      {
        return Singleton<InvalidVirtualSharpData>.Instance;
      }
    }

    public bool IsValid
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// Reports failure but still sets plane to PlaneXY, so the out value is not null.
    /// </summary>
    public bool TryGetPlane(out IPlane plane)
    {
      plane = Plane.PlaneXY;
      return false;
    }

    public ILine GetExtensionLine(int index)
    {
      throw Error.NotImplementedException((object) this);
    }

    public Interval GetExtensionReferenceInterval(int index)
    {
      throw Error.NotImplementedException((object) this);
    }

    public Point3D CenterPoint
    {
      get
      {
        throw Error.NotImplementedException((object) this);
      }
    }

    public double GetActualParam(bool isLeft)
    {
      return 0.0;
    }

    public Point3D? GetActualPoint(bool isLeft)
    {
      return new Point3D?();
    }

    public double? GetSnapParam(bool isLeft)
    {
      return new double?();
    }

    public Point3D GetRefeferencePoint(int index)
    {
      return Point3D.Origin;
    }

    public bool HasSideParam(bool isLeft)
    {
      return false;
    }
  }

  /// <summary>
  /// Immutable result of CreateVirtualSharpGeometry, in which index 0 and the left side come from
  /// the first curve, and index 1 and the right side from the second.
  /// </summary>
  public class VirtualSharpGeometry : IVirtualSharpGeometry
  {
    private readonly ILine extensionLine0;
    private readonly ILine extensionLine1;
    private readonly Interval extensionInterval0;
    private readonly Interval extensionInterval1;
    /// <summary>
    /// Intersection of the two extension lines; the point that PointOfVirtualSharp reports.
    /// </summary>
    private readonly Point3D center;
    private readonly IPlane plane;
    private readonly double leftParam;
    private readonly double rightParam;
    /// <summary>
    /// Points at the actual parameters; null when that side is absent.
    /// </summary>
    private readonly Point3D? leftPoint;
    private readonly Point3D? rightPoint;
    /// <summary>
    /// Default parameters at the gap from each reference point, kept even when a current offset
    /// overrides the actual parameter.
    /// </summary>
    private readonly double? leftSnapParam;
    private readonly double? rightSnapParam;
    private readonly bool hasLeftSide;
    private readonly bool hasRightSide;
    /// <summary>
    /// Reference points the helper chose on each curve's extent relative to the center.
    /// </summary>
    private readonly Point3D refPoint0;
    private readonly Point3D refPoint1;

    public VirtualSharpGeometry(
      ILine extensionLine0,
      ILine extensionLine1,
      Interval extensionInterval0,
      Interval extensionInterval1,
      Point3D center,
      IPlane plane,
      double leftParam,
      double rightParam,
      Point3D? leftPoint,
      Point3D? rightPoint,
      double? leftSnapParam,
      double? rightSnapParam,
      bool hasLeftSide,
      bool hasRightSide,
      Point3D refPoint0,
      Point3D refPoint1)
    {
      this.extensionLine0 = extensionLine0;
      this.extensionLine1 = extensionLine1;
      this.extensionInterval0 = extensionInterval0;
      this.extensionInterval1 = extensionInterval1;
      this.center = center;
      this.plane = plane;
      this.leftParam = leftParam;
      this.rightParam = rightParam;
      this.leftPoint = leftPoint;
      this.rightPoint = rightPoint;
      this.leftSnapParam = leftSnapParam;
      this.rightSnapParam = rightSnapParam;
      this.hasLeftSide = hasLeftSide;
      this.hasRightSide = hasRightSide;
      this.refPoint0 = refPoint0;
      this.refPoint1 = refPoint1;
    }

    /// <summary>
    /// Each accessor except HasSideParam and TryGetPlane runs CheckValid first, so reading an
    /// invalid instance throws InvalidDimension.
    /// </summary>
    public double GetActualParam(bool isLeft)
    {
      this.CheckValid();
      if (!isLeft)
        return this.rightParam;
      return this.leftParam;
    }

    public Point3D? GetActualPoint(bool isLeft)
    {
      this.CheckValid();
      if (!isLeft)
        return this.rightPoint;
      return this.leftPoint;
    }

    public double? GetSnapParam(bool isLeft)
    {
      this.CheckValid();
      if (!isLeft)
        return this.rightSnapParam;
      return this.leftSnapParam;
    }

    public bool HasSideParam(bool isLeft)
    {
      if (isLeft)
        return this.hasLeftSide;
      return this.hasRightSide;
    }

    /// <summary>
    /// Valid only when both extension lines exist with a non-zero direction and a plane is set.
    /// </summary>
    public bool IsValid
    {
      get
      {
        if (this.extensionLine0 != null && !this.extensionLine0.Direction.IsZero && (this.extensionLine1 != null && !this.extensionLine1.Direction.IsZero))
          return this.plane != null;
        return false;
      }
    }

    private void CheckValid()
    {
      if (!this.IsValid)
        throw AnnotationError.InvalidDimension;
    }

    /// <summary>
    /// No CheckValid here; TryMakeVirtualSharpDisplay tests IsValid before calling it.
    /// </summary>
    public bool TryGetPlane(out IPlane plane)
    {
      plane = this.plane;
      return true;
    }

    /// <summary>
    /// Any index other than 1, including negative ones, returns the first line; intervals and
    /// reference points use the same fallback.
    /// </summary>
    public ILine GetExtensionLine(int index)
    {
      this.CheckValid();
      switch (index)
      {
        case 0:
          return this.extensionLine0;
        case 1:
          return this.extensionLine1;
        default:
          return this.extensionLine0;
      }
    }

    public Interval GetExtensionReferenceInterval(int index)
    {
      this.CheckValid();
      switch (index)
      {
        case 0:
          return this.extensionInterval0;
        case 1:
          return this.extensionInterval1;
        default:
          return this.extensionInterval0;
      }
    }

    public Point3D CenterPoint
    {
      get
      {
        this.CheckValid();
        return this.center;
      }
    }

    public Point3D GetRefeferencePoint(int index)
    {
      this.CheckValid();
      switch (index)
      {
        case 0:
          return this.refPoint0;
        case 1:
          return this.refPoint1;
        default:
          return this.refPoint0;
      }
    }
  }

    //helper class for the virtual sharp

  public class VirtualSharpHelper
  {
    /// <summary>
    /// Projects both curves onto plane with identity transforms, takes the straight line from each
    /// curve's start to its end, and intersects those lines, so only each curve's chord matters. It
    /// fails on a failed projection, fewer than two or null curves, a curve whose start equals its
    /// end, or parallel directions.
    /// </summary>
    public static bool TryGetIntersection(
      IDerivedProjectedTrimmedCurve derivedCurve0,
      IDerivedProjectedTrimmedCurve derivedCurve1,
      IPlane plane,
      IEvalContext context,
      bool forcePaperSpace,
      out Point3D intersectionPoint)
    {
      intersectionPoint = Point3D.Origin;
      ITrimmedCurve[] trimmedCurves;
      if (!DimensionCreationHelper.TryGetProjectedTrimmedCurves(derivedCurve0, derivedCurve1, Matrix.Identity, Matrix.Identity, plane, context, forcePaperSpace, out trimmedCurves))
        return false;
      if (trimmedCurves == null || trimmedCurves.Length < 2)
        return false;
      if (trimmedCurves[0] == null || trimmedCurves[1] == null)
        return false;
      if (trimmedCurves[1].StartPoint == trimmedCurves[1].EndPoint || trimmedCurves[0].StartPoint == trimmedCurves[0].EndPoint)
        return false;
      Direction direction1 = (trimmedCurves[0].EndPoint - trimmedCurves[0].StartPoint).Direction;
      Direction direction2 = (trimmedCurves[1].EndPoint - trimmedCurves[1].StartPoint).Direction;
      if (direction1.IsParallelTo(direction2))
        return false;
      return DimensionHelper.TryGetIntersection((ILine) new Line(trimmedCurves[0].StartPoint, direction1), (ILine) new Line(trimmedCurves[1].StartPoint, direction2), out intersectionPoint);
    }

    /// <summary>
    /// Runs the same checks as TryGetIntersection but with the caller's transforms, returning
    /// InvalidVirtualSharpData.Instance at each failure. On success it packs the lines, intervals,
    /// center, per-side parameters and points into a VirtualSharpGeometry.
    /// </summary>
    public static IVirtualSharpGeometry CreateVirtualSharpGeometry(
      IDerivedProjectedTrimmedCurve derivedCurve0,
      IDerivedProjectedTrimmedCurve derivedCurve1,
      bool curve0relation,
      bool curve1relation,
      Matrix transformToPlane0,
      Matrix transformToPlane1,
      double? currentLeftOffset,
      double? currentRightOffset,
      bool is2009SP2Behavior,
      IDetailSettings detailSettings,
      IPlane plane,
      IEvalContext context,
      bool forcePaperSpace)
    {
      ITrimmedCurve[] trimmedCurves;
      if (!DimensionCreationHelper.TryGetProjectedTrimmedCurves(derivedCurve0, derivedCurve1, transformToPlane0, transformToPlane1, plane, context, forcePaperSpace, out trimmedCurves))
        return (IVirtualSharpGeometry) InvalidVirtualSharpData.Instance;
      if (trimmedCurves == null || trimmedCurves.Length < 2)
        return (IVirtualSharpGeometry) InvalidVirtualSharpData.Instance;
      if (trimmedCurves[0] == null || trimmedCurves[1] == null)
        return (IVirtualSharpGeometry) InvalidVirtualSharpData.Instance;
      if (trimmedCurves[1].StartPoint == trimmedCurves[1].EndPoint || trimmedCurves[0].StartPoint == trimmedCurves[0].EndPoint)
        return (IVirtualSharpGeometry) InvalidVirtualSharpData.Instance;
      Direction direction1 = (trimmedCurves[0].EndPoint - trimmedCurves[0].StartPoint).Direction;
      Direction direction2 = (trimmedCurves[1].EndPoint - trimmedCurves[1].StartPoint).Direction;
      if (direction1.IsParallelTo(direction2))
        return (IVirtualSharpGeometry) InvalidVirtualSharpData.Instance;
      // Example: curve 0 from (0,0,0) to (2,0,0) and curve 1 from (5,1,0) to (5,3,0) give lines
      // along X and along Y that meet at center (5,0,0).
      ILine extensionLine0 = (ILine) new Line(trimmedCurves[0].StartPoint, direction1);
      ILine extensionLine1 = (ILine) new Line(trimmedCurves[1].StartPoint, direction2);
      Point3D center;
      if (!DimensionHelper.TryGetIntersection(extensionLine0, extensionLine1, out center))
        return (IVirtualSharpGeometry) InvalidVirtualSharpData.Instance;
      // Each interval is the parameter extent the curve's two endpoints cover on its own line.
      Interval extensionInterval0 = Interval.CreatePositive(extensionLine0.ProjectPoint(trimmedCurves[0].StartPoint).Param, extensionLine0.ProjectPoint(trimmedCurves[0].EndPoint).Param);
      Interval extensionInterval1 = Interval.CreatePositive(extensionLine1.ProjectPoint(trimmedCurves[1].StartPoint).Param, extensionLine1.ProjectPoint(trimmedCurves[1].EndPoint).Param);
      // The distances from these reference points to the center decide below which sides exist.
      Point3D refPoint0 = DimensionCreationHelper.ClosestSidePoint(extensionLine0, extensionInterval0, center);
      Point3D refPoint1 = DimensionCreationHelper.ClosestSidePoint(extensionLine1, extensionInterval1, center);
      double extensionLineGap = detailSettings.ExtensionLineGap;
      Vector toCenter0 = center - refPoint0;
      Vector toCenter1 = center - refPoint1;
      double distance0 = toCenter0.Magnitude;
      double distance1 = toCenter1.Magnitude;
      double leftGap = extensionLineGap;
      double rightGap = extensionLineGap;
      // A side exists only when its reference point is farther from the center than the
      // extension-line gap. Example: with gap 1 and distances 3 and 0.5, the left side is kept and
      // the right dropped.
      bool hasLeftSide = distance0 > leftGap;
      bool hasRightSide = distance1 > rightGap;
      // With this flag set both sides are always kept. A side shorter than twice the gap uses half
      // its distance as its gap, so its snap point lies midway between the reference point and the
      // center. Example: gap 1 and distance 1.5 give a gap of 0.75.
      if (is2009SP2Behavior)
      {
        hasLeftSide = true;
        hasRightSide = true;
        if (distance0 < extensionLineGap * 2.0)
          leftGap = distance0 / 2.0;
        if (distance1 < extensionLineGap * 2.0)
          rightGap = distance1 / 2.0;
      }
      double leftParam = 0.0;
      double? leftSnapParam = new double?();
      Point3D? leftPoint = new Point3D?();
      if (hasLeftSide)
      {
        // The snap parameter belongs to the point leftGap from refPoint0 toward the center. It is
        // also the actual parameter unless currentLeftOffset is given, in which case the relative
        // offset is converted into a parameter on extensionInterval0 and used instead.
        leftSnapParam = new double?(extensionLine0.ProjectPoint(refPoint0 + toCenter0.Direction * leftGap).Param);
        leftParam = leftSnapParam.Value;
        if (currentLeftOffset.HasValue)
          leftParam = SymmetricIntervalOffset.ConvertRelativeOffsetToParameter(extensionInterval0, currentLeftOffset.Value);
        leftPoint = new Point3D?(extensionLine0.Evaluate(leftParam).Point);
      }
      double rightParam = 0.0;
      double? rightSnapParam = new double?();
      Point3D? rightPoint = new Point3D?();
      if (hasRightSide)
      {
        rightSnapParam = new double?(extensionLine1.ProjectPoint(refPoint1 + toCenter1.Direction * rightGap).Param);
        rightParam = rightSnapParam.Value;
        if (currentRightOffset.HasValue)
          rightParam = SymmetricIntervalOffset.ConvertRelativeOffsetToParameter(extensionInterval1, currentRightOffset.Value);
        rightPoint = new Point3D?(extensionLine1.Evaluate(rightParam).Point);
      }
      return (IVirtualSharpGeometry) new VirtualSharpGeometry(extensionLine0, extensionLine1, extensionInterval0, extensionInterval1, center, plane, leftParam, rightParam, leftPoint, rightPoint, leftSnapParam, rightSnapParam, hasLeftSide, hasRightSide, refPoint0, refPoint1);
    }

    /// <summary>
    /// Appends two-point segments. lineChains receives every segment, while leftLineChains and
    /// rightLineChains receive only the side segments from AddSideParamLines. It returns false and
    /// adds nothing when geometry is null, invalid or has no plane; otherwise it returns true, and
    /// a rendering value the switch does not list adds nothing.
    /// </summary>
    public static bool TryMakeVirtualSharpDisplay(
      IDetailSettings detailSettings,
      IVirtualSharpGeometry geometry,
      ICollection<Point3D[]> lineChains,
      ICollection<Point3D[]> leftLineChains,
      ICollection<Point3D[]> rightLineChains)
    {
      if (geometry == null || !geometry.IsValid)
        return false;
      IPlane plane;
      if (!geometry.TryGetPlane(out plane))
        return false;
      double extensionLineGap = detailSettings.ExtensionLineGap;
      switch (detailSettings.VirtualSharpRendering.Value)
      {
        // These renderings draw only the segments from the center to each side.
        case VirtualSharpRenderingType.Rotated2DWithSideParams:
        case VirtualSharpRenderingType.CrossWithSideParams:
          AddSideParamLines(geometry, lineChains, leftLineChains, rightLineChains);
          break;
        // This case draws two segments along the plane's DirX and DirY through the center, each
        // reaching the gap on both sides; the Cross case below draws the same pair and then adds
        // the side segments.
        case VirtualSharpRenderingType.X:
          Point3D[] point3DArray1 = new Point3D[2]
          {
            geometry.CenterPoint - plane.DirX * extensionLineGap,
            geometry.CenterPoint + plane.DirX * extensionLineGap
          };
          Point3D[] point3DArray2 = new Point3D[2]
          {
            geometry.CenterPoint - plane.DirY * extensionLineGap,
            geometry.CenterPoint + plane.DirY * extensionLineGap
          };
          lineChains.Add(point3DArray1);
          lineChains.Add(point3DArray2);
          break;
        // Draws three segments through the center, one along DirX and two along the normalized
        // diagonals DirX+DirY and -DirX+DirY, each reaching the gap on both sides.
        case VirtualSharpRenderingType.Rotated2D:
          Point3D[] point3DArray3 = new Point3D[2]
          {
            geometry.CenterPoint - plane.DirX * extensionLineGap,
            geometry.CenterPoint + plane.DirX * extensionLineGap
          };
          Direction direction1 = (plane.DirX + plane.DirY).Direction;
          Direction direction2 = (-plane.DirX + plane.DirY).Direction;
          Point3D[] point3DArray4 = new Point3D[2]
          {
            geometry.CenterPoint - direction1 * extensionLineGap,
            geometry.CenterPoint + direction1 * extensionLineGap
          };
          Point3D[] point3DArray5 = new Point3D[2]
          {
            geometry.CenterPoint - direction2 * extensionLineGap,
            geometry.CenterPoint + direction2 * extensionLineGap
          };
          lineChains.Add(point3DArray3);
          lineChains.Add(point3DArray4);
          lineChains.Add(point3DArray5);
          break;
        case VirtualSharpRenderingType.Cross:
          Point3D[] point3DArray6 = new Point3D[2]
          {
            geometry.CenterPoint - plane.DirX * extensionLineGap,
            geometry.CenterPoint + plane.DirX * extensionLineGap
          };
          Point3D[] point3DArray7 = new Point3D[2]
          {
            geometry.CenterPoint - plane.DirY * extensionLineGap,
            geometry.CenterPoint + plane.DirY * extensionLineGap
          };
          lineChains.Add(point3DArray6);
          lineChains.Add(point3DArray7);
          AddSideParamLines(geometry, lineChains, leftLineChains, rightLineChains);
          break;
      }
      return true;
    }

    /// <summary>
    /// For each side flagged by HasSideParam, adds a segment from the center to that side's actual
    /// point, putting the same array into lineChains and into that side's collection.
    /// GetActualPoint(...).Value relies on the point being set whenever the flag is true, which
    /// CreateVirtualSharpGeometry does by assigning both in the same branch.
    /// </summary>
    private static void AddSideParamLines(
      IVirtualSharpGeometry geometry,
      ICollection<Point3D[]> lineChains,
      ICollection<Point3D[]> leftLineChains,
      ICollection<Point3D[]> rightLineChains)
    {
      if (geometry.HasSideParam(true))
      {
        Point3D[] point3DArray = new Point3D[2]
        {
          geometry.CenterPoint,
          geometry.GetActualPoint(true).Value
        };
        lineChains.Add(point3DArray);
        leftLineChains.Add(point3DArray);
      }
      if (geometry.HasSideParam(false))
      {
        Point3D[] point3DArray = new Point3D[2]
        {
          geometry.CenterPoint,
          geometry.GetActualPoint(false).Value
        };
        lineChains.Add(point3DArray);
        rightLineChains.Add(point3DArray);
      }
    }
  }
}
