using System.Globalization;
using System.Resources;
using System.Reflection;
using System.Diagnostics;
using System.CodeDom.Compiler;
using System.ComponentModel;

namespace OblaLio.Properties
{
    [DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class WelcomeResources
    {
        internal WelcomeResources()
        {
        }

        // Fields
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        // Properties
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("OblaLio.Properties.WelcomeResources", typeof(WelcomeResources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string AskDownloadMissingFile
        {
            get
            {
                return ResourceManager.GetString("AskDownloadMissingFile", resourceCulture);
            }
        }

        internal static string AskDownloadMissingFiles
        {
            get
            {
                return ResourceManager.GetString("AskDownloadMissingFiles", resourceCulture);
            }
        }

        internal static string DownloadCanceled
        {
            get
            {
                return ResourceManager.GetString("DownloadCanceled", resourceCulture);
            }
        }

        internal static string DownloadError
        {
            get
            {
                return ResourceManager.GetString("DownloadError", resourceCulture);
            }
        }

        internal static string DownloadingStatus
        {
            get
            {
                return ResourceManager.GetString("DownloadingStatus", resourceCulture);
            }
        }
    }
}
