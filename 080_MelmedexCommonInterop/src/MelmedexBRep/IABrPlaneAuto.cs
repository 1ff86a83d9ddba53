/*
 * Gives COM clients read access to a plane's root point and normal, each returned by the native
 * object as an IAnsXYZ interface pointer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.MelmedexBRep
{

    // Summary:
    //     Access to root and normal
    [Guid("ce08385e-ce2f-4ce0-8124-709d0f631461")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrPlaneAuto
    {
        [DispId(1)]
        IAnsXYZ Root
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Only root and normal are offered here. In-plane axes are available only through
        /// GetPlaneData2 on IABrPlane.
        /// </summary>
        [DispId(2)]
        IAnsXYZ Normal
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
