/*
 * Declares managed views of COM interfaces that are implemented outside this assembly. They cover
 * typed collections of pairs, variants and XYZ points, and a worksheet model split into initial
 * layout, live cell data, column metadata and a controller. The rest are two IUnknown enumerators
 * and small handle, callback and error-text interfaces. Every interface carries ComImport and a
 * Guid, so casting a COM object to one makes the runtime query that IID, and every method is
 * InternalCall, so the runtime forwards each call to the native object. Declaration order fixes
 * the vtable slot used by early-bound calls, so members must not be reordered, inserted or
 * removed; dual interfaces also expose DispIds to late-bound IDispatch callers.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects {
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System;
	using System.Collections;

	/// <summary>
	/// This pair collection has the Automation collection shape shared with the XYZ collection
	/// below: Count, a default indexer, an enumerator, Add and Clear.
	/// </summary>
	[Guid("06eb069f-8c3c-4466-89eb-47c0b9249aca")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsUINTUINTPairColl : IEnumerable
	{
		[DispId(1)]
		uint Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		/// <summary>
		/// DispId 0 makes this the default member, so late-bound callers can index the collection
		/// without naming a property; the index is a uint, so a negative index cannot be passed.
		/// </summary>
		[DispId(0)]
		IAnsUINTUINTPair this[[In] uint lNum]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// DispId -4 is the standard _NewEnum id, and the custom marshaler wraps the native
		/// IEnumVARIANT as an IEnumerator so foreach works over the collection; redeclaring
		/// GetEnumerator here, rather than inheriting IEnumerable's, is what attaches both the id
		/// and the marshaler.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Add([In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTUINTPair piPart);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void Clear();
	}
	/// <summary>
	/// Unlike the other collections, this one holds VARIANTs and supports in-place edits: its
	/// indexer has a setter, and Modify, Insert and RemoveAt work by position.
	/// </summary>
	[Guid("2b679653-376f-4aad-a52b-b5f2175ef562")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsVARIANTColl : IEnumerable
	{
		[DispId(1)]
		uint Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		/// <summary>
		/// UnmanagedType.Struct on an object marshals it as a VARIANT, so on set the managed
		/// value's type picks the VARIANT type, and on get the VARIANT type picks the boxed managed
		/// type.
		/// </summary>
		[DispId(0)]
		object this[[In] uint lNum]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Add([In] [MarshalAs(UnmanagedType.Struct)] object iNewVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void RemoveAt(uint Index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void Clear();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		void Modify([In] uint index, [In] [MarshalAs(UnmanagedType.Struct)] object vntValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		void Insert([In] uint index, [In] [MarshalAs(UnmanagedType.Struct)] object vntValue);
	}
	/// <summary>
	/// Each column property takes a column argument, so it is declared as a get_/set_ method pair
	/// sharing one DispId instead of a C# property; late-bound callers see each pair as a single
	/// indexed property.
	/// </summary>
	[Guid("86a9a92b-5392-4474-b6be-9fa73e293a6b")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsWorksheetColumnData
	{
		/// <summary>
		/// The marshaler turns the returned BSTR into a managed string and releases the native
		/// copy.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_Header([In] int column);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void set_Header([In] int column, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		_eAnsWorksheetColumnTypes get_Type([In] int column);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void set_Type([In] int column, [In] _eAnsWorksheetColumnTypes newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		_eWorksheetColumnItems get_TextAlignment([In] int column);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void set_TextAlignment([In] int column, [In] _eWorksheetColumnItems newVal);

		/// <summary>
		/// The dropdown items for a column come back as the variant collection, so they can be
		/// edited in place through IAnsVARIANTColl.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsVARIANTColl get_DropdownItems([In] int column);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void set_DropdownItems([In] int column, [In] [MarshalAs(UnmanagedType.Interface)] IAnsVARIANTColl pNewVal);
	}

	/// <summary>
	/// StringTable, ImageList, Disable and AutoRowIncrement have setters only, so their current
	/// values cannot be read back through this interface.
	/// </summary>
	[Guid("4fb8c559-c90d-43e3-8d3f-f82773d131a7")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsWorksheetController
	{
		/// <summary>
		/// Both arguments marshal as IDispatch, so any object passed must support IDispatch for the
		/// call to marshal.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Init([In] [MarshalAs(UnmanagedType.IDispatch)] object pDispValItf, [MarshalAs(UnmanagedType.IDispatch)] object pDispValCtrl);

		[DispId(2)]
		object StringTable
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void HandleContextMenu([In] _eWorksheetItems item);

		[DispId(4)]
		object ImageList
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		[DispId(5)]
		bool Disable
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[param: In]
			set;
		}

		/// <summary>
		/// Data uses the same IAnsWorksheetData type that IAnsWorksheetItf.Data exposes, here with
		/// both getter and setter.
		/// </summary>
		[DispId(6)]
		IAnsWorksheetData Data
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		[DispId(7)]
		bool AutoRowIncrement
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			[param: In]
			set;
		}

		/// <summary>
		/// get_CanDoItem takes the same _eWorksheetItems type that HandleContextMenu and
		/// HandleContextSubmenu take.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		bool get_CanDoItem([In] _eWorksheetItems item);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		void HandleContextSubmenu([In] _eWorksheetItems item, [In] [MarshalAs(UnmanagedType.BStr)] string bsVal);
	}
	/// <summary>
	/// Rows and Columns are read-only here, while IAnsWorksheetInitialData declares settable Rows
	/// and Columns.
	/// </summary>
	[Guid("7fb23e48-137c-4fc2-bfb5-eafd7fb9e088")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsWorksheetData
	{
		[DispId(1)]
		int Rows
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		[DispId(2)]
		int Columns
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
		}

		/// <summary>
		/// Cells are addressed row first, then column, and each value crosses as a VARIANT;
		/// get_Cell and set_Cell share DispId 3 and form one indexed property for late-bound
		/// callers, as get_IsValid and set_IsValid do under DispId 4.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object get_Cell([In] int row, [In] int col);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void set_Cell([In] int row, [In] int col, [In] [MarshalAs(UnmanagedType.Struct)] object vData);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		bool get_IsValid([In] int row, [In] int col);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void set_IsValid([In] int row, [In] int col, [In] bool newVal);
	}
	/// <summary>
	/// Holds layout values with getters and setters, including the fixed row and column counts, the
	/// column metadata object, and per-item flags read and written through get_/set_CanDoItem under
	/// one DispId.
	/// </summary>
	[Guid("302b3417-f119-4c1a-bd80-bc77b18dc9ff")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsWorksheetInitialData
	{
		[DispId(1)]
		int Rows
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In]
			set;
		}

		[DispId(2)]
		int Columns
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[param: In]
			set;
		}

		[DispId(3)]
		int FixedRows
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[param: In]
			set;
		}

		[DispId(4)]
		int FixedColumns
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[param: In]
			set;
		}

		[DispId(5)]
		IAnsWorksheetColumnData ColumnData
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		bool get_CanDoItem([In] _eWorksheetItems item);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		void set_CanDoItem([In] _eWorksheetItems item, [In] bool newVal);
	}
	/// <summary>
	/// InterfaceIsIUnknown means no IDispatch, so only early-bound vtable calls reach these
	/// members, which is why they carry no DispIds.
	/// </summary>
	[Guid("20dc92bb-7f96-466d-8b39-015fc098d794")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IAnsWorksheetItf
	{
		IAnsWorksheetInitialData InitialData
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		IAnsWorksheetData Data
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		/// <summary>
		/// OnChange receives a cell's row, column and value as a VARIANT; HandleEvent receives a
		/// worksheet item with a VARIANT payload.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnChange(int row, int col, [MarshalAs(UnmanagedType.Struct)] object vData);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void HandleEvent([In] _eWorksheetItems item, [MarshalAs(UnmanagedType.Struct)] object vData);
	}

	/// <summary>
	/// Holds three doubles, readable and writable one at a time through X, Y and Z or all together
	/// through GetAsArray and PutAsArray.
	/// </summary>
	[Guid("49c1036f-23e3-4f29-9108-0b4f234ba9c8")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsXYZ
	{
		[DispId(1)]
		double X
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In]
			set;
		}

		[DispId(2)]
		double Y
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[param: In]
			set;
		}

		[DispId(3)]
		double Z
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[param: In]
			set;
		}

		/// <summary>
		/// SizeConst = 3 fixes the element count the marshaler uses for the native array at three,
		/// matching the three coordinates.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void GetAsArray([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] XYZ);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		void PutAsArray([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] XYZ);
	}

	/// <summary>
	/// Same collection shape as IAnsUINTUINTPairColl, holding IAnsXYZ items and offering no removal
	/// other than Clear.
	/// </summary>
	[ComImport]
	[Guid("e64211ee-0286-441a-bea9-03d4ed5d281a")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsXYZColl : IEnumerable
	{
		[DispId(1)]
		uint Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		[DispId(0)]
		IAnsXYZ this[[In] uint lNum]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Add([In] [MarshalAs(UnmanagedType.Interface)] IAnsXYZ piParam);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void Clear();
	}

	/// <summary>
	/// Follows the COM enumerator pattern of Next, Skip, Reset and Clone over IAnsReference items;
	/// as an IUnknown interface it is reached only through the vtable, so its DispIds play no part
	/// in dispatch.
	/// </summary>
	[Guid("628c55e8-5a05-43e2-af89-ed057cc3234a")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEnumAnsReferences
	{
		/// <summary>
		/// Next hands back one interface through piNext and the count actually fetched through
		/// pcFetched; by enumerator convention, a fetched count below the requested one marks the
		/// end, so callers should check pcFetched.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IAnsReference piNext, out uint pcFetched);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Skip([In] uint ulNum);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void Reset();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void Clone([MarshalAs(UnmanagedType.Interface)] out IEnumAnsReferences pEnum);
	}

	/// <summary>
	/// Same enumerator shape as IEnumAnsReferences, yielding IAnsTransform items.
	/// </summary>
	[ComImport]
	[Guid("16ddf7ba-af67-4243-b311-216c480b8f40")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEnumAnsTransforms
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IAnsTransform piNext, out uint pcFetched);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Skip([In] uint ulNum);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void Reset();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void Clone([MarshalAs(UnmanagedType.Interface)] out IEnumAnsTransforms pEnum);
	}

	[Guid("996ec63d-224b-426f-93b1-fb62539dbd39")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport]
	public interface IHasDSStream
	{
		/// <summary>
		/// The value comes back as a bare IntPtr, so the marshaler does no conversion or reference
		/// counting on it, and the caller must handle it as the native side defines.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetDSStreamAsLONG(out IntPtr pSt);
	}

	[ComImport]
	[Guid("ac573dbc-cecc-429d-9d18-98111aa71742")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface INoMarshalAnsDelegate
	{
		/// <summary>
		/// The pointer crosses as a bare IntPtr; if it comes from
		/// Marshal.GetFunctionPointerForDelegate, that delegate must stay reachable until
		/// RemoveCFncPtr is called with the same pointer, or native code could call into a
		/// collected thunk.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddCFncPtr([In] IntPtr fncPtr);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveCFncPtr([In] IntPtr fncPtr);
	}
	[Guid("4fbd2e58-6934-414c-9bf6-46bd0772d410")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IWBErrorInfo
	{
		/// <summary>
		/// The string crosses as a BSTR in both directions; on set the marshaler allocates a native
		/// BSTR copy of the managed string.
		/// </summary>
		string LastError
		{

			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
	}
}
