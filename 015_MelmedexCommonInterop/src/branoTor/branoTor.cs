/*
 * Declares managed views of dual COM interfaces so that callers can read and set values on objects
 * supplied by a COM server, either through the vtable or late-bound through IDispatch by DispId.
 * Each interface binds to its server-side definition by its Guid, and early-bound calls go to
 * vtable slots in declaration order, so reordering, inserting or removing members shifts every
 * later slot. Strings cross as BSTRs and object results as IDispatch pointers wrapped in
 * runtime-callable wrappers, which is how ParaItem, GetSectionDef and GetSketch hand out further
 * COM objects. Warning 1591 is silenced because the public members carry no XML docs.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.branoTor
{
	using System.Runtime.InteropServices;

	// Interface: IAnsLayerFittingDetails
	[ComImport()]
	[Guid("c0d5f0e3-9b22-41d9-9508-21fb16f3c336")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsLayerFittingDetails
	{
		/// <summary>
		/// Getter-only, so managed code can read this value but not assign it; the getter repeats
		/// DispId 1 so that IDispatch property-get resolves to the same member.
		/// </summary>
		[DispId(1)]
		double MaxExtractedDeviation
		{
			[DispId(1)]
			get;
		}

		/// <summary>
		/// Unlike MaxExtractedDeviation, this value comes back as a string, marshaled from a BSTR
		/// that the interop layer converts to a managed string.
		/// </summary>
		[DispId(2)]
		string MaxRecreationDeviation
		{
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// By default a bool in a COM interop interface marshals as a VARIANT_BOOL; the getter and
		/// setter share DispId 3, so late binding sees one property with both get and put.
		/// </summary>
		[DispId(3)]
		bool ChangeCriticalPoint
		{
			[DispId(3)]
			get;
			[DispId(3)]
			[param: In]
			set;
		}

		[DispId(4)]
		double MarkerLE
		{
			[DispId(4)]
			get;
			[DispId(4)]
			[param: In]
			set;
		}

		[DispId(5)]
		double MarkerTE
		{
			[DispId(5)]
			get;
			[DispId(5)]
			[param: In]
			set;
		}

		/// <summary>
		/// DispId 101 recurs in several interfaces here, which is allowed because each interface
		/// resolves its own DispIds.
		/// </summary>
		[DispId(101)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string LocalizePropertyName([In, MarshalAs(UnmanagedType.BStr)] string propName);

		/// <summary>
		/// Late-bound callers must use these exact numbers, so renumbering them breaks those
		/// callers even when the vtable order is kept.
		/// </summary>
		[DispId(201)]
		double Span
		{
			[DispId(201)]
			get;
		}

		[DispId(202)]
		int LayerIndexAtImport
		{
			[DispId(202)]
			get;
		}
	}

	// Interface: IAnsMerStackingDetails
	[ComImport()]
	[Guid("677ee03a-3bae-473a-baf4-2d10ab33476d")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsMerStackingDetails
	{
		[DispId(1)]
		int StackingMethod
		{
			[DispId(1)]
			get;
			[DispId(1)]
			[param: In]
			set;
		}

		[DispId(2)]
		int RefLocationType
		{
			[DispId(2)]
			get;
			[DispId(2)]
			[param: In]
			set;
		}

		[DispId(3)]
		string LEContour
		{
			[DispId(3)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(4)]
		string TEContour
		{
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(5)]
		string StackingContour
		{
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(6)]
		int ArrangeLETE
		{
			[DispId(6)]
			get;
			[DispId(6)]
			[param: In]
			set;
		}

		[DispId(7)]
		double UserSpecM
		{
			[DispId(7)]
			get;
			[DispId(7)]
			[param: In]
			set;
		}

		[DispId(8)]
		double UserSpecRTheta
		{
			[DispId(8)]
			get;
			[DispId(8)]
			[param: In]
			set;
		}

		[DispId(101)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string LocalizePropertyName([In, MarshalAs(UnmanagedType.BStr)] string propName);

		/// <summary>
		/// This count pairs with ParaItem below, but the declaration does not fix whether nPos
		/// starts at 0 or 1; the server decides that.
		/// </summary>
		[DispId(200)]
		int ParaItemCount
		{
			[DispId(200)]
			get;
		}

		/// <summary>
		/// The result arrives as a COM wrapper, and a caller must cast it to a matching interface
		/// or use late binding to read it.
		/// </summary>
		[DispId(201)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object ParaItem([In] int nPos);
	}

	// Interface: IAnsMultiZoneIntfDetails
	[ComImport()]
	[Guid("6cb473b5-33ac-40a3-9b00-93689050d3c7")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsMultiZoneIntfDetails
	{
		[DispId(1)]
		string MainBladeName
		{
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(2)]
		double Location
		{
			[DispId(2)]
			get;
			[DispId(2)]
			[param: In]
			set;
		}
	}

	// Interface: IAnsSectionDefListDetails
	[ComImport()]
	[Guid("c6ac66e2-f8f5-4871-a20e-380676886eb7")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsSectionDefListDetails
	{
		[DispId(1)]
		int NumSectionDef
		{
			[DispId(1)]
			get;
		}

		/// <summary>
		/// Like ParaItem, this returns a nested COM object as IDispatch. A failing HRESULT, for
		/// example from an nID the server rejects, surfaces as a managed exception rather than as a
		/// return code.
		/// </summary>
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetSectionDef([In] int nID);

		[DispId(101)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string LocalizePropertyName([In, MarshalAs(UnmanagedType.BStr)] string propName);
	}

	// Interface: IAnsTEDetails
	[ComImport()]
	[Guid("380b306b-a40f-4e70-8d10-a02d187d4ad2")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsTEDetails
	{
		[DispId(1)]
		string TEContour
		{
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(2)]
		int TEEndType
		{
			[DispId(2)]
			get;
			[DispId(2)]
			[param: In]
			set;
		}

		[DispId(3)]
		double TERatioAtHub
		{
			[DispId(3)]
			get;
			[DispId(3)]
			[param: In]
			set;
		}

		[DispId(4)]
		double TERatioAtShroud
		{
			[DispId(4)]
			get;
			[DispId(4)]
			[param: In]
			set;
		}

		[DispId(5)]
		bool TEEllipseTangent
		{
			[DispId(5)]
			get;
			[DispId(5)]
			[param: In]
			set;
		}

		[DispId(101)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string LocalizePropertyName([In, MarshalAs(UnmanagedType.BStr)] string propName);

		/// <summary>
		/// Takes no arguments and returns the object through IDispatch, so its concrete type is
		/// known only at run time.
		/// </summary>
		[DispId(102)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetSketch();
	}

	// Interface: IAnsThicknessDetails
	[ComImport()]
	[Guid("6435c53a-cc87-4fae-a601-aa70126c2192")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsThicknessDetails
	{
		[DispId(1)]
		bool ThicknessDef
		{
			[DispId(1)]
			get;
			[DispId(1)]
			[param: In]
			set;
		}

		[DispId(2)]
		int SplitterDefinedType
		{
			[DispId(2)]
			get;
			[DispId(2)]
			[param: In]
			set;
		}

		[DispId(3)]
		int ThicknessDefType
		{
			[DispId(3)]
			get;
			[DispId(3)]
			[param: In]
			set;
		}

		/// <summary>
		/// An enum from the melvirenBMTypes namespace crosses as its underlying integer, so a
		/// server value with no named member still arrives unchanged.
		/// </summary>
		[DispId(4)]
		Melmedex.Common.Interop.melvirenBMTypes.melvirenBMHorzDimType ParaThkXType
		{
			[DispId(4)]
			get;
			[DispId(4)]
			[param: In]
			set;
		}

		[DispId(20)]
		int ParaItemCount
		{
			[DispId(20)]
			get;
		}

		[DispId(21)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object ParaItem([In] int nPos);

		[DispId(22)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetDisplayStringX([In] int nPos);

		[DispId(23)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetDisplayStringY([In] int nPos);

		/// <summary>
		/// The indexes nest from curve to segment to control point: GetSegmentNum takes a curve
		/// position and GetCtrlPtNum takes a curve and a segment, matching the arguments of the
		/// point getters and setters.
		/// </summary>
		[DispId(201)]
		int GetCurveNum();

		[DispId(202)]
		int GetSegmentNum([In] int nCrvPos);

		[DispId(203)]
		int GetSegmentType([In] int nCrvPos, [In] int nSegPos);

		[DispId(204)]
		void SetSegmentType([In] int nCrvPos, [In] int nSegPos, [In] int nSegType);

		/// <summary>
		/// Only an X value is passed and no curve position, so the server decides which curve it
		/// evaluates.
		/// </summary>
		[DispId(205)]
		double ValueAt([In] double dX);

		[DispId(206)]
		int GetCtrlPtNum([In] int nCrvPos, [In] int nSegPos);

		[DispId(207)]
		double GetControlPointX([In] int nCrvPos, [In] int nSegPos, [In] int nCtrlPtPos);

		[DispId(208)]
		double GetControlPointY([In] int nCrvPos, [In] int nSegPos, [In] int nCtrlPtPos);

		[DispId(209)]
		void SetControlPoint([In] int nCrvPos, [In] int nSegPos, [In] int nCtrlPtPos, [In] double dX, [In] double dY);

		[DispId(210)]
		void ConvertSegAs([In] int nCrvPos, [In] int nSegPos, [In] int nSegType, [In] int nNumPts);

		[DispId(211)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetName();

		[DispId(212)]
		double ConvertPerMAs([In] double PerM, [In] int nOption);

		[DispId(213)]
		void SetupSegmentStart([In] int nCrvPos, [In] int nSegPos, [In] int nSegType);

		[DispId(214)]
		void AddControlPoint([In] double dX, [In] double dY);

		[DispId(215)]
		void SetupSegmentEnd();

		/// <summary>
		/// These parameter-point methods take the same three indexes as GetControlPointX under
		/// other names. IsParameterPoint returns a bool, whereas IsParametrized returns an int.
		/// </summary>
		[DispId(220)]
		bool IsParameterPoint([In] int nCurveNum, [In] int nSegmentNum, [In] int nCtrlPtNum);

		[DispId(221)]
		void AddParameterPoint([In] int nCurveNum, [In] int nSegmentNum, [In] int nCtrlPtNum);

		[DispId(222)]
		int IsParametrized([In] int nCurveNum, [In] int nSegmentNum, [In] int nCtrlPtNum);

		/// <summary>
		/// The two bools set X and Y independently, and each marshals as a VARIANT_BOOL.
		/// </summary>
		[DispId(223)]
		void ParametrizeXY([In] int nCurveNum, [In] int nSegmentNum, [In] int nCtrlPtNum, [In] bool vbParaX, [In] bool vbParaY);

		[DispId(224)]
		void RemoveParameterPoint([In] int nCurveNum, [In] int nSegmentNum, [In] int nCtrlPtNum);

		[DispId(225)]
		int GetParamItemIndex([In] int nCurveNum, [In] int nSegmentNum, [In] int nCtrlPtNum);
	}

	// Interface: IAnsThroatAreaAdvPropDetails
	[ComImport()]
	[Guid("5d64e73c-ee12-4d5a-82e5-1d118f49406d")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsThroatAreaAdvPropDetails
	{
		/// <summary>
		/// Each setter's [param: In] marks the value as sent to the server only, so nothing is
		/// copied back.
		/// </summary>
		[DispId(1)]
		int B2BResolution
		{
			[DispId(1)]
			get;
			[DispId(1)]
			[param: In]
			set;
		}

		[DispId(2)]
		int ThroatFittedBy
		{
			[DispId(2)]
			get;
			[DispId(2)]
			[param: In]
			set;
		}

		[DispId(3)]
		int MinB2BDistMethod
		{
			[DispId(3)]
			get;
			[DispId(3)]
			[param: In]
			set;
		}

		[DispId(4)]
		double SurfExtension
		{
			[DispId(4)]
			get;
			[DispId(4)]
			[param: In]
			set;
		}

		[DispId(101)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string LocalizePropertyName([In, MarshalAs(UnmanagedType.BStr)] string propName);
	}

	// Interface: IAnsThroatLayerDetails
	[ComImport()]
	[Guid("72d26f74-2e1c-41e1-9d14-a816dc93fc3b")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsThroatLayerDetails
	{
		/// <summary>
		/// This interface has no setters or methods, so managed code can only inspect these two
		/// values.
		/// </summary>
		[DispId(1)]
		int LayerIndex
		{
			[DispId(1)]
			get;
		}

		[DispId(2)]
		double LayerLength
		{
			[DispId(2)]
			get;
		}
	}
}

#pragma warning restore 1591
