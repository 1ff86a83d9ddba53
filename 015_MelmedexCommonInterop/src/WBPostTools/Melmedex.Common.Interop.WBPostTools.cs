/*
 * Declares managed views of native COM interfaces for two plane-cutting tools, a plane event-args
 * object and a graphics input handler, plus enums and structs whose layout is meant for exchange
 * with native code. No managed logic runs here: the runtime routes each interface call to the COM
 * object behind a ComImport interface, identified by its Guid. The declaration order, parameter
 * types and MarshalAs attributes therefore have to match the native definitions exactly. Enum
 * values are implicit sequential integers. The structs use the default sequential layout, so field
 * order and fixed array sizes set their native byte layout.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBPostTools
{
    /// <summary>
    /// A dual interface can be called two ways. Early-bound callers reach members through vtable
    /// slots taken in declaration order, and each property getter and setter takes its own slot.
    /// Late-bound callers go through IDispatch by DispId. Moving, inserting or removing a member
    /// shifts every later slot, even if the DispIds are kept.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("4a41942e-a56b-4fe5-aec8-0c5aa23306ca")]
    [ComImport]
    public interface IRunCutPlaneToolItf
    {
        [DispId(1)]
        int Count
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// InternalCall marks a member with no managed body; for a ComImport interface, the call
        /// goes through the COM object's vtable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void SetPlane([In] int ix1, [In] int iy1, [In] int ix2, [In] int iy2);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RetainPlane();

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DragPlane([In] int ix1, [In] int iy1, [In] int ix2, [In] int iy2);

        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DoneDragging();

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeletePlane([In] int iPlane);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        int HitDetectLabels([In] int x, [In] int y);

        [DispId(8)]
        int ActivePlane
        {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // A by-value int is input-only already, so [param: In] only records the direction in
            // metadata.
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(9)]
        int CapStyle
        {
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Both arguments are marshalled as IDispatch pointers, so each object passed must expose
        /// IDispatch; a managed object gets a COM-callable wrapper for the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void SetDrawables([In][MarshalAs(UnmanagedType.IDispatch)] object pDisp1, [In][MarshalAs(UnmanagedType.IDispatch)] object pDisp2);

        /// <summary>
        /// These are marshalled as plain IUnknown, so unlike SetDrawables the arguments need no
        /// IDispatch support.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetGfxStreams([In][MarshalAs(UnmanagedType.IUnknown)] object gfxStream, [In][MarshalAs(UnmanagedType.IUnknown)] object gfxStreamGS);

        /// <summary>
        /// The int flag crosses as a plain 4-byte int with no bool conversion; these by-value
        /// parameters are input-only even without [In].
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        void DefineOneClipPlane(int bUseDynamicData, int cntPlanes, int activePlane);

        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeletePlaneId([In] int iPlaneId);

        [DispId(14)]
        int ActivePlaneId
        {
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Get-only, so it takes one vtable slot. The returned IDispatch comes back as a runtime
        /// callable wrapper, reachable late-bound or by casting to a COM interface it implements.
        /// </summary>
        [DispId(15)]
        object OnAddPlane
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(16)]
        object OnDeletePlane
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }
    /// <summary>
    /// Two read-only int properties, so the interface adds just two getter slots after the
    /// IDispatch methods.
    /// </summary>
    [ComImport]
    [Guid("dd86886b-eee8-4192-a389-137cdb28aa3e")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISliceToolEventArgs
    {
        [DispId(1)]
        int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        [DispId(2)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }
    }
    /// <summary>
    /// The DispIds here begin at 3; late-bound callers use these numbers, while the vtable still
    /// follows declaration order.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("b8103ef7-9f84-4363-ad70-ff2264c3ee8b")]
    [ComImport]
    public interface ISliceToolItf
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void SetPlane([In] int ix1, [In] int iy1, [In] int ix2, [In] int iy2);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DragPlane([In] int ix1, [In] int iy1, [In] int ix2, [In] int iy2);

        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RetainPlane();

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteAll();

        [DispId(7)]
        int Count
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(8)]
        int ActivePlane
        {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// All eleven arguments go across in this order. The marshaller allocates the name as a
        /// BSTR for the call and frees it afterwards.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetRetainedPlane([In] double startx, [In] double starty, [In] double startz, [In] double normx, [In] double normy, [In] double normz, [In] double distance, [In][MarshalAs(UnmanagedType.BStr)] string name, [In] int iPlaneID, [In] int capStyle, [In] int activePlaneIdx);
        
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Activate(int enableFlag);

        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeletePlane([In] int iPlane);
        
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResetActivePlane();
        
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DoneDragging();
        
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetDrawables([In][MarshalAs(UnmanagedType.IDispatch)] object pDisp1, [In][MarshalAs(UnmanagedType.IDispatch)] object pDisp2);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        int HitDetectLabels([In] int x, [In] int y);

        [DispId(16)]
        int CapStyle
        {
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SaveXML([MarshalAs(UnmanagedType.IUnknown)] object pNode);
        
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeXML([MarshalAs(UnmanagedType.IUnknown)] object pNode);

        /// <summary>
        /// This and set_Enabled share DispId 19 as the getter and setter of a property indexed by a
        /// plane argument. C# cannot declare such a non-default indexed property, so the pair
        /// appears as two methods in consecutive slots. In COM interop, bool marshals as a 2-byte
        /// VARIANT_BOOL by default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        bool get_Enabled([In] int iPlane);

        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_Enabled([In] int iPlane, [In] bool newVal);

        [DispId(20)]
        int SliceType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            get;
        }

        /// <summary>
        /// Results come back through the out parameters. For the BSTR name, the marshaller builds a
        /// managed string and then frees the native string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        void GetRetainedPlane([In] int iPlaneID, out double start, out double norm, out double distance, out int capStyle, [MarshalAs(UnmanagedType.BStr)] out string name, out int activePlaneIdx);

        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetNextPlane([In] int iPlane, out int iPlaneNext);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        void SetPostPreferences([In][MarshalAs(UnmanagedType.IDispatch)] object pPostPreferencesDisp);

        /// <summary>
        /// The object is passed in as IDispatch, and whatever the callee stores in the reference is
        /// marshalled back to the caller.
        /// </summary>
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPostPreferences([In][Out][MarshalAs(UnmanagedType.IDispatch)] ref object ppPostPreferencesDisp);

        [DispId(25)]
        object OnAddPlane
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(26)]
        object OnDeletePlane
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        int GetPlaneId([In] int idxPlane);

        /// <summary>
        /// The array is declared with nine elements, so the caller should pass nine doubles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        void SetPlaneWorld([In][MarshalAs(UnmanagedType.LPArray, SizeConst = 9)] double[] pArr);

        [DispId(29)]
        bool EnableActiveSlices
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(29)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(29)]
            [param: In]
            set;
        }

        /// <summary>
        /// The count goes in and comes back by reference. The IntPtr is returned without any
        /// marshalling, so managed code must read the memory itself, for example with Marshal.Copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        void GetPlanesArr([In][Out] ref int iNmbPlanes, out IntPtr iPlanes);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        void TurnOffSoftwareSliceMode();

        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TurnOnSoftwareSliceMode();

        /// <summary>
        /// Indexed by plane ID, with set_SliceToolName sharing DispId 33, in the same get_/set_
        /// pattern as get_Enabled.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_SliceToolName([In] int iPlaneID);

        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_SliceToolName([In] int iPlaneID, [In][MarshalAs(UnmanagedType.BStr)] string iName);

        /// <summary>
        /// Origin and normal are each three doubles passed as native arrays; the name crosses as a
        /// BSTR and the bool as a VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        int AddSectionPlane([In][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pOrigin, [In][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pNormal, [In][MarshalAs(UnmanagedType.BStr)] string name, [In] bool active, [In] int selectionType);

        /// <summary>
        /// The caller supplies an allocated three-element array and the callee's values are written
        /// back into it; a null or shorter array leaves the callee nothing to fill.
        /// </summary>
        [DispId(35)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSectionPlaneCenter([In] int iPlaneID, [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pOrigin);
        
        [DispId(36)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetSectionPlaneCenter([In] int iPlaneID, [In][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pOrigin);

        [DispId(37)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSectionPlaneDirection([In] int iPlaneID, [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pNormal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        void SetSectionPlaneDirection([In] int iPlaneID, [In][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pNormal);

        [DispId(39)]
        bool ElementVisibility
        {
            [DispId(39)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(39)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        bool HasPlaneID([In] int iPlaneID);        
    }

    /// <summary>
    /// IUnknown-only, so calls go through the vtable alone and the DispId attributes play no part
    /// in dispatch.
    /// </summary>
    [Guid("c7c3c85d-48d8-4d6c-a73b-8bd18f1416ec")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBGfxEventHandler2
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnMouseMove([In] short x, [In] short y, [In] int keyState);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnMouseButtonDown([In] int whichButton, [In] short x, [In] short y, [In] int keyModifiers);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnMouseButtonUp([In] int whichButton, [In] short x, [In] short y, [In] int keyModifiers);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnKeyDown([In] short keyCode);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnKeyUp([In] short keyCode);
        
        /// <summary>
        /// These parameters have no [In], but by-value shorts are input-only anyway.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnMouseWheel(short x, short y, short delta, short keyState);
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnResize([In] int left, [In] int top, [In] int width, [In] int height);
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void On3DMotion([In] int x, [In] int y, [In] int z, [In] int rx, [In] int ry, [In] int rz);
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnResizeSplit([In] int left, [In] int top, [In] int width, [In] int height, [In] IntPtr hdc);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void OnRepaint([In] int x, [In] int y, [In] int width, [In] int height);

        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnRepaintSplit([In] int x, [In] int y, [In] int width, [In] int height, [In] IntPtr hdc);

        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Init([In] int hdc, [In][MarshalAs(UnmanagedType.IUnknown)] object pParent, [In][MarshalAs(UnmanagedType.IUnknown)] object pScene, [In][MarshalAs(UnmanagedType.IUnknown)] object pStream);
        
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setEntityPickMode([In] int mode);
        
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setPickingFilter([In] int filter);

        /// <summary>
        /// The getter and setter occupy the last two vtable slots, in that order.
        /// </summary>
        [DispId(15)]
        bool EnableHandler
        {
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }
    /// <summary>
    /// Members take implicit values from 0 in declaration order: cPickNone is 0 and
    /// cAllElementsFullList is 9, so reordering or inserting a member renumbers every later one.
    /// </summary>
    public enum MESHSELECTIONFILTER
    {
        cPickNone,
        cExternalNodeFrontmost,
        cExternalFace,
        cExternalElements,
        cExternalEdge,
        cAllElements,
        cAllNodes,
        cAllEdges,
        cAllFaces,
        cAllElementsFullList
    }
    /// <summary>
    /// Sequential layout: partID at offset 0, nodeIndex at 4 and the three doubles of pos inline at
    /// 8 to 32, for 32 bytes.
    /// </summary>
    public struct MSMoveNodeT_
    {
        public int partID;
        public int nodeIndex;
        /// <summary>
        /// ByValArray stores the doubles inline in the native struct. The managed field is only a
        /// reference, null in a default struct, and the array field makes the struct non-blittable,
        /// so marshalling copies it.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public double[] pos;
    }
    /// <summary>
    /// With default sequential layout and 8-byte alignment: six ints fill 0 to 24, position 24 to
    /// 48, cNodes 48 to 52, nodes 52 to 564 and iArrReserved 564 to 580. The total is padded to 584
    /// bytes.
    /// </summary>
    public struct MSPickDataT_
    {
        public int partID;
        public int elemID;
        public int elemType;
        public int auxInfo;
        public int originalNodeID;
        public int reserved;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public double[] position;
        public int cNodes;
        /// <summary>
        /// Fixed at 128 inline ints in the native layout, whatever cNodes holds.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public int[] nodes;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public int[] iArrReserved;
    }
    /// <summary>
    /// Native layout pads 4 bytes after the leading int so the seven doubles start at 8. That gives
    /// doubles 8 to 64, vtxTriIdx 64 to 76, baryc 80 to 104 after padding, the short at 104 and the
    /// final int at 108, for 112 bytes.
    /// </summary>
    public struct MSProbeSnapData_
    {
        public int iProbeModeFlags;
        public double xScrn;
        public double yScrn;
        public double zScrn;
        public double xWrld;
        public double yWrld;
        public double zWrld;
        public double val;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public int[] vtxTriIdx;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public double[] baryc;
        /// <summary>
        /// Declared as short, so it occupies two bytes in the native layout rather than a bool's
        /// marshalled size.
        /// </summary>
        public short vbSnappedToRealNode;
        public int snappedNodeLocalIdx;
    }
    /// <summary>
    /// cMSMDFMove is 0 and cMSMDFDraw is 1.
    /// </summary>
    public enum MS_MOVEDRAWFLAG
    {
        cMSMDFMove,
        cMSMDFDraw
    }
    /// <summary>
    /// cShapeNone is 0 through cShapeCircle at 3.
    /// </summary>
    public enum SHAPESELECTIONTYPE
    {
        cShapeNone,
        cShapeBox,
        cShapePoly,
        cShapeCircle
    }
    /// <summary>
    /// Values run 0 to 6. enumWBMSI_Count is 6, which equals the number of members before it as
    /// long as it stays last.
    /// </summary>
    public enum WBMeshSelectionInfoType
    {
        enumWBMSI_AllowDisableUpdate,
        enumWBMSI_DisableUpdate,
        enumWBMSI_ClearMoveNodeCaches,
        enumWBMSI_MeshGroupProtoId,
        enumWBMSI_CubeNodeHighlight,
        enumWBMSI_CleanUpPartId,
        enumWBMSI_Count
    }
    /// <summary>
    /// WBPTBoxTestNotSet is 0, WBPTBoxTestPartialIn 1 and WBPTBoxTestIn 2.
    /// </summary>
    public enum WBPTBoxTestFlag
    {
        WBPTBoxTestNotSet,
        WBPTBoxTestPartialIn,
        WBPTBoxTestIn
    }
}
