/*
 * An IUnknown-only counterpart to the read-only motion arguments that lets the same seven integers
 * be written; each property has only a setter. Because calls go through the vtable, the member
 * order must match the native interface.
 */
namespace Melmedex.Common.Interop.WBControls;

using System;
using System.Runtime.InteropServices;

[ComImport]
[Guid("8010922c-dbe8-4fab-927e-1ebc9338e62f")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IWB3DMotionEventArgsIUO
{

    // Properties:
    int X
    {
        [param: In]
        set;
    }

    int Y
    {
        [param: In]
        set;
    }

    int Z
    {
        [param: In]
        set;
    }

    int RX
    {
        [param: In]
        set;
    }

    int RY
    {
        [param: In]
        set;
    }

    int RZ
    {
        [param: In]
        set;
    }

    /// <summary>
    /// KeyCode sits last, in the same position as in the read-only interface.
    /// </summary>
    int KeyCode
    {
        [param: In]
        set;
    }

}
