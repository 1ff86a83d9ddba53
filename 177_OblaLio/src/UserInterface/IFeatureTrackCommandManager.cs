using System.Collections.Generic;
using OblaLio.Scripting;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The feature track manager as commands and the script API see it: its blocks and its parameter blocks, each
    /// as a flat list in track order.
    /// </summary>
    public interface IFeatureTrackCommandManager
    {
        IList<IBlockBase> Blocks { get; }
        IList<IBlockBase> Parameters { get; }
    }
}
