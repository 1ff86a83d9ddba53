/*
 * Declares managed wrappers for COM coclasses of the finite-element controller: a shell thickness
 * record and its collection, a time history and its collection, and a utility object for file and
 * element-type queries. Every member is extern with a runtime-provided body, so each call is
 * forwarded through COM interop to the native object, and the classes keep no managed state of
 * their own. ComImport together with a Guid lets new create the coclass by that class id, and each
 * DispId ties a member to its dispatch number for late-bound calls. Collection members take and
 * return items through the IFEThickness and IFETimeHistory interfaces, marshaled as interface
 * pointers.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
namespace Melmedex.Common.Interop.FEControllerObjects
{
	/// <summary>
	/// FCanCreate marks the coclass as creatable, and ClassInterfaceType.None means no class
	/// interface is generated for it, so callers reach these members through IFEThickness.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("defbb811-b404-4f3a-9e63-8dda5080bb92")]
	[ComImport]
	public class _FEThicknessClass : IFEThickness
	{
		/// <summary>
		/// A getter and a setter that share one DispId are the get and put halves of a single
		/// dispatch property; every read-write property in these classes follows this pattern.
		/// </summary>
		[DispId(1)]
		public virtual extern int Id
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(1)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			set;
		}

		[DispId(2)]
		public virtual extern double EffectiveFactor1
		{
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(2)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			set;
		}

		[DispId(3)]
		public virtual extern double EffectiveFactor2
		{
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(3)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			set;
		}

		/// <summary>
		/// This is a property getter that takes an argument, exposed as a method because C# cannot
		/// declare such a property. The argument crosses as a COM interface pointer to an
		/// IFEThickness.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern bool get_IsEqualTo([In] [MarshalAs(UnmanagedType.Interface)] IFEThickness pIFEThickness);

		/// <summary>
		/// Only a getter is declared, so assigning IsVariable through this class does not compile.
		/// </summary>
		[DispId(5)]
		public virtual extern bool IsVariable
		{
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
		}

		[DispId(6)]
		public virtual extern double NonStructuralMass
		{
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(6)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			set;
		}

		[DispId(7)]
		public virtual extern double Offset
		{
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(7)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			set;
		}

		[DispId(8)]
		public virtual extern double Theta
		{
			[DispId(8)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(8)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			set;
		}

		[DispId(9)]
		public virtual extern double Thickness
		{
			[DispId(9)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(9)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			set;
		}

		/// <summary>
		/// get_VariableThickness and set_VariableThickness share DispId 10 and together form one
		/// indexed dispatch property; nothing on the managed side checks the range of iIndex before
		/// the call.
		/// </summary>
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern double get_VariableThickness([In] int iIndex);

		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void set_VariableThickness([In] int iIndex, [In] double dVariableThickness);

		/// <summary>
		/// The _eFEMShellOffsetType value crosses as its underlying integer, so the numbers 0 to 3
		/// of that enum are what the native object receives.
		/// </summary>
		[DispId(11)]
		public virtual extern _eFEMShellOffsetType OffsetType
		{
			[DispId(11)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(11)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			set;
		}

		[DispId(12)]
		public virtual extern int OrigId
		{
			[DispId(12)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(12)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			set;
		}
	}

	/// <summary>
	/// Collection of thickness objects. get_Item and Remove take an index, while get_ItemById,
	/// GetThicknessObj and RemoveById take an id, so the two kinds of number must not be mixed when
	/// calling.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("96f7fc39-9ea1-4705-ba0a-a1250c043a96")]
	[ComImport]
	public class _FEThicknessesClass : IFEThicknesses
	{
		/// <summary>
		/// Returns an IFEThicknesses collection rather than a bool, so the matches come back as a
		/// collection that can be walked with Count and get_Item.
		/// </summary>
		[DispId(1)]
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IFEThicknesses get_AllEqualTo([In] [MarshalAs(UnmanagedType.Interface)] IFEThickness pIFEThickness);

		[DispId(2)]
		public virtual extern int Count
		{
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
		}

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int get_IndexOf([In] [MarshalAs(UnmanagedType.Interface)] IFEThickness pIFEThickness);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IFEThickness get_Item([In] int lIndex);

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IFEThickness get_ItemById([In] int lId);

		/// <summary>
		/// A read-only property that returns a collection interface; each read is a separate COM
		/// call.
		/// </summary>
		[DispId(6)]
		public virtual extern IFEThicknesses Grouped
		{
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void Add([In] [MarshalAs(UnmanagedType.Interface)] IFEThickness pIFEThickness);

		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void Clear();

		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IFEThickness GetThicknessObj([In] int lId);

		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void Remove([In] int lIndex);

		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void RemoveById([In] int lId);

		/// <summary>
		/// thickIn is passed by ref, so its value is sent in and any change is copied back.
		/// thickOut is out-only and needs no initial value. The two unit-system arguments are plain
		/// integers with no enum type to limit them.
		/// </summary>
		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void CopyContentsFrom([In] [MarshalAs(UnmanagedType.Interface)] IFEThicknesses pIFEThicknesses, [In] int lMasterUnitSystem, [In] int lUnitSystem, [In] ref int thickIn, out int thickOut);
	}

	/// <summary>
	/// Unlike the thickness collection, this one has no index-based Remove; entries can only be
	/// removed with RemoveById.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("f6dc9487-1480-4152-8685-074c56197804")]
	[ComImport]
	public class _FETimeHistoriesClass : IFETimeHistories
	{
		[DispId(1)]
		public virtual extern int Count
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
		}
		
		[DispId(2)]
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IFETimeHistory get_Item([In] int lIndex);
		
		[DispId(3)]
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IFETimeHistory get_ItemById([In] int lId);
		
		[DispId(4)]
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IFETimeHistories get_AllEqualTo([In] [MarshalAs(UnmanagedType.Interface)] IFETimeHistory pIFETimeHistory);
		
		[DispId(5)]
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void Add([In] [MarshalAs(UnmanagedType.Interface)] IFETimeHistory pIFETimeHistory);
		
		[DispId(6)]
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void Clear();
		
		[DispId(7)]
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IFETimeHistory GetTimeHistoryObj([In] int lId);
		
		/// <summary>
		/// Takes no arguments and returns an int from the native collection; nothing on the managed
		/// side records or reserves the returned value.
		/// </summary>
		[DispId(8)]
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int GenerateUniqueId();
		
		[DispId(9)]
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void RemoveById([In] int lId);
	}

	/// <summary>
	/// One time history: get_Time and get_Value each read by an index, Add takes a time and a value
	/// in a single call, and Count is read-only.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("6f2f402e-86ee-4ebd-b35b-ea1afa0b6405")]
	[ComImport]
	public class _FETimeHistoryClass : IFETimeHistory
	{
		[DispId(1)]
		public virtual extern int Id
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(1)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			set;
		}

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern bool get_IsEqualTo([In] [MarshalAs(UnmanagedType.Interface)] IFETimeHistory pIFETimeHistory);

		[DispId(3)]
		public virtual extern int Count
		{
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
		}

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern double get_Time([In] int lIndex);

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern double get_Value([In] int lIndex);

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void Add([In] double dTime, [In] double dValue);

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void Clear();

		[DispId(8)]
		public virtual extern int NodeId
		{
			[DispId(8)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(8)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			set;
		}

		/// <summary>
		/// BStr marshaling converts between the managed string and a COM BSTR on every get and set,
		/// so each read produces a new managed string.
		/// </summary>
		[DispId(9)]
		public virtual extern string ResultType
		{
			[DispId(9)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(9)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			set;
		}

		[DispId(10)]
		public virtual extern string ResultComponent
		{
			[DispId(10)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(10)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			set;
		}
	}

	/// <summary>
	/// Implements both IFEUtils and IFEUtils2. The public members serve calls made on the class or
	/// through IFEUtils2, and the explicitly implemented IFEUtils members further down are what a
	/// caller reaches through an IFEUtils reference.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("d74391a6-9627-4be0-b3e2-3c4bec4e51b7")]
	[ComImport]
	public class _FEUtilsClass : IFEUtils, IFEUtils2
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern _eSourceType DetermineFileType([In] [MarshalAs(UnmanagedType.BStr)] string bsFilePath);
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern _sTypeInfo get_TypeInfoForShape([In] int lShape, [In] bool vbFlag, [In] int lOption);
		
		/// <summary>
		/// These parameters carry no In attribute, unlike the neighbouring methods; value-type
		/// parameters passed by value are marshaled as input either way.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern _eContactElementType get_ContactType(int lElemType, bool vbIsTarget, int lNumNodesOnFace);
		
		/// <summary>
		/// plFaceIndex is a ref parameter marked In and Out, so the caller's face index is sent in
		/// and whatever value the native side leaves is written back into the same variable.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void ConvertFaceIndex([In] _eSourceType eSourceTypeFrom, [In] _eSourceType eSourceTypeTo, [In] int lElementType, [In] [Out] ref int plFaceIndex);
		
		/// <summary>
		/// Raw IntPtr arguments are passed through unchanged with no marshaling, so the caller must
		/// supply memory that stays valid for the whole call. EditorBrowsable Never hides this
		/// member from code completion.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void AllocPropArrays([In] int n, [In] IntPtr bstr, IntPtr stringsOut, IntPtr cookies, [In] [Out] IntPtr cVals);
		/// <summary>
		/// Set-only: the value is marshaled as an IDispatch pointer, so it must be an object
		/// exposed to COM with dispatch support, and it cannot be read back through this class.
		/// </summary>
		public virtual extern object StringTable
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		extern _eSourceType IFEUtils.DetermineFileType([In] [MarshalAs(UnmanagedType.BStr)] string bsFilePath);
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		extern _sTypeInfo IFEUtils.get_TypeInfoForShape([In] int lShape, [In] bool vbFlag, [In] int lOption);
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		extern _eContactElementType IFEUtils.get_ContactType(int lElemType, bool vbIsTarget, int lNumNodesOnFace);
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		extern void IFEUtils.ConvertFaceIndex([In] _eSourceType eSourceTypeFrom, [In] _eSourceType eSourceTypeTo, [In] int lElementType, [In] [Out] ref int plFaceIndex);
		
		/// <summary>
		/// This explicit IFEUtils version takes three arguments instead of the five taken by the
		/// public AllocPropArrays, so the two are separate members, and a call through IFEUtils
		/// reaches this one.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		extern void IFEUtils.AllocPropArrays([In] int n, [In] IntPtr bstr, [In] [Out] IntPtr cVals);
		extern object IFEUtils.StringTable
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int GetFileVersion([In] [MarshalAs(UnmanagedType.BStr)] string bsFileName);

		/// <summary>
		/// Both ProgId methods return a BSTR that the marshaler turns into a managed string. A
		/// ProgId is the registered COM name from which an object can be created, for example
		/// through Type.GetTypeFromProgID.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string DetermineFileProgId([In] [MarshalAs(UnmanagedType.BStr)] string bsFilePath);
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string DetermineApplicationSourceProgId([In] [MarshalAs(UnmanagedType.BStr)] string bsApplicationSource);
		
		/// <summary>
		/// Takes the same single path argument and returns the same _eSourceType as
		/// DetermineFileType, and both stay callable on this class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern _eSourceType DetermineFileType2([In] [MarshalAs(UnmanagedType.BStr)] string bsFilePath);
	}
}
