/*
 * Wraps a native COM sketcher object so managed code can create it and call its IAGSketcher
 * members; each method is an extern InternalCall stub that the runtime forwards to the COM object.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Melmedex.Common.Interop.AGSketcher;

namespace Melmedex.Common.Interop.AGApplet
{
	/// <summary>
	/// ComImport plus this Guid make constructing the class create the COM object with this CLSID.
	/// </summary>
	[ComImport()]
	[Guid("10238956-5B00-4D6D-9804-3462F1DB3EFA")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class _AnsSketcherClass : IAGSketcher
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void StartData([In] int x, [In] int y);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void EndData([In] int x, [In] int y);

		/// <summary>
		/// Hidden from editor listings but still callable.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void DrawData([In] int endX, [In] int endY);

		/// <summary>
		/// The cursor value comes back through the out parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void GetCursor(out int pCursor);

		/// <summary>
		/// The stream crosses to native code as an IUnknown pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern void SetGStream3d([In, MarshalAs(UnmanagedType.IUnknown)] object pGStream);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		public virtual extern void OnContext([In] int x, [In] int y);
	}
}
