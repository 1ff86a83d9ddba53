using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A fictitious Sketch whose shape is the sketch curve provided.
    /// </summary>
    public abstract class SketchFactory : ISketch
    {
        /// <summary>
        /// Subclasses supply the curves; SketchCurves and HasAnySketchCurves both read them through
        /// this method.
        /// </summary>
        public abstract IList<TChild> GetChildren<TChild>() where TChild : class, IEvaluation;

        #region Interface: ISketch
        
        /// <summary>
        /// Whether is draft sketch.
        /// </summary>
        public bool IsDraftingSketch => throw new NotImplementedException();

        /// <summary>
        /// Whether is D-cubed sketch.
        /// </summary>
        public bool IsDCubedSketch => throw new NotImplementedException();

        /// <summary>
        /// Get sketch curve container type.
        /// </summary>
        public SketchCurveContainerType GetSketchType => throw new NotImplementedException();

        /// <summary>
        /// Sketch kind and capability queries throw here, so code inspecting them must not be given
        /// these sketches.
        /// </summary>
        public bool CanOnlyHaveSketchCurves => throw new NotImplementedException();

        /// <summary>
        /// Get sketch curves.  Not possible to set directly for SketchContainers.
        /// </summary>
        public IList<ISketchCurve> SketchCurves => GetChildren<ISketchCurve>();

        /// <summary>
        /// Geometry usability is not answered here and throws when read.
        /// </summary>
        public bool UsableForGeometry => throw new NotImplementedException();

        /// <summary>
        /// Get definition of this SketchContainer.
        /// </summary>
        ISketchDef ISketch.Definition => throw new NotImplementedException();

        /// <summary>
        /// Plain stored flag with no effect on anything else in this class.
        /// </summary>
        public bool AddLayoutCurves { get; set; }

        /// <summary>
        /// Whether this object has DCM provider proxy
        /// </summary>
        public IDCMProviderProxy DCMProviderProxy => throw new NotImplementedException();

        #endregion

        /// <summary>
        /// Implementation of <see cref="ISketchCurveContainer.Definition"/>.
        /// </summary>
        ISketchCurveContainerDef ISketchCurveContainer.Definition => throw new NotImplementedException();

        /// <summary>
        /// Gets the typed moniker for the Sketch in specific context.
        /// </summary>
        /// <param name="sourceContext">The context this object is in, and the context
        /// that the returned moniker will refer to.</param>
        /// <returns>The typed moniker.</returns>
        IMoniker<ISketch> ISketch.GetTargetMoniker(IEvalContext sourceContext) { throw new NotImplementedException(); }

        /// <summary>
        /// Returns the source moniker for the Sketch.
        /// This moniker will refer to the eval context this object is in.
        /// </summary>
        IMoniker<ISketch> ISketch.Moniker => throw new NotImplementedException();

        #region IBounded Members

        /// <summary>
        /// Compute the smallest axis-aligned box enclosing this object.
        /// </summary>
        /// <param name="transform">The transform to apply before computing the bounding box.</param>
        /// <returns>The bounding box.</returns>
        public Box GetBoundingBox(Matrix transform) { throw new NotImplementedException(); }

        #endregion

        /// <summary>
        /// Gets the typed moniker for this object in a specific context.
        /// </summary>
        /// <param name="sourceContext">The context this object is in, and the context
        /// that the returned moniker will refer to.</param>
        /// <returns>The typed moniker.</returns>
        IMoniker<ISketchCurveContainer> IHasMoniker<ISketchCurveContainer>.GetTargetMoniker(IEvalContext sourceContext) { throw new NotImplementedException(); }

        /// <summary>
        /// Returns the source moniker for this object.
        /// This moniker will refer to the eval context this object is in.
        /// </summary>
        IMoniker<ISketchCurveContainer> IHasMoniker<ISketchCurveContainer>.Moniker => throw new NotImplementedException();

        #region IPlanarEvaluation Members

        /// <summary>
        /// Always returns false.
        /// </summary>
        public bool IsPlaneImmutable => false;

        /// <summary>
        /// This implementation is empty. Always returns null.
        /// </summary>
        public virtual IPlane Plane => null;

        /// <summary>
        /// One or more line arcs in the SketchContainer.
        /// </summary>
        public bool HasAnySketchCurves
        {
            get
            {
                // A subclass may return null; that is treated the same as an empty list, giving
                // false.
                ICollection<ISketchCurve> sketchCurves = GetChildren<ISketchCurve>();
                return (sketchCurves != null && sketchCurves.Count > 0);
            }
        }

        /// <summary>
        /// One or more freehand items in the SketchContainer.
        /// </summary>
        public bool HasAnyPenStrokes => false;

        /// <summary>
        /// Gets the typed moniker for this object in a specific context.
        /// </summary>
        /// <param name="sourceContext">The context this object is in, and the context
        /// that the returned moniker will refer to.</param>
        /// <returns>The typed moniker.</returns>
        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.GetTargetMoniker(IEvalContext sourceContext) { throw new NotImplementedException(); }

        /// <summary>
        /// Gets the typed moniker for this object.
        /// This moniker will refer to the eval context this object is in.
        /// </summary>
        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.Moniker => throw new NotImplementedException();

        /// <summary>
        /// Gets the typed moniker for this object.
        /// </summary>
        IMoniker<IPlanarEvaluation> IPlanarEvaluation.Moniker => throw new NotImplementedException();

        /// <summary>
        /// Gets the typed moniker for this object in a specific context.
        /// </summary>
        /// <param name="sourceContext">The context this object is in, and the context
        /// that the returned moniker will refer to.</param>
        /// <returns>The typed moniker.</returns>
        IMoniker<IPlanarEvaluation> IPlanarEvaluation.GetTargetMoniker(IEvalContext sourceContext) { throw new NotImplementedException(); }

        /// <summary>
        /// The frame of the plane; none while there is no plane.
        /// </summary>
        IFrame IFramedEvaluation.Frame => Plane?.Frame;

        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker => throw new NotImplementedException();

        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext) { throw new NotImplementedException(); }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker => throw new NotImplementedException();

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext) { throw new NotImplementedException(); }

        #endregion

        #region ITransformable Members

        /// <summary>
        /// Transforms the SketchContainer (must preserve planarity).
        /// </summary>
        /// <param name="transform">The affine transformation to apply.</param>
        public void Transform(Matrix transform) { throw new NotImplementedException(); }

        /// <summary>
        /// Transforms the SketchContainer (non-uniform scale; must preserve planarity, be a plane-to-plane op).
        /// </summary>
        /// <param name="scale">The scaling to apply.</param>
        public void Scale(NonUniformScale scale) { throw new NotImplementedException(); }

        #endregion

        /// <summary>
        /// Gets the typed moniker for this object in a specific context.
        /// </summary>
        /// <param name="sourceContext">The context this object is in, and the context
        /// that the returned moniker will refer to.</param>
        /// <returns>The typed moniker.</returns>
        IMoniker<ISketch> IHasMoniker<ISketch>.GetTargetMoniker(IEvalContext sourceContext) { throw new NotImplementedException(); }

        /// <summary>
        /// Returns the source moniker for this object.
        /// This moniker will refer to the eval context this object is in.
        /// </summary>
        IMoniker<ISketch> IHasMoniker<ISketch>.Moniker => throw new NotImplementedException();

        #region IEvaluation Members

        /// <summary>
        /// Modify definition so that it becomes this definition in place.
        /// </summary>
        /// <param name="source">New input data.</param>
        /// <remarks>This function should only be called from the implementation of Eval methods</remarks>
        public void AssumeIdentityInPlace(IEvaluation source) { throw new NotImplementedException(); }

        /// <summary>
        /// Context for evaluation.
        /// </summary>
        IEvalContext IEvaluation.Context => throw new NotImplementedException();

        /// <summary>
        /// Whether the evaluation is implicit.
        /// </summary>
        bool IEvaluation.IsImplicit => throw new NotImplementedException();
        /// <summary>
        /// Identity, parentage, deletion and update members all throw; this object has no place in
        /// the evaluation tree.
        /// </summary>
        IDefinition IEvaluation.Definition => throw new NotImplementedException();

        ObjectId IEvaluation.Id => throw new NotImplementedException();

        IEvaluation IEvaluation.Parent
        {
            get => throw new NotImplementedException();
            set => throw new NotImplementedException();
        }

        bool IEvaluation.IsParentOf(IEvaluation child) { throw new NotImplementedException(); }

        bool IEvaluation.IsImmediateParentOf(IEvaluation child) { throw new NotImplementedException(); }

        TParent IEvaluation.GetParent<TParent>() { throw new NotImplementedException(); }

        TParent IEvaluation.GetParentOrSelf<TParent>() { throw new NotImplementedException(); }

        void IEvaluation.ReorderChildren<TChild>(IList<TChild> children) { throw new NotImplementedException(); }

        void IEvaluation.AdoptChildren(IEnumerable<IEvaluation> children) { throw new NotImplementedException(); }

        void IEvaluation.Delete() { throw new NotImplementedException(); }

        /// <summary>
        /// Unlike the curve wrapper, deletion state is not derived from any data here and throws.
        /// </summary>
        bool IDeleteStateProvider.IsDeleted => throw new NotImplementedException();

        bool IDeleteStateProvider.IsDeletedOrDocumentRemoved => throw new NotImplementedException();
        
        /// <summary>
        /// Delete and be able to undo the deletion later.
        /// </summary>
        /// <returns>Data for recovery.</returns>
        public RecoveryData DeleteRecoverably() { throw new NotImplementedException(); }

        /// <summary>
        /// Recover deleted item.
        /// </summary>
        /// <param name="data">Data from DeleteRecoverably() method.</param>
        public void Recover(RecoveryData data) { throw new NotImplementedException(); }

        /// <summary>
        /// Survivors of this evaluation, which are all future versions of this object.
        /// </summary>
        ICollection<IEvaluation> IEvaluation.Survivors => throw new NotImplementedException();

        /// <summary>
        /// An enumeration of 'this' and all survivors. Skips deleted objects.
        /// </summary>
        public IEnumerable<IEvaluation> WalkSelfOrSurvivors { get => EvaluationHelper.WalkSelfOrSurvivors<IEvaluation>(this); }

        /// <summary>
        /// Update and modification tracking throw, so these sketches must not be registered for
        /// regeneration.
        /// </summary>
        void IEvaluation.Update() { throw new NotImplementedException(); }

        void IEvaluation.SetModified(ChangeState change) { throw new NotImplementedException(); }

        void IEvaluation.SetModified() { throw new NotImplementedException(); }

        /// <summary>
        /// Update state throws when read as well as when recorded.
        /// </summary>
        IUpdateState IEvaluation.UpdateState => throw new NotImplementedException();

        void IEvaluation.RecordUpdateState(IUpdateState state) { throw new NotImplementedException(); }

        /// <summary>
        /// Occurrence creation throws, so these sketches cannot be instanced.
        /// </summary>
        IOccurrence IEvaluation.CreateOccurrence(IInstance instance) { throw new NotImplementedException(); }

        /// <summary>
        /// Evaluation monikers throw like the other moniker members.
        /// </summary>
        IMoniker<IEvaluation> IHasMoniker<IEvaluation>.GetTargetMoniker(IEvalContext sourceContext) { throw new NotImplementedException(); }

        IMoniker<IEvaluation> IHasMoniker<IEvaluation>.Moniker => throw new NotImplementedException();

        #endregion
    }
}
