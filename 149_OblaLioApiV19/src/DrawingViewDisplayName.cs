using System;
using OblaLio.UserInterface;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// Holds the view it names; subclasses decide which text is shown.
    /// </summary>
    [Serializable]
    public abstract class DrawingViewDisplayName
    {
        readonly DrawingView view;

        internal DrawingViewDisplayName(DrawingView view)
        {
            this.view = view;
        }

        internal DrawingView View
        {
            get { return view; }
        }

        /// <summary>
        /// The text for the name of the current view.
        /// </summary>
        public abstract String Text { get; }
    }
}
