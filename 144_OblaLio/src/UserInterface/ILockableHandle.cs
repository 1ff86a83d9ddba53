/*
 * A handle whose locked flag can be both read and set.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal interface ILockableHandle
    {
        bool IsLocked { get; set; }
    }

}
