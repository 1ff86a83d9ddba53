/*
 * Builds a circle from a circular pattern that is referenced by moniker, and exposes it as a
 * circle, a full trimmed curve, a projection and a bounded shape. CircleOfPattern stores only the
 * pattern moniker and an optional resolution instruction. Each geometry request resolves the
 * moniker in the given context and passes the pattern to CircularPatternHelper.TryMakeCircle, so
 * the circle is recomputed on every call and nothing is cached. Validation, survivor lookup and
 * remapping all produce new instances through the protected copy constructors and never change the
 * original. CircularPatternHelper also gathers determinant evaluations, member origins, member
 * radius and the transform of the first member.
 */
using OblaLio.Geometry;
using OblaLio.Xml;
using OblaLio.Xml.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    [Serializable]
    public class CircleOfPattern : DerivedGeometryBase, IDerivedCircleGeometry, IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, IEquatable<IDerivedGeometry>, IHasXmlUnknownData, IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>, IDerivedTrimmedCurveGeometry, IHasExtremes, IDerivedProjectedTrimmedCurve, IDerivedBoundedGeometry, IHasProjectedExtremes, IHasResolutionInstruction
    {
        /// <summary>
        /// Readonly, so retargeting a circle means building a new instance through the moniker copy
        /// constructor. It can be null only when a copy constructor received a null source.
        /// </summary>
        private readonly IMoniker<IPattern> patternMoniker;
        /// <summary>
        /// Held as an ExtensibleEnum so that a value outside the known members can be kept and
        /// detected through HasUnknownValue. Such a value makes every geometry and validity method
        /// fail.
        /// </summary>
        private ExtensibleEnum<ResolutionInstruction>? resolutionInstruction;

        /// <summary>
        /// Converts between the public nullable enum and the stored form. Null maps to null in both
        /// directions, so "no instruction" survives a round trip.
        /// </summary>
        private static ExtensibleEnum<ResolutionInstruction>? ToStored(ResolutionInstruction? value)
        {
            if (!value.HasValue)
            {
                return null;
            }
            return (ExtensibleEnum<ResolutionInstruction>)value.Value;
        }

        private static ResolutionInstruction? ToPublic(ExtensibleEnum<ResolutionInstruction>? value)
        {
            if (!value.HasValue)
            {
                return null;
            }
            return (ResolutionInstruction)value.Value;
        }

        public IDerivedGeometry GetReversedCopy()
        {
            // The copy keeps the pattern moniker, and only the instruction is replaced by the base
            // class's reversed form of the current one.
            return new CircleOfPattern(this, DerivedGeometryBase.ReverseResolutionInstruction(ToPublic(this.resolutionInstruction)));
        }

        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return this.GetReversedCopy();
        }

        public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            // Returns a shallow MemberwiseClone, so the frozen copy shares the same moniker object
            // and stored instruction as this instance.
            return (IDerivedGeometry)base.MemberwiseClone();
        }

        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return this.GetFrozenCopy(context, freezePredicate);
        }

        public ResolutionInstruction? ResolutionInstruction
        {
            get => ToPublic(this.resolutionInstruction);
            set => this.resolutionInstruction = ToStored(value);
        }

        /// <summary>
        /// Keeps only pattern.Moniker, not the pattern itself. A null pattern therefore throws
        /// NullReferenceException here.
        /// </summary>
        public CircleOfPattern(IPattern pattern, ResolutionInstruction? resolutionInstruction = null)
        {
            this.patternMoniker = pattern.Moniker;
            this.resolutionInstruction = ToStored(resolutionInstruction);
        }

        protected CircleOfPattern(CircleOfPattern other) : base(other)
        {
            if (other != null)
            {
                this.patternMoniker = other.patternMoniker;
                this.resolutionInstruction = other.resolutionInstruction;
            }
        }

        /// <summary>
        /// Used for reversal. The moniker is copied only when other is non-null, but the given
        /// instruction is stored in either case.
        /// </summary>
        protected CircleOfPattern(CircleOfPattern other, ResolutionInstruction? resolutionInstruction) : base(other)
        {
            if (other != null)
            {
                this.patternMoniker = other.patternMoniker;
            }
            this.resolutionInstruction = ToStored(resolutionInstruction);
        }

        /// <summary>
        /// Chains to the plain copy constructor first, so the instruction is always kept. A null
        /// moniker argument leaves the source's moniker in place instead of clearing it.
        /// </summary>
        protected CircleOfPattern(CircleOfPattern other, IMoniker<IPattern> circleMoniker) : this(other)
        {
            if (circleMoniker != null)
            {
                this.patternMoniker = circleMoniker;
            }
        }

        protected CircleOfPattern() { }

        object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return this.GetDerivedGeometry(context, forcePaperSpace);
        }

        /// <summary>
        /// The determinants are the resolved pattern plus its member faces. If the pattern does not
        /// resolve in context, the result is empty.
        /// </summary>
        public ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            return CircularPatternHelper.CreatePatternDeterminants(context, this.patternMoniker);
        }

        /// <summary>
        /// Fails on an unknown stored instruction or a missing moniker before asking the document.
        /// This is the same order of checks that GetDerivedGeometry uses.
        /// </summary>
        public bool IsValid(IDocument doc)
        {
            if (this.resolutionInstruction.HasValue)
            {
                if (resolutionInstruction.Value.HasUnknownValue) return false;
            }
            if (patternMoniker == null) return false;
            return this.patternMoniker.IsResolvable(doc, (IDefinition)null);
        }

        /// <summary>
        /// There are three outcomes. On an invalid state it returns false through the
        /// failed-collection helper. If the moniker resolves directly, it returns true with no
        /// survivors. Otherwise it returns false with one copy per survivor moniker, and each copy
        /// keeps this instance's instruction.
        /// </summary>
        public bool IsValidOrGetSurvivors(IDocument doc, out ICollection<IDerivedTrimmedCurveGeometry> survivors)
        {
            if ((this.resolutionInstruction.HasValue && resolutionInstruction.Value.HasUnknownValue) || (this.patternMoniker == null))
            {
                return TryGetHelper.FailedCollection<IDerivedTrimmedCurveGeometry>(out survivors);
            }
            if (this.patternMoniker.IsDirectlyResolvable(doc, (IDefinition)null))
            {
                survivors = Collections.EmptyCollection<IDerivedTrimmedCurveGeometry>.Default;
                return true;
            }
            // If ConvertToTypedMoniker yields null for a survivor, the moniker constructor keeps
            // the original pattern moniker for that copy.
            survivors = (from survivor in doc.GetSurvivors(this.patternMoniker) select new CircleOfPattern(this, survivor.ConvertToTypedMoniker<IPattern>())).ToArray<CircleOfPattern>();
            return false;
        }

        /// <summary>
        /// Only IPattern evaluations can be determinants of the moniker. Anything else, including
        /// null, is reported as independent.
        /// </summary>
        public bool IsDependentOn(IEvaluation eval)
        {
            IPattern pattern = eval as IPattern;
            if (pattern == null)
            {
                return false;
            }
            return this.patternMoniker != null && this.patternMoniker.ResolvesTo(pattern);
        }

        IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }

        ICircle IDerivedCircleGeometry.GetDerivedGeometryByPlane(IEvalContext context, IPlane plane)
        {
            return GetDerivedGeometry(context, forcePaperSpace: false);
        }

        /// <summary>
        /// Two instances are equal only when object.Equals reports equal monikers, and their
        /// instructions are either both absent or equal. For example, a null instruction against a
        /// set one gives false even with the same moniker.
        /// </summary>
        protected override bool EqualData(IDerivedGeometry other)
        {
            CircleOfPattern circle = other as CircleOfPattern;
            if (circle == null)
            {
                return false;
            }
            if (object.Equals(this.patternMoniker, circle.patternMoniker))
            {
                ExtensibleEnum<ResolutionInstruction>? resolutionInstruction = this.resolutionInstruction;
                ExtensibleEnum<ResolutionInstruction>? nullable2 = circle.resolutionInstruction;
                if (resolutionInstruction.HasValue != nullable2.HasValue)
                {
                    return false;
                }
                if (!resolutionInstruction.HasValue)
                {
                    return true;
                }
                return resolutionInstruction.GetValueOrDefault() == nullable2.GetValueOrDefault();
            }
            return false;
        }

        /// <summary>
        /// Returns null rather than throwing in four cases: an unknown instruction, a null moniker,
        /// a pattern that does not resolve, or a pattern that TryMakeCircle rejects. The callers
        /// below treat null as "no geometry".
        /// </summary>
        public ICircle GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            if (this.resolutionInstruction.HasValue)
            {
                if (resolutionInstruction.Value.HasUnknownValue == true)
                {
                    return null;
                }
            }
            if (patternMoniker == null)
            {
                return null;
            }
            IPattern pattern = patternMoniker.Resolve(context);
            if (pattern == null)
            {
                return null;
            }
            ICircle circle;
            if (CircularPatternHelper.TryMakeCircle(pattern, out circle) == false)
            {
                return null;
            }
            return circle;
        }

        public ITrimmedCurve[] GetProjectedSideCurves(IEvalContext context, IPlane plane)
        {
            return DerivedGeometryHelper.GetProjectedSideCurves(this.GetDerivedGeometry(context, false), plane);
        }

        /// <summary>
        /// Wraps the circle in a trimmed curve over the full circle parameterization range, so the
        /// curve is closed and has no sub-arc.
        /// </summary>
        private ITrimmedCurve GetCurve(IEvalContext context, bool circleOnly)
        {
            ICircle derivedGeometry = GetDerivedGeometry(context, false);
            if (derivedGeometry == null)
            {
                return null;
            }
            return TrimmedCurve.Create(derivedGeometry, Circle.CircleParameterization.Range);
        }

        ITrimmedCurve IDerivedTrimmedCurveGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return this.GetCurve(context, forcePaperSpace);
        }

        public IBoundedSpatial GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            return this.GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
        }

        public ITrimmedCurve GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            // The projection work is handed as a delegate to the inherited overload. The delegate
            // recomputes the curve and returns null when no circle can be made, and only it uses
            // implicitSplineProjections.
            return this.GetProjectedGeometry(context, plane, forcePaperSpace, () =>
            {
                ITrimmedCurve curve = this.GetCurve(context, false);
                if (curve == null)
                {
                    return null;
                }
                return DerivedGeometryHelper.ProjectTrimmedCurve(curve, plane, implicitSplineProjections);
            });
        }

        public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight)
        {
            return DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight(this, forcePaperSpace, context, plane, out heightRange, out defaultHeight);
        }

        public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            // Extreme points are computed by the helper from the pattern moniker, not from the
            // circle built here.
            return DerivedGeometryHelper.TryGetExtremePoint(context, this.patternMoniker, dir1, dir2, dir3, out extremePoint);
        }

        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry circleOfPattern;
            // The IDerivedObject overloads forward to the IDerivedGeometry versions and only widen
            // the out value, so their success and failure rules are the same.
            bool copied = this.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out circleOfPattern);
            copy = circleOfPattern;
            return copied;
        }

        /// <summary>
        /// Each step can end the attempt with false and a null copy. These steps are: resolve the
        /// pattern in the old context, map it through remapDelegate, require that the result is
        /// still an IPattern, then take its moniker for the new context.
        /// </summary>
        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;
            if (this.patternMoniker == null)
            {
                return false;
            }
            IPattern pattern = this.patternMoniker.Resolve(myOldContext);
            if (pattern == null)
            {
                return false;
            }
            IPattern pattern2 = remapDelegate(pattern) as IPattern;
            if (pattern2 == null)
            {
                return false;
            }
            copy = new CircleOfPattern(this, pattern2.GetTargetMoniker(myNewContext));
            return true;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry circleOfPattern;
            bool copied = this.TryCreateRemappedCopy(remapDelegate, out circleOfPattern);
            copy = circleOfPattern;
            return copied;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;
            // The delegate receives the current moniker even when it is null. A result that is not
            // an IMoniker<IPattern> counts as failure.
            IMoniker<IPattern> moniker = remapDelegate(this.patternMoniker) as IMoniker<IPattern>;
            if (moniker == null)
            {
                return false;
            }
            copy = new CircleOfPattern(this, moniker);
            return true;
        }
    }

    /// <summary>
    /// Static helpers that read a circular pattern's generator, origin and members to derive circle
    /// geometry.
    /// </summary>
    public static class CircularPatternHelper
    {
        public static ICollection<IEvaluation> CreatePatternDeterminants(IEvalContext context, IMoniker<IPattern> patternMoniker)
        {
            IPattern pattern = patternMoniker.Resolve(context);
            if (pattern == null)
            {
                return Collections.EmptyCollection<IEvaluation>.Default;
            }
            // The pattern comes first, followed by each non-null face of each member in member
            // order. A null Members list yields a list holding only the pattern.
            List<IEvaluation> list = new List<IEvaluation>();
            list.Add(pattern);
            IList<IPatternMember> members = pattern.Members;
            if (members != null)
            {
                foreach (IPatternMember member in members)
                {
                    foreach (INominalFace face in member.Faces)
                    {
                        if (face != null)
                        {
                            list.Add(face);
                        }
                    }
                }
            }
            return list;
        }

        public static bool TryGetMemberOrigins(IPattern pattern, ICircle patternCircle, out IList<Point3D> memberOrigins)
        {
            int[] numArray;
            return TryGetMemberOrigins(pattern, patternCircle, out memberOrigins, out numArray);
        }

        /// <summary>
        /// Index 0 of memberOrigins is always the pattern origin projected onto the circle's plane,
        /// and the remaining members are rotations of that point. The method fails with an empty
        /// list and null indexes for a null input, a missing circular generator, fewer than two
        /// members, or no pattern origin.
        /// </summary>
        public static bool TryGetMemberOrigins(IPattern pattern, ICircle patternCircle, out IList<Point3D> memberOrigins, out int[] indexes)
        {
            memberOrigins = Collections.EmptyList<Point3D>.Default;
            indexes = null;
            if ((pattern == null) || (patternCircle == null))
            {
                return false;
            }
            CircularPatternGenerator generator = PatternBaseHelper.GetGenerator<CircularPatternGenerator>(pattern);
            if ((generator == null) || (generator.CircularCount < 2))
            {
                return false;
            }
            IPlane plane = patternCircle.Plane;
            Point3D point;
            // A return value of -1 means no origin was found. Any other value is the circular
            // index of the origin member and sets where the listing starts.
            int circularIndex = pattern.TryGetPatternOrigin(true, out point);
            if (circularIndex == -1)
            {
                return false;
            }
            memberOrigins = new List<Point3D>();
            memberOrigins.Add(plane.ProjectPoint(point).Point);
            List<int> list = new List<int>();
            list.Add(circularIndex);
            // The loop starts after the origin's index and wraps around, so every member is listed once.
            // Each entry in indexes pairs with memberOrigins at the same position.
            for (int i = circularIndex + 1; i < circularIndex + generator.CircularCount; i++)
            {
                // Wrapping can make index - circularIndex negative. With CircularCount 6 and
                // origin index 4, the loop gives indexes 5, 0, 1, 2, 3, so member 0 is turned by
                // -4 steps.
                int index = i % generator.CircularCount;
                // Each other member is the first projected origin rotated by (index - circularIndex)
                // steps about the circle axis. With a step angle of π/3, index 2 with origin index
                // 0 is turned by 2π/3.
                Matrix matrix = Matrix.CreateRotationAboutAxis(patternCircle.Axis, ((double)(index - circularIndex)) * generator.StepAngle);
                memberOrigins.Add(matrix * memberOrigins[0]);
                list.Add(index);
            }
            indexes = list.ToArray();
            return true;
        }

        /// <summary>
        /// The method reports the radius of the first cylindrical face found across all members and
        /// stops there. If no member has a cylinder face, it returns false with radius 0.
        /// </summary>
        public static bool TryGetPatternMemberRadius(IPattern pattern, out double radius)
        {
            radius = 0.0;
            if (pattern == null)
            {
                return false;
            }
            foreach (IPatternMember member in pattern.Members)
            {
                foreach (INominalFace face in member.Faces)
                {
                    if (face != null)
                    {
                        ICylinder cylinder = face.GetGeometry<ICylinder>();
                        if (cylinder != null)
                        {
                            radius = cylinder.Radius;
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The loop returns on the first face of the first member that has any faces, without a
        /// null check on that face. If no member has faces, m stays the identity and the result is
        /// false.
        /// </summary>
        public static bool TryGetTransformFromPattern(IPattern pattern, out Matrix m)
        {
            m = Matrix.Identity;
            if (pattern == null)
            {
                return false;
            }
            foreach (IPatternMember member in pattern.Members)
            {
                foreach (INominalFace face in member.Faces)
                {
                    m = TransformOcc.GetTransformFromMaster(face);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The circle lies on the plane that passes through the transformed generator axis and is
        /// normal to it. Its centre is the axis origin, and its radius is the distance from that
        /// centre to the projected pattern origin.
        /// </summary>
        public static bool TryMakeCircle(IPattern pattern, out ICircle circle)
        {
            circle = null;
            if (pattern == null)
            {
                return false;
            }
            CircularPatternGenerator generator = PatternBaseHelper.GetGenerator<CircularPatternGenerator>(pattern);
            if (generator == null)
            {
                return false;
            }
            Matrix transformFromPattern;
            if (!TryGetTransformFromPattern(pattern, out transformFromPattern))
            {
                return false;
            }
            ILine axis = generator.Axis;
            if (generator.Axis == null)
            {
                return false;
            }
            // The generator axis is moved by the first member's transform, so the circle is placed
            // where that member sits rather than in the generator's own frame.
            ILine line2 = axis.CreateTransformedCopy(transformFromPattern);
            IPlane plane = new Plane(line2.Origin, line2.Direction);
            Point3D point = line2.Origin;
            Point3D pattOrigin;
            if (pattern.TryGetPatternOrigin(true, out pattOrigin) == -1)
            {
                return false;
            }
            // For example, with the axis through (0,0,0) along Z and a pattern origin at (3,4,7),
            // the projection gives (3,4,0) and the radius is 5.
            pattOrigin = plane.ProjectPoint(pattOrigin).Point;
            double radius = (pattOrigin - point).Magnitude;
            // A pattern origin lying on the axis gives a zero radius. No circle is defined in that
            // case, so the method fails instead of building a degenerate one.
            if (Accuracy.LengthIsZero(radius))
            {
                return false;
            }
            circle = new Circle(point, plane.DirZ, radius);
            return true;
        }
    }
}
