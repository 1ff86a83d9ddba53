/*
 * Declares a creatable COM class through which managed code drives a COM component via
 * IDSAnsGeomPack, passing in settings, a volume id and a precision, running it, and moving data to
 * and from it as COM objects. The wrapper holds no fields, so any state carried from one call to
 * the next lives in the COM object. Whether the calls must come in a given order is up to that
 * component and is not enforced here.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSMesher;

[ComImport]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ClassInterface(ClassInterfaceType.None)]
[Guid("21d4f6b9-4171-40e5-bbc4-5415bb59d2bd")]
public class _DSAnsGeomPackClass : IDSAnsGeomPack
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    public virtual extern void setSurfaceMeshExist([In] int bIsFaceExist);

    /// <summary>
    /// The out parameter receives an IUnknown pointer, which the runtime wraps in a managed object,
    /// or returns null if the pointer is null.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    public virtual extern void GeomPackToCMDB([MarshalAs(UnmanagedType.IUnknown)] out object pHull);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    public virtual extern void writeGeomPackInputTxtFile([In] int iCodeOp, [In] int iBinaireFail);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    public virtual extern void init([In] int iHigherOrder);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    public virtual extern void setVolumeToProcess([In] int iVolumeId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(6)]
    public virtual extern void execute();

    /// <summary>
    /// pFEMloops goes in as an IUnknown pointer and, being [In], is not marshalled back.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(8)]
    public virtual extern void CMDBToGeomPack([In] [MarshalAs(UnmanagedType.IUnknown)] object pFEMloops, [In] int bSaveToFile);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    public virtual extern void setPrecision([In] double dTolerance);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(10)]
    public virtual extern void Terminate();
}
