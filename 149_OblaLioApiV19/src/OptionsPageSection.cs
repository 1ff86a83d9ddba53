/*
 * Options page placement: the default section or file options.
 */
namespace OblaLio.Api.V19
{
    public enum OptionsPageSection
    {
        Default,
        FileOptions
    }
}
