/*
 * Declares seven COM-imported classes whose members have no managed body: each extern InternalCall
 * member is forwarded by the runtime to the matching slot of the native object's interfaces.
 * Creating one of these classes with new creates the native object from the Guid on its attribute,
 * and the result is a runtime callable wrapper. The four query classes pair settable parameters
 * with an Accept method that takes a visitor interface. Geometry values cross the boundary as
 * interface pointers and strings as BSTRs, and every parameter is marked In, so nothing is
 * marshaled back into the caller's arguments.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.GBACore
{
	/// <summary>
	/// With ClassInterfaceType.None no class interface is generated, so COM clients see only the
	/// listed interfaces; the Guid is the class id used when new creates the native object.
	/// </summary>
	[ComImport, Guid("645a5ef6-be14-47c9-8d34-0d91b63c712a"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class _GBASizeIsQueryClass : IGBAQuery, IGBASizeIsQuery, IGBAObject
	{
		/// <summary>
		/// This public Accept is used when the call goes through a _GBASizeIsQueryClass reference;
		/// the visitor reaches the native object as an interface pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void Accept([In, MarshalAs(UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);

		/// <summary>
		/// Explicit IGBAQuery implementation, so a call made through an IGBAQuery reference binds
		/// here rather than to the public Accept above; both have the same signature.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IGBAQuery.Accept([In, MarshalAs(UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);

		/// <summary>
		/// Value, Tolerance and Dimension are passed by value as two doubles and an int; the
		/// managed side checks no range before a value reaches the native setter.
		/// </summary>
		public extern virtual double Value
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		public extern virtual double Tolerance
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		public extern virtual int Dimension
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// Read-only, since there is no setter: the class id can be read but not changed through
		/// this wrapper.
		/// </summary>
		public extern virtual Guid Clsid
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// The stream is passed as an interface pointer, and the managed side neither reads nor
		/// positions it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void SaveTo([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void ResumeFrom([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
	}

	/// <summary>
	/// With Center typed as an interface and Radius as a double, setting Center assigns a whole
	/// IGBAPoint object rather than single coordinates.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("6f380240-aa0c-4b30-9b7e-edc83d371046"), ClassInterface(ClassInterfaceType.None)]
	public class _GBASphereClass : IGBASphere, IGBAObject
	{
		/// <summary>
		/// The getter wraps whatever interface pointer the native object returns, and the setter
		/// passes the caller's point in as an interface pointer while the caller keeps its own
		/// reference.
		/// </summary>
		public extern virtual IGBAPoint Center
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}

		public extern virtual double Radius
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// The native BSTR is converted by the interop layer into a managed string and then freed.
		/// </summary>
		public extern virtual string AsString
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public extern virtual Guid Clsid
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void SaveTo([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void ResumeFrom([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
	}

	/// <summary>
	/// Implements only IGBAStringWriter, so unlike the other classes here it has no Clsid, SaveTo
	/// or ResumeFrom.
	/// </summary>
	[Guid("e3d7c768-1c5b-4335-9189-338cecc9b1ab"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), ComImport]
	public class _GBAStringWriterClass : IGBAStringWriter
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void IncrementIndent();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void DecrementIndent();

		/// <summary>
		/// The text goes in as a BSTR, so a null managed string is sent as a null BSTR; the bool is
		/// passed by value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void Write([In, MarshalAs(UnmanagedType.BStr)] string bsVal, [In] bool withIndent);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void WriteLine([In, MarshalAs(UnmanagedType.BStr)] string bsVal, [In] bool withIndent);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void Clear();

		/// <summary>
		/// AsString is a method here but a read-only property on the sphere and vector classes; in
		/// all three the BSTR result comes back as a managed string.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual string AsString();
	}

	/// <summary>
	/// Each component has its own setter, and each setter is a separate native call, so updating X,
	/// Y and Z takes three calls.
	/// </summary>
	[ComImport, Guid("7cb71583-5add-462e-ba06-75b9029a9428"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class _GBAVectorClass : IGBAVector, IGBAObject
	{
		public extern virtual double X
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		public extern virtual double Y
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		public extern virtual double Z
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		public extern virtual string AsString
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public extern virtual Guid Clsid
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void SaveTo([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void ResumeFrom([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
	}

	/// <summary>
	/// Has the same Accept pair and persistence members as the size query, with a single BBox
	/// parameter instead of the numeric ones.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("80723a8a-d320-4f62-aa2c-c5873b06b5df"), ClassInterface(ClassInterfaceType.None)]
	public class _GBAWithinBBoxQueryClass : IGBAQuery, IGBAWithinBBoxQuery, IGBAObject
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void Accept([In, MarshalAs(UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);

		/// <summary>
		/// Explicit IGBAQuery.Accept, reached through an IGBAQuery reference; the public Accept
		/// above serves calls made on the class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IGBAQuery.Accept([In, MarshalAs(UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);

		/// <summary>
		/// The box is held as an IGBABBox interface reference and passes across in both directions
		/// as a COM interface pointer.
		/// </summary>
		public extern virtual IGBABBox BBox
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}

		public extern virtual Guid Clsid
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void SaveTo([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void ResumeFrom([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
	}

	/// <summary>
	/// Differs from the box query only in taking an IGBAOBBox through OBBox instead of an IGBABBox.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("7d89c212-2569-45e4-ae18-0f5bcdf918e0"), ClassInterface(ClassInterfaceType.None)]
	public class _GBAWithinOBBoxQueryClass : IGBAQuery, IGBAWithinOBBoxQuery, IGBAObject
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void Accept([In, MarshalAs(UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IGBAQuery.Accept([In, MarshalAs(UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);

		/// <summary>
		/// Both the getter and the setter marshal the oriented box as a COM interface pointer.
		/// </summary>
		public extern virtual IGBAOBBox OBBox
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}

		public extern virtual Guid Clsid
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void SaveTo([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void ResumeFrom([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
	}

	/// <summary>
	/// The Sphere parameter has the IGBASphere type that _GBASphereClass implements, so an instance
	/// of that class can be assigned to it.
	/// </summary>
	[Guid("025100ea-ad89-46e3-b123-bb699259472c"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport]
	public class _GBAWithinSphereQueryClass : IGBAQuery, IGBAWithinSphereQuery, IGBAObject
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void Accept([In, MarshalAs(UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IGBAQuery.Accept([In, MarshalAs(UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);

		/// <summary>
		/// The getter returns the sphere as a wrapped interface pointer, and the setter sends the
		/// caller's sphere in as one.
		/// </summary>
		public extern virtual IGBASphere Sphere
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}

		public extern virtual Guid Clsid
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Each class here that implements IGBAObject declares this same SaveTo and ResumeFrom pair
		/// over the AnsCoreObjects stream interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void SaveTo([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void ResumeFrom([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
	}
}
