/*
 * Declares a dual COM interface over a native bond-connection object, exposing its name and
 * numeric identifiers, parent and children, state and contact type, source and target geometry
 * settings, and annotation collections alongside Add* calls. Most object-valued members cross as
 * IDispatch, so managed code receives late-bound objects typed as object, while Prototypes and
 * get_PrototypesForSubset return a VARIANT. All behavior is in the native object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.DSObjectTypes;


namespace Melmedex.Common.Interop.DSObjectsAuto
{
	/// <summary>
	/// Early-bound callers depend on declaration order and late-bound callers on the DispIds, so
	/// neither may change for existing members.
	/// </summary>
	[Guid("39212b66-bd70-4474-b312-cb4d592eaf4d"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IDSAMBondConnectionAuto
	{
		[DispId(1)]
		string Name
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: MarshalAs(UnmanagedType.BStr), In]
			[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(2)]
		int ID
		{
			[DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(3)]
		int Class
		{
			[DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(4)]
		object Parent
		{
			[DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(5)]
		object Children
		{
			[DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(7)]
		eObjectState State
		{
			[DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(10)]
		DSGeometryDefineByType GeometryDefineBy
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
			get;
			[DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// SourceGeometry and TargetGeometry are write-only; the object passed in must be exposable
		/// as IDispatch, and no getter is declared to read it back.
		/// </summary>
		[DispId(11)]
		object SourceGeometry
		{
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(12)]
		object TargetGeometry
		{
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
			set;
		}

		/// <summary>
		/// These are plain int get/put pairs with no enum type, so the interop layer passes any int
		/// value unchecked.
		/// </summary>
		[DispId(13)]
		int SourceComponentSelection
		{
			[DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(14)]
		int TargetComponentSelection
		{
			[DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(15)]
		string SourceName
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(16)]
		string TargetName
		{
			[DispId(16), MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(17)]
		bool Suppressed
		{
			[DispId(17), MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(17)]
			[param: In]
			set;
		}

		[DispId(18)]
		object Comments
		{
			[DispId(18), MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// Returns an IDispatch object typed as object; AddFigure, AddImage and AddCommandEditor
		/// have the same shape.
		/// </summary>
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(19), MethodImpl(MethodImplOptions.InternalCall)]
		object AddComment();

		[DispId(20)]
		object Figures
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
			get;
		}

		[DispId(21), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddFigure();

		[DispId(22)]
		object Images
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
			get;
		}

		[DispId(23), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddImage();

		[DispId(24), MethodImpl(MethodImplOptions.InternalCall)]
		void FlipSourceTargetSurfaces();

		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(25), MethodImpl(MethodImplOptions.InternalCall)]
		object AddCommandEditor();

		[DispId(26)]
		object Prototypes
		{
			// UnmanagedType.Struct marshals the return as a VARIANT, so the managed result may be
			// a boxed value, a string, an array or a COM object.
			[MethodImpl(MethodImplOptions.InternalCall), DispId(26)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
		}

		/// <summary>
		/// A parameterized getter written as a method, taking an int subset and returning a VARIANT
		/// like Prototypes.
		/// </summary>
		[DispId(27), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object get_PrototypesForSubset([In] int subset);

		[DispId(28)]
		DSContactType ContactType
		{
			[DispId(28), MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
