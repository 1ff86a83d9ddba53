/*
 * Derives a circle from a cylindrical face that is referenced through a moniker, and also supplies
 * the face itself, the cylinder, a trimmed arc across the face and two straight side lines along
 * the cylinder's silhouette for projection onto a plane. Each geometric query resolves the stored
 * moniker against the evaluation context it is given and caches nothing, so results follow the
 * current state of the referenced face. An optional resolution instruction is kept next to the
 * moniker and carried into copies. When that instruction holds an unknown value, the face,
 * cylinder, circle, side-curve and validity queries fail. Reversed, remapped and survivor copies
 * are built through the protected copy constructors, and frozen copies are shallow clones.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// A circle on a cylinder, identified only by a moniker to the cylindrical geometry and an
    /// optional resolution instruction, with all geometry computed on request from an evaluation
    /// context.
    /// </summary>
    [Serializable]
    public class CircleOfCylinder : DerivedGeometryBase, IDerivedCircleGeometry, IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, IEquatable<IDerivedGeometry>, Xml.Serialization.IHasXmlUnknownData, Xml.Serialization.IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>, IDerivedFaceGeometry, IDerivedTrimmedCurveGeometry, IHasExtremes, IDerivedProjectedTrimmedCurve, IDerivedBoundedGeometry, IHasProjectedExtremes, IHasResolutionInstruction
    {
        /// <summary>
        /// Moniker of the geometric object whose geometry must be a cylinder. The public
        /// constructor checks this only at creation, and each query resolves it again, so queries
        /// return null, false or empty results when it stops resolving.
        /// </summary>
        private readonly IMoniker<IGeometric> cylinderMoniker;
        /// <summary>
        /// Kept in extensible form rather than as the plain enum so that it can report
        /// HasUnknownValue. Several queries test that flag and refuse to produce a result when it
        /// is set.
        /// </summary>
        private ExtensibleEnum<ResolutionInstruction>? resolutionInstruction;

        /// <summary>
        /// Maps null to null and otherwise converts through the ExtensibleEnum explicit conversion,
        /// so that callers can test HasValue without unwrapping.
        /// </summary>
        private static ResolutionInstruction? ToResolutionInstruction(ExtensibleEnum<ResolutionInstruction>? value)
        {
            if (!value.HasValue)
            {
                return null;
            }
            return (ResolutionInstruction)value.GetValueOrDefault();
        }

        /// <summary>
        /// Inverse of ToResolutionInstruction, used by the public property and by the constructors
        /// to store the instruction in extensible form.
        /// </summary>
        private static ExtensibleEnum<ResolutionInstruction>? ToExtensibleResolutionInstruction(ResolutionInstruction? value)
        {
            if (!value.HasValue)
            {
                return null;
            }
            return (ExtensibleEnum<ResolutionInstruction>)value.GetValueOrDefault();
        }

        /// <summary>
        /// Reversal changes only the resolution instruction, which is passed through
        /// ReverseResolutionInstruction. The moniker is copied unchanged by the copy constructor.
        /// </summary>
        public IDerivedGeometry GetReversedCopy()
        {
            return new CircleOfCylinder(this, ReverseResolutionInstruction(ToResolutionInstruction(resolutionInstruction)));
        }

        /// <summary>
        /// Explicit interface form, which delegates to the public GetReversedCopy.
        /// </summary>
        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return this.GetReversedCopy() as IDerivedObject;
        }

        /// <summary>
        /// Returns a shallow clone. The clone shares the same moniker reference and resolution
        /// instruction, so it still resolves against whatever context it is later given.
        /// </summary>
        public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return (IDerivedGeometry)base.MemberwiseClone();
        }

        /// <summary>
        /// Explicit interface form, which forwards to the public GetFrozenCopy.
        /// </summary>
        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return GetFrozenCopy(context, freezePredicate);
        }

        /// <summary>
        /// The setter converts to the extensible form. Setting null removes the instruction, and a
        /// null instruction never counts as unknown in the checks below.
        /// </summary>
        public ResolutionInstruction? ResolutionInstruction
        {
            get
            {
                return ToResolutionInstruction(resolutionInstruction);
            }
            set
            {
                resolutionInstruction = ToExtensibleResolutionInstruction(value);
            }
        }

        /// <summary>
        /// Non-throwing counterpart of the public constructor. It returns null when the argument is
        /// null or carries no cylinder geometry, and it never sets a resolution instruction.
        /// </summary>
        public static CircleOfCylinder TryCreate(IGeometric geometric)
        {
            if (geometric == null)
            {
                return null;
            }
            if (geometric.GetGeometry<ICylinder>() == null)
            {
                return null;
            }
            return new CircleOfCylinder(geometric, null);
        }

        /// <summary>
        /// Throws when geometric is null or has no cylinder geometry. Only the moniker is kept, not
        /// the geometric object, so the cylinder is looked up again on every later query.
        /// </summary>
        public CircleOfCylinder(IGeometric geometric, ResolutionInstruction? resolutionInstruction)
        {
            Argument.IsNotNull("geometric", geometric);
            if (geometric.GetGeometry<ICylinder>() == null)
            {
                throw new ArgumentException(string.Format(Resources.NotACylinderException, geometric));
            }
            cylinderMoniker = geometric.Moniker;
            this.resolutionInstruction = ToExtensibleResolutionInstruction(resolutionInstruction);
        }

        /// <summary>
        /// Plain copy constructor. A null other leaves both fields at their defaults, which yields
        /// an instance whose queries all fail on the null moniker.
        /// </summary>
        protected CircleOfCylinder(CircleOfCylinder other) : base(other)
        {
            if (other != null)
            {
                cylinderMoniker = other.cylinderMoniker;
                resolutionInstruction = other.resolutionInstruction;
            }
        }

        /// <summary>
        /// Copies only the moniker from other and takes the given instruction instead of other's.
        /// GetReversedCopy relies on this to swap the instruction.
        /// </summary>
        protected CircleOfCylinder(CircleOfCylinder other, ResolutionInstruction? resolutionInstruction) : base(other)
        {
            if (other != null)
            {
                cylinderMoniker = other.cylinderMoniker;
            }
            this.resolutionInstruction = ToExtensibleResolutionInstruction(resolutionInstruction);
        }

        /// <summary>
        /// Chains to the plain copy constructor and then replaces the moniker. A null moniker keeps
        /// the one copied from other, so a remap that yields null still produces a copy of the old
        /// reference.
        /// </summary>
        protected CircleOfCylinder(CircleOfCylinder other, IMoniker<IGeometric> cylinderMoniker) : this(other)
        {
            if (cylinderMoniker != null)
            {
                this.cylinderMoniker = cylinderMoniker;
            }
        }

        protected CircleOfCylinder()
        {
        }

        /// <summary>
        /// Resolves the moniker and requires the result to be a design face before returning its
        /// modeler face. The unknown-instruction check comes after resolution here, but it still
        /// makes the method return null.
        /// </summary>
        public global::OblaLio.Modeler.IFace GetFace(IEvalContext context)
        {
            if (context == null)
            {
                return null;
            }
            if (cylinderMoniker == null)
            {
                return null;
            }
            IDesignFace designFace = cylinderMoniker.Resolve(context) as IDesignFace;
            if (designFace == null)
            {
                return null;
            }
            if (resolutionInstruction != null && resolutionInstruction.Value.HasUnknownValue)
            {
                return null;
            }
            return designFace.ModelerFace;
        }

        /// <summary>
        /// Unlike GetFace, this accepts any resolved geometric object that carries cylinder
        /// geometry. It does not require a design face, and it checks the instruction before
        /// resolving.
        /// </summary>
        public ICylinder GetCylinder(IEvalContext context)
        {
            if (context == null)
            {
                return null;
            }
            if (cylinderMoniker == null)
            {
                return null;
            }
            if (resolutionInstruction != null && resolutionInstruction.Value.HasUnknownValue)
            {
                return null;
            }
            IGeometric geometric = cylinderMoniker.Resolve(context);
            if (geometric == null)
            {
                return null;
            }
            return geometric.GetGeometry<ICylinder>();
        }

        object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }

        /// <summary>
        /// The cylinder moniker is the single determinant, so this object is re-evaluated only when
        /// the referenced cylinder changes.
        /// </summary>
        public ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            return DerivedGeometryHelper.CreateSingleDeterminantCollection(context, (IMoniker)cylinderMoniker);
        }

        /// <summary>
        /// Valid only when the instruction is absent or known, the moniker is set and the moniker
        /// is resolvable in the document.
        /// </summary>
        public bool IsValid(IDocument doc)
        {
            if (resolutionInstruction != null && resolutionInstruction.Value.HasUnknownValue)
            {
                return false;
            }
            if (cylinderMoniker == null)
            {
                return false;
            }
            return ((IMoniker)cylinderMoniker).IsResolvable(doc, null);
        }

        /// <summary>
        /// Returns true with an empty survivor list when the moniker still resolves directly.
        /// Otherwise it returns false and wraps each survivor moniker from the document in a copy
        /// of this object that keeps the current instruction. An unknown instruction or a null
        /// moniker goes to the failed-collection helper instead.
        /// </summary>
        public bool IsValidOrGetSurvivors(IDocument doc, out ICollection<IDerivedTrimmedCurveGeometry> survivors)
        {
            if (resolutionInstruction != null && resolutionInstruction.Value.HasUnknownValue || cylinderMoniker == null)
            {
                return TryGetHelper.FailedCollection<IDerivedTrimmedCurveGeometry>(out survivors);
            }
            if (((IMoniker)cylinderMoniker).IsDirectlyResolvable(doc, null))
            {
                survivors = EmptyCollection<IDerivedTrimmedCurveGeometry>.Default;
                return true;
            }
            survivors = doc.GetSurvivors((IMoniker)cylinderMoniker).Select((IMoniker survivor) =>
            {
                return new CircleOfCylinder(this, survivor.ConvertToTypedMoniker<IGeometric>());
            }).ToArray<CircleOfCylinder>();
            return false;
        }

        /// <summary>
        /// Only IGeometric evaluations can be determinants, so any other evaluation is reported as
        /// independent.
        /// </summary>
        public bool IsDependentOn(IEvaluation eval)
        {
            IGeometric geometric = eval as IGeometric;
            if (geometric == null)
            {
                return false;
            }
            if (cylinderMoniker == null)
            {
                return false;
            }
            return ((IMoniker)cylinderMoniker).ResolvesTo(geometric);
        }

        IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }

        /// <summary>
        /// Returns the same circle that GetDerivedGeometry computes, whatever plane is passed in.
        /// </summary>
        ICircle IDerivedCircleGeometry.GetDerivedGeometryByPlane(IEvalContext context, IPlane plane)
        {
            return GetDerivedGeometry(context, true);
        }

        /// <summary>
        /// Equal only when the other object is also a CircleOfCylinder with an equal moniker and a
        /// matching instruction. Two absent instructions match, one absent and one present do not,
        /// and two present ones are compared with ==.
        /// </summary>
        protected override bool EqualData(IDerivedGeometry other)
        {
            CircleOfCylinder circleOfCylinder = other as CircleOfCylinder;
            if (circleOfCylinder == null)
            {
                return false;
            }
            if (object.Equals(cylinderMoniker, circleOfCylinder.cylinderMoniker))
            {
                ExtensibleEnum<ResolutionInstruction>? resolutionInstruction = this.resolutionInstruction;
                ExtensibleEnum<ResolutionInstruction>? resolutionInstruction2 = circleOfCylinder.resolutionInstruction;
                if (resolutionInstruction.HasValue != resolutionInstruction2.HasValue)
                {
                    return false;
                }
                if (resolutionInstruction == null)
                {
                    return true;
                }
                ExtensibleEnum<ResolutionInstruction> valueOrDefault = resolutionInstruction.GetValueOrDefault();
                ExtensibleEnum<ResolutionInstruction> valueOrDefault2 = resolutionInstruction2.GetValueOrDefault();
                return valueOrDefault == valueOrDefault2;
            }
            return false;
        }

        /// <summary>
        /// Extends the circle computation with a parameter range for a trimmed arc. The start is
        /// the circle parameter of the face point at proportion (0.0, 0.5), and the length is the
        /// face's U span. For example, a start parameter of 1.2 and a U span of 1.5708 give the
        /// interval [1.2, 2.7708].
        /// </summary>
        private bool TryComputeData(IEvalContext context, out ICircle circle, out global::OblaLio.Modeler.IFace face, out Interval interval)
        {
            if (!TryComputeData(context, out circle, out face))
            {
                interval = Interval.Empty;
                return false;
            }
            Point3D point3D = ((ITrimmedSurface)face).EvalProportion(0.0, 0.5).Point;
            double param = ((IHasCurve)circle).ProjectPoint(point3D).Param;
            double upper = param + ((ITrimmedSurface)face).BoxUV.IntervalU.Span;
            interval = new Interval(param, upper);
            return true;
        }

        /// <summary>
        /// Builds the circle at the middle of the face. The face point at proportion (0.5, 0.5) is
        /// projected onto the cylinder axis to give the centre. The Circle is then given the
        /// surface normal at that point, the cross product of the cylinder's DirZ with that normal,
        /// and the cylinder radius. Since it goes through GetFace, an unknown instruction or a face
        /// that does not resolve makes it return false.
        /// </summary>
        private bool TryComputeData(IEvalContext context, out ICircle circle, out global::OblaLio.Modeler.IFace face)
        {
            circle = null;
            face = null;
            if (context == null)
            {
                return false;
            }
            face = GetFace(context);
            if (face == null)
            {
                return false;
            }
            // The face's own surface must also be a cylinder. A face whose geometry changed to
            // another surface type fails here even if the moniker still resolves.
            ICylinder cylinder = ((IHasSurface)face).GetSurface<ICylinder>();
            if (cylinder == null)
            {
                return false;
            }
            ISurfaceEvaluation surfaceEvaluation = ((ITrimmedSurface)face).EvalProportion(0.5, 0.5);
            Point3D point = surfaceEvaluation.Point;
            Point3D origin = ((IHasCurve)((IHasAxis)cylinder).Axis).ProjectPoint(point).Point;
            Direction normal = surfaceEvaluation.Normal;
            Direction direction = Vector.Cross(((IHasFrame)cylinder).DirZ, surfaceEvaluation.Normal).Direction;
            circle = new Circle(origin, normal, direction, ((IHasRadius)cylinder).Radius);
            return true;
        }

        /// <summary>
        /// Drops the face that TryComputeData also produces and returns only the circle, or null on
        /// any failure.
        /// </summary>
        public ICircle GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            ICircle result;
            global::OblaLio.Modeler.IFace face;
            if (!TryComputeData(context, out result, out face))
            {
                return null;
            }
            return result;
        }

        public ITrimmedCurve[] GetProjectedSideCurves(IEvalContext context, IPlane plane)
        {
            return GetProjectedSideCurves(context, plane, true);
        }

        /// <summary>
        /// Builds the two straight silhouette edges of the cylinder as seen along the side
        /// direction that GetSideCurveFrame derives from the axis and the plane. When doProject is
        /// false the curves are returned in 3D, and TryGetProjectionReferenceHeight uses them that
        /// way.
        /// </summary>
        private ITrimmedCurve[] GetProjectedSideCurves(IEvalContext context, IPlane plane, bool doProject)
        {
            if (plane == null || context == null)
            {
                return EmptyArray<ITrimmedCurve>.Default;
            }
            if (resolutionInstruction != null && resolutionInstruction.Value.HasUnknownValue)
            {
                return EmptyArray<ITrimmedCurve>.Default;
            }
            ICylinder cylinder = GetCylinder(context);
            if (cylinder == null)
            {
                return EmptyArray<ITrimmedCurve>.Default;
            }
            Direction direction;
            Direction u;
            Direction v;
            if (!DerivedGeometryHelper.GetSideCurveFrame(((IHasDirection)((IHasAxis)cylinder).Axis).Direction, plane, out direction, out u, out v))
            {
                return EmptyArray<ITrimmedCurve>.Default;
            }
            // Four extreme points are found on the cylinder's referenced geometry. On the
            // -direction side the search is aligned with +u and then -u, and the same is done on
            // the +direction side. Each pair then bounds one side line.
            Direction search = -direction;
            Direction alignedWithIn = u;
            Direction alignedWithIn2 = v;
            Point3D extremePoint;
            DerivedGeometryHelper.TryGetExtremePoint(context, cylinderMoniker, search, alignedWithIn, alignedWithIn2, out extremePoint);
            search = direction;
            alignedWithIn = u;
            alignedWithIn2 = v;
            Point3D extremePoint2;
            DerivedGeometryHelper.TryGetExtremePoint(context, cylinderMoniker, search, alignedWithIn, alignedWithIn2, out extremePoint2);
            search = -direction;
            alignedWithIn = -u;
            alignedWithIn2 = v;
            Point3D extremePoint3;
            DerivedGeometryHelper.TryGetExtremePoint(context, cylinderMoniker, search, alignedWithIn, alignedWithIn2, out extremePoint3);
            search = direction;
            alignedWithIn = -u;
            alignedWithIn2 = v;
            Point3D extremePoint4;
            DerivedGeometryHelper.TryGetExtremePoint(context, cylinderMoniker, search, alignedWithIn, alignedWithIn2, out extremePoint4);
            // Each extreme point is snapped onto the silhouette line of its own side. A point on
            // the -direction side is moved onto the -direction silhouette and one on the
            // +direction side onto the +direction silhouette, so that both ends of a side line lie
            // on the same line.
            EnsureExtremeIsOnSilhouette(cylinder, -direction, ref extremePoint);
            EnsureExtremeIsOnSilhouette(cylinder, -direction, ref extremePoint3);
            EnsureExtremeIsOnSilhouette(cylinder, direction, ref extremePoint2);
            EnsureExtremeIsOnSilhouette(cylinder, direction, ref extremePoint4);
            ITrimmedCurve a;
            // When both ends of a side coincide, a zero-length segment is replaced by a point
            // curve. The result therefore always holds exactly two curves.
            if (extremePoint == extremePoint3)
            {
                a = TrimmedCurve.Create(new PointGeometryCurve(extremePoint));
            }
            else
            {
                a = new LineSegment(extremePoint, extremePoint3);
            }
            ITrimmedCurve trimmedCurve;
            if (extremePoint2 == extremePoint4)
            {
                trimmedCurve = TrimmedCurve.Create(new PointGeometryCurve(extremePoint2));
            }
            else
            {
                trimmedCurve = new LineSegment(extremePoint2, extremePoint4);
            }
            if (doProject)
            {
                return new ITrimmedCurve[]
                {
                    ProjectionHelper.ProjectTrimmedCurve(a, plane),
                    ProjectionHelper.ProjectTrimmedCurve(trimmedCurve, plane)
                };
            }
            return new ITrimmedCurve[]
            {
                a,
                trimmedCurve
            };
        }

        /// <summary>
        /// Projects the point onto the cylinder axis and steps one radius along extremeDir. For
        /// example, a point whose axis foot is the origin, on a cylinder of radius 2 with
        /// extremeDir +X, becomes (2, 0, 0). The position along the axis is kept, and any offset
        /// off the silhouette is discarded.
        /// </summary>
        private void EnsureExtremeIsOnSilhouette(ICylinder cylinder, Direction extremeDir, ref Point3D extremePoint)
        {
            if (cylinder == null)
            {
                return;
            }
            double radius = ((IHasRadius)cylinder).Radius;
            Point3D point3D = ((IHasCurve)((IHasAxis)cylinder).Axis).ProjectPoint(extremePoint).Point;
            extremePoint = point3D + radius * extremeDir;
        }

        global::OblaLio.Modeler.IFace IDerivedFaceGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return GetFace(context);
        }

        /// <summary>
        /// The bounded geometry in a plane is the projected trimmed arc, which may be null when the
        /// arc cannot be projected.
        /// </summary>
        public IBoundedSpatial GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            return GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
        }

        /// <summary>
        /// The trimmed-curve form is the circle limited to the face's parameter interval from
        /// TryComputeData, rather than the full circle.
        /// </summary>
        ITrimmedCurve IDerivedTrimmedCurveGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            ICircle circle;
            global::OblaLio.Modeler.IFace face;
            Interval interval;
            if (!TryComputeData(context, out circle, out face, out interval))
            {
                return null;
            }
            return new TrimmedCurve(circle, interval);
        }

        /// <summary>
        /// The projection is computed inside a delegate handed to the base GetProjectedGeometry.
        /// The delegate only projects when the circle's DirZ is parallel to the plane's normal, so
        /// that the arc lies parallel to the plane. In every other orientation it returns null.
        /// </summary>
        public ITrimmedCurve GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            return GetProjectedGeometry(context, plane, forcePaperSpace, delegate
            {
                if (plane == null || context == null)
                {
                    return null;
                }
                ICircle circle;
                global::OblaLio.Modeler.IFace face;
                Interval interval;
                if (!TryComputeData(context, out circle, out face, out interval))
                {
                    return null;
                }
                if (!((IHasFrame)circle).DirZ.IsParallelTo(((IHasFrame)plane).DirZ))
                {
                    return null;
                }
                return ProjectionHelper.ProjectTrimmedCurve(new TrimmedCurve(circle, interval), plane);
            });
        }

        /// <summary>
        /// When the cylinder axis lies parallel to the plane, the reference height is taken from
        /// the unprojected side lines. The height range is the union over both lines, and the
        /// default height comes from the first line that yields one. Otherwise, or when neither
        /// line yields a range, it falls back to the extreme-point helper.
        /// </summary>
        public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight)
        {
            ICylinder cylinder = GetCylinder(context);
            if (cylinder != null && ((IHasDirection)((IHasAxis)cylinder).Axis).Direction.IsPerpendicularTo(((IHasFrame)plane).DirZ))
            {
                heightRange = Interval.Empty;
                defaultHeight = 0.0;
                ITrimmedCurve[] projectedSideCurves = GetProjectedSideCurves(context, plane, false);
                for (int i = 0; i < projectedSideCurves.Length; i++)
                {
                    double valueOrDefault;
                    Interval valueOrDefault2;
                    if (projectedSideCurves[i] != null && DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight(projectedSideCurves[i], plane, out valueOrDefault2, out valueOrDefault))
                    {
                        if (heightRange.IsEmpty)
                        {
                            defaultHeight = valueOrDefault;
                        }
                        heightRange = Interval.Unite(heightRange, valueOrDefault2);
                    }
                }
                if (!heightRange.IsEmpty)
                {
                    return true;
                }
            }
            return DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight((IHasExtremes)this, forcePaperSpace, context, plane, out heightRange, out defaultHeight);
        }

        /// <summary>
        /// Extremes are taken from the whole referenced cylinder geometry and not from the circle,
        /// and the resolution instruction is not consulted.
        /// </summary>
        public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            return DerivedGeometryHelper.TryGetExtremePoint(context, cylinderMoniker, dir1, dir2, dir3, out extremePoint);
        }

        /// <summary>
        /// Adapter that runs the IDerivedGeometry overload and exposes its result as an
        /// IDerivedObject.
        /// </summary>
        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry derivedGeometry;
            bool result = TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out derivedGeometry);
            copy = derivedGeometry;
            return result;
        }

        /// <summary>
        /// Resolves the current reference in the old context, maps it through the delegate and
        /// stores the mapped object's moniker as seen from the new context. The method fails,
        /// leaving copy null, if any of the moniker, the resolution or the delegate result is
        /// missing.
        /// </summary>
        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;
            if (cylinderMoniker == null)
            {
                return false;
            }
            IGeometric geometric = cylinderMoniker.Resolve(myOldContext);
            if (geometric == null)
            {
                return false;
            }
            IGeometric geometric2 = remapDelegate(geometric) as IGeometric;
            if (geometric2 == null)
            {
                return false;
            }
            copy = new CircleOfCylinder(this, geometric2.GetTargetMoniker(myNewContext));
            return true;
        }

        /// <summary>
        /// Adapter that runs the IDerivedGeometry overload and exposes its result as an
        /// IDerivedObject.
        /// </summary>
        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry derivedGeometry;
            bool result = TryCreateRemappedCopy(remapDelegate, out derivedGeometry);
            copy = derivedGeometry;
            return result;
        }

        /// <summary>
        /// The delegate's result must be a moniker typed to IGeometric. Any other result, including
        /// null, makes the remap fail with copy left null.
        /// </summary>
        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;
            IMoniker<IGeometric> moniker = remapDelegate((IMoniker)cylinderMoniker) as IMoniker<IGeometric>;
            if (moniker == null)
            {
                return false;
            }
            copy = new CircleOfCylinder(this, moniker);
            return true;
        }
    }
}
