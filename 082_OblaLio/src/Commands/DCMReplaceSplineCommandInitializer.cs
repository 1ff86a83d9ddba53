/*
 * Records the details of a spline point edit taken from sketch curve modification options: for an
 * added point, the spline and the parameter of the new point; for removed points, the list of
 * curve points to remove. Options of any other type or operation leave every field except
 * RootContext at its default value.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Sketch;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    public class DCMReplaceSplineCommandInitializer : ContextCommandInitializer, ISketchCommandInitializer
    {
        #region membervars
        /// <summary>
        /// Set only for AddSplinePoint, taken as the first key of the modified curve table.
        /// </summary>
        public ISketchCurve SplineCurve;
        public double SplinePointParam;
        public IList<ICurvePoint> ToRemoveCrvPtsList;
        public bool IsAddSplinePoint;
        public IRootContext RootContext;
        #endregion
        #region constructors 
        /// <summary>
        /// When a point is added, the modified table must hold at least one curve, since First
        /// throws on an empty sequence.
        /// </summary>
        public DCMReplaceSplineCommandInitializer(IRootContext rootContext, ModifiedCurveTable modifiedSketchCurvesWithOriginalCurves, ICommand curveModificationCommand, ISketchCurveModifiedOptions splineEditOps)
          : base(rootContext)
        {
            this.RootContext = rootContext;
            SplineEditOptions sketchSplineEditOptions = splineEditOps as SplineEditOptions;
            if (sketchSplineEditOptions == null)
                return;
            if (sketchSplineEditOptions.Operation == SplineEditOperationType.AddSplinePoint)
            {
                this.SplineCurve = modifiedSketchCurvesWithOriginalCurves.Keys.First<ISketchCurve>();
                this.SplinePointParam = sketchSplineEditOptions.PointParam;
                this.IsAddSplinePoint = true;
            }
            else
            {
                if (sketchSplineEditOptions.Operation != SplineEditOperationType.RemoveSplinePoint)
                    return;
                this.ToRemoveCrvPtsList = sketchSplineEditOptions.CurvePointsList;
                this.IsAddSplinePoint = false;
            }
        }
        #endregion
        public override ICommand GetCommand()
        {
            return null;
        }
        public bool AddToPreScript { get { return false; } }
    }
}
