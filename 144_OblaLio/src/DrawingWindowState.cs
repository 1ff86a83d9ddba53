/*
 * Records a drawing window's sheet, home views and shared view state, so CreateWindow can open a
 * drawing window on the same sheet and replay that state.
 */
using System;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio
{
    [Serializable]
    internal class DrawingWindowState : WindowState
    {
        #region state

        private readonly IMoniker<IDrawingSheet> sheetMoniker;
        private readonly Projection[] homeViews;

        #endregion

        protected DrawingWindowState() { }

        public DrawingWindowState(DrawingWindow window)
            : base(window)
        {
            IDrawingSheetContext context = window.GetActiveContext<IDrawingSheetContext>();
            // The active context must also be a sheet-bound context, or this cast throws.
            sheetMoniker = ((IContextWithinDrawingSheet)context).Sheet.Moniker;
            homeViews = window.HomeViews;
        }

        public override IInteractionWindow CreateWindow(IEvalContext context)
        {
            DrawingWindow window = MainForm.MainFormManager.CreateDrawingWindow(sheetMoniker, context, PersistentId);
            ApplyWindowState(window);
            
            // Null or empty saved home views leave the new window's defaults.
            if (homeViews != null && homeViews.Length > 0)
                window.SetHomeViews(homeViews);
            return window;
        }
        public IMoniker<IDrawingSheet> SheetMoniker { get { return sheetMoniker; } }
    }
}
