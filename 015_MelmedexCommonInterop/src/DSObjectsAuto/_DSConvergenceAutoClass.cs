/*
 * Declares a managed wrapper for a second COM coclass, identified by its own GUID, which .NET code
 * creates with new and uses through IDSConvergenceAuto. As in the convection wrapper, each member
 * is an extern InternalCall stub, and the runtime forwards each call to the COM object,
 * marshalling strings as BSTRs and most objects as IDispatch references. Alongside the same
 * naming, hierarchy, comment, image and tag members, it adds a settable Criteria and TargetChange,
 * a read-only LastChange and IsConverged, two data sets marshalled as VARIANTs, and a figure
 * collection.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
	/// <summary>
	/// The GUID is the CLSID that new uses to create the COM object, and if no matching coclass is
	/// registered, construction throws a COMException.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("F57C938A-D48C-4CDB-A4B0-A6D0418FF337")]
	public class _DSConvergenceAutoClass : IDSConvergenceAuto
	{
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

		/// <summary>
		/// Criteria and TargetChange can be both read and set, while LastChange and IsConverged
		/// have only getters, so their values come solely from the COM object.
		/// </summary>
		[DispId(10)]
		public virtual extern DSConvergence Criteria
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
		public virtual extern double TargetChange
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
		public virtual extern double LastChange
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(12)]
			get;
		}

		[DispId(13)]
		public virtual extern bool IsConverged
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			get;
		}

		/// <summary>
		/// UnmanagedType.Struct on an object return marshals a COM VARIANT, so the value may be an
		/// array, a number, a string, null or another COM object, and callers must check its
		/// runtime type.
		/// </summary>
		[DispId(14)]
		public virtual extern object DataSet
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(14)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
		}

		/// <summary>
		/// AddComment has DispId 16 and Comments DispId 15 here, unlike 150 and 56 in the
		/// convection class, so DispIds cannot be shared between the two wrappers even for members
		/// with the same name.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object AddComment();

		[DispId(15)]
		public virtual extern object Comments
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(15)]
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

		/// <summary>
		/// NodeElemDataSet is also returned as a VARIANT rather than an IDispatch, so the same
		/// runtime type checks as for DataSet apply.
		/// </summary>
		[DispId(17)]
		public virtual extern object NodeElemDataSet
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(17)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
		}

		/// <summary>
		/// ParameterSet uses DispId 8 and is declared beside Parameters at DispId 6, and both come
		/// back as IDispatch references.
		/// </summary>
		[DispId(8)]
		public virtual extern object ParameterSet
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(18)]
		public virtual extern object Images
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(18)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object AddImage();

		/// <summary>
		/// UnitString has only a getter, and its BSTR result is converted to a .NET string.
		/// </summary>
		[DispId(20)]
		public virtual extern string UnitString
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(20)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// The tag members keep DispIds 10002 to 10006 and the same signatures as in the convection
		/// wrapper, with get_Tag and set_Tag forming one indexed property that takes a uint index.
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

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10005)]
		public virtual extern bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

		[DispId(10002)]
		public virtual extern uint TagCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10002)]
			get;
		}

		/// <summary>
		/// Figures and AddFigure, at DispIds 21 and 22, follow the Images and AddImage pairing, and
		/// each returns its result as an IDispatch reference.
		/// </summary>
		[DispId(21)]
		public virtual extern object Figures
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(21)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object AddFigure();
	}
}
