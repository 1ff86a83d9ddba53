/*
 * Declares what the wrappers read: the product's identity, the analytics server URL and SSL flag,
 * and the three configuration file paths.
 */
namespace Melmedex.Apip.Client
{
    public interface IApipClientInfo
    {
        string ApplicationName { get; }
        string ApplicationVersion { get; }
        string ApplicationGuid { get; }
        string AnalyticsServerUrl { get; }
        bool UseSsl { get; }
    }
    public interface IConfigurationFilesProvider
    {
        string GetGlobalConfigurationFilePath();
        string GetRegionConfigurationFilePath();
        string GetUserConfigurationFilePath();
    }
}
