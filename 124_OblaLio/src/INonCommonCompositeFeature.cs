namespace OblaLio
{
    /// <summary>
    /// A composite GD&amp;T feature whose faces do not share one common geometry (all around, all
    /// over, between).
    /// </summary>
    public interface INonCommonCompositeFeature : IFeature
    {
    }
}
