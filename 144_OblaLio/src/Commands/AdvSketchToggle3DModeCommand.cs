using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Turns 3D sketch mode on or off (newValue), or flips it (null), as an undoable step
    /// (AdvSketchToggle3DModeUndoAction); nothing changes when the mode already has the value.
    /// </summary>
    public class AdvSketchToggle3DModeCommand : WindowCommand, ICommand
    {
        private readonly bool? newValue;

        public AdvSketchToggle3DModeCommand(IInteractionWindow window, bool? newValue)
            : base(window)
        {
            this.newValue = newValue;
        }

        public string Name
        {
            get { return "3D Sketch Mode"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            bool current = DCMProviderManager.Instance.ThreeDSketchEnabled;
            if ((newValue ?? !current) != current)
                AdvSketchToggle3DModeUndoAction.Create();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
