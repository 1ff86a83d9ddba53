using System.Collections.Generic;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Updates fill patterns after the regions they fill have changed: each fill generator is made
    /// again from the pattern's fill settings over its current seed faces and stored on the
    /// pattern, whose members follow it. A pattern that is no fill pattern, or whose fill cannot
    /// be made again, fails the command.
    /// </summary>
    public class UpdateFillPatternCommand : WindowCommand, ICommand, ICommandReplayable
    {
        private readonly ICollection<IPatternBase> patterns;
        public UpdateFillPatternCommandInitializer Initializer;

        public UpdateFillPatternCommand(IInteractionWindow window, IPatternBase pattern)
            : this(window, new List<IPatternBase> { pattern })
        {
        }

        public UpdateFillPatternCommand(IInteractionWindow window, ICollection<IPatternBase> patterns)
            : base(window)
        {
            this.patterns = patterns;
            Name = UICommandManager.Instance.GetUICommand("UpdatePattern")?.Text ?? "Update Pattern";
        }

        public string Name { get; }

        public void Prepare()
        {
            if (patterns.Count == 0)
                throw CommandException.Create(Properties.Resources.FailedToMaintainPattern);
            foreach (IPatternBase pattern in patterns)
            {
                if (pattern == null || pattern.IsDeleted || !(pattern.PatternBase.DerivedPatternGenerator is DerivedFillPatternGenerator))
                    throw CommandException.Create(Properties.Resources.FailedToMaintainPattern);
            }
        }

        public void Apply()
        {
            foreach (IPatternBase pattern in patterns)
            {
                FillPatternGenerator generator = pattern.GetGenerator<FillPatternGenerator>();
                if (generator == null)
                    throw CommandException.Create(Properties.Resources.FailedToMaintainPattern);
                PatternBase.SetPatternBase(pattern, generator);
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public IHasExecutableCommand StartExecutableCommand()
        {
            Initializer = new UpdateFillPatternCommandInitializer(Window.RootContext);
            Initializer.Target = new List<IEvaluation>(patterns);
            return Initializer;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return Initializer;
        }
    }
}
