/*
 * Gives a sketch dimension constraint a proxy whose data is held in its definition: value, type,
 * chirality and monikers of the dimension and its presentation. Create resolves the owning datum,
 * builds the definition on its master, evaluates it there and maps it back to an occurrence when
 * needed. Setters drop writes while the undo manager is rolling. Chirality gates help points: only
 * Positive or Negative expose them, and temporary help points are synced and flushed only for
 * Positive.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.Sketch
{
    public class SketchDimensionProxy : SketchConstraintProxy, ISketchDimensionProxy, OblaLio.DCMSketch.ISCSketchDimensionProxy
    {
        protected internal SketchDimensionProxy(IEvalContext context, SketchDimensionProxyDef def)
          : base(context, def)
        {
        }
        public static ISketchDimensionProxy Create(DimensionCreationData dimentionCreationData, IEvaluation dimension, IEvaluation dimensionPresentation)
        {
            IList<SketchSelection> dimensionSelections = dimentionCreationData.DimensionSelections;
            // Unlike the length version, the parent is looked up from the first selection's curve
            // container.
            IDatum parentDatum = dimensionSelections.GetFirstMember().CurveContainer.GetParent<IDatum>();
            if (parentDatum == null) 
                return null;
            var transformOcc = parentDatum as ITransformOcc;
            IDatum datum = Occurrence.GetMaster<IDatum>(parentDatum);
            ConstraintType dimensionType = dimentionCreationData.DimensionType;
            double dimensionValue = dimentionCreationData.DimensionValue;

            var sketchDimensionDef = new SketchDimensionProxyDef(datum.Definition, dimensionSelections, dimension, dimensionPresentation, dimensionType, dimensionValue, dimentionCreationData.ChiralityCase);
            var item = sketchDimensionDef.GetEvaluation(datum.Context) as ISketchDimensionProxy;
            if (transformOcc != null)
                item = transformOcc.GetEquivalentOccurrence(item);
            return item;
        }
        public ChiralityFlag ChiralityCase
        {
            get
            {
                return Definition.ChiralityCase;
            }
        }
        public ISketchDimensionProxyDef Definition
        {
            get
            {
                // Narrows the base definition. The cast throws if the definition is not an
                // ISketchDimensionProxyDef.
                return (ISketchDimensionProxyDef)base.Definition;
            }
        }
        public ConstraintType ConstraintType
        {
            get
            {
                return Definition.ConstraintType;
            }
        }
        /// 尺寸约束的参考方向。 如果不是水平垂直约束，则返回方向0。
        public Direction AlignmentDirection
        {
            get
            {
                // Any constraint other than horizontal or vertical has no reference direction and
                // gets Direction.Zero.
                if (ConstraintType != ConstraintType.constraintHorizontal &&
                  ConstraintType != ConstraintType.constraintVertical)
                    return Direction.Zero;

                // 获取到第一个曲线所在的平面后，获取到平面的对应轴方向
                var sketchCurve = (DimensionSelections[0].CurveEval as SketchCurve) ?? (DimensionSelections[1].CurveEval as SketchCurve);
                // The curve is taken from the first selection, or else the second. If neither is a
                // SketchCurve, or its parent is not a curve container, the result is
                // Direction.Zero.
                IDCMSketchCurveContainer squareContainerPlane = sketchCurve?.Parent as IDCMSketchCurveContainer;
                if (squareContainerPlane == null)
                    return Direction.Zero;

                // A horizontal dimension uses the container's X datum line, and a vertical one
                // uses its Y datum line.
                var axisType = ConstraintType == ConstraintType.constraintHorizontal ? AxisType.X : AxisType.Y;
                var datumLine = squareContainerPlane.GetChildren<IDatumLine>().FirstOrDefault(p => p.AxisType == axisType);
                if (datumLine == null)
                    return Direction.Zero;
                return datumLine.GetGeometry<ILine>().Direction;
            }
        }
        public Matrix TransformToDCMPlane
        {
            get
            {
                // Assumes Parent is planar. Builds the matrix that maps its plane onto the XY
                // plane used by the solver.
                return DCMSketchCurveProxyHelper.TransformToPlaneXY(((IPlanarEvaluation)Parent).Plane);
            }
        }
        double ISketchDimensionProxy.DimensionValue
        {
            get
            {
                return Definition.DimensionValue;
            }
            set
            {
                // Writes are ignored while undo is rolling back, so the definition keeps the value
                // the undo restores.
                if (UndoManagerBase.Instance.IsRolling)
                    return;
                Definition.DimensionValue = value;
            }
        }
        double OblaLio.DCMSketch.ISCSketchDimensionProxy.DimensionValue
        {
            get
            {
                return Definition.DimensionValue;
            }
        }
        public override void SyncTempHelpPointsToDef()
        {
            // Temporary help points are synced only for Positive chirality. Every other case skips
            // the base sync.
            if (ChiralityCase != ChiralityFlag.Positive)
                return;
            base.SyncTempHelpPointsToDef();
        }
        public override void FlushTempHelpPoints()
        {
            if (ChiralityCase != ChiralityFlag.Positive)
                return;
            base.FlushTempHelpPoints();
        }
        public IEvaluation ParentDimensionPresentation
        {
            get
            {
                // Stored as a moniker and resolved against this proxy's context on each read.
                // Returns null when no presentation is set.
                return Definition.DimensionPresentation?.Resolve(Context);
            }
            set
            {
                if (UndoManagerBase.Instance.IsRolling)
                    return;
                // Only the evaluation's moniker is kept in the definition, not the evaluation
                // itself.
                Definition.DimensionPresentation = value.Moniker;
            }
        }
        public IEvaluation ParentDimension
        {
            get
            {
                return Definition.Dimension?.Resolve(Context);
            }
            set
            {
                if (UndoManagerBase.Instance.IsRolling)
                    return;
                Definition.Dimension = value.Moniker;
            }
        }
        public override IList<Point3D?> HelpPoints
        {
            get
            {
                // Any chirality other than Positive or Negative has no help points and yields null
                // instead of a list.
                if (ChiralityCase != ChiralityFlag.Positive && ChiralityCase != ChiralityFlag.Negative)
                    return null;
                return base.HelpPoints;
            }
        }
        public override bool SetHelpPoint(Point3D newHelpPointOnDCMPlane, ISCSketchCurveProxy sketchCurveProxy)
        {
            // Refuses the update with false for the same chirality cases that have no help points.
            if (ChiralityCase != ChiralityFlag.Positive && ChiralityCase != ChiralityFlag.Negative)
                return false;
            return base.SetHelpPoint(newHelpPointOnDCMPlane, sketchCurveProxy);
        }
        public IDCMDimensionProxy DCMHelper
        {
            get
            {
                // Looks up the solver-side proxy registered for this evaluation in the shared
                // manager and casts it to the dimension interface.
                return (IDCMDimensionProxy)DCMDataManagerBase.Instance.GetDCMProxy(this);
            }
        }
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Wraps this master proxy in an occurrence for the given transform instance.
            return new SketchDimensionProxyOcc((ITransformInstance)instance, this);
        }
        public IMoniker<ISketchDimensionProxy> GetTargetMoniker(IEvalContext sourceContext)
        {
            // The moniker is relative to the caller's context. Moniker below uses this proxy's own
            // context.
            return this.GetMoniker<ISketchDimensionProxy>(sourceContext);
        }
        public IMoniker<ISketchDimensionProxy> Moniker
        {
            get
            {
                return this.GetMoniker<ISketchDimensionProxy>(this.Context);
            }
        }
    }
}
