using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an ActivatePartCommand. DefiningEvalution is what a script selects to
    /// activate the part again: the root part itself, or the component whose part it is.
    /// </summary>
    public class ActivatePartCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IRootContext context;
        private readonly IPart part;
        private ActivatePartCommand _command;

        public ActivatePartCommandInitializer(IRootContext context, IPart part, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.context = context;
            this.part = part;
        }

        public IEvaluation DefiningEvalution
        {
            get
            {
                // The path runs outermost first: one instance is a component of the root part, a
                // longer path gives the last component as seen through the ones before it.
                IList<IInstance> path;
                IPart master;
                Occurrence.GetPathAndMaster(part, out path, out master);
                if (path.Count == 0)
                    return part;
                return path.Count == 1 ? path[0] as IComponent : Occurrence.GetPathInstanceOccurrence<IComponent>(path);
            }
        }

        public override ICommand GetCommand()
        {
            _command = new ActivatePartCommand(context, part);
            return _command;
        }
    }
}
