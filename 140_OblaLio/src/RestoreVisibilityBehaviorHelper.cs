/*
 * Reads three restore-visibility texts from resources once, at type initialization, into writable
 * static fields; later assignments replace them for every reader.
 */
using OblaLio.Properties;

namespace OblaLio
{
    public static class RestoreVisibilityBehaviorHelper
    {
        public static string VisiblityBehaviorDefault = Resources.RestoreVisibilityBehaviorDefault;
        public static string VisiblityBehaviorVisible = Resources.RestoreVisibilityBehaviorVisible;
        public static string VisiblityBehaviorHidden = Resources.RestoreVisibilityBehaviorHidden;
    }
}
