/*
 * Turns a list of deduced sketch constraints into sketch constraints on the given datum. Execute
 * rejects an empty list and otherwise hands a new instance of this command to the current session,
 * returning whatever the session reports. Apply does the work in two passes: it first builds one
 * DCMConstraintCreationData per deduced constraint from SketchSelections, then creates each one
 * through CreateDCMConstraintsCommand on the root context's active context. ProcessPoint resolves
 * point-type geometries to selectable points, and Apply handles curves itself. The datum and root
 * context given to Execute are used for every selection and constraint made.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    public class AdvSkApplyDeducedConstraintsCommand : ICommand, ICommandBase
    {
        /// <summary>
        /// Holds the caller's list as given; Apply reads it later, so changes made to that list
        /// before Apply show up here.
        /// </summary>
        private IList<DeducedConstraint> deducedConstraintsToApply;
        private IDatum datum;
        private IRootContext rootContext;

        public static bool Execute(IList<DeducedConstraint> deducedConstraints, IDatum datum, IRootContext rootContext)
        {
            // An empty list returns false without creating a command.
            if (deducedConstraints.IsEmpty())
                return false;

            return UserInterface.Session.Current.ExecuteCommand(new AdvSkApplyDeducedConstraintsCommand(deducedConstraints, datum, rootContext));
        }
        /// <summary>
        /// Private, so instances are made only through Execute, after the empty check.
        /// </summary>
        private AdvSkApplyDeducedConstraintsCommand(IList<DeducedConstraint> deducedConstraints, IDatum datum, IRootContext rootContext)
        {
            deducedConstraintsToApply = deducedConstraints;
            this.datum= datum;
            this.rootContext= rootContext;
        }

        public string Name {  get {  return Properties.Resources.AdvSkApplyDeducedConstraints; } }

        public void Prepare()
        {
        }

        public void Apply()
        {
            // Filled for every deduced constraint before the loop at the end creates any
            // constraint.
            var dcmConstraintCreationDataList = new List<DCMConstraintCreationData>();
            foreach (DeducedConstraint deducedConstraint in deducedConstraintsToApply)
            {
                List<SketchSelection> sketchSelections = new List<SketchSelection>();
                // Counts only curves that produced an evaluation, so points handled by
                // ProcessPoint do not shift which help point a curve gets: for geometries [point,
                // curve, curve] the two curves get HelpPointGeometry1 and HelpPointGeometry2.
                var i = 0;
                foreach (var geometry in deducedConstraint.GetDeducedConstraintGeometries())
                {
                    // ProcessPoint returns true for every Point-type geometry, whether or not it
                    // added a selection, so points never reach the curve branch.
                    if (ProcessPoint(geometry, sketchSelections))
                    {
                        continue;
                    }
                    //proces dla krzywych
                    var sketchEval = (geometry.Owner.GetISketchCurve as ISketchCurveProxy)?.SketchEval as IEvaluation;
                    // A curve whose owner is not a proxy with an IEvaluation adds no selection and
                    // does not advance i.
                    if (sketchEval != null)
                    {
                        if (!deducedConstraint.HasHelpData()) 
                        {
                            sketchSelections.Add(new SketchSelection(datum, sketchEval, null));
                        }
                        else
                        {
                            // A third or later curve keeps a null help point.
                            Point3D? helpPoint = null;
                            if (i == 0)
                            {
                                helpPoint = deducedConstraint.HelpPointGeometry1;
                            }
                            if (i == 1)
                            {
                                helpPoint = deducedConstraint.HelpPointGeometry2;
                            }
                            sketchSelections.Add(new SketchSelection(datum, sketchEval, helpPoint));
                        }
                        i++;
                    }
                }

                // One creation entry per deduced constraint, even if no selection was resolved;
                // the deduced type is cast straight to ConstraintType, so the two enums must share
                // numeric values.
                dcmConstraintCreationDataList.Add(
                    DCMConstraintCreationData.Create(
                        sketchSelections,
                        (ConstraintType)deducedConstraint.Type,
                        null,
                        true,
                        false));
            }

            foreach (var data in dcmConstraintCreationDataList)
            {
                // Each entry is created by its own call, against whichever context is active at
                // that moment.
                CreateDCMConstraintsCommand.Execute(rootContext, rootContext.ActiveContext, data);
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get;
        }

        /// <summary>
        /// Returns false only for geometry not identified as DCMGeometryType.Point; for points it
        /// returns true on every path and adds at most one selection.
        /// </summary>
        private bool ProcessPoint(IDCMGeometry deducedConstraintGeometry, List<SketchSelection> sketchSelections)
        {
            var dcmGeometryType = deducedConstraintGeometry.Identify();
            //skip  DCMGeometryType.Point (proces only specific points)
            if ( dcmGeometryType != DCMGeometryType.Point)
            {
                return false;
            }


            // A Point-type geometry that is not an IDCMPoint is consumed without adding a
            // selection.
            if (!(deducedConstraintGeometry is IDCMPoint idcmPoint))
            {
                return true;
            }

            // Origin points are selected through the origin proxy's evaluation as a DatumPoint,
            // with no point-type lookup.
            if (idcmPoint.Owner.GetISketchCurve is ISketchOriginProxy)
            {
                var pt = (((SketchCurveProxy)(idcmPoint.Owner.GetISketchCurve as SketchOriginProxy))?.SketchEval as DatumPoint);

                sketchSelections.Add(new SketchSelection(datum, pt, null));
                return true;
            }

            var sketchCurve = (deducedConstraintGeometry.Owner.GetISketchCurve as ISketchCurveProxy)?.SketchEval as ISketchCurve;
            if (sketchCurve == null)
            {
                return true;
            }
            // Each case below resolves the 3D location that GetCurvePoint then maps to a
            // selectable point on this curve.
            var point = new Point3D();
            switch (idcmPoint.GetPointType())
            {
                // All start-like kinds, including mid-start and control-start, map to the curve's
                // start point.
                case DCMPointType.CurveStart:
                case DCMPointType.ArcStart:
                case DCMPointType.CurveMidStart:
                case DCMPointType.LineMidStart:
                case DCMPointType.ControlStart:
                    point = sketchCurve.StartPoint;
                    break;

                case DCMPointType.CurveEnd:
                case DCMPointType.ArcEnd:
                case DCMPointType.CurveMidEnd:
                case DCMPointType.ControlEnd:
                    point = sketchCurve.EndPoint;
                    break;

                case DCMPointType.ArcCenter:
                    if (sketchCurve.TrimmedCurve.Curve is ICircle circle)
                    {
                        point = circle.Origin;
                    }

                    break;

                case DCMPointType.EllipseCenter:
                    if (sketchCurve.TrimmedCurve.Curve is IEllipse ellipse)
                    {
                        point = ellipse.Origin;
                    }

                    break;

                // Major-axis ends lie one MajorRadius along DirX from the centre; with origin
                // (0,0,0), DirX (1,0,0) and MajorRadius 5 this gives (5,0,0), and the negative
                // case gives (-5,0,0).
                case DCMPointType.EllipsePosMajor:
                    if (sketchCurve.TrimmedCurve.Curve is IEllipse posMajorEllipse)
                    {
                        point = posMajorEllipse.Origin + posMajorEllipse.DirX * posMajorEllipse.MajorRadius;
                    }

                    break;

                case DCMPointType.EllipseNegMajor:
                    if (sketchCurve.TrimmedCurve.Curve is IEllipse negMajorEllipse)
                    {
                        point = negMajorEllipse.Origin - negMajorEllipse.DirX * negMajorEllipse.MajorRadius;
                    }

                    break;

                // Minor-axis ends use DirY and MinorRadius in the same way as the major-axis
                // cases.
                case DCMPointType.EllipsePosMinor:
                    if (sketchCurve.TrimmedCurve.Curve is IEllipse posMinorEllipse)
                    {
                        point = posMinorEllipse.Origin + posMinorEllipse.DirY * posMinorEllipse.MinorRadius;
                    }

                    break;

                case DCMPointType.EllipseNegMinor:

                    if (sketchCurve.TrimmedCurve.Curve is IEllipse negMinorEllipse)
                    {
                        point = negMinorEllipse.Origin - negMinorEllipse.DirY * negMinorEllipse.MinorRadius;
                    }
                    break;

                // Any other point kind is consumed without adding a selection.
                default:
                    return true;
            }

            var curvePoint = sketchCurve.GetCurvePoint(point);
            // If the curve has no point for that location, nothing is added.
            if (curvePoint is null)
            {
                return true;
            }
            sketchSelections.Add(new SketchSelection(datum, curvePoint, null));
            return true;
        }
    }
}
