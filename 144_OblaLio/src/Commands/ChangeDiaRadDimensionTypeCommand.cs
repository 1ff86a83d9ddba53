using OblaLio.Annotations;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Switches a diameter dimension to a radius dimension or back: the dimension's definition is
    /// replaced by one of the other kind on the same geometry, so its presentation stays and now
    /// shows the new kind. A dimension already of the kind asked for is left as it is.
    /// </summary>
    public sealed class ChangeDiaRadDimensionTypeCommand : ICommand, ICommandReplayable
    {
        private readonly IRootContext rootContext;
        private readonly IDimensionPresentation dimPresent;
        private readonly IDimension dimension;
        private readonly DimType dimType;
        private ChangeDiaRadDimensionTypeCommandInitializer initializer;

        public static bool Execute(IRootContext rootContext, IDimensionPresentation dimPresent, IDimension dimension, DimType dimType)
        {
            return Session.Current.ExecuteCommand(new ChangeDiaRadDimensionTypeCommand(rootContext, dimPresent, dimension, dimType));
        }

        /// <summary>dimType: <see cref="DimType.Radius"/> or <see cref="DimType.Diameter"/>.</summary>
        public ChangeDiaRadDimensionTypeCommand(IRootContext rootContext, IDimensionPresentation dimPresent, IDimension dimension, DimType dimType)
        {
            Argument.IsNotNull("dimension", dimension);
            this.rootContext = rootContext;
            this.dimPresent = dimPresent;
            this.dimension = dimension;
            this.dimType = dimType;
        }

        /// <summary>The presentation showing the dimension of the new kind, once the command has run.</summary>
        public IDimensionPresentation CreatedDimPresent { get; private set; }

        public string Name
        {
            get { return AnnotationResourcesHelper.ChangeDimensionTypeCommandName; }
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public void Prepare()
        {
            if (!(dimension is IDiaRadDimension) || (dimType != DimType.Radius && dimType != DimType.Diameter))
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            if (dimType == DimType.Radius && dimension is IDiameterDimension)
            {
                var radialDef = new RadialDimensionDef(dimension.Definition as IDiameterDimensionDef);
                dimension.Definition.Document.ReplaceDefinition(dimension.Definition, radialDef);
            }
            else if (dimType == DimType.Diameter && dimension is IRadialDimension)
            {
                var diameterDef = new DiameterDimensionDef(dimension.Definition as IRadialDimensionDef);
                dimension.Definition.Document.ReplaceDefinition(dimension.Definition, diameterDef);
            }
            CreatedDimPresent = dimPresent;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        #region ICommandReplayable Members

        public IHasExecutableCommand StartExecutableCommand()
        {
            initializer = new ChangeDiaRadDimensionTypeCommandInitializer(rootContext, dimPresent, dimension, dimType);
            initializer.Command = this;
            return initializer;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return initializer;
        }

        #endregion
    }
}
