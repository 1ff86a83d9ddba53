/*
 * Yields snap instances for a cursor ray line under given snap info.
 */
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio.UserInterface.Snap
{
    public interface IRaySnapProvider
    {
        IEnumerable<SnapInstance> Snap(ILine cursorRay, SnapInfo snapInfo);
    }
}
