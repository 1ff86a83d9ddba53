using System.Collections.Generic;
using OblaLio.Commands.Script;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a RenameCommand: the renamed objects and their new name.
    /// </summary>
    public class RenameCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly string oldName;
        private RenameCommand _command;

        public RenameCommandInitializer(ICollection<IEvaluation> objs, string oldName, string newName, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.objs = objs;
            this.oldName = oldName;
            this.NewName = newName;
        }

        public ICollection<IEvaluation> objs;

        public string NewName { get; }

        public override ICommand GetCommand()
        {
            _command = new RenameCommand(objs, oldName, NewName);
            return _command;
        }
    }
}
