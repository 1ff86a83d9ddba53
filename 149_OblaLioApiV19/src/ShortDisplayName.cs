/*
 * Display name whose Text is the drawing view's short name, with Create rejecting a null view.
 */
using System;
namespace OblaLio.Api.V19
{
    [Serializable]
    public class ShortDisplayName : DrawingViewDisplayName
    {
        internal ShortDisplayName(DrawingView view)
            : base(view)
        {
        }

        public static ShortDisplayName Create(DrawingView view)
        {
            Argument.ObjectIsNotNull("view", view);
            return new ShortDisplayName(view);
        }

        public override string Text
        {
            get
            {
                // Read on each call rather than stored.
                return View.ShortName;
            }
        }
    }
}
