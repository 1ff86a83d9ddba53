/*
 * Declares .NET views of six dual COM interfaces. The Guid attribute ties each one to its COM
 * interface ID, so a COM object can be cast to it and called either through the vtable or by
 * DispId through IDispatch. No logic lives here: every member is marked InternalCall, and the
 * runtime-callable wrapper forwards each call to the COM object. Because the interfaces are dual,
 * member order must match the COM vtable and each DispId must match the server's, so reordering,
 * inserting or renumbering members sends calls to the wrong slot or ID. No member uses
 * PreserveSig, so a failing HRESULT is thrown as an exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.branoTor
{
	#region IAnsCADImportTEDetails
	/// <summary>
	/// Casting a COM object to this interface calls QueryInterface for this GUID, and the cast
	/// throws InvalidCastException if the object does not provide it.
	/// </summary>
	[ComImport, Guid("05C97A6C-0CE3-4333-A2C6-211D95848FBC"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsCADImportTEDetails
	{
		/// <summary>
		/// The getter and setter share DispId 1, forming a COM property get/put pair, and the In
		/// attribute marks the set value as passed to the callee only.
		/// </summary>
		[DispId(1)]
		int TEEndType { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }
		[DispId(2)]
		int EllipticalRatioType { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }
		[DispId(3)]
		double TERatioAtHub { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; }
		[DispId(4)]
		double TERatioAtShroud { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }
		/// <summary>
		/// DispId 101 sits apart from the property IDs 1 to 4. The argument and the result cross as
		/// BSTRs, and the marshaler converts the returned BSTR to a .NET string and frees it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(101)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string LocalizePropertyName([In][MarshalAs(UnmanagedType.BStr)] string propName);
	}
	#endregion

	#region IAnsCamberlineDetails
	/// <summary>
	/// DispIds fall in bands: 1 to 9 for settable properties, 0x14 to 0x17 (20 to 23) for the para
	/// item members, 30 to 0x23 (35) for read-only flag and ID pairs, 0xc9 to 0xd8 (201 to 216) for
	/// curve and segment calls, and 220 to 0xe2 (226) for parameter point calls.
	/// </summary>
	[ComImport, Guid("3374c95a-cc03-40db-8004-0a7f76ae42ef"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsCamberlineDetails
	{
		/// <summary>
		/// In COM interop a bool marshals by default as a VARIANT_BOOL, so true crosses as -1 and
		/// false as 0.
		/// </summary>
		[DispId(1)]
		bool AngleDef { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }
		[DispId(2)]
		int SplitterDefinedType { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }
		[DispId(3)]
		int AngleDefType { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; }
		[DispId(4)]
		double ThetaBetaAtLE { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }
		[DispId(5)]
		double ThetaBetaAtTE { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In] set; }
		[DispId(6)]
		int ThetaReference { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In] set; }
		[DispId(7)]
		double ThetaAtRef { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }
		[DispId(8)]
		int AngleDataLocation { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [param: In] set; }
		/// <summary>
		/// This is the only property here typed with melvirenBMTypes.melvirenBMHorzDimType rather
		/// than int, double or bool.
		/// </summary>
		[DispId(9)]
		melvirenBMTypes.melvirenBMHorzDimType ParaAngXType { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [param: In] set; }
		/// <summary>
		/// Getter only, so .NET code cannot assign it, and each read is a call to the COM object.
		/// </summary>
		[DispId(0x14)]
		int ParaItemCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x14)] get; }
		/// <summary>
		/// The result comes back as an IDispatch pointer wrapped in an object, so callers must cast
		/// it or late-bind it, and the wrapper keeps a COM reference until it is released or
		/// collected.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object ParaItem([In] int nPos);
		/// <summary>
		/// GetDisplayStringX and GetDisplayStringY take the same int position as separate calls, so
		/// getting both strings takes two round trips.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetDisplayStringX([In] int nPos);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetDisplayStringY([In] int nPos);
		/// <summary>
		/// Each Is/ParaID pair uses consecutive DispIds (30 and 31, 32 and 33, 34 and 35), and all
		/// six are read-only.
		/// </summary>
		[DispId(30)]
		bool IsParaThetaAtVal { [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] get; }
		[DispId(0x1f)]
		int ParaIDThetaAtVal { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)] get; }
		[DispId(0x20)]
		bool IsParaBetaAtLE { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)] get; }
		[DispId(0x21)]
		int ParaIDBetaAtLE { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)] get; }
		[DispId(0x22)]
		bool IsParaBetaAtTE { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)] get; }
		[DispId(0x23)]
		int ParaIDBetaAtTE { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)] get; }

		/// <summary>
		/// Curve data is addressed by nested positions. GetCurveNum takes no index, GetSegmentNum
		/// takes a curve position, and GetCtrlPtNum takes a curve and a segment position.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xc9)]
		int GetCurveNum();
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xca)]
		int GetSegmentNum([In] int nCrvPos);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xcb)]
		int GetSegmentType([In] int nCrvPos, [In] int nSegPos);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xcc)]
		void SetSegmentType([In] int nCrvPos, [In] int nSegPos, [In] int nSegType);
		/// <summary>
		/// ValueAt maps one double to one double and takes no curve or segment position.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xcd)]
		double ValueAt([In] double dX);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xce)]
		int GetCtrlPtNum([In] int nCrvPos, [In] int nSegPos);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xcf)]
		double GetControlPointX([In] int nCrvPos, [In] int nSegPos, [In] int nCtrlPtPos);
		/// <summary>
		/// X and Y are read by separate calls, while SetControlPoint writes both coordinates in one
		/// call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xd0)]
		double GetControlPointY([In] int nCrvPos, [In] int nSegPos, [In] int nCtrlPtPos);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xd1)]
		void SetControlPoint([In] int nCrvPos, [In] int nSegPos, [In] int nCtrlPtPos, [In] double dX, [In] double dY);
		/// <summary>
		/// ConvertSegAs and ConvertSegAs2 have identical parameter lists and differ only in DispId,
		/// 0xd2 (210) against 0xd3 (211), so late-bound callers choose between them by ID alone.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xd2)]
		void ConvertSegAs([In] int nCrvPos, [In] int nSegPos, [In] int nSegType, [In] int nNumPts);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xd3)]
		void ConvertSegAs2([In] int nCrvPos, [In] int nSegPos, [In] int nSegType, [In] int nNumPts);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xd4)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetName();
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xd5)]
		double ConvertPerMpAs([In] double PerMp, [In] int nOption);
		/// <summary>
		/// SetupSegmentStart takes a curve, a segment and a type, AddControlPoint takes only
		/// coordinates, and SetupSegmentEnd takes nothing, so AddControlPoint's signature does not
		/// name which segment it targets.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xd6)]
		void SetupSegmentStart([In] int nCrvPos, [In] int nSegPos, [In] int nSegType);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xd7)]
		void AddControlPoint([In] double dX, [In] double dY);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xd8)]
		void SetupSegmentEnd();

		/// <summary>
		/// DispId 220 is written in decimal and equals 0xdc. It follows 0xd8 (216), leaving 217 to
		/// 219 unused here, and the later IDs run from 0xdd (221) to 0xe2 (226).
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(220)]
		bool IsParameterPoint([In] int nCurveNum, [In] int nSegmentNum, [In] int nCtrlPtNum);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xdd)]
		void AddParameterPoint([In] int nCurveNum, [In] int nSegmentNum, [In] int nCtrlPtNum);
		/// <summary>
		/// IsParametrized returns an int while IsParameterPoint returns a bool, so the declaration
		/// does not limit this result to two values.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xde)]
		int IsParametrized([In] int nCurveNum, [In] int nSegmentNum, [In] int nCtrlPtNum);
		/// <summary>
		/// vbParaX and vbParaY are separate flags, one per coordinate, each crossing as a
		/// VARIANT_BOOL, whereas ParametrizeTangential takes a single flag.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xdf)]
		void ParametrizeXY([In] int nCurveNum, [In] int nSegmentNum, [In] int nCtrlPtNum, [In] bool vbParaX, [In] bool vbParaY);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xe0)]
		void ParametrizeTangential([In] int nCurveNum, [In] int nSegmentNum, [In] int nCtrlPtNum, [In] bool vbPara);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xe1)]
		void RemoveParameterPoint([In] int nCurveNum, [In] int nSegmentNum, [In] int nCtrlPtNum);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xe2)]
		int GetParamItemIndex([In] int nCurveNum, [In] int nSegmentNum, [In] int nCtrlPtNum);
	}
	#endregion

	#region IAnsCmbThkDefListDetails
	/// <summary>
	/// The count is read-only at DispId 1, and GetCmbThkDef takes an int ID and returns an object
	/// wrapped from an IDispatch pointer.
	/// </summary>
	[ComImport, Guid("94E1F9E3-4F3F-4999-9DA3-85762DD1CC38"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsCmbThkDefListDetails
	{
		[DispId(1)]
		int NumCmbThkDef { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetCmbThkDef([In] int nID);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(101)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string LocalizePropertyName([In][MarshalAs(UnmanagedType.BStr)] string propName);
	}
	#endregion

	#region IAnsExportLayerDetails
	/// <summary>
	/// This interface has a single bool property and, unlike the other five interfaces here,
	/// declares no LocalizePropertyName.
	/// </summary>
	[ComImport, Guid("15BE3D99-AEA3-4A6D-B4C7-6ADDEFC9A2EC"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsExportLayerDetails
	{
		[DispId(1)]
		bool Output { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }

	}
	#endregion

	#region IAnsFilletLinkageOffsetDistType
	/// <summary>
	/// Editable is declared after LocalizePropertyName even though its DispId 0xc9 (201) is higher
	/// than 101, because the vtable follows declaration order, not DispId order.
	/// </summary>
	[ComImport, Guid("82C34261-3669-407F-B9E7-15DC2DCB4407"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsFilletLinkageOffsetDistType
	{
		[DispId(1)]
		double OriginalPointLocation { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }
		[DispId(2)]
		double OffsetDistance { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }
		[MethodImpl(MethodImplOptions.InternalCall), DispId(101)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string LocalizePropertyName([In][MarshalAs(UnmanagedType.BStr)] string propName);
		[DispId(0xc9)]
		bool Editable { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc9)] get; }

	}
	#endregion

	#region IAnsFlankMilledPropDetails
	/// <summary>
	/// FlankMilledMode (DispId 110) comes last, after LocalizePropertyName at 101, and must stay in
	/// that slot to keep the vtable layout.
	/// </summary>
	[ComImport, Guid("72368799-03D4-41C4-B335-FD556EA32145"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsFlankMilledPropDetails
	{
		[DispId(1)]
		double HubExtension { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }
		[DispId(2)]
		double ShroudExtension { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }
		[DispId(3)]
		double PointDstParaFirst { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; }
		[DispId(4)]
		double PointDstParaSecond { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }
		[MethodImpl(MethodImplOptions.InternalCall), DispId(101)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string LocalizePropertyName([In][MarshalAs(UnmanagedType.BStr)] string propName);
		[DispId(110)]
		bool FlankMilledMode { [MethodImpl(MethodImplOptions.InternalCall), DispId(110)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(110)] [param: In] set; }
	}
	#endregion
	
	#region IAnsLEDetails
	[ComImport, Guid("16AD7861-8985-49F7-8084-0B8EC408F3A7"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsLEDetails
	{
		/// <summary>
		/// LEContour has only a getter, and its return is marshaled from a BSTR through the
		/// attribute on the get accessor.
		/// </summary>
		[DispId(1)]
		string LEContour { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(2)]
		int LEEndType { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)][param: In] set; }
		[DispId(3)]
		double LERatioAtHub { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; }
		[DispId(4)]
		double LERatioAtShroud { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }
		[DispId(5)]
		bool LEEllipseTangent { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In] set; }
		[MethodImpl(MethodImplOptions.InternalCall), DispId(101)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string LocalizePropertyName([In][MarshalAs(UnmanagedType.BStr)] string propName);
		/// <summary>
		/// GetSketch (DispId 102) takes no arguments and returns an object wrapped from an
		/// IDispatch pointer, so callers must cast it or late-bind it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(102)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetSketch();
	}
	#endregion
}
