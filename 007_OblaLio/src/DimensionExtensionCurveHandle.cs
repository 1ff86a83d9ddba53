/*
 * Exposes the start and end extension lines of a dimension's graphics as separate handle
 * evaluations. Each handle is identified only by its parent IDimensionGraphics and a start/end
 * flag, so two handles built from the same inputs are equal and hash alike.
 * GetDimensionExtensionHandles is the factory: it checks the dimension's computed geometry kind
 * and returns zero, one or two handles. A handle answers geometry queries by forwarding to the
 * parent graphics' start or end extension line, and builds a moniker from the presentation's
 * target moniker plus the flag so the handle can be recreated later.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio
{
    public class DimensionExtensionCurveHandle : ImplicitEvaluation<IDimensionExtensionCurveHandle>, IDimensionExtensionCurveHandle
    {
        /// <summary>
        /// Selects which end of the parent graphics this handle stands for; it never changes after
        /// construction.
        /// </summary>
        private bool isStart;
        public DimensionExtensionCurveHandle(IDimensionGraphics parent, bool isStart)
            : base(parent)
        {
            this.isStart = isStart;
        }

        public IDimensionGraphics Parent
        {
            get { return (IDimensionGraphics)base.Parent; }
            // The parent is fixed by the constructor, so assignment is rejected.
            set { throw ImplicitEvaluationBase.ErrorNotSupported; }
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Parent.Parent is the dimension presentation; only ISSDimensionPresentation parents
            // produce an occurrence, and all others get null.
            if (!(Parent.Parent is ISSDimensionPresentation))
                return null;

            return new DimensionExtensionCurveHandleOcc((ITransformInstance)instance, this);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is DimensionExtensionCurveHandle))
                return false;

            DimensionExtensionCurveHandle handle = (DimensionExtensionCurveHandle)obj;

            // Parents are compared with ==, so both handles must wrap the same graphics object and
            // the same end.
            return handle.Parent == Parent && this.isStart == handle.isStart;
        }

        public override int GetHashCode()
        {
            // Uses the same two fields as Equals, so equal handles always hash alike.
            return Parent.GetHashCode() ^ isStart.GetHashCode();
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // The moniker keeps only the presentation's moniker and the flag, which is enough for
            // Resolve to rebuild an equal handle on the resolved presentation's graphics.
            return new DimensionExtensionCurveHandleMoniker<TEvaluation>(Parent.Parent.GetTargetMoniker(sourceContext), isStart);
        }

        public static IList<T> GetDimensionExtensionHandles<T>(IDimensionGraphics dimensionGraphics)
           where T : class
        {
            // The geometry is computed before the kind check because the check depends on it.
            IDimensionGeometryData geometryData = ((IEvaluationWithDimensionCurve)dimensionGraphics.Parent).CalculateGeometry();
            IDimensionPresentation pres = dimensionGraphics.Parent;

            // Only linear, angular and arc-length geometry get handles; any other kind yields the
            // shared empty list.
            if (!(geometryData is ILinearDimensionGeometry) && !(geometryData is IAngularDimensionGeometry) &&
                !(geometryData is IArcLengthDimensionGeometry))
                return EmptyList<T>.Default;

            IDimensionExtensionCurveHandle startHandle = new DimensionExtensionCurveHandle(dimensionGraphics, true);
            IDimensionExtensionCurveHandle endHandle = new DimensionExtensionCurveHandle(dimensionGraphics, false);

            if (startHandle != null && endHandle != null)
            {
                // Ordinate Dimensions only have an extension line for one end of the GeometryData, not start and end.
                if (((IEvaluationWithDimensionCurve)pres).Dimension is IOrdinateDimension)
                    return ListHelper.Create<T>((T)endHandle);
                
                // The start handle always comes first, so callers can rely on index 0 being start
                // and index 1 being end.
                return ListHelper.Create<T>((T)startHandle, (T)endHandle);
            }

            return EmptyList<T>.Default;
        }

        public bool TryGetExtensionLineChains(out Point3D[] chains)
        {
            if (this.isStart)
                return Parent.TryGetStartExtensionLine(out chains);

            return Parent.TryGetEndExtensionLine(out chains);
        }
        public bool IsStartExtension
        {
            get { return this.isStart; }
        }

        public bool IsValid
        {
            get { return Parent.Parent.IsValid; }
        }

        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            // The parent's update state is added only while the parent exists and is not deleted.
            if (Parent != null && !Parent.IsDeleted)
                state.AddState(Parent.UpdateState);
        }
    }
}
