namespace OblaLio.UserInterface
{
    /// <summary>
    /// A throwaway copy of the window (a dummy window: it draws nothing of its own), in which a
    /// stored selection can be replayed to read a value without touching this window's selection
    /// or tool. This window's active view is kept aside while the copy lives and put back after.
    /// </summary>
    public abstract partial class GraphicsWindow
    {
        public GraphicsWindow CreateDummyWindow()
        {
            preDummyWindowActiveView = ActiveView;
            GraphicsWindow dummyWindow = Clone();
            dummyWindow.Initialize(false, false, false);
            return dummyWindow;
        }

        /// <summary>
        /// Puts back the active view kept by CreateDummyWindow (nothing when none was kept).
        /// </summary>
        public void RestorePreDummyWindowActiveView()
        {
            if (preDummyWindowActiveView == null)
                return;

            ActiveView = preDummyWindowActiveView;
            preDummyWindowActiveView = null;
        }
    }
}
