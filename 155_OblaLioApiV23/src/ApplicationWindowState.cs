using System;
using System.Drawing;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Represents the position and size of the application window.
    /// </summary>
    [Serializable]
    public class ApplicationWindowState
    {
        /// <summary>
        /// The fields are settable through the properties below, so an instance passed around can
        /// be changed by any holder.
        /// </summary>
        private Point location;
        private Size size;
        private bool maximized;

        /// <summary>
        /// Initializes a new instance of <see cref="ApplicationWindowState"/>.
        /// </summary>
        /// <param name="location">The location of the window.</param>
        /// <param name="size">The size of the window.</param>
        /// <param name="maximized">Whether the window is maximized.</param>
        public ApplicationWindowState(Point location, Size size, bool maximized)
        {
            // Location and size are stored as given with no check, so a negative or empty size is
            // kept.
            this.location = location;
            this.size = size;
            this.maximized = maximized;
        }

        /// <summary>
        /// Gets and sets the location of the window.
        /// </summary>
        public Point Location
        {
            get { return location; }
            set { location = value; }
        }

        /// <summary>
        /// Gets and sets the size of the window.
        /// </summary>
        public Size Size
        {
            get { return size; }
            set { size = value; }
        }

        /// <summary>
        /// Gets and sets whether the window is maximized.
        /// </summary>
        public bool IsMaximized
        {
            // The maximized flag is kept separately from location and size and does not change
            // them.
            get { return maximized; }
            set { maximized = value; }
        }
    }
}
