namespace Melmedex.Common.Interop.AnsCoreObjects
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Collections;
	using AxBindings;

	#region `AnsBinding.tlb` imported interface definitions

	/// <summary>
	/// The collection index is a uint, and the enumerator is bridged through
	/// EnumeratorToEnumVariantMarshaler. That lets foreach walk the native _NewEnum (DispId -4).
	/// </summary>
	[ComImport,
	Guid("87a47c4b-4bbb-43d2-ad7d-d561aec657ff"),
	InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsUINTUINTPairColl : System.Collections.IEnumerable
	{
		/// <summary>Auto wrapper for get_Count. Get/set value of property Count.</summary>
		/// <value>Value desired for get/set property.</value>

		[DispId(1)]uint Count
		{
			[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>Auto wrapper for get_Item. Get/set value of property Item.</summary>
		/// <value>Value desired for get/set property.</value>

		[DispId(0)]IAnsUINTUINTPair this[[In] uint lNum]
		{
			[DispId(0), MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>Auto wrapper for get__NewEnum.</summary>
		/// <returns>Value returned by get__NewEnum.</returns>

		[DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		System.Collections.IEnumerator GetEnumerator();

		/// <summary>Auto wrapper for Add.</summary>

		[DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
		void Add([In, MarshalAs(UnmanagedType.Interface)] IAnsUINTUINTPair piPart);

		/// <summary>Auto wrapper for Clear.</summary>

		[DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
		void Clear();
	}

	/// <summary>
	/// Items are VARIANTs (UnmanagedType.Struct), so each element is a boxed object whose COM type
	/// is picked from its runtime type.
	/// </summary>
	[ComImport,
	Guid("e2de5717-bd26-4b53-beb8-804e07ea46b9"),
	InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsVARIANTColl : System.Collections.IEnumerable
	{
		/// <summary>Auto wrapper for get_Count. Get/set value of property Count.</summary>
		/// <value>Value desired for get/set property.</value>

		[DispId(1)]uint Count
		{
			[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>Auto wrapper for get_Item. Get/set value of property Item.</summary>
		/// <value>Value desired for get/set property.</value>

		[DispId(0)]object this[[In] uint lNum]
		{
			[DispId(0), MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[DispId(0), MethodImpl(MethodImplOptions.InternalCall)]
			[param: In, MarshalAs(UnmanagedType.Struct)]
			set;
		}

		/// <summary>Auto wrapper for get__NewEnum.</summary>
		/// <returns>Value returned by get__NewEnum.</returns>

		[DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		System.Collections.IEnumerator GetEnumerator();

		/// <summary>Auto wrapper for Add.</summary>

		[DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
		void Add([In, MarshalAs(UnmanagedType.Struct)] object iNewVal);

		/// <summary>Auto wrapper for RemoveAt.</summary>

		[DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveAt(uint Index);

		/// <summary>Auto wrapper for Clear.</summary>

		[DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
		void Clear();

		/// <summary>
		/// Modify writes in place at index, while Insert shifts the later items. Both take the same
		/// index base as the indexer.
		/// </summary>
		[DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
		void Modify([In] uint index, [In, MarshalAs(UnmanagedType.Struct)] object vntValue);

		[DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
		void Insert([In] uint index, [In, MarshalAs(UnmanagedType.Struct)] object vntValue);
	}

	/// <summary>
	/// Each property is exposed as a get_/set_ method pair because it takes a column argument, and
	/// a C# indexer cannot carry a name. The getter and setter share a DispId, as COM parameterized
	/// properties do.
	/// </summary>
	[ComImport,
	Guid("9faacb51-e328-4e2f-af20-793cd9948cdd"),
	InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsWorksheetColumnData
	{
		/// <summary>Auto wrapper for Header. Get/set value of property Header.</summary>
		/// <param name="column">Original type <see cref="int"/>.</param>
		/// <value>Value desired for get/set property.</value>
		[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_Header([In] int column);

		/// <summary>Auto wrapper for Header. Get/set value of property Header.</summary>
		/// <param name="column">Original type <see cref="int"/>.</param>
		/// <value>Value desired for get/set property.</value>
		[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
		void set_Header([In] int column, [In, MarshalAs(UnmanagedType.BStr)] string newVal);


		/// <summary>Auto wrapper for Type. Get/set value of property Type.</summary>

		[DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
		_eAnsWorksheetColumnTypes get_Type([In] int column);

		/// <summary>Auto wrapper for Type. Get/set value of property Type.</summary>

		[DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
		void set_Type([In] int column, [In] _eAnsWorksheetColumnTypes newVal);


		/// <summary>Auto wrapper for TextAlignment. Get/set value of property TextAlignment.</summary>
		/// <param name="column">Original type <see cref="int"/>.</param>
		/// <value>Value desired for get/set property.</value>
		[DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
		_eWorksheetColumnItems get_TextAlignment([In] int column);

		/// <summary>Auto wrapper for TextAlignment. Get/set value of property TextAlignment.</summary>
		/// <param name="column">Original type <see cref="int"/>.</param>
		/// <value>Value desired for get/set property.</value>
		[DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
		void set_TextAlignment([In] int column, [In] _eWorksheetColumnItems newVal);


		/// <summary>Auto wrapper for DropdownItems. Get/set value of property DropdownItems.</summary>
		/// <param name="column">Original type <see cref="int"/>.</param>
		/// <value>Value desired for get/set property.</value>
		[DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsVARIANTColl get_DropdownItems([In] int column);

		/// <summary>Auto wrapper for DropdownItems. Get/set value of property DropdownItems.</summary>
		/// <param name="column">Original type <see cref="int"/>.</param>
		/// <value>Value desired for get/set property.</value>
		[DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
		void set_DropdownItems([In] int column, [In, MarshalAs(UnmanagedType.Interface)] IAnsVARIANTColl pNewVal);
	}

	/// <summary>
	/// Init takes two IDispatch objects, and the native side decides what they must be. Call it
	/// before using the other members.
	/// </summary>
	[ComImport,
	Guid("6771a7a5-dc0a-4f0b-9d74-aa8620a9315e"),
	InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsWorksheetController
	{
		/// <summary>
		/// The second argument has no [In] attribute, but it is still passed by value as IDispatch.
		/// </summary>
		[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
		void Init([In, MarshalAs(UnmanagedType.IDispatch)] object pDispValItf, [MarshalAs(UnmanagedType.IDispatch)] object pDispValCtrl);

		/// <summary>Auto wrapper for put_StringTable. Get/set value of property StringTable.</summary>
		/// <value>Value desired for get/set property.</value>
		[DispId(2)]
		object StringTable
		{
			// StringTable, ImageList, Disable and AutoRowIncrement are put-only, so the host
			// cannot read them back through this interface.
			[DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
			[param: In, MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		/// <summary>Auto wrapper for HandleContextMenu.</summary>

		[DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
		void HandleContextMenu([In] _eWorksheetItems item);

		/// <summary>Auto wrapper for put_ImageList. Get/set value of property ImageList.</summary>
		/// <value>Value desired for get/set property.</value>
		[DispId(4)]
		object ImageList
		{
			[DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
			[param: In, MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		/// <summary>Auto wrapper for put_Disable. Get/set value of property Disable.</summary>
		/// <value>Value desired for get/set property.</value>
		[DispId(5)]
		bool Disable
		{
			[DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>Auto wrapper for get_Data. Get/set value of property Data.</summary>
		/// <value>Value desired for get/set property.</value>

		[DispId(6)]
		IAnsWorksheetData Data
		{
			[DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;

			[DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		/// <summary>Auto wrapper for put_AutoRowIncrement. Get/set value of property AutoRowIncrement.</summary>
		/// <value>Value desired for get/set property.</value>
		[DispId(7)]
		bool AutoRowIncrement
		{
			[DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>Auto wrapper for CanDoItem. Get/set value of property CanDoItem.</summary>
		/// <param name="item">Original type <see cref="AxBindings._eWorksheetItems"/>.</param>
		/// <value>Value desired for get/set property.</value>
		[DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
		bool get_CanDoItem([In] _eWorksheetItems item);

		/// <summary>Auto wrapper for HandleContextSubmenu.</summary>

		[DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
		void HandleContextSubmenu([In] _eWorksheetItems item, [In, MarshalAs(UnmanagedType.BStr)] string bsVal);
	}

	/// <summary>
	/// Cell values are VARIANTs. Rows and Columns set the valid row and col range for get_Cell,
	/// set_Cell and the IsValid pair.
	/// </summary>
	[ComImport,
	Guid("96122e98-5a31-43d5-895c-0074682cdfcc"),
	InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsWorksheetData
	{
		/// <summary>Auto wrapper for get_Rows. Get/set value of property Rows.</summary>
		/// <value>Value desired for get/set property.</value>
		[DispId(1)]
		int Rows
		{
			[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>Auto wrapper for get_Columns. Get/set value of property Columns.</summary>
		/// <value>Value desired for get/set property.</value>
		[DispId(2)]
		int Columns
		{
			[DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>Auto wrapper for get_Cell. Get/set value of property Cell.</summary>
		/// <param name="row">Original type <see cref="int"/>.</param>
		/// <param name="col">Original type <see cref="int"/>.</param>
		/// <value>Value desired for get/set property.</value>

		[DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object get_Cell([In] int row, [In] int col);

		/// <summary>Auto wrapper for set_Cell. Get/set value of property Cell.</summary>
		/// <param name="row">Original type <see cref="int"/>.</param>
		/// <param name="col">Original type <see cref="int"/>.</param>
		/// <value>Value desired for get/set property.</value>
		[DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
		void set_Cell([In] int row, [In] int col,
						[In, MarshalAs(UnmanagedType.Struct)] object vData);


		/// <summary>Auto wrapper for get_IsValid. Get/set value of property IsValid.</summary>
		/// <param name="row">Original type <see cref="int"/>.</param>
		/// <param name="col">Original type <see cref="int"/>.</param>
		/// <value>Value desired for get/set property.</value>
		[DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
		bool get_IsValid([In] int row, [In] int col);

		/// <summary>Auto wrapper for set_IsValid. Get/set value of property IsValid.</summary>
		/// <param name="row">Original type <see cref="int"/>.</param>
		/// <param name="col">Original type <see cref="int"/>.</param>
		/// <value>Value desired for get/set property.</value>
		[DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
		void set_IsValid([In] int row, [In] int col, [In] bool newVal);
	}

	/// <summary>
	/// This describes the grid's starting shape. FixedRows and FixedColumns count header rows and
	/// columns inside Rows and Columns.
	/// </summary>
	[ComImport,
	Guid("5d17bb01-fe1c-4794-9fcb-a00874eeef07"),
	InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsWorksheetInitialData
	{
		/// <summary>Auto wrapper for get_Rows. Get/set value of property Rows.</summary>
		/// <value>Value desired for get/set property.</value>
		[DispId(1)]
		int Rows
		{
			[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}


		/// <summary>Auto wrapper for get_Columns. Get/set value of property Columns.</summary>
		/// <value>Value desired for get/set property.</value>
		[DispId(2)]
		int Columns
		{
			[DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}


		/// <summary>Auto wrapper for get_FixedRows. Get/set value of property FixedRows.</summary>
		/// <value>Value desired for get/set property.</value>
		[DispId(3)]
		int FixedRows
		{
			[DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>Auto wrapper for get_FixedColumns. Get/set value of property FixedColumns.</summary>
		/// <value>Value desired for get/set property.</value>
		[DispId(4)]
		int FixedColumns
		{
			[DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>Auto wrapper for get_ColumnData. Get/set value of property ColumnData.</summary>
		/// <value>Value desired for get/set property.</value>
		[DispId(5)]
		IAnsWorksheetColumnData ColumnData
		{
			[DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}

		/// <summary>Auto wrapper for get_CanDoItem. Get/set value of property CanDoItem.</summary>
		/// <param name="item">Original type <see cref="AxBindings._eWorksheetItems"/>.</param>
		/// <value>Value desired for get/set property.</value>
		[DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
		bool get_CanDoItem([In] _eWorksheetItems item);

		/// <summary>Auto wrapper for set_CanDoItem. Get/set value of property CanDoItem.</summary>
		/// <param name="item">Original type <see cref="AxBindings._eWorksheetItems"/>.</param>
		/// <value>Value desired for get/set property.</value>
		[DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
		void set_CanDoItem([In] _eWorksheetItems item, [In] bool newVal);

	}

	/// <summary>
	/// Because this is IUnknown-based, there is no IDispatch and no DispIds. Member order defines
	/// the vtable, so properties and methods must stay in this sequence.
	/// </summary>
	[ComImport,
	Guid("a9ca74f4-8fd9-4f20-a9a4-7fe33bec4ebf"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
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
		/// OnChange and HandleEvent take VARIANT payloads, so any boxed value crosses as a VARIANT,
		/// and null becomes VT_EMPTY.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnChange(int row, int col, [MarshalAs(UnmanagedType.Struct)] object vData);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void HandleEvent([In] _eWorksheetItems item, [MarshalAs(UnmanagedType.Struct)] object vData);
	}

	[ComImport,
	Guid("888d295c-4591-4e5c-bb22-7e419d0a17d5"),
	InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsXYZ
	{
		/// <summary>Auto wrapper for get_X. Get/set value of property X.</summary>
		/// <value>Value desired for get/set property.</value>
		[DispId(1)]
		double X
		{
			[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}


		/// <summary>Auto wrapper for get_Y. Get/set value of property Y.</summary>
		/// <value>Value desired for get/set property.</value>
		[DispId(2)]
		double Y
		{
			[DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>Auto wrapper for get_Z. Get/set value of property Z.</summary>
		/// <value>Value desired for get/set property.</value>
		[DispId(3)]
		double Z
		{
			[DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// The array must hold at least 3 doubles. SizeConst fixes the marshaled length at X, Y, Z,
		/// so a shorter array fails or reads past the end. For example, new double[3] receives {X,
		/// Y, Z}.
		/// </summary>
		[DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
		void GetAsArray([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] XYZ);

		/// <summary>
		/// This takes the same three-element layout as GetAsArray: index 0 is X, 1 is Y, 2 is Z.
		/// </summary>
		[DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
		void PutAsArray([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] XYZ);
	}

	[ComImport,
	Guid("19b64a23-08b7-45d0-ae07-dd778562ec09"),
	InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsXYZColl : System.Collections.IEnumerable
	{
		/// <summary>Auto wrapper for get_Count. Get/set value of property Count.</summary>
		/// <value>Value desired for get/set property.</value>

		[DispId(1)]uint Count
		{
			[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>Auto wrapper for get_Item. Get/set value of property Item.</summary>
		/// <value>Value desired for get/set property.</value>

		[DispId(0)]IAnsXYZ this[[In] uint lNum]
		{
			[DispId(0), MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>Auto wrapper for get__NewEnum.</summary>
		/// <returns>Value returned by get__NewEnum.</returns>

		[DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		System.Collections.IEnumerator GetEnumerator();

		/// <summary>Auto wrapper for Add.</summary>

		[DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
		void Add([In, MarshalAs(UnmanagedType.Interface)] IAnsXYZ piParam);

		/// <summary>Auto wrapper for Clear.</summary>

		[DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
		void Clear();
	}

	/// <summary>
	/// This interface is IUnknown-only, so the DispId attributes on its methods play no part in
	/// calls. Members are bound by vtable order, and reordering them breaks the binary layout.
	/// </summary>
	[ComImport,
	Guid("c363133d-441b-42ca-b98b-05f233eb33d9"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEnumAnsReferences
	{
		/// <summary>
		/// Next follows the COM enumerator pattern, but only one out slot is declared. Asking for
		/// more than one item per call leaves nowhere for extra items to land, so pcFetched must be
		/// checked to see whether piNext was filled.
		/// </summary>
		[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
		void Next([In] uint ulNum,
					[MarshalAs(UnmanagedType.Interface)] out IAnsReference piNext,
					out uint pcFetched);

		[DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
		void Skip([In] uint ulNum);

		[DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
		void Reset();

		/// <summary>
		/// Clone hands back an independent enumerator that starts at the current position. Reset or
		/// Skip on one does not move the other.
		/// </summary>
		[DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
		void Clone([MarshalAs(UnmanagedType.Interface)] out IEnumAnsReferences pEnum);
	}


	/// <summary>
	/// This is an IUnknown-only vtable like IEnumAnsReferences, so the member order must match the
	/// native interface exactly.
	/// </summary>
	[ComImport,
	Guid("f6ca83f7-4c3f-447a-b0c9-c37ffd033421"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEnumAnsTransforms
	{
		/// <summary>
		/// The single out slot means one transform per call, so pcFetched tells whether piNext
		/// holds a value.
		/// </summary>
		[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
		void Next([In] uint ulNum,
					[MarshalAs(UnmanagedType.Interface)] out IAnsTransform piNext,
					out uint pcFetched);

		[DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
		void Skip([In] uint ulNum);

		[DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
		void Reset();

		[DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
		void Clone([MarshalAs(UnmanagedType.Interface)] out IEnumAnsTransforms pEnum);
	}


	[ComImport,
	Guid("1bc29d21-d077-45c7-ac3e-002f3af8efae"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IHasDSStream
	{
		/// <summary>
		/// The stream comes back as a bare IntPtr with no interface marshaling, so the runtime adds
		/// no reference count for it. Whoever reads it must treat it as the native side sets it
		/// out.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetDSStreamAsLONG(out IntPtr pSt);
	}

	/// <summary>
	/// Raw C function pointers go to the native side with no marshaling, so the managed delegate
	/// behind each pointer must be kept alive by the caller until RemoveCFncPtr runs. If the
	/// garbage collector frees it first, the native core would later call into freed memory.
	/// </summary>
	[ComImport,
	Guid("a27e59d1-754f-4daa-bb39-43ee6a87855d"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface INoMarshalAnsDelegate
	{
		/// <summary>
		/// Pass the same pointer value to RemoveCFncPtr that was given here, because removal is
		/// keyed on the pointer value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddCFncPtr([In] IntPtr fncPtr);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveCFncPtr([In] IntPtr fncPtr);
	}

	/// <summary>
	/// LastError is a BSTR in both directions. Reading it allocates a new managed string each time,
	/// and setting null sends a null BSTR.
	/// </summary>
	[ComImport,
	Guid("b5e70470-c740-4f7c-9345-eebf948840e6"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IWBErrorInfo
	{
		string LastError
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;

			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

	}

	#endregion

}
