/*
 * Kind of a nominal thread; Unknown is zero, the default value.
 */
namespace OblaLio
{
    public enum NominalThreadType
    {
        Unknown,
        Standard,
        Custom
    }
}
