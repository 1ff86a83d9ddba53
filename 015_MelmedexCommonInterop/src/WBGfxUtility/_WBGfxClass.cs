/*
 * Declares a creatable COM class whose members are all extern InternalCall stubs. The runtime
 * forwards each call to the COM object registered under the Guid, so no managed code or managed
 * state sits behind any of them. Because the class is ComImport with ClassInterfaceType.None,
 * constructing it activates that COM class, and callers reach it only through IWBGfx and
 * IWBPreferredListener. Each DispId ties a member to a dispatch id, and members typed as object
 * come back as raw IUnknown or IDispatch pointers that callers must cast to a concrete interop
 * interface themselves.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBGfxUtility
{
    /// <summary>
    /// ComImport with this Guid makes the runtime create the COM object by CLSID when the class is
    /// constructed, and FCanCreate marks it as creatable. ClassInterfaceType.None stops the runtime
    /// from generating a class interface, so only the two listed interfaces are exposed.
    /// </summary>
    [ComImport, Guid("455E5C55-316A-4B50-983B-B13DFE792BA7"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class _WBGfxClass : IWBGfx, IWBPreferredListener
    {
        /// <summary>
        /// The argument crosses as a bare IUnknown pointer, so the managed side accepts any COM
        /// object here and does no type check of its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void Attach([MarshalAs(UnmanagedType.IUnknown)] object pDispGfxWin);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void CleanUp();
        /// <summary>
        /// The flag is a plain 32-bit int rather than a bool, so no boolean marshaling conversion
        /// is applied and any nonzero value is passed through as is.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void Redraw([In] int bRedraw);
        /// <summary>
        /// The get and set accessors share DispId 4, as a COM property's get and put do; they
        /// differ only in the invoke kind. Both marshal the value as an interface pointer.
        /// </summary>
        [DispId(4)]
        public virtual extern IWBGfxContainer Parent
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            get;
            [param: In, MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            set;
        }
        /// <summary>
        /// The value is returned as an untyped IUnknown. Casting the result to an interop interface
        /// makes the runtime call QueryInterface, and that cast throws if the object does not
        /// support the interface.
        /// </summary>
        [DispId(5)]
        public virtual extern object GStream
        {
            [return: MarshalAs(UnmanagedType.IUnknown)]
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            get;
        }
        [DispId(6)]
        public virtual extern object GStream3d
        {
            [return: MarshalAs(UnmanagedType.IUnknown)]
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            get;
        }
        [DispId(7)]
        public virtual extern object Camera
        {
            [return: MarshalAs(UnmanagedType.IUnknown)]
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            get;
        }
        /// <summary>
        /// Unlike GStream, Camera and Triad, this getter marshals as IDispatch, so the result can
        /// also be used late-bound.
        /// </summary>
        [DispId(8)]
        public virtual extern object Scene
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
            get;
        }
        [DispId(9)]
        public virtual extern object Triad
        {
            [return: MarshalAs(UnmanagedType.IUnknown)]
            [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
            get;
        }
        [DispId(10)]
        public virtual extern int CameraMode
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
            set;
        }
        [DispId(11)]
        public virtual extern int PickingFilter
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
            set;
        }
        [DispId(12)]
        public virtual extern WBGfxPickMode EntityPickMode
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
            set;
        }
        /// <summary>
        /// Only a setter is declared, so the current view cannot be read back through this
        /// property.
        /// </summary>
        [DispId(13)]
        public virtual extern WBGfxPredefinedView View
        {
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            set;
        }
        /// <summary>
        /// Write-only, and the value is marshaled as IDispatch, so whatever is assigned must expose
        /// IDispatch.
        /// </summary>
        [DispId(14)]
        public virtual extern object Result
        {
            [param: In, MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
            set;
        }
        [DispId(15)]
        public virtual extern IWBGfxEventHandler EventHandler
        {
            [param: In, MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
            set;
        }
        /// <summary>
        /// C# cannot declare a named property that takes an argument, so this COM property get,
        /// keyed by WBGfxToolType, appears as a plain get_ method.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        public virtual extern object get_Tool([In] WBGfxToolType type);
        /// <summary>
        /// Takes the same WBGfxToolType key as get_Tool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        public virtual extern void InitTool([In] WBGfxToolType type);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
        public virtual extern void Draw2d([In, MarshalAs(UnmanagedType.IUnknown)] object pGStrmUnk, [In] WBGfxDraw2dType type, [In] double val);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        public virtual extern void SetCursor([In] int iCursor);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        public virtual extern void ChangeCursor([In] int iCursor);
        /// <summary>
        /// Both arguments must expose IDispatch, because each is marshaled as an IDispatch pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
        public virtual extern void SetPostToolDrawables([In, MarshalAs(UnmanagedType.IDispatch)] object pVal, [In, MarshalAs(UnmanagedType.IDispatch)] object pVal2);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)]
        public virtual extern void RegenLegend();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
        public virtual extern void UpdateLegend();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)]
        public virtual extern void ActivateLegendWindow([In] int iOnOff);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)]
        public virtual extern void HitPoint([In] int ix, [In] int iy, out double xyz);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)]
        public virtual extern void SetRotationalCenter([In] int key, [In] ref double xyz, [In] int ix1, [In] int iy1, [In] int ix2, [In] int iy2);
        /// <summary>
        /// Each coordinate crosses as its own ref double, so C# requires every variable to be
        /// definitely assigned before the call, unlike an out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
        public virtual extern void GetModelBoundingBox(ref double x1, ref double y1, ref double z1, ref double x2, ref double y2, ref double z2);
        /// <summary>
        /// Write-only and marshaled as IDispatch, so nothing on this class reads the manager back.
        /// </summary>
        [DispId(0x1c)]
        public virtual extern object PreferenceMgr
        {
            [param: In, MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)]
        public virtual extern void LoadPreferences();
        /// <summary>
        /// A parameterized property with only a getter, keyed by WBGfxPreferencesType and returning
        /// an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        public virtual extern int get_Preferences([In] WBGfxPreferencesType type);
        /// <summary>
        /// Together with set_Settings, which carries the same DispId 0x1f, this forms one indexed
        /// property keyed by WBGfxSettingsType. For example, the settings value for key T is read
        /// as get_Settings(T) and written as set_Settings(T, v).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)]
        public virtual extern int get_Settings([In] WBGfxSettingsType type);
        /// <summary>
        /// Sharing DispId 0x1f with get_Settings makes this the put accessor of the same property;
        /// the key comes first and the new int value last.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)]
        public virtual extern void set_Settings([In] WBGfxSettingsType type, [In] int ival);
        [DispId(0x20)]
        public virtual extern object Chart
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)]
        public virtual extern void ActivateChartWindow([In] int iOnOff);
        [DispId(0x22)]
        public virtual extern object MagnifyViewPort
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)]
        public virtual extern void ActivateSequencerWindow([In] int iOnOff);
        [DispId(0x24)]
        public virtual extern object SequencerGraph
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)]
            get;
        }
        [DispId(0x25)]
        public virtual extern int SequencerVisibility
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)]
            set;
        }
        /// <summary>
        /// The new control is handed back through an out parameter marshaled as an interface, not
        /// as a return value, so callers declare an IGizmoControl variable to receive it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)]
        public virtual extern void CreateGizmo([MarshalAs(UnmanagedType.Interface)] out IGizmoControl pUnk);
        [DispId(40)]
        public virtual extern object LegendTarget
        {
            [param: In, MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
            set;
        }
        /// <summary>
        /// Read-only. Nothing in the declaration ties the object returned here to the one produced
        /// by CreateGizmo.
        /// </summary>
        [DispId(0x29)]
        public virtual extern IGizmoControl Gizmo
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)]
            get;
        }
        [DispId(0x2a)]
        public virtual extern object Legend
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)]
            get;
        }
        /// <summary>
        /// Read-only int with no setter.
        /// </summary>
        [DispId(0x2b)]
        public virtual extern int IsCntrlorShiftLeft
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2c)]
        public virtual extern void setDragging([In] int ival);
        /// <summary>
        /// Getter-only, so the delegate object is obtained from the COM side rather than assigned
        /// from managed code. Its type comes from the AnsCoreObjects interop namespace.
        /// </summary>
        [DispId(0x2d)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnFESelectionChanged
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2d)]
            get;
        }
        /// <summary>
        /// The result comes back through a ref int, so the caller's variable must be initialized
        /// before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2e)]
        public virtual extern void GetEnableActiveSlices(ref int iVal);
        /// <summary>
        /// Write-only: the value can be pushed to the COM object but not read back here.
        /// </summary>
        [DispId(0x2f)]
        public virtual extern int LicenseType
        {
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f)]
            set;
        }
        /// <summary>
        /// Like OnFESelectionChanged, this is a getter-only delegate object from the AnsCoreObjects
        /// namespace.
        /// </summary>
        [DispId(0x30)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnProbeAdded
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x30)]
            get;
        }
        /// <summary>
        /// Typed with the WBPostTools interop interface, so no cast is needed, unlike the
        /// object-typed getters.
        /// </summary>
        [DispId(0x31)]
        public virtual extern Melmedex.Common.Interop.WBPostTools.IProbeToolItf ProbeTool
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x31)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
        public virtual extern void ClearCenterSphere();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)]
        public virtual extern void DrawZoomBoxInAnimation();
        /// <summary>
        /// [In] on each ref parameter marks the doubles as flowing to the native side. Only their
        /// addresses are passed, not copies of arrays.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)]
        public virtual extern void LookAtPoint([In] ref double centerXYZ, [In] ref double viewVectorXYZ);
        /// <summary>
        /// Adds an up vector to the LookAtPoint arguments, and each vector is passed by reference
        /// with [In] in the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)]
        public virtual extern void OrientedLookAtPoint([In] ref double centerXYZ, [In] ref double viewVectorXYZ, [In] ref double upVectorXYZ);
        /// <summary>
        /// The mouse arguments mirror IUserIO.MouseButtonDown: button, short x and y, and key
        /// modifiers. Two out parameters return an int answer and an object marshaled as IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WantExclusiveCall([In] int whichButton, [In] short x, [In] short y, [In] int keyModifiers, out int answer, [MarshalAs(UnmanagedType.IDispatch)] out object pDispImpl);
    }
}
