/*
 * Declares a dual COM interface for a native per-part result object. It exposes the part's mesh as
 * an IPostPartMesh and its nodal values as an IPostNodalResult, draw calls that take a 3D stream
 * passed as IUnknown, and queries for value ranges and bounding boxes. Declaration order fixes the
 * vtable slots, so changing it breaks calls into the native object.
 */
namespace Melmedex.Common.Interop.WBGfxPostCore {
    using System.Runtime.InteropServices;
    
    
    [GuidAttribute("12611ddf-afaa-449a-a056-d3b0f963011a")]
    [ComImportAttribute()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IPostPartResult {
        
        [DispIdAttribute(1)]
        void activate([InAttribute()] int isActive);
        
        [DispIdAttribute(2)]
        int nodeCount {
            [DispIdAttribute(2)]
            get;
        }
        
        /// <summary>
        /// The mesh and the nodal result are marshaled as interface pointers, so assigning one
        /// passes the native object a COM reference to it.
        /// </summary>
        [DispIdAttribute(3)]
        IPostPartMesh partMesh {
            [DispIdAttribute(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispIdAttribute(3)]
            [param: InAttribute()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        [DispIdAttribute(4)]
        IPostNodalResult nodalResult {
            [DispIdAttribute(4)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispIdAttribute(4)]
            [param: InAttribute()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
                
        [DispIdAttribute(5)]
        int ID {
            [DispIdAttribute(5)]
            get;
            [DispIdAttribute(5)]
            [param: InAttribute()]
            set;
        }

        /// <summary>
        /// pStream3d is marshaled as a bare IUnknown, so the marshaler accepts any COM object here,
        /// and need_drawable is a 32-bit int rather than a bool.
        /// </summary>
        [DispIdAttribute(6)]
        void draw(
                    [InAttribute()] [MarshalAs(UnmanagedType.IUnknown)] object pStream3d, 
                    [InAttribute()] int need_drawable,
					double animationScaleFactor);

        [DispIdAttribute(7)]
        void clear();

        [DispIdAttribute(8)]
        void get_minXYZ(out double val, out double x, out double y, out double z);

        [DispIdAttribute(9)]
        void get_maxXYZ(out double val, out double x, out double y, out double z);

        [DispIdAttribute(10)]
        void initMeltAway([InAttribute()] int numLayers, [InAttribute()] double max, [InAttribute()] double min);

        [DispIdAttribute(11)]
        void drawMeltLayer(
                    [InAttribute()] [MarshalAs(UnmanagedType.IUnknown)] object pStream3d, 
                    [InAttribute()] int need_drawable, 
                    [InAttribute()] int layerNum);

        [DispIdAttribute(12)]
        void drawDynamic(
                    [InAttribute()] [MarshalAs(UnmanagedType.IUnknown)] object pStream3d, 
                    [InAttribute()] int need_drawable,
					[InAttribute()] double animationScaleFactor, 
                    [InAttribute()] double val);
        
        /// <summary>
        /// phaseAngle and meshColor have only setters, so their current values cannot be read back
        /// through this interface.
        /// </summary>
        [DispIdAttribute(13)]
        double phaseAngle {
            [DispIdAttribute(13)]
            [param: InAttribute()]
            set;
        }

        /// <summary>
        /// Unlike get_minXYZ, these are ref parameters, so the caller's values are passed in as
        /// well as read back.
        /// </summary>
        [DispIdAttribute(14)]
        void getBoundingBox(ref double x1, ref double y1, ref double z1, ref double x2, ref double y2, ref double z2);
        
        [DispIdAttribute(15)]
        object partWBMesh {
            [DispIdAttribute(15)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispIdAttribute(16)]
        uint meshColor {
            [DispIdAttribute(16)]
            [param: InAttribute()]
            set;
        }

        /// <summary>
        /// Info is another parameterized property split into get_ and set_ methods under DispId 17,
        /// keyed by a WBPostPartResInfoType value.
        /// </summary>
        [DispIdAttribute(17)]
        int get_Info(
                    [InAttribute()] WBPostPartResInfoType type);

        [DispIdAttribute(17)]
        void set_Info(
                    [InAttribute()] WBPostPartResInfoType type, 
                    [InAttribute()] int Val);

        [DispIdAttribute(18)]
        object meshIDs {
            [DispIdAttribute(18)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [DispIdAttribute(18)]
            [param: InAttribute()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
		}

        [DispIdAttribute(19)]
        void GetVisibleMinMaxInfo(out Melmedex.Common.Interop.DSMeshTools.MSVisibleMinMaxInfo_ pInfo);

        [DispIdAttribute(20)]
        void prepareDraw();
		
        /// <summary>
        /// EditorBrowsable Never hides this method from IntelliSense. pPeaks is an IntPtr, so the
        /// runtime allocates nothing for it: the caller supplies the pointer and owns whatever it
        /// points to. iSizeIntArray is passed in and returned by reference.
        /// </summary>
        [DispIdAttribute(21)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void GetNodalResultPeak(
                    [InAttribute()] ResultPeakOptions opt, 
                    [InAttribute()] [OutAttribute()] ref int iSizeIntArray, 
                    [InAttribute()] [OutAttribute()] System.IntPtr pPeaks);
        
        /// <summary>
        /// With no MarshalAs attribute, a bool parameter on a COM interop method is marshaled as a
        /// VARIANT_BOOL by default.
        /// </summary>
        [DispIdAttribute(22)]
        void IsNodalResultScoped(
                    [InAttribute()] int protoId, 
                    [InAttribute()] int nodeIdx, 
                    out bool bIsScoped);
    }
}
