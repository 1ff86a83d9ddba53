/*
 * Describes the host environment when the application runs fully embedded in another process. Most
 * properties return fixed answers: embedded, full embedding type, ready, not closing, DPI scale 1.
 * The window-facing members hand out a dummy top-level form and proxies for the main form and the
 * help system rather than real application objects.
 */
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio.Core
{
    internal class EmbeddedHostContainer : IHostContainer
    {
        private readonly EmbeddedDummyTopLevelForm dummyForm;
        private readonly EmbeddedMainFormProxy mainFormProxy;
        private readonly HelpSystemProxy helpSystemProxy;
        private readonly IModuleManager moduleManager;
        private readonly bool isEmbeddedSameFolder;
        private readonly bool debugToolsEnabled;
        private readonly IHostBehavior hostBehavior;
        private Win32Window win32Window;

        public bool IsEmbedded { get { return true; } }

        public EmbeddingType EmbeddingType { get { return EmbeddingType.Full; } }

        public bool DebugToolsEnabled { get { return debugToolsEnabled; } }

        public bool IsEmbeddedSameFolder { get { return isEmbeddedSameFolder; } }

        public Form MainForm { get { return dummyForm; } }

        public IWin32Window TopWindow
        {
            get
            {
                // Wraps the embedded process window handle on first access and caches the wrapper,
                // so a handle that changes later is not picked up.
                if (win32Window == null)
                {
                    win32Window = new Win32Window(ApplicationHelper.Instance.EmbeddedProcessWindowHandle);
                }
                return win32Window;
            }
        }

        public IMainForm IMainForm { get { return mainFormProxy; } }

        public IHelpSystem HelpSystem { get { return helpSystemProxy; } }

        public Icon ApplicationIcon
        {
            get
            {
                // No icon is supplied unless ApplicationHelper reports IsDisco.
                if (!ApplicationHelper.Instance.IsDisco)
                {
                    return null;
                }
                return Properties.Resources.OblaLio;
            }
        }

        public float DpiScale { get { return 1f; } }

        public bool IsReady { get { return true; } }

        public bool IsClosing { get { return false; } }

        public IModuleManager ModuleManager { get { return moduleManager; } }

        public IHostBehavior HostBehavior { get { return hostBehavior; } }
    }
}
