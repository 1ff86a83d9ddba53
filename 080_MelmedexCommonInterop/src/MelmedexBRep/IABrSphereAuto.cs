/*
 * Gives COM clients a sphere's center as an IAnsXYZ interface pointer and its radius as a number,
 * both read from the native object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.MelmedexBRep
{

    // Summary:
    //     Access to sphere center and radius
    [Guid("14ddb301-dc34-42b3-8ee9-a63c4d0eb256")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrSphereAuto
    {
        [DispId(1)]
        IAnsXYZ Center
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Unlike Center, the radius is a plain double, so no interface wrapper is involved.
        /// </summary>
        [DispId(2)]
        double Radius
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }
    }
}
