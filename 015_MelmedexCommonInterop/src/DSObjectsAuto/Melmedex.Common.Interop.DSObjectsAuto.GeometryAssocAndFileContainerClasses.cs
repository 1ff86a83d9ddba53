/*
 * Declares two COM wrapper classes with no managed bodies: one implements IDSWorksheetRowDataAuto
 * with per-column read, write and edit-choice members, the other implements
 * IDSGeometryFileContainerAuto with naming, transform, tag, annotation, smoothing and export
 * members. Every member is extern and marked InternalCall, so the runtime forwards each call
 * through the implemented interface to the native object. Strings cross as BSTRs, and object-typed
 * values cross as IDispatch pointers or VARIANTs, as each MarshalAs says. Indexed COM properties
 * appear as get_ and set_ methods with their index arguments, because C# cannot declare named
 * indexed properties.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.GfxObjects;
namespace Melmedex.Common.Interop.DSObjectsAuto
{
	/// <summary>
	/// The Guid is the class identifier: with ComImport and FCanCreate, a managed new creates the
	/// native object from it, and ClassInterfaceType.None means no class interface is generated, so
	/// clients reach the members through the listed interface.
	/// </summary>
	[Guid("c9e2db40-0d6c-491c-a027-e3db383a2220")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class _DSGeometryAssocDataClass : IDSWorksheetRowDataAuto
	{
		/// <summary>
		/// The column index is passed through as is; the native object decides which columns exist,
		/// and the returned BSTR is copied into a managed string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_DataAsString([In] int iColumn);

		/// <summary>
		/// Takes two separate integer arguments, item and parent, and returns the native boolean
		/// answer as a managed bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool get_CanPromoteOrCreate([In] int item, [In] int parent);

		/// <summary>
		/// The result arrives as an IDispatch pointer wrapped in a plain object, so callers must
		/// cast it to a known interface or call it late-bound.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object get_Promoted([In] int item);

		/// <summary>
		/// Getter and setter are separate native calls; the setter's value is passed in only.
		/// </summary>
		public virtual extern bool IsChecked
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// Returns an unsigned code per column, and that code is not mapped to an enum here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern uint get_Type([In] int iCol);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool get_IsValid([In] int iCol);

		/// <summary>
		/// The returned collection is a COM interface wrapper, not a managed list.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsBSTRColl get_EditColumnStrings([In] int iCol);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern uint get_EditColumnStringType([In] int iCol, [In][MarshalAs(UnmanagedType.BStr)] string bsOption);

		/// <summary>
		/// The VARIANT result is converted to a managed object, so a VT_EMPTY value comes back as
		/// null and numeric values come back boxed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object get_EditColumnValue([In] int iCol, [In] int index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetValue([In] int iCol);

		/// <summary>
		/// The managed type of vtVal chooses the VARIANT type sent, for example an int becomes
		/// VT_I4 and a string becomes VT_BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetValue([In] int iCol, [In][MarshalAs(UnmanagedType.Struct)] object vtVal);

		public virtual extern int Color
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern int NumberOfSubsets
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern IAnsIntColl AffectedProtos
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Unlike IsChecked, this query takes an environment identifier, so the checked state is
		/// asked for one environment at a time.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool GetIsCheckedForEnvironment([In] uint envId);

		public virtual extern int ID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern int Row
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
	/// <summary>
	/// A second creatable class identified by its own Guid, exposing its members through
	/// IDSGeometryFileContainerAuto.
	/// </summary>
	[Guid("60e1b256-f02b-404c-9854-bba30ff24ac7")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class _DSGeometryFileContainerAutoClass : IDSGeometryFileContainerAuto
	{
		/// <summary>
		/// The property and both accessors carry the same DispId, so a late-bound caller uses one
		/// dispatch ID to get and to put the value.
		/// </summary>
		[DispId(1)]
		public virtual extern string Name
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(2)]
		public virtual extern int ID
		{
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(3)]
		public virtual extern int Class
		{
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Parent and Children are returned untyped as IDispatch objects, and callers must cast
		/// them before use.
		/// </summary>
		[DispId(4)]
		public virtual extern object Parent
		{
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(5)]
		public virtual extern object Children
		{
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// The enum crosses the boundary as its underlying integer value.
		/// </summary>
		[DispId(7)]
		public virtual extern eObjectState State
		{
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(12)]
		public virtual extern bool Suppressed
		{
			[DispId(12)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(12)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(13)]
		public virtual extern string StlFileName
		{
			[DispId(13)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(13)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(14)]
		public virtual extern bool ShowAlways
		{
			[DispId(14)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(14)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(15)]
		public virtual extern int LengthUnitSystem
		{
			[DispId(15)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(15)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// A managed object passed as piProgress is exposed to native code through a COM callable
		/// wrapper, so the native side can call back into it during the update.
		/// </summary>
		[DispId(30)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdateStlFile([MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);

		[DispId(31)]
		public virtual extern IDSGeometryData GeometryFileData
		{
			[DispId(31)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Dispatch IDs are fixed numbers and do not follow the declaration order, so the three
		/// translation properties use 16 to 18 while declared after 31.
		/// </summary>
		[DispId(16)]
		public virtual extern double TranslateX
		{
			[DispId(16)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(16)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(17)]
		public virtual extern double TranslateY
		{
			[DispId(17)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(17)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(18)]
		public virtual extern double TranslateZ
		{
			[DispId(18)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(18)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// Figures, Images and Comments come back as untyped IDispatch collections.
		/// </summary>
		[DispId(23)]
		public virtual extern object Figures
		{
			[DispId(23)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(22)]
		public virtual extern object Images
		{
			[DispId(22)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(24)]
		public virtual extern object Comments
		{
			[DispId(24)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// Takes no arguments and returns the new item as an untyped IDispatch object, which the
		/// caller must cast before use.
		/// </summary>
		[DispId(25)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object AddComment();

		[DispId(26)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object AddFigure();

		[DispId(27)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object AddImage();

		/// <summary>
		/// get_Tag and set_Tag share DispId 10006 because they are the getter and setter of one
		/// indexed Tag property keyed by an unsigned index.
		/// </summary>
		[DispId(10006)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_Tag([In] uint index);

		[DispId(10006)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

		/// <summary>
		/// AddTag, RemoveTag and get_IsTagInUse identify a tag by its string value, whereas get_Tag
		/// and set_Tag address it by index.
		/// </summary>
		[DispId(10003)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

		[DispId(10004)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

		[DispId(10005)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

		[DispId(10002)]
		public virtual extern uint TagCount
		{
			[DispId(10002)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// StlColor and StlStatistics are plain numeric values with no conversion on the managed
		/// side.
		/// </summary>
		[DispId(28)]
		public virtual extern int StlColor
		{
			[DispId(28)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(28)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(29)]
		public virtual extern uint StlStatistics
		{
			[DispId(29)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(29)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(33)]
		public virtual extern double SmoothingInput
		{
			[DispId(33)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(33)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// Carries no DispId attribute, unlike its neighbours; the early-bound call through the
		/// interface does not depend on one.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RunSmoothingAlgorithm();

		[DispId(34)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ObsoleteObject();

		[DispId(35)]
		public virtual extern bool ExportModel
		{
			[DispId(35)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(35)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(36)]
		public virtual extern string ModelExportPath
		{
			[DispId(36)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(36)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(37)]
		public virtual extern bool GloballyAvailable
		{
			[DispId(37)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(37)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// Takes the target file name as a BSTR together with a progress callback that is passed
		/// the same way as in UpdateStlFile.
		/// </summary>
		[DispId(38)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ExportStl([MarshalAs(UnmanagedType.BStr)] string bstrFileName, [MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);
	}
}
