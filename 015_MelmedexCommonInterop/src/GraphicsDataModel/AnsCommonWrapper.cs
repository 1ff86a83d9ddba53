/*
 * Lets managed code create COM scene-graph objects and call them. There are six node builders and
 * one persistence helper. Each class has ComImport and a Guid, so constructing it with new asks
 * COM to create the object registered under that CLSID. Every member is an extern InternalCall
 * that the runtime forwards to that COM object, and no managed fields or logic live here. The
 * builders all work the same way: callers pass data in through write-only properties or setter
 * methods, then call Build to get the finished node as an interface. The helper writes nodes of
 * any kind, typed as IScenegraphNode, to a file path or stream, and reads them back.
 */
namespace Melmedex.Common.Interop.GraphicsDataModel
{

    /// <summary>
    /// ComImport together with Guid makes new of this class create the COM object registered under
    /// this CLSID. ClassInterfaceType.None exposes no class interface, so calls reach the object
    /// only through the implemented interfaces. FCanCreate marks the coclass as creatable. The same
    /// four attributes head every class below.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("9530c003-d423-48ee-8e16-94375c2f0ce0")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class _ScenegraphInstancedTriTessellationNodeBuilderClass : global::Melmedex.Common.Interop.GraphicsDataModel.IScenegraphInstancedTriTessellationNodeBuilder, global::Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNodeBuilder
    {
        /// <summary>
        /// This property is write-only because no getter is declared, so a tag set here can't be
        /// read back through this class. This public setter is the one bound on a reference typed
        /// as the class. A reference typed as IScenegraphNodeBuilder binds the explicit member
        /// further down instead.
        /// </summary>
        public virtual extern string Tag
        {
            // The string crosses to COM as a BSTR, marked In only. The marshaler allocates the
            // BSTR for the call, and nothing flows back into the managed string.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Passes an interface pointer to the shared array object, not a marshaled copy of its
        /// float elements. The managed side checks no length or layout, so any check of the array's
        /// contents can only happen inside the COM object.
        /// </summary>
        public virtual extern global::Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray Coords
        {
            // UnmanagedType.Interface sends the argument as a COM interface pointer of the
            // declared type. This same marshaling is used by every array setter and by the Child
            // setter in this file.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Takes its own ISharedFloatArray, independent of Coords. Nothing in the signature ties
        /// its length to Coords, so any matching of sizes is left to the COM object.
        /// </summary>
        public virtual extern global::Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray Normals
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Indices is the only array setter in this class typed ISharedUIntArray, and every other
        /// one takes ISharedFloatArray. Passing a float array here is therefore a compile-time
        /// error rather than a run-time one.
        /// </summary>
        public virtual extern global::Melmedex.Common.Interop.AnsSharedArrays.ISharedUIntArray Indices
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Each Instance setter (positions, orientations, scales, disps, results) is a separate
        /// write-only call that takes its own ISharedFloatArray. The declarations give no order
        /// among these calls, or relative to Build, beyond what the COM object may enforce.
        /// </summary>
        public virtual extern global::Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray InstancePositions
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Like InstancePositions, this is a plain In interface pointer with no getter, so an array
        /// handed over here can't be fetched back from the builder.
        /// </summary>
        public virtual extern global::Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray InstanceOrientations
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        public virtual extern global::Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray InstanceScales
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// InstanceDisps and InstanceResults are the extra float inputs this builder has beyond
        /// geometry and per-instance placement. Neither is typed differently from the others, so
        /// the compiler can't catch a swapped argument.
        /// </summary>
        public virtual extern global::Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray InstanceDisps
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        public virtual extern global::Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray InstanceResults
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// This explicit implementation of IScenegraphNodeBuilder.Tag is reached only through a
        /// reference of that interface type. All six builders here implement that interface, so
        /// code holding any of them as IScenegraphNodeBuilder can set a tag without knowing the
        /// concrete class.
        /// </summary>
        extern string global::Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNodeBuilder.Tag
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The node comes back as a COM interface pointer, wrapped by the runtime in a runtime
        /// callable wrapper typed IScenegraphInstancedTriTessellationNode. A failing HRESULT from
        /// the COM object surfaces as an exception. What happens for setters never called is
        /// decided by the COM object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Melmedex.Common.Interop.GraphicsDataModel.IScenegraphInstancedTriTessellationNode Build();
    }

    /// <summary>
    /// Same creation attributes and builder pattern as above, but with fewer inputs: a tag, one
    /// float array and one uint array. Build returns IScenegraphLineTessellationNode.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("ce99ed8a-3c46-41c6-9060-47b3d49ed2a8")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class _ScenegraphLineTessellationNodeBuilderClass : global::Melmedex.Common.Interop.GraphicsDataModel.IScenegraphLineTessellationNodeBuilder, global::Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNodeBuilder
    {
        /// <summary>
        /// This setter has no getter, as in every builder here. It applies when the reference is
        /// typed as this class.
        /// </summary>
        public virtual extern string Tag
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Passed as an interface pointer to the shared float array. The element count and layout
        /// are not checked on the managed side.
        /// </summary>
        public virtual extern global::Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray Coords
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Typed ISharedUIntArray, unlike Coords, so the two arrays can't be swapped without a
        /// compile error.
        /// </summary>
        public virtual extern global::Melmedex.Common.Interop.AnsSharedArrays.ISharedUIntArray Indices
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Reached through IScenegraphNodeBuilder only, which lets shared tagging code treat this
        /// builder like the others.
        /// </summary>
        extern string global::Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNodeBuilder.Tag
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Returns the node as IScenegraphLineTessellationNode. COM failures come back as
        /// exceptions rather than as a null return.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Melmedex.Common.Interop.GraphicsDataModel.IScenegraphLineTessellationNode Build();
    }

    /// <summary>
    /// Takes the same inputs as the line builder plus two more float arrays, Disps and Results.
    /// Build returns IScenegraphLineTessellationResultNode.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("3a81dca6-f9b2-41b8-985d-0f41f93a2be6")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class _ScenegraphLineTessellationResultNodeBuilderClass : global::Melmedex.Common.Interop.GraphicsDataModel.IScenegraphLineTessellationResultNodeBuilder, global::Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNodeBuilder
    {
        public virtual extern string Tag
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// This setter and Indices are declared exactly as in the line builder, so code filling one
        /// builder's geometry can be reused for this one.
        /// </summary>
        public virtual extern global::Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray Coords
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        public virtual extern global::Melmedex.Common.Interop.AnsSharedArrays.ISharedUIntArray Indices
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Disps is an extra write-only float array that the plain line builder lacks. Nothing in
        /// its declaration links its size to Coords.
        /// </summary>
        public virtual extern global::Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray Disps
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Results is another float array. It has the same type as Disps and Coords, so argument
        /// mix-ups among the three compile without error.
        /// </summary>
        public virtual extern global::Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray Results
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Explicit IScenegraphNodeBuilder.Tag, used when the builder is held through that common
        /// interface.
        /// </summary>
        extern string global::Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNodeBuilder.Tag
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Returns IScenegraphLineTessellationResultNode through COM. A failing HRESULT becomes an
        /// exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Melmedex.Common.Interop.GraphicsDataModel.IScenegraphLineTessellationResultNode Build();
    }

    /// <summary>
    /// Unlike the array-based builders, this one takes a resize style, a child node and three-point
    /// and three-vector sets through methods. It can also start from an existing node through
    /// CopyBase.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("ed1f3552-7ba5-4f06-9169-0e1418065300")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class _ScenegraphMeshOrientedTransformNodeBuilderClass : global::Melmedex.Common.Interop.GraphicsDataModel.IScenegraphMeshOrientedTransformNodeBuilder, global::Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNodeBuilder
    {
        public virtual extern string Tag
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Marked In with no MarshalAs, so the enum value crosses with default marshaling as its
        /// underlying integer. Any value, including one not named in the enum, is passed on as is.
        /// </summary>
        public virtual extern global::Melmedex.Common.Interop.GraphicsDataModel.MeshOrientedTransformResizeStyle ResizeStyle
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Takes any IScenegraphNode as an interface pointer. The type allows a node from any
        /// source, not only one made by these builders.
        /// </summary>
        public virtual extern global::Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNode Child
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Explicit IScenegraphNodeBuilder.Tag. It is the only builder-level member this class
        /// shares with the array builders.
        /// </summary>
        extern string global::Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNodeBuilder.Tag
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Takes an IScenegraphMeshOrientedTransformNode, the same type this class's Build returns,
        /// so a node from an earlier Build can be passed back in. The parameter is named _base
        /// because base is a C# keyword.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CopyBase([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.GraphicsDataModel.IScenegraphMeshOrientedTransformNode _base);

        /// <summary>
        /// All three points go over in one call, In only. The compiler can't catch a swapped
        /// argument, because node1, node2 and orientationNode share one type.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetMeshLocation([global::System.Runtime.InteropServices.In] global::Melmedex.Common.Interop.idldsgelib.idlDSGePoint3df node1, [global::System.Runtime.InteropServices.In] global::Melmedex.Common.Interop.idldsgelib.idlDSGePoint3df node2, [global::System.Runtime.InteropServices.In] global::Melmedex.Common.Interop.idldsgelib.idlDSGePoint3df orientationNode);

        /// <summary>
        /// Takes three vectors in the same positions as SetMeshLocation's three points: disp1
        /// matches node1, disp2 matches node2, and orientationDisp matches orientationNode. The
        /// shared type again means the compiler won't flag a swap.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetMeshDisplacement([global::System.Runtime.InteropServices.In] global::Melmedex.Common.Interop.idldsgelib.idlDSGeVector3df disp1, [global::System.Runtime.InteropServices.In] global::Melmedex.Common.Interop.idldsgelib.idlDSGeVector3df disp2, [global::System.Runtime.InteropServices.In] global::Melmedex.Common.Interop.idldsgelib.idlDSGeVector3df orientationDisp);

        /// <summary>
        /// Returns the finished IScenegraphMeshOrientedTransformNode. That value can be handed to
        /// CopyBase of another builder or to the Child setter, which accepts any IScenegraphNode.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Melmedex.Common.Interop.GraphicsDataModel.IScenegraphMeshOrientedTransformNode Build();
    }

    /// <summary>
    /// Implements only IScenegraphPersistenceHelper, not IScenegraphNodeBuilder, so it has no Tag
    /// and no Build. It handles nodes of any kind typed as IScenegraphNode.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("32f3742c-53ad-42a8-85fe-6109e7b6380d")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class _ScenegraphPersistenceHelperClass : global::Melmedex.Common.Interop.GraphicsDataModel.IScenegraphPersistenceHelper
    {
        /// <summary>
        /// EditorBrowsable Never hides this method and ReadNodeFromStream from IntelliSense, but
        /// both stay callable. Neither method takes a stream in its signature.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void WriteNodeToStream([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNode pNode);

        /// <summary>
        /// Returns the node typed only as IScenegraphNode. Failures from the COM side surface as
        /// exceptions.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNode ReadNodeFromStream();

        /// <summary>
        /// The path goes over as a BSTR, followed by the node as an interface pointer. The managed
        /// side performs no checks on the path or the node.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void WriteNodeToFile([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFilePath, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNode pNode);

        /// <summary>
        /// The result is typed only as IScenegraphNode. Reaching a specific node interface needs a
        /// cast, which the runtime serves with QueryInterface on the COM object and which fails if
        /// that object doesn't support the interface.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNode ReadNodeFromFile([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFilePath);
    }

    /// <summary>
    /// Takes the same inputs as the line builder (a tag, Coords and Indices), but Build returns
    /// IScenegraphPointCloudNode.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("7a631351-8fb0-4d52-ac89-6eb963dc4bdc")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class _ScenegraphPointCloudNodeBuilderClass : global::Melmedex.Common.Interop.GraphicsDataModel.IScenegraphPointCloudNodeBuilder, global::Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNodeBuilder
    {
        public virtual extern string Tag
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Passed as a shared float array interface pointer. The element layout is not checked
        /// here.
        /// </summary>
        public virtual extern global::Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray Coords
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// The uint-typed input, distinct from Coords at compile time.
        /// </summary>
        public virtual extern global::Melmedex.Common.Interop.AnsSharedArrays.ISharedUIntArray Indices
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        extern string global::Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNodeBuilder.Tag
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Returns IScenegraphPointCloudNode through COM. A failing HRESULT becomes an exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Melmedex.Common.Interop.GraphicsDataModel.IScenegraphPointCloudNode Build();
    }

    /// <summary>
    /// Matches the line result builder's input set (Coords, Indices, Disps and Results), with Build
    /// returning IScenegraphPointCloudResultNode.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("16a0e601-c36f-4ad0-86a7-7843313d0211")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class _ScenegraphPointCloudResultNodeBuilderClass : global::Melmedex.Common.Interop.GraphicsDataModel.IScenegraphPointCloudResultNodeBuilder, global::Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNodeBuilder
    {
        public virtual extern string Tag
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        public virtual extern global::Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray Coords
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        public virtual extern global::Melmedex.Common.Interop.AnsSharedArrays.ISharedUIntArray Indices
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Disps and Results are extra float arrays beyond the plain point cloud builder. They
        /// share one type, so the compiler doesn't catch a swap.
        /// </summary>
        public virtual extern global::Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray Disps
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        public virtual extern global::Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray Results
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Explicit IScenegraphNodeBuilder.Tag, reached only through that common builder interface.
        /// </summary>
        extern string global::Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNodeBuilder.Tag
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Returns IScenegraphPointCloudResultNode, marshaled back as an interface pointer. Errors
        /// come back as exceptions.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Melmedex.Common.Interop.GraphicsDataModel.IScenegraphPointCloudResultNode Build();
    }
}
