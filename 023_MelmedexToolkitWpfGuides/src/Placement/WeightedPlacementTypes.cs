namespace Melmedex.Toolkit.Wpf.Guides.Placement
{
    /// <summary>
    /// What a weighted placement keeps its item near.
    /// </summary>
    public enum WeightedPlacementTypes
    {
        NearTargetPoint,
        NearTargetRect
    }
}
