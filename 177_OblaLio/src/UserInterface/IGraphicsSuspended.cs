using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A suspension of graphics updates: they resume when the last suspension is disposed.
    /// </summary>
    public interface IGraphicsSuspended : IDisposable
    {
    }
}
