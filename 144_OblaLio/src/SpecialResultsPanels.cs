/*
 * Panels of the special results view: setup, structure, power select and groups.
 */
namespace OblaLio
{
    public enum SpecialResultsPanels
    {
        Setup,
        Structure,
        PowerSelect,
        Groups
    }
}
