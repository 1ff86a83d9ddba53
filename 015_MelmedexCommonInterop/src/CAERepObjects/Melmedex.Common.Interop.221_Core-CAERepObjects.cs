/*
 * Declares three COM coclass wrappers whose members are all extern and marked InternalCall, so the
 * runtime forwards each call to the native COM object instead of running managed code. Creating
 * one of these classes with new makes the runtime create the COM object named by the class's Guid
 * attribute. ClassInterfaceType.None means no class interface is generated, so callers reach the
 * members through the implemented interfaces. The geometry attributes class hands out further
 * interface pointers for parts, bodies, the assembly and a vector of body references.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CAERepObjects
{
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	[global::System.Runtime.InteropServices.Guid("18db8084-2e46-4b01-8976-80ddfe6f9953")]
	[global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class _CAEGeometryAttributesClass : ICAEGeometryAttributes
	{
		/// <summary>
		/// Takes a signed int but returns a uint, the same type that getPartAttributes takes as its
		/// Id.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern uint getPartIdByBodyRefId([In] int Id);

		/// <summary>
		/// The return is marshaled as a COM interface pointer, which the runtime wraps in a runtime
		/// callable wrapper.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ICAEBodyAttributes getBodyAttributes([In] int Id);

		[return: MarshalAs(UnmanagedType.Interface)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ICAEPartAttributes getPartAttributes([In] uint Id);

		/// <summary>
		/// Counts are not cached on the managed side, so each call crosses into the COM object.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int numberOfParts();

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int numberOfBodies();

		[return: MarshalAs(UnmanagedType.Interface)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ICAEAssemblyAttributes getAssemblyAttributes();

		[return: MarshalAs(UnmanagedType.Interface)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ICAEVector getBodyRefs();
	}

	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.Guid("94146CB4-9A0C-4CF5-8D11-0EA28EA008BD")]
	[global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	public class _CAEGeometryClass : ICAEGeometry
	{
		/// <summary>
		/// The DispId on both the property and its getter identifies it for late-bound IDispatch
		/// calls. Only a getter is declared, so the property is read-only from managed code.
		/// </summary>
		[DispId(1)]
		public virtual extern int BodyId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		[DispId(2)]
		public virtual extern int PartId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
		}
	}

	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	[global::System.Runtime.InteropServices.Guid("67fea1ea-4b18-4789-bcef-f26ce3941e3f")]
	[global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class _CAEGeometryRepClass : ICAEGeometryRep
	{
		/// <summary>
		/// Marshaled as IUnknown in both directions, so managed code sees only object, and using a
		/// specific interface needs a cast that goes through QueryInterface.
		/// </summary>
		public virtual extern object PartManager
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IUnknown)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IUnknown)]
			set;
		}

		/// <summary>
		/// Uses uint, the same type that getPartIdByBodyRefId returns.
		/// </summary>
		public virtual extern uint ActiveAssembly
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// Crosses the boundary as a BSTR, which interop converts to and from a managed string on
		/// each get and set.
		/// </summary>
		public virtual extern string Units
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
