#region Using directives

using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;

#endregion

namespace OblaLio.Modeler
{
    /// <summary>
    /// Treats a group of bounded items as one spatial object: the bounding box is a union,
    /// projection takes the nearest item, and containment is true if any item contains the point.
    /// </summary>
    public class BoundedSpatialCollection: IBoundedSpatialWithExtremePointsAndSpan
    {
        private LazyList<IBoundedSpatial> items;

        /// <summary>
        /// Groups <paramref name="items"/> into one spatial object.
        /// </summary>
        public BoundedSpatialCollection(IEnumerable<IBoundedSpatial> items)
        {
            this.items = new LazyList<IBoundedSpatial>(items);
        }

        #region IHasExtremePoints Members

        /// <summary>
        /// Finds in a specified direction <paramref name="dir1"/>.
        /// </summary>
        /// <param name="dir1">The dir1.</param>
        /// <param name="dir2">The dir2.</param>
        /// <param name="dir3">The dir3.</param>
        /// <param name="extremePoint">The extreme point.</param>
        /// <returns>
        /// True if an extreme point could be found (all extreme points can be substituted in the
        /// degenerated cases when more than one extreme point is in the specified direction)
        /// </returns>
        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            return TryGetExtremePoint(dir1, dir2, dir3, ModelerBehavior.Default, out extremePoint);
        }

        /// <summary>
        /// Finds in a specified direction <paramref name="dir1"/>.
        /// </summary>
        /// <param name="dir1"></param>
        /// <param name="dir2"></param>
        /// <param name="dir3"></param>
        /// <param name="modelerBehavior"></param>
        /// <param name="extremePoint"></param>
        /// <returns>
        /// True if an extreme point could be found (all extreme points can be substituted in the
        /// degenerated cases when more than one extreme point is in the specified direction)
        /// </returns>
        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
        {
            // The extreme point search is delegated over all items with the caller's modeler
            // behavior.
            return BoundedSpatialHelper.TryGetExtremePoint(items.List, dir1, dir2, dir3, modelerBehavior,
                out extremePoint);
        }

        #endregion

        #region IBoundedSpatialWithSpan Members

        /// <summary>
        /// Finds the closest location (span) on this <paramref name="IBounded"/> from another <see cref="IBounded"/>.
        /// </summary>
        /// <param name="otherBounded">The other bounded.</param>
        /// <param name="pOnThis">The p on this.</param>
        /// <param name="pOnOther">The p on other.</param>
        /// <param name="dist">The dist.</param>
        /// <returns>True if a non-trivial span can be found.</returns>
        public bool TryGetClosestSpan(IBoundedSpatial otherBounded, out Point3D pOnThis, out Point3D pOnOther, out double dist)
        {
            // Span lookup is not supported for collections, so it always reports failure with
            // undefined points and a distance of zero.
            pOnThis = Point3D.UnDefined;
            pOnOther = Point3D.UnDefined;
            dist = 0.0;
            return false;
        }

        #endregion

        #region IBounded Members

        /// <summary>
        /// Gets the bounding box.
        /// </summary>
        /// <param name="transf">The transf.</param>
        /// <returns></returns>
        public Box GetBoundingBox(Matrix transf)
        {
            // Starts from an empty box, so an empty collection yields Box.Empty.
            Box result = Box.Empty;
            foreach (IBoundedSpatial bounded in items)
            {
                result += bounded.GetBoundingBox(transf);
            }
            return result;
        }

        #endregion

        #region ISpatial Members

        /// <summary>
        /// Projects a point onto the current spatial object find the point on the current object
        /// closest to the given point
        /// </summary>
        /// <param name="point"></param>
        /// <returns>The projected point</returns>
        public Point3D ProjectPoint(Point3D point)
        {
            // Nullable values tell "no item seen yet" apart from a real distance of zero.
            Point3D? best = null;
            double? bestDist = null;
            foreach (IBoundedSpatial item in items)
            {
                Point3D p = item.ProjectPoint(point);
                double dist = (point - p).Magnitude;
                // A strict less-than keeps the first item on ties.
                if (!bestDist.HasValue || dist < bestDist.Value)
                {
                    bestDist = dist;
                    best = p;
                }
            }
            if (best.HasValue)
                return best.Value;
            // With no items, the input point is returned unchanged.
            return point;
        }

        /// <summary>
        /// Contains points
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public bool ContainsPoint(Point3D point)
        {
            foreach (IBoundedSpatial item in items)
            {
                if (item.ContainsPoint(point)) return true;
            }
            return false;
        }


        #endregion
    }
}
