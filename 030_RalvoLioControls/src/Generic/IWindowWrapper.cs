using System;

namespace RalvoLio.Controls.Generic
{
    /// <summary>
    /// Interface implemented by classes that manage a window.
    /// </summary>
    public interface IWindowWrapper : IDisposable
    {
        /// <summary>
        /// Event raised when the managed window is destroyed.
        /// </summary>
        event EventHandler Destroyed;

        /// <summary>
        /// Event raised when the managed window is moved.
        /// </summary>
        event EventHandler Moved;

        /// <summary>
        /// Event raised when the managed window is activated.
        /// </summary>
        event EventHandler Activated;

        /// <summary>
        /// Gets a value indicating whether the managed window is visible.
        /// </summary>
        bool IsVisible { get; }

        /// <summary>
        /// Gets a value indicating whether the instance is disposed.
        /// </summary>
        bool IsDisposed { get; }
    }

    /// <summary>
    /// Enumeration of the shaped available in the SmartLayout control.
    /// </summary>
    public enum SmartLayoutShape
    {
        /// <summary>
        /// The empty shape.
        /// </summary>
        Empty,

        /// <summary>
        /// The rectangle shape.
        /// </summary>
        Rectangle,

        /// <summary>
        /// The triangle shape.
        /// </summary>
        Triangle,

        /// <summary>
        /// The hexagon shape.
        /// </summary>
        Hexagon,

        /// <summary>
        /// The pentogon shape.
        /// </summary>
        Pentagon
    }
}
