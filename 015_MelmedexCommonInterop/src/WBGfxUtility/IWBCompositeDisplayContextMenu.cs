#pragma warning disable 1591

using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBGfxUtility {
    #region Interfaces
    /// <summary>
    /// Interface for IWBCompositeDisplayContextMenu
    /// </summary>
    [ComImport]
    [Guid("55971A8A-CE20-42AC-8986-B90B460E068E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBCompositeDisplayContextMenu {
        /// <summary>
        /// Because this interface is IUnknown-only, its DispIds have no effect on early-bound
        /// calls. The slot comes from this method being first, so moving or inserting a member
        /// shifts every later slot. The name crosses as a BSTR.
        /// </summary>
        [DispId(1)]
        void AddMenuItem([MarshalAs(UnmanagedType.BStr)] string bsName, int id);
        
        /// <summary>
        /// With no MarshalAs, the bool is marshaled as a COM VARIANT_BOOL, where true is -1 and
        /// false is 0, rather than a 4-byte Win32 BOOL.
        /// </summary>
        [DispId(2)]
        void SetCommandVisibility(int cmdID, bool bVisible);
        
        /// <summary>
        /// The handler crosses as a COM interface pointer, so a managed implementation reaches the
        /// native side through a COM callable wrapper.
        /// </summary>
        [DispId(3)]
        void SetCompositeDataHandler([MarshalAs(UnmanagedType.Interface)] IWBCompositeDataHandler pDataHandlerCallback) ;
        
        /// <summary>
        /// The visibility comes back through an out VARIANT_BOOL pointer instead of a return value,
        /// so callers pass a local and read it after the call.
        /// </summary>
        [DispId(4)]
        void GetCommandVisibility(int cmdID, out bool bVisible);
        
        [DispId(5)]
        void onClick(int id);
    }
    #endregion
}
namespace Melmedex.Common.Interop.WBGfxUtility {
    #region Interfaces
    /// <summary>
    /// Interface for IWBGFXUTILITY_DUMMY
    /// </summary>
    [ComImport]
    [Guid("A67A2E26-63F1-47F5-B790-CC9132A682F3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBGFXUTILITY_DUMMY {
        /// <summary>
        /// The six parameters, one of each listed type, tie those types to this interface's
        /// signature. Parameter names carry no meaning to the marshaler, and this is the
        /// interface's only member.
        /// </summary>
        void DUMMY_ENUM_REFERENCES(
            WBCDAttNode _BIDL_NAME_0000, 
            WBCDDataChangeInfoType _BIDL_NAME_0001, 
            WBCompositeDisplayDefaultCommandsGfx _BIDL_NAME_0002, 
            WBGfxDragAction _BIDL_NAME_0003, 
            WBGfxDragMode _BIDL_NAME_0004, 
            WBGfxPickingFilter _BIDL_NAME_0005) ;
    }
    #endregion
}
namespace Melmedex.Common.Interop.WBGfxUtility {
    #region Interfaces
    /// <summary>
    /// Interface for IWBGfx
    /// </summary>
    [ComImport]
    [Guid("0E0F9ACB-8FDF-4A47-A68F-EE65C03CCF9F")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBGfx {
        /// <summary>
        /// IWBGfx is dual, so late-bound IDispatch callers use these DispIds, while early-bound
        /// callers still go by vtable position after the IDispatch slots. The window argument is a
        /// raw IUnknown, so any COM object is accepted at compile time.
        /// </summary>
        [DispId(1)]
        void Attach([MarshalAs(UnmanagedType.IUnknown)] object pDispGfxWin);
        
        [DispId(2)]
        void CleanUp() ;
        
        /// <summary>
        /// The flag is an int, not a bool, so it passes as a plain 32-bit value with no
        /// VARIANT_BOOL conversion.
        /// </summary>
        [DispId(3)]
        void Redraw([In] int bRedraw) ;
        
        /// <summary>
        /// Each accessor takes its own vtable slot in the order written, getter first and then
        /// setter. The container set here is the interface that exposes the drawing and dragging
        /// calls further down.
        /// </summary>
        [DispId(4)]
        IWBGfxContainer Parent { 
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;

            [DispId(4)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Properties typed object with IUnknown or IDispatch marshaling return a generic COM
        /// object, which callers must cast to a concrete interface themselves.
        /// </summary>
        [DispId(5)]
        object GStream { 
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }
        
        [DispId(6)]
        object GStream3d { 
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }
        
        [DispId(7)]
        object Camera { 
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }
        
        [DispId(8)]
        object Scene { 
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(9)]
        object Triad { 
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }
        
        /// <summary>
        /// CameraMode and PickingFilter are plain 32-bit ints, unlike EntityPickMode, which uses
        /// the WBGfxPickMode type.
        /// </summary>
        [DispId(10)]
        int CameraMode { 
            [DispId(10)]
            get;

            [DispId(10)]
            [param: In]
            set;
        }
        
        [DispId(11)]
        int PickingFilter { 
            [DispId(11)]
            get;

            [DispId(11)]
            [param: In]
            set;
        }
        
        [DispId(12)]
        WBGfxPickMode EntityPickMode { 
            [DispId(12)]
            get;

            [DispId(12)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// View, Result, EventHandler, PreferenceMgr, LicenseType and LegendTarget declare only a
        /// setter, so their current values cannot be read back through this interface.
        /// </summary>
        [DispId(13)]
        WBGfxPredefinedView View { 
            [DispId(13)]
            [param: In]
            set;
        }
        
        [DispId(14)]
        object Result { 
            [DispId(14)]
            [param: In, MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        [DispId(15)]
        IWBGfxEventHandler EventHandler { 
            [DispId(15)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// This is written as a method rather than a property because it takes an argument, and the
        /// tool object returns through IDispatch.
        /// </summary>
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_Tool([In] WBGfxToolType type);
        
        [DispId(17)]
        void InitTool([In] WBGfxToolType type) ;
        
        [DispId(18)]
        void Draw2d([In, MarshalAs(UnmanagedType.IUnknown)] object pGStrmUnk, [In] WBGfxDraw2dType type, [In] double val) ;
        
        [DispId(19)]
        void SetCursor([In] int iCursor) ;
        
        [DispId(20)]
        void ChangeCursor([In] int iCursor) ;
        
        [DispId(21)]
        void SetPostToolDrawables([In, MarshalAs(UnmanagedType.IDispatch)] object pVal, [In, MarshalAs(UnmanagedType.IDispatch)] object pVal2);
        
        [DispId(22)]
        void RegenLegend() ;
        
        [DispId(23)]
        void UpdateLegend() ;
        
        [DispId(24)]
        void ActivateLegendWindow([In] int iOnOff) ;
        
        /// <summary>
        /// Here and in the methods below, a managed out or ref double passes the address of a
        /// single double to the callee.
        /// </summary>
        [DispId(25)]
        void HitPoint([In] int ix, [In] int iy, [Out] out double xyz);
        
        [DispId(26)]
        void SetRotationalCenter([In] int key, [In] ref double xyz, [In] int ix1, [In] int iy1, [In] int ix2, [In] int iy2);
        
        /// <summary>
        /// All six coordinates are ref, so callers must initialize them before the call and read
        /// both corner points afterward.
        /// </summary>
        [DispId(27)]
        void GetModelBoundingBox(ref double x1, ref double y1, ref double z1, ref double x2, ref double y2, ref double z2);
        
        [DispId(28)]
        object PreferenceMgr { 
            [DispId(28)]
            [param: In, MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        [DispId(29)]
        void LoadPreferences() ;
        
        [DispId(30)]
        int get_Preferences([In] WBGfxPreferencesType type);
        
        /// <summary>
        /// get_Settings and set_Settings share dispatch id 31, the shape of a parameterized
        /// property's get and put. As plain methods they still fill two consecutive vtable slots.
        /// </summary>
        [DispId(31)]
        int get_Settings([In] WBGfxSettingsType type);
        
        [DispId(31)]
        void set_Settings([In] WBGfxSettingsType type, [In] int ival);
        
        [DispId(32)]
        object Chart { 
            [DispId(32)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(33)]
        void ActivateChartWindow([In] int iOnOff) ;
        
        [DispId(34)]
        object MagnifyViewPort { 
            [DispId(34)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(35)]
        void ActivateSequencerWindow([In] int iOnOff) ;
        
        [DispId(36)]
        object SequencerGraph { 
            [DispId(36)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(37)]
        int SequencerVisibility { 
            [DispId(37)]
            get;

            [DispId(37)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// The dispatch ids jump from 37 to 39. A gap in ids leaves vtable positions unchanged,
        /// since those follow declaration order. CreateGizmo returns its control through an out
        /// interface pointer, separate from the Gizmo getter below.
        /// </summary>
        [DispId(39)]
        void CreateGizmo([MarshalAs(UnmanagedType.Interface), Out] out IGizmoControl pUnk);
        
        [DispId(40)]
        object LegendTarget { 
            [DispId(40)]
            [param: In, MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        [DispId(41)]
        IGizmoControl Gizmo { 
            [DispId(41)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(42)]
        object Legend { 
            [DispId(42)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(43)]
        int IsCntrlorShiftLeft { 
            [DispId(43)]
            get;
        }
        
        [DispId(44)]
        void setDragging([In] int ival) ;
        
        /// <summary>
        /// This getter and OnProbeAdded return types from the AnsCoreObjects interop namespace, and
        /// ProbeTool uses the WBPostTools namespace, so this interface needs those declarations to
        /// compile.
        /// </summary>
        [DispId(45)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnFESelectionChanged { 
            [DispId(45)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// The same ref int signature appears on IWBGfxContainer. Because the value passes by
        /// reference, it must be assigned before the call.
        /// </summary>
        [DispId(46)]
        void GetEnableActiveSlices(ref int iVal) ;
        
        [DispId(47)]
        int LicenseType { 
            [DispId(47)]
            [param: In]
            set;
        }
        
        [DispId(48)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnProbeAdded { 
            [DispId(48)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(49)]
        Melmedex.Common.Interop.WBPostTools.IProbeToolItf ProbeTool { 
            [DispId(49)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(50)]
        void ClearCenterSphere() ;
        
        [DispId(51)]
        void DrawZoomBoxInAnimation() ;
        
        [DispId(52)]
        void LookAtPoint([In] ref double centerXYZ, [In] ref double viewVectorXYZ);
        
        [DispId(53)]
        void OrientedLookAtPoint([In] ref double centerXYZ, [In] ref double viewVectorXYZ, [In] ref double upVectorXYZ);
    }
    #endregion
}
namespace Melmedex.Common.Interop.WBGfxUtility {
    #region Interfaces
    /// <summary>
    /// Interface for IWBGfxContainer
    /// </summary>
    [ComImport]
    [Guid("A78AAE53-6266-41B8-896F-7F282DEE2A71")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBGfxContainer {
        /// <summary>
        /// IWBGfxContainer is IUnknown-only, so only declaration order fixes its slots. Any
        /// implementation must keep this exact member order for native calls to reach the right
        /// method.
        /// </summary>
        [DispId(1)]
        void Draw([In] int flag) ;
        
        [DispId(2)]
        void GetModelBoundingBox(ref double x1, ref double y1, ref double z1, ref double x2, ref double y2, ref double z2);
        
        [DispId(3)]
        void StartDragging() ;
        
        [DispId(4)]
        void DoneDragging() ;
        
        [DispId(5)]
        void Dragging() ;
        
        [DispId(6)]
        void FastRedraw() ;
        
        /// <summary>
        /// The text crosses as a BSTR, and the probe snap data passes by value as its declared
        /// struct type, so that type's layout has to match the native definition.
        /// </summary>
        [DispId(7)]
        void CreateLabel([In] ref double xyz, [In, MarshalAs(UnmanagedType.BStr)] string text, [In] int iclr, [In] int protoID, [In] Melmedex.Common.Interop.WBPostTools.MSProbeSnapData_ probeSnapData);
        
        /// <summary>
        /// The localized string comes back as an out BSTR, which the interop marshaler converts to
        /// a managed string and then frees on the native side.
        /// </summary>
        [DispId(8)]
        void LocalizedBSTR([In, MarshalAs(UnmanagedType.BStr)] string bsString, [MarshalAs(UnmanagedType.BStr), Out] out string pbsStringLocalized);
        
        [DispId(9)]
        void ResetLegend() ;
        
        [DispId(10)]
        void SetModelBoundingBox() ;
        
        /// <summary>
        /// Both outputs are single out doubles that the callee writes before returning.
        /// </summary>
        [DispId(11)]
        void GetPickedPoint(out double center, out double viewDirection);
        
        [DispId(12)]
        void RefreshToolbar() ;
        
        [DispId(13)]
        void AdjustLegendToGraphics() ;
        
        [DispId(14)]
        void RetrieveMinMaxResult() ;
        
        [DispId(15)]
        void ParameterizedCall([In] WBGfxSetInfoFlags infoFlag, [In] double val);
        
        [DispId(16)]
        void GetEnableActiveSlices(ref int iVal) ;
    }
    #endregion
}
namespace Melmedex.Common.Interop.WBGfxUtility {
    #region Interfaces
    /// <summary>
    /// Interface for IWBGfxEventHandler
    /// </summary>
    [ComImport]
    [Guid("29DFDF0A-8518-415B-8039-EA77D6FC908F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBGfxEventHandler {
        /// <summary>
        /// IWBGfxEventHandler is IUnknown-only, so native code reaches a managed implementation by
        /// vtable slot in this order. Mouse coordinates arrive as 16-bit shorts, while resize and
        /// repaint rectangles use 32-bit ints.
        /// </summary>
        [DispId(1)]
        void OnMouseMove([In] short x, [In] short y, [In] int keyState);
        
        [DispId(2)]
        void OnMouseButtonDown([In] int whichButton, [In] short x, [In] short y, [In] int keyModifiers);
        
        [DispId(3)]
        void OnMouseButtonUp([In] int whichButton, [In] short x, [In] short y, [In] int keyModifiers);
        
        [DispId(4)]
        void OnKeyDown([In] short keyCode, [In] short modifierKey);
        
        [DispId(5)]
        void OnKeyUp([In] short keyCode) ;
        
        /// <summary>
        /// Unlike the other mouse callbacks, this one carries the key state as a short instead of
        /// an int.
        /// </summary>
        [DispId(6)]
        void OnMouseWheel([In] short x, [In] short y, [In] short delta, [In] short keyState);
        
        [DispId(7)]
        void OnResize([In] int left, [In] int top, [In] int width, [In] int height);
        
        [DispId(8)]
        void On3DMotion([In] int x, [In] int y, [In] int z, [In] int rx, [In] int ry, [In] int rz);
        
        /// <summary>
        /// The device context handle arrives as a raw IntPtr with no marshaling applied.
        /// </summary>
        [DispId(9)]
        void OnResizeSplit([In] int left, [In] int top, [In] int width, [In] int height, [In] IntPtr hdc);
        
        [DispId(10)]
        void OnRepaint([In] int x, [In] int y, [In] int width, [In] int height);
        
        [DispId(11)]
        void OnRepaintSplit([In] int x, [In] int y, [In] int width, [In] int height, [In] IntPtr hdc);
        
        /// <summary>
        /// OnChar takes the key as an int, while OnKeyDown and OnKeyUp take shorts.
        /// </summary>
        [DispId(12)]
        void OnChar([In] int keyCode);
        
        [DispId(13)]
        void OnDoubleClick([In] int whichButton, [In] short x, [In] short y, [In] int keyModifiers);
    }
    #endregion
}
