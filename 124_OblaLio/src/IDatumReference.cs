using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>An interface for a collection of Datum features with material condition modifiers</summary>
    /// <remarks>To be used to get the various GDT reference frames that can be input for the geometric tolerance commands
    /// The list is only populating datum features whose determinants reduce to one nominal face</remarks>
    /// <since>5.1</since>
    public interface IDatumReference : IEnumerable<IDatumFeatureWithModifier>
    {
        /// <summary>Gets the number of objects in the collection</summary>
        /// <since>5.1</since>
        int Count { get; }

        /// <summary>Gets the specified datum feature with modifier from the collection</summary>
        /// <param name = "index">The index of the DatumFeatureWithModifer</param>
        /// <returns>The DatumFeatureWithModifer evaluation</returns>
        /// <since>5.1</since>
        IDatumFeatureWithModifier this[int index] { get; }

        /// <summary>
        /// Gets whether there are any valid datum features in the collection
        /// </summary>
        /// <since> 5.1</since>
        bool IsEmpty { get; }
    }
}
