using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Runs the small-face fixes of the find-and-fix tool as one command, and keeps the selection
    /// points of the problem areas it was given: the fixed ones when the fix came from the
    /// selection, else the excluded ones.
    /// </summary>
    public class FixSmallFacesCommandWrapper : FixArrayCommand
    {
        public FixSmallFacesCommandWrapper(List<IFixCommand> commands, bool showPopupProgressForm, ICollection<ICollection<SelectionPoint>> areas, bool fromSelection)
            : base(commands, showPopupProgressForm, fromSelection)
        {
            Areas = areas ?? new List<ICollection<SelectionPoint>>();
        }

        /// <summary>The selection points of each problem area recorded.</summary>
        public ICollection<ICollection<SelectionPoint>> Areas { get; private set; }
    }
}
