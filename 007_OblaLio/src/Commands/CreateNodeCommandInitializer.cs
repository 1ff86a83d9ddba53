/*
 * Sketch command initializer whose GetCommand yields no command and which asks not to be added to
 * the pre-script.
 */
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    public class CreateNodeCommandInitializer : CommandInitializer, ISketchCommandInitializer
    {
        public override ICommand GetCommand()
        {
            return null;
        }

        public bool AddToPreScript
        {
            get { return false; }
        }
    }
}
