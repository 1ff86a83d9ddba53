using System;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// An interface that allows a command to provide a UI to split a curve group.
	/// </summary>
    public interface ICurveGroupTool
    {
        /// <summary>
        /// Indicates whether to split a curve group.
        /// </summary>
        Boolean SplitCureGroup
        { get; }
    }
}
