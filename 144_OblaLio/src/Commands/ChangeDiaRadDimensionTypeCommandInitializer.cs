using OblaLio.Annotations;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a ChangeDiaRadDimensionTypeCommand: the dimension, its presentation and
    /// the kind (radius or diameter) it is switched to.
    /// </summary>
    public class ChangeDiaRadDimensionTypeCommandInitializer : EvalTrackerCommandInitializer
    {
        private ChangeDiaRadDimensionTypeCommand command;

        public ChangeDiaRadDimensionTypeCommandInitializer(IRootContext rootContext, IDimensionPresentation dimPresent, IDimension dimension,
            DimType dimType, ICommandInfo info = null)
            : base(true, info)
        {
            RootContext = rootContext;
            DimPresent = dimPresent;
            Dimension = dimension;
            DimType = dimType;
            Name = AnnotationResourcesHelper.ChangeDimensionTypeCommandName;
        }

        public IRootContext RootContext { get; private set; }

        public IDimensionPresentation DimPresent { get; private set; }

        public IDimension Dimension { get; private set; }

        /// <summary>The kind the dimension is switched to: radius or diameter.</summary>
        public DimType DimType { get; private set; }

        /// <summary>The presentation showing the switched dimension, once the command has run.</summary>
        public IDimensionPresentation CreatedDimPresent
        {
            get
            {
                ChangeDiaRadDimensionTypeCommand ran = command ?? Command as ChangeDiaRadDimensionTypeCommand;
                return ran != null ? ran.CreatedDimPresent : null;
            }
        }

        public override ICommand GetCommand()
        {
            command = new ChangeDiaRadDimensionTypeCommand(RootContext, DimPresent, Dimension, DimType);
            return command;
        }
    }
}
