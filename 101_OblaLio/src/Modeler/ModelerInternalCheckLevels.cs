/*
 * Ordered levels for internal checks, from Off (0) up to Max (3).
 */
namespace OblaLio.Modeler
{
    public enum ModelerInternalCheckLevels
    {
        Off,
        Warning,
        Error,
        Max,
    }
}
