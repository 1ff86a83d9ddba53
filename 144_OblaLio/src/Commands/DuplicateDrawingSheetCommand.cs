/*
 * Duplicates the drawing sheet shown in a window by copying that window's root context through the
 * system clipboard and pasting it back, then opens the copy in a new drawing window. Apply first
 * saves every format on the clipboard and then does the copy and placement. A finally block writes
 * the saved formats back, so the user's clipboard is restored on success, on an early return or on
 * an exception. After placement, Apply raises the usage counts of the orientations and
 * cross-sections that the copied views refer to. CreatedWindow exposes the opened window once
 * Apply has finished.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Properties;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    public sealed partial class DuplicateDrawingSheetCommand : ICommand
    {
        private IInteractionWindow currentWindow;
        private bool wantEmpty;
        private bool journalSettings;
        private bool autoscaleEmptySheet;
        private IDrawing inDrawing;
        /// <summary>
        /// Set only at the very end of a successful Apply; any early return leaves it unset, so
        /// CreatedWindow returns null.
        /// </summary>
        private DrawingWindow createdWindow;

        public static bool Execute(IInteractionWindow currentWindow, IDrawing drawing, bool wantEmpty, bool journalSettings, bool autoscaleEmptySheet)
        {
            return Session.Current.ExecuteCommand(new DuplicateDrawingSheetCommand(currentWindow, drawing, wantEmpty, journalSettings, autoscaleEmptySheet));
        }

        public DuplicateDrawingSheetCommand(IInteractionWindow currentWindow, IDrawing drawing, bool wantEmpty, bool journalSettings, bool autoscaleEmptySheet)
        {
            this.currentWindow = currentWindow;
            this.inDrawing = drawing;
            this.wantEmpty = wantEmpty;
            this.journalSettings = journalSettings;
            this.autoscaleEmptySheet = autoscaleEmptySheet;
        }

        public IInteractionWindow CreatedWindow
        {
            get { return createdWindow; }
        }

        #region ICommand Members

        public string Name
        {
            get { return Resources.DuplicateDrawingSheetCommandName; }
        }

        public void Prepare()
        {
            // No additional prepare of the command is needed.
        }

        public void Apply()
        {
            // This return comes before the try block, so without a window the clipboard is neither
            // saved nor rewritten.
            if (currentWindow == null)
                return;

            // Snapshot of the clipboard keyed by format name. It is filled before the copy
            // overwrites the clipboard and is replayed in the finally block.
            Dictionary<string, object> dataObjectDictionary = new Dictionary<string, object>();
            try
            {
                IDataObject dataObject = Clipboard.GetDataObject();
                foreach (string format in dataObject.GetFormats())
                    dataObjectDictionary.Add(format, dataObject.GetData(format));

                // Puts the window's root context onto the clipboard, replacing the saved contents;
                // the next call reads it back as placeable definitions.
                ClipboardHelper.Copy(currentWindow.RootContext, false, null);

                ICollection<object> dwsDefs = ClipboardHelper.GetObjectsFromClipboard(false);
                // Only goes on when the copied content is a drawing sheet definition; otherwise
                // the finally block still restores the clipboard.
                if (dwsDefs.Count == 0 || !(dwsDefs.GetFirstMember() is DefinitionClipboardWrapper<IDrawingSheetDef>))
                    return;

                SelectionPoint selectionPoint = ((IHasRootContext)currentWindow).RootContext.SingleSelectionPoint;

                // Pastes the definitions at the context's single selection point; an empty result
                // means nothing was created.
                ICollection<IEvaluation> placement = ClipboardHelper.PlaceObjects(currentWindow, dwsDefs, selectionPoint, false);
                if (placement.Count == 0)
                    return;

                IDrawingSheet newSheet = placement.GetFirstMember() as IDrawingSheet;
                if (newSheet == null)
                    return;

                // Loop through existing views to determine what orientations are used
                // Note: Would like to avoid this, as the information is already in the Views,
                // but cannot accommodate the way we store this, also need to do the same for cross-sections
                // as in the future, they won't be Drawing Only objects.  Unfortunately, have to iterate 
                // because optimization for orientations instances doesn't even exist in Pebbles
                IDrawing parentDrawing = newSheet.Parent;
                // Copies of the parent drawing's orientation and cross-section children, searched
                // once for each copied view below.
                List<IOrientationElement> orientationList = new List<IOrientationElement>(parentDrawing.GetChildren<IOrientationElement>());
                List<ICrossSectionInfo> csList = new List<ICrossSectionInfo>(parentDrawing.GetChildren<ICrossSectionInfo>());

                // For each view, at most one orientation and one cross-section have their
                // definition's usage count raised, since both inner loops stop at the first match.
                // For example, two copied views that share one orientation raise that
                // orientation's count by two.
                foreach (IDrawingView drawingView in newSheet.Views)
                {
                    IOrientationElement viewElement = drawingView.Definition.Orientation.Resolve(drawingView.Context);
                    foreach (IOrientationElement el in orientationList)
                    {
                        if (el == viewElement)
                        {
                            ((IUsageCounted) (el.Definition)).UsageCount.Increment();
                            break;
                        }
                    }

                    foreach (ICrossSectionInfo info in csList)
                    {
                        IViewCrossSectionInfo csi = drawingView.GetViewCrossSectionInfo(info);
                        // A cross-section counts only if the view's info for it is alive and is
                        // parented by this very view, compared by reference.
                        if (NominalHelper.IsAlive(csi) && (object) csi.Parent == (object) drawingView)
                        {
                            ((IUsageCounted) (info.Definition)).UsageCount.Increment();
                            break;
                        }
                    }
                }

                // The new window shows the pasted sheet and is zoomed to fit before it is stored
                // for CreatedWindow.
                DrawingWindow dw = MainForm.MainFormManager.CreateDrawingWindow(new CreateDrawingWindowInfo(newSheet));
                dw.ZoomExtents();
                createdWindow = dw;
            }
            finally
            {
                // Replays every saved format into a new DataObject so that the clipboard again
                // holds what it held before Apply ran.
                DataObject wrapper = new DataObject();
                foreach (string s in dataObjectDictionary.Keys)
                    wrapper.SetData(s, dataObjectDictionary[s]);
                Clipboard.SetDataObject(wrapper);
            }
        }

        public void Complete()
        {
            // Since this isn't a modeless command, we do not need to implement Complete()
        }

        public void Finally(bool succeeded)
        {
            // We don't have to clean up after ourselves, so there is
            // no implementation of Finally().
        }

        public bool IsAborted
        {
            get { return false; }
        }

        #endregion
    }
}
