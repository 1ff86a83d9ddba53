using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the modification of a pattern: the pattern (PatternBase) gets the
    /// generator the inputs describe (as PatternCommandInitializer builds it: counts, steps, axis,
    /// radial direction), its seed member staying the seed, through a ModifyPatternCommand in the
    /// active window.
    /// </summary>
    public class ModifyPatternCommandInitializer : PatternCommandInitializer
    {
        public ModifyPatternCommandInitializer(IRootContext context, ICommandInfo info = null)
            : base(context, info)
        {
        }

        public override ICommand GetCommand()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            IPatternGenerator generator = CreateGenerator(window);
            if (PatternBase == null || generator == null)
                throw new System.ArgumentException("The pattern cannot be modified with the given inputs");
            return new ModifyPatternCommand(window, PatternBase, 0, 0, Matrix.Identity, generator, PatternCommandSelection.DontSelect);
        }
    }
}
