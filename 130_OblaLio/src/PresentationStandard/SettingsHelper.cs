/*
 * Holds one process-wide ISettingsMarshall and forwards MarshallSettings to it. Calling before
 * RegisterMarshall throws NotImplementedException, and each registration replaces the previous
 * one.
 */
using System;

namespace PresentationStandard {
    public static class SettingsHelper {
        private static ISettingsMarshall _settingsMarshall;
        public static void RegisterMarshall(ISettingsMarshall settingsMarshall) {
            _settingsMarshall = settingsMarshall;
        }
        public static string MarshallSettings(string gtolFont, bool wasFirst) {
            if (_settingsMarshall == null) {
                throw new NotImplementedException();
            }
            return _settingsMarshall.MarshallSettings(gtolFont, wasFirst);
        }
    }
}
