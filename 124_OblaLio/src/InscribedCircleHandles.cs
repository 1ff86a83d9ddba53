/*
 * Stores the parameters of a datum target point: type, radius, width, height, rotation, optional
 * hatching, the face moniker and UV location. Each property setter calls Backup before it changes
 * a field. The definition creates DatumTargetPoint evaluations and writes its fields under string
 * keys for a versioned data type. A generic moniker pairs a datum target's moniker with a
 * RectangleSide and resolves to a DatumTargetRectangleSideHandle, which asks its parent target for
 * that side's points. LineSegmentOfDatumTargetRectangleSide keeps the same moniker and side pair
 * and resolves the target only when asked. From the first two side points it builds a line segment
 * and an axis line, and it also handles projection, extremes, survivors and remapped copies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Datum definition.
    /// </summary>
    [Serializable]
    public class DatumTargetPointDef : DatumTargetDef, IDatumTargetPointDef, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// Held as an ExtensibleEnum and cast back to DatumTargetPointType in the Type getter. The
        /// constructors assign the plain enum through its conversion.
        /// </summary>
        private ExtensibleEnum<DatumTargetPointType> type;
        private double radius;
        private double width;
        private double height;
        private bool trimAreaToSurface;
        private IMoniker<INominalFace> faceMoniker;
        private ParamUV paramUV;
        private double rotation;
        /// <summary>
        /// Both hatch values are nullable and start as null in the main constructor. The copy
        /// constructors and SetObjectData carry them over as they are, null included.
        /// </summary>
        double? hatchSpacing;
        double? hatchAngle;

        #region Constructor(s)
        /// <summary>
        /// Takes every stored value except the hatch settings, which start unset and can only be
        /// given later through HatchSpacing and HatchAngle.
        /// </summary>
        public DatumTargetPointDef(IDefinition parent, IMoniker<INominalFace> nomFace, ParamUV param,
            double radius, double width, double height, DatumTargetPointType type, bool trimToSurface, double rotation)
            : base(parent)
        {
            this.faceMoniker = nomFace;
            this.paramUV = param;
            this.radius = radius;
            this.width = width;
            this.height = height;
            this.type = type;
            this.trimAreaToSurface = trimToSurface;
            this.rotation = rotation;
            hatchAngle = null;
            hatchSpacing = null;
        }

        /// <summary>
        /// Reads the source only through the IDatumTargetPointDef properties, so any implementation
        /// can be copied. The result hangs under the given parent, not the source's parent.
        /// </summary>
        public DatumTargetPointDef(IDefinition parent, IDatumTargetPointDef other)
            : base(parent)
        {
            this.type = other.Type;
            this.radius = other.Radius;
            this.width = other.Width;
            this.height = other.Height;
            this.trimAreaToSurface = other.TrimAreaToSurface;
            this.faceMoniker = other.FaceMoniker;
            this.paramUV = other.ParamUV;
            this.rotation = other.Rotation;
            hatchSpacing = other.HatchSpacing;
            hatchAngle = other.HatchAngle;
        }

        /// <summary>
        /// Reads the private fields directly and passes the source to the base constructor; Clone
        /// uses this path.
        /// </summary>
        protected DatumTargetPointDef(DatumTargetPointDef other)
            : base(other)
        {
            this.type = other.type;
            this.radius = other.radius;
            this.width = other.width;
            this.height = other.height;
            this.trimAreaToSurface = other.trimAreaToSurface;
            this.faceMoniker = other.faceMoniker;
            this.paramUV = other.paramUV;
            this.rotation = other.rotation;
            hatchSpacing = other.hatchSpacing;
            hatchAngle = other.hatchAngle;
        }

        /// <summary>
        /// Hides the base method to give a typed result. The cast throws InvalidCastException if
        /// the base evaluation is not an IDatumTargetPoint.
        /// </summary>
        public new IDatumTargetPoint GetEvaluation(IEvalContext context)
        {
            return (IDatumTargetPoint)base.GetEvaluation(context);
        }

        /// <summary>
        /// Sealed, so subclasses cannot swap the evaluation type that GetEvaluation casts to.
        /// </summary>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new DatumTargetPoint(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new DatumTargetPointDef(this);
        }
        #endregion

        #region Serialization

        /// <summary>
        /// The fields keep their default values here until SetObjectData copies them in from a
        /// DatumTargetPointDef_v1.
        /// </summary>
        protected internal DatumTargetPointDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        /// <summary>
        /// The key strings written here, together with the fields SetObjectData reads, form the
        /// stored layout. Renaming a key or leaving a field out changes what older data contains.
        /// </summary>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("type", type);
            info.AddValue("radius", radius);
            info.AddValue("width", width);
            info.AddValue("height", height);
            info.AddValue("trimAreaToSurface", trimAreaToSurface);
            info.AddValue("faceMoniker", faceMoniker);
            info.AddValue("paramUV", paramUV);
            info.AddValue("rotation", rotation);
            info.AddValue("hatchSpacing", hatchSpacing);
            info.AddValue("hatchAngle", hatchAngle);

            // Names DatumTargetPointDef_v1 as the type for the stored data, which matches the
            // parameter type of SetObjectData.
            DeserializationProxy.SetType(info, typeof(DatumTargetPointDef_v1));
        }

        /// <summary>
        /// Assigns the fields directly, without Backup, because it restores stored state rather
        /// than editing it.
        /// </summary>
        internal void SetObjectData(DatumTargetPointDef_v1 data)
        {
            type = data.type;
            radius = data.radius;
            width = data.width;
            height = data.height;
            trimAreaToSurface = data.trimAreaToSurface;
            faceMoniker = data.faceMoniker;
            paramUV = data.paramUV;
            rotation = data.rotation;
            hatchAngle = data.hatchAngle;
            hatchSpacing = data.hatchSpacing;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Every setter in this region returns early on an equal value, so a no-op assignment does
        /// not call Backup. For the nullable values, null equals null but null never equals a
        /// number: going from null to 2.5 calls Backup, and null to null does not.
        /// </summary>
        public double? HatchSpacing
        {
            get => hatchSpacing;
            set
            {
                if (value == hatchSpacing)
                    return;
                this.Backup();
                hatchSpacing = value;
            }
        }

        public double? HatchAngle
        {
            get => hatchAngle;
            set
            {
                if (value == hatchAngle)
                    return;
                this.Backup();
                hatchAngle = value;
            }
        }

        public double Rotation
        {
            get => this.rotation;
            set
            {
                if (value == this.rotation)
                    return;
                this.Backup();
                this.rotation = value;
            }
        }

        /// <summary>
        /// The getter casts the stored ExtensibleEnum back to the enum. The setter compares the
        /// incoming enum with the stored value before calling Backup.
        /// </summary>
        public DatumTargetPointType Type
        {
            get => (DatumTargetPointType)type;
            set
            {
                if (value == type)
                    return;
                this.Backup();
                this.type = value;
            }
        }

        /// <summary>
        /// The double comparison is exact, so 1.0 and 1.0000001 count as a change. Because NaN
        /// never equals itself, assigning NaN calls Backup every time.
        /// </summary>
        public double Radius
        {
            get => this.radius;
            set
            {
                if (value == this.radius)
                    return;
                this.Backup();
                this.radius = value;
            }
        }

        public double Width
        {
            get => this.width;
            set
            {
                if (value == this.width)
                    return;
                this.Backup();
                this.width = value;
            }
        }

        public double Height
        {
            get => this.height;
            set
            {
                if (value == this.height)
                    return;
                this.Backup();
                this.height = value;
            }
        }

        public bool TrimAreaToSurface
        {
            get => this.trimAreaToSurface;
            set
            {
                if (value == this.trimAreaToSurface)
                    return;
                this.Backup();
                this.trimAreaToSurface = value;
            }
        }

        /// <summary>
        /// Unlike the other setters, this one has no equality check, so even assigning the current
        /// moniker calls Backup.
        /// </summary>
        public override IMoniker<INominalFace> FaceMoniker
        {
            get => this.faceMoniker;
            set
            {
                this.Backup();
                this.faceMoniker = value;
            }
        }

        /// <summary>
        /// The ParamUV comparison relies on the == operator that ParamUV defines.
        /// </summary>
        public override ParamUV ParamUV
        {
            get => this.paramUV;
            set
            {
                if (value == this.paramUV)
                    return;
                this.Backup();
                this.paramUV = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// Identifies one side of a datum target's rectangle by combining the target's moniker with a
    /// RectangleSide. It resolves to a new handle evaluation each time.
    /// </summary>
    [Serializable]
    public class DatumTargetRectangleSideHandleMoniker<TEvaluation> : Moniker<TEvaluation>
    where TEvaluation : class, IEvaluation
    {
        #region Fields
        private IMoniker<IDatumTargetPoint> datumTargetPresentation;
        /// <summary>
        /// Stored as an ExtensibleEnum and cast back to RectangleSide wherever a handle is built or
        /// compared.
        /// </summary>
        private ExtensibleEnum<RectangleSide> side;
        #endregion

        #region Constructor(s)
        public DatumTargetRectangleSideHandleMoniker(IMoniker<IDatumTargetPoint> datumTargetPresentationMoniker, RectangleSide side)
        {
            this.side = side;
            this.datumTargetPresentation = datumTargetPresentationMoniker;
        }

        protected DatumTargetRectangleSideHandleMoniker()
        {
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Matches only the same closed generic type or a subclass of it, so equal parent and side
        /// under a different TEvaluation are not equal. The parent monikers are compared with
        /// Equals, not by reference.
        /// </summary>
        public override bool Equals(object obj)
        {
            DatumTargetRectangleSideHandleMoniker<TEvaluation> other = obj as DatumTargetRectangleSideHandleMoniker<TEvaluation>;
            if (other == null)
                return false;
            return this.datumTargetPresentation.Equals(other.datumTargetPresentation) && this.side == other.side;
        }

        public override int GetHashCode()
        {
            // Combines the two values that Equals compares, so equal monikers produce equal
            // hashes.
            return this.datumTargetPresentation.GetHashCode() ^ this.side.GetHashCode();
        }

        /// <summary>
        /// Returns null when the parent target does not resolve in this context. Otherwise it wraps
        /// the target in a handle for this side.
        /// </summary>
        public override IEvaluation Resolve(IEvalContext context)
        {
            IDatumTargetPoint datumTargetPoint = this.datumTargetPresentation.Resolve(context);
            if (datumTargetPoint == null)
                return null;
            return new DatumTargetRectangleSideHandle(datumTargetPoint, (RectangleSide)side);
        }

        /// <summary>
        /// Builds one handle for each surviving target, every one of them for this same side.
        /// </summary>
        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            return CollectionHelper.ConvertAll<IDatumTargetPoint, IEvaluation>(this.datumTargetPresentation.ResolveSurvivors(context), (IDatumTargetPoint dt) => new DatumTargetRectangleSideHandle(dt, (RectangleSide)this.side));
        }

        public override bool ResolvesTo(IEvaluation eval)
        {
            // The parent moniker is compared with Equals, so an equal but separate moniker
            // instance also matches.
            if (eval is IDatumTargetRectangleSideHandle handle)
                return object.Equals(handle.Parent.Moniker, this.datumTargetPresentation) && ((IHasImplicitEvalIndex<RectangleSide>)handle).ImplicitEvalIndex.Equals((RectangleSide)this.side);
            return false;
        }

        /// <summary>
        /// The side handle itself has no other requirement, so resolvability is just that of the
        /// parent target.
        /// </summary>
        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return this.datumTargetPresentation.IsResolvable(doc, def);
        }

        /// <summary>
        /// Both relationship members delegate to the parent moniker. This one also checks it for
        /// null first.
        /// </summary>
        protected sealed override bool HasInterDocRelationshipCore
        {
            get
            {
                return this.datumTargetPresentation != null && this.datumTargetPresentation.HasInterDocRelationship;
            }
        }

        public sealed override InterDocRelationship InterDocRelationship
        {
            get
            {
                return this.datumTargetPresentation.InterDocRelationship;
            }
        }

        /// <summary>
        /// Keeps the same parent moniker and side and only changes the evaluation type parameter.
        /// </summary>
        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new DatumTargetRectangleSideHandleMoniker<TOtherEvaluation>(this.datumTargetPresentation, (RectangleSide)this.side);
        }
        #endregion
    }

    /// <summary>
    /// Implicit evaluation for one rectangle side of a datum target point. Its ImplicitEvalIndex is
    /// the side.
    /// </summary>
    public class DatumTargetRectangleSideHandle : ImplicitEvaluation<IDatumTargetRectangleSideHandle>, IDatumTargetRectangleSideHandle
    {
        private ExtensibleEnum<RectangleSide> side;

        #region Constructor(s)
        public DatumTargetRectangleSideHandle(IDatumTargetPoint parent, RectangleSide side)
            : base(parent)
        {
            this.side = side;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Never returns null: if the parent cannot produce the side, callers get the shared empty
        /// array.
        /// </summary>
        public Point3D[] LineChains
        {
            get
            {
                Point3D[] sidePoints;
                if (Parent.TryGetRectangleSide((RectangleSide)side, out sidePoints))
                    return sidePoints;
                return EmptyArray<Point3D>.Default;
            }
        }
        #endregion

        #region IImplicitEvaluation Interface
        /// <summary>
        /// The instance must be an ITransformInstance, otherwise the cast throws
        /// InvalidCastException.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new DatumTargetRectangleSideHandleOcc((ITransformInstance)instance, this);
        }

        public new RectangleSide ImplicitEvalIndex
        {
            get
            {
                return (RectangleSide)side;
            }
        }

        /// <summary>
        /// The non-generic interface receives the same side, boxed as an IComparable.
        /// </summary>
        System.IComparable IHasImplicitEvalIndex.ImplicitEvalIndex
        {
            get
            {
                return ImplicitEvalIndex;
            }
        }
        #endregion

        #region IEvaluation Interface
        /// <summary>
        /// Parent is an interface type, so == compares references here. That is stricter than the
        /// moniker's Equals, which accepts equal but separate instances.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is DatumTargetRectangleSideHandle))
                return false;
            DatumTargetRectangleSideHandle other = (DatumTargetRectangleSideHandle)obj;
            return other.Parent == Parent && side == other.ImplicitEvalIndex;
        }

        /// <summary>
        /// Uses the same two values as Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return Parent.GetHashCode() ^ side.GetHashCode();
        }

        /// <summary>
        /// Combines the parent's target moniker for the given context with this side, so resolving
        /// that moniker yields a handle equal to this one.
        /// </summary>
        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new DatumTargetRectangleSideHandleMoniker<TEvaluation>(this.Parent.GetTargetMoniker(sourceContext), (RectangleSide)side);
        }
        #endregion

        public static IList<T> GetDatumTargetRectangleSideHandles<T>(IDatumTargetPoint presentation) where T : class
        {
            return EmptyList<T>.Default;
        }

        public bool IsValid => this.Parent.IsValid;

        /// <summary>
        /// Adds the parent's update state to this handle's state, so changes to the target register
        /// here too. A null or deleted parent is skipped.
        /// </summary>
        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            if (this.Parent != null && !this.Parent.IsDeleted)
                state.AddState(this.Parent.UpdateState);
        }

        /// <summary>
        /// The parent is fixed when the handle is constructed, and the setter throws the shared
        /// not-supported error.
        /// </summary>
        public new IDatumTargetPoint Parent { get => (IDatumTargetPoint)(base.Parent); set => throw ImplicitEvaluationBase.ErrorNotSupported; }
    }

    /// <summary>
    /// Derived line geometry for one side of a datum target's rectangle. It stores only the target
    /// moniker and the side and computes the curve from the current target each time.
    /// </summary>
    [Serializable]
    public class LineSegmentOfDatumTargetRectangleSide : DerivedGeometryBase, IDerivedProjectedTrimmedCurve, IDerivedBoundedGeometry, IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, IEquatable<IDerivedGeometry>, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>, IHasProjectedExtremes, IDerivedTrimmedCurveGeometry, IHasExtremes, IDerivedAxisGeometry, IStaticDerivedGeometry
    {
        private readonly IMoniker<IDatumTargetPoint> datumTargetMoniker;
        private readonly ExtensibleEnum<RectangleSide> side;

        /// <summary>
        /// Builds a copy with the side returned by ReverseRectangleSide. The moniker and base state
        /// come from this instance.
        /// </summary>
        public IDerivedGeometry GetReversedCopy()
        {
            return new LineSegmentOfDatumTargetRectangleSide(this, ReverseRectangleSide((RectangleSide)side));
        }

        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return this.GetReversedCopy();
        }

        /// <summary>
        /// A shallow MemberwiseClone that ignores the context and the predicate, so the copy holds
        /// the same moniker reference and the same side.
        /// </summary>
        public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return (IDerivedGeometry)this.MemberwiseClone();
        }

        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return this.GetFrozenCopy(context, freezePredicate);
        }

        /// <summary>
        /// Keeps the target's moniker rather than the evaluation, so later calls resolve the target
        /// again in whatever context they receive.
        /// </summary>
        public LineSegmentOfDatumTargetRectangleSide(IDatumTargetPoint point, RectangleSide side)
        {
            this.datumTargetMoniker = point.Moniker;
            this.side = side;
        }

        public LineSegmentOfDatumTargetRectangleSide(LineSegmentOfDatumTargetRectangleSide other) : base((DerivedGeometryBase)other)
        {
            this.datumTargetMoniker = other.datumTargetMoniker;
            this.side = other.side;
        }

        public LineSegmentOfDatumTargetRectangleSide(LineSegmentOfDatumTargetRectangleSide other, RectangleSide side)
          : base((DerivedGeometryBase)other)
        {
            this.datumTargetMoniker = other.datumTargetMoniker;
            this.side = side;
        }

        /// <summary>
        /// Passing a null moniker keeps the one copied from the source. The side is always taken
        /// from the argument.
        /// </summary>
        protected LineSegmentOfDatumTargetRectangleSide(
          LineSegmentOfDatumTargetRectangleSide other,
          IMoniker<IDatumTargetPoint> datumTargetPointMoniker,
          RectangleSide side)
          : this(other)
        {
            if (datumTargetPointMoniker != null)
                this.datumTargetMoniker = datumTargetPointMoniker;
            this.side = side;
        }

        protected LineSegmentOfDatumTargetRectangleSide(
          IMoniker<IDatumTargetPoint> datumTargetMoniker,
          RectangleSide side)
        {
            this.datumTargetMoniker = datumTargetMoniker;
            this.side = side;
        }

        protected LineSegmentOfDatumTargetRectangleSide()
        {
        }

        object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return (object)this.GetDerivedGeometry(context, forcePaperSpace);
        }

        /// <summary>
        /// The datum target is the only determinant.
        /// </summary>
        public ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            return DerivedGeometryHelper.CreateSingleDeterminantCollection(context, this.datumTargetMoniker);
        }

        public bool IsValid(IDocument doc)
        {
            return this.datumTargetMoniker != null && this.datumTargetMoniker.IsResolvable(doc, (IDefinition)null);
        }

        /// <summary>
        /// Returns true with an empty collection when the moniker resolves directly. Otherwise it
        /// returns false with one segment for each survivor moniker, each retyped to
        /// IDatumTargetPoint and keeping this side.
        /// </summary>
        public bool IsValidOrGetSurvivors(
          IDocument doc,
          out ICollection<IDerivedTrimmedCurveGeometry> survivors)
        {
            if (this.datumTargetMoniker == null)
                return TryGetHelper.FailedCollection<IDerivedTrimmedCurveGeometry>(out survivors);
            if (this.datumTargetMoniker.IsDirectlyResolvable(doc, (IDefinition)null))
            {
                survivors = EmptyCollection<IDerivedTrimmedCurveGeometry>.Default;
                return true;
            }
            survivors = (ICollection<IDerivedTrimmedCurveGeometry>)doc.GetSurvivors(this.datumTargetMoniker).Select<IMoniker, LineSegmentOfDatumTargetRectangleSide>((Func<IMoniker, LineSegmentOfDatumTargetRectangleSide>)(survivor => new LineSegmentOfDatumTargetRectangleSide(this, survivor.ConvertToTypedMoniker<IDatumTargetPoint>(), (RectangleSide)this.side))).ToArray<LineSegmentOfDatumTargetRectangleSide>();
            return false;
        }

        /// <summary>
        /// Depends on an evaluation exactly when the stored moniker resolves to it. A null moniker
        /// or a null eval gives false.
        /// </summary>
        public bool IsDependentOn(IEvaluation eval)
        {
            return this.datumTargetMoniker != null && eval != null && this.datumTargetMoniker.ResolvesTo(eval);
        }

        /// <summary>
        /// For the plain geometry interface this returns the segment's Curve, or null when no side
        /// can be built.
        /// </summary>
        IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return (IGeometry)this.GetDerivedGeometry(context, forcePaperSpace)?.Curve;
        }

        /// <summary>
        /// The axis interface gets the infinite line through the side; the segment is discarded.
        /// </summary>
        ILine IDerivedAxisGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            ITrimmedCurve trimCurve;
            ILine axis;
            if (this.TryGetSideCurve(context, forcePaperSpace, out trimCurve, out axis))
                return axis;
            return (ILine)null;
        }

        protected override bool EqualData(IDerivedGeometry other)
        {
            // Equality compares both the datum target moniker and the side, so segments on
            // different sides of the same target are distinct data.
            return other is LineSegmentOfDatumTargetRectangleSide targetRectangleSide && object.Equals((object)this.datumTargetMoniker, (object)targetRectangleSide.datumTargetMoniker) && this.side == targetRectangleSide.side;
        }

        /// <summary>
        /// Builds both results from the first two points of the side chain, so the chain must hold
        /// at least two points. For points (0,0,0) and (10,0,0) the segment runs 10 units and the
        /// axis starts at the origin pointing along +X. If the context or moniker is null, the
        /// target does not resolve, or the points fail IsValidLine, it returns false and both
        /// outputs stay null.
        /// </summary>
        private bool TryGetSideCurve(
          IEvalContext context,
          bool forcePaperSpace,
          out ITrimmedCurve trimCurve,
          out ILine axis)
        {
            axis = (ILine)null;
            trimCurve = (ITrimmedCurve)null;
            if (context == null || this.datumTargetMoniker == null)
                return false;
            IDatumTargetPoint iDatumTarget = this.datumTargetMoniker.Resolve(context);
            if (iDatumTarget == null)
                return false;
            Point3D[] chainPts;
            if (iDatumTarget.TryGetRectangleSide((RectangleSide)this.side, out chainPts))
            {
                Point3D sideStart = chainPts[0], sideEnd = chainPts[1];
                if (!LineSegment.IsValidLine(sideStart, sideEnd))
                    return false;
                trimCurve = (ITrimmedCurve)new LineSegment(sideStart, sideEnd);
                axis = (ILine)new Line(sideStart, (sideEnd - sideStart).Direction);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The segment interface gets the bounded curve, or null on the same failures as
        /// TryGetSideCurve.
        /// </summary>
        public ITrimmedCurve GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            ITrimmedCurve trimCurve;
            ILine axis;
            if (this.TryGetSideCurve(context, forcePaperSpace, out trimCurve, out axis))
                return trimCurve;
            return (ITrimmedCurve)null;
        }

        /// <summary>
        /// The bounded geometry is the projected segment.
        /// </summary>
        public IBoundedSpatial GetBoundedGeometry(
          IEvalContext context,
          IPlane plane,
          bool implicitSplineProjections,
          bool forcePaperSpace)
        {
            return (IBoundedSpatial)this.GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
        }

        /// <summary>
        /// The projection is computed inside a delegate passed to the base overload. The delegate
        /// returns null when the context or plane is null or the side cannot be built.
        /// </summary>
        public ITrimmedCurve GetProjectedGeometry(
          IEvalContext context,
          IPlane plane,
          bool implicitSplineProjections,
          bool forcePaperSpace)
        {
            return this.GetProjectedGeometry(context, plane, forcePaperSpace, (Func<ITrimmedCurve>)(() =>
            {
                if (context == null || plane == null)
                    return (ITrimmedCurve)null;
                ITrimmedCurve derivedGeometry = this.GetDerivedGeometry(context, forcePaperSpace);
                if (derivedGeometry != null)
                    return DerivedGeometryHelper.ProjectTrimmedCurve(derivedGeometry, plane, implicitSplineProjections);
                return (ITrimmedCurve)null;
            }));
        }

        /// <summary>
        /// Defers to the shared helper and supplies this object as the source of its extremes.
        /// </summary>
        public bool TryGetProjectionReferenceHeight(
          IEvalContext context,
          IPlane plane,
          bool forcePaperSpace,
          out Interval heightRange,
          out double defaultHeight)
        {
            return DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight((IHasExtremes)this, forcePaperSpace, context, plane, out heightRange, out defaultHeight);
        }

        /// <summary>
        /// When the result is false, extremePoint is left at the origin.
        /// </summary>
        public bool TryGetExtremePoint(
          IEvalContext context,
          bool forcePaperSpace,
          Direction dir1,
          Direction dir2,
          Direction dir3,
          out Point3D extremePoint)
        {
            extremePoint = Point3D.Origin;
            ITrimmedCurve derivedGeometry = this.GetDerivedGeometry(context, forcePaperSpace);
            return derivedGeometry != null && BoundedSpatialHelper.TryGetExtremePoint((IHasExtremePoints)derivedGeometry, dir1, dir2, dir3, out extremePoint);
        }

        public bool TryCreateRemappedCopy(
          IEvalContext myOldContext,
          IEvalContext myNewContext,
          RemapEvaluation remapDelegate,
          out IDerivedObject copy)
        {
            IDerivedGeometry derivedCopy;
            bool remappedCopy = this.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out derivedCopy);
            copy = (IDerivedObject)derivedCopy;
            return remappedCopy;
        }

        /// <summary>
        /// Resolves the target in the old context and maps it through the delegate. The mapped
        /// result must be an IDatumTargetPoint, and its moniker is taken in the new context. The
        /// side and the base state are copied unchanged.
        /// </summary>
        public bool TryCreateRemappedCopy(
          IEvalContext myOldContext,
          IEvalContext myNewContext,
          RemapEvaluation remapDelegate,
          out IDerivedGeometry copy)
        {
            copy = (IDerivedGeometry)null;
            if (this.datumTargetMoniker == null)
                return false;
            IEvaluation eval = this.datumTargetMoniker.Resolve(myOldContext);
            if (eval == null)
                return false;
            IEvaluation evaluation = remapDelegate(eval);
            if (!(evaluation is IDatumTargetPoint datumTargetPoint))
                return false;
            copy = (IDerivedGeometry)new LineSegmentOfDatumTargetRectangleSide(this, datumTargetPoint.GetTargetMoniker(myNewContext), (RectangleSide)this.side);
            return true;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry derivedCopy;
            bool remappedCopy = this.TryCreateRemappedCopy(remapDelegate, out derivedCopy);
            copy = (IDerivedObject)derivedCopy;
            return remappedCopy;
        }

        /// <summary>
        /// The delegate must return a typed IMoniker&lt;IDatumTargetPoint&gt;, otherwise the result
        /// is false with a null copy. This overload uses the constructor that does not pass this
        /// instance to the base class.
        /// </summary>
        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
        {
            copy = (IDerivedGeometry)null;
            if (!(remapDelegate(this.datumTargetMoniker) is IMoniker<IDatumTargetPoint> typedMoniker))
                return false;
            copy = (IDerivedGeometry)new LineSegmentOfDatumTargetRectangleSide(typedMoniker, (RectangleSide)this.side);
            return true;
        }
    }
}
