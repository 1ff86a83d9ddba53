using System;
using System.Collections.Generic;

using OblaLio.Collections;

namespace OblaLio.UserInterface.Snap
{
    /// <summary>
    /// Enum like object that describes a snap category (the general type of snapping
    /// performed by a particular tool).
    /// </summary>
    public abstract class SnapCategory : IComparable<SnapCategory>
    {
        #region Category-specific code

        // Category for snapping to axes parallel to the cursor
        private class AxisParallel : SnapCategory
        {
            /// <summary>
            /// Each nested category only forwards one flag from the snap settings; the private base
            /// constructor keeps the set of categories closed to this class.
            /// </summary>
            public override bool IsEnabled(SnapSettings snapSettings)
            {
                return snapSettings.SnapAxisParallel;
            }
        }

        // Category for snapping to cylinder instances
        private class CylinderRadius : SnapCategory
        {
            public override bool IsEnabled(SnapSettings snapSettings)
            {
                return snapSettings.SnapCylinderRadius;
            }
        }

        private class FilletRadius : SnapCategory
        {
            public override bool IsEnabled(SnapSettings snapSettings)
            {
                return snapSettings.SnapFilletRadius;
            }
        }

        // Category for snapping to faces parallel to the cursor
        private class FaceParallel : SnapCategory
        {
            public override bool IsEnabled(SnapSettings snapSettings)
            {
                return snapSettings.SnapFaceParallel;
            }
        }

        // Category for snapping to faces parallel in radial rotation
        private class FaceRotateParallel : SnapCategory
        {
            public override bool IsEnabled(SnapSettings snapSettings)
            {
                return snapSettings.SnapFaceRotateParallel;
            }
        }

        // Category for snapping to faces perpendicular in radial rotation
        private class FaceRotatePerpendicular : SnapCategory
        {
            public override bool IsEnabled(SnapSettings snapSettings)
            {
                return snapSettings.SnapFaceRotatePerpendicular;
            }
        }

        /// Category for snapping to edges
        /// <remarks>Note that this is distinct from geometry snap instances, which are too curved to
        /// snap exactly (e.g. splines and ellipses) and are maintained as edge geometry snap candidates.</remarks>
        private class Edge : SnapCategory
        {
            public override bool IsEnabled(SnapSettings snapSettings)
            {
                return snapSettings.SnapEdge;
            }
        }

        private class FaceGeometry : SnapCategory
        {
            public override bool IsEnabled(SnapSettings snapSettings)
            {
                return snapSettings.SnapFaceGeometry;
            }
        }

        private class Endpoint : SnapCategory
        {
            public override bool IsEnabled(SnapSettings snapSettings)
            {
                return snapSettings.SnapEndpoint;
            }
        }

        private class Curve : SnapCategory
        {
            public override bool IsEnabled(SnapSettings snapSettings)
            {
                return snapSettings.SnapCurve;
            }
        }

        private class Midpoint : SnapCategory
        {
            public override bool IsEnabled(SnapSettings snapSettings)
            {
                return snapSettings.SnapMidpoint;
            }
        }

        private class Center : SnapCategory
        {
            public override bool IsEnabled(SnapSettings snapSettings)
            {
                return snapSettings.SnapCenter;
            }
        }

        private class EndpointPerpendicular : SnapCategory
        {
            public override bool IsEnabled(SnapSettings snapSettings)
            {
                return snapSettings.SnapEndpointPerpendicular;
            }
        }

        private class EndpointTangent : SnapCategory
        {
            public override bool IsEnabled(SnapSettings snapSettings)
            {
                return snapSettings.SnapEndpointTangent;
            }
        }

        private class EndpointAngle : SnapCategory
        {
            public override bool IsEnabled(SnapSettings snapSettings)
            {
                return snapSettings.SnapEndpointAngle;
            }
        }

        private class CurveParallel : SnapCategory
        {
            public override bool IsEnabled(SnapSettings snapSettings)
            {
                return snapSettings.SnapCurveParallel;
            }
        }

