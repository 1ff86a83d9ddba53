/*
 * Declares a dual COM interface whose calls go through runtime interop to the object behind the
 * reference. It covers read-only counts, a read-write object type, and selection, property and
 * body-query operations. Strings cross the boundary as BSTRs. Because the interface is dual, its
 * vtable slots follow declaration order, so reordering members breaks binding.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using Melmedex.Common.Interop.agmTypes;
using Melmedex.AGDBObjects;
using Melmedex.Common.Interop.AnsConstants;
using Melmedex.AGMUtilitiesObjects;

namespace Melmedex.Common.Interop.AGObjects
{
	[ComImport]
	[Guid("492E703B-9C33-4C6B-B3BB-0B95EE163358")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsThermalTools
	{
		[DispId(1)]
		int EntitySet { [DispId(1)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

		[DispId(2)]
		int ObjType { [DispId(2)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [DispId(2)] [MethodImplAttribute(MethodImplOptions.InternalCall)] [param: In()] set; }

		/// <summary>
		/// NumIncompatibleBodies sits beside getIncompatibleBody and getBodyGeomType, which each
		/// take an int index and return a BSTR.
		/// </summary>
		[DispId(3)]
		int NumIncompatibleBodies { [DispId(3)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

		[DispId(101)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void Clear();

		[DispId(102)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void ProcessSelection([In()] int listSel);

		[DispId(103)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void PutEntityToPostSelection();

		[DispId(104)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void GetGeometryToSelection(int selProp);

		[DispId(105)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void PropertySelection([In()][MarshalAs(UnmanagedType.BStr)] string propertyName, [In()][MarshalAs(UnmanagedType.BStr)] string itemName);

		/// <summary>
		/// The property name is passed by reference as a BSTR, and the result comes back as a plain
		/// int.
		/// </summary>
		[DispId(106)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		int isApplyCancel([In()][MarshalAs(UnmanagedType.BStr)] ref string propname);

		[DispId(107)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string getIncompatibleBody([In()] int i);

		[DispId(108)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string getBodyGeomType([In()] int i);


	}
}
