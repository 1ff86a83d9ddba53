using System;
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Represents a moniker that resolves to a <see cref="IVirtualSharpExtensionPointHandle"/>.
    /// </summary>
    /// <typeparam name="TEvaluation"></typeparam>
    /// <QualityBand>Preview</QualityBand>
    [Serializable]
    public class VirtualSharpExtensionPointHandleMoniker<TEvaluation> : Moniker<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        /// <summary>
        /// The moniker for the <see cref="IVirtualSharpPresentation"/> representing the parent of the secondary offset.
        /// </summary>
        private IMoniker<IVirtualSharpPresentation> virtualSharpMoniker;

        /// <summary>
        /// Indicates if moniker is for the left or right <see cref="IVirtualSharpExtensionPointHandle"/> of the <see cref="IVirtualSharpPresentation"/>.
        /// </summary>
        private bool isLeft;

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualSharpExtensionPointHandleMoniker{TEvaluation}"/> class.
        /// </summary>
        /// <param name="virtualSharpMoniker">The moniker for the <see cref="IVirtualSharpPresentation"/> representing the parent of the offset.</param>
        /// <param name="isLeft">Is this for the left or right <see cref="IVirtualSharpExtensionPointHandle"/> of the <see cref="IVirtualSharpPresentation"/>.</param>
        public VirtualSharpExtensionPointHandleMoniker(IMoniker<IVirtualSharpPresentation> virtualSharpMoniker, bool isLeft)
        {
            // The side flag and the parent moniker are the only state. Equals and GetHashCode use
            // both, so the left and right handles of one parent get distinct monikers.
            this.virtualSharpMoniker = virtualSharpMoniker;
            this.isLeft = isLeft;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualSharpExtensionPointHandleMoniker{TEvaluation}"/> class.
        /// </summary>
        /// <remarks>This constructor is used by deserialization code.</remarks>
        protected VirtualSharpExtensionPointHandleMoniker()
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
            // The cast uses the exact closed generic type. A moniker produced by
            // ConvertToTypedMoniker for another evaluation type therefore never compares equal to
            // this one, even with the same parent and side.
            VirtualSharpExtensionPointHandleMoniker<TEvaluation> otherMoniker = obj as VirtualSharpExtensionPointHandleMoniker<TEvaluation>;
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
            // A bool hashes to 1 or 0, so the left and right monikers of one parent differ only in
            // the lowest bit of the parent's hash.
            return this.virtualSharpMoniker.GetHashCode() ^ this.isLeft.GetHashCode();
        }

        /// <summary>
        /// Resolves this <see cref="Moniker{IEvaluation}" /> to the <see cref="IVirtualSharpExtensionPointHandle"/> the <see cref="IMoniker"/> is the moniker for and returns it.
        /// </summary>
        /// <param name="context">The context used to perform the evaluation.</param>
        /// <returns>The virtualSharp evaluation or <c>null</c> if the <see cref="Moniker{IEvaluation}" /> does not refer to a
        /// <see cref="IVirtualSharpExtensionPointHandle"/> in the given context.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="context"/> is <c>null</c>.</exception>
        public override IEvaluation Resolve(IEvalContext context)
        {
            // The parent is resolved first, and a fresh handle is built on every call rather than
            // cached. Handles compare by parent and side, so repeated resolves still give equal
            // results.
            IVirtualSharpPresentation virtualSharp = this.virtualSharpMoniker.Resolve(context);
            if (virtualSharp == null)
            {
                return null;
            }
            // A parent that resolves to null yields null here, never a handle without a parent.
            return new VirtualSharpExtensionPointHandle(virtualSharp, this.isLeft);
        }

        /// <summary>
        /// Resolves this <see cref="Moniker{IEvaluation}"/> to a collection of <see cref="IVirtualSharpExtensionPointHandle"/>.
        /// </summary>
        /// <param name="context">The context used to perform the evaluation. The context must inherit from RelationshipContext.</param>
        /// <returns>The <see cref="IVirtualSharpExtensionPointHandle"/> evaluations that this moniker resolves to in the given context.</returns>
        /// <exception cref="System.ArgumentException"><paramref name="context"/> is not a relationship context or source is null.</exception>
        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            // Each surviving parent yields exactly one handle with this moniker's side. The result
            // has as many entries as the parent has survivors, and is empty when none survive.
            return CollectionHelper.ConvertAll<IVirtualSharpPresentation, IEvaluation>(
                this.virtualSharpMoniker.ResolveSurvivors(context),
                delegate(IVirtualSharpPresentation virtualSharp)
                {
                    return new VirtualSharpExtensionPointHandle(virtualSharp, this.isLeft);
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
            IVirtualSharpExtensionPointHandle virtualSharpExtensionOffset = eval as IVirtualSharpExtensionPointHandle;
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
            // Resolvability depends only on the parent moniker, because the side flag needs no
            // context to resolve.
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
                // The null test covers an instance built by the protected constructor before its
                // fields are restored.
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
                // Only valid when HasInterDocRelationship is true, because the relationship comes
                // from the parent moniker.
                return this.virtualSharpMoniker.InterDocRelationship;
            }
        }

        #endregion
        #region Misc

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // Only the evaluation type changes. The parent moniker and side carry over, so the new
            // moniker resolves to the same handle.
            return new VirtualSharpExtensionPointHandleMoniker<TOtherEvaluation>(this.virtualSharpMoniker, this.isLeft);
        }
        #endregion
    }

    /// <summary>
    /// Represents the evaluation of a <see cref="VirtualSharpExtensionPointHandle"/>.
    /// </summary>
    /// <QualityBand>Preview</QualityBand>
    public class VirtualSharpExtensionPointHandle : ImplicitEvaluation<IVirtualSharpExtensionPointHandle>, IVirtualSharpExtensionPointHandle, IValidEvaluation,
                                                    IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
        /// <summary>
        /// Indicates if this is for the virtualSharp representing the left or right of the <see cref="IVirtualSharpPresentation"/> parent's virtualSharp.
        /// </summary>
        private bool isLeft;

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualSharpExtensionPointHandle"/> class.
        /// </summary>
        /// <param name="parent">The <see cref="IVirtualSharpPresentation"/> parent.</param>
        /// <param name="isLeft">Indicates if this is for the virtualSharp representing the left or right of the <see cref="IVirtualSharpPresentation"/> parent's virtualSharp.</param>
        public VirtualSharpExtensionPointHandle(IVirtualSharpPresentation parent, bool isLeft)
            : base(parent)
        {
            // The side is fixed for the life of the handle, and the Parent setter throws, so
            // identity never changes after construction.
            this.isLeft = isLeft;
        }

        #region IVirtualSharpExtensionOffset Members
        /// <summary>
        /// Gets the location of the center of the grip in local model space.
        /// <para>maps to the endPoint of the extension line.</para>
        /// </summary>
        /// <value></value>
        public Point3D Location
        {
            get
            {
                // Index 0 of the extension line is the attachment point and index 1 is the grip
                // end. An empty chain yields the origin rather than throwing.
                Point3D[] lineChains = this.LineChains;
                if (lineChains.Length > 0)
                {
                    return lineChains[1];
                }
                return Point3D.Origin;
            }
        }

        /// <summary>
        /// Gets the extension lines.
        /// <para>maps to the line from the attachment point to where the grip is.</para>
        /// </summary>
        /// <value></value>
        public Point3D[] LineChains
        {
            get
            {
                // The result of the Try call is not checked. The array returned is whatever the
                // parent writes to the out parameter.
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
                // The left handle maps to ItemA of the parent pair and the right handle to ItemB.
                // View follows the same left-first ordering.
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
                // Views index 0 belongs to the left side and index 1 to the right. The cast throws
                // if the parent does not implement IHasDrawingViewReferences.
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

        /// <summary>
        /// Creates a <see cref="VirtualSharpExtensionPointHandle"/> for each extension line on <paramref name="virtualSharp"/>.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="virtualSharp">The virtualSharp.</param>
        /// <returns></returns>
        public static IList<T> GetVirtualSharpExtensionHandles<T>(IVirtualSharpPresentation virtualSharp)
            where T : class
        {
            // Missing or invalid geometry returns the shared empty list, so callers must not
            // modify the result.
            IVirtualSharpGeometry geometry = virtualSharp.Geometry;
            if (geometry == null || !geometry.IsValid)
            {
                return EmptyList<T>.Default;
            }
            if (virtualSharp.HasExtensionLines)
            {
                List<T> gripOffsets = new List<T>();
                Point3D[] array;
                // A side gets a handle only when the geometry has that side's parameter and the
                // parent actually yields the extension line. The line itself is discarded, so the
                // list holds zero, one or two handles, left before right.
                if (geometry.HasSideParam(true) && virtualSharp.TryGetStartExtensionLine(out array))
                {
                    // The as cast gives null when T is not a type the handle implements, so the
                    // list can contain null entries.
                    gripOffsets.Add(new VirtualSharpExtensionPointHandle(virtualSharp, true) as T);
                }
                if (geometry.HasSideParam(false) && virtualSharp.TryGetEndExtensionLine(out array))
                {
                    gripOffsets.Add(new VirtualSharpExtensionPointHandle(virtualSharp, false) as T);
                }
                return gripOffsets;
            }
            // A parent without extension lines also returns the shared empty list.
            return EmptyList<T>.Default;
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
                // The base parent is cast to the presentation type, so a handle never holds any
                // other kind of parent.
                return (IVirtualSharpPresentation)base.Parent;
            }
            set
            {
                // The parent is set only by the constructor, and reassigning it is refused.
                throw ImplicitEvaluationBase.ErrorNotSupported;
            }
        }

        /// <summary>
        /// Creates a <see cref="IOccurrence"/> for this <see cref="VirtualSharpExtensionPointHandle"/> in the specified instance component.
        /// </summary>
        /// <remarks>
        /// Not supported at this time.
        /// </remarks>
        /// <param name="instance">The instance component.</param>
        /// <returns>Returns null.</returns>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Handles are not carried into instance components, so callers receive null for every
            // instance.
            return null;
        }

        #endregion
        #region object Members

        public override bool Equals(object obj)
        {
            if (!(obj is VirtualSharpExtensionPointHandle))
            {
                return false;
            }
            VirtualSharpExtensionPointHandle handle = (VirtualSharpExtensionPointHandle)obj;
            // Parents are compared by reference. Two handles are equal only when they wrap the
            // same presentation instance and the same side.
            return handle.Parent == this.Parent && this.isLeft == handle.isLeft;
        }

        public override int GetHashCode()
        {
            // Matches the moniker's hashing scheme: parent hash XOR side.
            return this.Parent.GetHashCode() ^ this.isLeft.GetHashCode();
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // The moniker wraps the parent's target moniker for the source context, so the handle
            // can be found again after the model changes.
            return new VirtualSharpExtensionPointHandleMoniker<TEvaluation>(this.Parent.GetTargetMoniker(sourceContext), this.isLeft);
        }
        #endregion

        public static IList<T> GetVirtualSharpExtensionPointHandles<T>(IVirtualSharpPresentation virtualSharp)
            where T : class
        {
            IVirtualSharpGeometry geometry = virtualSharp.Geometry;
            if (geometry == null || !geometry.IsValid)
            {
                return EmptyList<T>.Default;
            }
            // Unlike GetVirtualSharpExtensionHandles, this always gives two entries, left at index
            // 0 and right at index 1. It does not check side parameters or whether each extension
            // line exists.
            T[] extensionPointHandles = new T[2];
            if (virtualSharp.HasExtensionLines)
            {
                extensionPointHandles[0] = new VirtualSharpExtensionPointHandle(virtualSharp, true) as T;
                extensionPointHandles[1] = new VirtualSharpExtensionPointHandle(virtualSharp, false) as T;
                return ListHelper.Create<T>(extensionPointHandles);
            }
            return EmptyList<T>.Default;
        }


        #region IValidEvaluation Members

        /// <summary>
        /// Gets a value indicating whether this <see cref="VirtualSharpExtensionPointHandle"/> is valid.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this <see cref="VirtualSharpExtensionPointHandle"/> is valid; otherwise, <c>false</c>.
        /// </value>
        public bool IsValid
        {
            get
            {
                // Validity is delegated entirely to the parent presentation.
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
            // The base state is recorded first, then the parent's state, so the handle reports a
            // change whenever its parent changes. A deleted or missing parent contributes nothing.
            base.RecordUpdateState(state);
            if (this.Parent != null && !this.Parent.IsDeleted)
            {
                state.AddState(((IEvaluation)this.Parent).UpdateState);
            }
        }

        #endregion
    }
}
