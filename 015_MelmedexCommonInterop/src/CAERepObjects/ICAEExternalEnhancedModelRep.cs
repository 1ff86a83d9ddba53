/*
 * Binds to a native IUnknown-based COM object that answers queries about coordinate systems,
 * sections and per-section layers. No member has a DispId, so it is reachable only through the
 * vtable, in declaration order. Layer queries take a section index plus a layer index, and
 * getNumberOfLayers takes a section index, so layers are counted within a section. The int
 * unitSystem arguments pass to the native side without interpretation here.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CAERepObjects;

[ComImport()]
[Guid("f5a525b3-24e1-495e-8055-ba798caf7faf")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICAEExternalEnhancedModelRep
{
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void fillFromFile();

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    int getNumberOfCoordSys();

    /// <summary>
    /// Hidden from editor completion but still callable; pCoordSys is a native address passed by
    /// value, so the runtime marshals nothing behind it and the caller must supply memory of the
    /// layout the native method writes and keep it valid for the call.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getCoordSys([In()] int index, [In()] int unitSystem, [Out()] nint pCoordSys);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    int getNumberOfSections();

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    double getOffset([In()] int sectionIndex, [In()] int unitSystem);

    /// <summary>
    /// The ids are delivered through a raw address rather than a managed array, and the int result
    /// is handed back as returned; reading the data needs unmanaged access by the caller.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    int getElementIds([In()] int sectionIndex, [Out()] nint ppElementIds);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    int getElementCoordSysIndices([In()] int sectionIndex, [Out()] nint ppCoordSysIndices);

    /// <summary>
    /// Takes a section index, so the count applies to that section only.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    int getNumberOfLayers([In()] int sectionIndex);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string getMaterialGUID([In()] int sectionIndex, [In()] int layerIndex);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    double getThickness([In()] int sectionIndex, [In()] int layerIndex, [In()] int unitSystem);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    double getAngle([In()] int sectionIndex, [In()] int layerIndex, [In()] int unitSystem);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string getCoordSysScope([In()] int index);

    /// <summary>
    /// pNPlyPieces is a by-reference int the native method fills; ppPlyPieces is again a raw
    /// address the caller must back with memory, and bsName crosses as a BSTR.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getAnalysisPlyData([In()] [MarshalAs(UnmanagedType.BStr)] string bsName, out int pNPlyPieces, [Out()] nint ppPlyPieces);
}
