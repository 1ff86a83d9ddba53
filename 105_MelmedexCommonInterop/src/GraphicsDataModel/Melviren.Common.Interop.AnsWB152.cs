/*
 * Declares IUnknown-based COM interfaces for a tree of scene nodes. A base node reports its kind
 * as a SceneGraphNodeTypes value. A group node holds an indexed child list, and a transform node
 * holds one child under a matrix. Line, point-cloud and triangle nodes expose coordinate, index
 * and, for triangles, normal arrays, plus an RGBA color. A separate helper writes a node to a
 * stream and reads one back. A caller holding the base interface can read GetNodeType and then
 * cast to the derived interface, which the runtime performs as a QueryInterface. Because the
 * interfaces are vtable-only, declaration order alone fixes each member's slot.
 */
using System;
using Melmedex.Common.Interop.AnsSharedArrays;
using Melmedex.Common.Interop.idldsgelib;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
	/// <summary>
	/// Group node that holds an ordered list of children addressed by a 64-bit unsigned index, with
	/// Length giving the count.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	[global::System.Runtime.InteropServices.Guid("53A409F1-5D6C-4E64-B5B6-71DB9CF5F471")]
	public interface ISceneGraphGroupNode : ISceneGraphNode
	{
		/// <summary>
		/// C# interface inheritance does not carry COM vtable slots, so the base GetNodeType is
		/// redeclared first to occupy the slot right after IUnknown; it must stay first here and in
		/// every derived interface.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		SceneGraphNodeTypes GetNodeType();

		/// <summary>
		/// Typed ulong to match the index taken by GetChild and RemoveChild, so loops with an int
		/// counter need an explicit cast.
		/// </summary>
		ulong Length
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Returns the child as the base interface; read its GetNodeType and cast it to reach
		/// type-specific members.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		ISceneGraphNode GetChild([global::System.Runtime.InteropServices.In] ulong index);

		/// <summary>
		/// Adds by node reference, whereas RemoveChild takes a position, so removing a known node
		/// first means finding its index through Length and GetChild.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void AddChild([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ISceneGraphNode pNode);

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void RemoveChild([global::System.Runtime.InteropServices.In] ulong index);
	}
	/// <summary>
	/// Line geometry node: Coords and Indices carry the vertex data as COM array interfaces rather
	/// than managed arrays, and one RGBA color is set on the node.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	[global::System.Runtime.InteropServices.Guid("C435269C-9580-4761-A1DC-A0B992226576")]
	public interface ISceneGraphLineTessellationNode : ISceneGraphNode
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		SceneGraphNodeTypes GetNodeType();

		/// <summary>
		/// Each property occupies a get slot and then a set slot, in declaration order, so Coords
		/// takes the two slots after GetNodeType.
		/// </summary>
		ISharedFloatArray Coords
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			set;
		}

		ISharedUIntArray Indices
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			set;
		}

		/// <summary>
		/// Color travels as four separate floats in red, green, blue, alpha order, and GetColor
		/// returns them in the same order through out parameters.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetColor([global::System.Runtime.InteropServices.In] float red, [global::System.Runtime.InteropServices.In] float green, [global::System.Runtime.InteropServices.In] float blue, [global::System.Runtime.InteropServices.In] float alpha);

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void GetColor(out float red, out float green, out float blue, out float alpha);
	}
	/// <summary>
	/// Root interface of every node interface here; it only reports the node's kind, and the
	/// derived interfaces are reached from it by casting, which performs QueryInterface on the
	/// native object.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	[global::System.Runtime.InteropServices.Guid("7A5806E4-7199-4187-9EE8-73CD48DC6E51")]
	public interface ISceneGraphNode
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		SceneGraphNodeTypes GetNodeType();
	}
	/// <summary>
	/// Point cloud node with the same member layout as the line node (Coords, Indices, SetColor,
	/// GetColor) but a distinct Guid, so each must be queried separately.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	[global::System.Runtime.InteropServices.Guid("F0EADDC4-2C5C-4840-86F3-E1E9A891548F")]
	public interface ISceneGraphPointCloudNode : ISceneGraphNode
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		SceneGraphNodeTypes GetNodeType();

		ISharedFloatArray Coords
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			set;
		}

		ISharedUIntArray Indices
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			set;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetColor([global::System.Runtime.InteropServices.In] float red, [global::System.Runtime.InteropServices.In] float green, [global::System.Runtime.InteropServices.In] float blue, [global::System.Runtime.InteropServices.In] float alpha);

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void GetColor(out float red, out float green, out float blue, out float alpha);
	}
	/// <summary>
	/// Not a node itself; it moves nodes through a stream that neither method names, and both of
	/// its members are hidden from IntelliSense.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	[global::System.Runtime.InteropServices.Guid("6B2C2E89-F5A3-408A-BF2A-270A447B504A")]
	public interface ISceneGraphStreamHelper
	{
		/// <summary>
		/// Takes any node through the base interface, so a group or transform node is passed the
		/// same way as a geometry node.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void WriteNodeToStream([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ISceneGraphNode pNode);

		/// <summary>
		/// Returns the base interface, so call GetNodeType on the result before casting, because
		/// the signature does not say which kind comes back.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		ISceneGraphNode ReadNodeFromStream();
	}
	/// <summary>
	/// Transform node that holds a single Child under a matrix, unlike the group node's indexed
	/// list.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	[global::System.Runtime.InteropServices.Guid("08B3F60D-D455-4D5F-AF50-A5C5847F0193")]
	public interface ISceneGraphTransformNode : ISceneGraphNode
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		SceneGraphNodeTypes GetNodeType();

		idlDSGeMatrix3d Transform
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// There is only one child slot; to place several nodes under one transform, point Child at
		/// a group node that holds them.
		/// </summary>
		ISceneGraphNode Child
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			set;
		}
	}
	/// <summary>
	/// Triangle geometry node that adds a Normals array between Coords and Indices, so its vtable
	/// differs from the line and point cloud nodes from the second property onward.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	[global::System.Runtime.InteropServices.Guid("0D945F54-AF71-4D94-A23A-10501CF98092")]
	public interface ISceneGraphTriTessellationNode : ISceneGraphNode
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		SceneGraphNodeTypes GetNodeType();

		ISharedFloatArray Coords
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			set;
		}

		/// <summary>
		/// Uses the same float array interface as Coords; this property must stay between Coords
		/// and Indices to keep the slot order.
		/// </summary>
		ISharedFloatArray Normals
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			set;
		}

		ISharedUIntArray Indices
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			set;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetColor([global::System.Runtime.InteropServices.In] float red, [global::System.Runtime.InteropServices.In] float green, [global::System.Runtime.InteropServices.In] float blue, [global::System.Runtime.InteropServices.In] float alpha);

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void GetColor(out float red, out float green, out float blue, out float alpha);
	}
	/// <summary>
	/// Kinds reported by GetNodeType and marshaled as their int value, with Unknown at -1 and the
	/// rest counting up from 0, so enumSceneGraphTriTessellation is 4.
	/// </summary>
	public enum SceneGraphNodeTypes
	{
		enumSceneGraphUnknown = -1,
		enumSceneGraphGroup,
		enumSceneGraphTransform,
		enumSceneGraphPointCloud,
		enumSceneGraphLineTessellation,
		enumSceneGraphTriTessellation
	}
}
