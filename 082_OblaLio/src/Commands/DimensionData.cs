/*
 * Holds a read-only record of a dimension's inputs: the referenced evaluations with optional
 * picked points, the type, the text and line positions, chirality, alignment, an optional value
 * and the label name. Instances are built only through Create, which rejects any evaluation that
 * fails IsDCubed. IsValid later rechecks that the referenced geometry is still alive, has a curve
 * proxy and lies in the plane of one datum.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.Commands
{
    public class DimensionData
    {
        /// <summary>
        /// Each key is an evaluation that the dimension refers to, paired with an optional point
        /// that may be null.
        /// </summary>
        public IDictionary<IEvaluation, Point3D?> DimensionEvals { get; }
        public DimensionConstraintType DimensionType { get; }
        public Point3D? DimTextPosition { get; }
        public Point3D? DimLinePosition { get; }
        public Point3D? PickedPositionOnFirstEval { get; }
        public Point3D? PickedPositionOnSecondEval { get; }
        public ChiralityFlag ChiralityCase { get; }
        public AlignmentDirection? AlignmentDirection { get; }

        public double? DimensionValue { get; }

        public string DimensionName { get; }

        protected DimensionData(IDictionary<IEvaluation, Point3D?> dimensionEvals,
                                DimensionConstraintType dimType,
                                Point3D? dimTextPosition,
                                Point3D? dimLinePosition,
                                Point3D? pickedPositionOnFirstEval,
                                Point3D? pickedPositionOnSecondEval,
                                ChiralityFlag chiralityCase,
                                AlignmentDirection? alignmentDirection,
                                double? dimensionValue,
                                string dimensionName)
        {
            DimensionEvals = dimensionEvals;
            DimensionType = dimType;
            DimTextPosition = dimTextPosition;
            DimLinePosition = dimLinePosition;
            PickedPositionOnFirstEval = pickedPositionOnFirstEval;
            PickedPositionOnSecondEval = pickedPositionOnSecondEval;
            ChiralityCase = chiralityCase;
            AlignmentDirection = alignmentDirection;
            DimensionValue = dimensionValue;
            DimensionName = dimensionName;
        }

        /// <summary>
        /// Returns null instead of an instance when any evaluation key fails IsDCubed. Otherwise
        /// the name is read from dimPresentation.Dimension.Label, so both must be non-null.
        /// </summary>
        public static DimensionData Create(
            IDimensionPresentation dimPresentation,
            IDictionary<IEvaluation, Point3D?> dimensionEvals,
            DimensionConstraintType dimType,
            Point3D? dimTextPosition,
            Point3D? dimLinePosition,
            Point3D? pickedPositionOnFirstEval,
            Point3D? pickedPositionOnSecondEval,
            ChiralityFlag chiralityCase,
            AlignmentDirection? alignmentDirection = null,
            double? dimensionValue = null)
        {
            if (dimensionEvals.Any(dimensionEval => !dimensionEval.Key.IsDCubed()))
            {
                return null;
            }
            return new DimensionData(dimensionEvals, dimType,
                                     dimTextPosition, dimLinePosition,
                                     pickedPositionOnFirstEval, pickedPositionOnSecondEval,
                                     chiralityCase, alignmentDirection, dimensionValue,
                                     dimPresentation.Dimension.Label);
        }

        public bool IsValid
        {
            get
            {
                // The datum comes from the last evaluation in iteration order that has an
                // IDCMSketchCurveContainer ancestor. If E1 and E2 both have one, E2's container
                // parent wins.
                IDatum datum = null;
                foreach (IEvaluation dimensionEval in DimensionEvals.Keys)
                {
                    // An evaluation that is no longer alive, or that has no curve proxy on itself
                    // or an ancestor, makes the whole dimension invalid at once.
                    if (!OblaLio.NominalHelper.IsAlive(dimensionEval))
                    {
                        return false;
                    }

                    if (dimensionEval.GetParentOrSelf<IHasCurveProxy>() == null)
                    {
                        return false;
                    }

                    if (dimensionEval.GetParent<IDCMSketchCurveContainer>() != null)
                    {
                        // The cast assumes the container's parent is an IDatum and throws if it is
                        // not.
                        datum = (IDatum)dimensionEval.GetParent<IDCMSketchCurveContainer>().Parent;
                    }
                }

                // This is also reached when DimensionEvals is empty or when no evaluation sits in
                // a curve container.
                if (datum == null)
                {
                    return false;
                }

                // Every proxy trimmed curve must lie in the chosen datum's plane, so a dimension
                // that spans curves from different planes fails here.
                foreach (IEvaluation dimensionEval in DimensionEvals.Keys)
                {
                    if (!datum.Plane.ContainsCurve(dimensionEval.GetParentOrSelf<IHasCurveProxy>().ProxyTrimmedCurve))
                    {
                        return false;
                    }
                }
                return true;
            }
        }
    }
}
