/*
 * Values for selecting the from edge and the to edge, and for completing the feature.
 */
namespace OblaLio.UserInterface
{
    internal enum SetBetweenToolStep
    {
        SelectBetweenFromEdge,
        SelectBetweenToEdge,
        CompleteFeature
    }
}
