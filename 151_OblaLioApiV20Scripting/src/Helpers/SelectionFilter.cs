using System;

namespace OblaLio.Api.V20.Scripting.Helpers
{
    /// <summary>
    /// Filters to be applied to items returned from ISelectBase (as V23's).
    /// </summary>
    [Flags]
    public enum SelectionFilter
    {
        /// <summary>Ignore filtering options.</summary>
        None = 0,
        /// <summary>Filter for Part.</summary>
        Part = 1 << 0,
        /// <summary>Filter for Body.</summary>
        Body = 1 << 1,
        /// <summary>Filter for Face.</summary>
        Face = 1 << 2,
        /// <summary>Filter for Edge.</summary>
        Edge = 1 << 3,
        /// <summary>Filter for Point.</summary>
        Point = 1 << 4,
        /// <summary>Filter for Curve.</summary>
        Curve = 1 << 5,
        /// <summary>Filter for Datum.</summary>
        Datum = 1 << 6,
        /// <summary>Filter for Datum Point.</summary>
        DatumPoint = 1 << 7,
        /// <summary>Filter for Datum Axis.</summary>
        DatumAxis = 1 << 8,
        /// <summary>Filter for Mesh.</summary>
        Mesh = 1 << 10,
        /// <summary>Filter for Mesh Point.</summary>
        MeshPoint = 1 << 11,
        /// <summary>Filter for Coordinate System.</summary>
        CoordinateSystem = 1 << 12,
        /// <summary>Filter for Standard Hole.</summary>
        StandardHole = 1 << 14,
        /// <summary>Return all hit items.</summary>
        All = (1 << 15) - 1,
    }
}
