using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// What a script's fill style change records and runs: the objects, the fill style (null: none of their
    /// own) and the fill style of the objects it applies to (<see cref="FillStyle.Empty"/>: all of them); the
    /// command is a <see cref="SetStyleCommand"/>.
    /// </summary>
    public class SetStyleCommandInitializer : CommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IEvaluation> selection;

        public SetStyleCommandInitializer(IInteractionWindow window, ICollection<IEvaluation> selection, FillStyle? style, FillStyle applyTo)
        {
            this.window = window;
            this.selection = selection ?? new List<IEvaluation>();
            Style = style;
            ApplyTo = applyTo;
        }

        public FillStyle? Style { get; private set; }

        public FillStyle ApplyTo { get; private set; }

        /// <summary>
        /// The objects, as the script names them.
        /// </summary>
        public ICollection<SelectionPoint> SelectionPoints
        {
            get { return SelectionPoint.CreateCollection(selection); }
        }

        public override ICommand GetCommand()
        {
            return new SetStyleCommand(window, selection, Style, ApplyTo);
        }
    }
}
