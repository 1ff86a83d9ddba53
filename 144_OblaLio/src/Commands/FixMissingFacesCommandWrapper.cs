using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Runs the missing-face fixes of the find-and-fix tool as one command, and keeps the selection
    /// points of the problem areas the user excluded from the fix.
    /// </summary>
    public class FixMissingFacesCommandWrapper : FixArrayCommand
    {
        public FixMissingFacesCommandWrapper(List<IFixCommand> commands, bool showPopupProgressForm, ICollection<ICollection<SelectionPoint>> excludedAreas)
            : base(commands, showPopupProgressForm, false)
        {
            ExcludedAreas = excludedAreas ?? new List<ICollection<SelectionPoint>>();
        }

        /// <summary>The selection points of each excluded problem area.</summary>
        public ICollection<ICollection<SelectionPoint>> ExcludedAreas { get; private set; }
    }
}
