/*
 * Describes an auxiliary view relationship defined by a planar cross section shown in an arrow
 * view, holding both the arrow view and the cross section only as monikers that are resolved
 * against an evaluation context on each use. The section plane is taken from the resolved cross
 * section and moved to sheet space by the arrow view's TransformToSheet. That plane supplies the
 * alignment normals and the preview start point and normal. Dependency queries yield the resolved
 * cross section first and then the arrow view, and a remapped copy is built only when the remapper
 * maps both objects. Serialization writes the two monikers and hands reconstruction to
 * CrossSectionAuxiliaryViewRelationship_v1, which reads them back and fills a single cached
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Serialization;
using Direction = OblaLio.Geometry.Direction;
using Point3D = OblaLio.Geometry.Point3D;

namespace OblaLio.Drawing
{
    [Serializable]
    public class CrossSectionAuxiliaryViewRelationship : AuxiliaryViewRelationship, ICrossSectionAuxiliaryViewRelationship
    {
        /// <summary>
        /// Arrow view holding the cross section; its TransformToSheet moves the section plane to
        /// paper space, and InstanceMoniker reinterprets this moniker so the view also counts as a
        /// determinant.
        /// </summary>
        private IMoniker<IDrawingView> arrowViewMoniker;
        /// <summary>
        /// Cross section whose SectionPlane gives the alignment normals and preview geometry; it is
        /// the only item Resolve can yield.
        /// </summary>
        private IMoniker<IBasePlanarCrossSection> crossSectionMoniker;

        /// <summary>
        /// Used by the proxy's GetRealObject; both monikers stay null until the proxy's
        /// SetObjectData copies them in.
        /// </summary>
        protected internal CrossSectionAuxiliaryViewRelationship(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        protected CrossSectionAuxiliaryViewRelationship()
        {
        }

        /// <summary>
        /// Writes the two monikers under the same keys that
        /// CrossSectionAuxiliaryViewRelationship_v1.Deserialize reads, so renaming a key on one
        /// side alone would lose that value. It then passes the proxy type to
        /// DeserializationProxy.SetType, and the proxy is what rebuilds this object.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("arrowViewMoniker", arrowViewMoniker);
            info.AddValue("crossSectionMoniker", crossSectionMoniker);

            DeserializationProxy.SetType(info, typeof(CrossSectionAuxiliaryViewRelationship_v1));
        }

        /// <summary>
        /// Completes an instance made with the proxy constructor by copying in the monikers the
        /// proxy read.
        /// </summary>
        internal void SetObjectData(CrossSectionAuxiliaryViewRelationship_v1 data)
        {
            this.arrowViewMoniker = data.arrowViewMoniker;
            this.crossSectionMoniker = data.crossSectionMoniker;
        }

        public IMoniker<IDrawingView> ArrowViewMoniker
        {
            get
            {
                return arrowViewMoniker;
            }
        }

        public IMoniker<IBasePlanarCrossSection> CrossSectionMoniker
        {
            get
            {
                return crossSectionMoniker;
            }
        }

        /// <summary>
        /// Stores the given monikers exactly as passed, with no null checks.
        /// </summary>
        public CrossSectionAuxiliaryViewRelationship(bool isReversed, IMoniker<IDrawingView> arrowViewMoniker, IMoniker<IBasePlanarCrossSection> crossSectionMoniker)
            : base(isReversed)
        {
            this.arrowViewMoniker = arrowViewMoniker;
            this.crossSectionMoniker = crossSectionMoniker;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CrossSectionAuxiliaryViewRelationship"/> class.
        /// </summary>
        /// <param name="isReversed">Whether the relationship is reversed.</param>
        /// <param name="view">The view.</param>
        /// <param name="crossSection">The cross section.</param>
        public CrossSectionAuxiliaryViewRelationship(bool isReversed, IDrawingView view, IBasePlanarCrossSection crossSection)
            : base(isReversed)
        {
            // Takes the view's own moniker, and casts the cross section to IHasMoniker to reach
            // its typed moniker; that explicit cast throws InvalidCastException when the cross
            // section does not implement the interface.
            arrowViewMoniker = view.Moniker;
            crossSectionMoniker = ((IHasMoniker<IBasePlanarCrossSection>)crossSection).Moniker;
        }

        /// <summary>
        /// Reports the base class's IsReversed value unchanged.
        /// </summary>
        public bool Flip
        {
            get
            {
                return IsReversed;
            }
        }

        public override bool IsOneSided
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Reinterprets the arrow view moniker as an IInstance moniker, which lets Determinants and
        /// UpdateStateDeterminants include the arrow view.
        /// </summary>
        protected override IMoniker<IInstance> InstanceMoniker
        {
            get { return arrowViewMoniker.ConvertToTypedMoniker<IInstance>(); }
        }

        /// <summary>
        /// Resolves the cross section, reads its model-space SectionPlane, resolves the arrow view,
        /// and transforms the plane by the view's TransformToSheet to get the paper-space plane. It
        /// returns false at the first null, so modelSpacePlane may already be set when a later step
        /// fails; callers read the outputs only on true.
        /// </summary>
        private bool TryGetSectionPlane(IEvalContext context, out OblaLio.Geometry.IPlane modelSpacePlane, out OblaLio.Geometry.IPlane paperSpacePlane)
        {
            modelSpacePlane = null;
            paperSpacePlane = null;

            var crossSection = crossSectionMoniker.Resolve(context);
            if (crossSection == null) return false;

            modelSpacePlane = crossSection.SectionPlane;
            if (modelSpacePlane == null) return false;

            var view = arrowViewMoniker.Resolve(context);
            if (view == null) return false;

            paperSpacePlane = modelSpacePlane.CreateTransformedCopy(view.TransformToSheet);
            return paperSpacePlane != null;
        }

        /// <summary>
        /// Returns the Z directions of the section plane in paper space and model space; both stay
        /// Direction.Zero when TryGetSectionPlane fails.
        /// </summary>
        protected override bool TryGetAlignmentDirections(IEvalContext context, out Direction paperSpaceNorm, out Direction modelSpaceNorm)
        {
            paperSpaceNorm = Direction.Zero;
            modelSpaceNorm = Direction.Zero;

            OblaLio.Geometry.IPlane paperSpacePlane;
            OblaLio.Geometry.IPlane modelSpacePlane;

            if (TryGetSectionPlane(context, out modelSpacePlane, out paperSpacePlane))
            {
                paperSpaceNorm = paperSpacePlane.DirZ;
                modelSpaceNorm = modelSpacePlane.DirZ;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Yields the resolved cross section, or nothing when the moniker is null or does not
        /// resolve in the context.
        /// </summary>
        protected override IEnumerable<IEvaluation> Resolve(IEvalContext context)
        {
            if (crossSectionMoniker != null)
            {
                var x = crossSectionMoniker.Resolve(context);
                if (x != null) yield return x;
            }
        }

        /// <summary>
        /// Resolves the arrow view and the cross section in the parent's context and maps each
        /// through the remapper. The copy is then built from the mapped objects with the same
        /// IsReversed. It fails when the parent is not alive, the remapper is null, either object
        /// does not resolve, or either maps to something of the wrong type.
        /// </summary>
        public override bool TryCreateRemappedCopy(IEvaluation parent, RemapEvaluation remapper, out IViewRelationship copy)
        {
            copy = null;
            if (!NominalHelper.IsAlive(parent) || remapper == null)
                return false;

            var view = arrowViewMoniker.Resolve(parent.Context);
            var crossSection = crossSectionMoniker.Resolve(parent.Context);
            if (view == null || crossSection == null)
                return false;

            // Both the arrow view and its cross section must have been copied along.
            var newView = remapper(view) as IDrawingView;
            var newCrossSection = remapper(crossSection) as IBasePlanarCrossSection;
            if (newView == null || newCrossSection == null)
                return false;

            copy = new CrossSectionAuxiliaryViewRelationship(IsReversed, newView, newCrossSection);
            return true;
        }

        /// <summary>
        /// A drawing view is matched against the arrow view moniker and an IPlanarCrossSection
        /// against the cross-section moniker; any other reference gives false.
        /// </summary>
        protected override bool ResolvesTo(IEvaluation reference)
        {
            if (reference is IDrawingView && arrowViewMoniker != null)
                return arrowViewMoniker.ResolvesTo(reference as IDrawingView);

            if (reference is IPlanarCrossSection && crossSectionMoniker != null)
                return crossSectionMoniker.ResolvesTo(reference as IPlanarCrossSection);

            return false;
        }

        /// <summary>
        /// Yields the cross section and then the arrow view resolved through InstanceMoniker, each
        /// only when it is a TEvaluation; a null parent yields nothing.
        /// </summary>
        public override IEnumerable<TEvaluation> Determinants<TEvaluation>(IEvaluation parent)
        {
            if (parent == null)
                yield break;

            foreach (var e in Resolve(parent.Context))
            {
                var e2 = e as TEvaluation;
                if (e2 != null)
                    yield return e2;
            }

            if (InstanceMoniker != null)
            {
                var inst = InstanceMoniker.Resolve(parent.Context) as TEvaluation;
                if (inst != null)
                    yield return inst;
            }
        }

        /// <summary>
        /// Follows the same order as Determinants, with two differences: each cross section is
        /// passed through DrawingViewHelper.ConvertToModelSpace, and the arrow view's Orientation
        /// element is yielded in place of the view itself. Items that convert to null or are not
        /// TEvaluation are skipped.
        /// </summary>
        public override IEnumerable<TEvaluation> UpdateStateDeterminants<TEvaluation>(IEvaluation parent)
        {
            if (parent == null)
                yield break;

            foreach (var e in Resolve(parent.Context))
            {
                var e2 = e as TEvaluation;
                if (e2 != null)
                {
                    e2 = DrawingViewHelper.ConvertToModelSpace(e2);
                    if (e2 != null)
                        yield return e2;
                }
            }

            if (InstanceMoniker != null)
            {
                var instance = InstanceMoniker.Resolve(parent.Context) as IDrawingView;
                if (instance != null)
                {
                    var inst = instance.Orientation as TEvaluation;
                    if (inst != null)
                        yield return inst;
                }
            }
        }

        /// <summary>
        /// Resolves in the sheet's context and puts the preview start at the paper-space section
        /// plane's origin, pointing along its Z direction. On a null sheet or an unresolved plane
        /// it returns the result of TryGetHelper.Failed, which sets both outputs.
        /// </summary>
        protected override bool TryGetPreviewProjectionGeometry(IDrawingSheet sheet, out Point3D startPosition, out Direction paperSpaceNorm)
        {
            if (sheet == null)
                return TryGetHelper.Failed(out startPosition, out paperSpaceNorm);

            OblaLio.Geometry.IPlane paperSpacePlane;
            OblaLio.Geometry.IPlane modelSpacePlane;

            if (TryGetSectionPlane(sheet.Context, out modelSpacePlane, out paperSpacePlane))
            {
                startPosition = paperSpacePlane.Origin;
                paperSpaceNorm = paperSpacePlane.DirZ;
                return true;
            }

            return TryGetHelper.Failed(out startPosition, out paperSpaceNorm);
        }
    }

    /// <summary>
    /// Class for serialization of <see cref="CrossSectionAuxiliaryViewRelationship"/> objects
    /// </summary>
    internal class CrossSectionAuxiliaryViewRelationship_v1 : DeserializationProxy
    {
        /// <summary>
        /// Cached result of GetRealObject, so repeated calls return the same instance.
        /// </summary>
        CrossSectionAuxiliaryViewRelationship realObject;

        internal IMoniker<IDrawingView> arrowViewMoniker;
        internal IMoniker<IBasePlanarCrossSection> crossSectionMoniker;

        /// <summary>
        /// Reads both monikers using the keys written by
        /// CrossSectionAuxiliaryViewRelationship.GetObjectData.
        /// </summary>
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            DeserializationProxy.GetValue(info, "arrowViewMoniker", out arrowViewMoniker);
            DeserializationProxy.GetValue(info, "crossSectionMoniker", out crossSectionMoniker);
        }

        /// <summary>
        /// Hands the monikers read by Deserialize to the real object; obj must be a
        /// CrossSectionAuxiliaryViewRelationship or the cast throws.
        /// </summary>
        public void SetObjectData(object obj)
        {
            ((CrossSectionAuxiliaryViewRelationship)obj).SetObjectData(this);
        }

        /// <summary>
        /// Creates the real object once through its proxy constructor and returns that same
        /// instance on every later call.
        /// </summary>
        public object GetRealObject()
        {
            if (realObject == null)
                realObject = new CrossSectionAuxiliaryViewRelationship(this);
            return realObject;
        }
    }
}
