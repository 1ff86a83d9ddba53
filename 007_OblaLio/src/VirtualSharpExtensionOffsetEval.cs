using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Represents a moniker that resolves to a <see cref="IVirtualSharpExtensionHandle"/>.
    /// </summary>
    /// <typeparam name="TEvaluation"></typeparam>
    /// <QualityBand>Preview</QualityBand>
    [Serializable]
    public class VirtualSharpExtensionHandleMoniker<TEvaluation> : Moniker<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        /// <summary>
        /// The moniker for the <see cref="IVirtualSharpPresentation"/> representing the parent of the secondary offset.
        /// </summary>
        private IMoniker<IVirtualSharpPresentation> virtualSharpMoniker;

        /// <summary>
        /// Indicates if moniker is for the left or right <see cref="IVirtualSharpExtensionHandle"/> of the <see cref="IVirtualSharpPresentation"/>.
        /// </summary>
        private bool isLeft;

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualSharpExtensionHandleMoniker{TEvaluation}"/> class.
        /// </summary>
        /// <param name="virtualSharpMoniker">The moniker for the <see cref="IVirtualSharpPresentation"/> representing the parent of the offset.</param>
        /// <param name="isLeft">Is this for the left or right <see cref="IVirtualSharpExtensionHandle"/> of the <see cref="IVirtualSharpPresentation"/>.</param>
        public VirtualSharpExtensionHandleMoniker(IMoniker<IVirtualSharpPresentation> virtualSharpMoniker, bool isLeft)
        {
            // The side flag and parent moniker are the whole identity of this moniker. Equals and
            // GetHashCode depend on both.
            this.virtualSharpMoniker = virtualSharpMoniker;
            this.isLeft = isLeft;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualSharpExtensionHandleMoniker{TEvaluation}"/> class.
        /// </summary>
        /// <remarks>This constructor is used by deserialization code.</remarks>
        protected VirtualSharpExtensionHandleMoniker()
        {
        }

        #region Moniker

        /// <summary>
        /// Indicates whether the current <see cref="Moniker{IEvaluation}"/> is equal to another <see cref="Moniker{IEvaluation}"/>.
        /// </summary>
        /// <param name="obj">An instance of <see cref="Moniker{IEvaluation}"/> to compare with this <see cref="Moniker{IEvaluation}"/>.</param>
        /// <returns>True if this <see cref="Moniker{IEvaluation}"/> is equal to another <see cref="Moniker{IEvaluation}"/>; otherwise, false.</returns>
        /// <remarks>
        /// <para>Two <see cref="Moniker{IEvaluation}"/> are equal if they are monikers to the same evaluation. Normally,
        /// monikers to evaluations which are conceptually equal (i.e., would evaluate to a data-equal evaluation
        /// <i>given the same context</i>) will also test as equal. However, In some situations this is not true. For example,
        /// a <see cref="QueryMoniker{TEvaluation}"/> will test equal to another <see cref="QueryMoniker{TEvaluation}"/> <i>only if
        /// the queries are created from the same instance</i>.
        /// </para>
        /// <para>
        /// Unless a new instance of <see cref="Moniker{IEvaluation}"/> is being created, the user probably wants <see cref="IMoniker{IEvaluation}.Resolves"/> instead.
        /// </para>
        /// </remarks>
        public override bool Equals(object obj)
        {
            // The exact closed generic type must match. Monikers converted to another evaluation
            // type never compare equal.
            VirtualSharpExtensionHandleMoniker<TEvaluation> otherMoniker = obj as VirtualSharpExtensionHandleMoniker<TEvaluation>;
            if (otherMoniker == null)
            {
                return false;
            }
            return this.virtualSharpMoniker.Equals(otherMoniker.virtualSharpMoniker) && this.isLeft == otherMoniker.isLeft;
        }
        /// <summary>
        /// Returns the hash code for this <see cref="Moniker{IEvaluation}"/>.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            // A bool hashes to 1 or 0, so the two sides of one parent differ only in the low bit.
            return this.virtualSharpMoniker.GetHashCode() ^ this.isLeft.GetHashCode();
        }

        /// <summary>
        /// Resolves this <see cref="Moniker{IEvaluation}" /> to the <see cref="IVirtualSharpExtensionHandle"/> the <see cref="IMoniker"/> is the moniker for and returns it.
        /// </summary>
        /// <param name="context">The context used to perform the evaluation.</param>
        /// <returns>The virtualSharp evaluation or <c>null</c> if the <see cref="Moniker{IEvaluation}" /> does not refer to a
        /// <see cref="IVirtualSharpExtensionHandle"/> in the given context.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="context"/> is <c>null</c>.</exception>
        public override IEvaluation Resolve(IEvalContext context)
        {
            // The parent is resolved first. A null parent gives null, otherwise a new handle is
            // built on each call.
            IVirtualSharpPresentation virtualSharp = this.virtualSharpMoniker.Resolve(context);
            if (virtualSharp == null)
            {
                return null;
            }
            return new VirtualSharpExtensionHandle(virtualSharp, this.isLeft);
        }

        /// <summary>
        /// Resolves this <see cref="Moniker{IEvaluation}"/> to a collection of <see cref="IVirtualSharpExtensionHandle"/>.
        /// </summary>
        /// <param name="context">The context used to perform the evaluation. The context must inherit from RelationshipContext.</param>
        /// <returns>The <see cref="IVirtualSharpExtensionHandle"/> evaluations that this moniker resolves to in the given context.</returns>
        /// <exception cref="System.ArgumentException"><paramref name="context"/> is not a relationship context or source is null.</exception>
        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            // One handle per surviving parent, all on this moniker's side. No survivors gives an
            // empty collection.
            return OblaLio.Collections.CollectionHelper.ConvertAll<IVirtualSharpPresentation, IEvaluation>(
                this.virtualSharpMoniker.ResolveSurvivors(context),
                delegate(IVirtualSharpPresentation virtualSharp)
                {
                    return new VirtualSharpExtensionHandle(virtualSharp, this.isLeft);
                });
        }

        /// <summary>
        /// Determines whether the evaluation specified resolves to the same evaluation as this
        /// <see cref="Moniker{IEvaluation}" />.
        /// </summary>
        /// <param name="eval">The evaluation to test.</param>
        /// <returns><c>true</c> if the <see cref="IEvaluation" /> resolves to the same evaluation as this
        /// <see cref="Moniker{IEvaluation}" />; otherwise, <c>false</c>.</returns>
        /// <remarks>
        /// This method tests whether the <see cref="IEvaluation" /> is the target of this <see cref="Moniker{IEvaluation}" />, not whether it is
        /// structurally equal. This is a useful test for cases where objects may be conceptually "the same" but are not structurally
        /// equal.
        /// </remarks>
        /// <exception cref="System.ArgumentNullException"><paramref name="eval"/> is null.</exception>
        public override bool ResolvesTo(IEvaluation eval)
        {
            IVirtualSharpExtensionHandle virtualSharpExtensionOffset = eval as IVirtualSharpExtensionHandle;
            if (virtualSharpExtensionOffset == null)
            {
                return false;
            }
            // The parent monikers are compared with Equals, so an equal but separate parent
            // moniker matches.
            if (this.virtualSharpMoniker.Equals(virtualSharpExtensionOffset.Parent.Moniker))
            {
                return virtualSharpExtensionOffset.IsLeft.Equals(this.isLeft);
            }
            return false;
        }

        /// <summary>
        /// Determines whether this <see cref="Moniker{IEvaluation}"/> can be resolved directly in the given context.
        /// </summary>
        /// <param name="doc">The doc to test.</param>
        /// <param name="def">The def to test.</param>
        /// <returns>True if this <see cref="Moniker{IEvaluation}"/> can be resolved; otherwise, false.</returns>
        /// <remarks>This method checks whether monikers referred to in the structure of the <see cref="Moniker{IEvaluation}"/> can be resolved
        /// in the given context. Each conceptual component of the <see cref="Moniker{IEvaluation}"/>, the parents of this moniker in some
        /// sense, will have its <see cref="IMoniker.IsResolvable"/> method called. For example, a <see cref="ReferenceMoniker{IEvaluation}"/>
        /// will call <see cref="IMoniker.IsResolvable"/> on its <see cref="ReferenceMoniker{IEvaluation}.BaseReferent"/>, and an <see cref="ExplicitMoniker{IEvaluation}" /> will call
        /// <see cref="IMoniker.IsResolvable"/> on its <see cref="ExplicitMoniker{IEvaluation}.ContextObject"/>. Typically these parent monikers are used to establish
        /// the context in which this <see cref="Moniker{IEvaluation}"/> is resolved, and each parent moniker type may make its context establishment
        /// conditional on its context being resolvable.</remarks>
        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            // Only the parent moniker needs context, so it alone decides resolvability.
            return this.virtualSharpMoniker.IsResolvable(doc, def);
        }
        #endregion
        #region DocumentData

        /// <summary>
        /// Returns true if this moniker contains an inter-document relationship.
        /// </summary>
        /// <value>true if <see cref="InterDocRelationship"/> can be called; otherwise, false.</value>
        protected sealed override bool HasInterDocRelationshipCore
        {
            get
            {
                // The null test covers an instance created by the deserialization constructor
                // before its fields are filled in.
                return this.virtualSharpMoniker != null && this.virtualSharpMoniker.HasInterDocRelationship;
            }
        }

        /// <summary>
        /// Gets the inter-document relationship, if any, contained by this moniker.
        /// </summary>
        /// <value>The inter-document relationship for this moniker.</value>
        /// <remarks>
        /// <para>
        /// This property may only be called if <see cref="HasInterDocRelationship"/> is true.
        /// </para>
        /// </remarks>
        public sealed override InterDocRelationship InterDocRelationship
        {
            get
            {
                // Callers must check HasInterDocRelationship first, because this reads straight
                // through to the parent moniker.
                return this.virtualSharpMoniker.InterDocRelationship;
            }
        }

        #endregion
        #region Misc

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // The parent moniker and side are kept, and only the evaluation type changes.
            return new VirtualSharpExtensionHandleMoniker<TOtherEvaluation>(this.virtualSharpMoniker, this.isLeft);
        }
        #endregion
    }

    /// <summary>
    /// Represents the evaluation of a <see cref="VirtualSharpExtensionHandle"/>.
    /// </summary>
    /// <QualityBand>Preview</QualityBand>
    public class VirtualSharpExtensionHandle : ImplicitEvaluation<IVirtualSharpExtensionHandle>, IVirtualSharpExtensionHandle, IValidEvaluation,
                                                    IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
        /// <summary>
        /// Indicates if this is for the virtualSharp representing the left or right of the <see cref="IVirtualSharpPresentation"/> parent's virtualSharp.
        /// </summary>
        private bool isLeft;

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualSharpExtensionHandle"/> class.
        /// </summary>
        /// <param name="parent">The <see cref="IVirtualSharpPresentation"/> parent.</param>
        /// <param name="isLeft">Indicates if this is for the virtualSharp representing the left or right of the <see cref="IVirtualSharpPresentation"/> parent's virtualSharp.</param>
        public VirtualSharpExtensionHandle(IVirtualSharpPresentation parent, bool isLeft)
            : base(parent)
        {
            // The side never changes after construction, and Parent cannot be reassigned.
            this.isLeft = isLeft;
        }

        #region IVirtualSharpExtensionOffset Members

        /// <summary>
        /// Gets the extension lines.
        /// <para>maps to the line from the attachment point to where the grip is.</para>
        /// </summary>
        /// <value></value>
        public Point3D[] LineChains
        {
            get
            {
                // The Try result is ignored. The returned array is whatever the parent writes to
                // the out parameter.
                Point3D[] extensionLine = EmptyArray<Point3D>.Default;
                if (this.isLeft)
                {
                    this.Parent.TryGetStartExtensionLine(out extensionLine);
                    return extensionLine;
                }
                this.Parent.TryGetEndExtensionLine(out extensionLine);
                return extensionLine;
            }
        }

        /// <summary>
        /// Gets the virtualSharp that represents the reference geometry this grip is reacting to.
        /// <para>maps to the offsetting geometry.</para>
        /// </summary>
        /// <value></value>
        public IDerivedGeometry DerivedGeometry
        {
            get
            {
                // Left reads ItemA and right reads ItemB of the parent's pair.
                if (!this.isLeft)
                {
                    return this.Parent.VirtualSharp.ItemB;
                }
                return this.Parent.VirtualSharp.ItemA;
            }
        }

        public IAnnotationView View
        {
            get
            {
                // Views index 0 serves the left side and index 1 the right. The cast throws if the
                // parent lacks drawing view references.
                if (!this.isLeft)
                {
                    return ((IHasDrawingViewReferences)this.Parent).Views[1];
                }
                return ((IHasDrawingViewReferences)this.Parent).Views[0];
            }
        }

        public bool IsLeft
        {
            get
            {
                return this.isLeft;
            }
        }

        #endregion
        #region IImplicitEvaluation Members

        /// <summary>
        /// Gets or sets the parent for this evaluation, which defines the component in which this occurs.
        /// </summary>
        /// <value>The parent evaluation which defines the component for this evaluation.</value>
        /// <exception cref="System.InvalidOperationException"><see cref="IImplicitEvaluation.Parent"/> is not an evaluation.</exception>
        public new IVirtualSharpPresentation Parent
        {
            get
            {
                // The base parent is always a presentation, because the constructor only accepts
                // one.
                return (IVirtualSharpPresentation)base.Parent;
            }
            set
            {
                throw ImplicitEvaluationBase.ErrorNotSupported;
            }
        }

        #region IHasOccurrences Members
        /// <summary>
        /// Creates a <see cref="IOccurrence"/> for this <see cref="VirtualSharpExtensionHandle"/> in the specified instance component.
        /// </summary>
        /// <remarks>
        /// Not supported at this time.
        /// </remarks>
        /// <param name="instance">The instance component.</param>
        /// <returns>Returns null.</returns>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // No occurrences are created in instance components, so null is returned for every
            // instance.
            return null;
        }
        #endregion
        #endregion

        #region object Members

        public override bool Equals(object obj)
        {
            if (!(obj is VirtualSharpExtensionHandle))
            {
                return false;
            }
            VirtualSharpExtensionHandle handle = (VirtualSharpExtensionHandle)obj;
            // Equal only for the same parent instance and the same side, matching GetHashCode
            // below.
            return handle.Parent == this.Parent && this.isLeft == handle.isLeft;
        }

        public override int GetHashCode()
        {
            return this.Parent.GetHashCode() ^ this.isLeft.GetHashCode();
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // Wrapping the parent's target moniker lets the handle be found again after model
            // changes.
            return new VirtualSharpExtensionHandleMoniker<TEvaluation>(this.Parent.GetTargetMoniker(sourceContext), this.isLeft);
        }
        #endregion

        public static IList<T> GetVirtualSharpExtensionHandles<T>(IVirtualSharpPresentation virtualSharp)
            where T : class
        {
            // Missing or invalid geometry yields the shared empty list, which must not be
            // modified.
            IVirtualSharpGeometry geometry = virtualSharp.Geometry;
            if (geometry == null || !geometry.IsValid)
            {
                return EmptyList<T>.Default;
            }
            if (virtualSharp.HasExtensionLines)
            {
                List<T> gripOffsets = new List<T>();
                Point3D[] array;
                // A side is listed only when its side parameter exists and its extension line can
                // be obtained. The result holds zero to two handles, left first.
                if (geometry.HasSideParam(true) && virtualSharp.TryGetStartExtensionLine(out array))
                {
                    // The as cast yields null for an incompatible T, and that null is still added.
                    gripOffsets.Add(new VirtualSharpExtensionHandle(virtualSharp, true) as T);
                }
                if (geometry.HasSideParam(false) && virtualSharp.TryGetEndExtensionLine(out array))
                {
                    gripOffsets.Add(new VirtualSharpExtensionHandle(virtualSharp, false) as T);
                }
                return gripOffsets;
            }
            return EmptyList<T>.Default;
        }

        #region IValidEvaluation Members

        /// <summary>
        /// Gets a value indicating whether this <see cref="VirtualSharpExtensionHandle"/> is valid.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this <see cref="VirtualSharpExtensionHandle"/> is valid; otherwise, <c>false</c>.
        /// </value>
        public bool IsValid
        {
            get
            {
                // A handle is valid exactly when its parent is.
                return this.Parent.IsValid;
            }
        }

        #endregion
        #region IDeleteStateProvider Members

        /// <summary>
        /// Records the update state.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="state"/> is <c>null</c>.</exception>
        public void RecordUpdateState(IUpdateState state)
        {
            // The parent's update state is added after the base state, so parent changes propagate
            // to the handle. Deleted parents are skipped.
            base.RecordUpdateState(state);
            if (this.Parent != null && !this.Parent.IsDeleted)
            {
                state.AddState(((IEvaluation)this.Parent).UpdateState);
            }
        }

        #endregion
    }
}
