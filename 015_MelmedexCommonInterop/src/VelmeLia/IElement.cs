/*
 * Declares the managed view of a COM element object, so .NET code can read its node count,
 * topology values, id, owning mesh, attributes and nodes. The interface is dual, so each member
 * can be reached through the vtable and also, by its DispId number, through IDispatch. Elements
 * come from IElementCollection and from mesh calls such as IIndependentMesh.get_ElementEZ. Each
 * element hands out its own INodeCollection and IAttributeCollection.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.VelmeLia
{
	/// <summary>
	/// The Guid must equal the interface id the COM server uses. ComImport makes the runtime treat
	/// this as a foreign interface whose vtable slots follow declaration order, so reordering or
	/// inserting members shifts every later call.
	/// </summary>
	[Guid("338a8076-58d0-4b27-8f31-90db19b49ed2")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IElement
	{
		[DispId(1)]
		int NumNodes { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)] get; }

		[DispId(2)]
		int TopologyType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)] get; }

		[DispId(3)]
		int TopologyId { [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)] get; }

		/// <summary>
		/// Both values come back through out parameters instead of a return value, and they can
		/// only be read after the call returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void GetTopologyId(out int peType, out int piId);

		[DispId(5)]
		int Id { [MethodImpl(MethodImplOptions.InternalCall)][DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(5)] [param: In] set; }

		/// <summary>
		/// Marshalled as IDispatch, so the getter yields a plain object wrapper that callers cast
		/// to the interface they need. The setter needs an argument that exposes IDispatch.
		/// </summary>
		[DispId(6)]
		object Mesh {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		/// <summary>
		/// The getter and setter of one indexed property are written as two methods, because C#
		/// interfaces cannot declare properties with arguments. They share DispId 7, and IDispatch
		/// tells them apart by the invoke kind (property get versus put).
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		void set_Attribute([In] int id, [In] [MarshalAs(UnmanagedType.Interface)] IAttribute piAttribute);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAttribute get_Attribute([In] int id);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAttribute get_AttributeByDescription([In] [MarshalAs(UnmanagedType.BStr)] string szDescription);

		[DispId(9)]
		IAttributeCollection Attributes { [MethodImpl(MethodImplOptions.InternalCall)][DispId(9)][return: MarshalAs(UnmanagedType.Interface)] get; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		void RemoveAttribute([In] int id);

		[DispId(11)]
		INodeCollection Nodes { [MethodImpl(MethodImplOptions.InternalCall)][DispId(11)][return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(12)]
		int Type { [MethodImpl(MethodImplOptions.InternalCall)][DispId(12)] get; }

		[DispId(13)]
		int AttachedVolElemId { [MethodImpl(MethodImplOptions.InternalCall)][DispId(13)] get; }
	}
}
