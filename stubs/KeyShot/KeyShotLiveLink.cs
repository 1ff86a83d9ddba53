// Plain stand-in for the link to the outside renderer (KeyShot): the renderer's program and its
// live-link library are not here, so wherever the link would start the program, open a file in it,
// write a .bip through it or send it the scene, this class answers as when the renderer is not
// installed (no link, no file, nothing running).
namespace OblaLio.UserInterface
{
    /// <summary>
    /// One live link (or one .bip writer) to KeyShot; instances come only from StartNew, Open and Save.
    /// </summary>
    public class KeyShotLiveLink
    {
        private KeyShotLiveLink()
        {
        }

        /// <summary>
        /// Whether a KeyShot that takes a live link is installed; none is here.
        /// </summary>
        public static bool LiveLinkSupported => false;

        /// <summary>
        /// Starts a new KeyShot session linked to this program; null and success false when it cannot start.
        /// </summary>
        public static KeyShotLiveLink StartNew(out bool success)
        {
            success = false;
            return null;
        }

        /// <summary>
        /// Opens a .bip file in KeyShot; with bipOnly the file is only opened, without a live link.
        /// Null and success false when KeyShot cannot be started.
        /// </summary>
        public static KeyShotLiveLink Open(string filename, out bool success, bool bipOnly)
        {
            success = false;
            return null;
        }

        /// <summary>
        /// A writer of the .bip file filePath (filled by SendData, closed by SaveComplete); null when
        /// KeyShot's file library is not there.
        /// </summary>
        public static KeyShotLiveLink Save(string filePath)
        {
            return null;
        }

        /// <summary>
        /// Whether the linked KeyShot process still runs.
        /// </summary>
        public bool IsKeyShotRunning => false;

        public void BringKeyShotToFront()
        {
        }

        /// <summary>
        /// Sends the bodies and meshes of the view, with its camera, to KeyShot (or the .bip file);
        /// false when nothing was sent.
        /// </summary>
        public bool SendData(GraphicsScene scene, IAbstractView abstractView, bool front, HyperShotCamera camera, bool groupByColor)
        {
            return false;
        }

        /// <summary>
        /// Closes the .bip file begun by Save; false when it was not written.
        /// </summary>
        public bool SaveComplete()
        {
            return false;
        }
    }
}
