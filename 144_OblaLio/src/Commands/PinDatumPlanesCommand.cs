using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Pins or unpins datum planes: a pinned datum keeps its place when the objects it was made from
    /// change.
    /// </summary>
    public class PinDatumPlanesCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IDatum> datums;
        private readonly bool pinned;

        public PinDatumPlanesCommand(IInteractionWindow window, ICollection<IDatum> datums, bool pinned)
            : base(window)
        {
            Argument.IsNotNull("datums", datums);
            this.datums = datums;
            this.pinned = pinned;
        }

        /// <summary>
        /// The datum planes of the selection; allPinned tells whether every one of them is pinned. False
        /// when the selection holds none.
        /// </summary>
        public static bool TryGetArguments(IEnumerable<IEvaluation> selection, out ICollection<IDatum> datums, out bool allPinned)
        {
            datums = selection == null ? new List<IDatum>() : selection.OfType<IDatum>().Where(d => !d.IsDeleted).Distinct().ToList();
            allPinned = datums.Count > 0 && datums.All(d => d.Pinned);
            return datums.Count > 0;
        }

        public string Name
        {
            get { return "Pin Datum Planes"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (IDatum datum in datums)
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
