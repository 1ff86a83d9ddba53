/*
 * Manages colour attributes keyed by topology ID. Callers create or extend an attribute from a
 * name, a topology ID and RGB bytes, look attributes up or remove them by topology ID, clear all
 * entries, and read the whole set through ColorAttributes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
	[ComImport]
	[Guid("87f7ad7d-09ff-4323-a5a4-65c88083a6ce")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IPmExtColorAttributeContainerCOM
	{
		/// <summary>
		/// The name is marshalled as a BSTR and the three colour bytes range from 0 to 255. The
		/// call returns the attribute interface that now holds uiTopoId.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IPmExtColorAttributeCOM CreateOrAddTopoIdToColorAttribute([In][MarshalAs(UnmanagedType.BStr)] string bsName, [In] uint uiTopoId, [In] Byte ucRed, [In] Byte ucGreen, [In] Byte ucBlue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Clear();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IPmExtColorAttributeCOM GetColorAttributeFromTopoId([In] uint uiTopoId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void RemoveTopoId([In] uint uiTopoId);

		[DispId(5)]
		IPmExtColorAttributeCollCOM ColorAttributes
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}
