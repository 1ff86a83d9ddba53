/*
 * Occurrence of a dimension whose Original and Master are retyped as IDimension.
 */
namespace OblaLio
{
    public interface IDimensionOcc : IDimension, IOccurrence<IDimension>, IOccurrence
    {
        new IDimension Original { get; }
        new IDimension Master { get; }
    }
}
