using OblaLio.Drawing;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Starts the reference image edit tool for a selected or hovered image.
    /// </summary>
    [Extension(typeof(IRefImage))]
    internal class RefImageToolActivator : IToolActivator
    {
        public static bool Enabled = true;

        public bool IsEnabled
        {
            get
            {
                return Enabled;
            }
        }

        public bool AllowMultipleSelection
        {
            get { return false; }
        }

        public void Activate(SelectionEventArgs eventArgs)
        {
            if (!IsEnabled)
                return;

            var currentTool = InteractionWindow.ActiveWindow.ActiveTool as RefImageEditTool;
            
            // if we don't double click we can accidently start the reference image edit tool then
            // immediately get canceled (since we have to cancel the other tool)
            if (currentTool == null && (InteractionWindow.ActiveWindow.RootContext.Selection.Count > 0 || InteractionWindow.ActiveWindow.RootContext.Preselection != null))
                Commands.SetToolCommand.Execute(InteractionWindow.ActiveWindow, new RefImageEditTool(InteractionWindow.ActiveWindow, null), "RefImageEdit");
        }
    }
}
