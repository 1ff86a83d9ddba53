/*
 * Declares the managed view of a COM result-table object so .NET code can call it through either
 * its vtable or IDispatch. The interface holds no logic. Each member maps to a DispId. Strings
 * cross the boundary as BSTRs, and object-valued members come back as IDispatch pointers that
 * callers cast or late-bind.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
	#region DSResultTable
	/// <summary>
	/// The GUID must match the interface ID the COM server registers, and ComImport means calls go
	/// straight to the native object. Because the interface is dual, vtable slots follow
	/// declaration order, so members must not be reordered or inserted even where DispIds look out
	/// of sequence.
	/// </summary>
	[Guid("637D3A55-D81D-4F66-880A-DD2F6847C53B")]
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IDSResultTableAuto
	{
		[DispId(1)]
		string Name { [DispId(1)][return: MarshalAs(UnmanagedType.BStr, SafeArraySubType=VarEnum.VT_EMPTY)] get; [DispId(1)][param: In, MarshalAs(UnmanagedType.BStr, SafeArraySubType=VarEnum.VT_EMPTY)] set; }

		[DispId(2)]
		int ID { [DispId(2)] get; }

		[DispId(3)]
		int Class { [DispId(3)] get; }

		/// <summary>
		/// Returns a raw IDispatch pointer typed as object, so callers must cast it to a concrete
		/// interop interface or use late binding.
		/// </summary>
		[DispId(4)]
		object Parent { [DispId(4)][return: MarshalAs(UnmanagedType.IDispatch)] get; }

		[DispId(5)]
		object Children { [DispId(5)][return: MarshalAs(UnmanagedType.IDispatch)] get; }

		[DispId(6)]
		object Parameters { [DispId(6)][return: MarshalAs(UnmanagedType.IDispatch)] get; }

		/// <summary>
		/// Declared before State although its DispId is higher. The position fixes the vtable slot,
		/// while the DispId only governs late-bound lookup.
		/// </summary>
		[DispId(8)]
		object ParameterSet { [DispId(8)][return: MarshalAs(UnmanagedType.IDispatch)] get; }

		[DispId(7)]
		Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [DispId(7)] get; }

		[DispId(10)]
		object Comments { [DispId(10)][return: MarshalAs(UnmanagedType.IDispatch)] get; }

		[DispId(11)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddComment ();

		[DispId(12)]
		DSObjectTypes.DSResultTableType TableType { [DispId(12)] get; }

		[DispId(13)]
		int NumConductors { [DispId(13)] get; }

		/// <summary>
		/// Indexed values are written as get_ methods taking the index, because C# interfaces
		/// cannot declare parameterized properties.
		/// </summary>
		[DispId(14)]
		[return: MarshalAs(UnmanagedType.BStr, SafeArraySubType=VarEnum.VT_EMPTY)]
		string get_ColumnHeading ([In, MarshalAs(UnmanagedType.I4)] int index);

		[DispId(15)]
		double get_InductanceVal ([In, MarshalAs(UnmanagedType.I4)] int index1, [In, MarshalAs(UnmanagedType.I4)] int index2);

		[DispId(16)]
		double get_FluxLinkVal ([In, MarshalAs(UnmanagedType.I4)] int index);

		[DispId(17)]
		double get_ConductorId ([In, MarshalAs(UnmanagedType.I4)] int index);

		/// <summary>
		/// The setter marshals the value as an 8-byte COM double (R8).
		/// </summary>
		[DispId(18)]
		double SymmetryMultiplier { [DispId(18)] get; [DispId(18)] [param: In, MarshalAs(UnmanagedType.R8)] set; }

		[DispId(20)]
		bool IsEntryParameterized ([In, MarshalAs(UnmanagedType.U4)] uint conductor1ID, [In, MarshalAs(UnmanagedType.U4)] uint conductor2ID);

		[DispId(24)]
		uint CoordinateSystemSelection { [DispId(24)] get; [DispId(24)] [param: In, MarshalAs(UnmanagedType.U4)] set; }

		/// <summary>
		/// The setter marshals as VARIANT_BOOL, the 16-bit COM boolean in which true is -1.
		/// </summary>
		[DispId(25)]
		bool MomentsAtSummationPoint { [DispId(25)] get; [DispId(25)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }

		[DispId(22)]
		DSObjectTypes.DSReactionDisplayFilter ForceDisplayFilter { [DispId(22)] get; [DispId(22)] [param: In, MarshalAs(UnmanagedType.I4)] set; }

		[DispId(23)]
		DSObjectTypes.DSReactionDisplayFilter MomentDisplayFilter { [DispId(23)] get; [DispId(23)] [param: In, MarshalAs(UnmanagedType.I4)] set; }

		[DispId(26)]
		object Images { [DispId(26)][return: MarshalAs(UnmanagedType.IDispatch)] get; }

		[DispId(27)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddImage ();

		[DispId(28)]
		double GetValueFromConductorIds ([In, MarshalAs(UnmanagedType.I4)] int dsId1, [In, MarshalAs(UnmanagedType.I4)] int dsId2);

		/// <summary>
		/// The DispId to look up is passed as a plain 32-bit integer argument rather than resolved
		/// by name.
		/// </summary>
		[DispId(29)]
		int get_UnitTypeByDispid ([In, MarshalAs(UnmanagedType.I4)] int dispid);

		[DispId(30)]
		[return: MarshalAs(UnmanagedType.BStr, SafeArraySubType=VarEnum.VT_EMPTY)]
		string get_UnitStringByDispid ([In, MarshalAs(UnmanagedType.I4)] int dispid);

		[DispId(31)]
		[return: MarshalAs(UnmanagedType.BStr, SafeArraySubType=VarEnum.VT_EMPTY)]
		string get_ParamNameByDispid ([In, MarshalAs(UnmanagedType.I4)] int dispid, [In, MarshalAs(UnmanagedType.I4)] int conductor1ID, [In, MarshalAs(UnmanagedType.I4)] int conductor2ID);

		/// <summary>
		/// get_Tag and set_Tag share DispId 10006 as the read and write halves of one indexed Tag
		/// property, so both must keep the same id and the unsigned index type.
		/// </summary>
		[DispId(10006)]
		[return: MarshalAs(UnmanagedType.BStr, SafeArraySubType=VarEnum.VT_EMPTY)]
		string get_Tag ([In, MarshalAs(UnmanagedType.U4)] uint index);
		[DispId(10006)]
		void set_Tag ([In, MarshalAs(UnmanagedType.U4)] uint index, [In, MarshalAs(UnmanagedType.BStr, SafeArraySubType=VarEnum.VT_EMPTY)] string newVal);

		[DispId(10003)]
		void AddTag ([In, MarshalAs(UnmanagedType.BStr, SafeArraySubType=VarEnum.VT_EMPTY)] string newVal);

		[DispId(10004)]
		void RemoveTag ([In, MarshalAs(UnmanagedType.BStr, SafeArraySubType=VarEnum.VT_EMPTY)] string tagToRemove);

		[DispId(10005)]
		bool get_IsTagInUse ([In, MarshalAs(UnmanagedType.BStr, SafeArraySubType=VarEnum.VT_EMPTY)] string tagToCheck);

		[DispId(10002)]
		uint TagCount { [DispId(10002)] get; }
	}
	#endregion DSResultTable
}
