
/*
 * Offers the spot weld dimension on spot welds: it is enabled only while the static switch is on
 * and the active window reports one can be created, and activation creates and activates it there.
 */
namespace OblaLio.UserInterface
{
    [Extension(typeof(ISpotWeld))]
    internal class SpotWeldDimensionActivator : IToolActivator
    {
        public static bool Enabled = true;

        public bool IsEnabled
        {
            get
            {
                if (!Enabled)
                    return false;
                return SpotWeldDimension.CanCreate(InteractionWindow.ActiveWindow);
            }
        }

        public void Activate(SelectionEventArgs eventArgs)
        {
            if (!IsEnabled)
                return;

            SpotWeldDimension.CreateAndActivate(InteractionWindow.ActiveWindow);
        }

        public bool AllowMultipleSelection
        {
            get { return false; }
        }
    }
}
