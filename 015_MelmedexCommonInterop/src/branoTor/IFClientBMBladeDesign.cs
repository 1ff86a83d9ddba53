using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.branoTor
{
	[ComImport, Guid("198aee87-ca17-44bd-9038-1c8914b066c3"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IFClientBMBladeDesign
	{
		#region IFClientBMBladeDesign Property and Method Definitions

		/// <summary>
		/// Invokes method PutHubContour
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispId(210)]
		void PutHubContour([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object v);

		/// <summary>
		/// Invokes method PutShroudContour
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispId(211)]
		void PutShroudContour([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object v);

		/// <summary>
		/// Invokes method PutInletContour
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispId(212)]
		void PutInletContour([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object v);

		/// <summary>
		/// Invokes method PutOutletContour
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispId(213)]
		void PutOutletContour([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object v);

		/// <summary>
		/// Invokes method PutHubCutContour
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispId(214)]
		void PutHubCutContour([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object v);

		/// <summary>
		/// Invokes method PutShroudCutContour
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispId(215)]
		void PutShroudCutContour([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object v);

		/// <summary>
		/// Invokes method IsLayerDeletable
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispId(103)]
		int IsLayerDeletable([In] int nLayerID);

		/// <summary>
		/// Invokes method GetLayerType
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispId(201)]
		[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		object GetLayerType([In] int LayerID);

		/// <summary>
		/// Invokes method RemoveLayer
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispId(220)]
		void RemoveLayer([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object v);

		/// <summary>
		/// Invokes method InsertSpanLayer
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispId(221)]
		[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		object InsertSpanLayer([In] double dSpan);

		/// <summary>
		/// Invokes method GetUserDefLayerSkNum
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispId(230)]
		int GetUserDefLayerSkNum();

		/// <summary>
		/// Invokes method GetUserDefSkItem
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispId(231)]
		[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		object GetUserDefSkItem([In] int nSkPos);

		/// <summary>
		/// Invokes method AddUserDefLayerSk
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispId(232)]
		void AddUserDefLayerSk([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object v);

		/// <summary>
		/// Invokes method GetMainBladeNum
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispId(204)]
		int GetMainBladeNum();

		/// <summary>
		/// Invokes method MainBlade
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispId(205)]
		[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		object MainBlade([In] int nPos);

		/// <summary>
		/// Gets or sets the value of property Name
		/// </summary>
		[DispId(1)]
		string Name { [DispId(1), MethodImplAttribute(MethodImplOptions.InternalCall)] [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [DispId(1), MethodImplAttribute(MethodImplOptions.InternalCall)] [param: In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

		/// <summary>
		/// Gets or sets the value of property DeviceType
		/// </summary>
		[DispId(2)]
		int DeviceType { [DispId(2), MethodImplAttribute(MethodImplOptions.InternalCall)] get; [DispId(2), MethodImplAttribute(MethodImplOptions.InternalCall)] [param: In] set; }

		/// <summary>
		/// Gets or sets the value of property RotationDirection
		/// </summary>
		[DispId(3)]
		int RotationDirection { [DispId(3), MethodImplAttribute(MethodImplOptions.InternalCall)] get; [DispId(3), MethodImplAttribute(MethodImplOptions.InternalCall)] [param: In] set; }

		/// <summary>
		/// Gets the value of property HubContour
		/// </summary>
		[DispId(4)]
		string HubContour { [DispId(4), MethodImplAttribute(MethodImplOptions.InternalCall)] [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

		/// <summary>
		/// Gets the value of property ShroudContour
		/// </summary>
		[DispId(5)]
		string ShroudContour { [DispId(5), MethodImplAttribute(MethodImplOptions.InternalCall)] [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

		/// <summary>
		/// Gets the value of property InletContour
		/// </summary>
		[DispId(6)]
		string InletContour { [DispId(6), MethodImplAttribute(MethodImplOptions.InternalCall)] [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

		/// <summary>
		/// Gets the value of property OutletContour
		/// </summary>
		[DispId(7)]
		string OutletContour { [DispId(7), MethodImplAttribute(MethodImplOptions.InternalCall)] [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

		/// <summary>
		/// Gets or sets the value of property HasHubCut
		/// </summary>
		[DispId(8)]
		bool HasHubCut { [DispId(8), MethodImplAttribute(MethodImplOptions.InternalCall)] get; [DispId(8), MethodImplAttribute(MethodImplOptions.InternalCall)] [param: In] set; }

		/// <summary>
		/// Gets the value of property HubCutContour
		/// </summary>
		[DispId(9)]
		string HubCutContour { [DispId(9), MethodImplAttribute(MethodImplOptions.InternalCall)] [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

		/// <summary>
		/// Gets or sets the value of property HasShroudCut
		/// </summary>
		[DispId(10)]
		bool HasShroudCut { [DispId(10), MethodImplAttribute(MethodImplOptions.InternalCall)] get; [DispId(10), MethodImplAttribute(MethodImplOptions.InternalCall)] [param: In] set; }

		/// <summary>
		/// Gets the value of property ShroudCutContour
		/// </summary>
		[DispId(11)]
		string ShroudCutContour { [DispId(11), MethodImplAttribute(MethodImplOptions.InternalCall)] [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

		/// <summary>
		/// Gets the value of property LayerCount
		/// </summary>
		[DispId(12)]
		int LayerCount { [DispId(12), MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// Gets the value of property UserDefLayerInfo
		/// </summary>
		[DispId(13)]
		string UserDefLayerInfo { [DispId(13), MethodImplAttribute(MethodImplOptions.InternalCall)] [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

		/// <summary>
		/// Gets the value of property FeatureType
		/// </summary>
		[DispId(101)]
		int FeatureType { [DispId(101), MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// Gets the value of property Host
		/// </summary>
		[DispId(102)]
		object Host { [DispId(102), MethodImplAttribute(MethodImplOptions.InternalCall)] [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }

		/// <summary>
		/// Gets the value of property ShowAdvProp
		/// </summary>
		[DispId(206)]
		bool ShowAdvProp { [DispId(206), MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// Gets the value of property AdvancePropertiesDetails
		/// </summary>
		[DispId(207)]
		object AdvancePropertiesDetails { [DispId(207), MethodImplAttribute(MethodImplOptions.InternalCall)] [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }


		#endregion IFClientBMBladeDesign Property and Method Definitions

	}
	
}
