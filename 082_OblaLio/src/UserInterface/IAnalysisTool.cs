using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// An interface that allows a command to extend the Analysis Visualization's functionality.
    /// </summary>
    public interface IAnalysisTool
    {
        /// <summary>
        /// Indicates whether the command provides a color plot to be drawn and hence the periodic boundaries does not need to be drawn
        /// </summary>
        Boolean DrawSelected
        { get; }
    }
}
