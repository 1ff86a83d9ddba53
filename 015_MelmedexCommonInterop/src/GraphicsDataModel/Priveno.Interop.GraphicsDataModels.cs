/*
 * Declares COM interfaces through which managed code drives a native scene and scenegraph. A
 * dual-interface scene object handles view extents, window size, clear and foreground colours,
 * edge thickness, light and camera. IUnknown-based interfaces cover fonts and scenegraph nodes,
 * each as a pair: the builder accepts values through write-only setters, and Build returns the
 * matching read-side interface, whose getters mirror those setters. Group builders collect child
 * nodes, attribute builders wrap one child with typed properties, and the instanced line builder
 * takes shared float and uint arrays. A helper interface answers queries over a built node:
 * primitive counts, bounding box, memory size, and a shallow copy that takes a skip tag.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Melmedex.Common.Interop.AnsSharedArrays;
namespace Melmedex.Common.Interop.GraphicsDataModel
{
	/// <summary>
	/// Being dual, the scene can be called through its vtable or late-bound through IDispatch by
	/// DispId. Vtable slots follow the declaration order here after the IDispatch methods, so
	/// inserting or reordering members shifts every later slot. A property's getter and setter
	/// share the property's DispId.
	/// </summary>
	[ComImport() , Guid("69ef1737-4335-4ee9-a35a-320021f8e16e") , InterfaceType(ComInterfaceType.InterfaceIsDual) ]

	public interface  IDSSceneItf
	{
		/// <summary>
		/// The center array is marshaled as a C-style pointer with SizeConst 4, so callers should
		/// pass four doubles. The six bounds go by value as a min/max pair per axis.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall) , DispId(1)]
		void setDimension([MarshalAs(UnmanagedType.LPArray, SizeConst=4)]double[] center, double minX, double maxX, double minY, double maxY, double minZ, double maxZ);

		/// <summary>
		/// The bounds come back through ref arguments, so the six doubles must be initialised
		/// before the call, as C# requires for ref. Center must still have at least four elements.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall) , DispId(2)]
		void getDimension([MarshalAs(UnmanagedType.LPArray, SizeConst=4)]double[] center, ref double minX, ref double maxX, ref double minY, ref double maxY, ref double minZ, ref double maxZ);

		[MethodImpl(MethodImplOptions.InternalCall) , DispId(3)]
		void setWindowSize(int width, int height);

		[MethodImpl(MethodImplOptions.InternalCall) , DispId(4)]
		void getWindowSize(ref int width, ref int height);

		[DispId(5)]
		int clearStyle
		{
			[MethodImpl(MethodImplOptions.InternalCall) , DispId(5)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall) , DispId(5)]
			[param: In]
			set;
		}

		/// <summary>
		/// These colour properties are raw native pointers hidden from IntelliSense by
		/// EditorBrowsable, and this interface does not describe the pointed-to layout.
		/// get_ColorUint and set_ColorUint give a typed way to read and write a colour by
		/// WBColorType.
		/// </summary>
		[DispId(6), EditorBrowsable(EditorBrowsableState.Never)]
		IntPtr clearColor
		{
			[MethodImpl(MethodImplOptions.InternalCall) , DispId(6)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall) , DispId(6)]
			[param: In]
			set;
		}
		[DispId(7), EditorBrowsable(EditorBrowsableState.Never)]
		IntPtr clearColor2
		{
			[MethodImpl(MethodImplOptions.InternalCall) , DispId(7)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall) , DispId(7)]
			[param: In]
			set;
		}
		[DispId(8), EditorBrowsable(EditorBrowsableState.Never)]
		IntPtr foregroundColor
		{
			[MethodImpl(MethodImplOptions.InternalCall) , DispId(8)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall) , DispId(8)]
			[param: In]
			set;
		}
		[DispId(9), EditorBrowsable(EditorBrowsableState.Never)]
		IntPtr dimmedforegroundColor
		{
			[MethodImpl(MethodImplOptions.InternalCall) , DispId(9)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall) , DispId(9)]
			[param: In]
			set;
		}

	  	/// <summary>
	  	/// Light and Camera cross the boundary as IDispatch, so the managed side sees a late-bound
	  	/// object that must be cast or called dynamically. Any object assigned must expose
	  	/// IDispatch.
	  	/// </summary>
	  	[DispId(10)]
		object Light
	  	{
	   		[MethodImpl(MethodImplOptions.InternalCall) , DispId(10)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;

	   		[MethodImpl(MethodImplOptions.InternalCall)][DispId(10)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
	  	}

	  	[DispId(11)]
		object Camera
	  	{
	   		[MethodImpl(MethodImplOptions.InternalCall) , DispId(11)]
            [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;

	   		[MethodImpl(MethodImplOptions.InternalCall) , DispId(11)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
	  	}
		[MethodImpl(MethodImplOptions.InternalCall), DispId(12), EditorBrowsable(EditorBrowsableState.Never)]
        void get_Color(
            [In] WBColorType type);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(12), EditorBrowsable(EditorBrowsableState.Never)]
        void set_Color(
            [In] WBColorType type);

		/// <summary>
		/// Uses the same center-plus-bounds layout as setDimension and getDimension, so the
		/// four-element center rule applies here too.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall) , DispId(13)]
		void setTrueDimension([MarshalAs(UnmanagedType.LPArray, SizeConst=4)]double[] center, double minX, double maxX, double minY, double maxY, double minZ, double maxZ);

		[MethodImpl(MethodImplOptions.InternalCall) , DispId(14)]
		void getTrueDimension([MarshalAs(UnmanagedType.LPArray, SizeConst=4)]double[] center, ref double minX, ref double maxX, ref double minY, ref double maxY, ref double minZ, ref double maxZ);

		[DispId(15)]
		int edgeThickness
		{
			[MethodImpl(MethodImplOptions.InternalCall) , DispId(15)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall) , DispId(15)]
			[param: In]
			set;
		}

		/// <summary>
		/// Read-only; WindowWidth and WindowHeight give each size singly, where getWindowSize needs
		/// two ref variables.
		/// </summary>
		[DispId(16)]
		int WindowWidth
		{
			[MethodImpl(MethodImplOptions.InternalCall) , DispId(16)]
			get;
		}

		[DispId(17)]
		int WindowHeight
		{
			[MethodImpl(MethodImplOptions.InternalCall) , DispId(17)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall) , DispId(18)]
		void setDimensionNoPadding([MarshalAs(UnmanagedType.LPArray, SizeConst=4)]double[] center, double minX, double maxX, double minY, double maxY, double minZ, double maxZ);

		/// <summary>
		/// Sharing DispId 19 lets get_ColorUint and set_ColorUint act through IDispatch as the get
		/// and put accessors of one property indexed by WBColorType. Through the vtable they remain
		/// two separate methods.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
        uint get_ColorUint(
            [In] WBColorType type);

		/// <summary>
		/// The colour travels as a 32-bit unsigned value; this interface does not define how
		/// channels are packed into it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
        void set_ColorUint(
            [In] WBColorType type, 
            [In] uint newVal);
	}
	
	/// <summary>
	/// Members of an IUnknown-based interface bind to vtable slots strictly in declaration order
	/// after QueryInterface, AddRef and Release. A failed HRESULT surfaces as an exception, and a
	/// getter's value is taken from the retval argument. This interface has only getters;
	/// IGraphicsFontBuilder.Build returns this type.
	/// </summary>
	[ComImport() , Guid("8d37b6c5-f7d7-42b2-9909-44b6516cba81"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown) ]

	public interface  IGraphicsFont
	{
	  string Name
	  {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
	  }

	  uint Size
	  {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
	  }
	  
	  GraphicsFontStyle Style
	  {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
	  }
	  
	}
	/// <summary>
	/// The setters are write-only, so values cannot be read back from the builder; they are read
	/// from the IGraphicsFont that Build returns.
	/// </summary>
	[ComImport() , Guid("f0debbec-442a-4dae-a13d-4e4472abc431"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown) ]

	public interface  IGraphicsFontBuilder
	{
	  string Name
	  {
		[MethodImpl(MethodImplOptions.InternalCall)]
		[param: In , MarshalAs(UnmanagedType.BStr)]
		set;
	  }

	  uint Size
	  {
		[MethodImpl(MethodImplOptions.InternalCall)]
		[param: In]
		set;
	  }
	  
	  GraphicsFontStyle Style
	  {
		[MethodImpl(MethodImplOptions.InternalCall)]
		[param: In]
		set;
	  }
	  
	  /// <summary>
	  /// The result is marshaled as an interface pointer, so managed code receives a
	  /// runtime-callable wrapper typed as IGraphicsFont.
	  /// </summary>
	  [MethodImpl(MethodImplOptions.InternalCall)]
	  [return: MarshalAs(UnmanagedType.Interface)]
	  IGraphicsFont Build();
	  
	}

	////////////////////////////////////////////////////////////////////////////////////////
	//  IScenegraphAttributeNode

	[ComImport() , Guid("e90bcfdf-f994-4b49-a8ac-d5b251050241"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown) ]

	public interface  IScenegraphAttributeNode : IScenegraphNode
	{
	  /// <summary>
	  /// The runtime lays out a ComImport interface's slots only from the members declared in it,
	  /// not from those of its base interfaces. GetNodeType is therefore declared here and takes
	  /// this interface's first slot.
	  /// </summary>
	  [MethodImpl(MethodImplOptions.InternalCall)]
	  ScenegraphNodeTypes GetNodeType();
	  string Tag
	  {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
	  }
	  /// <summary>
	  /// Properties are looked up by enum key. Int, float and bool each have their own key type, so
	  /// a key from one enum cannot reach a getter of another type.
	  /// </summary>
	  [MethodImpl(MethodImplOptions.InternalCall)]
	  int get_IntProp([In] ScenegraphIntAttribProps prop);
	  [MethodImpl(MethodImplOptions.InternalCall)]
	  float get_FloatProp([In] ScenegraphFloatAttribProps prop);
	  /// <summary>
	  /// For COM interop, bool marshals by default as VARIANT_BOOL: two bytes, with true as -1, not
	  /// a four-byte Win32 BOOL.
	  /// </summary>
	  [MethodImpl(MethodImplOptions.InternalCall)]
	  bool get_BoolProp([In] ScenegraphBoolAttribProps prop);
	  /// <summary>
	  /// An attribute node holds a single child, unlike the group node's indexed list of children.
	  /// </summary>
	  IScenegraphNode Child
	  {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
	  }
	}

	[ComImport() , Guid("d1495353-f702-4391-90ec-89c53fb094b8"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown) ]

	public interface  IScenegraphAttributeNodeBuilder : IScenegraphNodeBuilder
	{
	  string Tag
	  {
		[MethodImpl(MethodImplOptions.InternalCall)]
		[param: In , MarshalAs(UnmanagedType.BStr)]
		set;
	  }
	  /// <summary>
	  /// The three typed setters take the same enum key types as the getters of
	  /// IScenegraphAttributeNode and pair with them by type.
	  /// </summary>
	  [MethodImpl(MethodImplOptions.InternalCall)]
	  void set_IntProp(
      [In] ScenegraphIntAttribProps prop, [In] Int32 _value
      );
	  [MethodImpl(MethodImplOptions.InternalCall)]
	  void set_FloatProp(
      [In] ScenegraphFloatAttribProps prop, [In] float _value
      );
	  [MethodImpl(MethodImplOptions.InternalCall)]
	  void set_BoolProp(
      [In] ScenegraphBoolAttribProps prop, [In] bool _value
      );
	  /// <summary>
	  /// Takes any IScenegraphNode as an interface pointer, so a group node can be wrapped as the
	  /// one child.
	  /// </summary>
	  IScenegraphNode Child
	  {
		[MethodImpl(MethodImplOptions.InternalCall)]
		[param: In , MarshalAs(UnmanagedType.Interface)]
		set;
	  }
	
	  [MethodImpl(MethodImplOptions.InternalCall)]
	  [return: MarshalAs(UnmanagedType.Interface)]
	  IScenegraphAttributeNode Build();
	}
	////////////////////////////////////////////////////////////////////////////////////////
	//  IScenegraphInstancedLineTessellationNode

	[ComImport() , Guid("d4d2bbdc-9b1f-4712-9220-71731601b640"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown) ]

	public interface  IScenegraphInstancedLineTessellationNode : IScenegraphNode
	{
	  /// <summary>
	  /// As in the attribute node, GetNodeType is redeclared so it holds this interface's first
	  /// vtable slot.
	  /// </summary>
	  [MethodImpl(MethodImplOptions.InternalCall)]
	  ScenegraphNodeTypes GetNodeType();
	  string Tag
	  {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
	  }
	  /// <summary>
	  /// Geometry and per-instance data arrive as shared arrays. Coords and the five Instance
	  /// arrays hold floats, while Indices holds unsigned 32-bit values; this interface does not
	  /// fix the component count per vertex or instance.
	  /// </summary>
	  ISharedFloatArray Coords
      {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
       }
	  ISharedUIntArray Indices
      {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
       }
	  ISharedFloatArray InstancePositions
      {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
       }
	  ISharedFloatArray InstanceOrientations
      {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
       }
	  ISharedFloatArray InstanceScales
      {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
       }
	  ISharedFloatArray InstanceDisps
      {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
       }
	  ISharedFloatArray InstanceResults
      {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
       }
	}

	/// <summary>
	/// The builder receives the shared arrays as interface pointers rather than managed arrays.
	/// They are handed over through the same array interfaces the built node later returns.
	/// </summary>
	[ComImport() , Guid("0a196033-74a7-4a74-968b-1cedf68e40db"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown) ]

	public interface  IScenegraphInstancedLineTessellationNodeBuilder : IScenegraphNodeBuilder
	{
	  string Tag
	  {
		[MethodImpl(MethodImplOptions.InternalCall)]
		[param: In , MarshalAs(UnmanagedType.BStr)]
		set;
	  }
	  ISharedFloatArray Coords
		{
		  [MethodImpl(MethodImplOptions.InternalCall)]
		  [param: In , MarshalAs(UnmanagedType.Interface)]
		  set;
		}
	  ISharedUIntArray Indices
		{
		  [MethodImpl(MethodImplOptions.InternalCall)]
		  [param: In , MarshalAs(UnmanagedType.Interface)]
		  set;
		}
	  ISharedFloatArray InstancePositions
		{
		  [MethodImpl(MethodImplOptions.InternalCall)]
		  [param: In , MarshalAs(UnmanagedType.Interface)]
		  set;
		}
	  ISharedFloatArray InstanceOrientations
		{
		  [MethodImpl(MethodImplOptions.InternalCall)]
		  [param: In , MarshalAs(UnmanagedType.Interface)]
		  set;
		}
	  ISharedFloatArray InstanceScales
		{
		  [MethodImpl(MethodImplOptions.InternalCall)]
		  [param: In , MarshalAs(UnmanagedType.Interface)]
		  set;
		}
	  ISharedFloatArray InstanceDisps
		{
		  [MethodImpl(MethodImplOptions.InternalCall)]
		  [param: In , MarshalAs(UnmanagedType.Interface)]
		  set;
		}
	  ISharedFloatArray InstanceResults
		{
		  [MethodImpl(MethodImplOptions.InternalCall)]
		  [param: In , MarshalAs(UnmanagedType.Interface)]
		  set;
		}
	
	  [MethodImpl(MethodImplOptions.InternalCall)]
	  [return: MarshalAs(UnmanagedType.Interface)]
	  IScenegraphInstancedLineTessellationNode Build();
	}
	////////////////////////////////////////////////////////////////////////////////////////
	//  IScenegraphGroupNode

	[ComImport() , Guid("53a409f1-5d6c-4e64-b5b6-71db9cf5f471"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown) ]

	public interface  IScenegraphGroupNode : IScenegraphNode
	{
	  /// <summary>
	  /// GetNodeType is redeclared for the same slot-layout reason as in the other node interfaces.
	  /// </summary>
	  [MethodImpl(MethodImplOptions.InternalCall)]
	  ScenegraphNodeTypes GetNodeType();
	  string Tag
	  {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
	  }
	  /// <summary>
	  /// Length and the GetChild index are both 64-bit unsigned, so a loop over children can use
	  /// ulong without casts. Before Length is used with int-sized .NET collections, it must be
	  /// narrowed explicitly, for example with checked((int)Length).
	  /// </summary>
	  ulong Length
	  {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
	  }
	  [MethodImpl(MethodImplOptions.InternalCall)]
	  [return: MarshalAs(UnmanagedType.Interface)]
	  IScenegraphNode GetChild([In] UInt64 index);
	}

	[ComImport() , Guid("22528655-22e9-4dfe-a873-18ff0be0a645"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown) ]

	public interface  IScenegraphGroupNodeBuilder : IScenegraphNodeBuilder
	{
	  string Tag
	  {
		[MethodImpl(MethodImplOptions.InternalCall)]
		[param: In , MarshalAs(UnmanagedType.BStr)]
		set;
	  }
	  /// <summary>
	  /// Adds one child per call. Nothing in this builder removes or replaces a child, so its list
	  /// only grows before Build.
	  /// </summary>
	  [MethodImpl(MethodImplOptions.InternalCall)]
	  void AddChild(
      [In , MarshalAs(UnmanagedType.Interface)] IScenegraphNode pNode
      );
	
	  [MethodImpl(MethodImplOptions.InternalCall)]
	  [return: MarshalAs(UnmanagedType.Interface)]
	  IScenegraphGroupNode Build();
	}
	////////////////////////////////////////////////////////////////////////////////////////
	//  ScenegraphHelpers

	[ComImport() , Guid("622a4810-1c63-44d1-9847-f4c56cbb206c"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown) ]

	public interface  IScenegraphHelpers
	{
	  /// <summary>
	  /// The counts arrive as signed 64-bit out values, so the caller needs no initialisation. Any
	  /// IScenegraphNode, from one tessellation node to a whole group, can be passed as the root.
	  /// </summary>
	  [MethodImpl(MethodImplOptions.InternalCall)]
	  void GetScenegraphPrimitivesCount([In , MarshalAs(UnmanagedType.Interface)] IScenegraphNode pNode, out Int64 pPoints, out Int64 pLines, out Int64 pTriangles);
	  /// <summary>
	  /// Bounds come back as floats, while IDSSceneItf.setDimension takes doubles; the floats widen
	  /// implicitly, so minX = 1.5f passes as 1.5. The center still has to be built by the caller
	  /// as a four-element double array.
	  /// </summary>
	  [MethodImpl(MethodImplOptions.InternalCall)]
	  void GetScenegraphBoundingBox([In , MarshalAs(UnmanagedType.Interface)] IScenegraphNode pNode, out float pMinX, out float pMaxX, out float pMinY, out float pMaxY, out float pMinZ, out float pMaxZ);
	  [MethodImpl(MethodImplOptions.InternalCall)]
	  void GetScenegraphMemoryFootprint([In , MarshalAs(UnmanagedType.Interface)] IScenegraphNode pNode, out Int64 pBytes);
	  /// <summary>
	  /// The copy is returned through an out interface pointer rather than a return value. skipTag
	  /// is marshaled as a BSTR, and a null string passes as a null BSTR.
	  /// </summary>
	  [MethodImpl(MethodImplOptions.InternalCall)]
	  void GetScenegraphShallowCopy(
      [In , MarshalAs(UnmanagedType.Interface)] IScenegraphNode pNode, 
      [In , MarshalAs(UnmanagedType.BStr)] string skipTag, 
      [MarshalAs(UnmanagedType.Interface)] out IScenegraphNode ppNode);
	}
	////////////////////////////////////////////////////////////////////////////////////////
}
