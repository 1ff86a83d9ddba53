namespace OblaLio
{
    /// <summary>
    /// A GD&amp;T feature declared composite: GDTExtensions.IsCompositeFeature counts it composite
    /// whatever its number of faces.
    /// </summary>
    public interface ICompositeFeature : IFeature
    {
    }
}
