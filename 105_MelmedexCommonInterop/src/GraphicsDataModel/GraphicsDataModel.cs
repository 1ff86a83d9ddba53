namespace Melmedex.Common.Interop.GraphicsDataModel;

// co-classes

[global::System.Runtime.InteropServices.ComImport]
[global::System.Runtime.InteropServices.ClassInterfaceAttribute(ClassInterfaceType.None)]
[global::System.Runtime.InteropServices.TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
[global::System.Runtime.InteropServices.Guid("2d489dbb-c076-41a6-9daa-fee13ae74907")]
public class _SceneGraphPointCloudNodeClass : ISceneGraphPointCloudNode, ISceneGraphNode
{
    // Returns the type of the current node (see enum SceneGraphNodeTypes).
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern SceneGraphNodeTypes GetNodeType();

    // Returns/sets the shared array of float values holding the point coordinates.
    public virtual extern ISharedFloatArray Coords
    {
        // The getter hands back the native shared array as a COM interface, so changes made
        // through it go to the node's coordinate storage rather than to a managed snapshot.
        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        get;
        // The setter passes the array in as an interface, so the native node holds a reference to
        // the caller's shared array instead of receiving a managed float[] to marshal.
        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)]
        set;
    }

    // Returns/sets the indices in the shared array of float values (Coords) per vertex of each point in the cloud.
    public virtual extern ISharedUIntArray Indices
    {
        // Each index points into Coords, so every value must stay below the number of points
        // stored there or the native side reads past the coordinate data.
        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        get;
        // Replacing Indices without also replacing Coords keeps the old coordinate array, so the
        // two must be kept consistent by the caller.
        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)]
        set;
    }

    // Sets the current node color with red/green/blue and alpha value(each ranging from 0 to 1).
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetColor([In] float red, [In] float green, [In] float blue, [In] float alpha);

    // Returns the current node color with red/green/blue and alpha value(each ranging from 0 to 1).
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetColor(out float red, out float green, out float blue, out float alpha);

    /// <summary>
    /// Explicit implementation of the base interface slot; the COM vtable for ISceneGraphNode needs
    /// its own entry even though the public GetNodeType above has the same signature.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
    extern SceneGraphNodeTypes ISceneGraphNode.GetNodeType();
}

/// <summary>
/// Stream helper that writes a node to a stream or reads one back; it is not itself a scene graph
/// node, so it implements only ISceneGraphStreamHelper.
/// </summary>
[global::System.Runtime.InteropServices.ComImport]
[global::System.Runtime.InteropServices.ClassInterfaceAttribute(ClassInterfaceType.None)]
[global::System.Runtime.InteropServices.TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
[global::System.Runtime.InteropServices.Guid("32f3742c-53ad-42a8-85fe-6109e7b6380d")]
public class _SceneGraphStreamHelperClass : ISceneGraphStreamHelper
{
    /// <summary>
    /// Hidden from IntelliSense but still public, so callers can reach it; the node is passed as an
    /// interface and its concrete type is decided on the native side.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual extern void WriteNodeToStream([In, MarshalAs(UnmanagedType.Interface)] ISceneGraphNode pNode);

    /// <summary>
    /// The returned node comes back as the base interface; callers use GetNodeType to find out
    /// which node interface to cast it to.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual extern ISceneGraphNode ReadNodeFromStream();
}

/// <summary>
/// Transform node that applies a matrix to a single child node; a chain of transforms is built by
/// nesting these through Child.
/// </summary>
[global::System.Runtime.InteropServices.ComImport]
[global::System.Runtime.InteropServices.ClassInterfaceAttribute(ClassInterfaceType.None)]
[global::System.Runtime.InteropServices.TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
[global::System.Runtime.InteropServices.Guid("908b5362-256d-48e3-af98-5b7c5d700d78")]
public class _SceneGraphTransformNodeClass : ISceneGraphTransformNode, ISceneGraphNode
{
    // Returns the type of the current node (see enum SceneGraphNodeTypes).
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern SceneGraphNodeTypes GetNodeType();

    // Returns/sets the transformation matrix.
    public virtual extern idlDSGeMatrix3d Transform
    {
        // The matrix is a value type from idldsgelib, so the getter returns a copy and changing
        // its fields does not change the node until the result is set back.
        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        get;
        // The setter replaces the whole matrix at once.
        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)] [param: In]
        set;
    }

    // Get/set the child scene graph node.
    public virtual extern ISceneGraphNode Child
    {
        // Only one child can be held; to transform several nodes, the child has to be a node that
        // groups them.
        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        get;
        // Setting Child replaces any earlier child, and the node is passed as an interface, so the
        // native side keeps a reference to the same object.
        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)]
        set;
    }

    /// <summary>
    /// Explicit base interface slot so ISceneGraphNode's vtable entry dispatches to the native
    /// implementation.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
    extern SceneGraphNodeTypes ISceneGraphNode.GetNodeType();
}

/// <summary>
/// Triangle mesh node; Coords and Normals are both addressed through the same Indices, three per
/// triangle.
/// </summary>
[global::System.Runtime.InteropServices.ComImport]
[global::System.Runtime.InteropServices.ClassInterfaceAttribute(ClassInterfaceType.None)]
[global::System.Runtime.InteropServices.TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
[global::System.Runtime.InteropServices.Guid("404db08c-6554-4b58-ad05-6cdd60df28f1")]
public class _SceneGraphTriTessellationNodeClass : ISceneGraphTriTessellationNode, ISceneGraphNode
{
    // Returns the type of the current node (see enum SceneGraphNodeTypes).
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern SceneGraphNodeTypes GetNodeType();

    // Returns/sets the triangle vertices coordinates.
    public virtual extern ISharedFloatArray Coords
    {
        // Coordinates come back as the native shared array interface, so edits through it reach
        // the node's own vertex data.
        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        get;
        // The node keeps a reference to the array set here, so it should hold the same vertex
        // count as Normals for the shared Indices to stay valid.
        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)]
        set;
    }

    // Returns/sets the triangle vertices normal vectors.
    public virtual extern ISharedFloatArray Normals
    {
        // The getter returns the native normal array, and its entries line up one to one with the
        // vertices in Coords.
        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        get;
        // Replacing Normals alone leaves Coords and Indices unchanged, so the new array must match
        // their vertex count.
        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)]
        set;
    }

    // Returns/sets the indices in the arrays of float values(Coords, Normals) per vertex of each triangle .
    public virtual extern ISharedUIntArray Indices
    {
        // Read three at a time; 6 indices describe 2 triangles, and a count that is not a multiple
        // of 3 leaves a partial triangle.
        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        get;
        // Each index must stay below the vertex count of both Coords and Normals, since the same
        // value selects from both arrays.
        [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)]
        set;
    }

    // Sets the current node color with red/green/blue and alpha value(each ranging from 0 to 1).
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetColor([In] float red, [In] float green, [In] float blue, [In] float alpha);

    // Returns the current node color with red/green/blue and alpha value(each ranging from 0 to 1).
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetColor(out float red, out float green, out float blue, out float alpha);

    /// <summary>
    /// Explicit base interface slot so ISceneGraphNode's vtable entry dispatches to the native
    /// implementation.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
    extern SceneGraphNodeTypes ISceneGraphNode.GetNodeType();
}
