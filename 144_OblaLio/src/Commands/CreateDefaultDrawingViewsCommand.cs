/*
 * Fills an empty drawing sheet with default views of its document's default design.
 * CreateViewsIfNecessary checks that the window is a drawing window whose sheet has no views and
 * whose design has a root part, then hands off to JournalInvoke. JournalInvoke schedules Execute
 * through the journal manager against the active view's host control, and Execute runs a new
 * command instance through the current session. The session then drives Apply, which sets the
 * sheet scale and adds the views. Prepare, Complete and Finally do nothing, and IsAborted is
 * always false.
 */
using System.Windows.Forms;
using OblaLio.Drawing;
using OblaLio.Journal;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    internal class CreateDefaultDrawingViewsCommand : ICommand
    {
        /// <summary>
        /// Returns without effect if the window is not a DrawingWindow, has no sheet, already has
        /// one or more views, or has no default design or root part. Each path through the loop
        /// body returns on the first pass.
        /// </summary>
        public static void CreateViewsIfNecessary(IInteractionWindow window)
        {
            while(true)
            {
                DrawingWindow dWindow = window as DrawingWindow;
                if(dWindow == null)
                {
                    return;
                }

                IDrawingSheet sheet = dWindow.Sheet;
                if(sheet == null)
                {
                    return;
                }

                // The views are counted in full, but only zero versus non-zero matters here.
                int viewCount = System.Linq.Enumerable.Count(sheet.Views);
                if (viewCount > 0)
                {
                    return;
                }
                IDesign design = sheet.Parent.DefaultDesign;
                if (design == null || design.RootPart == null)
                {
                    return;
                }

                CreateDefaultDrawingViewsCommand.JournalInvoke(dWindow);
                return;
            }
        }

        public static void JournalInvoke(DrawingWindow window)
        {
            while(true)
            {
                if(window == null)
                {
                    return;
                }

                GraphicsScene scene = window.ActiveView;
			    if(scene == null)
                {
                    return;
                }

                // The delegate checks IsDisposed because it may run after the scene has been
                // closed, and Execute would then act on a dead view.
                JournalManager.Instance.JournalBeginInvoke(scene.Host.Control, new MethodInvoker(delegate
                {
                    if(!scene.IsDisposed)
                    {
                        Execute(window);
                    }
                }));
                return;
            }
        }

        private static void Execute(DrawingWindow window)
        {
            Session.Current.ExecuteCommand(new CreateDefaultDrawingViewsCommand(window));
        }

        public CreateDefaultDrawingViewsCommand(DrawingWindow drawingWindow)
        {
            this.drawingWindow = drawingWindow;
        }

        public string Name
        {
            get
            {
                return Resources.CreateDefaultDrawingViews;
            }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            while(true)
            {
                // The design is checked again because the session runs Apply later than the check
                // in CreateViewsIfNecessary. If it is gone, a CommandException with an empty
                // message is thrown.
                IDesign design = drawingWindow.Sheet.Parent.DefaultDesign;
                if (design != null && design.RootPart != null)
                {
                    double estimatedScale, initialSheetScale;
                    bool needsCloserLook;
					// Only estimatedScale is used below; initialSheetScale and needsCloserLook are
					// computed but ignored.
					DrawingSheetFactory.EstimateASheetScale(drawingWindow.Sheet.Parent, design.RootPart, drawingWindow.Sheet.Width, drawingWindow.Sheet.Height, out estimatedScale, out initialSheetScale, out needsCloserLook);

                    // With autoscale on, the estimate from the sheet size is used; otherwise the
                    // fixed default scale from the user settings applies.
                    if (UserSettings.Default.AutoscaleDrawingOption)
                    {
                        drawingWindow.Sheet.Scale = estimatedScale;
                    }
                    else
                    {
                        drawingWindow.Sheet.Scale = UserSettings.Default.DefaultDrawingScaleOption;
                    }

                    // The scale is assigned before the views are added to the sheet.
                    DrawingSheetFactory.ThrowInSomeViews(drawingWindow.Sheet, design.RootPart);

                    return;
                }

                throw CommandException.Create(string.Empty);
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Set once in the constructor. Apply dereferences its Sheet and Sheet.Parent without
        /// checks, so both must be non-null by then.
        /// </summary>
        private readonly DrawingWindow drawingWindow;
    }
}
