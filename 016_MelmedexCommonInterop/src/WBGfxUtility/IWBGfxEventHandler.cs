/*
 * Declares a COM interface, laid out on IUnknown under a fixed GUID, whose thirteen methods carry
 * mouse, keyboard, wheel, resize, repaint, character, double-click and six-axis motion events as
 * plain integer coordinates and key states. Each call passes values only, with the two split
 * variants also passing a raw device-context handle.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBGfxUtility
{
	/// <summary>
	/// Because the interface is IUnknown-based, callers bind to vtable slots in declaration order
	/// and the DispId values are not used for those calls, so reordering or inserting a method
	/// shifts every later slot.
	/// </summary>
	[ComImport]
	[Guid("29dfdf0a-8518-415b-8039-ea77d6fc908f")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IWBGfxEventHandler
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void OnMouseMove(short x, short y, int keyState);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void OnMouseButtonDown(int whichButton, short x, short y, int keyModifiers);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void OnMouseButtonUp(int whichButton, short x, short y, int keyModifiers);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void OnKeyDown(short keyCode, short modifierKey);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		void OnKeyUp(short keyCode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		void OnMouseWheel(short x, short y, short delta, short keyState);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		void OnResize(int left, int top, int width, int height);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		void On3DMotion(int x, int y, int z, int rx, int ry, int rz);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		void OnResizeSplit(int left, int top, int width, int height, IntPtr hdc);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		void OnRepaint(int x, int y, int width, int height);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		void OnRepaintSplit(int x, int y, int width, int height, IntPtr hdc);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		void OnChar(int keyCode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		void OnDoubleClick(int whichButton, short x, short y, int keyModifiers);
	}
}
