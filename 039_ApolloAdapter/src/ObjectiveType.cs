/*
 * Optimization objectives; None is zero, so it is the default value.
 */
namespace ApolloAdapter
{
    public enum ObjectiveType
    {
        None = 0,
        MinimizeVolume = 1,
        MaximizeStiffness = 2,
        MaximizeFrequency = 3,
    }
}
