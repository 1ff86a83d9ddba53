/*
 * Finds the section of one body in a view's cross section, and fetches or builds the cached
 * intersection object for that body. TryGetBodySection converts the body to model space and asks
 * the drawing section database for the design section of the view and the info's subject. It then
 * looks up the body's section there. TryGetCrossSectionBodyIntersection first checks the body's
 * section through the info's own TryGetBodySection, then reads or fills the caller's intersection
 * table keyed by the body. Null, deleted or empty inputs fail through TryGetHelper.Failed, which
 * also sets the out value.
 */
#region Using directives

using OblaLio.Collections;

#endregion



namespace OblaLio.Drawing
{
    using System.Drawing;
    using OblaLio.Geometry;
    using OblaLio.UserInterface;

    /// <summary>
    /// Collection of utilities for cross section info
    /// </summary>
    internal static class CrossSectionInfoHelper
    {
        /// <summary> Tries to get a body section for a specific body </summary>
        internal static bool TryGetBodySection(IViewCrossSectionInfo info, INominalBody body, out IBodySection bodySection)
        {
            if (info == null)
            {
                return TryGetHelper.Failed(out bodySection);
            }

            if (body == null || body.IsDeleted)
            {
                return TryGetHelper.Failed(out bodySection);
            }

            IDrawingView view = info.Parent;
            // The deleted check runs before this conversion, so a deleted body fails before any
            // database lookup is made.
            body = DrawingViewHelper.ConvertToModelSpace<INominalBody>(body);
            // DemandResult can give back null or an empty section, and both count as failure.
            IDesignSection dsection = DrawingSectionDatabase.Instance.DemandResult(view, info.Subject);
            if (dsection == null || dsection.IsEmpty)
            {
                return TryGetHelper.Failed(out bodySection);
            }
            
            if (!dsection.TryGetBodySection((IDesignBody)body, out bodySection))
            {
                return TryGetHelper.Failed(out bodySection);
            }

            // A body section can be found but still be empty, so true is returned only with a
            // non-empty section.
            if (bodySection.IsEmpty)
            {
                return TryGetHelper.Failed(out bodySection);
            }
            
            return true;
        }

        /// <summary>
        /// Try to get the cross section body intersection
        /// </summary>
        /// <param name="info">Cross section info</param>
        /// <param name="intersectionTable">Cross section intersection table</param>
        /// <param name="body">Nominal body</param>
        /// <param name="bodyIntersection">cross section intersection</param>
        /// <returns></returns>
        internal static bool TryGetCrossSectionBodyIntersection(IViewCrossSectionInfo info,
            WeakDictionary<INominalBody, ICrossSectionBodyIntersection> intersectionTable, INominalBody body,
            out ICrossSectionBodyIntersection bodyIntersection)
        {
            if (info == null || intersectionTable == null)
            {
                return TryGetHelper.Failed(out bodyIntersection);
            }

            if (body == null || body.IsDeleted)
            {
                return TryGetHelper.Failed(out bodyIntersection);
            }

            IBodySection bodySection;
            // The table is checked only after a non-empty section is confirmed, so no intersection
            // is built for a body the cut misses.
            if (!info.TryGetBodySection(body, out bodySection))
            {
                return TryGetHelper.Failed(out bodyIntersection);
            }

            if (bodySection.IsEmpty)
            {
                return TryGetHelper.Failed(out bodyIntersection);
            }

            // DemandValue returns the entry stored for this body, or runs the delegate to build
            // one from info and the body.
            bodyIntersection = intersectionTable.DemandValue(body,
                delegate (INominalBody thisBody)
                {
                    return new CrossSectionBodyIntersection(info, thisBody);
                }
            );

            // The out value is already assigned here, so a plain false is enough.
            if (bodyIntersection == null)
            {
                return false;
            }

            return true;
        }
    }
}
