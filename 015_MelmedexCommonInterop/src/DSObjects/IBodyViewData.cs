/*
 * Declares a COM interface, imported by GUID, from which managed code reads body-view data. Three
 * boolean flags are exposed as properties. Per-view getters then each take a DSBodyViewType and
 * return the reference type, the name, or an id, secondary-id or part array through out
 * parameters.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using SharedUInt = Melmedex.Common.Interop.AnsSharedArrays.ISharedUIntArray;
using Melmedex.Common.Interop.idlDSLibrary;

namespace Melmedex.Common.Interop.DSObjects
{
    using DSObjectTypes;

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("60da2c7c-35f6-11e9-b210-d663bd873d93")]
    public interface IBodyViewData
    {
        /// <summary>
        /// Although the members carry DispIds, the interface is IUnknown-based, so calls bind by
        /// slot order, property getters included.
        /// </summary>
        [DispId(1)]
        bool ShouldShowBodyView { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)]get; }

        [DispId(2)]
        bool IsBodyToBody { [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)]get; }

        [DispId(3)]
        bool ShouldClearActiveConnection { [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)]get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void get_ReferenceType(DSBodyViewType vt, out DSRefType pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void get_Name(DSBodyViewType vt, [MarshalAs(UnmanagedType.BStr)]out string pVal);

        /// <summary>
        /// Arrays come back as shared unsigned-int array interfaces rather than managed arrays.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void get_Ids(DSBodyViewType vt, [MarshalAs(UnmanagedType.Interface)]out SharedUInt pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void get_SecondaryIds(DSBodyViewType vt, [MarshalAs(UnmanagedType.Interface)]out SharedUInt pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void get_Parts(DSBodyViewType vt, [MarshalAs(UnmanagedType.Interface)]out SharedUInt pVal);
    }
}
