/*
 * Finds the named projection views for an evaluation and matches an orientation against them.
 * GetNamedViews returns either the master part's views keyed by name or the initial views, and
 * outputs the evaluation context those views are read in. TryGetNamedProjectionView walks those
 * views, gets each projection in that context, and returns the first that matches the orientation.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public class WindowViewHelper
    {
        #region Named View
        public static bool TryGetNamedProjectionView(IEvaluation eval, Matrix orientation,
            out IEvalContext evalContext, out NamedProjectionView namedProjectionView)
        {
            // The first match in dictionary enumeration order wins; a view whose projection is
            // null is skipped.
            foreach (NamedProjectionView projView in GetNamedViews(eval, out evalContext).Values)
            {
                Matrix projection = projView.GetProjection(evalContext);
                if (projection != null && NamedProjectionView.IsSameProjection(projection, orientation))
                {
                    namedProjectionView = projView;
                    return true;
                }
            }
            return TryGetHelper.Failed(out evalContext, out namedProjectionView);
        }

        public static IDictionary<string, NamedProjectionView> GetNamedViews(IEvaluation eval, out IEvalContext evalContext)
        {
            // For a part, views are keyed by Name: null entries are skipped, and a later view with
            // a duplicate name replaces the earlier one.
            IPart part = Occurrence.GetMaster(eval as IPart);
            if (part != null)
            {
                evalContext = part.Context;
                IList<NamedProjectionView> projectionViews = NamedProjectionView.GetAllProjectionViews(part);
                Dictionary<string, NamedProjectionView> dictionary = new Dictionary<string, NamedProjectionView>();
                foreach (NamedProjectionView projectionView in projectionViews)
                {
                    if (projectionView != null)
                        dictionary[projectionView.Name] = projectionView;
                }
                return dictionary;
            }
            else
            {
                // Otherwise the initial views are returned, with eval's context, or a null context
                // when eval is null.
                evalContext = eval == null ? null : eval.Context;
                return NamedProjectionView.InitialProjectionViews;
            }
        }
        #endregion
    }
}
