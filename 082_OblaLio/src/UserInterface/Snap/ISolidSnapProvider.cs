/*
 * Snap provider that reports a SnapType.
 */
using OblaLio.Geometry;
using System;

namespace OblaLio.UserInterface.Snap
{
    public interface ISolidSnapProvider : ISnapProvider
    {
        SnapType Type { get; }
    }
}
