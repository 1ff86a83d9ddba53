/*
 * Occurrence of a super sketch dimension presentation under a transform instance. It narrows
 * master and original to ISSDimensionPresentation and also exposes them as planar evaluations
 * through IOccurrence<IPlanarEvaluation>.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;
using static OblaLio.Presentation;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using static OblaLio.UserInterface.Session;

namespace OblaLio
{
    public class SSDimensionPresentationOcc : DimensionPresentationOcc, ISSDimensionPresentationOcc
    {
        public SSDimensionPresentationOcc(
            ITransformInstance instance,
            IDimensionPresentation original) : base(instance, original)
        {}
        
        public new ISSDimensionPresentation Original => (ISSDimensionPresentation) base.Original;

        public new ISSDimensionPresentation Master => (ISSDimensionPresentation) base.Master;
        
        /// <summary>
        /// Get visibility based on child dimensions
        /// </summary>
        public new bool GetVisibleOverride
        {
            // Uses the same rule as the evaluation: false as soon as a selection's curve, or that
            // curve's parent, implements IHasVisibility and is hidden. Otherwise true, including
            // when there is no proxy.
            get
            {
                var proxy = Dimension.SuperSketchDimensionProxy;
                if (proxy != null)
                {
                    foreach (var child in proxy.DimensionSelections)
                    {
                        if ((child.CurveEval as IHasVisibility
                             ?? child.CurveEval?.Parent as IHasVisibility) is { } eval &&
                            !eval.IsVisible())
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
        }

        IPlanarEvaluation IOccurrence<IPlanarEvaluation>.Original => Original;

        IPlanarEvaluation IOccurrence<IPlanarEvaluation>.Master => Master;

        /// <summary>
        /// Nests a further occurrence with this one as its original; an instance that is not an
        /// ITransformInstance fails the cast.
        /// </summary>
        public override IOccurrence CreateOccurrence(
            IInstance instance)
        {
            return new SSDimensionPresentationOcc(
                (ITransformInstance) instance,
                this);
        }
    }
}
