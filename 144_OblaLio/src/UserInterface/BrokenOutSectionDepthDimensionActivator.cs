
/*
 * Offers the broken-out section depth dimension on boundary handles: it is enabled only while the
 * static switch is on and the active window reports a dimension can be created, and activation
 * creates and activates it there.
 */
namespace OblaLio.UserInterface
{
    [Extension(typeof(IBrokenOutBoundaryHandle))]
    internal class BrokenOutSectionDepthDimensionActivator : IToolActivator
    {
        public static bool Enabled = true;

        public bool IsEnabled
        {
            get
            {
                if (!Enabled)
                    return false;
                return BrokenOutSectionDepthDimension.CanCreate(InteractionWindow.ActiveWindow);
            }
        }

        public void Activate(SelectionEventArgs eventArgs)
        {
            if (!IsEnabled)
                return;

            BrokenOutSectionDepthDimension.CreateAndActivate(InteractionWindow.ActiveWindow);
        }

        public bool AllowMultipleSelection
        {
            get { return false; }
        }
    }
}
