/*
 * Declares the dual COM interface through which managed code works with a mesh edit group object,
 * either through vtable calls or through IDispatch using the listed DispIds. Members must keep
 * their declared order, because a ComImport interface maps each member, in sequence, onto a vtable
 * slot.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
	///<summary>
	/// IDSMeshEditGroupAuto Interface
	///</summary>
	[Guid("f90046ab-00f4-4773-8c9c-1314f66fff2d")]
	[ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IDSMeshEditGroupAuto
	{
		[DispId(1)]
		string Name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] [param: In] set; }
		
		[DispId(2)]
		int ID { get; }
		
		
		[DispId(3)]
		int Class { get; }
		
		
		[DispId(4)]
		object Parent { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
		
		
		[DispId(5)]
		object Children { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State { get; }

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 as the get and put halves of one indexed
        /// property, so late-bound callers see a single Tag(index) property.
        /// </summary>
        [DispId(10006)]
        string get_Tag([In] uint index);

        [DispId(10006)]
        void set_Tag(
        [In] uint index, 
        [In][MarshalAs(UnmanagedType.BStr)]string newVal);

        [DispId(10003)]
        void AddTag(
        [In][MarshalAs(UnmanagedType.BStr)]string newVal);

        [DispId(10004)]
        void RemoveTag(
        [In][MarshalAs(UnmanagedType.BStr)]string tagToRemove);

        [DispId(10005)]
        bool get_IsTagInUse(
        [In][MarshalAs(UnmanagedType.BStr)]string tagToCheck);

        [DispId(10002)]
        uint TagCount { get; }

        [DispId(10)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddNodeMove();
	}
}
