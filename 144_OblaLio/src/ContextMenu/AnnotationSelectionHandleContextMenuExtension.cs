/*
 * Hands the context menu for an annotation selection handle on to another menu extension, but only
 * when there is an active interaction window and exactly one selection handle is selected. If the
 * handle's parent is a table, the event target becomes that table and the table's extension builds
 * the menu. Otherwise the extension registered for IEvaluation builds it.
 */
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio.ContextMenu
{
    [Extension(typeof(IAnnotationSelectionHandle))]
    internal class AnnotationSelectionHandleContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            var handle = e.Target as IAnnotationSelectionHandle;
            while (handle != null)
            {
                IInteractionWindow iw = InteractionWindow.ActiveWindow;
                if (iw == null)
                {
                    return;
                }
                int count = ListHelper.Filter<IEvaluation, IAnnotationSelectionHandle>(iw.RootContext.Selection).Count;
                if (count != 1)
                {
                    return;
                }
                IAnnotation parent = handle.Parent;
                if (parent is ITable)
                {
                    IObjectContextMenu item = MenuManager.Instance.GetExtension(parent);
                    e.Target = parent;
                    item.MenuOpening(e);
                    return;
                }
                MenuManager.Instance.GetExtension(typeof(IEvaluation)).MenuOpening(e);
                return;
            }
        }
    }
}
