/*
 * Declares a dual COM interface for a native GeomPack stage, with methods for setup, CMDB
 * conversion in both directions, execute and Terminate. Being dual, it is reached through its
 * vtable, where declaration order must match, and through IDispatch by DispId.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSMesher
{
    [ComImport()]
    [Guid("68dc90cc-4273-4f64-a046-c2ab318573ad")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSAnsGeomPack
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void setSurfaceMeshExist([In] int bIsFaceExist);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void GeomPackToCMDB([MarshalAs(UnmanagedType.IUnknown)] out object pHull);

        /// <summary>
        /// Both arguments are plain ints, with no enum or bool marshaling applied.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void writeGeomPackInputTxtFile([In] int iCodeOp, [In] int iBinaireFail);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void init([In] int iHigherOrder);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void setVolumeToProcess([In] int iVolumeId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void execute();

        /// <summary>
        /// DispId 7 is absent between execute and CMDBToGeomPack. Ids must equal the native type
        /// library's, or late-bound calls reach the wrong method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void CMDBToGeomPack([In, MarshalAs(UnmanagedType.IUnknown)] object pFEMloops, [In] int bSaveToFile);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void setPrecision([In] double dTolerance);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void Terminate();
    }
}
