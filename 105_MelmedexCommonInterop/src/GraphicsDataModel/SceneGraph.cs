/*
 * Declares two creatable COM coclass wrappers for scene graph nodes: a group node whose children
 * are reached by a 64-bit unsigned index, and a line tessellation node that carries float
 * coordinates, unsigned integer indices and an RGBA color. Neither class has managed bodies; every
 * member is an extern InternalCall that the runtime forwards to the COM object created from the
 * class GUID. Both classes implement ISceneGraphNode beside their own interface, so GetNodeType
 * appears twice, once public and once as an explicit ISceneGraphNode member. AddChild takes any
 * ISceneGraphNode, so a group can hold instances of either class.
 */
namespace Melmedex.Common.Interop.GraphicsDataModel
{
    /// <summary>
    /// ComImport with TypeLibType 2 (FCanCreate) lets new create the object through the CLSID in
    /// the Guid attribute, and ClassInterface 0 (None) generates no class interface, so members are
    /// reached through the listed interfaces.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((short)2)]
    [System.Runtime.InteropServices.ClassInterface((short)0)]
    [System.Runtime.InteropServices.Guid("142021c1-dc9d-4e40-8503-d2e84d78e519")]
    public class _SceneGraphGroupNodeClass : Melmedex.Common.Interop.GraphicsDataModel.ISceneGraphGroupNode, Melmedex.Common.Interop.GraphicsDataModel.ISceneGraphNode
    {
         /// <summary>
         /// Reports the node kind as a SceneGraphNodeTypes value; calls made through an
         /// ISceneGraphNode reference bind to the explicit member at the end of the class instead.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         public virtual extern Melmedex.Common.Interop.GraphicsDataModel.SceneGraphNodeTypes GetNodeType();

         /// <summary>
         /// Read-only child count, returned as an unsigned 64-bit value; no setter is declared, so
         /// the count cannot be assigned from managed code.
         /// </summary>
         public virtual extern ulong Length
    		{
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			get;
    		}

         /// <summary>
         /// The result is typed only as ISceneGraphNode; check GetNodeType or cast the reference,
         /// which queries the COM object, before using group or tessellation members on it.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
         public virtual extern Melmedex.Common.Interop.GraphicsDataModel.ISceneGraphNode GetChild([System.Runtime.InteropServices.In] ulong index);

         /// <summary>
         /// The node crosses as a COM interface pointer, so the group receives a reference to the
         /// same object the caller holds, not a managed copy.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         public virtual extern void AddChild([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.GraphicsDataModel.ISceneGraphNode pNode);

         /// <summary>
         /// Children are removed by position; the index is an unsigned 64-bit value, so negative
         /// positions cannot be expressed.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         public virtual extern void RemoveChild([System.Runtime.InteropServices.In] ulong index);

         /// <summary>
         /// Explicit ISceneGraphNode implementation, needed because the class lists that interface
         /// separately and C# must bind its GetNodeType slot to a member.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         extern Melmedex.Common.Interop.GraphicsDataModel.SceneGraphNodeTypes Melmedex.Common.Interop.GraphicsDataModel.ISceneGraphNode.GetNodeType();
    }

    /// <summary>
    /// Same creatable, class-interface-free COM import as the group node, with its own CLSID.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((short)2)]
    [System.Runtime.InteropServices.ClassInterface((short)0)]
    [System.Runtime.InteropServices.Guid("cca6f1bd-083c-4a11-b2ed-d820e0af5394")]
    public class _SceneGraphLineTessellationNodeClass : Melmedex.Common.Interop.GraphicsDataModel.ISceneGraphLineTessellationNode, Melmedex.Common.Interop.GraphicsDataModel.ISceneGraphNode
    {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         public virtual extern Melmedex.Common.Interop.GraphicsDataModel.SceneGraphNodeTypes GetNodeType();

         /// <summary>
         /// Coordinates are held as a shared float array interface; the getter returns an interface
         /// pointer to that array and the setter hands the node a reference to the caller's array
         /// object.
         /// </summary>
         public virtual extern Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray Coords
    		{
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    			get;
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[param: System.Runtime.InteropServices.In]
    			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    			set;
    		}

         /// <summary>
         /// Index data uses the unsigned integer counterpart of Coords, with the same
         /// interface-pointer get and set.
         /// </summary>
         public virtual extern Melmedex.Common.Interop.AnsSharedArrays.ISharedUIntArray Indices
    		{
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    			get;
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[param: System.Runtime.InteropServices.In]
    			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    			set;
    		}

         /// <summary>
         /// Color goes in as four separate floats passed by value, in red, green, blue, alpha
         /// order.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         public virtual extern void SetColor([System.Runtime.InteropServices.In] float red, [System.Runtime.InteropServices.In] float green, [System.Runtime.InteropServices.In] float blue, [System.Runtime.InteropServices.In] float alpha);

         /// <summary>
         /// Out parameters, so the caller needs no initial values; the four channels come back in
         /// the same order SetColor takes them.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         public virtual extern void GetColor(out float red, out float green, out float blue, out float alpha);

         /// <summary>
         /// Explicit ISceneGraphNode implementation for the same reason as on the group node.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         extern Melmedex.Common.Interop.GraphicsDataModel.SceneGraphNodeTypes Melmedex.Common.Interop.GraphicsDataModel.ISceneGraphNode.GetNodeType();
    }
}
