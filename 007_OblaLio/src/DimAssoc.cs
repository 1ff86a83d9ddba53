using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// The association of an imported dimension with the geometry it measures: the object snap
    /// mode of each reference (1 end point, 2 midpoint, 3 circle, 13 start point, as
    /// DimensionCreationHelper reads them) and how many references are recorded.
    /// </summary>
    public class DimAssoc
    {
        public IList<int> OsnapModes { get; set; } = new List<int>();

        public int OsnapRefCount { get; set; }
    }
}
