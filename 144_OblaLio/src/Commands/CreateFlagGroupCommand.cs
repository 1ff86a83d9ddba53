using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes a flag group: a named selection group of what is selected in the window (or of a
    /// dimension note), in the stored selection table of the window's current part, flagged with
    /// a measurement (a derived value) whose value at creation is kept as the group's check value.
    /// </summary>
    public sealed class CreateFlagGroupCommand : WindowCommand, ICommand
    {
        private readonly IDerivedValue<double> derivedValue;
        private readonly ICollection<IEvaluation> primary;
        private readonly ICollection<IEvaluation> secondary;

        /// <summary>
        /// The flag group of the given evaluations (the window's primary and secondary selection
        /// where they are null), flagged with the derived value.
        /// </summary>
        public CreateFlagGroupCommand(IInteractionWindow window, IDerivedValue<double> derivedValue, ICollection<IEvaluation> primary, ICollection<IEvaluation> secondary)
            : base(window)
        {
            Argument.IsNotNull("derivedValue", derivedValue);
            this.derivedValue = derivedValue;
            this.primary = primary;
            this.secondary = secondary;
        }

        /// <summary>Flags what is selected in the window with the measurement; false when there is none.</summary>
        public static bool Execute(IInteractionWindow window, IDerivedValue<double> derivedValue)
        {
            if (window == null || derivedValue == null)
                return false;
            return Session.Current.ExecuteCommand(new CreateFlagGroupCommand(window, derivedValue, null, null));
        }

        /// <summary>Flags a dimension note with the value of its dimension; false when it is no dimension note.</summary>
        public static bool Execute(IInteractionWindow window, INote dimNote)
        {
            if (window == null || dimNote == null)
                return false;
            IDimensionPresentation presentation = DimensionTextHelper.GetPresentationFromNote(dimNote);
            if (presentation == null || presentation.Definition.DimensionMoniker == null)
                return false;
            var derived = new DimensionDerivedValue(presentation.Definition.DimensionMoniker);
            return Session.Current.ExecuteCommand(new CreateFlagGroupCommand(window, derived, new List<IEvaluation> { dimNote }, new List<IEvaluation>()));
        }

        /// <summary>The flag group made; null before the command runs.</summary>
        public INamedSelection Result { get; private set; }

        public string Name
        {
            get { return "Create Flag Group"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IRootContext context = Window.RootContext;
            ICollection<IEvaluation> primarySelection = (primary ?? context.Selection ?? new List<IEvaluation>()).Where(e => e != null).ToList();
            ICollection<IEvaluation> secondarySelection = (secondary ?? context.SecondarySelection ?? new List<IEvaluation>()).Where(e => e != null).ToList();
            if (primarySelection.Count == 0 && secondarySelection.Count == 0)
                throw CommandException.Create(Name);
            var selections = new List<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>>
            {
                new KeyValuePair<SelectionBucket, ICollection<IEvaluation>>(SelectionBucket.Primary, primarySelection),
                new KeyValuePair<SelectionBucket, ICollection<IEvaluation>>(SelectionBucket.Secondary, secondarySelection),
            };

            IPart part = CurrentPartHelper.GetCurrentPart(Window) ?? CurrentPartHelper.GetRootPart(Window);
            IStoredSelectionTable table = StoredSelectionHelper.DemandStoredSelectionTable(part);
            string name = CaptionHelper.GetUniqueName(table.GetChildren<INamedSelection>(), ObjectNameFactory.Instance.GetName(ObjectNameType.Group));
            Result = NamedSelection.Create(table, selections, name);
            if (Result == null)
                throw CommandException.Create(Name);
            NamedSelectionFlag.Create(Result, derivedValue);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
