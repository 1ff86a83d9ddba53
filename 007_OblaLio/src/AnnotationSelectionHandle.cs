/*
 * Defines a selection handle on an annotation. The handle is an evaluation that records its handle
 * type, a point and an anchor point, and it takes its deleted state and frame from the parent
 * annotation. Its moniker type has no fields: converting it only changes its type parameter, and
 * IsResolvable reports false.
 */
using System;

namespace OblaLio
{
    using Geometry;

    using OblaLio.Annotations;

    public class AnnotationSelectionHandle : ImplicitEvaluation<IAnnotationSelectionHandle>,
        IAnnotationSelectionHandle
    {
        #region Private Fields

        private AnnotationSelectionHandleType type;
        private Point3D point;
        private Point3D anchorPoint;

        #endregion

        #region Constructors

        /// <summary>
        /// Both the point and the anchor start at the origin.
        /// </summary>
        public AnnotationSelectionHandle(AnnotationSelectionHandleType type, IAnnotation parent)
            : base(parent)
        {
            this.type = type;
            this.point = Point3D.Origin;
            this.anchorPoint = this.point;
        }

        public AnnotationSelectionHandle(AnnotationSelectionHandleType type, Point3D point, IAnnotation parent)
            : base(parent)
        {
            this.type = type;
            this.point = point;
            // Only an Anchor handle starts with its anchor at the given point. Every other type
            // starts with the origin and can set the anchor later through AnchorPoint.
            this.anchorPoint = type == AnnotationSelectionHandleType.Anchor ? this.point : Point3D.Origin;
        }

        #endregion

        #region IAnnotationSelectionHandle members

        /// <summary>
        /// The base stores the parent passed to the constructor; both constructors take it as an
        /// IAnnotation.
        /// </summary>
        public IAnnotation Parent => (IAnnotation)base.Parent;

        public AnnotationSelectionHandleType Type => this.type;

        public Point3D Point => this.point;

        public Point3D AnchorPoint
        {
            get { return this.anchorPoint; }
            set { this.anchorPoint = value; }
        }

        #endregion

        #region IEvaluation members

        /// <summary>
        /// Deleting a handle does nothing. Its deleted state comes from the parent through
        /// IsDeleted.
        /// </summary>
        public override void Delete()
        {
        }

        #endregion

        #region IDeleteStateProvider members

        /// <summary>
        /// The cast throws InvalidCastException if the parent does not implement
        /// IDeleteStateProvider.
        /// </summary>
        public Boolean IsDeleted => ((IDeleteStateProvider)this.Parent).IsDeleted;

        #endregion

        #region IFramedEvaluation members

        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker => this.Moniker.ConvertToTypedMoniker<IFramedEvaluation>();

        public IFrame Frame => this.Parent.Frame;

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker
            => this.Moniker.ConvertToTypedMoniker<IFramedEvaluation>();

        #endregion

        #region Overidden members

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // Every call returns a new moniker with no state, whatever the source context.
            return new AnnotationSelectionHandleMoniker<TEvaluation>();
        }

        /// <summary>
        /// Handles produce no occurrence in an instance.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance) => null;

        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext)
            => base.GetTargetMoniker(sourceContext).ConvertToTypedMoniker<IFramedEvaluation>();

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
            => base.GetTargetMoniker(sourceContext).ConvertToTypedMoniker<IFramedEvaluation>();

        #endregion
    }

    /// <summary>
    /// The class has no fields, so serializing it stores only its closed generic type.
    /// </summary>
    [Serializable]
    public class AnnotationSelectionHandleMoniker<TEvaluation> : IMoniker<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        public AnnotationSelectionHandleMoniker()
        {
        }

        #region IMoniker<TEvaluation> Members

        public TEvaluation Resolve(IEvalContext context)
        {
            throw new Exception("Not implemented.");
        }

        public System.Collections.Generic.ICollection<TEvaluation> ResolveSurvivors(IEvalContext context)
        {
            throw new Exception("Not implemented.");
        }

        #endregion

        #region IMoniker Members

        IEvaluation IMoniker.Resolve(IEvalContext context)
        {
            throw new Exception("Not implemented.");
        }

        System.Collections.Generic.ICollection<IEvaluation> IMoniker.ResolveSurvivors(IEvalContext context)
        {
            throw new Exception("Not implemented.");
        }

        public Boolean IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            throw new Exception("Not implemented.");
        }

        public Boolean ResolvesTo(IEvaluation eval)
        {
            throw new Exception("Not implemented.");
        }

        public Boolean HasInterDocRelationship => false;

        public InterDocRelationship InterDocRelationship
        {
            get
            {
                throw new Exception("Not implemented.");
            }
        }

        public Boolean SupportsMonikerSurvivors
        {
            get
            {
                throw new Exception("Not implemented.");
            }
        }

        #endregion

        #region TypedHelpers
        /// <summary>
        /// Always false.
        /// </summary>
        public Boolean IsResolvable(IDocument doc, IDefinition def)
        {
            return false;
        }

        /// <summary>
        /// Conversion builds a new empty moniker for the other evaluation type.
        /// </summary>
        public IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
            where TOtherEvaluation : class, IEvaluation
            => new AnnotationSelectionHandleMoniker<TOtherEvaluation>();

        #endregion

        #region ICanonicalize Members

        public bool IsCanonical => true;

        #endregion
    }
}
