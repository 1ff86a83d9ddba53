/*
 * Declares a creatable COM collection of IFEStiffnessBehavior objects, offering lookup by position
 * or by id, add, clear and removal by id. The runtime forwards all of these to the COM object.
 * Each extern member is marked MethodCodeType.Runtime, meaning the runtime itself supplies the
 * implementation, which for a ComImport class is the COM call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{

	[Guid("6e6c4101-4d66-48de-aefd-97057f9a631f")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class _FEStiffnessBehaviorsClass : IFEStiffnessBehaviors
	{
		public virtual extern int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}

		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern IFEStiffnessBehavior get_Item([In] int iIndex);

		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern IFEStiffnessBehavior get_ItemById([In] int lId);

		/// <summary>
		/// Add returns an int, whose meaning is set by the COM object rather than by this
		/// declaration.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern int Add([In][MarshalAs(UnmanagedType.Interface)] IFEStiffnessBehavior pFEStiffnessBehavior);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Clear();

		/// <summary>
		/// RemoveById takes an id, not a position, so it pairs with get_ItemById rather than
		/// get_Item.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void RemoveById([In] int lId);
	}
}
