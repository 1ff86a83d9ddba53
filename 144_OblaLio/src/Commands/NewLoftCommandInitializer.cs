using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a loft: the aggregator (its objects, guides and options), the geometry
    /// command options, what the loft is for (operation and change type), the extrude type, and
    /// whether it is rotational or along a centerline. The script generators read these.
    /// </summary>
    public class NewLoftCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly IDesignContext context;

        public NewLoftCommandInitializer(IInteractionWindow window, IDesignContext context, GeometryCommandOptions commandOptions, LoftAggregator aggregator,
            NewLoftCommand.OperationType operationType, LoftHelper.ChangeType changeType, ExtrudeType type, bool isRotational,
            ICommandInfo info, bool trackEvals)
            : this(window, context, commandOptions, aggregator, operationType, changeType, type, isRotational, false, info, trackEvals)
        {
        }

        public NewLoftCommandInitializer(IInteractionWindow window, IDesignContext context, GeometryCommandOptions commandOptions, LoftAggregator aggregator,
            NewLoftCommand.OperationType operationType, LoftHelper.ChangeType changeType, ExtrudeType type, bool isRotational, bool isCenterLine,
            ICommandInfo info, bool trackEvals)
            : base(trackEvals, info)
        {
            Argument.IsNotNull("aggregator", aggregator);
            this.window = window;
            this.context = context;
            CommandOptions = commandOptions;
            Aggregator = aggregator;
            OperationType = operationType;
            ChangeType = changeType;
            Type = type;
            IsRotational = isRotational;
            IsCenterLine = isCenterLine;
            PrimarySelPoints = SelectionPoint.CreateCollection(aggregator.Selection);
            SecondarySelPoints = SelectionPoint.CreateCollection(aggregator.Secondary);
            Name = "Blend";
        }

        public GeometryCommandOptions CommandOptions { get; private set; }

        public LoftAggregator Aggregator { get; private set; }

        public NewLoftCommand.OperationType OperationType { get; private set; }

        public LoftHelper.ChangeType ChangeType { get; private set; }

        /// <summary>The extrude type asked for (Default: the aggregator options' merge type).</summary>
        public ExtrudeType Type { get; private set; }

        public bool IsRotational { get; private set; }

        public bool IsCenterLine { get; private set; }

        /// <summary>The objects lofted between, as picked.</summary>
        public ICollection<SelectionPoint> PrimarySelPoints { get; private set; }

        /// <summary>The guides (or centerline), as picked.</summary>
        public ICollection<SelectionPoint> SecondarySelPoints { get; private set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow ?? window;
            return new NewLoftCommand(activeWindow, context ?? activeWindow.GetActiveContext<IDesignContext>(), CommandOptions, Aggregator,
                OperationType, ChangeType, Type, IsRotational, IsCenterLine);
        }
    }
}
