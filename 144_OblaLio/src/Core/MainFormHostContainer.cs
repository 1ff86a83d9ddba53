using System;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio.Core
{
    /// <summary>
    /// Implements IHostContainer based around the singleton MainForm class for accessing the MainForm
    /// </summary>
    internal class MainFormHostContainer : IHostContainer
    {
        private MainForm mainForm;
        private readonly EmbeddingType embeddingType;
        private readonly bool isEmbeddedSameFolder;
        private readonly bool? debugToolsEnabled;

        // cache for dpi scaling factor on the form
        private float dpiScale;

        public MainFormHostContainer(EmbeddingType embeddingType, bool isEmbeddedSameFolder) : this(embeddingType, isEmbeddedSameFolder, null)
        {
            
        }

        public MainFormHostContainer(EmbeddingType embeddingType, bool isEmbeddedSameFolder, bool? debugToolsEnabled)
        {
            this.embeddingType = embeddingType;
            this.isEmbeddedSameFolder = isEmbeddedSameFolder;
            this.debugToolsEnabled = debugToolsEnabled;
        }

        public bool IsEmbedded {
            get
            {
                switch (embeddingType)
                {
                    case EmbeddingType.Bootstrap: return true;
                    case EmbeddingType.FullWindow: return true;
                    // FullWindowNotForStandardApp reports not embedded, the same as any unlisted
                    // type.
                    case EmbeddingType.FullWindowNotForStandardApp: return false;
                    default: return false;                    
                }
            }
        }
        public EmbeddingType EmbeddingType { get { return embeddingType; } }

        public bool DebugToolsEnabled
        {
            // An explicit constructor value overrides the debug menu command's visibility.
            get { return debugToolsEnabled ?? CoreCommandContainer.Instance.showDebugMenuCommand.Visible; }
        }

        public bool IsEmbeddedSameFolder { get { return isEmbeddedSameFolder; } }

        /// <summary>
        /// The form is fetched lazily on first use and cached.
        /// </summary>
        public Form MainForm { get { return mainForm ?? (mainForm = OblaLio.MainForm.Instance); }}

        public IWin32Window TopWindow
        {
            get { return MainForm; }
        }

        public IMainForm IMainForm { get { return (IMainForm)MainForm; } }

        public IHelpSystem HelpSystem { get { return (IHelpSystem)MainForm; } }

        /// <summary>
        /// This reads through the MainForm property, so the form is fetched if not yet cached.
        /// </summary>
        public Icon ApplicationIcon { get { return MainForm.Icon; } }

        /// <summary>
        /// Calculates DPI scale by taking graphics DPI at main form and dividing by 96
        /// Caches result in dpiScale member variable
        /// </summary>
        public float DpiScale
        {
            get
            {
                if (dpiScale == 0)
                {
                    try
                    {
                        if (MainForm == null)
                            return 1.0f;

                        using (Graphics graphics = MainForm.CreateGraphics())
                        {
                            // The larger axis DPI over the 96 DPI baseline. For example, 144 DPI
                            // gives 1.5.
                            dpiScale = Math.Max(graphics.DpiX, graphics.DpiY) / 96f;
                        }
                    }
                    catch (Exception)
                    {
                        return 1.0f;
                    }
                }
                return dpiScale;
            }
        }

        public bool IsReady { get { return ((OblaLio.MainForm)MainForm).CanUpdateOptionsPanelCommands; } }

        public bool IsClosing { get { return OblaLio.MainForm.IsClosing; } }

        /// <summary>
        /// Like ApplicationIcon, this reads through the MainForm property.
        /// </summary>
        public IModuleManager ModuleManager { get { return ((OblaLio.MainForm)MainForm).ModuleManager; } }

        public IHostBehavior HostBehavior { get { return null; } }
    }
}
