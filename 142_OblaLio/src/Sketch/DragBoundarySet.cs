/*
 * Combines several drag boundaries on one dragged translation and collects their outlines for
 * display. Evaluate applies the first boundary that changes the translation. If another boundary
 * would then also change it, Evaluate moves to where the two curves intersect, working in the
 * first boundary's StartPoint frame. Add keeps null and boundaries that are equal by value out of
 * the set.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;

namespace OblaLio.Sketch
{
    public class DragBoundarySet : Set<DragBoundary>
    {
        /// <summary>
        /// Handles at most two active boundaries: the first one that clamps, and the first other
        /// one that rejects its result. Once a value is returned, later boundaries are not
        /// consulted.
        /// </summary>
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
                    Vector clamped = dragBoundary.Evaluate(translation);
                    if (clamped != translation)
                    {
                        using (IEnumerator<DragBoundary> otherEnumerator = base.GetEnumerator())
                        {
                            while (otherEnumerator.MoveNext())
                            {
                                DragBoundary otherBoundary = otherEnumerator.Current;
                                // The reference comparison skips the boundary itself. Another
                                // boundary counts as conflicting when it would move the already
                                // clamped translation.
                                if (otherBoundary != dragBoundary && otherBoundary.Evaluate(clamped) != clamped)
                                {
                                    ParamPoint paramPoint = dragBoundary.GetViolatedParamPoint(clamped);
                                    ParamPoint otherParamPoint = otherBoundary.GetViolatedParamPoint(clamped);
                                    // If either boundary has no curve containing the clamped
                                    // point, the search moves on to the next other boundary.
                                    if (paramPoint != null && otherParamPoint != null)
                                    {
                                        // Each boundary measures translations from its own start
                                        // point, so the other curve is shifted by the difference
                                        // to bring both curves into the first boundary's frame
                                        // before intersecting. The ParamPoint is a new object, so
                                        // the boundary's stored curve list is untouched.
                                        if (dragBoundary.StartPoint != otherBoundary.StartPoint)
                                        {
                                            Matrix trans = Matrix.CreateTranslation(dragBoundary.StartPoint - otherBoundary.StartPoint);
                                            otherParamPoint.TrimmedCurveOwner = TrimmedCurve.Create(otherParamPoint.TrimmedCurveOwner, trans);
                                        }
                                        IIntersectionPoint intersectionPoint = TrimHelper.Intersect(paramPoint, otherParamPoint);
                                        // Without an intersection, the other boundary's clamp is
                                        // accepted only if the first boundary leaves it unchanged.
                                        if (intersectionPoint == null)
                                        {
                                            Vector otherClamped = otherBoundary.Evaluate(clamped);
                                            if (dragBoundary.Evaluate(otherClamped) == otherClamped)
                                            {
                                                return otherClamped;
                                            }
                                            throw new Exception();
                                        }
                                        else
                                        {
                                            // The intersection is an absolute point, so
                                            // subtracting the first boundary's start turns it back
                                            // into a translation.
                                            return intersectionPoint.Point - dragBoundary.StartPoint;
                                        }
                                    }
                                }
                            }
                        }
                        return clamped;
                    }
                }
            }
            return translation;
        }

        /// <summary>
        /// Boundaries whose clamped point lies on none of their curves add nothing, so the list may
        /// be empty.
        /// </summary>
        public List<Point3D[]> GetPolyline(int quality, Vector translation)
        {
            List<Point3D[]> polylines = new List<Point3D[]>();
            using (IEnumerator<DragBoundary> enumerator = base.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Point3D[] polyline = enumerator.Current.GetPolyline(quality, translation);
                    if (polyline.Length != 0)
                    {
                        polylines.Add(polyline);
                    }
                }
            }
            return polylines;
        }

        /// <summary>
        /// Because this hides rather than overrides the base Add, the null and duplicate checks run
        /// only when it is called through a DragBoundarySet reference. Duplicates are judged by
        /// DragBoundary.Equals, passed to CollectionHelper.TestAll over the current members.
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
