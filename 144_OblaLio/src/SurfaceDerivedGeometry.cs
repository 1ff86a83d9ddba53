/*
 * Ties a reference to a design face whose surface has an axis (cylinder, cone or torus) to one of
 * its two silhouette side lines, and turns that reference into a curve on a given plane. TryCreate
 * looks at the face surface and the cursor position to pick a ResolutionDirection.
 * GetProjectedGeometry later resolves the stored moniker through an evaluation context, builds a
 * pair of side curves suited to the surface type, and returns the first curve for Normal or the
 * second for Opposite. The copy methods produce opposite, reversed, frozen or remapped instances
 * through the protected constructors. A resolution instruction with an unknown value makes the
 * face lookups return null and IsValid return false.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// Serializable, so the three fields below are the whole persisted state of the reference; the
    /// face itself is never stored, only its moniker.
    /// </summary>
    [Serializable]
    public class SurfaceDerivedGeometry : DerivedGeometryBase, ISurfaceDerivedGeometry, IDerivedGeometry, IDerivedProjectedTrimmedCurve, IDerivedBoundedGeometry, IHasProjectedExtremes, IHasExtremes, IHasResolutionInstruction, ICopyReorientable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>, ICopyFreezeable<IDerivedGeometry>, ICopyRemappable<IDerivedGeometry>, ICopyReversible<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyRemappable<IDerivedObject>, IHasDeterminants, IDerivedFaceGeometry, IDerivedObject, ICheckIsValid
    {
        /// <summary>
        /// Resolved against an evaluation context on every use, so the geometry always follows the
        /// current state of the face. Face lookup, determinants, validity, dependency checks,
        /// equality, extreme points and remapping all go through it.
        /// </summary>
        private IMoniker<IDesignFace> surfaceMoniker;

        /// <summary>
        /// Null means no instruction is set. A value whose HasUnknownValue is true makes
        /// GetNominalFace, GetFace and the surface getters return null and IsValid return false.
        /// </summary>
        private ExtensibleEnum<ResolutionInstruction>? resolutionInstruction;

        /// <summary>
        /// Selects which of the two side curves GetProjectedGeometry returns: index 0 for Normal,
        /// index 1 for Opposite, and null for an unknown value.
        /// </summary>
        private ExtensibleEnum<ResolutionDirection> resolutionDirection;

        /// <summary>
        /// Keeps the instruction as it is and flips only the direction, so the copy projects to the
        /// other side line of the same face.
        /// </summary>
        public IDerivedGeometry GetOppositeCopy()
        {
            return new SurfaceDerivedGeometry(this, resolutionInstruction, (ExtensibleEnum<ResolutionDirection>)DerivedGeometryBase.ReverseResolutionDirection((ResolutionDirection)resolutionDirection));
        }

        /// <summary>
        /// Reverses both the instruction and the direction, whereas GetOppositeCopy flips the
        /// direction alone.
        /// </summary>
        public IDerivedGeometry GetReversedCopy()
        {
            ResolutionInstruction? reversedInstruction = DerivedGeometryBase.ReverseResolutionInstruction(ResolutionInstruction);
            // A null instruction stays null, because only a present value is reversed and wrapped
            // back into an ExtensibleEnum.
            ExtensibleEnum<ResolutionInstruction>? newInstruction = reversedInstruction.HasValue ? (ExtensibleEnum<ResolutionInstruction>)reversedInstruction.GetValueOrDefault() : (ExtensibleEnum<ResolutionInstruction>?)null;
            return new SurfaceDerivedGeometry(this, newInstruction, (ExtensibleEnum<ResolutionDirection>)DerivedGeometryBase.ReverseResolutionDirection((ResolutionDirection)resolutionDirection));
        }

        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy() => GetReversedCopy();

        /// <summary>
        /// A shallow memberwise clone, so the frozen copy shares the same moniker instance and
        /// keeps the same instruction and direction.
        /// </summary>
        public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate) => (IDerivedGeometry)base.MemberwiseClone();

        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate) => GetFrozenCopy(context, freezePredicate);

        /// <summary>
        /// Converts between the stored ExtensibleEnum and the plain enum in both directions, and
        /// keeps null as null.
        /// </summary>
        public ResolutionInstruction? ResolutionInstruction
        {
            get
            {
                return resolutionInstruction.HasValue ? (ResolutionInstruction)resolutionInstruction.GetValueOrDefault() : (ResolutionInstruction?)null;
            }
            set
            {
                resolutionInstruction = value.HasValue ? (ExtensibleEnum<ResolutionInstruction>)value.GetValueOrDefault() : (ExtensibleEnum<ResolutionInstruction>?)null;
            }
        }

        /// <summary>
        /// Decides which side of the axis the cursor is on. sideDirection is axis × plane normal.
        /// With the axis along X and DirZ along Z, sideDirection is -Y, so a cursor at (0,-3,0)
        /// gives Normal and a cursor at (0,3,0) gives Opposite. A cursor lying exactly on the axis
        /// line gives a zero direction and falls back to Normal.
        /// </summary>
        private static ResolutionDirection ResolveDirection(Point3D origin, Direction axisDirection, IPlane plane, Point3D cursorPosition)
        {
            Direction dirZ = ((IHasFrame)plane).DirZ;
            Direction sideDirection = Direction.Cross(axisDirection, dirZ);
            // The origin is projected into the plane first, so the axis line lies in the plane and
            // the cursor offset is measured perpendicular to it.
            Line axisLine = new Line(((IHasSurface)plane).ProjectPoint(origin).Point, axisDirection);
            Direction direction = (cursorPosition - axisLine.ProjectPoint(cursorPosition).Point).Direction;
            if (direction.IsZero)
            {
                return ResolutionDirection.Normal;
            }
            if (direction.IsSameAs(sideDirection))
            {
                return ResolutionDirection.Normal;
            }
            return ResolutionDirection.Opposite;
        }

        /// <summary>
        /// Places two lines parallel to the axis at ±radius along sideDirection. It returns false
        /// when the cursor is closer to the axis than to the nearer side line, and otherwise picks
        /// the side as ResolveDirection does. Example with radius 5, axis along X, side line at
        /// y=-5 and other side at y=+5: a cursor at y=1 (axis 1, other 4) gives false; a cursor at
        /// y=4 (axis 4, other 1) gives true and Opposite.
        /// </summary>
        private static bool ResolveCylinderDirection(Point3D origin, Direction axisDirection, IPlane plane, Point3D cursorPosition, double radius, out ResolutionDirection resDir)
        {
            // Normal is assigned up front so the out value is defined even when the method returns
            // false.
            resDir = ResolutionDirection.Normal;
            Direction dirZ = ((IHasFrame)plane).DirZ;
            Direction sideDirection = Direction.Cross(axisDirection, dirZ);
            Line axisLine = new Line(((IHasSurface)plane).ProjectPoint(origin).Point, axisDirection);
            Point3D sidePoint = ((IHasSurface)plane).ProjectPoint(origin).Point + sideDirection * radius;
            Point3D otherSidePoint = ((IHasSurface)plane).ProjectPoint(origin).Point - sideDirection * radius;
            Line sideLine = new Line(sidePoint, axisDirection);
            Line otherSideLine = new Line(otherSidePoint, axisDirection);
            // Distances are 3D distances from the cursor as given, which is not projected into the
            // plane, to lines that do lie in the plane.
            double axisDistance = (cursorPosition - axisLine.ProjectPoint(cursorPosition).Point).Magnitude;
            double sideDistance = (cursorPosition - sideLine.ProjectPoint(cursorPosition).Point).Magnitude;
            double otherSideDistance = (cursorPosition - otherSideLine.ProjectPoint(cursorPosition).Point).Magnitude;
            // Strict comparisons: when the cursor is exactly as far from the axis as from the
            // nearer side (for example y=2.5 in the radius 5 case), neither test rejects it. A
            // cursor equally far from both sides also passes both tests.
            if (sideDistance < otherSideDistance && axisDistance < sideDistance)
            {
                return false;
            }
            if (otherSideDistance < sideDistance && axisDistance < otherSideDistance)
            {
                return false;
            }
            Direction direction = (cursorPosition - axisLine.ProjectPoint(cursorPosition).Point).Direction;
            if (direction.IsZero)
            {
                resDir = ResolutionDirection.Normal;
            }
            else if (direction.IsSameAs(sideDirection))
            {
                resDir = ResolutionDirection.Normal;
            }
            else
            {
                resDir = ResolutionDirection.Opposite;
            }
            return true;
        }

        /// <summary>
        /// Works like ResolveCylinderDirection, but takes the two side lines from sides instead of
        /// offsetting by a radius. sides must hold at least two entries, because entries 0 and 1
        /// are read directly.
        /// </summary>
        private static bool ResolveConeDirection(Point3D origin, Direction axisDirection, ITrimmedCurve[] sides, IPlane plane, Point3D cursorPosition, out ResolutionDirection resDir)
        {
            resDir = ResolutionDirection.Normal;
            Direction dirZ = ((IHasFrame)plane).DirZ;
            Direction sideDirection = Direction.Cross(axisDirection, dirZ);
            ILine axisLine = new Line(((IHasSurface)plane).ProjectPoint(origin).Point, axisDirection);
            double axisDistance = (cursorPosition - ((IHasCurve)axisLine).ProjectPoint(cursorPosition).Point).Magnitude;
            // GetGeometry<ILine> can yield null, as the check below shows. When either side is not
            // a line, the proximity rejection is skipped and the method always returns true with a
            // direction.
            ILine sideLine = ((IHasGeometry)sides[0]).GetGeometry<ILine>();
            ILine otherSideLine = ((IHasGeometry)sides[1]).GetGeometry<ILine>();
            if (sideLine != null && otherSideLine != null)
            {
                double sideDistance = (cursorPosition - ((IHasCurve)sideLine).ProjectPoint(cursorPosition).Point).Magnitude;
                double otherSideDistance = (cursorPosition - ((IHasCurve)otherSideLine).ProjectPoint(cursorPosition).Point).Magnitude;
                if (sideDistance < otherSideDistance && axisDistance < sideDistance)
                {
                    return false;
                }
                if (otherSideDistance < sideDistance && axisDistance < otherSideDistance)
                {
                    return false;
                }
            }
            Direction direction = (cursorPosition - ((IHasCurve)axisLine).ProjectPoint(cursorPosition).Point).Direction;
            if (direction.IsZero)
            {
                resDir = ResolutionDirection.Normal;
            }
            else if (direction.IsSameAs(sideDirection))
            {
                resDir = ResolutionDirection.Normal;
            }
            else
            {
                resDir = ResolutionDirection.Opposite;
            }
            return true;
        }

        /// <summary>
        /// Returns null for a null face or a face with no modeler face. Otherwise it tests the
        /// surface as a cylinder, then as a cone, then as a torus. A type only matches when its
        /// transformed axis lies parallel to the plane (perpendicular to DirZ) and the cursor is
        /// not closer to the axis than to a side. When a test fails, control falls through to the
        /// next type and finally returns null. The new instance gets no resolution instruction.
        /// </summary>
        public static SurfaceDerivedGeometry? TryCreate(IDesignFace? desFace, IPlane plane, Point3D cursorPosition, Matrix transform0)
        {
            if (desFace == null)
            {
                return null;
            }
            IFace modelerFace = desFace.ModelerFace;
            if (modelerFace == null)
            {
                return null;
            }
            if (((IHasSurface)modelerFace).GetSurface<ICylinder>() != null)
            {
                // The surface is transformed by transform0 before testing, so its axis is compared
                // in the same space as plane and cursorPosition.
                ICylinder cylinder = ((IHasSurface)modelerFace).GetSurface<ICylinder>().CreateTransformedCopy(transform0);
                ResolutionDirection resDir;
                if (((IHasDirection)((IHasAxis)cylinder).Axis).Direction.IsPerpendicularTo(((IHasFrame)plane).DirZ) && ResolveCylinderDirection(((IHasOrigin)((IHasAxis)cylinder).Axis).Origin, ((IHasDirection)((IHasAxis)cylinder).Axis).Direction, plane, cursorPosition, ((IHasRadius)cylinder).Radius, out resDir))
                {
                    return new SurfaceDerivedGeometry(desFace, null, (ExtensibleEnum<ResolutionDirection>)resDir);
                }
            }
            if (((IHasSurface)modelerFace).GetSurface<ICone>() != null)
            {
                ICone cone = ((IHasSurface)modelerFace).GetSurface<ICone>().CreateTransformedCopy(transform0);
                ResolutionDirection resDir2;
                if (((IHasDirection)((IHasAxis)cone).Axis).Direction.IsPerpendicularTo(((IHasFrame)plane).DirZ))
                {
                    // The BoxUV comes from the face itself, while the cone was transformed.
                    // Projected side lines are requested (doProject true) so that
                    // ResolveConeDirection measures against lines in the plane.
                    BoxUV boxUV = ((ITrimmedSurface)desFace.ModelerFace).BoxUV;
                    ITrimmedCurve[] coneProjectedSideCurvesOld = GetConeProjectedSideCurvesOld(cone, plane, boxUV, true);
                    if (ResolveConeDirection(((IHasOrigin)((IHasAxis)cone).Axis).Origin, ((IHasDirection)((IHasAxis)cone).Axis).Direction, coneProjectedSideCurvesOld, plane, cursorPosition, out resDir2))
                    {
                        return new SurfaceDerivedGeometry(desFace, null, (ExtensibleEnum<ResolutionDirection>)resDir2);
                    }
                }
            }
            if (((IHasSurface)modelerFace).GetSurface<ITorus>() != null)
            {
                ITorus torus = ((IHasSurface)modelerFace).GetSurface<ITorus>().CreateTransformedCopy(transform0);
                ResolutionDirection resDir3;
                if (((IHasDirection)((IHasAxis)torus).Axis).Direction.IsPerpendicularTo(((IHasFrame)plane).DirZ) && ResolveCylinderDirection(((IHasOrigin)((IHasAxis)torus).Axis).Origin, ((IHasDirection)((IHasAxis)torus).Axis).Direction, plane, cursorPosition, torus.MajorRadius + torus.MinorRadius, out resDir3))
                {
                    return new SurfaceDerivedGeometry(desFace, null, (ExtensibleEnum<ResolutionDirection>)resDir3);
                }
            }
            return null;
        }

        /// <summary>
        /// Throws when desFace is null, when its geometry cannot be read, or when that geometry has
        /// no axis. The "Not a cylinder" exception is raised for any geometry without an axis. Only
        /// the moniker is kept, so the face is looked up again on every later use.
        /// </summary>
        protected SurfaceDerivedGeometry(IDesignFace? desFace, ExtensibleEnum<ResolutionInstruction>? resolutionInstruction, ExtensibleEnum<ResolutionDirection> resolutionDirection)
        {
            Argument.IsNotNull("desFace", (object)desFace);
            IGeometry geometry;
            if (!((IGeometric)desFace).TryGetGeometry(out geometry))
            {
                throw new ArgumentException("Does not contain geometry");
            }
            if (!(geometry is IHasAxis))
            {
                throw new ArgumentException("Not a cylinder");
            }
            surfaceMoniker = desFace.Moniker;
            this.resolutionInstruction = resolutionInstruction;
            this.resolutionDirection = resolutionDirection;
        }

        /// <summary>
        /// Copies all three fields from other when it is non-null. A non-null surfaceMoniker
        /// argument then replaces the copied moniker, while a null one keeps it. The remapping
        /// methods use this to swap the face and keep the direction and instruction.
        /// </summary>
        protected SurfaceDerivedGeometry(SurfaceDerivedGeometry other, IMoniker<IDesignFace>? surfaceMoniker)
            : base((DerivedGeometryBase)other)
        {
            if (other != null)
            {
                resolutionDirection = other.resolutionDirection;
                resolutionInstruction = other.resolutionInstruction;
                this.surfaceMoniker = other.surfaceMoniker;
            }
            if (surfaceMoniker != null)
            {
                this.surfaceMoniker = surfaceMoniker;
            }
        }

        /// <summary>
        /// Takes the moniker from other and the instruction and direction from the arguments;
        /// GetOppositeCopy and GetReversedCopy build their results with it.
        /// </summary>
        protected SurfaceDerivedGeometry(SurfaceDerivedGeometry other, ExtensibleEnum<ResolutionInstruction>? resolutionInstruction, ExtensibleEnum<ResolutionDirection> resolutionDirection)
            : base((DerivedGeometryBase)other)
        {
            if (other != null)
            {
                surfaceMoniker = other.surfaceMoniker;
            }
            this.resolutionDirection = resolutionDirection;
            this.resolutionInstruction = resolutionInstruction;
        }

        /// <summary>
        /// Leaves every field at its default, so surfaceMoniker is null and the direction holds its
        /// default value.
        /// </summary>
        protected SurfaceDerivedGeometry()
        {
        }

        /// <summary>
        /// Returns null, without resolving anything, when the instruction is unknown, the context
        /// is null or no moniker is stored. GetFace and the surface getters build on this method.
        /// </summary>
        private IDesignFace? GetNominalFace(IEvalContext? context)
        {
            if (resolutionInstruction.HasValue && resolutionInstruction.Value.HasUnknownValue)
            {
                return null;
            }
            if (context == null)
            {
                return null;
            }
            if (surfaceMoniker == null)
            {
                return null;
            }
            return surfaceMoniker.Resolve(context);
        }

        /// <summary>
        /// The unknown-instruction test repeats the one in GetNominalFace, so the result is the
        /// same either way: null, or the resolved design face's modeler face (which may itself be
        /// null).
        /// </summary>
        public IFace? GetFace(IEvalContext? context)
        {
            if (resolutionInstruction.HasValue && resolutionInstruction.Value.HasUnknownValue)
            {
                return null;
            }
            IDesignFace nominalFace = GetNominalFace(context);
            if (nominalFace == null)
            {
                return null;
            }
            return nominalFace.ModelerFace;
        }

        /// <summary>
        /// Null when there is no face or its surface is not a cylinder. GetCone and GetTorus below
        /// follow the same pattern for their surface types.
        /// </summary>
        private ICylinder? GetCylinder(IEvalContext? context)
        {
            if (resolutionInstruction.HasValue && resolutionInstruction.Value.HasUnknownValue)
            {
                return null;
            }
            IFace? face = GetFace(context);
            if (face == null)
            {
                return null;
            }
            return ((IHasSurface)face).GetSurface<ICylinder>();
        }

        private ICone? GetCone(IEvalContext? context)
        {
            if (resolutionInstruction.HasValue && resolutionInstruction.Value.HasUnknownValue)
            {
                return null;
            }
            IFace? face = GetFace(context);
            if (face == null)
            {
                return null;
            }
            return ((IHasSurface)face).GetSurface<ICone>();
        }

        private ITorus? GetTorus(IEvalContext? context)
        {
            if (resolutionInstruction.HasValue && resolutionInstruction.Value.HasUnknownValue)
            {
                return null;
            }
            IFace? face = GetFace(context);
            if (face == null)
            {
                return null;
            }
            return ((IHasSurface)face).GetSurface<ITorus>();
        }

        object IDerivedObject.DerivedObject(IEvalContext? context, bool forcePaperSpace) => GetDerivedGeometry(context, forcePaperSpace);

        /// <summary>
        /// The single determinant is the face resolved from the moniker in the given context.
        /// </summary>
        public ICollection<IEvaluation> Determinants(IEvalContext? context) => DerivedGeometryHelper.CreateSingleDeterminantCollection((IEvaluation)surfaceMoniker.Resolve(context));

        /// <summary>
        /// Checks only whether the moniker can still be resolved in doc; the resolution direction
        /// is not examined.
        /// </summary>
        public bool IsValid(IDocument doc)
        {
            if (resolutionInstruction.HasValue && resolutionInstruction.Value.HasUnknownValue)
            {
                return false;
            }
            return surfaceMoniker.IsResolvable(doc, null);
        }

        /// <summary>
        /// Anything that is not a design face is rejected before the moniker is asked whether it
        /// resolves to eval.
        /// </summary>
        public bool IsDependentOn(IEvaluation eval)
        {
            if (!(eval is IDesignFace))
            {
                return false;
            }
            return surfaceMoniker.ResolvesTo(eval);
        }

        IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext? context, bool forcePaperSpace) => GetDerivedGeometry(context, forcePaperSpace);

        /// <summary>
        /// Returns the geometry of the whole referenced face, not a side curve. It is null when the
        /// face cannot be resolved or has no geometry.
        /// </summary>
        public IGeometry? GetDerivedGeometry(IEvalContext? context, bool forcePaperSpace)
        {
            IGeometry geometry;
            if (GetNominalFace(context) is IGeometric { } geometric && geometric.TryGetGeometry(out geometry))
            {
                return geometry;
            }
            return null;
        }

        /// <summary>
        /// Compares the moniker and the direction only. Two instances that differ only in
        /// resolutionInstruction count as equal data.
        /// </summary>
        protected override bool EqualData(IDerivedGeometry? other)
        {
            if (!(other is SurfaceDerivedGeometry))
            {
                return false;
            }
            return ((object)surfaceMoniker).Equals(((SurfaceDerivedGeometry)other).surfaceMoniker) && resolutionDirection == ((SurfaceDerivedGeometry)other).resolutionDirection;
        }

        /// <summary>
        /// Builds the side-curve frame from the axis and plane, then queries four extreme points of
        /// the face. They combine ±dirX with ±dirY, with dirZ fixed: left is -dirX, right is +dirX,
        /// same is +dirY, opposite is -dirY. It returns false only when the plane or context is
        /// null or no frame can be built. The results of the four individual queries are not
        /// checked.
        /// </summary>
        private bool GetExtremePoints(IEvalContext? context, IPlane? plane, Direction axisDirection, out Point3D leftSame, out Point3D leftOpposite, out Point3D rightSame, out Point3D rightOpposite, out Direction dirX, out Direction dirY, out Direction dirZ)
        {
            leftSame = Point3D.Origin;
            leftOpposite = Point3D.Origin;
            rightSame = Point3D.Origin;
            rightOpposite = Point3D.Origin;
            dirX = Direction.Zero;
            dirY = Direction.Zero;
            dirZ = Direction.Zero;
            if (plane == null || context == null)
            {
                return false;
            }
            if (!DerivedGeometryHelper.GetSideCurveFrame(axisDirection, plane, out dirX, out dirY, out dirZ))
            {
                return false;
            }
            Direction xDir = -dirX;
            Direction yDir = dirY;
            Direction zDir = dirZ;
            DerivedGeometryHelper.TryGetExtremePoint(context, surfaceMoniker, xDir, yDir, zDir, out leftSame);
            xDir = dirX;
            yDir = dirY;
            zDir = dirZ;
            DerivedGeometryHelper.TryGetExtremePoint(context, surfaceMoniker, xDir, yDir, zDir, out rightSame);
            xDir = -dirX;
            yDir = -dirY;
            zDir = dirZ;
            DerivedGeometryHelper.TryGetExtremePoint(context, surfaceMoniker, xDir, yDir, zDir, out leftOpposite);
            xDir = dirX;
            yDir = -dirY;
            zDir = dirZ;
            DerivedGeometryHelper.TryGetExtremePoint(context, surfaceMoniker, xDir, yDir, zDir, out rightOpposite);
            return true;
        }

        /// <summary>
        /// Chooses which cone side-curve builder GetRealConeProjectedSideCurves uses, based on the
        /// version the object was created in.
        /// </summary>
        private bool UseExactExtremes => (int)CreatedInVersion >= 82;

        /// <summary>
        /// Builds two side curves for a cylinder face. When the axis lies parallel to the plane,
        /// the result is two segments parallel to the axis at ±radius. When the axis is along the
        /// plane normal, the result is two point curves. For any other axis orientation, or when
        /// the face or box cannot be obtained, it returns an empty array.
        /// </summary>
        private ITrimmedCurve[] GetRealCylinderProjectedSideCurves(IEvalContext? context, IPlane? plane, bool doProject)
        {
            if (GetNominalFace(context) is not { } nominalFace)
            {
                return Collections.EmptyArray<ITrimmedCurve>.Default;
            }
            if (((IGeometric)nominalFace).GetGeometry<ICylinder>() is not { } geometry)
            {
                return Collections.EmptyArray<ITrimmedCurve>.Default;
            }
            Direction normal;
            ILine axisLine = null;
            // In-plane case: the plane normal serves as normal and the cylinder axis is used as
            // the line to project onto.
            if (((IHasDirection)((IHasAxis)geometry).Axis).Direction.IsPerpendicularTo(((IHasFrame)plane).DirZ))
            {
                normal = ((IHasFrame)plane).DirZ;
                axisLine = ((IHasAxis)geometry).Axis;
            }
            else
            {
                if (!((IHasDirection)((IHasAxis)geometry).Axis).Direction.IsParallelTo(((IHasFrame)plane).DirZ))
                {
                    return Collections.EmptyArray<ITrimmedCurve>.Default;
                }
                // End-on case: with the axis along DirZ, the cross product with DirZ would be
                // zero, so DirX is used as normal and a line through the axis origin along DirX
                // replaces the axis.
                normal = ((IHasFrame)plane).DirX;
                axisLine = new Line(((IHasOrigin)((IHasAxis)geometry).Axis).Origin, normal);
            }
            // With the axis along X and normal Z, sideDirection is -Y and upDirection is X. The
            // box frame passed below is (-Y, X, Z).
            Direction sideDirection = Direction.Cross(((IHasDirection)((IHasAxis)geometry).Axis).Direction, normal);
            Direction upDirection = Direction.Cross(normal, sideDirection);
            if (!UserInterface.OrientedBox.TryGetExactOrientedBox((IHasExtremePoints)nominalFace, (Point3D?)null, sideDirection, upDirection, Direction.Cross(sideDirection, upDirection), out var orientedBox))
            {
                return Collections.EmptyArray<ITrimmedCurve>.Default;
            }
            // Starting at MaxValue and MinValue lets the first corner set both ends. If there are
            // no corners, both evaluations stay null and the empty array is returned.
            double minParam = double.MaxValue;
            double maxParam = double.MinValue;
            ICurveEvaluation minEvaluation = null;
            ICurveEvaluation maxEvaluation = null;
            // The axis extent is found by projecting the exact oriented box corners onto the axis
            // line and keeping the lowest and highest parameters. Each corner is tested against
            // both the minimum and the maximum.
            foreach (Point3D corner in orientedBox.Corners)
            {
                ICurveEvaluation evaluation = ((IHasCurve)axisLine).ProjectPoint(corner);
                if (evaluation.Param > maxParam)
                {
                    maxParam = evaluation.Param;
                    maxEvaluation = evaluation;
                }
                if (evaluation.Param < minParam)
                {
                    minParam = evaluation.Param;
                    minEvaluation = evaluation;
                }
            }
            if (minEvaluation == null || maxEvaluation == null)
            {
                return Collections.EmptyArray<ITrimmedCurve>.Default;
            }
            // Returns empty when the box projects to a single point on the line, leaving no extent
            // for a side curve.
            if (Accuracy.LengthIsZero((minEvaluation.Point - maxEvaluation.Point).Magnitude))
            {
                return Collections.EmptyArray<ITrimmedCurve>.Default;
            }
            Point3D point = minEvaluation.Point;
            Point3D point2 = maxEvaluation.Point;
            // Example: radius 5, extent from (0,0,0) to (10,0,0) and side -Y give a side from
            // (0,-5,0) to (10,-5,0) and an other side from (0,5,0) to (10,5,0).
            Point3D sideStart = point + sideDirection * ((IHasRadius)geometry).Radius;
            Point3D sideEnd = point2 + sideDirection * ((IHasRadius)geometry).Radius;
            Point3D otherSideStart = point - sideDirection * ((IHasRadius)geometry).Radius;
            Point3D otherSideEnd = point2 - sideDirection * ((IHasRadius)geometry).Radius;
            ITrimmedCurve sideCurve;
            ITrimmedCurve otherSideCurve;
            if (((IHasDirection)((IHasAxis)geometry).Axis).Direction.IsPerpendicularTo(((IHasFrame)plane).DirZ))
            {
                sideCurve = new LineSegment(sideStart, sideEnd);
                otherSideCurve = new LineSegment(otherSideStart, otherSideEnd);
            }
            else
            {
                // In the end-on case each side collapses to a point curve at one end of the extent
                // along DirX; the offset endpoints computed above are not used here.
                sideCurve = TrimmedCurve.Create((ICurve)new PointGeometryCurve(point));
                otherSideCurve = TrimmedCurve.Create((ICurve)new PointGeometryCurve(point2));
            }
            // With doProject false, the curves stay in model space;
            // TryGetProjectionReferenceHeight relies on that.
            if (doProject)
            {
                return new ITrimmedCurve[]
                {
                    ProjectionHelper.ProjectTrimmedCurve(sideCurve, plane),
                    ProjectionHelper.ProjectTrimmedCurve(otherSideCurve, plane)
                };
            }
            return new ITrimmedCurve[] { sideCurve, otherSideCurve };
        }

        /// <summary>
        /// Builds the cone's side lines from two corners of the face's UV box. Each corner point is
        /// dropped onto the axis to get an axis position and a radius, and segments are drawn at
        /// ±radius along sideDirection between the two axis positions. It returns empty when the
        /// axis is not parallel to the plane or the two axis positions coincide.
        /// </summary>
        private static ITrimmedCurve[] GetConeProjectedSideCurvesOld(ICone cone, IPlane plane, BoxUV boxUV, bool doProject)
        {
            ILine axis = ((IHasAxis)cone).Axis;
            if (!((IHasDirection)axis).Direction.IsPerpendicularTo(((IHasFrame)plane).DirZ))
            {
                return Collections.EmptyArray<ITrimmedCurve>.Default;
            }
            Direction dirZ = ((IHasFrame)plane).DirZ;
            Direction sideDirection = Direction.Cross(((IHasDirection)axis).Direction, dirZ);
            Point3D cornerPoint = ((IHasSurface)cone).Evaluate(boxUV.GetCorner((LocationUV)3)).Point;
            Point3D otherCornerPoint = ((IHasSurface)cone).Evaluate(boxUV.GetCorner((LocationUV)0)).Point;
            Point3D axisPoint = ((IHasCurve)axis).ProjectPoint(cornerPoint).Point;
            Point3D otherAxisPoint = ((IHasCurve)axis).ProjectPoint(otherCornerPoint).Point;
            double radius = (cornerPoint - axisPoint).Magnitude;
            double otherRadius = (otherCornerPoint - otherAxisPoint).Magnitude;
            // A negative dot product means the two corner points lie on opposite sides of the
            // axis. The smaller radius is then negated so that each segment joins the two corners
            // on a consistent side. For example, radii 4 and 2 become 4 and -2, so the side runs
            // from axisPoint+4·side to otherAxisPoint-2·side.
            if (Vector.Dot(cornerPoint - axisPoint, otherCornerPoint - otherAxisPoint) < 0.0)
            {
                if (radius > otherRadius)
                {
                    otherRadius = -otherRadius;
                }
                else
                {
                    radius = -radius;
                }
            }
            if (Accuracy.LengthIsZero((axisPoint - otherAxisPoint).Magnitude))
            {
                return Collections.EmptyArray<ITrimmedCurve>.Default;
            }
            Point3D sideStart = axisPoint + radius * sideDirection;
            Point3D sideEnd = otherAxisPoint + otherRadius * sideDirection;
            Point3D otherSideStart = axisPoint - radius * sideDirection;
            Point3D otherSideEnd = otherAxisPoint - otherRadius * sideDirection;
            ITrimmedCurve sideCurve = new LineSegment(sideStart, sideEnd);
            ITrimmedCurve otherSideCurve = new LineSegment(otherSideStart, otherSideEnd);
            if (doProject)
            {
                return new ITrimmedCurve[]
                {
                    ProjectionHelper.ProjectTrimmedCurve(sideCurve, plane),
                    ProjectionHelper.ProjectTrimmedCurve(otherSideCurve, plane)
                };
            }
            return new ITrimmedCurve[] { sideCurve, otherSideCurve };
        }

        /// <summary>
        /// Builds the cone's side curves from exact extreme points of the face instead of UV
        /// corners. On each side, dir1 comes from the cone normal, dir2 is dir1 × plane normal and
        /// dir3 completes the frame. The two queries for one side differ only in the sign of dir2,
        /// which gives that side's start and end. Any failed query returns an empty array.
        /// </summary>
        private static ITrimmedCurve[] GetConeProjectedSideCurves_2009SP2(IDesignFace desFace, ICone cone, IPlane plane, BoxUV boxUV, bool doProject)
        {
            ILine axis = ((IHasAxis)cone).Axis;
            Point3D sideStart;
            Point3D otherSideStart;
            Point3D sideEnd;
            Point3D otherSideEnd;
            if (!((IHasDirection)axis).Direction.IsPerpendicularTo(((IHasFrame)plane).DirZ))
            {
                return Collections.EmptyArray<ITrimmedCurve>.Default;
            }
            Direction sideDirection = Direction.Cross(((IHasDirection)axis).Direction, ((IHasFrame)plane).DirZ);
            // The side direction can be zero when the axis is degenerate against the plane normal;
            // it is checked before GetConeNormal is called.
            if (sideDirection.IsZero)
            {
                return Collections.EmptyArray<ITrimmedCurve>.Default;
            }
            Direction coneNormal = ConeEvaluation.GetConeNormal(sideDirection, cone);
            if (coneNormal.IsZero)
            {
                return Collections.EmptyArray<ITrimmedCurve>.Default;
            }
            Direction dir1 = coneNormal;
            Direction dir2 = Direction.Cross(dir1, ((IHasFrame)plane).DirZ);
            Direction dir3 = Direction.Cross(dir1, dir2);
            if (!((IHasExtremePoints)desFace).TryGetExtremePoint(dir1, dir2, dir3, out sideStart))
            {
                return Collections.EmptyArray<ITrimmedCurve>.Default;
            }
            if (!((IHasExtremePoints)desFace).TryGetExtremePoint(dir1, -dir2, dir3, out sideEnd))
            {
                return Collections.EmptyArray<ITrimmedCurve>.Default;
            }
            // For the other side, sideDirection is negated and dir1 becomes the negated normal
            // found there. The queries pass -dir1, so the primary query direction is that side's
            // cone normal, while dir2 and dir3 are built from the negated normal.
            sideDirection = -sideDirection;
            coneNormal = ConeEvaluation.GetConeNormal(sideDirection, cone);
            dir1 = -coneNormal;
            dir2 = Direction.Cross(dir1, ((IHasFrame)plane).DirZ);
            dir3 = Direction.Cross(dir1, dir2);
            if (!((IHasExtremePoints)desFace).TryGetExtremePoint(-dir1, dir2, dir3, out otherSideStart))
            {
                return Collections.EmptyArray<ITrimmedCurve>.Default;
            }
            if (!((IHasExtremePoints)desFace).TryGetExtremePoint(-dir1, -dir2, dir3, out otherSideEnd))
            {
                return Collections.EmptyArray<ITrimmedCurve>.Default;
            }
            // When the start and end extremes coincide, a point curve is used in place of a
            // zero-length segment.
            ITrimmedCurve sideCurve = sideStart == sideEnd ? TrimmedCurve.Create((ICurve)new PointGeometryCurve(sideStart)) : new LineSegment(sideStart, sideEnd);
            ITrimmedCurve otherSideCurve = otherSideStart == otherSideEnd ? TrimmedCurve.Create((ICurve)new PointGeometryCurve(otherSideStart)) : new LineSegment(otherSideStart, otherSideEnd);
            if (doProject)
            {
                return new ITrimmedCurve[]
                {
                    ProjectionHelper.ProjectTrimmedCurve(sideCurve, plane),
                    ProjectionHelper.ProjectTrimmedCurve(otherSideCurve, plane)
                };
            }
            return new ITrimmedCurve[] { sideCurve, otherSideCurve };
        }

        /// <summary>
        /// Both builders return two curves or an empty array. The exact-extreme builder is used
        /// only when UseExactExtremes holds.
        /// </summary>
        private ITrimmedCurve[] GetRealConeProjectedSideCurves(IEvalContext? context, IPlane? plane, bool doProject)
        {
            if (GetNominalFace(context) is not { } nominalFace)
            {
                return Collections.EmptyArray<ITrimmedCurve>.Default;
            }
            if (((IGeometric)nominalFace).GetGeometry<ICone>() is not { } cone)
            {
                return Collections.EmptyArray<ITrimmedCurve>.Default;
            }
            if (UseExactExtremes)
            {
                return GetConeProjectedSideCurves_2009SP2(nominalFace, cone, plane, ((ITrimmedSurface)nominalFace.ModelerFace).BoxUV, doProject);
            }
            return GetConeProjectedSideCurvesOld(cone, plane, ((ITrimmedSurface)nominalFace.ModelerFace).BoxUV, doProject);
        }

        /// <summary>
        /// For a torus whose axis lies parallel to the plane, it returns two circles of the minor
        /// radius. They are centred at origin ± sideDirection·MajorRadius and trimmed to the face's
        /// V interval. doProject moves only the centres onto the plane.
        /// </summary>
        private ITrimmedCurve[] GetRealTorusProjectedSideCurves(IEvalContext? context, IPlane? plane, bool doProject)
        {
            if (GetNominalFace(context) is not { } nominalFace)
            {
                return Collections.EmptyArray<ITrimmedCurve>.Default;
            }
            if (((IGeometric)nominalFace).GetGeometry<ITorus>() is not { } torus)
            {
                return Collections.EmptyArray<ITrimmedCurve>.Default;
            }
            if (nominalFace.ModelerFace is not { } modelerFace)
            {
                return Collections.EmptyArray<ITrimmedCurve>.Default;
            }
            if (!((IHasDirection)((IHasAxis)torus).Axis).Direction.IsPerpendicularTo(((IHasFrame)plane).DirZ))
            {
                return Collections.EmptyArray<ITrimmedCurve>.Default;
            }
            Interval intervalV = ((ITrimmedSurface)modelerFace).BoxUV.IntervalV;
            Direction dirZ = ((IHasFrame)plane).DirZ;
            Direction sideDirection = Direction.Cross(((IHasDirection)((IHasAxis)torus).Axis).Direction, dirZ);
            // upDirection is DirZ × side, which is perpendicular to DirZ and so lies in the plane.
            // With the axis along X and DirZ along Z, side is -Y and up is X, so both circles lie
            // in a plane parallel to the projection plane.
            Direction upDirection = Direction.Cross(dirZ, sideDirection);
            Point3D point = ((IHasOrigin)torus).Origin + sideDirection * torus.MajorRadius;
            if (doProject)
            {
                point = ((IHasSurface)plane).ProjectPoint(point).Point;
            }
            Point3D point2 = ((IHasOrigin)torus).Origin - sideDirection * torus.MajorRadius;
            if (doProject)
            {
                point2 = ((IHasSurface)plane).ProjectPoint(point2).Point;
            }
            Circle circle = new Circle(point, sideDirection, upDirection, torus.MinorRadius);
            Circle otherCircle = new Circle(point2, sideDirection, upDirection, torus.MinorRadius);
            return new ITrimmedCurve[]
            {
                new TrimmedCurve((ICurve)circle, intervalV),
                new TrimmedCurve((ICurve)otherCircle, intervalV)
            };
        }

        /// <summary>
        /// Moves extremePoint to its foot on the cylinder axis plus radius along extremeDir, which
        /// puts it on the cylinder wall in that direction. A null cylinder leaves the point
        /// unchanged. Example: axis along X, radius 5, point (3,2,1) and extremeDir -Y give
        /// (3,-5,0).
        /// </summary>
        private void EnsureCylinderExtremeIsOnSilhouette(ICylinder? cylinder, Direction extremeDir, ref Point3D extremePoint)
        {
            if (cylinder != null)
            {
                double radius = ((IHasRadius)cylinder).Radius;
                extremePoint = ((IHasCurve)((IHasAxis)cylinder).Axis).ProjectPoint(extremePoint).Point + radius * extremeDir;
            }
        }

        /// <summary>
        /// The face view of this object is the resolved modeler face itself, not a projected curve.
        /// </summary>
        IFace? IDerivedFaceGeometry.GetDerivedGeometry(IEvalContext? context, bool forcePaperSpace) => GetFace(context);

        /// <summary>
        /// The bounded geometry is the same side curve that GetProjectedGeometry yields.
        /// </summary>
        public IBoundedSpatial? GetBoundedGeometry(IEvalContext? context, IPlane? plane, bool implicitSplineProjections, bool forcePaperSpace) => GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);

        /// <summary>
        /// The lambda handed to the base builds the curve. It tries cylinder, cone and torus in
        /// that order, and a later match overwrites the curves from an earlier one.
        /// implicitSplineProjections is not passed on to the base.
        /// </summary>
        public ITrimmedCurve? GetProjectedGeometry(IEvalContext? context, IPlane? plane, bool implicitSplineProjections, bool forcePaperSpace) => base.GetProjectedGeometry(context, plane, forcePaperSpace, new Func<ITrimmedCurve>(() =>
        {
            if (plane == null || context == null)
            {
                return null;
            }
            ITrimmedCurve[] sideCurves = null;
            if (GetCylinder(context) != null)
            {
                sideCurves = GetRealCylinderProjectedSideCurves(context, plane, doProject: true);
            }
            if (GetCone(context) != null)
            {
                sideCurves = GetRealConeProjectedSideCurves(context, plane, doProject: true);
            }
            if (GetTorus(context) != null)
            {
                sideCurves = GetRealTorusProjectedSideCurves(context, plane, doProject: true);
            }
            // An empty array from any builder (wrong orientation, degenerate extent, failed
            // extreme query) ends here as null.
            if (sideCurves == null || sideCurves.Length < 2)
            {
                return null;
            }
            if (resolutionDirection.HasUnknownValue)
            {
                return null;
            }
            return (resolutionDirection == (ExtensibleEnum<ResolutionDirection>)ResolutionDirection.Normal) ? sideCurves[0] : ((resolutionDirection == (ExtensibleEnum<ResolutionDirection>)ResolutionDirection.Opposite) ? sideCurves[1] : null);
        }));

        /// <summary>
        /// Gathers reference heights from the side curves in model space, unprojected. The ranges
        /// of all side curves that succeed are united, and defaultHeight comes from the first one.
        /// When no side curve yields a range, it falls back to the helper that uses this object's
        /// extreme points.
        /// </summary>
        public bool TryGetProjectionReferenceHeight(IEvalContext? context, IPlane? plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight)
        {
            heightRange = Interval.Empty;
            defaultHeight = 0.0;
            ITrimmedCurve[] sideCurves = null;
            ICylinder cylinder = GetCylinder(context);
            if (cylinder != null && ((IHasDirection)((IHasAxis)cylinder).Axis).Direction.IsPerpendicularTo(((IHasFrame)plane).DirZ))
            {
                sideCurves = GetRealCylinderProjectedSideCurves(context, plane, doProject: false);
            }
            ICone cone = GetCone(context);
            if (cone != null && ((IHasDirection)((IHasAxis)cone).Axis).Direction.IsPerpendicularTo(((IHasFrame)plane).DirZ))
            {
                sideCurves = GetRealConeProjectedSideCurves(context, plane, doProject: false);
            }
            ITorus torus = GetTorus(context);
            if (torus != null && ((IHasDirection)((IHasAxis)torus).Axis).Direction.IsPerpendicularTo(((IHasFrame)plane).DirZ))
            {
                sideCurves = GetRealTorusProjectedSideCurves(context, plane, doProject: false);
            }
            if (sideCurves != null)
            {
                foreach (ITrimmedCurve sideCurve in sideCurves)
                {
                    Interval curveHeightRange;
                    double curveDefaultHeight;
                    if (sideCurve != null && DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight(sideCurve, plane, out curveHeightRange, out curveDefaultHeight))
                    {
                        // heightRange is empty only before the first successful curve, so
                        // defaultHeight is set once, from that curve.
                        if (heightRange.IsEmpty)
                        {
                            defaultHeight = curveDefaultHeight;
                        }
                        heightRange = Interval.Unite(heightRange, curveHeightRange);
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
        /// Goes straight to the face's extremes through the moniker; forcePaperSpace is not passed
        /// on.
        /// </summary>
        public bool TryGetExtremePoint(IEvalContext? context, bool forcePaperSpace, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint) => DerivedGeometryHelper.TryGetExtremePoint(context, surfaceMoniker, dir1, dir2, dir3, out extremePoint);

        /// <summary>
        /// Forwards to the IDerivedGeometry overload and returns its copy typed as IDerivedObject.
        /// </summary>
        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject? copy)
        {
            IDerivedGeometry geometryCopy;
            bool result = TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out geometryCopy);
            copy = geometryCopy;
            return result;
        }

        /// <summary>
        /// Resolves the face in the old context and maps it through remapDelegate. The copy gets a
        /// moniker for the mapped face in the new context and keeps the direction and instruction.
        /// It fails when no moniker is stored, the face cannot be resolved, or the delegate returns
        /// something other than a design face.
        /// </summary>
        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry? copy)
        {
            copy = null;
            if (surfaceMoniker == null)
            {
                return false;
            }
            if (surfaceMoniker.Resolve(myOldContext) is not { } desFace)
            {
                return false;
            }
            if (remapDelegate((IEvaluation)desFace) is not IDesignFace { } designFace)
            {
                return false;
            }
            copy = new SurfaceDerivedGeometry(this, designFace.GetTargetMoniker(myNewContext));
            return true;
        }

        /// <summary>
        /// Forwards to the moniker-based IDerivedGeometry overload and returns its copy typed as
        /// IDerivedObject.
        /// </summary>
        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject? copy)
        {
            IDerivedGeometry copy2;
            bool result = TryCreateRemappedCopy(remapDelegate, out copy2);
            copy = copy2;
            return result;
        }

        /// <summary>
        /// Maps the moniker directly, without resolving a face. A result that is null or not a
        /// design-face moniker fails the remap and leaves copy null.
        /// </summary>
        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry? copy)
        {
            copy = null;
            if (remapDelegate(surfaceMoniker) is not IMoniker<IDesignFace> { } remappedMoniker)
            {
                return false;
            }
            copy = new SurfaceDerivedGeometry(this, remappedMoniker);
            return true;
        }
    }
}
