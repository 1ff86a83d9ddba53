using System;
using System.Collections.Generic;
using OblaLio.Commands.Script;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an InternalizeComponentsCommand: the parts, each with the context it is
    /// internalized into, and whether the parts under them are internalized too (internalizeAll).
    /// </summary>
    public class InternalizeComponentsCommandInitializer : EvalTrackerCommandInitializer
    {
        public InternalizeComponentsCommandInitializer(ICollection<Tuple<IEvalContext, IPart>> parts, bool internalizeAll, ICommandInfo info = null)
            : base(true, info)
        {
            Parts = parts ?? new List<Tuple<IEvalContext, IPart>>();
            InternalizeAll = internalizeAll;
        }

        /// <summary>The parts, each with the context it is internalized into.</summary>
        public ICollection<Tuple<IEvalContext, IPart>> Parts { get; private set; }

        /// <summary>Whether the external parts under them are internalized too.</summary>
        public bool InternalizeAll { get; private set; }

        public override ICommand GetCommand()
        {
            return new InternalizeComponentsCommand(Parts, InternalizeAll);
        }
    }
}
