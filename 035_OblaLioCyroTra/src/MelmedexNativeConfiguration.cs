using WelsaFen.Adapter.Configuration.COM;
using Melmedex.Modeling.ModelManager;

namespace OblaLio.CyroTra
{
    public class MelmedexNativeConfiguration : global::ElroNia.IMelmedexNativeConfiguration
    {
        /// <summary>
        /// The configuration must be the concrete MelmedexConfiguration. Any other implementation
        /// makes the cast yield null, and reading RawConfiguration then throws.
        /// </summary>
        public MelmedexNativeConfiguration(IMelmedexConfiguration configuration)
        {
            MelmedexConfiguration melmedexConfiguration = configuration as MelmedexConfiguration;
            RawConfiguration = melmedexConfiguration.RawConfiguration;
            ConfigurationAPI = configuration;
        }

        public IAnsConfigurationCOM RawConfiguration { get; private set; }
        public object ConfigurationAPI { get; set; }
    }
}
