/*
 * Declares COM interfaces that are bound through the IUnknown vtable layout. Through them, managed
 * code builds, nests, persists and runs queries over native geometry. Each query interface exposes
 * Accept taking an IGBAQueryVisitor, and that visitor declares one Visit method per query
 * interface, in the manner of a visitor pattern. Composite queries such as Not, Or and parent-body
 * hold child IGBAQuery references, so query trees nest to any depth. Points, vectors and oriented
 * boxes are also COM objects, passed by interface. A factory creates, combines, saves and restores
 * queries through IAnsMultiplatformStream and keeps tolerances keyed by Guid, while an engine
 * executes a query and delivers results through a native function-pointer callback.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.GBACore
{
	/// <summary>IGBAContainsPointQuery Interface</summary>
	/// <remarks>This interface was generated from the type library.</remarks>
	[ComImport]
	[Guid("c0016120-2571-4801-8719-cf00524b24aa")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IGBAContainsPointQuery : IGBAQuery
	{
		/// <summary>
		/// Redeclared from IGBAQuery because a ComImport interface's vtable is built only from its
		/// own declarations, in order. Inherited members must therefore be repeated first, in the
		/// base's order. Dropping or moving this line shifts Point's slots, and calls then land on
		/// the wrong native method.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Accept([In, MarshalAs(UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);
		/// <summary>
		/// Each property takes two consecutive vtable slots, getter then setter. DispId values play
		/// no part in these IUnknown calls, so the get/set order, not the id, must match the native
		/// layout.
		/// </summary>
		[DispId(1)]
		IGBAPoint Point
		{
			// The getter returns a COM interface pointer that the runtime wraps in a managed
			// object; no raw pointer reaches the caller.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}
	}

	/// <summary>IGBANotQuery Interface</summary>
	/// <remarks>This interface was generated from the type library.</remarks>
	[ComImport]
	[Guid("478c1a6a-d61b-4b8c-8f15-09c068d2ede2")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IGBANotQuery : IGBAQuery
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Accept([In, MarshalAs(UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);
		/// <summary>
		/// Holds a child query by reference, so a tree is formed by assigning another IGBAQuery
		/// here, including another composite.
		/// </summary>
		[DispId(1)]
		IGBAQuery Query
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}
	}

	/// <summary>IGBAOBBox Interface</summary>
	/// <remarks>This interface was generated from the type library.</remarks>
	[ComImport]
	[Guid("74fea329-1cea-4e13-8779-2008e2cd5ad3")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IGBAOBBox
	{
		/// <summary>
		/// The box is exchanged as seven separate properties, and this layer links none of them, so
		/// a caller changing the box sets each part itself.
		/// </summary>
		[DispId(1)]
		IGBAPoint Center
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}
		[DispId(2)]
		IGBAVector Vec1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}
		[DispId(3)]
		IGBAVector Vec2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}
		[DispId(4)]
		IGBAVector Vec3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}
		[DispId(5)]
		double Length1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[param: In]
			set;
		}
		[DispId(6)]
		double Length2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			[param: In]
			set;
		}
		[DispId(7)]
		double Length3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			[param: In]
			set;
		}
		/// <summary>
		/// Read-only, so only a getter slot exists. The marshaler copies the native BSTR into a
		/// managed string and frees it, which leaves the caller nothing to release.
		/// </summary>
		[DispId(8)]
		String AsString
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
	}

	/// <summary>IGBAObject Interface</summary>
	/// <remarks>This interface was generated from the type library.</remarks>
	[ComImport]
	[Guid("83a1c7a2-2a8f-412b-848a-74ec5216bb48")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IGBAObject
	{
		/// <summary>
		/// With PreserveSig off, the default for these interfaces, the native HRESULT becomes an
		/// exception and the out-retval Guid becomes this property's value.
		/// </summary>
		[DispId(1)]
		Guid Clsid
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}
		/// <summary>
		/// Writes through the stream interface. A failing HRESULT surfaces as a COMException rather
		/// than as a return code.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SaveTo([In, MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pStream);
		/// <summary>
		/// Reads state into this existing object. By contrast, the factory's ResumeQueryFrom hands
		/// back a query through an out parameter.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ResumeFrom([In, MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pStream);
	}

	/// <summary>IGBAOfEntityTypeQuery Interface</summary>
	/// <remarks>This interface was generated from the type library.</remarks>
	[ComImport]
	[Guid("3b026b73-a1f0-463b-8832-44bd8183612d")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IGBAOfEntityTypeQuery : IGBAQuery
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Accept([In, MarshalAs(UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);
		/// <summary>
		/// The enum crosses the boundary as its underlying integer, so its member values must equal
		/// the native constants.
		/// </summary>
		[DispId(1)]
		QueryableEntityType EntityType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In]
			set;
		}
	}

	/// <summary>IGBAOrQuery Interface</summary>
	/// <remarks>This interface was generated from the type library.</remarks>
	[ComImport]
	[Guid("88579590-f7b4-49ce-8fa1-178e03e35f4b")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IGBAOrQuery : IGBABinaryQuery, IGBAQuery
	{
		/// <summary>
		/// Accept comes first, matching IGBAQuery's slot, and the members below keep the native
		/// order. Listing IGBABinaryQuery as a base adds none of its members to this vtable, so the
		/// members it shares with that base must stay redeclared here in that order.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Accept([In, MarshalAs(UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);
		[DispId(1)]
		IGBAQuery Left
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}
		[DispId(2)]
		IGBAQuery Right
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}
	}

	/// <summary>IGBAOrientedAlongQuery Interface</summary>
	/// <remarks>This interface was generated from the type library.</remarks>
	[ComImport]
	[Guid("695f9115-7f83-4203-b519-e3c1cc73228b")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IGBAOrientedAlongQuery : IGBAQuery
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Accept([In, MarshalAs(UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);
		[DispId(1)]
		IGBAVector Value
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}
		/// <summary>
		/// A per-query double. The factory separately stores a tolerance per Guid through
		/// SetToleranceForQueryType.
		/// </summary>
		[DispId(2)]
		double Tolerance
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[param: In]
			set;
		}
	}

	/// <summary>IGBAParentBodyVerifiesQuery Interface</summary>
	/// <remarks>This interface was generated from the type library.</remarks>
	[ComImport]
	[Guid("643631ed-1dad-4879-8c55-78f4cf1d8ac3")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IGBAParentBodyVerifiesQuery : IGBAQuery
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Accept([In, MarshalAs(UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);
		[DispId(1)]
		IGBAQuery Query
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}
	}

	/// <summary>IGBAPoint Interface</summary>
	/// <remarks>This interface was generated from the type library.</remarks>
	[ComImport]
	[Guid("822d2a6c-c941-4d50-b81f-43f519bac454")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IGBAPoint
	{
		/// <summary>
		/// The coordinates are separate slots, so reading a full point takes three native calls.
		/// </summary>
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
		[DispId(4)]
		String AsString
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
	}

	/// <summary>IGBAProgress Interface</summary>
	/// <remarks>This interface was generated from the type library.</remarks>
	[ComImport]
	[Guid("9ba8907a-679a-4580-9271-9d149c83bf94")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IGBAProgress
	{
		/// <summary>
		/// percent is a plain 32-bit integer, and nothing in the signature limits its range. msg is
		/// marshalled as a BSTR built for the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Report([In] Int32 percent, [In, MarshalAs(UnmanagedType.BStr)] String msg);
	}

	/// <summary>IGBAQuery Interface</summary>
	/// <remarks>This interface was generated from the type library.</remarks>
	[ComImport]
	[Guid("8eb7549c-13c8-4557-88a2-65689ef7990d")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IGBAQuery
	{
		/// <summary>
		/// The one member that every query interface shares. Each derived query interface
		/// redeclares it as its first slot.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Accept([In, MarshalAs(UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);
	}

	/// <summary>IGBAQueryEngine Interface</summary>
	/// <remarks>This interface was generated from the type library.</remarks>
	[ComImport]
	[Guid("c5e75a90-056a-47a0-8f42-3263de37c6c6")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IGBAQueryEngine
	{
		/// <summary>
		/// pUnk is passed as a bare IUnknown, so any COM object can be supplied. The progress sink
		/// can be implemented in managed code and exposed to native code as this interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Initialize([In, MarshalAs(UnmanagedType.IUnknown)] Object pUnk, [In, MarshalAs(UnmanagedType.Interface)] IGBAProgress pProgress);
		/// <summary>
		/// The delegate is marshalled to a native function pointer that stays valid only while the
		/// delegate is reachable. A callback that native code may invoke after Execute returns must
		/// stay referenced by the caller, or the garbage collector can reclaim it.
		/// pResultCallbackArgUnk travels as an untyped IUnknown.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Execute([In, MarshalAs(UnmanagedType.Interface)] IGBAQuery pQuery, [In, MarshalAs(UnmanagedType.FunctionPtr)] QueryResultCallbackDelegate queryResultCallbackDelegate, [In, MarshalAs(UnmanagedType.IUnknown)] Object pResultCallbackArgUnk);
	}

	/// <summary>IGBAQueryFactory Interface</summary>
	/// <remarks>This interface was generated from the type library.</remarks>
	[ComImport]
	[Guid("36b205e3-325e-481d-88e8-34ba74bf7eb8")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IGBAQueryFactory
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Initialize([In, MarshalAs(UnmanagedType.IUnknown)] Object pUnk);
		/// <summary>
		/// SizeParamIndex=0 ties the array's element count to the first argument, so pass
		/// entities.Length there. For example, three entities need iNumQueryableEntities = 3;
		/// otherwise the count and the marshalled array disagree.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IGBAQuery CreateQuery([In] Int32 iNumQueryableEntities, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex=0)] IGBAQueryableEntity[] entities);
		/// <summary>
		/// Uses the same count-then-array convention as CreateQuery, but over existing queries, and
		/// returns a single IGBAQuery.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IGBAQuery CombineQueries([In] Int32 iNumQueries, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex=0)] IGBAQuery[] entities);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SaveQueryTo([In, MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pStream, [In, MarshalAs(UnmanagedType.Interface)] IGBAQuery pVal);
		/// <summary>
		/// The restored query comes back through the out parameter. If the native call fails, the
		/// HRESULT is thrown as an exception instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ResumeQueryFrom([In, MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pStream, [Out, MarshalAs(UnmanagedType.Interface)] out IGBAQuery ppVal);
		/// <summary>
		/// Tolerances are keyed by a Guid named as an interface id. typeof(T).GUID returns the Guid
		/// attribute of any interface declared here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetToleranceForQueryType([In] Guid iid, [In] Double dVal);
		/// <summary>
		/// One of the few methods here that returns a value: the native out-retval double becomes
		/// the return value, and a failing HRESULT is thrown.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		Double GetToleranceForQueryType([In] Guid iid);
	}

	/// <summary>IGBAQueryVisitor Interface</summary>
	/// <remarks>This interface was generated from the type library.</remarks>
	[ComImport]
	[Guid("a0661805-46b3-48c9-97a0-d8702d3b8254")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IGBAQueryVisitor
	{
		/// <summary>
		/// There is one method per query interface, eleven in all, and a managed implementation
		/// must supply every one. Their declaration order is the vtable order, so adding or
		/// reordering members breaks calls made through this interface from native code.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void VisitContainsPointQuery([In, MarshalAs(UnmanagedType.Interface)] IGBAContainsPointQuery pQuery);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void VisitWithinBBoxQuery([In, MarshalAs(UnmanagedType.Interface)] IGBAWithinBBoxQuery pQuery);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void VisitWithinOBBoxQuery([In, MarshalAs(UnmanagedType.Interface)] IGBAWithinOBBoxQuery pQuery);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void VisitWithinSphereQuery([In, MarshalAs(UnmanagedType.Interface)] IGBAWithinSphereQuery pQuery);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void VisitOfEntityTypeQuery([In, MarshalAs(UnmanagedType.Interface)] IGBAOfEntityTypeQuery pQuery);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void VisitSizeIsQuery([In, MarshalAs(UnmanagedType.Interface)] IGBASizeIsQuery pQuery);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void VisitOrientedAlongQuery([In, MarshalAs(UnmanagedType.Interface)] IGBAOrientedAlongQuery pQuery);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void VisitParentBodyVerifiesQuery([In, MarshalAs(UnmanagedType.Interface)] IGBAParentBodyVerifiesQuery pQuery);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void VisitAndQuery([In, MarshalAs(UnmanagedType.Interface)] IGBAAndQuery pQuery);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void VisitOrQuery([In, MarshalAs(UnmanagedType.Interface)] IGBAOrQuery pQuery);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void VisitNotQuery([In, MarshalAs(UnmanagedType.Interface)] IGBANotQuery pQuery);
	}
}
