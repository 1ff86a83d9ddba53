using System.Collections.Generic;
using OblaLio.Commands.Script;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays one imprint fix: the fix command, the objects it imprints onto and
    /// what they are (faces, edges or curves), for the script.
    /// </summary>
    public class FixImprintCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IFixCommand command;

        public FixImprintCommandInitializer(IFixCommand command, ICollection<IEvaluation> evals, ImprintType type, ICommandInfo info = null)
            : base(true, info)
        {
            this.command = command;
            Evals = evals ?? new List<IEvaluation>();
            Type = type;
        }

        /// <summary>The objects imprinted onto.</summary>
        public ICollection<IEvaluation> Evals { get; private set; }

        /// <summary>What the objects imprinted onto are.</summary>
        public ImprintType Type { get; private set; }

        public override ICommand GetCommand()
        {
            return command;
        }
    }
}
