/*
 * Exposes two read-only application flags through a lazily created UnsupportedApplicationStatic.
 * One flag is the undo manager's rolling state and the other is the user settings' reset flag.
 * Each read asks the underlying object again, so nothing is cached.
 */
using System.Windows.Forms;
using OblaLio.Api.V13.Geometry;
using OblaLio.Api.V13.Modeler;
using OblaLio.Api.V13.Unsupported;
using OblaLio.UserInterface;
using SC = OblaLio.Api.V13;

namespace OblaLio.Api.V13.Unsupported
{
    public class Application
    {
        private static UnsupportedApplicationStatic factory;

        private static UnsupportedApplicationStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<UnsupportedApplicationStatic>()); }
        }

        public static bool IsRolling
        {
            get { return Static.IsRolling; }
        }

        public static bool SettingsReset
        {
            get { return Static.SettingsReset; }
        }
    }

    internal class UnsupportedApplicationStatic : RemoteStatic
    {
        public bool IsRolling
        {
            // Read from the single undo manager instance on each access.
            get { return UndoManagerBase.Instance.IsRolling; }
        }

        public bool SettingsReset 
        {
            get
            {
                // Read from the default user settings on each access.
                return UserSettings.Default.SettingsReset;
            }
        }
    }
}
