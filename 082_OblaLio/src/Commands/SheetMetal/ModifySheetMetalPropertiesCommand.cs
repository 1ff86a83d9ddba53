using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Sets the sheet metal properties of a part (its sheet metal behavior): each value given in
    /// the parameters is set, the others stay as they are.
    /// </summary>
    public class ModifySheetMetalPropertiesCommand : ICommand
    {
        /// <summary>
        /// The properties to set; a property left null is not changed.
        /// </summary>
        public class Parameters
        {
            public double? Thickness { get; set; }
            public ValueDefinition? InnerRadius { get; set; }
            public double? KFactor { get; set; }
            public FlattenFormType? FlattenFormType { get; set; }
        }

        private readonly IInteractionWindow window;
        private readonly IPart part;
        private readonly Parameters parameters;

        public ModifySheetMetalPropertiesCommand(IInteractionWindow window, IPart part, Parameters parameters)
        {
            Argument.IsNotNull("part", part);
            Argument.IsNotNull("parameters", parameters);
            this.window = window;
            this.part = part;
            this.parameters = parameters;
        }

        public string Name
        {
            get { return "Sheet Metal Properties"; }
        }

        /// <summary>
        /// The part must have a sheet metal behavior, a thickness must be positive and a k-factor
        /// lie between 0 and 1.
        /// </summary>
        public void Prepare()
        {
            if (SheetMetalBehavior.GetBehavior(part) == null)
                throw CommandException.Create(Name);
            if (parameters.Thickness != null && !Accuracy.LengthIsPositive(parameters.Thickness.Value))
                throw CommandException.Create(Name);
            if (parameters.KFactor != null && (parameters.KFactor.Value < 0 || parameters.KFactor.Value > 1))
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(part);
            if (behavior == null || behavior.IsDeleted)
                return;
            if (parameters.Thickness != null)
                behavior.Thickness = parameters.Thickness.Value;
            if (parameters.InnerRadius != null)
                behavior.InnerRadiusDefinition = parameters.InnerRadius.Value;
            if (parameters.KFactor != null)
                behavior.KFactor = parameters.KFactor.Value;
            if (parameters.FlattenFormType != null)
                behavior.FlattenFormType = parameters.FlattenFormType.Value;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
