/*
 * A read-only dual COM interface that exposes seven integers from a motion event; with no DispId
 * attributes, early-bound calls rely on the declared order matching the native vtable.
 */
namespace Melmedex.Common.Interop.WBControls;

using System;
using System.Runtime.InteropServices;

[ComImport]
[Guid("40924f8b-6a0d-422d-8caa-bf03dcd0a406")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IWB3DMotionEventArgs
{

    // Properties:
    int X
    {
        get;
    }

    int Y
    {
        get;
    }

    int Z
    {
        get;
    }

    int RX
    {
        get;
    }

    int RY
    {
        get;
    }

    int RZ
    {
        get;
    }

    int KeyCode
    {
        get;
    }

}
