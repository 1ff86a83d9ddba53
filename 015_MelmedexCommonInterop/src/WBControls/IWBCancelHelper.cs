/*
 * Declares a dual COM interface with one read-write bool, Cancel, under DispId 1, marshaled by
 * default as VARIANT_BOOL.
 */
namespace Melmedex.Common.Interop.WBControls;

using System;
using System.Runtime.InteropServices;

[ComImport]
[Guid("1e2bd778-c17b-4936-afe5-f51c527864af")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IWBCancelHelper
{

    // Properties:
    [DispId(1)]
    bool Cancel
    {
        [DispId(1)]
        get;
        [DispId(1)]
        [param: In]
        set;
    }

}
