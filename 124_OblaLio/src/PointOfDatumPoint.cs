using System;
using System.Collections;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// A datum point evaluation type that is dependent on a moniker for an <see cref="IDatumPoint"/>.
    /// </summary>
    [Serializable]
    public class PointOfDatumPoint : DerivedGeometryBase, IDerivedPointGeometry,
    IDerivedTrimmedCurveGeometry, IDerivedProjectedTrimmedCurve,
    IHasExtremes, IHasProjectedExtremes, IStaticDerivedGeometry, ICloneable<PointOfDatumPoint>
    {
    /// <summary>
    /// The moniker for the point geometry.
    /// </summary>
    private readonly IMoniker<IDatumPoint> point;

    /// <summary>
    /// Returns an object representing this object after a reversal
    /// (in this case, that object is <c>this</c>, because this object is immutable
    /// and thus indifferent to reversal).
    /// </summary>
    /// <returns>the object itself</returns>
    public IDerivedGeometry GetReversedCopy() =>
      (IDerivedGeometry) base.MemberwiseClone();

    /// <summary>
    /// Explicit interface forwarders let the public methods return the narrower geometry types.
    /// </summary>
    IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy() => this.GetReversedCopy();

    /// <summary>
    /// Returns an object representing this after it has been frozen
    /// (again, since this object is essentially immutable,
    /// that in this case is the object itself).
    /// </summary>
    /// <param name="context">the <see cref="IEvalContext"/> to use
    /// in evaluating dependencies</param>
    /// <param name="freezePredicate">a predicate specifying which
    /// dependencies should be frozen in the copy</param>
    /// <returns>the object itself</returns>
    public IDerivedGeometry GetFrozenCopy(
      IEvalContext context,
      Predicate<IEvaluation> freezePredicate) => (IDerivedGeometry) base.MemberwiseClone();

    IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(
      IEvalContext context,
      Predicate<IEvaluation> freezePredicate) => this.GetFrozenCopy(context, freezePredicate);

    /// <summary>
    /// Attempts to create a new instance of this class
    /// using the given evaluation (which may or may not be a point evaluation).
    /// </summary>
    /// <param name="eval">the candidate for the dependency</param>
    /// <returns>
    /// <c>null</c> if the evaluation could not be a dependency,
    /// a new instance of this class otherwise
    /// </returns>
    public static IDerivedProjectedTrimmedCurve TryCreate(IEvaluation eval) =>
      !(eval is IDatumPoint datumPoint) ? (IDerivedProjectedTrimmedCurve) null : (IDerivedProjectedTrimmedCurve) new PointOfDatumPoint(datumPoint.Moniker);

    /// <summary>Initializes a copy of the existing datum point parent.</summary>
    /// <param name="other">the datum</param>
    public PointOfDatumPoint(PointOfDatumPoint other)
        : base((DerivedGeometryBase) other)
    {
      // Copies share the same moniker instance, which EqualData compares by reference.
      this.point = other.point;
    }

    /// <summary>
    /// Initializes a new instance of this class
    /// using the given point moniker.
    /// </summary>
    /// <param name="point">the moniker of the point</param>
    public PointOfDatumPoint(IMoniker<IDatumPoint> point) => this.point = point;

    /// <summary>
    /// Initializes a new instance of this class
    /// as an empty evaluation (used for creating a deserialization proxy).
    /// </summary>
    protected PointOfDatumPoint()
    {
    }

    /// <summary>
    /// Boxes the point curve so the derived-object interface gets the same geometry as the typed
    /// call.
    /// </summary>
    object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace) =>
      (object) this.GetDerivedGeometry(context, forcePaperSpace);

    /// <summary>
    /// Returns all evaluations that this evaluation depends upon.
    /// </summary>
    /// <param name="context">the context in which to evaluate</param>
    /// <returns>the collection of evaluations on which this depends</returns>
    public ICollection<IEvaluation> Determinants(IEvalContext context) => (ICollection<IEvaluation>) new List<IEvaluation>()
    {
      (IEvaluation) this.point.Resolve(context)
    };

    /// <summary>
    /// Checks whether the resolution is valid based on the given context.
    /// </summary>
    /// <param name="doc">the document in which to evaluate</param>
    /// <returns>true if valid</returns>
    public bool IsValid(IDocument doc) => true;

    /// <summary>
    /// Checks whether the resolution is valid based on the given context
    /// and returns a collection of valid contributors if possible.
    /// </summary>
    /// <param name="doc">the document in which to evaluate</param>
    /// <param name="survivors">
    /// an <see cref="ICollection"/> of
    /// <see cref="IDerivedPointGeometry"/> representing
    /// the valid contributors to this <see cref="DerivedSetResolution"/> instance
    /// </param>
    /// <returns>true if valid</returns>
    public bool IsValidOrGetSurvivors(
      IDocument doc,
      out ICollection<IDerivedPointGeometry> survivors)
    {
      // A single datum point has no contributors to report, so survivors is always empty and the
      // result always true.
      survivors = (ICollection<IDerivedPointGeometry>) EmptyCollection<IDerivedPointGeometry>.Default;
      return true;
    }

    /// <summary>
    /// Checks whether the resolution is valid based on the given context
    /// and returns a collection of valid contributors if possible.
    /// </summary>
    /// <param name="doc">the document in which to evaluate</param>
    /// <param name="survivors">
    /// an <see cref="ICollection"/> of
    /// <see cref="IDerivedPointGeometry"/> representing
    /// the valid contributors to this <see cref="DerivedSetResolution"/> instance
    /// </param>
    /// <returns>true if valid</returns>
    public bool IsValidOrGetSurvivors(
      IDocument doc,
      out ICollection<IDerivedTrimmedCurveGeometry> survivors)
    {
      // Same as the point overload: no survivors, always valid.
      survivors = (ICollection<IDerivedTrimmedCurveGeometry>) EmptyCollection<IDerivedTrimmedCurveGeometry>.Default;
      return true;
    }
    /// <summary>
    /// Returns true if the evaluation is a static dependency or the moniker is a
    /// static moniker, false otherwise.
    /// </summary>
    /// <param name="eval">the evaluation to check</param>
    /// <returns>true if static, false otherwise</returns>
    /// <remarks>
    /// All operands should ultimately return the same result as this function.
    /// Changing the result would have a drastic performance impact.
    /// </remarks>
    public bool IsDependentOn(IEvaluation eval) => false;

    /// <summary>
    /// The untyped geometry interface forwards to the typed point-curve version.
    /// </summary>
    IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace) =>
      this.GetDerivedGeometry(context, forcePaperSpace);

    protected override bool EqualData(IDerivedGeometry other)
    {
      // Equality uses == on the monikers, so two instances are equal only when they hold the same
      // moniker reference, unless the moniker type overloads ==.
      return !(other is PointOfDatumPoint pointOfDatumPoint) ? false : this.point == pointOfDatumPoint.point;
    }

    /// <summary>
    /// Attempts to get the derived geometry.
    /// </summary>
    /// <param name="context">
    /// the <see cref="IEvalContext"/> to use in evaluating dependencies
    /// </param>
    /// <param name="forcePaperSpace">
    /// true to get the geometry in paper space;
    /// false to get it in model space
    /// </param>
    /// <returns>
    /// null if the geometry could not be evaluated,
    /// the contributed geometry otherwise.
    /// </returns>
    public IPointCurve GetDerivedGeometry(IEvalContext context, bool forcePaperSpace) =>
      this.point.Resolve(context) is IDatumPoint datumPoint ? (IPointCurve) new PointGeometryCurve(datumPoint.Point) : (IPointCurve) null;

    /// <summary>
    /// Creates a new <see cref="IDerivedPointGeometry" /> contributing
    /// where the <paramref name="newPoint" /> is used to initialize any parameter,
    /// if possible.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="newPoint">The new point.</param>
    /// <returns>
    /// a new <see cref="IDerivedTrimmedCurveGeometry" />
    /// that contributes to the document.
    /// </returns>
    public virtual IDerivedPointGeometry CopyAndSetForm(IEvalContext context, Point3D newPoint) => (IDerivedPointGeometry) new PointOfDatumPoint(this.point);

    /// <summary>
    /// Attempts to get the derived geometry.
    /// </summary>
    /// <param name="context">the
    /// <see cref="IEvalContext"/> to use in evaluating dependencies
    /// </param>
    /// <param name="forcePaperSpace">true to
    /// get the geometry in paper space; false to get it in model space</param>
    /// <returns>
    /// null if the geometry could not be evaluated,
    /// the contributed geometry otherwise
    /// </returns>
    ITrimmedCurve IDerivedTrimmedCurveGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace) => this.point.Resolve(context) is IDatumPoint datumPoint ? TrimmedCurve.Create((ICurve) new PointGeometryCurve(datumPoint.Point)) : (ITrimmedCurve) null;

    /// <summary>
    /// Get the default reference height for retreiving projected geometry with a no center of Gravity override.
    /// <br/>
    /// Called before GetProjectedGeometry to retreive the geometry's profile height.  If a user has not specified the height for the <see cref="IProjectedGeometry"/>, this default height value (usually
    /// based on a notion of the geometry's center of gravity) is used to set up the profile.
    /// </summary>
    /// <param name="context">the context to evaluate in</param>
    /// <param name="plane">the plane to which we are trying to project</param>
    /// <param name="forcePaperSpace">if true, return the projection in paper space.</param>
    /// <param name="heightRange">the valid range for setting the profile's height</param>
    ///<param name="defaultHeight">The default height</param>
    /// <returns>true if there was a valid height to return</returns>
    public bool TryGetProjectionReferenceHeight(
      IEvalContext context,
      IPlane plane,
      bool forcePaperSpace,
      out Interval heightRange,
      out double defaultHeight) => DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight(this.point.Resolve(context).Point, plane, out heightRange, out defaultHeight);

    /// <summary>
    /// Get bounded geometry projection to the plane for computing the extremes used in editability.
    /// </summary>
    /// <param name="context">the context to evaluate in</param>
    /// <param name="plane">the plane to use as the projection target or null if there is none</param>
    /// <param name="implicitSplineProjections">True if N geometry dependencies should have projections for spline control points calculated</param>
    /// <param name="forcePaperSpace">if true, return the projection in paper space.</param>
    /// <returns>null if the geometry could not be evaluated, the contributed geometry otherwise</returns>
    public IBoundedSpatial GetBoundedGeometry(
      IEvalContext context,
      IPlane plane,
      bool implicitSplineProjections,
      bool forcePaperSpace) => (IBoundedSpatial) this.GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);

    /// <summary>
    /// Evaluate the geometry, in order to project it onto the projection plane.
    /// </summary>
    /// <param name="context">the context to evaluate in</param>
    /// <param name="plane">the plane to use as the projection target or null if there is none</param>
    /// <param name="implicitSplineProjections">True if N geometry dependencies should have projections for spline control points calculated</param>
    /// <param name="forcePaperSpace">if true, return the projection in paper space.</param>
    /// <returns>null if the geometry could not be evaluated, the contributed geometry otherwise</returns>
    public ITrimmedCurve GetProjectedGeometry(
      IEvalContext context,
      IPlane plane,
      bool implicitSplineProjections,
      bool forcePaperSpace) => this.GetProjectedGeometry(context, plane, forcePaperSpace, (Func<ITrimmedCurve>) (() =>
      {
        // The point is resolved inside the callback, so it is looked up only when the base asks
        // for the projection.
        IDatumPoint datumPoint = this.point.Resolve(context);
        // A datum point that does not resolve yields null rather than throwing; plane is cast to
        // IHasSurface and so must not be null here.
        return datumPoint == null ? (ITrimmedCurve) null : TrimmedCurve.Create((ICurve) new PointGeometryCurve(((IHasSurface) plane).ProjectPoint(datumPoint.Point).Point));
      }));

    /// <summary>
    /// Try to return the extreme points of the geometry.
    /// </summary>
    /// <param name="context">The context to use for the evaluation.</param>
    /// <param name="forcePaperSpace">True to evaluate the geometry in paper space (or false for normal model space evalutation).</param>
    /// <param name="dir1">The first direction for calculating an extreme-bounds box (must not be null).</param>
    /// <param name="dir2">The second direction for calculating an extreme-bounds box (must not be null).</param>
    /// <param name="dir3">The third direction for calculating an extreme-bounds box (must not be null).</param>
    /// <param name="extremePoint">The output extreme-box-vertex-point.</param>
    /// <returns>true if there was a valid extreme-box-vertex-point to return</returns>
    public bool TryGetExtremePoint(
      IEvalContext context,
      bool forcePaperSpace,
      Direction dir1,
      Direction dir2,
      Direction dir3,
      out Point3D extremePoint)
    {
      // A single point is its own extreme in every direction, so the directions are ignored; an
      // unresolved moniker yields false.
      IDatumPoint datumPoint = this.point.Resolve(context);
      extremePoint = datumPoint == null ? default(Point3D) : datumPoint.Point;
      return datumPoint != null;
    }

    /// <summary>
    /// Returns a copy of this definition contributor
    /// with all dependencies remapped.
    /// </summary>
    /// <param name="myOldContext">the context in which
    /// this object should find its dependencies</param>
    /// <param name="myNewContext">the context to use
    /// when resolving the remapped dependencies</param>
    /// <param name="remapDelegate">the delegate to use to perform the remapping</param>
    /// <param name="copy">
    /// the remapped copy, if the remapping could be performed;
    /// null otherwise
    /// </param>
    /// <returns>
    /// <c>true</c> if the copy could be made successfully, <c>false</c> otherwise
    /// </returns>
    public bool TryCreateRemappedCopy(
      IEvalContext myOldContext,
      IEvalContext myNewContext,
      RemapEvaluation remapDelegate,
      out IDerivedObject copy)
    {
      // Forwards to the geometry overload and widens the result to IDerivedObject.
      IDerivedGeometry copy1;
      bool copy2 = this.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out copy1);
      copy = (IDerivedObject) copy1;
      return copy2;
    }

    public bool TryCreateRemappedCopy(
      IEvalContext myOldContext,
      IEvalContext myNewContext,
      RemapEvaluation remapDelegate,
      out IDerivedGeometry copy)
    {
      copy = (IDerivedGeometry) null;
      // An instance built by the empty proxy constructor has no moniker and cannot be remapped.
      if (this.point == null)
        return false;
      IDatumPoint datumPoint = this.point.Resolve(myOldContext);
      if (datumPoint == null)
        return false;
      // The remap must return a datum point; any other evaluation type fails the copy.
      if (!(remapDelegate.Invoke((IEvaluation) datumPoint) is IDatumPoint datumPoint1))
        return false;
      // The copy keeps the moniker of the remapped point, not this one.
      copy = (IDerivedGeometry) new PointOfDatumPoint(datumPoint1.Moniker);
      return true;
    }

    /// <summary>
    /// Returns a copy of this definition contributor
    /// with all dependencies remapped.
    /// </summary>
    /// <param name="remapDelegate">the delegate to use to perform the remapping</param>
    /// <param name="copy">
    /// the remapped copy, if the remapping could be performed;
    /// null otherwise
    /// </param>
    /// <returns>
    /// <c>true</c> if the copy could be made successfully, <c>false</c> otherwise
    /// </returns>
    public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
    {
      // Forwards to the geometry overload and widens the result to IDerivedObject.
      IDerivedGeometry copy1;
      bool copy2 = this.TryCreateRemappedCopy(remapDelegate, out copy1);
      copy = (IDerivedObject) copy1;
      return copy2;
    }

    public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
    {
      copy = (IDerivedGeometry) null;
      if (this.point == null)
        return false;
      // The remapped moniker is converted back to a typed moniker; a null result means it does not
      // refer to a datum point.
      IMoniker<IDatumPoint> typedMoniker = remapDelegate.Invoke((IMoniker) this.point).ConvertToTypedMoniker<IDatumPoint>();
      if (typedMoniker == null)
        return false;
      copy = (IDerivedGeometry) new PointOfDatumPoint(typedMoniker);
      return true;
    }

    /// <summary>
    /// Creates a copy of this instance.
    /// </summary>
    /// <returns>the copy</returns>
    public virtual PointOfDatumPoint Clone() => new PointOfDatumPoint(this);

    /// <summary>
    /// Non-generic ICloneable goes through the typed Clone.
    /// </summary>
    object ICloneable.Clone() => (object) this.Clone();
  }
}
