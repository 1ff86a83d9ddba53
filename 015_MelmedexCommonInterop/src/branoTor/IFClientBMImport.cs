/*
 * Declares a dual COM interface through which .NET code reads and sets import options on a COM
 * object as BSTR strings, integers, doubles and bools, and reads its feature type and host. It
 * also offers two path methods. Calls go through the vtable in declaration order or through
 * IDispatch by DispId, so the Guid and the member order must stay as they are.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.branoTor
{
	#region Interface IFClientBMImport

	[ComImport]
	[Guid("1d161526-4eab-4b72-89f2-c270e245de17")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IFClientBMImport
	{
		[DispId(1)]
		string Name { [return: MarshalAs(UnmanagedType.BStr)] [DispId(1)] get; [DispId(1)] [param: In,MarshalAs(UnmanagedType.BStr)] set; }
		[DispId(2)]
		string DocName { [return: MarshalAs(UnmanagedType.BStr)] [DispId(2)] get; [DispId(2)] [param: In,MarshalAs(UnmanagedType.BStr)] set; }
		[DispId(3)]
		int Units { [DispId(3)] get; [DispId(3)] [param: In] set; }
		/// <summary>
		/// CreateHubBody is bool while CreateAllBlades and MergeBladeTop are int, and the declared
		/// type fixes how each value is marshaled, so each must match the COM signature and not be
		/// made uniform.
		/// </summary>
		[DispId(4)]
		bool CreateHubBody { [DispId(4)] get;[DispId(4)][param: In] set; }
		[DispId(5)]
		double HubBodyThickness { [DispId(5)] get; [DispId(5)] [param: In] set; }
		[DispId(6)]
		int CreateAllBlades { [DispId(6)] get; [DispId(6)] [param: In] set; }
		[DispId(7)]
		int MergeBladeTop { [DispId(7)] get; [DispId(7)] [param: In] set; }
		[DispId(8)]
		bool LoftStreamWise { [DispId(8)] get; [DispId(8)] [param: In] set; }
		[DispId(9)]
		int ShroudClearance { [DispId(9)] get; [DispId(9)] [param: In] set; }
		[DispId(10)]
		int ShroudClearanceLayer { [DispId(10)] get; [DispId(10)] [param: In] set; }
		[DispId(11)]
		bool CreatePeriodicSurf { [DispId(11)] get; [DispId(11)] [param: In] set; }
		[DispId(12)]
		bool CreateNamedSelections { [DispId(12)] get; [DispId(12)] [param: In] set; }
		[DispId(13)]
		double BladeExtension { [DispId(13)] get; [DispId(13)] [param: In] set; }
		[DispId(14)]
		double PerSurfExtension { [DispId(14)] get; [DispId(14)] [param: In] set; }
		[DispId(15)]
		bool PerSurfStyle { [DispId(15)] get; [DispId(15)] [param: In] set; }
		[DispId(16)]
		bool Refresh { [DispId(16)] get; [DispId(16)] [param: In] set; }

		[DispId(101)]
		int			FeatureType			{	[return: MarshalAs(UnmanagedType.I4)]	[DispId(101)]	get;	}
		[DispId(102)]
		object      Host                {	[return: MarshalAs(UnmanagedType.IDispatch)]	[DispId(102)]	get;	}

		/// <summary>
		/// The bool argument has no MarshalAs, so it crosses as the COM interop default for bool, a
		/// VARIANT_BOOL.
		/// </summary>
		[DispId(103)]
		void UseInternalPath(bool v);
		[DispId(104)]
		void SetInternalPath([MarshalAs(UnmanagedType.BStr)]string vRelativePath);
	}

	#endregion // Interface IFClientBMImport

}
