/*
 * Exposes a raw COM configuration and a settable, untyped configuration API.
 */
namespace ElroNia
{
    public interface IMelmedexNativeConfiguration
    {
        WelsaFen.Adapter.Configuration.COM.IAnsConfigurationCOM RawConfiguration { get; }
        object ConfigurationAPI { get; set; }
    }
}