        private class CurveAngle : SnapCategory
        {
            public override bool IsEnabled(SnapSettings snapSettings)
            {
                return snapSettings.SnapCurveAngle;
            }
        }

        private class Grid : SnapCategory
        {
            /// <summary>
            /// Shift inverts the grid setting, so the result depends on the live key state at each
            /// call, not only on the settings.
            /// </summary>
            public override bool IsEnabled(SnapSettings snapSettings)
            {
                // For the grid snap category, we allow the shift key to toggle the corresponding snap setting.
                // This holds for all tools, allowing a user to temporarily toggle a snap category.

                return ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Shift)
                    ? !snapSettings.SnapGrid
                    : snapSettings.SnapGrid;
            }
        }

        private class GridParallel : SnapCategory
        {
            public override bool IsEnabled(SnapSettings snapSettings)
            {
                return snapSettings.SnapGridParallel;
            }
        }

        private class Intersection : SnapCategory
        {
            public override bool IsEnabled(SnapSettings snapSettings)
            {
                return snapSettings.SnapIntersection;
            }
        }

        /// <summary>
        /// The no-snap category is always enabled whatever the settings.
        /// </summary>
        private class None : SnapCategory
        {
            public override bool IsEnabled(SnapSettings snapSettings)
            {
                return true;
            }
        }

        /// <summary>
        /// A category that is the intersection of two or more other categories.
        /// </summary>
        private class IntersectingSnapCategory : SnapCategory
        {
            /// <summary>
            /// Kept flat and sorted when built through Intersect, which CompareTo relies on when
            /// comparing two intersections.
            /// </summary>
            private readonly SnapCategory[] categories;

            /// <summary>
            /// Creates a collection (intersection) of snap categories.
            /// </summary>
            /// <param name="categories">Categories to intersect.</param>
            public IntersectingSnapCategory(SnapCategory[] categories)
            {
                this.categories = categories;
            }

            public IList<SnapCategory> Categories
            {
                get { return this.categories; }
            }

            /// <summary>
            /// Checks if this snap is enabled according to its member categories.
            /// </summary>
            /// <param name="snapSettings">Preferences for snaps.</param>
            /// <returns>True if any member category is enabled.</returns>
            public override bool IsEnabled(SnapSettings snapSettings)
            {
                // Enabled if any member is enabled; an empty member array yields false.
                foreach (SnapCategory next in this.categories)
                {
                    if (next.IsEnabled(snapSettings))
                        return true;
                }

                return false;
            }
        }

        #endregion

        #region Category definitions

        /// <summary>
        /// Category for snapping to axes parallel to the cursor with tolerance
        /// </summary>
        public static readonly SnapCategory SnapAxisParallel = new AxisParallel();

        /// <summary>
        /// Category for snapping to cylinder radii
        /// </summary>
        public static readonly SnapCategory SnapCylinderRadius = new CylinderRadius();

        /// <summary>
        /// Category for snapping to fillet radii
        /// </summary>
        public static readonly SnapCategory SnapFilletRadius = new FilletRadius();

        /// <summary>
        /// Category for snapping to faces parallel to the cursor
        /// </summary>
        public static readonly SnapCategory SnapFaceParallel = new FaceParallel();

        /// <summary>
        /// Category for snapping to faces parallel in radial rotation
        /// </summary>
        public static readonly SnapCategory SnapFaceRotateParallel = new FaceRotateParallel();

        /// <summary>
        /// Category for snapping to faces perpendicular in radial rotation
        /// </summary>
        public static readonly SnapCategory SnapFaceRotatePerpendicular = new FaceRotatePerpendicular();

        /// <summary>
        /// Category for snapping to edges
        /// <remarks>Note that this is distinct from geometry snap instances, which are too curved to
        /// snap exactly (e.g. splines and ellipses) and are maintained as edge geometry snap candidates.</remarks>
        /// </summary>
        public static readonly SnapCategory SnapEdge = new Edge();

        /// <summary>
        /// Category for snapping to geometry in faces
        /// </summary>
        public static readonly SnapCategory SnapFaceGeometry = new FaceGeometry();

