using ApolloAdapter;

namespace OblaLio.SpecialResultsFoundation
{
    /// <summary>
    /// Helper interface to send graphics events to Apollo backend.
    /// Reset / Dispose to reinitialize / clear graphics backend.
    /// </summary>
    public static class ApolloGraphicsHelper
    {
        /// <summary>
        /// Read on each use, so calls after ResetGraphics reach the current instance.
        /// </summary>
        private static IApolloGraphics Graphics { get { return ApolloGraphics.Instance; } }

        /// <summary>
        /// Initialization/cleanup.
        /// </summary>
        public static void ResetGraphics()
        {
            ApolloGraphics.Reset();
        }
        /// <summary>
        /// Put graphics host back into a default state
        /// </summary>
        public static void DisposeGraphics()
        {
            ApolloGraphics.Instance.Dispose();
        }

        /// <summary>
        /// Set input parameter for drawing contours
        /// </summary>
        public static void SetDrawFlags(DrawFlags drawFlags)
        {
            Graphics.SetDrawFlags(drawFlags);
        }

        /// <summary>
        /// Send mouse down to backend for probing (based on input button #)
        /// </summary>
        /// <param name="x">x mouse pos</param>
        /// <param name="y">y mouse pos</param>
        /// <param name="button">button #</param>
        /// <param name="modifiers">modifiers</param>
        /// <returns>handled</returns>
        public static bool OnMouseDown(int x, int y, int button, int modifiers)
        {
            return Graphics.OnMouseDown(x, y, button, modifiers);
        }

        /// <summary>
        /// Send mouse move to backend for probing
        /// </summary>
        /// <param name="x">x mouse pos</param>
        /// <param name="y">y mouse pos</param>
        /// <param name="button">button #</param>
        public static bool OnMouseMove(int x, int y, int button, int modifiers)
        {
            return Graphics.OnMouseMove(x, y, button, modifiers);
        }

        /// <summary>
        /// Send mouse up to backend for probing
        /// </summary>
        /// <param name="x">x mouse pos</param>
        /// <param name="y">y mouse pos</param>
        /// <param name="button">button #</param>
        /// <param name="modifiers">modifiers</param>
        /// <returns>handled</returns>
        public static bool OnMouseUp(int x, int y, int button, int modifiers)
        {
            return Graphics.OnMouseUp(x, y, button, modifiers);
        }
    }
}
