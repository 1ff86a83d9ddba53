using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// A datum that can be pinned to the objects its geometry was made from.
    /// </summary>
    public interface IPinnedDatum
    {
        /// <summary>
        /// Gets the objects this datum uses to define its geometry.
        /// </summary>
        ICollection<IEvaluation> PinReferences { get; }

        /// <summary>
        /// Gets or sets whether this datum is pinned.
        /// </summary>
        bool Pinned { get; set; }

        /// <summary>
        /// Gets whether the geometry of the pin references is coincident with this datum's.
        /// </summary>
        bool IsCoincidentWithPinReferences { get; }
    }
}
