using OblaLio;
using OblaLio.Commands;
using OblaLio.Scripting;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;

namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// This class contains commands which relate to the 3D sketch environment.
    /// </summary>
    public class Sketch3D
    {
        /// <summary>
        /// Private constructor: only the static commands are meant to be used.
        /// </summary>
        private Sketch3D()
        {
        }

        /// <summary>
        /// Toggles the 3D sketch mode off and on.  If the sketching toolbars are not open, this command will open them.
        /// Sketching tools are specifically designed for quick, precise wireframe creation.
        /// </summary>
        public static CommandResult Toggle3DSketchMode()
        {
            // Fails early when no window is active, because the command initializer is bound to
            // that window.
            if(InteractionWindow.ActiveWindow == null)
            {
                return new CommandResults.CommandResult(false);
            }

            // Null as the mode value means toggle, flipping the current 3D mode rather than
            // setting it.
            var CommandInitiliazer = new AdvSketchToggle3DModeCommandInitializer(InteractionWindow.ActiveWindow, null);
            return new CommandResults.CommandResult(CommandInitiliazer.Execute());
        }

        /// <summary>
        /// Sets the 3D sketch mode on (true) or off (false).  If the sketching toolbars are not open, this command will open them.
        /// Sketching tools are specifically designed for quick, precise wireframe creation.
        /// </summary>
        /// <param name="value">
        /// A boolean to turn 3D sketch mode on or off.
        /// </param>
        public static CommandResult Set3DSketchMode(bool value)
        {
            if (InteractionWindow.ActiveWindow == null)
            {
                return new CommandResults.CommandResult(false);
            }

            // The same initializer as the toggle, but a concrete true or false sets the mode
            // directly, so calling this twice with the same value keeps that mode instead of
            // flipping it.
            AdvSketchToggle3DModeCommandInitializer CommandInitiliazer = new AdvSketchToggle3DModeCommandInitializer(InteractionWindow.ActiveWindow, value);
            return new CommandResults.CommandResult(CommandInitiliazer.Execute());
        }
    }
}
