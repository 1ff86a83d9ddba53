namespace OblaLio.UserInterface
{
    /// <summary>
    /// Where tools find the scene that UI objects are selected in.
    /// </summary>
    public static class PartCompositionHelper
    {
        /// <summary>
        /// The scene of the active window that selection of UI objects works in (its selected view); null
        /// while no window is active.
        /// </summary>
        public static GraphicsScene UIObjectSelectionRoot
        {
            get
            {
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                return window == null ? null : window.SelectedView;
            }
        }
    }
}
