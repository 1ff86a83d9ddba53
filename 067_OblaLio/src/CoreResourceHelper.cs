/*
 * Exposes two strings from the generated Properties.Resources class as static properties; the
 * first property's name differs from the resource key it returns.
 */
#region CodeMaid Usings
using System.Resources;
#endregion

namespace OblaLio
{
    public static class CoreResourceHelper
    {
        public static string SearchLastKnownLocationForExternalFiles
        {
            get
            {
                return OblaLio.Properties.Resources.SearchFileLocationsForExternalReferences;
            }
        }

        public static string None
        {
            get
            {
                return OblaLio.Properties.Resources.None;
            }
        }
    }
}
