using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Reads the named views (view states) stored under a part or drawing sheet.
    /// </summary>
    public static class NamedViewHelper
    {
        /// <summary>
        /// Returns the views stored under the root, in their stored order. A root that stores none
        /// shows the standard views; those are stored first (non-custom, under their journalled
        /// names, with the shortcuts the view list gives them), so that a view added or changed
        /// beside them keeps the standard ones in the list.
        /// </summary>
        public static IList<INamedView> GetOrCreateViews(IEvaluation root, bool isDrawing)
        {
            var views = root.GetChildren<INamedView>();
            if (views.Count > 0)
                return views;

            foreach (var projectionView in NamedProjectionView.GetOrCreateApplicableViews(root, isDrawing))
            {
                var view = NamedView.Create(root, projectionView.JournalledName, null, false, false, false, false, null, null);
                if (view != null)
                    view.Shortcut = projectionView.Shortcut;
            }

            return root.GetChildren<INamedView>();
        }
    }
}
