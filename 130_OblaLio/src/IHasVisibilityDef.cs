namespace OblaLio
{
    using System;

    /// <summary>
    /// Stored side of <see cref="IHasVisibility"/>: marks a definition whose evaluation has a
    /// visibility.
    /// </summary>
    public interface IHasVisibilityDef : IDefinition, ICloneable
    {
    }
}
