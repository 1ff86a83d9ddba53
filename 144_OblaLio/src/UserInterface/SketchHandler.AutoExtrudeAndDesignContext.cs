namespace OblaLio.UserInterface
{
    public abstract partial class SketchHandler
    {
        /// <summary>
        /// A new auto-extrude dimension of this handler (at its default height); the sketch handlers
        /// add it to their auto-extrude dimensions or to the window.
        /// </summary>
        protected UIDimension CreateAutoExtrudeDimension()
        {
            return new AutoExtrudeDimension(this);
        }

        /// <summary>
        /// The 3D tools work in a design context: a drawing window whose active context is the
        /// sheet's own is switched to the design context of the sheet's first view that has one.
        /// </summary>
        public static void DemandDesignContextFor3DTools(IInteractionWindow window)
        {
            var drawingWindow = window as OblaLio.Drawing.DrawingWindow;
            if (drawingWindow == null || drawingWindow.GetActiveContext<IDesignContext>() != null || drawingWindow.SheetContext == null)
                return;

            foreach (OblaLio.Drawing.IDrawingSheetDesignContext designContext in drawingWindow.SheetContext.DesignContexts)
            {
                drawingWindow.ActiveContext = designContext;
                return;
            }
        }
    }
}
