/*
 * Values for selecting the all-around edge and for completing the feature.
 */
namespace OblaLio.UserInterface
{
    internal enum SetAllAroundToolStep
    {
        SelectAllAroundEdge,
        CompleteFeature
    }
}
