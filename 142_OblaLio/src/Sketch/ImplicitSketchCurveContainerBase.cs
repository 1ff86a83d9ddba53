/*
 * Gives implicit sketch curve containers a shared base whose curves are the evaluation's
 * ISketchCurve children. Monikers are built through GetMoniker, either with this evaluation's own
 * context or with a context the caller passes in. Every capability other than the curve list is a
 * constant: the type is Normal, there are no pen strokes, no definition and no DCM provider, and
 * the container is not usable for geometry. Subclasses supply only HasAnySketchCurves.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio.Sketch
{
    public abstract class ImplicitSketchCurveContainerBase : ImplicitEvaluation<ISketchCurveContainer>, ISketchCurveContainer
    {
        public abstract bool HasAnySketchCurves { get; }

        protected ImplicitSketchCurveContainerBase(IEvaluation parent) : base(parent)
        {
        }

        public IMoniker<ISketchCurveContainer> Moniker
        {
            get { return this.GetMoniker<ISketchCurveContainer>(this.Context); }
        }

        public IMoniker<ISketchCurveContainer> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ISketchCurveContainer>(sourceContext);
        }

        public bool IsDraftingSketch
        {
            get { return false; }
        }

        public bool IsDCubedSketch
        {
            get { return false; }
        }

        public SketchCurveContainerType GetSketchType
        {
            get { return SketchCurveContainerType.Normal; }
        }

        public bool CanOnlyHaveSketchCurves
        {
            get { return true; }
        }

        public IList<ISketchCurve> SketchCurves
        {
            // Read from the evaluation's children of type ISketchCurve, and this class keeps no
            // list of its own.
            get { return this.GetChildren<ISketchCurve>(); }
        }

        public bool UsableForGeometry
        {
            get { return false; }
        }

        public bool HasAnyPenStrokes
        {
            get { return false; }
        }

        public IDCMProviderProxy DCMProviderProxy
        {
            get { return null; }
        }

        public ISketchCurveContainerDef Definition
        {
            get { return null; }
        }

        public Box GetBoundingBox(Matrix transform)
        {
            // Passes this through its interface type, so the helper works on it as an
            // ISketchCurveContainer under the given transform.
            return SketchHelper.GetBoundingBox((ISketchCurveContainer)this, transform);
        }
    }
}
