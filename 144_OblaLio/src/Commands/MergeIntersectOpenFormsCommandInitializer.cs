using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the merge of one open-form (surface) target body with one tool body
    /// in the active window: a MergeBodiesCommand of the two, the target first, that stops with
    /// nothing changed when they can't be merged.
    /// </summary>
    public class MergeIntersectOpenFormsCommandInitializer : EvalTrackerCommandInitializer
    {
        /// <summary>The open-form body merged into.</summary>
        public readonly INominalBody targetBody;

        /// <summary>The body merged with the target.</summary>
        public readonly INominalBody toolBody;

        private readonly CommandResults results;

        public MergeIntersectOpenFormsCommandInitializer(INominalBody targetBody, INominalBody toolBody, CommandResults results = null, ICommandInfo info = null)
            : base(true, info)
        {
            this.targetBody = targetBody;
            this.toolBody = toolBody;
            this.results = results ?? new CommandResults();
        }

        public override ICommand GetCommand()
        {
            return new MergeBodiesCommand(InteractionWindow.ActiveWindow.RootContext, new List<INominalBody> { targetBody, toolBody }, results, true);
        }
    }
}
