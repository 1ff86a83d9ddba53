/*
 * Declares an IUnknown COM interface that gives body-view state as three read-only bool
 * properties. For a chosen DSBodyViewType it also gives a reference type, a name, and three uint
 * arrays of ids, secondary ids and parts, all returned through out parameters. The DispId values
 * are recorded, but with InterfaceIsIUnknown each call binds by vtable slot, which follows
 * declaration order, so the members must not be reordered.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.idlDSLibrary;
using Melmedex.Common.Interop.AnsSharedArrays;
using Melmedex.Common.Interop.DSObjects;
namespace Melmedex.Common.Interop.DSObjects
{
    [Guid("60da2c7c-35f6-11e9-b210-d663bd873d93")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBodyViewData
    {
		[DispId(1)]
        bool ShouldShowBodyView { [MethodImplAttribute(MethodImplOptions.InternalCall)][DispId(1)] get; }
        
		[DispId(2)]
        bool IsBodyToBody { [MethodImplAttribute(MethodImplOptions.InternalCall)][DispId(2)] get; }
        
		[DispId(3)]
        bool ShouldClearActiveConnection { [MethodImplAttribute(MethodImplOptions.InternalCall)][DispId(3)] get; }
        
		/// <summary>
		/// Named like accessors but declared as methods, because each one takes the vt selector
		/// argument.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void get_ReferenceType(DSBodyViewType vt, out DSRefType pVal);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void get_Name(DSBodyViewType vt, [MarshalAs(UnmanagedType.BStr)] out string pVal);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void get_Ids(DSBodyViewType vt, [MarshalAs(UnmanagedType.Interface)] out ISharedUIntArray pVal);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void get_SecondaryIds(DSBodyViewType vt, [MarshalAs(UnmanagedType.Interface)] out ISharedUIntArray pVal);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void get_Parts(DSBodyViewType vt, [MarshalAs(UnmanagedType.Interface)] out ISharedUIntArray pVal);
    }
}
