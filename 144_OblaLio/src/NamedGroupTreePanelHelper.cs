/*
 * Decides whether a named-group tree panel should rebuild its tree now, skip the rebuild, or defer
 * it. HandleUpdateTreeEvent calls IgnoreUpdateOrDefer, which first applies DoIgnoreUpdate's skip
 * rules: no active window, a hidden panel outside a journal run, ignored selection events, or a
 * drag in progress. If the update is not skipped but the active window's object is null or
 * deleted, a rebuild is queued through the journal manager and the update is reported as handled.
 * The queued call checks every condition again and also returns early if the panel's UpdateCount
 * has changed in the meantime.
 */
using System;
using System.Windows.Forms;
using OblaLio.UserInterface;
using OblaLio.Journal;

namespace OblaLio
{
    internal static class NamedGroupTreePanelHelper
    {
        public static void HandleUpdateTreeEvent<TNamedGroupTreePanelControl>(TNamedGroupTreePanelControl control) where TNamedGroupTreePanelControl : UserControl, INamedGroupTreePanel
        {
            if (control == null)
                return;
            if (!NamedGroupTreePanelHelper.IgnoreUpdateOrDefer<TNamedGroupTreePanelControl>(control))
                control.UpdateTree();
        }

        /// <summary>
        /// True only when there is an active window and its Object is null or deleted; having no
        /// active window counts as not deleted.
        /// </summary>
        private static bool ActiveWindowObjectIsDeleted
        {
            get
            {
                if (InteractionWindow.ActiveWindow == null)
                    return false;
                if (InteractionWindow.ActiveWindow.Object == null)
                    return true;
                if (InteractionWindow.ActiveWindow.Object.IsDeleted)
                    return true;
                return false;
            }
        }

        private static bool IgnoreUpdateOrDefer<TNamedGroupTreePanelControl>(TNamedGroupTreePanelControl control) where TNamedGroupTreePanelControl : UserControl, INamedGroupTreePanel
        {
            if (control == null)
                return true;
            bool result = NamedGroupTreePanelHelper.DoIgnoreUpdate<TNamedGroupTreePanelControl>(control);
            if (!result && NamedGroupTreePanelHelper.ActiveWindowObjectIsDeleted)
            {
                // Snapshot of UpdateCount; if the count differs when the queued call runs, a newer
                // update has happened and the queued rebuild returns without doing anything.
                int formerUpdateCount = control.UpdateCount;
                JournalManager.Instance.JournalBeginInvoke(control, new MethodInvoker(delegate
                {
                    try
                    {
                        if (control.IsDisposed)
                            return;
                        if (control.UpdateCount != formerUpdateCount)
                            return;
                        if (NamedGroupTreePanelHelper.DoIgnoreUpdate<TNamedGroupTreePanelControl>(control))
                            return;
                        if (NamedGroupTreePanelHelper.ActiveWindowObjectIsDeleted)
                            return;
                        control.UpdateTree();
                    }
                    catch (Exception)
                    {
                    }
                }));
                // Returning true stops the caller from rebuilding now, because the rebuild has
                // been queued instead.
                result = true;
            }
            return result;
        }

        private static bool DoIgnoreUpdate<TNamedGroupTreePanelControl>(TNamedGroupTreePanelControl control) where TNamedGroupTreePanelControl : UserControl, INamedGroupTreePanel
        {
            if (InteractionWindow.ActiveWindow == null)
                return true;
            if (!control.Visible && !Session.Current.IsJournalRunning)
                return true;
            if (control.IgnoreSelectionEvent)
                return true;
            IInteractionTool activeTool = InteractionWindow.ActiveWindow.ActiveTool;
            if (activeTool == null)
                return false;
            IDrag interactionHandler = activeTool.InteractionHandler;
            if (interactionHandler != null && interactionHandler.IsDragging)
                return true;
            // When the tool itself is dragging, the update is skipped unless the interaction
            // handler is a TrackTransformHandle whose IsDriven is true.
            IDrag drag = activeTool as IDrag;
            if (drag != null && drag.IsDragging)
            {
                TrackTransformHandle trackTransformHandle = interactionHandler as TrackTransformHandle;
                return trackTransformHandle == null || !trackTransformHandle.IsDriven;
            }
            return false;
        }
    }
}
