using System;

namespace OblaLio.Commands
{
    /// <summary>
    /// A filter over a volume grid (offset, smoothing, curvature flow), made by <see cref="Grid.Filter"/>;
    /// its operations change the grid in place. Disposing it releases the filter.
    /// </summary>
    public interface IVolumetricFilter : IDisposable
    {
    }
}
