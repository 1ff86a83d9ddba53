using OblaLio.Collections;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;

namespace OblaLio.Sketch
{
    /// <summary>
    /// A set of boundaries that must all be satisfied at once by a single drag translation.
    /// </summary>
    public class DragBoundarySet : Set<DragBoundary>
    {
        public Vector Evaluate(Vector translation)
        {
            if (base.Count == 0)
            {
                return translation;
            }
            using (IEnumerator<DragBoundary> enumerator = base.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    DragBoundary dragBoundary = enumerator.Current;
                    Vector vector = dragBoundary.Evaluate(translation);
                    // The first boundary that changes the translation decides the result. Later
                    // boundaries are only checked against that clamped vector.
                    if (vector != translation)
                    {
                        using (IEnumerator<DragBoundary> enumerator2 = base.GetEnumerator())
                        {
                            while (enumerator2.MoveNext())
                            {
                                DragBoundary dragBoundary2 = enumerator2.Current;
                                // The clamped vector still breaks a second boundary, so the corner
                                // where the two boundary curves meet is used.
                                if (dragBoundary2 != dragBoundary && dragBoundary2.Evaluate(vector) != vector)
                                {
                                    ParamPoint paramPoint = dragBoundary.GetViolatedParamPoint(vector);
                                    ParamPoint paramPoint2 = dragBoundary2.GetViolatedParamPoint(vector);
                                    if (paramPoint != null && paramPoint2 != null)
                                    {
                                        if (dragBoundary.StartPoint != dragBoundary2.StartPoint)
                                        {
                                            // Each boundary measures from its own start point. The
                                            // second curve is shifted by the difference so that
                                            // both curves share one frame before they are
                                            // intersected.
                                            Matrix trans = Matrix.CreateTranslation(dragBoundary.StartPoint - dragBoundary2.StartPoint);
                                            paramPoint2.TrimmedCurveOwner = TrimmedCurve.Create(paramPoint2.TrimmedCurveOwner, trans);
                                        }
                                        IIntersectionPoint intersectionPoint = TrimHelper.Intersect(paramPoint, paramPoint2);
                                        if (intersectionPoint == null)
                                        {
                                            // If the curves don't intersect, a clamp by the second
                                            // boundary is accepted only when the first boundary
                                            // leaves it unchanged; otherwise the conflict cannot
                                            // be resolved here and an exception is thrown.
                                            Vector vector2 = dragBoundary2.Evaluate(vector);
                                            if (dragBoundary.Evaluate(vector2) == vector2)
                                            {
                                                return vector2;
                                            }
                                            throw new Exception();
                                        }
                                        else
                                        {
                                            return intersectionPoint.Point - dragBoundary.StartPoint;
                                        }
                                    }
                                }
                            }
                        }
                        return vector;
                    }
                }
            }
            return translation;
        }

        public List<Point3D[]> GetPolyline(int quality, Vector translation)
        {
            List<Point3D[]> list = new List<Point3D[]>();
            using (IEnumerator<DragBoundary> enumerator = base.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Point3D[] polyline = enumerator.Current.GetPolyline(quality, translation);
                    if (polyline.Length != 0)
                    {
                        list.Add(polyline);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Null is ignored, and a boundary equal to one already in the set is not added again.
        /// </summary>
        public new void Add(DragBoundary dragBoundary)
        {
            if (dragBoundary == null)
            {
                return;
            }
            if (base.Count <= 0 || CollectionHelper.TestAll<DragBoundary>(this, new Converter<DragBoundary, bool>(dragBoundary.Equals)) == false)
            {
                base.Add(dragBoundary);
            }
        }
    }
}
