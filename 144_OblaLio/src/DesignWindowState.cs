/*
 * Captures a design window's view state, root part and current part so the window can later be
 * rebuilt. The constructor records monikers and home views from a live window. CreateWindow opens
 * a new design window for the root part and replays the shared state, then selects the saved
 * current part once the window finishes loading.
 */
using System;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio
{
    [Serializable]
    internal class DesignWindowState : WindowState
    {
        protected DesignWindowState() { }
        readonly IMoniker<IPart> rootPartMoniker;
        readonly IMoniker<IPart> currentPartMoniker;
        readonly Projection[] homeViewsFirstAngle;
        readonly Projection[] homeViewsThirdAngle;

        public DesignWindowState(DesignWindow window)
            : base(window)
        {
            rootPartMoniker = window.RootPart.Moniker;
            IDesignContext designContext = window.GetActiveContext<IDesignContext>();
            currentPartMoniker = designContext.CurrentPart.Moniker;
            homeViewsFirstAngle = window.FirstAngleViews;
            homeViewsThirdAngle = window.ThirdAngleViews;
        }
        
        public override IInteractionWindow CreateWindow(IEvalContext context)
        {
            DesignWindow window;
            // Window creation, the shared state and the home views are all applied inside this one
            // block.
            using (new GraphicsWindow.WindowCreationUndoBlock())
            {
                window = MainForm.MainFormManager.CreateDesignWindow(rootPartMoniker, context, PersistentId);
                ApplyWindowState(window);

                // Missing or empty saved views leave the new window's own home views in place.
                if (homeViewsFirstAngle != null && homeViewsFirstAngle.Length > 0)
                {
                    window.SetFirstAngleViews(homeViewsFirstAngle);
                }
                if (homeViewsThirdAngle != null && homeViewsThirdAngle.Length > 0)
                {
                    window.SetThirdAngleViews(homeViewsThirdAngle);
                }
            }

            // The current part is restored only after the window completes. If its moniker no
            // longer resolves, the window keeps whatever current part it started with.
            window.WhenCompleted(a =>
            {
                IDesignContext designContext = window.GetActiveContext<IDesignContext>();
                IPart currentPart = currentPartMoniker.Resolve(context);
                if (currentPart != null)
                {
                    designContext.CurrentPart = currentPart;

                    if (LegacyBehavior.IsLegacy(1.295) && UserSettings.Default.LightweightAssemblies)
                    {
                        PartHelper.CompletePart(currentPart, false);
                    }
                }
            });
            return window;
        }
    }
}
