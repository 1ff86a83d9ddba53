using System.Runtime.CompilerServices;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Keeps the move tool's orientation choice and stored orientation of each window, so that
    /// they stay while the tool is left and started again in that window.
    /// </summary>
    public static class StoreTransformToolOrientationCommand
    {
        private static readonly ConditionalWeakTable<IInteractionWindow, TransformToolStoredOrientation> stored =
            new ConditionalWeakTable<IInteractionWindow, TransformToolStoredOrientation>();

        /// <summary>
        /// The window's stored orientation; a window without one gets the default orientation.
        /// </summary>
        public static TransformToolStoredOrientation GetStoredOrientation(IInteractionWindow window)
        {
            if (window == null)
            {
                return new TransformToolStoredOrientation();
            }
            return stored.GetValue(window, w => new TransformToolStoredOrientation());
        }

        public static void SetStoredOrientation(IInteractionWindow window, TransformToolStoredOrientation orientation)
        {
            if (window == null)
            {
                return;
            }
            stored.Remove(window);
            if (orientation != null)
            {
                stored.Add(window, orientation);
            }
        }
    }
}
