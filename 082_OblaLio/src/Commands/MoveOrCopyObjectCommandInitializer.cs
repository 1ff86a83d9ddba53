using System.Collections.Generic;
using OblaLio.Commands.Script;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the moving (or copying) of objects into a part.
    /// </summary>
    public class MoveOrCopyObjectCommandInitializer : EvalTrackerCommandInitializer
    {
        public MoveOrCopyObjectCommandInitializer(ICollection<IEvaluation> evals, IPart targetComponent, bool copy, ICommandInfo info = null)
            : base(true, info)
        {
            Argument.IsNotNull("evals", evals);
            Argument.IsNotNull("targetComponent", targetComponent);
            Evals = evals;
            TargetComponent = targetComponent;
            Copy = copy;
        }

        /// <summary>The objects moved or copied.</summary>
        public ICollection<IEvaluation> Evals { get; private set; }

        /// <summary>The part they go into.</summary>
        public IPart TargetComponent { get; private set; }

        public bool Copy { get; private set; }

        public override ICommand GetCommand()
        {
            return new MoveOrCopyObjectCommand(Evals, TargetComponent, Copy);
        }
    }
}
