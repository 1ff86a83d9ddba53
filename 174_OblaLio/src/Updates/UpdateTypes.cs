/*
 * Enumerates three update kinds with implicit values, from 0 for Critical to 2 for New.
 */
namespace OblaLio.Updates
{
    public enum UpdateTypes
    {
        Critical,
        Optional,
        New
    }
}
