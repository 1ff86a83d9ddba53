using System.Drawing;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// Contains the location and size of a OblaLio window.
    /// </summary>
    [System.Serializable]
    public class ApplicationWindowState
    {
        System.Drawing.Point location;
        System.Drawing.Size size;
        bool maximized;

        /// <summary>
        /// Location, size and the maximized flag are stored as they are given. Nothing is clamped
        /// or made to fit a screen.
        /// </summary>
        public ApplicationWindowState(System.Drawing.Point location, System.Drawing.Size size, bool maximized)
        {
            this.location = location;
            this.size = size;
            this.maximized = maximized;
        }
        /// <summary>
        /// Gets the location of the OblaLio window.
        /// </summary>
        public System.Drawing.Point Location
        {
            get
            {
                return this.location;
            }
            set
            {
                this.location = value;
            }
        }
        /// <summary>
        /// Gets the size of the OblaLio window.
        /// </summary>
        public System.Drawing.Size Size
        {
            get
            {
                return this.size;
            }
            set
            {
                this.size = value;
            }
        }
        /// <summary>
        /// Tells whether the window is maximized. It is kept apart from Location and Size and can
        /// be set without changing either one.
        /// </summary>
        public bool IsMaximized
        {
            get
            {
                return this.maximized;
            }
            set
            {
                this.maximized = value;
            }
        }
    }
}
