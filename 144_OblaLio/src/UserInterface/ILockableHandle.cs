using OblaLio.Geometry;
using OblaLio.Interop;
using OblaLio.Extensions;
using OblaLio.Api.V222.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Handle that can be locked against dragging.
    /// </summary>
    internal interface ILockableHandle
    {
        bool IsLocked { get; set; }
    }

}
