namespace Melmedex.Common.Interop.Preferences
{
    public interface IWBPreferences
    {
    }
}
