/*
 * Describes, for COM interop, the data structures and class wrappers that a native rendering
 * component exchanges with managed code. The three structs use sequential layout so that their
 * field order and fixed-size arrays match the native memory image, and RenderLegendInfo embeds
 * VectorDisplaySettings inline. The three classes are runtime callable wrappers: each extern
 * member has no managed body and is forwarded to the COM object created from the class GUID, with
 * failing HRESULTs surfacing as exceptions. The structs travel by value through the RenderInfo
 * wrapper's properties.
 */
namespace Melmedex.Common.Interop.DSGStream {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Diagnostics.CodeAnalysis;

    // structures
    // ==========

    [StructLayout(LayoutKind.Sequential)]
    public struct RenderLegendInfo {
        /// <summary>
        /// Sequential layout fixes each field's offset by declaration order, so adding, removing or
        /// reordering fields shifts every later offset and the native side would read the wrong
        /// bytes.
        /// </summary>
        public float result_scale_factor;
        public float displacement_scale_factor;
        public float result_min;
        public float result_max;
        public ScenegraphResultAppearance appearance;
        public ScenegraphResultContourType contour_type;
        public int num_bounds;
        
        /// <summary>
        /// ByValArray embeds exactly 31 floats inline in the struct, and marshaling to native
        /// raises an exception if the managed array is shorter than SizeConst, so allocate it at
        /// this length.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=31)] 
        public float[] bound_values;
        
        /// <summary>
        /// The same inline rule applies here with 90 floats, so allocate the array at that length
        /// before the struct is passed in.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=90)] 
        public float[] colors;
        
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=30)] 
        public int[] band_independence;
        /// <summary>
        /// Embedded by value, so its fields occupy bytes inside this struct rather than being
        /// reached through a pointer.
        /// </summary>
        public VectorDisplaySettings vectorDisplaySettings;
    };

    [StructLayout(LayoutKind.Sequential)]
    public struct RenderSectionPlaneInfo {
        public int section_planes_count;
        
        /// <summary>
        /// These 24 floats are stored inline, and section_planes_count is a separate field, so the
        /// marshaler copies all 24 whatever the count says.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=24)] 
        public float[] section_plane_equations;
    };

    [StructLayout(LayoutKind.Sequential)]
    public struct VectorDisplaySettings {
        /// <summary>
        /// Int32 rather than bool keeps each of these fields a 4-byte integer on the native side.
        /// With default packing the Double below is 8-byte aligned, so this field sits at offset 0,
        /// four padding bytes follow, and vectorScaleFactor starts at offset 8.
        /// </summary>
        public Int32 principalVectorsDisplayed;
        public Double vectorScaleFactor;
        public Int32 vectorDisplayStyle;
        public Int32 scaleVectorsInPixels;
        public Int32 constantSizeVectors;
        public Int32 uniformVectorGrid;
        public Int32 percentUniformVectorGrid;
        public Int32 vector3DDisplay;
        public Int32 vectorsOrContours;
    };

    #region DSGStreamItfClass

    /// <summary>
    /// TypeLibType 2 is the can-create flag and ClassInterface 0 means no class interface is
    /// generated, so the object is reached only through IDSGStreamItf, and new on this class
    /// creates the COM object registered under the GUID.
    /// </summary>
    [ComImport, TypeLibType(((short)2)), Guid("A396807B-BFD2-4014-99A4-A401FD8527B6"), ClassInterface(((short)0))]
    public class _DSGStreamItfClass : IDSGStreamItf {
        /// <summary>
        /// Each created object comes back through the out parameter as a runtime callable wrapper
        /// around the returned interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void createStream3D([MarshalAs(UnmanagedType.Interface)] out IDSGStream3DItf ppStream3D);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void createCamera([MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.GraphicsDataModel.IDSCameraItf ppCamera);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void createLight([MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.GraphicsDataModel.IDSLightItf ppLight);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void createScene([MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.GraphicsDataModel.IDSSceneItf ppScene);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void createContourTessellator();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void createMaterial([MarshalAs(UnmanagedType.Interface)] out IDSMaterialItf ppMaterial);
        
        /// <summary>
        /// The path string is converted to a BSTR for the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LogoBitmap([In] int position, [In, MarshalAs(UnmanagedType.BStr)] string bsFile);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void createViewport([MarshalAs(UnmanagedType.Interface)] out IDSViewportItf ppViewport);

        /// <summary>
        /// The native retval becomes the return value, and a failing HRESULT is thrown as an
        /// exception instead of being returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IOffscreenGraphicsContext CreateOffscreenGraphicsContext ([In] int width, [In] int height);
    }
    #endregion

    #region OverlayUIHelpersClass

    [ComImport, TypeLibType(((short)2)), Guid("E3487809-AA85-4AB8-B166-C85242DECD40"), ClassInterface(((short)0))]
    public class _OverlayUIHelpersClass : IOverlayUIHelpers {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetLayup ([In, MarshalAs(UnmanagedType.Interface)] ILayup pLayup);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void MouseDown ([In] int button, [In] int x, [In] int y);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void MouseUp ([In] int button, [In] int x, [In] int y);
        
        /// <summary>
        /// The border reported for the pointer position is written back through pBorder.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void MouseMove([In] int x, [In] int y, out OverlayBorder pBorder);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void MouseLeave([In] int x, [In] int y);

        /// <summary>
        /// Only a getter is declared, so the delegate object is obtained from the COM side and
        /// cannot be replaced through this wrapper.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnOverlayResized
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    #endregion

    #region RenderInfoClass

    [ComImport, TypeLibType(((short)2)), Guid("F76C7216-8D16-4615-B5AA-0D400F3DD2E1"), ClassInterface(((short)0))]
    public class _RenderInfoClass : IRenderInfo {
        public virtual extern Melmedex.Common.Interop.GraphicsDataModel.IDSSceneItf Scene
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// The struct is copied on each get and set, so changing a field of the value read here
        /// does nothing to the object until the whole struct is assigned back, and each get also
        /// allocates fresh arrays.
        /// </summary>
        public virtual extern RenderLegendInfo LegendInfo
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
        }
        
        public virtual extern bool HasLegendInfo
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearLegendInfo();

        /// <summary>
        /// This has the same copy semantics as LegendInfo, so read the value, modify it, then set
        /// the whole struct back.
        /// </summary>
        public virtual extern RenderSectionPlaneInfo SectionPlaneInfo
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
        }
        
        public virtual extern bool HasSectionPlaneInfo
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearSectionPlaneInfo();

        public virtual extern ScenegraphRenderMode RenderMode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
        }
    }
    #endregion
}
