/*
 * A COM factory that creates IAnsBC objects and changes the type of existing ones. Both members
 * bind through the dual vtable in declaration order, so that order must match the native
 * interface.
 */
namespace Melmedex.Common.Interop.CAERepObjects;

using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[Guid("65F427FD-09C7-4C72-BC03-6EA14C8F43C1")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IAnsBCFactory
{
    /// <summary>
    /// By default the bool argument is marshaled as a COM VARIANT_BOOL, and a failing HRESULT from
    /// the call is raised as a managed exception.
    /// </summary>
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsBC CreateAnsBC(
        [In] AnsBCType eBCType,
        [In] AnsBCVariationType variationType,
        [In] uint numPoints,
        [In] bool vbAddBetaItems);

    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ChangeAnsBCType(
        [In] AnsBCType eBCType,
        [In][MarshalAs(UnmanagedType.Interface)] IAnsBC pIAnsBC);
}
