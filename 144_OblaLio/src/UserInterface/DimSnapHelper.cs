#region Using directives
using System.Collections.Generic;

using OblaLio.Annotations;
using OblaLio.Geometry;

#endregion
namespace OblaLio.UserInterface
{
    /// <summary>
    /// Narrows dimension pick pools to what the cursor is on in the current state.
    /// </summary>
    internal static class DimSnapHelper
    {
        /// <summary>
        /// Returns the items of the pool whose geometry lies within the hit radius of the window's
        /// current preselection point. With no preselection or no hit radius the pool is returned
        /// as it is.
        /// </summary>
        /// <param name="window">window whose preselection gives the cursor point</param>
        /// <param name="pool">the pick pool to narrow</param>
        /// <param name="hitRadius">hit radius in model units</param>
        public static ICollection<DerivedGeometryPickResult> CurrentStatePickItems(IInteractionWindow window, ICollection<DerivedGeometryPickResult> pool, double? hitRadius)
        {
            if (pool == null || hitRadius == null)
            {
                return pool;
            }

            SelectionHit hit = window.RootContext.PreselectionHit;
            if (hit == null || hit.IsEmpty)
            {
                return pool;
            }

            Point3D cursorPoint = hit.ApproximatePoint;
            List<DerivedGeometryPickResult> items = new List<DerivedGeometryPickResult>();
            foreach (DerivedGeometryPickResult item in pool)
            {
                IBoundedSpatial geometry = item.DimensionSpaceDerivedCurve.GetBoundedGeometry(item.DimensionSpaceDerivedCurveContext, null, true, false);
                if (geometry == null)
                {
                    continue;
                }

                if ((geometry.ProjectPoint(cursorPoint) - cursorPoint).Magnitude <= hitRadius.Value)
                {
                    items.Add(item);
                }
            }

            return items;
        }
    }
}
