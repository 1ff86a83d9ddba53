/*
 * Declares a managed view of an existing dual COM interface, through which .NET code reads and
 * sets export options on a COM object, asks it for layer state, fetches four strings with a status
 * code and hands it selection objects. Each call binds either through the COM vtable, in
 * declaration order, or through IDispatch by DispId. Strings cross as BSTRs and object references
 * as IDispatch pointers, and every member is carried out by the COM object.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.branoTor
{
	#region Interface IFClientBMExportPts

	/// <summary>
	/// ComImport with this Guid ties the interface to the COM interface of that IID, so changing
	/// the Guid, reordering members or inserting members breaks the vtable match even though DispId
	/// calls would still resolve.
	/// </summary>
	[ComImport]
	[Guid("f2f660ae-9ea3-4553-bd11-2c40f0da308f")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IFClientBMExportPts
	{
		[DispId(1)]
		string Name { [return: MarshalAs(UnmanagedType.BStr)] [DispId(1)] get; [DispId(1)] [param: In,MarshalAs(UnmanagedType.BStr)] set; }
		[DispId(2)]
		int ExportType { [DispId(2)] get; [DispId(2)] [param: In] set; }
		[DispId(3)]
		bool ExportToFile { [DispId(3)] get; [DispId(3)] [param: In] set; }
		[DispId(4)]
		string MeanlineFileName { [return: MarshalAs(UnmanagedType.BStr)] [DispId(4)] get; [DispId(4)] [param: In,MarshalAs(UnmanagedType.BStr)] set; }
		[DispId(5)]
		string FileFolder { [return: MarshalAs(UnmanagedType.BStr)] [DispId(5)] get; [DispId(5)] [param: In,MarshalAs(UnmanagedType.BStr)] set; }
		[DispId(6)]
		string FilePrefix { [return: MarshalAs(UnmanagedType.BStr)] [DispId(6)] get; [DispId(6)] [param: In,MarshalAs(UnmanagedType.BStr)] set; }
		[DispId(7)]
		string BladeSelection { [return: MarshalAs(UnmanagedType.BStr)] [DispId(7)] get;  }
		[DispId(8)]
		int PointDistribution { [DispId(8)] get; [DispId(8)] [param: In] set; }
		[DispId(9)]
		int NumPoints { [DispId(9)] get; [DispId(9)] [param: In] set; }
		[DispId(10)]
		string BaseFeature { [return: MarshalAs(UnmanagedType.BStr)] [DispId(10)] get;  }
		[DispId(11)]
		int BladeInfoFrom { [DispId(11)] get; [DispId(11)] [param: In] set; }
		[DispId(12)]
		int NumBlades { [DispId(12)] get; [DispId(12)] [param: In] set; }
		[DispId(13)]
		int BladeRowNum { [DispId(13)] get; [DispId(13)] [param: In] set; }
		[DispId(14)]
		string FlowPathSelection { [return: MarshalAs(UnmanagedType.BStr)] [DispId(14)] get; }
		[DispId(15)]
		string BladeSurfaces { [return: MarshalAs(UnmanagedType.BStr)] [DispId(15)] get; }
		[DispId(16)]
		double Offset { [DispId(16)] get; [DispId(16)] [param: In] set; }
		[DispId(17)]
		int ProfileToleranceType { [DispId(17)] get; [DispId(17)] [param: In] set; }
		[DispId(18)]
		double PointTolerance { [DispId(18)] get; [DispId(18)] [param: In] set; }
		[DispId(19)]
		double RelativeProfileTolerance { [DispId(19)] get; [DispId(19)] [param: In] set; }
		[DispId(20)]
		bool IsShroudTipExported { [DispId(20)] get; [DispId(20)] [param: In] set; }


		/// <summary>
		/// DispIds 1, 101 and 102 carry the same member names and types in each interface of this
		/// namespace, so late-bound code can reach Name, FeatureType and Host the same way on any
		/// of them.
		/// </summary>
		[DispId(101)]
		int			FeatureType			{	[return: MarshalAs(UnmanagedType.I4)]	[DispId(101)]	get;	}
		[DispId(102)]
		object		Host				{	[return: MarshalAs(UnmanagedType.IDispatch)]	[DispId(102)]	get;	}
		[DispId(103)]
		object		FlowPathHost		{	[return: MarshalAs(UnmanagedType.IDispatch)]	[DispId(103)]	get;	}
		[DispId(104)]
		string		DefaultDir			{	[return: MarshalAs(UnmanagedType.BStr)]		[DispId(104)]	get;	}

		[DispId(201)]
		int LayerStateCount();
		[DispId(202)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetLayerState([In] int LayerID);
		[DispId(203)]
		void SetEditSelection();

		/// <summary>
		/// Each of these four calls returns its string through the out BSTR and passes vStatus both
		/// into and out of the call, so the caller must assign it beforehand and read the status
		/// code afterwards.
		/// </summary>
		[DispId(301)]
		void GetTGInfString([MarshalAs(UnmanagedType.BStr)] out string pBSTR,[In,Out] ref int vStatus);
		[DispId(302)]
		void GetTGHubString([MarshalAs(UnmanagedType.BStr)] out string pBSTR,[In,Out] ref int vStatus);
		[DispId(303)]
		void GetTGShroudString([MarshalAs(UnmanagedType.BStr)] out string pBSTR,[In,Out] ref int vStatus);
		[DispId(304)]
		void GetTGProfileString([MarshalAs(UnmanagedType.BStr)] out string pBSTR,[In,Out] ref int vStatus);

		/// <summary>
		/// Each Put method passes its argument in only, marshaled as an IDispatch pointer, and
		/// returns nothing.
		/// </summary>
		[DispId(310)]
		void		PutBladeSelection	([In,MarshalAs(UnmanagedType.IDispatch)] object pFCBlade);
		[DispId(311)]
		void		PutBaseFeatureSelection	([In,MarshalAs(UnmanagedType.IDispatch)] object pFCBaseFea);
		[DispId(312)]
		void		PutFlowPathSelection	([In,MarshalAs(UnmanagedType.IDispatch)] object pFCFlowPath);
		[DispId(313)]
		void		PutNameSelection	([In,MarshalAs(UnmanagedType.IDispatch)] object pIDisp);
	}

	#endregion // Interface IFClientBMExportPts
}