        /// <summary>
        /// Category for snapping to endpoints
        /// </summary>
        public static readonly SnapCategory SnapEndpoint = new Endpoint();

        /// <summary>
        /// Category for snapping to curves
        /// </summary>
        public static readonly SnapCategory SnapCurve = new Curve();

        /// <summary>
        /// Category for snapping to curve midpoints
        /// </summary>
        public static readonly SnapCategory SnapMidpoint = new Midpoint();

        /// <summary>
        /// Category for snapping to circle/arc centers
        /// </summary>
        public static readonly SnapCategory SnapCenter = new Center();

        /// <summary>
        /// Category for snapping to endpoints perpendicular with another curve
        /// </summary>
        public static readonly SnapCategory SnapEndpointPerpendicular = new EndpointPerpendicular();

        /// <summary>
        /// Category for snapping to endpoints tangent with another curve
        /// </summary>
        public static readonly SnapCategory SnapEndpointTangent = new EndpointTangent();

        /// <summary>
        /// Category for snapping to endpoints at an angle from another point
        /// </summary>
        public static readonly SnapCategory SnapEndpointAngle = new EndpointAngle();

        /// <summary>
        /// Category for snapping to curve points parallel with another curve
        /// </summary>
        public static readonly SnapCategory SnapCurveParallel = new CurveParallel();

        /// <summary>
        /// Category for snapping to curve points parallel at an angle with another curve
        /// </summary>
        public static readonly SnapCategory SnapCurveAngle = new CurveAngle();

        /// <summary>
        /// Category for snapping to grid lines/points
        /// </summary>
        public static readonly SnapCategory SnapGrid = new Grid();

        /// <summary>
        /// Category for snapping to parallel grid lines
        /// </summary>
        public static readonly SnapCategory SnapGridParallel = new GridParallel();

        /// <summary>
        /// Category for snapping to intersections between curves
        /// </summary>
        public static readonly SnapCategory SnapIntersection = new Intersection();

        /// <summary>
        /// Category for no snapping
        /// </summary>
        public static readonly SnapCategory SnapNone = new None();

        /// <summary>
        /// Ordering of the various categories. This array is searched to determine
        /// which snap category has the highest precedence between multiple candidates
        /// that snap to the same location.
        /// </summary>
        /// <remarks>
        /// Unlisted values are automatically put equal to the None (and hence low precedence).
        /// </remarks>
        private static readonly IList<SnapCategory> SortOrder = new SnapCategory[] { SnapEndpoint, SnapNone };

        #endregion

        #region SnapCategory implementation

        /// <summary>
        /// Non-public constructor (can't derive).
        /// </summary>
        private SnapCategory() { }

        /// <summary>
        /// Returns the category precedence order for CompareTo purposes.
        /// </summary>
        private int SortIndex
        {
            // Only Endpoint and None are ranked; every other category gets None's index, so those
            // compare as equal to each other and below Endpoint.
            get
            {
                // Reference lookup, because SnapCategory does not override Equals.
                int result = SortOrder.IndexOf(this);
                if (result == -1)
                    result = SortOrder.IndexOf(SnapNone);
                return result;
            }
        }

        /// <summary>
        /// Intersects a collection of categories into a unified category that is true
        /// if any of the member categories is true.
        /// </summary>
        /// <param name="categories">Categories to intersect.</param>
        /// <returns>The intersected category.</returns>
        public static SnapCategory Intersect(ICollection<SnapCategory> categories)
        {
            // Intersect always returns an intersecting category, even for a single input or an
            // empty collection.
            List<SnapCategory> allCategories = new List<SnapCategory>();
            foreach (SnapCategory next in categories)
            {
                // The idea here is to "flatten out" the list of categories. For example
                // intersect(SnapA, intersect(SnapB, SnapC)) -> {SnapA, SnapB, SnapC}. This allows us to avoid
                // creating nested intersecting categories and makes it easier to test for same category.

                IntersectingSnapCategory cat = next as IntersectingSnapCategory;
                if (cat != null)
                    allCategories.AddRange(cat.Categories);
                else
                    allCategories.Add(next);
            }

            // We sort the items so we can remove duplicate items more easily
            allCategories.Sort();

            for (int i = 0; i < allCategories.Count; i++)
            {
                for (int j = i + 1; j < allCategories.Count; j++)
                {
                    // Categories that compare as equal are not always the same object, so the scan
                    // stops at the first one of lower precedence and then removes only exact
                    // references.
                    if (allCategories[i].CompareTo(allCategories[j]) != 0)
                        break;

                    if (object.ReferenceEquals(allCategories[i], allCategories[j]))
                    {
                        allCategories.RemoveAt(j);
                        // Steps back so the element moved into slot j after RemoveAt is still
                        // checked.
                        j--;
                    }
                }
            }

            return new IntersectingSnapCategory(allCategories.ToArray());
        }

