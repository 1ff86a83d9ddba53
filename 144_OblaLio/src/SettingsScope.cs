/*
 * Scopes a setting can apply to: default, document or sheet.
 */
namespace OblaLio
{
    internal enum SettingsScope
    {
        Default,
        Document,
        Sheet,
    }
}
