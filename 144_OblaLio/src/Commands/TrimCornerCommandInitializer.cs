using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a TrimCornerCommand: the two curves with the points picked on them,
    /// and whether only the second curve is changed.
    /// </summary>
    public class TrimCornerCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IRootContext context;
        private readonly IInteractionContext currentContext;
        private TrimCornerCommand command;

        public TrimCornerCommandInitializer(IRootContext context, IInteractionContext currentContext, Pair<IEvaluation, ParamPoint> firstPair, Pair<IEvaluation, ParamPoint> secondPair,
            bool trimOne, ICommandInfo info = null)
            : base(true, info)
        {
            this.context = context;
            this.currentContext = currentContext;
            FirstPair = firstPair;
            SecondPair = secondPair;
            TrimOne = trimOne;
        }

        /// <summary>The first curve and the point picked on it.</summary>
        public Pair<IEvaluation, ParamPoint> FirstPair { get; private set; }

        /// <summary>The second curve and the point picked on it.</summary>
        public Pair<IEvaluation, ParamPoint> SecondPair { get; private set; }

        /// <summary>Whether only the second curve is trimmed or extended.</summary>
        public bool TrimOne { get; private set; }

        /// <summary>The curves changed, once the command has run; null before.</summary>
        public ICollection<ISketchCurve> CreatedOrModifiedCurves
        {
            get { return this.command == null ? null : this.command.CreatedOrModifiedCurves; }
        }

        public override ICommand GetCommand()
        {
            this.command = new TrimCornerCommand(this.context ?? InteractionWindow.ActiveWindow.RootContext, this.currentContext, FirstPair, SecondPair, TrimOne);
            return this.command;
        }
    }
}