        /// <summary>
        /// Compares this category to another category and returns an integer indicating
        /// which has the higher precedence (&lt;0 if this one is higher, 0 if equal, &gt;0 if the
        /// other one is higher).
        /// </summary>
        /// <param name="other">Other snap category.</param>
        /// <returns>An indicator of which category is higher if non-zero, otherwise equal.</returns>
        public int CompareTo(SnapCategory other)
        {
            IntersectingSnapCategory thisCat = this as IntersectingSnapCategory;
            IntersectingSnapCategory otherCat = other as IntersectingSnapCategory;

            // Two intersections compare by their sorted sort indices: the first index held by only
            // one side decides, and that side ranks higher.
            if (thisCat != null && otherCat != null)
            {
                // Compare to combinations of both intersections against each other
                List<int> thisCategoryIndices = new List<int>(CollectionHelper.ConvertAll<SnapCategory, int>(
                    thisCat.Categories,
                    delegate(SnapCategory c) { return c.SortIndex; }));

                List<int> otherCategoryIndices = new List<int>(CollectionHelper.ConvertAll<SnapCategory, int>(
                    otherCat.Categories,
                    delegate(SnapCategory c) { return c.SortIndex; }));

                // If there is an element in one that is not available in the other, then the intersection with
                // the smaller sort index is the higher precedence.
                List<int> allCategoryIndices = new List<int>();
                allCategoryIndices.AddRange(thisCategoryIndices);
                allCategoryIndices.AddRange(otherCategoryIndices);
                allCategoryIndices.Sort();

                for (int i = 0; i < allCategoryIndices.Count; i++)
                {
                    // Membership is by sort index, so two different unlisted categories count as
                    // the same entry.
                    bool thisContains = thisCategoryIndices.Contains(allCategoryIndices[i]);
                    bool otherContains = otherCategoryIndices.Contains(allCategoryIndices[i]);

                    if (thisContains && !otherContains)
                        return -1;

                    if (otherContains && !thisContains)
                        return +1;
                }

                // Both contain the exact same categories, so they're equal
                return 0;
            }
            else if (thisCat != null)
            {
                // Compare all items in the vector against the other one and return the first comparison that's
                // not zero
                for (int i = 0; i < thisCat.Categories.Count; i++)
                {
                    // A mixed comparison returns the first member that differs from the plain
                    // category; zero if all compare as equal.
                    int result = thisCat.Categories[i].CompareTo(other);
                    if (result != 0)
                        return result;
                }

                return 0;
            }
            else if (otherCat != null)
            {
                for (int i = 0; i < otherCat.Categories.Count; i++)
                {
                    // Mirror of the branch above, with the plain category on the left side.
                    int result = CompareTo(otherCat.Categories[i]);
                    if (result != 0)
                        return result;
                }

                return 0;
            }
            else
            {
                // Just compare based on sort order
                return SortIndex.CompareTo(other.SortIndex);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this snap category is allowed in the specified snap settings.
        /// </summary>
        /// <param name="snapSettings">Snap settings.</param>
        /// <returns>True if this snap category is allowed, false otherwise.</returns>
        public abstract bool IsEnabled(SnapSettings snapSettings);

        #endregion
    }
}
