using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// The oriented box of a selection, as the pull tool and its pullers measure it.
    /// </summary>
    public static class OrientationHelper
    {
        /// <summary>
        /// The box of the objects in the frame of the first planar one (else the world frame), as
        /// OrientedBox.GetSelectionBox gives it with no context; tight measures through the objects'
        /// extreme points.
        /// </summary>
        public static OrientedBox GetSelectionBox(IEnumerable<IEvaluation> selection, bool tight = false)
        {
            if (selection == null)
            {
                return OrientedBox.Empty;
            }
            return OrientedBox.GetSelectionBox(null, selection, null, tight);
        }
    }
}
