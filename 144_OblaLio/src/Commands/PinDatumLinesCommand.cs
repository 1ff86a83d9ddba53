using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Pins or unpins datum lines: a pinned datum keeps its place when the objects it was made from
    /// change.
    /// </summary>
    public class PinDatumLinesCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IDatumLine> datums;
        private readonly bool pinned;

        public PinDatumLinesCommand(IInteractionWindow window, ICollection<IDatumLine> datums, bool pinned)
            : base(window)
        {
            Argument.IsNotNull("datums", datums);
            this.datums = datums;
            this.pinned = pinned;
        }

        /// <summary>
        /// The datum lines of the selection; allPinned tells whether every one of them is pinned. False
        /// when the selection holds none.
        /// </summary>
        public static bool TryGetArguments(IEnumerable<IEvaluation> selection, out ICollection<IDatumLine> datums, out bool allPinned)
        {
            datums = selection == null ? new List<IDatumLine>() : selection.OfType<IDatumLine>().Where(d => !d.IsDeleted).Distinct().ToList();
            allPinned = datums.Count > 0 && datums.All(d => d.Pinned);
            return datums.Count > 0;
        }

        public string Name
        {
            get { return "Pin Datum Lines"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (IDatumLine datum in datums)
            {
                if (!datum.IsDeleted && datum.Pinned != pinned)
                    datum.Pinned = pinned;
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
