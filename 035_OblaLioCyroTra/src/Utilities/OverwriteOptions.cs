/*
 * Three choices for overwriting: always, only when newer, or never.
 */
namespace OblaLio.CyroTra.Utilities
{
    internal enum OverwriteOptions
    {
        Always = 0,
        IfNewer = 1,
        Never = 2,
    }
}
