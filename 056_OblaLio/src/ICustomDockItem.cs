using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// Provides functionality common to <see cref="ICustomWindow" /> and <see cref="ICustomPanel" />.
    /// </summary>
    public interface ICustomDockItem : System.ComponentModel.IComponent, IDisposable
    {
        /// <summary>
        /// Brings the window to the front and activates it.
        /// </summary>
        void Activate();

        /// <summary>
        /// Closes the window and disposes it. Becomes invalid after calling this function.
        /// </summary>
        /// <remarks>You should call this method in preference to calling <see cref="IDisposable.Dispose" />.</remarks>
        void Delete();

        /// <summary>
        /// Returns a value of true if the window is invalid after calling <see cref="Delete" />.
        /// </summary>
        bool IsDeleted { get; }
    }
}
