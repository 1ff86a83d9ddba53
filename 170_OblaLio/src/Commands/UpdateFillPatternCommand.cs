using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Updates a fill pattern after the region it fills has changed: the fill generator is made
    /// again from the pattern's fill settings over the current seed faces and stored on the
    /// pattern, whose members follow it. A pattern that is no fill pattern, or whose fill cannot
    /// be made again, fails the command.
    /// </summary>
    public class UpdateFillPatternCommand : WindowCommand, ICommand
    {
        private readonly IPatternBase pattern;

        public UpdateFillPatternCommand(IInteractionWindow window, IPatternBase pattern)
            : base(window)
        {
            this.pattern = pattern;
            Name = UICommandManager.Instance.GetUICommand("UpdatePattern")?.Text ?? "Update Pattern";
        }

        public string Name { get; }

        public void Prepare()
        {
            if (pattern == null || pattern.IsDeleted || !(pattern.PatternBase.DerivedPatternGenerator is DerivedFillPatternGenerator))
                throw CommandException.Create(Properties.Resources.FailedToMaintainPattern);
        }

        public void Apply()
        {
            FillPatternGenerator generator = pattern.GetGenerator<FillPatternGenerator>();
            if (generator == null)
                throw CommandException.Create(Properties.Resources.FailedToMaintainPattern);
            PatternBase.SetPatternBase(pattern, generator);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
