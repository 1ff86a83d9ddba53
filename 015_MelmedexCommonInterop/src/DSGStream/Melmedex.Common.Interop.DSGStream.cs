/*
 * Declares the COM interop contracts for a native graphics library. `_DSGStreamItfClass` is a
 * creatable COM class whose `IDSGStreamItf` methods hand back light, material, viewport, camera,
 * scene and 3D stream objects as runtime callable wrappers. `_ZipFileBuilderClass` exposes
 * `IZipFileBuilder`, which takes file and directory paths and then writes output under a name
 * given to `Zip`. The enums and `ScenegraphResultLegendInfo` carry fixed integers and raw pointers
 * across the same boundary. The runtime dispatches every call through native slots, so declaration
 * order, signatures and enum values must match the native side; the compiler cannot catch a
 * mismatch, which only shows when a call runs.
 */
namespace Melmedex.Common.Interop.DSGStream
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    
    
    /// <summary>
    /// ComImport with this GUID as the IID makes a cast query the native object for exactly this
    /// interface. Because the interface is IUnknown-based, its slots start right after IUnknown's
    /// three methods and map to the methods below by declaration order, so reordering them breaks
    /// every later call.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("F82F7E2C-0C88-49E0-91AB-F1FD9496FD30")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSGStreamItf
    {
        
        /// <summary>
        /// These void methods have no PreserveSig, so the HRESULT is hidden: a failure code is
        /// thrown as an exception and the out parameter is left unset. On success the returned
        /// interface pointer is wrapped in a runtime callable wrapper that holds a reference until
        /// it is released or collected.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void createStream3D([MarshalAs(UnmanagedType.Interface)] out IDSGStream3DItf ppStream3D);
        
        /// <summary>
        /// The out type is declared in the GraphicsDataModel namespace, so that interface
        /// definition must also agree with the native one.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void createCamera([MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.GraphicsDataModel.IDSCameraItf ppCamera);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void createLight([MarshalAs(UnmanagedType.Interface)] out IDSLightItf ppLight);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void createScene([MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.GraphicsDataModel.IDSSceneItf ppScene);
        
        /// <summary>
        /// No out parameter is declared, so this signature gives the caller nothing back beyond
        /// success or an exception.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void createContourTessellator();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void createMaterial([MarshalAs(UnmanagedType.Interface)] out IDSMaterialItf ppMaterial);
        
        /// <summary>
        /// The string is marshaled as a BSTR allocated for the call and freed by the marshaler
        /// afterwards; passing null sends a null BSTR.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void LogoBitmap(
                    [In()] int position, 
                    [In()] [MarshalAs(UnmanagedType.BStr)] string bsFile);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void createViewport([MarshalAs(UnmanagedType.Interface)] out IDSViewportItf ppViewport);
    }

    /// <summary>
    /// As a dual interface its slots follow IDispatch's methods, so vtable calls still depend on
    /// declaration order. The DispId values serve late-bound callers, and both must stay in step
    /// with the native type library.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("D85CB903-8264-445E-BD5F-BD159F17BB21")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IDSLightItf
    {
        
        /// <summary>
        /// A property's get and set each take their own slot, in the order declared, so adding or
        /// dropping an accessor shifts every later slot.
        /// </summary>
        [DispId(1)]
        int Switch
        {
            [DispId(1)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Only a setter is declared, so intensity cannot be read back through this interface;
        /// callers who need it must keep their own copy.
        /// </summary>
        [DispId(2)]
        float Intensity
        {
            [DispId(2)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(3)]
        float Ambient
        {
            [DispId(3)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(3)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(4)]
        float Diffuse
        {
            [DispId(4)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(4)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(5)]
        float Specular
        {
            [DispId(5)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(5)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(6)]
        int LightType
        {
            [DispId(6)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(6)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Hidden from IntelliSense because it exchanges a raw pointer; setColor and getColor below
        /// take the color as three floats instead.
        /// </summary>
        [DispId(7)]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        IntPtr Color
        {
            [DispId(7)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(7)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// get_Location and set_Location share DispId 8 because they are the two accessors of one
        /// indexed property, written as plain methods since C# cannot declare indexed properties;
        /// the index selects which element is read or written.
        /// </summary>
        [DispId(8)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        float get_Location(
                    [In()] int index);
        
        [DispId(8)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void set_Location(
                    [In()] int index, 
                    [In()] float val);
        
        /// <summary>
        /// The parameters have no In attribute, but float is blittable and passed by value, so the
        /// effect is the same.
        /// </summary>
        [DispId(9)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setColor(
                    float red, 
                    float green, 
                    float blue);
        
        /// <summary>
        /// The ref parameters are passed by address and the native side writes the three components
        /// back; C# requires the caller to initialise them before the call.
        /// </summary>
        [DispId(10)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getColor(
                    ref float red, 
                    ref float green, 
                    ref float blue);
        
        /// <summary>
        /// Arguments are matched by position, not name, so the first parameter's name xyzx has no
        /// effect on marshaling.
        /// </summary>
        [DispId(11)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setLocation(
                    float xyzx, 
                    float yy, 
                    float zz);
        
        [DispId(12)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getLocation(
                    ref float xx, 
                    ref float yy, 
                    ref float zz);
    }

    /// <summary>
    /// Dual interface like IDSLightItf; each property here is a get/set pair taking two consecutive
    /// slots in declaration order.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("66501D2D-6BB3-4FE0-8DB3-9EFC456C8B8F")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IDSMaterialItf
    {
        
        [DispId(1)]
        float Glow
        {
            [DispId(1)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(2)]
        float Shininess
        {
            [DispId(2)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(2)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(3)]
        float Transparency
        {
            [DispId(3)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(3)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Raw pointer exchange hidden from IntelliSense; unlike IDSLightItf, this interface
        /// declares no typed color methods.
        /// </summary>
        [DispId(4)]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        IntPtr Color
        {
            [DispId(4)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(4)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(5)]
        float Specularity
        {
            [DispId(5)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(5)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// In a COM interface method a C# bool marshals as VARIANT_BOOL by default, where true is
        /// -1 and false is 0, so the native property must use that type.
        /// </summary>
        [DispId(6)]
        bool LightingPropertiesEnabled
        {
            [DispId(6)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(6)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
    }

    /// <summary>
    /// Although DispId attributes are present, this interface is IUnknown-based, so calls go only
    /// through vtable slots in declaration order and the DispIds do not affect them; all three
    /// members are read-only.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("8B01B6C9-1B39-4275-8547-2BB1A234CD6B")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSTextureItf
    {
        
        [DispId(1)]
        int Dimension
        {
            [DispId(1)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(2)]
        int NumChannels
        {
            [DispId(2)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Written as a method because it takes an argument; dimensionIdx is not range-checked
        /// here, and a failure HRESULT from the native side surfaces as an exception.
        /// </summary>
        [DispId(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int get_DimensionSize(
                    [In()] int dimensionIdx);
    }

    /// <summary>
    /// Dual interface; each property takes one slot per declared accessor, in declaration order, so
    /// read-only and set-only members take a single slot.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("5ACEB4DD-8CA5-4311-9BF3-7A80E02E1A2A")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IDSViewportItf
    {
        
        [DispId(1)]
        int ViewLocX
        {
            [DispId(1)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(2)]
        int ViewLocY
        {
            [DispId(2)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(2)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(3)]
        int ViewWidth
        {
            [DispId(3)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(3)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(4)]
        int ViewHeight
        {
            [DispId(4)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(4)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// set_WinOnOff is declared before get_WinOnOff, the reverse of the property pattern above,
        /// and both share DispId 5 as accessors of one indexed property keyed by wndo. Their slot
        /// order must match the native one, so they must not be swapped.
        /// </summary>
        [DispId(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void set_WinOnOff(
                    [In()] int wndo, 
                    [In()] int ncon);
        
        [DispId(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int get_WinOnOff([In()] int wndo);
        
        [DispId(6)]
        double ZoomFactor
        {
            [DispId(6)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(6)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(7)]
        int currMagWin
        {
            [DispId(7)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(7)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(8)]
        int Mag_GlobalOnOff
        {
            [DispId(8)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(8)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(9)]
        int Num_Mag_Windows
        {
            [DispId(9)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(10)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void DeleteMagWin([In()] int idWin);
        
        [DispId(11)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ResetMagWin();
        
        /// <summary>
        /// Set-only: callers cannot read back the value they wrote.
        /// </summary>
        [DispId(12)]
        int MagScaling
        {
            [DispId(12)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Set-only and typed as object. The value is marshaled as an IDispatch pointer, so the
        /// object passed must expose IDispatch, as a COM object or a COM-visible managed class
        /// does; otherwise marshaling throws before the native call is made.
        /// </summary>
        [DispId(13)]
        object MagScene
        {
            [DispId(13)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        [DispId(14)]
        int Mag_DynaSizeOnOff
        {
            [DispId(14)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
    }
	
	/// <summary>
	/// IUnknown-based with a single Clear slot. A caller reaches it by casting an existing COM
	/// object, which triggers QueryInterface for this GUID and throws InvalidCastException if the
	/// object does not support it.
	/// </summary>
	[ComImportAttribute()]
    [GuidAttribute("28A5879E-2C96-4E4C-98EC-AA4F46A8C35E")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVAOCachedScenegraph
    {     
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Clear();
    }

    /// <summary>
    /// ComImport on a class makes new _DSGStreamItfClass() call CoCreateInstance with this GUID as
    /// the CLSID, so the native class must be registered or construction throws a COMException.
    /// ClassInterfaceType.None means the object is reached only through IDSGStreamItf.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("A396807B-BFD2-4014-99A4-A401FD8527B6")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    public class _DSGStreamItfClass : IDSGStreamItf
    {
        
        /// <summary>
        /// The runtime supplies these extern virtual bodies by forwarding to the IDSGStreamItf
        /// slots; each signature must match its interface member exactly, with the same marshaling
        /// attributes.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void createStream3D([MarshalAs(UnmanagedType.Interface)] out IDSGStream3DItf ppStream3D);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void createCamera([MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.GraphicsDataModel.IDSCameraItf ppCamera);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void createLight([MarshalAs(UnmanagedType.Interface)] out IDSLightItf ppLight);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void createScene([MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.GraphicsDataModel.IDSSceneItf ppScene);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void createContourTessellator();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void createMaterial([MarshalAs(UnmanagedType.Interface)] out IDSMaterialItf ppMaterial);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void LogoBitmap(
                        [In()] int position, 
                        [In()] [MarshalAs(UnmanagedType.BStr)] string bsFile);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void createViewport([MarshalAs(UnmanagedType.Interface)] out IDSViewportItf ppViewport);
	}
    
    /// <summary>
    /// Each member has an explicit value because the native side receives the number, not the name.
    /// AVIwriteFile is 0, between the negative size keys and the positive read keys. The open,
    /// write-frame and close keys form runs of three per format, from 11 to 13 for AVI up to 20 to
    /// 22 for GIF. Renumbering any member changes what is sent.
    /// </summary>
    public enum PIXMAP_File_IOKey
    {
        
        initFileKey = -3,
        
        AVIreadSize = -1,
        
        AVIreadFile = 1,
        
        AVIwriteFile = 0,
        
        ANIMreadSize = -2,
        
        ANIMreadFile = 2,
        
        AVIopenFileKey = 11,
        
        AVIwriteFrameKey = 12,
        
        AVIcloseFileKey = 13,
        
        MP4openFileKey = 14,
        
        MP4writeFrameKey = 15,
        
        MP4closeFileKey = 16,
        
        WMVopenFileKey = 17,
        
        WMVwriteFrameKey = 18,
        
        WMVcloseFileKey = 19,
        
        GIFopenFileKey = 20,
        
        GIFwriteFrameKey = 21,
        
        GIFcloseFileKey = 22,
    }
    
    /// <summary>
    /// Values run from 0 to 6, with 0 named NoError; ErrorCode below is a plain int, so comparing
    /// it with a member of this enum needs an explicit cast.
    /// </summary>
    public enum IZipFileBuilder_ZipErrorCode
    {
        
        kIZipFileBuilder_ZipErrorCode_NoError = 0,
        
        kIZipFileBuilder_ZipErrorCode_CannotOpenFile = 1,
        
        kIZipFileBuilder_ZipErrorCode_CannotOpenDirectory = 2,
        
        kIZipFileBuilder_ZipErrorCode_CannotWriteZIPFile = 3,
        
        kIZipFileBuilder_ZipErrorCode_DuringCompression = 4,
        
        kIZipFileBuilder_ZipErrorCode_OutOfMemory = 5,
        
        kIZipFileBuilder_ZipErrorCode_DuplicateFile = 6,
    }
    
    /// <summary>
    /// Values 2 to 5 are skipped; casting any other int to this enum still succeeds in C#, so an
    /// unnamed value can reach native code unchecked.
    /// </summary>
    public enum VA_primitiveType
    {
        
        enumVATriangles = 0,
        
        enumVAQuads = 1,
        
        enumVALines = 6,
        
        enumVAPoints = 7,
    }
    
    /// <summary>
    /// Off is -1, which leaves 0 to 5 for the named commands; all values are fixed because they are
    /// passed as numbers.
    /// </summary>
    public enum ScenegraphCaptureCommand
    {
        
        enumScenegraphCaptureCommandOff = -1,
        
        enumScenegraphCaptureCommandTexture = 0,
        
        enumScenegraphCaptureCommandTessellation = 1,
        
        enumScenegraphCaptureCommandClearPrevTess = 2,
        
        enumScenegraphCaptureCommandLODResults = 3,
        
        enumScenegraphCaptureCommandExportMesh = 4,
        
        enumScenegraphCaptureCommandExportGeometry = 5,
    }
    
    public enum ScenegraphRenderMode
    {
        
        enumScenegraphRenderModeNone = 0,
        
        enumScenegraphRenderModeHiddenLines = 1,
    }
    
    /// <summary>
    /// Contour types run from 0 to 3; the enum is int-sized, which sets the size of the
    /// contour_type field in ScenegraphResultLegendInfo.
    /// </summary>
    public enum ScenegraphResultContourType
    {
        
        enumScenegraphResultContourTypeSolidFill = 0,
        
        enumScenegraphResultContourTypeBandedContour = 1,
        
        enumScenegraphResultContourTypeSmoothContour = 2,
        
        enumScenegraphResultContourTypeIsolines = 3,
    }
    
    /// <summary>
    /// Only 0 and 1 are named; any other int cast to this type is not rejected here.
    /// </summary>
    public enum ScenegraphResultAppearance
    {
        
        enumScenegraphResultAppearanceNormal = 0,
        
        enumScenegraphResultAppearanceLog = 1,
    }
    
    /// <summary>
    /// Without a StructLayout attribute a C# struct uses sequential layout, so field order here is
    /// the memory order when the struct is marshaled. The enums are 4-byte ints and the IntPtr
    /// fields are pointer-sized, so the struct's size differs between 32-bit and 64-bit processes.
    /// </summary>
    public struct ScenegraphResultLegendInfo
    {
        
        public Melmedex.Common.Interop.DSGStream.ScenegraphResultAppearance appearance;
        
        public Melmedex.Common.Interop.DSGStream.ScenegraphResultContourType contour_type;
        
        public float result_scale_factor;
        
        public float displacement_scale_factor;
        
        public int num_bounds;
        
        /// <summary>
        /// The three IntPtr fields are raw unmanaged addresses; copying or marshaling the struct
        /// copies only the addresses, never the data behind them, and nothing here allocates or
        /// frees that memory.
        /// </summary>
        public IntPtr bound_values;
        
        public IntPtr colors;
        
        public IntPtr band_independence;
    }

    /// <summary>
    /// Declaration order fixes the slots after IDispatch: three methods taking BSTR paths, two
    /// read-only status properties, then Reset.
    /// </summary>
    [GuidAttribute("6C468DEF-9850-46A0-9394-0A4D65E0B9DC")]
    [ComImportAttribute()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IZipFileBuilder
    {
        
        /// <summary>
        /// Each path is marshaled as a BSTR for the duration of the call; a failing HRESULT from
        /// any of these methods throws instead of being returned.
        /// </summary>
        [DispId(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void AddFile([In()] [MarshalAs(UnmanagedType.BStr)] string bsFilePath);
        
        [DispId(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void AddDirectory([In()] [MarshalAs(UnmanagedType.BStr)] string bsDirectoryPath);
        
        [DispId(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Zip([In()] [MarshalAs(UnmanagedType.BStr)] string bsZipFileName);
        
        [DispId(4)]
        int ErrorCode
        {
            [DispId(4)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The returned BSTR is converted to a managed string and freed by the marshaler; a null
        /// BSTR comes back as null.
        /// </summary>
        [DispId(5)]
        string ErrorMessage
        {
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(6)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Reset();
    }

    /// <summary>
    /// Creatable COM class like _DSGStreamItfClass: new _ZipFileBuilderClass() calls
    /// CoCreateInstance with this CLSID, so the native class must be registered. Attribute order on
    /// the declaration has no effect.
    /// </summary>
    [GuidAttribute("7EFB3E9B-6CAE-4D06-9978-61D5A7241E2D")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [ComImportAttribute()]
    public class _ZipFileBuilderClass : IZipFileBuilder
    {
        
        [DispId(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void AddFile([In()] [MarshalAs(UnmanagedType.BStr)] string bsFilePath);
        
        [DispId(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void AddDirectory([In()] [MarshalAs(UnmanagedType.BStr)] string bsDirectoryPath);
        
        [DispId(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Zip([In()] [MarshalAs(UnmanagedType.BStr)] string bsZipFileName);
        
        /// <summary>
        /// Extern properties are forwarded to their interface slots the same way as methods; the
        /// DispId and marshaling attributes match the interface's.
        /// </summary>
        [DispId(4)]
        public virtual extern int ErrorCode
        {
            [DispId(4)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(5)]
        public virtual extern string ErrorMessage
        {
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(6)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Reset();
    }
}
