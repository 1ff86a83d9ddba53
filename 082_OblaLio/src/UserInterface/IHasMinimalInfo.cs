using System.Collections.Generic;
using System.Drawing;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Provides specific information for minimal move tool 
    /// </summary>
    public interface IHasMinimalInfo
    {
        /// <summary>
        /// Image and command lists shown by the minimal move tool.
        /// </summary>
        Image MinimalToolImage { get; }
        IList<UICommand> MinimalToolGuideCommands { get; }
        /// <summary>
        /// Commands shown on the auxiliary HUD, kept separate from the guide commands.
        /// </summary>
        IList<UICommand> MinimalToolAuxHudCommands { get; }
    }
}
