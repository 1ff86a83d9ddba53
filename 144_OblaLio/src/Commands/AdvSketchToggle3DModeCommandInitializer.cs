using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an AdvSketchToggle3DModeCommand: the mode set (null for a toggle).
    /// </summary>
    public class AdvSketchToggle3DModeCommandInitializer : CommandInitializer
    {
        private readonly IInteractionWindow window;

        public AdvSketchToggle3DModeCommandInitializer(IInteractionWindow window, bool? newValue)
        {
            this.window = window;
            NewValue = newValue;
        }

        /// <summary>The 3D sketch mode set; null when the mode is flipped.</summary>
        public bool? NewValue { get; private set; }

        public override ICommand GetCommand()
        {
            return new AdvSketchToggle3DModeCommand(window ?? InteractionWindow.ActiveWindow, NewValue);
        }
    }
}
