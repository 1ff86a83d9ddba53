namespace Melmedex.Common.Interop.Preferences
{
    public interface IWBPreferencesCategories
    {
    }
}
