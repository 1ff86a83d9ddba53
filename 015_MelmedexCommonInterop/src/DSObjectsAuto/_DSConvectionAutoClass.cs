/*
 * Declares a managed wrapper for a COM coclass identified by the GUID below, so .NET code can
 * create it with new and call it through IDSConvectionAuto. Every member is extern and marked
 * InternalCall, so no body runs in managed code: the runtime forwards each call to the COM object
 * and marshals arguments and results as the attributes direct. Strings cross as BSTRs, and most
 * object-valued members come back as IDispatch references typed object, which callers must cast or
 * call late-bound.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
	/// <summary>
	/// ComImport with FCanCreate lets new create the COM object from the CLSID in Guid, and
	/// ClassInterfaceType.None means no class interface is generated, so the members are reached
	/// through IDSConvectionAuto or this class's own declarations.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("030EBACD-9A5A-47FC-B39B-507D121DFB14")]
	public class _DSConvectionAutoClass : IDSConvectionAuto
	{
		/// <summary>
		/// The getter and setter share DispId 1, acting as the COM property get and put of one
		/// property, and the setter's In sends the string one way into the COM object as a BSTR.
		/// </summary>
		[DispId(1)]
		public virtual extern string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// ID and Class have only getters, so this wrapper gives no way to assign them.
		/// </summary>
		[DispId(2)]
		public virtual extern int ID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
		}

		[DispId(3)]
		public virtual extern int Class
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
		}

		/// <summary>
		/// Parent, Children and the other IDispatch members return a COM object reference typed
		/// object, whose members are known only through late binding or a cast to an interface it
		/// implements.
		/// </summary>
		[DispId(4)]
		public virtual extern object Parent
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(5)]
		public virtual extern object Children
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(9)]
		public virtual extern string Description
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(9)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(9)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// The enum-typed property is marshalled as its underlying integer value in both
		/// directions.
		/// </summary>
		[DispId(10)]
		public virtual extern COEFFICIENT_EVAL_TYPE EvaluationType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10)]
			[param: In]
			set;
		}

		[DispId(11)]
		public virtual extern double FilmCoefficient
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			[param: In]
			set;
		}

		[DispId(12)]
		public virtual extern object FilmCoefficientTable
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(12)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// FileName has no setter, and the only members here that take a path are LinkTo and
		/// SaveTo, which pass it in as a BSTR.
		/// </summary>
		[DispId(50)]
		public virtual extern string FileName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(50)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(51)]
		public virtual extern void LinkTo([In] [MarshalAs(UnmanagedType.BStr)] string filePath);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(52)]
		public virtual extern void SaveTo([In] [MarshalAs(UnmanagedType.BStr)] string filePath);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(53)]
		public virtual extern void Save();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(54)]
		public virtual extern void Refresh();

		[DispId(55)]
		public virtual extern int FileStatus
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(55)]
			get;
		}

		[DispId(56)]
		public virtual extern object Comments
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(56)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(6)]
		public virtual extern object Parameters
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(7)]
		public virtual extern eObjectState State
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(150)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object AddComment();

		[DispId(151)]
		public virtual extern object MemberDataHandeler
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(151)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(16)]
		public virtual extern object Images
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object AddImage();

		/// <summary>
		/// get_Tag and set_Tag share DispId 10006 as the get and put of one indexed property,
		/// declared as plain methods because C# has no named indexed properties. The index is an
		/// unsigned 32-bit value, so a negative int cannot be passed without a cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10006)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_Tag([In] uint index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10006)]
		public virtual extern void set_Tag([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10003)]
		public virtual extern void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10004)]
		public virtual extern void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

		/// <summary>
		/// In COM interop, a bool return marshals by default as a VARIANT_BOOL, which is converted
		/// to a .NET bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10005)]
		public virtual extern bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

		/// <summary>
		/// TagCount is unsigned like the tag index, so loops that compare it with an int counter
		/// need a conversion.
		/// </summary>
		[DispId(10002)]
		public virtual extern uint TagCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10002)]
			get;
		}
	}
}
