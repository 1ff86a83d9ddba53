/*
 * Creates a new drawing sheet for the part behind a window and opens it in a new drawing window.
 * Apply first clears an active sketching datum that holds sketch curves. It then finds the master
 * part through a chain of fallbacks, rebinds it to its component context when needed, and asks
 * DrawingSheetFactory for a default sheet in the master design's drawing. A request for an empty
 * sheet strips the new sheet's format and views. When journalSettings is set,
 * InitializeDetailSettingsCommand is queued for the new window. Callers read the result through
 * CreatedWindow.
 */
using System;
using System.Collections.Generic;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UserInterface;


namespace OblaLio.Commands
{
    public sealed partial class NewDrawingSheetCommand : ICommand
    {
        private IInteractionWindow currentWindow;
        private bool wantEmpty;
        private bool journalSettings;
        private bool autoscaleEmptySheet;
        private IDrawing inDrawing;
        /// <summary>
        /// Reset to null at the start of each Apply, so CreatedWindow reflects only the latest run.
        /// </summary>
        private DrawingWindow createdWindow;

        public static bool Execute(IInteractionWindow currentWindow, IDrawing drawing, bool wantEmpty, bool journalSettings, bool autoscaleEmptySheet)
        {
            return Session.Current.ExecuteCommand(new NewDrawingSheetCommand(currentWindow, drawing, wantEmpty, journalSettings, autoscaleEmptySheet));
        }

        public NewDrawingSheetCommand(IInteractionWindow currentWindow, IDrawing drawing, bool wantEmpty, bool journalSettings, bool autoscaleEmptySheet)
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
            get
            {
                return wantEmpty ? NewDrawingSheetCommandResources.NewEmptyDrawingSheetCommandName :
                    NewDrawingSheetCommandResources.NewDrawingSheetCommandName;
            }
        }

        public void Prepare()
        {
            // No additional prepare of the command is needed.
        }

        public void Apply()
        {

            createdWindow = null;

            //if new Drawing is created, to ensure that we don't have a sketch active
            if (License.Instance.IsSuperSketcherEnabled)
            {
                var activeWindow = InteractionWindow.ActiveWindow;
                if (activeWindow != null)
                {
                    // The datum is cleared only when it already holds at least one sketch curve
                    // container. This step runs before the currentWindow check, so it happens even
                    // when Apply returns right after.
                    var datum = activeWindow.ActiveDatumForSketching;
                    if (datum != null)
                    {
                        if (datum.GetChildren<IDCMSketchCurveContainer>().Count > 0)
                        {
                            activeWindow.ActiveDatumForSketching = null;

                        }
                    }
                }
            }

            if (currentWindow == null)
                return;

            // The master may be anywhere - desktop, transaction part, AssemblyMaster, etc.
            IPart master = null;
            // The master part is looked up in this order: the given drawing's default design root,
            // then the window's root part master, then the root part of the design that owns the
            // window's object. The first non-null result wins; if all three fail, a
            // CommandException is thrown.
            if (inDrawing != null)
            {
                IDesign design = inDrawing.DefaultDesign;
                if (design != null)
                    master = design.RootPart;
            }
            if (master == null)
                master = CurrentPartHelper.GetRootPartMaster(currentWindow);

            if (master == null)
            {
                IDesign design = Design.GetDesign(currentWindow.Object);
                if (design != null)
                    master = design.RootPart;
            }

            if (master == null)
                throw CommandException.Create(Resources.Error);

            // In case an assembly component is active (the master evaluates in the owner), we need to evaluate
            // the master within its context so we get a component relative master.
            if (master.Context.SourceConfiguration != null)
                master = master.Moniker.Resolve(DocManager.GetEvalContext(master.Context.SourceConfiguration.SourceDocument));

            // Sheet creation needs the master's design; without it, Apply returns with no window
            // and no error.
            IDesign masterDesign = Design.GetDesign(master.Context);
            if (masterDesign == null)
                return;

            // The sheet in the active window, if there is one, is handed to the factory as the
            // source sheet.
            IDrawingSheet sourceSheet = DrawingWindowHelper.TryGetSheet(InteractionWindow.ActiveWindow);

            IDrawingSheet drawingSheet = DrawingSheetFactory.CreateDefaultDrawingSheet(Drawing.Drawing.DemandDrawing(masterDesign), master, null, true, null, null, sourceSheet, wantEmpty, autoscaleEmptySheet);
            // For an empty sheet, the format is cleared and every view is deleted. The loop walks
            // a copied list from the end, so deletions work off a fixed snapshot rather than the
            // live Views collection.
            if (wantEmpty == true && drawingSheet != null)
            {
                drawingSheet.SetFormat(null, null, SetFormatOption.CurrentSheet, false, false, false);

                IList<IDrawingView> views = new List<IDrawingView>(drawingSheet.Views);
                for (int i = views.Count - 1; i >= 0; i--)
                    views[i].Delete();
            }

            CreateDrawingWindowInfo info = new CreateDrawingWindowInfo(drawingSheet);
            // createdWindow is assigned here, before the journal step, so the queued delegate can
            // pass it on.
            createdWindow = MainForm.MainFormManager.CreateDrawingWindow(info);
            createdWindow.ZoomExtents();

            if (journalSettings)
            {
                if (drawingSheet != null && createdWindow != null)
                {
                    // Detail settings are applied later through the journal, on the current
                    // window's control, not inside this Apply.
                    JournalManager.Instance.JournalBeginInvoke(currentWindow.ActiveView.Host.Control, delegate
                    {
                        InitializeDetailSettingsCommand.Execute(createdWindow);
                    });
                }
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
