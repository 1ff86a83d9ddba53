using OblaLio.UICommands;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Lets a tool stop the note tool from activating.
    /// </summary>
    public interface IOverrideNoteToolActivation
    {
        /// <summary>
        /// Allows tools to specify whether the note tool should activate.
        /// </summary>
        bool AllowNoteToolActivation { get; }
    }
}
