/*
 * Declares four dual COM interfaces through which managed code reads and drives objects
 * implemented in native code: a worksheet of rows and columns, its per-row data, a parameter
 * converter, and a set of boolean refresh flags. A caller holding an IDSWorksheetDataAuto reads
 * counts and column titles, then fetches IDSWorksheetRowDataAuto objects through get_RowData to
 * read or set cell values, while sets of rows pass in and out as IAnsIntColl collections. Each
 * member's attributes fix how arguments cross the boundary: BStr for strings, I4 or U4 for
 * integers, VARIANT_BOOL for most booleans and VARIANT for object values. Because these are
 * ComImport interfaces, declaration order defines the vtable layout the native side expects, so
 * members must not be reordered, inserted or removed in the middle.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	
	/// <summary>
	/// The Guid must equal the IID the native object answers to in QueryInterface; if it does not,
	/// casting a COM object to this interface throws InvalidCastException.
	/// </summary>
	[ComImport()]
	[Guid("62A46D6C-CEE7-4C59-90C8-C312A35A7DFC")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IDSWorksheetDataAuto
	{
		
		/// <summary>
		/// DispIds serve late-bound IDispatch callers only; early-bound calls use the vtable slot
		/// given by declaration order, so changing a DispId does not move a slot, and moving a
		/// member does not change its DispId.
		/// </summary>
		[DispId(20000)]
		int NumberOfColumns
		{
			[DispId(20000)]
			[return: MarshalAs(UnmanagedType.I4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Declared as a method that takes the column index, since C# cannot declare a named
		/// property with an index argument; the index crosses as a 32-bit signed integer and the
		/// title returns as a BSTR converted to a managed string.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		string get_ColumnTitle([In(), MarshalAs(UnmanagedType.I4)] int iCol);

		[DispId(20001)]
		int NumberOfRows
		{
			[DispId(20001)]
			[return: MarshalAs(UnmanagedType.I4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Each call hands back a runtime callable wrapper around a native row object, which stays
		/// alive while the wrapper is reachable; callers that fetch many rows in a loop can release
		/// each one with Marshal.ReleaseComObject.
		/// </summary>
		[DispId(20002)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IDSWorksheetRowDataAuto get_RowData([In(), MarshalAs(UnmanagedType.I4)] int iRow);

		Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl PromoteOrCreateOptions
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// The return value has no MarshalAs, so it relies on the runtime's default boolean
		/// marshaling for COM members, unlike every other boolean in this file, which states
		/// VariantBool explicitly.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool get_PromoteOrCreateOptionInEnvironment([In(), MarshalAs(UnmanagedType.BStr)] string bsOption);

		int PrimaryPromoteOrCreateOptionIndex
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.I4)]
			get;
		}

		int NumberOfVisibleRows
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.I4)]
			get;
		}

		/// <summary>
		/// Takes a position counted against NumberOfVisibleRows and returns another 32-bit index;
		/// both values are signed I4, so no negative check happens on the managed side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.I4)]
		int get_VisibleToGlobalIndex([In(), MarshalAs(UnmanagedType.I4)] int visibleIndex);

		Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleActiveRows
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In(), MarshalAs(UnmanagedType.Interface)]
			set;
		}

		Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl SelectedActiveRows
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In(), MarshalAs(UnmanagedType.Interface)]
			set;
		}

		/// <summary>
		/// Promote and Create have identical signatures, so swapping their declarations would still
		/// compile but every call would reach the other native method; the result is an
		/// IAnsIDispColl collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Promote([In(), MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In(), MarshalAs(UnmanagedType.I4)] int item, [In(), MarshalAs(UnmanagedType.I4)] int parent);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Create([In(), MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In(), MarshalAs(UnmanagedType.I4)] int item, [In(), MarshalAs(UnmanagedType.I4)] int parent);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Check([In(), MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In(), MarshalAs(UnmanagedType.VariantBool)] bool val);

		/// <summary>
		/// vtVal is marshaled as a VARIANT whose type follows the managed value: an int becomes
		/// VT_I4, a double VT_R8, a string VT_BSTR and null VT_EMPTY, so pass the managed type
		/// matching the column.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetColumnValue([In(), MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In(), MarshalAs(UnmanagedType.I4)] int column, [In(), MarshalAs(UnmanagedType.Struct)] object vtVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddSelectedActiveRow([In(), MarshalAs(UnmanagedType.I4)] int row);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveSelectedActiveRow([In(), MarshalAs(UnmanagedType.I4)] int row);

		/// <summary>
		/// Takes a collection of rows to select and one to unselect in a single call, whereas
		/// AddSelectedActiveRow and RemoveSelectedActiveRow each take one row; neither parameter
		/// carries an explicit In attribute.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UpdateSelectedActiveRows([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pSelectedRows, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pUnselectedRows);

		bool FilterFromGraphicsSelection
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.VariantBool)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In(), MarshalAs(UnmanagedType.VariantBool)]
			set;
		}

		/// <summary>
		/// Only a setter is declared, so reading this property from C# does not compile.
		/// </summary>
		Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleGlobalIndices
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In(), MarshalAs(UnmanagedType.Interface)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SignalRefreshed();

		/// <summary>
		/// sortType is a bare 32-bit integer with no enum here, so its valid values are decided by
		/// the native implementation.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Sort([In(), MarshalAs(UnmanagedType.I4)] int iColumn, [In(), MarshalAs(UnmanagedType.I4)] int sortType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SortNext([In(), MarshalAs(UnmanagedType.I4)] int iColumn);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetRefIdForSubDataDisplay([In(), MarshalAs(UnmanagedType.I4)] int iIndex);
	}
	
	/// <summary>
	/// Row object returned by get_RowData; column-taking members use a 32-bit signed column index,
	/// and cell values move as VARIANTs through GetValue and SetValue.
	/// </summary>
	[ComImport()]
	[Guid("89873141-A451-43E5-BCB1-284EF2AE30A4")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IDSWorksheetRowDataAuto
	{
		
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		string get_DataAsString([In(), MarshalAs(UnmanagedType.I4)] int iColumn);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.VariantBool)]
		bool get_CanPromoteOrCreate([In(), MarshalAs(UnmanagedType.I4)] int item, [In(), MarshalAs(UnmanagedType.I4)] int parent);

		/// <summary>
		/// Marshaled as IDispatch, so the result arrives typed only as object and must be used
		/// late-bound or cast to a known COM interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object get_Promoted([In(), MarshalAs(UnmanagedType.I4)] int item);

		bool IsChecked
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.VariantBool)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In(), MarshalAs(UnmanagedType.VariantBool)]
			set;
		}

		/// <summary>
		/// Returns a 32-bit unsigned value; values above 2147483647 do not fit in int, so keep the
		/// uint type when storing it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.U4)]
		uint get_Type([In(), MarshalAs(UnmanagedType.I4)] int iCol);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.VariantBool)]
		bool get_IsValid([In(), MarshalAs(UnmanagedType.I4)] int iCol);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl get_EditColumnStrings([In(), MarshalAs(UnmanagedType.I4)] int iCol);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.U4)]
		uint get_EditColumnStringType([In(), MarshalAs(UnmanagedType.I4)] int iCol, [In(), MarshalAs(UnmanagedType.BStr)] string bsOption);

		/// <summary>
		/// The returned VARIANT is converted to its managed equivalent, for example VT_I4 to int,
		/// VT_BSTR to string and VT_EMPTY to null, so callers should test the runtime type before
		/// casting.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object get_EditColumnValue([In(), MarshalAs(UnmanagedType.I4)] int iCol, [In(), MarshalAs(UnmanagedType.I4)] int index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetValue([In(), MarshalAs(UnmanagedType.I4)] int iCol);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetValue([In(), MarshalAs(UnmanagedType.I4)] int iCol, [In(), MarshalAs(UnmanagedType.Struct)] object vtVal);

		int Color
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.I4)]
			get;
		}

		int NumberOfSubsets
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.I4)]
			get;
		}

		Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl AffectedProtos
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// envId crosses as an unsigned 32-bit integer, unlike the signed I4 row and column indices
		/// elsewhere in this interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.VariantBool)]
		bool GetIsCheckedForEnvironment([In(), MarshalAs(UnmanagedType.U4)] uint envId);

		int ID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.I4)]
			get;
		}

		int Row
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.I4)]
			get;
		}
	}
	
	/// <summary>
	/// Every member carries an explicit DispId, and the numbers 1, 2, 4 and 7 are not contiguous,
	/// so late-bound callers must use exactly these values rather than counting positions.
	/// </summary>
	[ComImport()]
	[Guid("53377345-3C15-424F-8205-F662FC370D90")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IParamItfConverter
	{
		
		/// <summary>
		/// Both accessors marshal the value as IDispatch, so a managed object assigned here must be
		/// exposable through IDispatch, and the getter returns the native object typed only as
		/// object.
		/// </summary>
		[DispId(1)]
		object NewParameterManager
		{
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In(), MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		[DispId(2)]
		object NewParameterSet
		{
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[param: In(), MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		/// <summary>
		/// The path crosses as a BSTR in both directions; a null string is passed as a null BSTR.
		/// </summary>
		[DispId(4)]
		string TemplateFilePath
		{
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[param: In(), MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ResumeParameterTemplates();
	}
	
	/// <summary>
	/// Twelve boolean flags with DispIds 0 through 11, each a get and set pair marshaled as
	/// VARIANT_BOOL, where true crosses as -1 and false as 0.
	/// </summary>
	[ComImport()]
	[Guid("2C59B7F2-B1CE-424C-A385-902AEC5B4637")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IRefreshAssemblyOptions
	{
		
		[DispId(0)]
		bool AllowEmptyGeometry
		{
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.VariantBool)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[param: In(), MarshalAs(UnmanagedType.VariantBool)]
			set;
		}

		[DispId(1)]
		bool ProcessAsInternallySourcedGeometry
		{
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.VariantBool)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In(), MarshalAs(UnmanagedType.VariantBool)]
			set;
		}

		[DispId(2)]
		bool ProcessNamedSelections
		{
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.VariantBool)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[param: In(), MarshalAs(UnmanagedType.VariantBool)]
			set;
		}

		[DispId(3)]
		bool UpdateCrossSections
		{
			[DispId(3)]
			[return: MarshalAs(UnmanagedType.VariantBool)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[param: In(), MarshalAs(UnmanagedType.VariantBool)]
			set;
		}

		[DispId(4)]
		bool UpdateMaterials
		{
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.VariantBool)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[param: In(), MarshalAs(UnmanagedType.VariantBool)]
			set;
		}

		[DispId(5)]
		bool UpdateMesh
		{
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.VariantBool)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[param: In(), MarshalAs(UnmanagedType.VariantBool)]
			set;
		}

		[DispId(6)]
		bool UpdateParameters
		{
			[DispId(6)]
			[return: MarshalAs(UnmanagedType.VariantBool)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			[param: In(), MarshalAs(UnmanagedType.VariantBool)]
			set;
		}

		[DispId(7)]
		bool UpdatePartTransforms
		{
			[DispId(7)]
			[return: MarshalAs(UnmanagedType.VariantBool)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			[param: In(), MarshalAs(UnmanagedType.VariantBool)]
			set;
		}

		/// <summary>
		/// Declared with DispId 9 ahead of UpdatePrototypes with DispId 8; vtable slots follow
		/// declaration order, so sorting these two by DispId would swap the early-bound slots the
		/// native side expects.
		/// </summary>
		[DispId(9)]
		bool UpdateStoredLocations
		{
			[DispId(9)]
			[return: MarshalAs(UnmanagedType.VariantBool)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(9)]
			[param: In(), MarshalAs(UnmanagedType.VariantBool)]
			set;
		}

		[DispId(8)]
		bool UpdatePrototypes
		{
			[DispId(8)]
			[return: MarshalAs(UnmanagedType.VariantBool)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			[param: In(), MarshalAs(UnmanagedType.VariantBool)]
			set;
		}

		[DispId(10)]
		bool UpdateVirtualTopology
		{
			[DispId(10)]
			[return: MarshalAs(UnmanagedType.VariantBool)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10)]
			[param: In(), MarshalAs(UnmanagedType.VariantBool)]
			set;
		}

		/// <summary>
		/// As the last member, this is the only position after which a new member can be added
		/// without moving an existing vtable slot, and only if the native interface adds it in the
		/// same place.
		/// </summary>
		[DispId(11)]
		bool UpdateInvalids
		{
			[DispId(11)]
			[return: MarshalAs(UnmanagedType.VariantBool)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			[param: In(), MarshalAs(UnmanagedType.VariantBool)]
			set;
		}
	}
}
