/*
 * Declares managed proxies for COM classes of a 3D graphics layer: a light, a scene, a font
 * builder, three scene-graph node builders and a set of scene-graph helpers. Each class is marked
 * ComImport with no class interface, so constructing it activates the COM object registered under
 * its Guid, and the runtime forwards every extern member to the interface the class implements.
 * The light and scene classes carry DispIds for IDispatch binding. The builder classes expose
 * write-only setters plus a Build method that returns the result as an interface pointer, and
 * IScenegraphNode values can be passed into other builders or into the helper methods.
 */
namespace Melmedex.Common.Interop.GraphicsDataModel
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with ClassInterface None means the runtime creates the native object from this
    /// Guid and supplies every extern body. Callers reach members only through global::Melmedex.Common.Interop.DSGStream.IDSLightItf, so this
    /// Guid must stay equal to the registered class id or activation fails.
    /// </summary>
    [Guid("e686b829-eb39-4c0b-ab12-ea375bd7b303"), TypeLibType((short) 2), ClassInterface(ClassInterfaceType.None), ComImport]
    public class _DSLightItfClass : global::Melmedex.Common.Interop.DSGStream.IDSLightItf
    {
        /// <summary>
        /// The getter and setter share DispId 1, which is normal for a COM property: IDispatch
        /// tells the get from the put by invoke kind, not by a separate id.
        /// </summary>
        [DispId(1)]
        public virtual extern int Switch { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [param: In] set; }
        /// <summary>
        /// Only a setter is declared, so managed code can write the intensity but has no way
        /// through this class to read it back.
        /// </summary>
        [DispId(2)]
        public virtual extern float Intensity { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [param: In] set; }
        /// <summary>
        /// Ambient, Diffuse and Specular are plain float get/set pairs with consecutive DispIds 3,
        /// 4 and 5.
        /// </summary>
        [DispId(3)]
        public virtual extern float Ambient { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [param: In] set; }
        [DispId(4)]
        public virtual extern float Diffuse { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] [param: In] set; }
        [DispId(5)]
        public virtual extern float Specular { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] [param: In] set; }
        [DispId(6)]
        public virtual extern int LightType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] [param: In] set; }
        /// <summary>
        /// The colour is exposed as a raw IntPtr and hidden from IntelliSense by EditorBrowsable
        /// Never, so setColor and getColor with three float components are the usable route for
        /// managed callers.
        /// </summary>
        [DispId(7), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern IntPtr Color { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] [param: In] set; }
        /// <summary>
        /// get_Location and set_Location both use DispId 8, which makes them the get and put halves
        /// of one indexed COM property, with index choosing the component.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern float get_Location([In] int index);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_Location([In] int index, [In] float val);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void setColor([In] float red, [In] float green, [In] float blue);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void getColor(ref float red, ref float green, ref float blue);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void setLocation([In] float xyzx, [In] float yy, [In] float zz);
        /// <summary>
        /// Mirrors setLocation, returning the position through three ref floats that the caller
        /// must initialise before passing, since ref requires definite assignment.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void getLocation(ref float xx, ref float yy, ref float zz);
    }

    /// <summary>
    /// Scene proxy with the same ComImport pattern; TypeLibType flag 2 is
    /// TypeLibTypeFlags.FCanCreate, marking the class as creatable from its Guid.
    /// </summary>
    [Guid("b0f590d7-5877-441b-a425-a1ee012295fc"), TypeLibType((short) 2), ClassInterface(ClassInterfaceType.None), ComImport]
    public class _DSSceneItfClass : IDSSceneItf
    {
        /// <summary>
        /// center is marshalled as a C-style array with SizeConst 4, so the native side works with
        /// four doubles; a double array is blittable, so it is pinned and passed by pointer rather
        /// than converted.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void setDimension([MarshalAs(UnmanagedType.LPArray, SizeConst=4)] double[] center, [In] double minX, [In] double maxX, [In] double minY, [In] double maxY, [In] double minZ, [In] double maxZ);
        /// <summary>
        /// Because the pinned center array is passed by pointer, values the native side writes into
        /// it are visible in the caller's array after the call, alongside the six ref extents.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void getDimension([MarshalAs(UnmanagedType.LPArray, SizeConst=4)] double[] center, ref double minX, ref double maxX, ref double minY, ref double maxY, ref double minZ, ref double maxZ);
        /// <summary>
        /// Window size is written here as a pair, while WindowWidth and WindowHeight further down
        /// are read-only, so this is the only write path for the size.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void setWindowSize([In] int width, [In] int height);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void getWindowSize(ref int width, ref int height);
        /// <summary>
        /// clearStyle is an int with no enum type, so its allowed values are not checked on the
        /// managed side.
        /// </summary>
        [DispId(5)]
        public virtual extern int clearStyle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] [param: In] set; }
        /// <summary>
        /// The four colour properties from DispId 6 to 9 are IntPtr values hidden from
        /// IntelliSense; get_ColorUint and set_ColorUint give typed access to colours by
        /// WBColorType.
        /// </summary>
        [DispId(6), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern IntPtr clearColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] [param: In] set; }
        [DispId(7), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern IntPtr clearColor2 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] [param: In] set; }
        [DispId(8), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern IntPtr foregroundColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)] [param: In] set; }
        [DispId(9), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern IntPtr dimmedforegroundColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)] [param: In] set; }
        /// <summary>
        /// Light and Camera are marshalled as IDispatch and typed as object, so callers must cast
        /// the result to the interface they need, and any object assigned must support IDispatch.
        /// </summary>
        [DispId(10)]
        public virtual extern object Light { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(11)]
        public virtual extern object Camera { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        /// <summary>
        /// get_Color and set_Color share DispId 12 as one property accessor pair, are hidden from
        /// IntelliSense, and take only a WBColorType argument with no value going in or out.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void get_Color([In] WBColorType type);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void set_Color([In] WBColorType type);
        /// <summary>
        /// Has the same signature as setDimension, with its own DispId 13, and is paired with
        /// getTrueDimension below.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void setTrueDimension([MarshalAs(UnmanagedType.LPArray, SizeConst=4)] double[] center, [In] double minX, [In] double maxX, [In] double minY, [In] double maxY, [In] double minZ, [In] double maxZ);
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void getTrueDimension([MarshalAs(UnmanagedType.LPArray, SizeConst=4)] double[] center, ref double minX, ref double maxX, ref double minY, ref double maxY, ref double minZ, ref double maxZ);
        /// <summary>
        /// Edge thickness is an int, so any fractional thickness cannot be expressed through this
        /// property.
        /// </summary>
        [DispId(15)]
        public virtual extern int edgeThickness { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)] [param: In] set; }
        /// <summary>
        /// DispIds switch to hex here: 0x10 is 16 and 0x11 is 17, continuing the sequence from 15
        /// and then on through 0x12 = 18 and 0x13 = 19.
        /// </summary>
        [DispId(0x10)]
        public virtual extern int WindowWidth { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10)] get; }
        [DispId(0x11)]
        public virtual extern int WindowHeight { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x11)] get; }
        /// <summary>
        /// Same parameter list as setDimension, including the four-element center array, under its
        /// own DispId 18.
        /// </summary>
        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void setDimensionNoPadding([MarshalAs(UnmanagedType.LPArray, SizeConst=4)] double[] center, [In] double minX, [In] double maxX, [In] double minY, [In] double maxY, [In] double minZ, [In] double maxZ);
        /// <summary>
        /// Unlike the hidden get_Color pair, this DispId 19 pair actually carries the colour value
        /// as a uint for the chosen WBColorType.
        /// </summary>
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern uint get_ColorUint([In] WBColorType type);
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_ColorUint([In] WBColorType type, [In] uint newVal);
        /// <summary>
        /// DispId 20 is written in decimal but follows directly after 0x13 (19), so the numbering
        /// has no gap.
        /// </summary>
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AutoUpdateForegroundColors();
    }

    /// <summary>
    /// Font builder proxy; its members carry no DispIds, so calls bind through the
    /// IGraphicsFontBuilder vtable instead of by dispatch id.
    /// </summary>
    [Guid("0a84b91a-1fd6-46cf-b904-4864fc3398fa"), TypeLibType((short) 2), ClassInterface(ClassInterfaceType.None), ComImport]
    public class _GraphicsFontBuilderClass : IGraphicsFontBuilder
    {
        /// <summary>
        /// The name is marshalled as a BSTR and is write-only, so the builder's current settings
        /// cannot be read back.
        /// </summary>
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Build hands back the created font as a COM interface pointer wrapped in a
        /// runtime-callable wrapper typed as IGraphicsFont.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IGraphicsFont Build();

        /// <summary>
        /// Size is an unsigned int and Style a GraphicsFontStyle value; both are write-only setters
        /// like Name.
        /// </summary>
        public virtual extern uint Size { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        public virtual extern GraphicsFontStyle Style { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
    }

    /// <summary>
    /// Attribute node builder implementing both IScenegraphAttributeNodeBuilder and the base
    /// IScenegraphNodeBuilder, each of which declares a Tag setter.
    /// </summary>
    [Guid("76a2377e-6126-400d-822f-6a9941d5dce1"), TypeLibType((short) 2), ClassInterface(ClassInterfaceType.None), ComImport]
    public class _ScenegraphAttributeNodeBuilderClass : IScenegraphAttributeNodeBuilder, IScenegraphNodeBuilder
    {
        /// <summary>
        /// This public Tag serves IScenegraphAttributeNodeBuilder, while the explicit
        /// IScenegraphNodeBuilder.Tag below fills the base interface's slot, so each interface call
        /// routes to its own vtable entry.
        /// </summary>
        public virtual extern string Tag { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// The three property setters are keyed by separate enums for int, float and bool
        /// attributes, so a property id can only be paired with a value of its own type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_IntProp([In] ScenegraphIntAttribProps prop, [In] int _value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_FloatProp([In] ScenegraphFloatAttribProps prop, [In] float _value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_BoolProp([In] ScenegraphBoolAttribProps prop, [In] bool _value);
        /// <summary>
        /// Returns the node as IScenegraphAttributeNode through an interface pointer marshalled as
        /// a COM interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IScenegraphAttributeNode Build();

        /// <summary>
        /// Child is a single write-only IScenegraphNode slot, unlike the group builder, which
        /// accumulates children through AddChild.
        /// </summary>
        public virtual extern IScenegraphNode Child { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        extern string IScenegraphNodeBuilder.Tag { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }

    /// <summary>
    /// Group node builder with the same dual-interface Tag arrangement as the attribute builder.
    /// </summary>
    [Guid("74a7f1b7-dde4-45b2-9f15-a674e0962b03"), TypeLibType((short) 2), ClassInterface(ClassInterfaceType.None), ComImport]
    public class _ScenegraphGroupNodeBuilderClass : IScenegraphGroupNodeBuilder, IScenegraphNodeBuilder
    {
        public virtual extern string Tag { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Each call passes one IScenegraphNode to the native side as a COM interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddChild([In, MarshalAs(UnmanagedType.Interface)] IScenegraphNode pNode);
        /// <summary>
        /// Capacity reports its value through an out ulong rather than a return value, matching the
        /// COM method shape; Reserve takes a ulong size.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Capacity(out ulong pCap);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Reserve([In] ulong size);
        /// <summary>
        /// Returns the finished group as IScenegraphGroupNode through a COM interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IScenegraphGroupNode Build();

        extern string IScenegraphNodeBuilder.Tag { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }

    /// <summary>
    /// Helper proxy whose methods take any IScenegraphNode and report results only through out
    /// parameters, so no value comes back as a return.
    /// </summary>
    [Guid("88c1410e-62ec-4f25-931f-a2fcc6ee70a4"), TypeLibType((short) 2), ClassInterface(ClassInterfaceType.None), ComImport]
    public class _ScenegraphHelpersClass : IScenegraphHelpers
    {
        /// <summary>
        /// Reports point, line and triangle counts as three separate 64-bit out values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetScenegraphPrimitivesCount([In, MarshalAs(UnmanagedType.Interface)] IScenegraphNode pNode, out long pPoints, out long pLines, out long pTriangles);
        /// <summary>
        /// Bounding box extents come back as floats, whereas the scene's dimension methods use
        /// doubles, so values copied between them are converted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetScenegraphBoundingBox([In, MarshalAs(UnmanagedType.Interface)] IScenegraphNode pNode, out float pMinX, out float pMaxX, out float pMinY, out float pMaxY, out float pMinZ, out float pMaxZ);
        /// <summary>
        /// Memory footprint is returned as a byte count in an out long.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetScenegraphMemoryFootprint([In, MarshalAs(UnmanagedType.Interface)] IScenegraphNode pNode, out long pBytes);
        /// <summary>
        /// skipTag is passed as a BSTR and the copy comes back through an out interface pointer,
        /// leaving the input node as the caller's own reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetScenegraphShallowCopy([In, MarshalAs(UnmanagedType.Interface)] IScenegraphNode pNode, [In, MarshalAs(UnmanagedType.BStr)] string skipTag, [MarshalAs(UnmanagedType.Interface)] out IScenegraphNode ppNode);
    }

    /// <summary>
    /// Builder for instanced line tessellation nodes, again implementing the base
    /// IScenegraphNodeBuilder with an explicit Tag.
    /// </summary>
    [Guid("eb74ae80-ef5c-4dc5-9f0c-f29753eee842"), TypeLibType((short) 2), ClassInterface(ClassInterfaceType.None), ComImport]
    public class _ScenegraphInstancedLineTessellationNodeBuilderClass : IScenegraphInstancedLineTessellationNodeBuilder, IScenegraphNodeBuilder
    {
        public virtual extern string Tag { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IScenegraphInstancedLineTessellationNode Build();

        /// <summary>
        /// Geometry is supplied as shared array interfaces: float coordinates and unsigned int
        /// indices for the base line data.
        /// </summary>
        public virtual extern AnsSharedArrays.ISharedFloatArray Coords { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        public virtual extern AnsSharedArrays.ISharedUIntArray Indices { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// Per-instance data comes as five separate float arrays for positions, orientations,
        /// scales, displacements and results, each set independently before Build.
        /// </summary>
        public virtual extern AnsSharedArrays.ISharedFloatArray InstancePositions { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        public virtual extern AnsSharedArrays.ISharedFloatArray InstanceOrientations { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        public virtual extern AnsSharedArrays.ISharedFloatArray InstanceScales { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        public virtual extern AnsSharedArrays.ISharedFloatArray InstanceDisps { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        public virtual extern AnsSharedArrays.ISharedFloatArray InstanceResults { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        /// <summary>
        /// Explicit implementation of the base interface's Tag, so a caller holding
        /// IScenegraphNodeBuilder reaches the native setter through that interface's own slot.
        /// </summary>
        extern string IScenegraphNodeBuilder.Tag { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }
}
