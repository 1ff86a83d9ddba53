/*
 * COM interface that records, for each named model property, which property id each element
 * carries. The pairs are stored as two parallel int arrays that share one count.
 */
namespace Melmedex.Common.Interop.ModelConversion;

using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;



[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("9be2d624-0920-41de-839a-3a23c99c7e8b")]
public interface IModelPropertyElementAssignmentsCOM
{
    /// <summary>
    /// The result comes back as a bare IUnknown, so the caller must cast it to the interface it
    /// expects.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)] object GetModelPropertyNames();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)] IModelPropertyCollCOM GetModelProperties([In][MarshalAs(UnmanagedType.BStr)] string bsModelPropertyName);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void GetModelPropertyElementAssignments([In][MarshalAs(UnmanagedType.BStr)] string bsModelPropertyName, out int pNumElements, [Out] IntPtr ppElementIds, [Out] IntPtr ppModelPropertyIds);

    /// <summary>
    /// ref int passes the address of the first entry, so pass ref elementIds[0] and ref
    /// propertyIds[0] from arrays that each hold at least iNumElements entries.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetModelPropertyElementAssignment([In][MarshalAs(UnmanagedType.BStr)] string bsModelPropertyName, [In]int iNumElements, [In] ref int pElementIds, [In] ref int pModelPropertyIds);

}
