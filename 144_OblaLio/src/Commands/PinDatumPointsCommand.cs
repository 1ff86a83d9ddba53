using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Pins or unpins datum points: a pinned datum keeps its place when the objects it was made from
    /// change.
    /// </summary>
    public class PinDatumPointsCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IDatumPoint> datums;
        private readonly bool pinned;

        public PinDatumPointsCommand(IInteractionWindow window, ICollection<IDatumPoint> datums, bool pinned)
            : base(window)
        {
            Argument.IsNotNull("datums", datums);
            this.datums = datums;
            this.pinned = pinned;
        }

        /// <summary>
        /// The datum points of the selection; allPinned tells whether every one of them is pinned. False
        /// when the selection holds none.
        /// </summary>
        public static bool TryGetArguments(IEnumerable<IEvaluation> selection, out ICollection<IDatumPoint> datums, out bool allPinned)
        {
            datums = selection == null ? new List<IDatumPoint>() : selection.OfType<IDatumPoint>().Where(d => !d.IsDeleted).Distinct().ToList();
            allPinned = datums.Count > 0 && datums.All(d => d.Pinned);
            return datums.Count > 0;
        }

        public string Name
        {
            get { return "Pin Datum Points"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (IDatumPoint datum in datums)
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
