/*
 * Models an implicit planar datum built from a part and a plane, together with a serializable
 * moniker that can rebuild it. The datum keeps its own clone of the plane, and the moniker stores
 * the parent part's moniker plus the plane. Resolve looks the part up in a context and calls
 * ImplicitSectionDatum.Create with the stored plane. Every typed Moniker and GetTargetMoniker
 * member routes through GetMoniker, so all interface views of a datum yield the same moniker kind.
 * Changes to the plane through the Plane setter, Transform or Scale record an
 * UndoTransformImplicitDatum holding the previous plane before the field is replaced.
 */
namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Collections;
    using Geometry;
    using Sketch;
    using UserInterface;

    /// <summary>
    /// Identifies an implicit section datum by its part moniker and plane rather than by a stored
    /// object, so it can be resolved again in any context where the part resolves.
    /// </summary>
    [Serializable]
    class ImplicitSectionDatumMoniker<TEvaluation> : Moniker<TEvaluation> where TEvaluation : class, IEvaluation
    {
        readonly IMoniker<IPart> partMoniker;
        readonly IPlane plane;

        public ImplicitSectionDatumMoniker()
        {
        }

        public ImplicitSectionDatumMoniker(IMoniker<IPart> partMoniker, IPlane plane)
        {
            this.partMoniker = partMoniker;
            this.plane = plane;
        }

        /// <summary>
        /// Only a moniker of the same closed generic type can be equal; one with a different
        /// TEvaluation fails the cast and compares unequal even when its part and plane match.
        /// </summary>
        public override bool Equals(object obj)
        {
            var otherMoniker = obj as ImplicitSectionDatumMoniker<TEvaluation>;
            if (otherMoniker == null)
                return false;
            return Equals(otherMoniker);
        }

        private bool Equals(ImplicitSectionDatumMoniker<TEvaluation> otherMoniker)
        {
            if (otherMoniker == null)
                return false;
            if (!partMoniker.Equals(otherMoniker.partMoniker))
                return false;
            return Plane.EqualForms(plane, otherMoniker.plane);
        }

        /// <summary>
        /// Hash uses only the part moniker. Equals uses EqualForms, so planes that are equal in
        /// form but differ in raw values must hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return partMoniker.GetHashCode();
        }

        /// <summary>
        /// Returns null when the part no longer resolves in the context. Otherwise each call builds
        /// a new datum, which equals earlier ones through ImplicitSectionDatum.Equals when part and
        /// plane form match.
        /// </summary>
        public override IEvaluation Resolve(IEvalContext context)
        {
            var part = this.partMoniker.Resolve(context);
            if (part == null)
            {
                return null;
            }
            return ImplicitSectionDatum.Create(part, this.plane);
        }

        /// <summary>
        /// These overrides report no survivors, no direct resolution and no cross-document link for
        /// this moniker kind. No survivors is an empty collection, not null, since the typed
        /// ResolveSurvivors filters the result.
        /// </summary>
        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            return EmptyCollection<IEvaluation>.Default;
        }

        public override bool ResolvesTo(IEvaluation eval)
        {
            return false;
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return false;
        }

        protected sealed override bool HasInterDocRelationshipCore
        {
            get { return false; }
        }

        public sealed override InterDocRelationship InterDocRelationship { get { return null; } }

        /// <summary>
        /// Passes the same part moniker and plane references to the new moniker; only TEvaluation
        /// changes, and that type affects Equals.
        /// </summary>
        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new ImplicitSectionDatumMoniker<TOtherEvaluation>(this.partMoniker, this.plane);
        }
    }

    /// <summary>
    /// Evaluation-side datum whose identity for Equals and GetHashCode is its part plus the form of
    /// its plane, not the object reference.
    /// </summary>
    public class ImplicitSectionDatum : ImplicitEvaluation<IImplicitSectionDatum>, IImplicitSectionDatum
    {
        IPart part;
        /// <summary>
        /// Each assignment stores a new plane object: a clone in the constructor and setter, or a
        /// transformed or scaled copy. A moniker taken earlier therefore keeps the plane object it
        /// was given.
        /// </summary>
        IPlane plane;

        /// <summary>
        /// Does not check part for null itself; Create does that first. A null plane fails at the
        /// Clone call.
        /// </summary>
        public ImplicitSectionDatum(IPart part, IPlane plane) : base(part)
        {
            this.part = part;
            this.plane = plane.Clone();
        }

        #region static creation
        public static IImplicitSectionDatum Create(IPart part, IPlane plane)
        {
            Argument.IsNotNull("part", part);
            return new ImplicitSectionDatum(part, plane);
        }
        #endregion

        public void OnReplaceWithExplicit(IDatum explicitDatum)
        {
            DatumSectionSketch.ReplaceImplicitSketches(this, explicitDatum);
        }

        /// <summary>
        /// Built from Parent.Moniker and the current plane field. sourceContext is not used, so the
        /// result is the same for any source context.
        /// </summary>
        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new ImplicitSectionDatumMoniker<TEvaluation>(Parent.Moniker, this.plane);
        }


        #region IEvaluation members
        public ICollection<IEvaluation> Determinants
        {
            get { return EmptyCollection<IEvaluation>.Default; }
        }

        public IMoniker<IImplicitSectionDatum> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IImplicitSectionDatum>(sourceContext);
        }

        public IMoniker<IImplicitSectionDatum> Moniker
        {
            get { return GetMoniker<IImplicitSectionDatum>(Context); }
        }
        #endregion

        #region IDatum members

        IMoniker<IDatum> IDatum.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDatum>(sourceContext);
        }

        IMoniker<IDatum> IDatum.Moniker
        {
            get { return GetMoniker<IDatum>(Context); }
        }

        #endregion

        #region IHasMoniker<IDatum> members

        IMoniker<IDatum> IHasMoniker<IDatum>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDatum>(sourceContext);
        }

        IMoniker<IDatum> IHasMoniker<IDatum>.Moniker
        {
            get { return GetMoniker<IDatum>(Context); }
        }

        #endregion

        #region IHasMoniker<IDatumPlanarBase> members

        IMoniker<IDatumPlanarBase> IHasMoniker<IDatumPlanarBase>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDatumPlanarBase>(sourceContext);
        }

        IMoniker<IDatumPlanarBase> IHasMoniker<IDatumPlanarBase>.Moniker
        {
            get { return GetMoniker<IDatumPlanarBase>(Context); }
        }

        /// <summary>
        /// No IDatumDef backs this datum, so callers get null here.
        /// </summary>
        public IDatumDef Definition
        {
            get { return null; }
        }

        #endregion

        #region IEvaluation members

        /// <summary>
        /// Casts to ITransformInstance, so any other IInstance throws InvalidCastException.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new ImplicitSectionDatumOcc((ITransformInstance)instance, this);
        }

        #endregion

        #region IComponent members

        public IPart Parent { get { return this.part; } }

        #endregion

        #region IParentComponent members

        /// <summary>
        /// Returns an empty list unless both the super-sketcher license and the render-axes setting
        /// are on. Otherwise new children are created on every call: a datum point at the plane
        /// origin when the selection-order filter is set, then lines along DirX and DirY. A child
        /// is added only if it is a TChild. Because of the &amp;&amp;, the two axis lines are added
        /// together or not at all.
        /// </summary>
        public override IList<TChild> GetChildren<TChild>()
        {
            var children = new List<TChild>();
            if (!License.Instance.IsSuperSketcherEnabled ||
                !Session.ApplicationContext.SuperSketchContext.ShouldRenderSuperSketchAxes)
            {
                return children;
            }

            ILine xLine = new Line(plane.Origin, plane.DirX);
            ILine yLine = new Line(plane.Origin, plane.DirY);

            if (Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchSelectionOrderNewFilter)
            {
                if (new ImplicitDatumPoint(this, plane.Origin) is TChild newDatumPoint)
                {
                    children.Add(newDatumPoint);
                }
            }
            if (new ImplicitDatumLine(this, xLine, AxisType.X) is TChild newLine &&
                new ImplicitDatumLine(this, yLine, AxisType.Y) is TChild newLine2)
            {
                children.Add(newLine);
                children.Add(newLine2);
            }

            return children;
        }

        #endregion

        #region IDeleteStateProvider members

        /// <summary>
        /// Deletion state is taken from the parent part rather than stored here.
        /// </summary>
        public bool IsDeleted { get { return this.part.IsDeleted; } }

        #endregion

        #region IMutable<IImplicitSectionDatum> members
        /// <summary>
        /// The moniker reports no survivors, so this is an empty list.
        /// </summary>
        public override ICollection<IEvaluation> Survivors
        {
            get { return this.Moniker.ResolveSurvivors(this.Context).Select(p => (IEvaluation)p).ToList(); }
        }
        #endregion

        #region IPlanarEvaluation members

        public bool IsPlaneImmutable
        {
            get { return false; }
        }

        public IPlane Plane
        {
            get { return this.plane; }
            // When the new plane compares Equal, nothing is recorded or assigned, so setting the
            // same plane again does not add undo entries. The undo action is created before
            // assignment because it clones the current plane as the state to restore. Undo's Apply
            // also goes through this setter.
            internal set
            {
                if (this.plane.CompareTo(value) == GeometryComparison.Equal)
                    return;

                Session.Current.AddUndoAction(
                    new UndoTransformImplicitDatum(this, this.plane),
                    UndoActionType.UpdateOnly);

                this.plane = value.Clone();
            }
        }

        #endregion

        #region IFramedEvaluation members

        /// <summary>
        /// Built from the current plane on every access, so it reflects the latest transform or
        /// scale.
        /// </summary>
        public IFrame Frame
        {
            get
            {
                var plane = Plane;
                return new Frame(plane.Origin, plane.DirX, plane.DirY);
            }
        }

        #endregion

        #region IDatumPlanarBase members

        public DatumType Type
        {
            get { return DatumType.ImplicitSection; }
            // The type is fixed, and assigning it throws.
            set { throw Error.NotImplementedException(this); }
        }

        public bool CoverCurves
        {
            get { return false; }
            // Assignments are discarded, so reading back always gives false.
            set { }
        }

        #endregion

        #region IBounded members

        /// <summary>
        /// Returns an empty box whatever the matrix.
        /// </summary>
        public Box GetBoundingBox(Matrix matrix)
        {
            return Box.Empty;
        }

        #endregion

        #region IPinnedDatum members

        public ICollection<IEvaluation> PinReferences
        {
            get { return EmptyCollection<IEvaluation>.Default; }
        }

        public bool Pinned
        {
            get { return false; }
            set { throw Error.NotImplementedException(this); }
        }

        public bool IsCoincidentWithPinReferences
        {
            get
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Holds the datum by reference and a clone of the plane to restore. GetRedoAction
        /// snapshots the datum's current plane, so taking it before Apply gives an action that
        /// returns to the state before the undo.
        /// </summary>
        class UndoTransformImplicitDatum : IUndoAction
        {
            private ImplicitSectionDatum datum;
            private IPlane oldPlane;

            public UndoTransformImplicitDatum(ImplicitSectionDatum datum, IPlane oldPlane)
            {
                this.datum = datum;
                this.oldPlane = oldPlane.Clone();
            }

            public IUndoAction GetRedoAction()
            {
                return new UndoTransformImplicitDatum(this.datum, this.datum.Plane);
            }

            public void Apply()
            {
                this.datum.Plane = this.oldPlane;
            }

            /// <summary>
            /// Two actions are equal when their datums compare equal with ==, whatever planes they
            /// hold.
            /// </summary>
            public bool Equals(IUndoAction other)
            {
                var item = other as UndoTransformImplicitDatum;
                if (item == null)
                {
                    return false;
                }

                return item.datum == this.datum;
            }
        }

        /// <summary>
        /// Mirrors the moniker's rule: planes are compared with EqualForms and parts with Equals.
        /// The other datum's Plane getter returns its field directly.
        /// </summary>
        public override bool Equals(object other)
        {
            var implicitDatum = other as ImplicitSectionDatum;
            if (implicitDatum == null)
                return false;

            if (!Geometry.Plane.EqualForms(this.plane, implicitDatum.Plane))
                return false;

            return this.part.Equals(implicitDatum.part);
        }

        /// <summary>
        /// Hashes only the part, so datums whose planes are equal in form but differ in raw values
        /// still hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return this.part.GetHashCode();
        }

        #region ITransformable members

        /// <summary>
        /// The identity matrix returns early without an undo entry. Any other matrix records the
        /// old plane first, then replaces the field with a transformed copy.
        /// </summary>
        public void Transform(Matrix trans)
        {
            if (trans == Matrix.Identity)
                return;

            Session.Current.AddUndoAction(
                new UndoTransformImplicitDatum(this, this.plane),
                UndoActionType.UpdateOnly);

            this.plane = this.plane.CreateTransformedCopy(trans);
        }

        #endregion

        #region IScalable members

        /// <summary>
        /// The scaled plane is computed before the undo entry is added. A null result therefore
        /// throws CommandException without recording an undo action or changing the plane.
        /// </summary>
        public void Scale(NonUniformScale scale)
        {
            if (scale.IsIdentity)
                return;

            var newPlane = this.plane.CreateScaledCopy(scale);
            if (newPlane == null)
                throw CommandException.Create("failed to scale body");

            Session.Current.AddUndoAction(
                new UndoTransformImplicitDatum(this, this.plane),
                UndoActionType.UpdateOnly);

            this.plane = newPlane;
        }
        #endregion

        #region IPlanarEvaluation members

        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IPlanarEvaluation>(sourceContext);
        }

        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.Moniker
        {
            get { return this.GetMoniker<IPlanarEvaluation>(Context); }
        }

        IMoniker<IPlanarEvaluation> IPlanarEvaluation.Moniker
        {
            get { return this.GetMoniker<IPlanarEvaluation>(Context); }
        }

        IMoniker<IPlanarEvaluation> IPlanarEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IPlanarEvaluation>(sourceContext);
        }
        #endregion

        #region IFramedEvaluation members

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IFramedEvaluation>(sourceContext);
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker
        {
            get { return this.GetMoniker<IFramedEvaluation>(Context); }
        }

        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker
        {
            get { return this.GetMoniker<IFramedEvaluation>(Context); }
        }

        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IFramedEvaluation>(sourceContext);
        }
        #endregion

        #region IGeometric members

        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
        {
            get { return GetMoniker<IGeometric>(Context); }
        }

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IGeometric.Moniker
        {
            get { return this.GetMoniker<IGeometric>(Context); }
        }

        /// <summary>
        /// Reports false only when Plane is null.
        /// </summary>
        bool IGeometric.TryGetGeometry(out IGeometry geometry)
        {
            geometry = this.Plane;
            return geometry != null;
        }

        /// <summary>
        /// Returns null when the plane is not a TGeometry.
        /// </summary>
        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return this.Plane as TGeometry;
        }

        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return this.Plane is TGeometry;
        }

        bool IGeometric.IsReversed
        {
            get { return false; }
        }
        #endregion IGeometric members

        #region IHasLayer Members

        /// <summary>
        /// The layer is read-only. Each layer getter below returns a fixed default, and each setter
        /// throws NotImplementedException.
        /// </summary>
        public bool IsLayerReadOnly { get { return true; } }

        ILayer IHasLayer.Layer { get { return null; } set { throw new NotImplementedException(); } }

        bool IHasLayer.IsLocked { get { return false; } set { throw new NotImplementedException(); } }

        ILineStyle IHasLayer.LineStyle { get { return null; } set { throw new NotImplementedException(); } }

        LineWeight IHasLayer.LineWeight { get { return LineWeight.None; } set { throw new NotImplementedException(); } }
        #endregion IHasLayer Members

        public bool CanSuppress { get { return false; } }

        /// <summary>
        /// Adds part and plane only when they are set. Any exception while adding them is
        /// swallowed, so the base format is still returned.
        /// </summary>
        protected override StringFormat StringFormat
        {
            get
            {
                var format = base.StringFormat;
                try
                {
                    if (this.part != null)
                        format.AddProperty("part", this.part);
                    if (this.plane != null)
                        format.AddProperty("plane", this.plane);
                }
                catch (Exception) { }
                return format;
            }
        }
    }
}
