using OblaLio.UserInterface;

namespace OblaLio.Commands.Scripting
{
    /// <summary>
    /// The pick context of a selected object, for script writers that record picks of several
    /// objects with one ray, pixel size and hit radius.
    /// </summary>
    public static class SelectionInfoHelper
    {
        /// <summary>
        /// The selection info the object was picked with in the active window; when it is not among
        /// the picked points, a single click along the active view's cursor ray.
        /// </summary>
        public static ISelectionInfo GetSelectionInfo(IEvaluation eval)
        {
            var selection = (IHasSelection)((IHasRootContext)InteractionWindow.ActiveWindow).RootContext;
            foreach (SelectionPoint point in selection.SelectionPoints)
            {
                if (point.Target == eval && point.SelectionInfo != null)
                    return point.SelectionInfo;
            }
            ICursorRay cursorRay = ((IHostWindow)InteractionWindow.ActiveWindow).ActiveView.CursorRay;
            return new SelectionInfo(ClickType.Single, cursorRay.Ray, cursorRay.PixelSize, cursorRay.HitRadius);
        }
    }
}
