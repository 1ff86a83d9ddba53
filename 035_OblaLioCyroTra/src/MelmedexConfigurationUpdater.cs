/*
 * Holds the COM configuration updater passed at construction and exposes it unchanged through
 * ConfigurationUpdaterCOM, so users of the ElroNia interface can reach the raw updater.
 */
using WelsaFen.Engine.COM;

namespace OblaLio.CyroTra
{
    public class MelmedexConfigurationUpdater : OblaLio.ElroNia.IMelmedexConfigurationUpdater
    {
        private readonly IAnsConfigurationUpdaterCOM _configurationUpdaterCOM;

        public MelmedexConfigurationUpdater(IAnsConfigurationUpdaterCOM configurationUpdaterCOM)
        {
            _configurationUpdaterCOM = configurationUpdaterCOM;
        }

        public IAnsConfigurationUpdaterCOM ConfigurationUpdaterCOM { get { return _configurationUpdaterCOM; } }

    }

}
