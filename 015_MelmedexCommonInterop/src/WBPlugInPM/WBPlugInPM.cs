/*
 * Declares two dual COM interfaces: IPmAddIn, whose OnConnect receives the host application as a
 * plain IUnknown and whose OnDisconnect takes nothing, and ILorsaRioController, which starts and
 * quits, opens and closes documents by name, and exposes a read-only PlugInID and a write-only
 * TargetApp.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBPlugInPM
{
#pragma warning disable 1591

	/// <summary>IPmAddIn interface</summary>
	[Guid("C9302B40-B7FF-4971-A09D-4B9C6290A8E4")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
	public interface IPmAddIn
	{
		/// <summary>
		/// As dual interfaces, these members are reachable both through the vtable, where
		/// declaration order must match the native layout, and through IDispatch by their DispId
		/// values.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnConnect([In] [MarshalAs(UnmanagedType.IUnknown)] object piApplication);

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnDisconnect();
	}

	/// <summary>ILorsaRioController interface</summary>
	[Guid("a8bc3580-52f8-4da2-9735-03f1564d2ba1")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
	public interface ILorsaRioController
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Startup([In] int bShowGUI);

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Quit();

		[DispId(3)]
		uint PlugInID
		{
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void StartAndLoad([In] [MarshalAs(UnmanagedType.BStr)] string bsDocName, [In] int bShowGUI);

		[DispId(5)]
		eTargetApp TargetApp
		{
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OpenDocument([In] [MarshalAs(UnmanagedType.BStr)] string bsDocName);

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void CloseDocument([In] [MarshalAs(UnmanagedType.BStr)] string bsDocName);
	}
#pragma warning restore 1591
}
