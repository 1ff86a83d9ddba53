/*
 * Draws and clears temporary dimensions that preview an equal-distance constraint in the active
 * window. DrawPreviewDimension reduces one or two picked items, each a curve proxy or a segment
 * point, to a pair of points. It builds a directed distance dimension from the first point toward
 * the second and adds it to the active window's root UI object. RemoveDimensions removes and
 * disposes every such preview dimension found there.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    public class EqualDistanceConstraintHelper
    {
        /// <summary>
        /// Returns null when the inputs give no pair of points or the pair is closer than the
        /// accuracy tolerance; second defaults to null for single-item previews. Needs an active
        /// window once points are found.
        /// </summary>
        public static UIDimension DrawPreviewDimension(bool target, IEvaluation first, IEvaluation second = null)
        {
            var curveAndPointFirst = first as IHasCurveProxy;
            var curveAndPointSecond = second as IHasCurveProxy;
            var pointFirst = first as ISegmentPoint;
            var pointSecond = second as ISegmentPoint;
            Point3D p1, p2;
            if (curveAndPointFirst != null)
            {
                if (curveAndPointFirst.ProxyTrimmedCurve.Curve.IsGeometry<Geometry.ILine>())
                {
                    // Two lines: parallel lines are measured from a start point to its projection
                    // on the other line, while non-parallel lines project the second line's
                    // midpoint onto the first.
                    if (curveAndPointSecond != null && curveAndPointSecond.ProxyTrimmedCurve.Curve.IsGeometry<Geometry.ILine>())
                    {
                        if (((Geometry.ILine)curveAndPointFirst.ProxyTrimmedCurve.Curve).Direction.IsParallelTo(
                            ((Geometry.ILine)curveAndPointSecond.ProxyTrimmedCurve.Curve).Direction))
                        {
                            // When the first line is a datum line, the start point comes from the
                            // second line and is projected onto the datum line, so the measurement
                            // begins on the non-datum line.
                            p1 = curveAndPointFirst is IDatumLine
                                ? curveAndPointSecond.ProxyTrimmedCurve.StartPoint
                                : curveAndPointFirst.ProxyTrimmedCurve.StartPoint;
                            p2 = curveAndPointFirst is IDatumLine
                                ? curveAndPointFirst.ProxyTrimmedCurve.Curve.ProjectPoint(p1).Point
                                : curveAndPointSecond.ProxyTrimmedCurve.Curve.ProjectPoint(p1).Point;
                        }
                        else
                        {
                            p1 = curveAndPointSecond.ProxyTrimmedCurve.MidPoint;
                            p2 = curveAndPointFirst.ProxyTrimmedCurve.Curve.ProjectPoint(p1).Point;
                        }
                    }
                    else if (curveAndPointSecond != null)
                    {
                        p2 = curveAndPointSecond.ProxyTrimmedCurve.StartPoint;
                        p1 = curveAndPointFirst.ProxyTrimmedCurve.Curve.ProjectPoint(p2).Point;
                    }
                    else if (pointSecond != null)
                    {
                        p2 = pointSecond.Point;
                        p1 = curveAndPointFirst.ProxyTrimmedCurve.Curve.ProjectPoint(p2).Point;
                    }
                    else
                    {
                        // A single line gives its own length from start to end point; a single
                        // datum line has no preview.
                        if (curveAndPointFirst is IDatumLine)
                            return null;
                        p1 = curveAndPointFirst.ProxyTrimmedCurve.StartPoint;
                        p2 = curveAndPointFirst.ProxyTrimmedCurve.EndPoint;
                    }
                }
                else if (curveAndPointFirst.ProxyTrimmedCurve.Curve.IsGeometry<IPointCurve>())
                {
                    // A point-curve first item uses its start point and measures to its projection
                    // on a second line, to the second curve's start point, or to a second segment
                    // point.
                    if (curveAndPointSecond != null && curveAndPointSecond.ProxyTrimmedCurve.Curve.IsGeometry<Geometry.ILine>())
                    {
                        p1 = curveAndPointFirst.ProxyTrimmedCurve.StartPoint;
                        p2 = curveAndPointSecond.ProxyTrimmedCurve.Curve.ProjectPoint(p1).Point;
                    }
                    else if (curveAndPointSecond != null)
                    {
                        p1 = curveAndPointFirst.ProxyTrimmedCurve.StartPoint;
                        p2 = curveAndPointSecond.ProxyTrimmedCurve.StartPoint;
                    }
                    else if (pointSecond != null)
                    {
                        p1 = curveAndPointFirst.ProxyTrimmedCurve.StartPoint;
                        p2 = pointSecond.Point;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    // Any other curve kind yields no preview.
                    return null;
                }
            }
            else if (pointFirst != null)
            {
                // A segment point measures to its projection on a second curve or straight to a
                // second point; alone it yields nothing.
                if (curveAndPointSecond != null)
                {
                    p1 = pointFirst.Point;
                    p2 = curveAndPointSecond.ProxyTrimmedCurve.Curve.ProjectPoint(p1).Point;
                }
                else if (pointSecond != null)
                {
                    p1 = pointFirst.Point;
                    p2 = pointSecond.Point;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
            // Coincident points give a squared distance of 0, below the squared tolerance, so no
            // zero-length dimension is made.
            if (Point3D.GetDistanceSquaredOfTwoPoints(p1, p2) < Accuracy.DoubleAccuracySquared)
                return null;

            var dir = new Geometry.Direction(p1, p2);
            // The dimension starts at p1 and runs along the direction to p2; p2 and the target
            // flag go to the preview object.
            var dimensionGeometry = new DirectedDistanceUIDimensionGeometry(p1, dir, true, false, true);

            var res = new UIObjects.UIEqualDistanceConstraintPreviewDimension(
                InteractionWindow.ActiveWindow.RootUIObject,
                dimensionGeometry, p2, target);
            InteractionWindow.ActiveWindow.RootUIObject.Add(res);
            InteractionWindow.ActiveWindow.RootUIObject.AdvanceFocus();
            return res;
        }

        public static void RemoveDimensions()
        {
            List<UIDimension> oldDimensions = new List<UIDimension>();
            if (InteractionWindow.ActiveWindow == null)
            {
                return;
            }
            // Matches by the preview type, so dimensions from every earlier DrawPreviewDimension
            // call are removed together.
            foreach (UIObject uiObject in InteractionWindow.ActiveWindow.RootUIObject.UIObjects)
            {
                if (uiObject is UIObjects.UIEqualDistanceConstraintPreviewDimension)
                {
                    oldDimensions.Add(uiObject as UIDimension);
                }
            }
            // Removal runs in a second pass so the collection enumerated above is not changed
            // during that loop; each removed dimension is also disposed.
            foreach (UIDimension removingDimension in oldDimensions)
            {
                InteractionWindow.ActiveWindow.RootUIObject.Remove(removingDimension);
                removingDimension.Dispose();
            }
        }
    }
}
