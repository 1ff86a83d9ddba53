using System;

namespace OblaLio.Commands
{
    /// <summary>
    /// A volume grid (a sampled distance or density field) made by <see cref="Grid"/>: from a mesh, an
    /// implicit function or a grid file, in a part. The meshes made from it go into that part. Disposing
    /// it releases the grid.
    /// </summary>
    public interface IGrid : IDisposable
    {
        /// <summary>The part the grid was made in.</summary>
        IPart Part { get; }
    }
}
