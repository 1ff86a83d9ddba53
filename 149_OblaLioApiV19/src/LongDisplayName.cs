using System;
namespace OblaLio.Api.V19
{
    /// <summary>
    /// Tells a Drawing View to use its long name as its display name.
    /// </summary>
    [Serializable]
    public class LongDisplayName : DrawingViewDisplayName
    {
        internal LongDisplayName(DrawingView view)
            : base(view)
        {
        }

        /// <summary>
        /// Creates a display name based on the long name of a drawing view.
        /// </summary>
        /// <param name="view">The drawing view on which to base the name.</param>
        /// <returns>A display name based on the long name of a drawing view.</returns>
        public static LongDisplayName Create(DrawingView view)
        {
            // A null view is rejected here, since Text reads from the view later.
            Argument.ObjectIsNotNull("view", view);
            return new LongDisplayName(view);
        }

        /// <summary>
        /// Gets the long name of the drawing view.
        /// </summary>
        public override string Text
        {
            get
            {
                // Read on each access, so the text follows the view's current long name.
                return View.LongName;
            }
        }
    }
}
