using System;


namespace OblaLio.UserInterface
{
    /// <summary>
    /// An interface that allows a command to extend the ruler (annotations) functionality.
    /// </summary>
    public interface IAnnotationsTool
    {
        /// <summary>
        /// Indicates whether the command is in "dragging" mode
        /// </summary>
        Boolean IsDragMode
        { get; }
    }
}
