/*
 * A COM class wrapper with no managed method bodies: the runtime forwards each call to the
 * registered COM object, matched by the DispId on each method.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSGUIState
{
	/// <summary>
	/// ComImport with FCanCreate lets `new` create the COM object from this Guid;
	/// ClassInterfaceType.None exposes it only through IDSContextMenu.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("949ae7c1-d141-495d-9471-6b883c2b3c97")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class _DSContextMenuClass : IDSContextMenu
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void LoadContextMenu([In][MarshalAs(UnmanagedType.BStr)] string installDir);

		/// <summary>
		/// Coordinates are marshalled as VARIANTs, so callers pass boxed values.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void ShowContextMenu([In] DSContextFocusType showType, [In][MarshalAs(UnmanagedType.Struct)] object i_vntXPos, [In][MarshalAs(UnmanagedType.Struct)] object i_vntYPos);

		/// <summary>
		/// Returns the menu as a bare IDispatch object, so callers must cast it or use late
		/// binding.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object GenerateContextMenu([In] DSContextFocusType showType);

		/// <summary>
		/// DispIds must match the COM type library, so these are not renumbered to follow 3.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		public virtual extern bool IsTreeContext();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		public virtual extern bool IsGraphicsContext();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		public virtual extern bool IsSequencerContext();
	}
}
