/*
 * Declares a COM interface whose calls go straight to a native object through its vtable, with no
 * managed logic or state. Members are dispatched by slot position, so the declaration order of
 * every member, including both accessors of SelectionGroupFlag, must match the native layout.
 * Since PreserveSig is not applied, a failing HRESULT from any call is raised as an exception, and
 * results come back through out or ref parameters or, for the few non-void members, through the
 * hidden return slot. Strings cross as BSTRs, objects as interface pointers, and one method
 * returns two raw pointers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.agmTypes;

namespace Melmedex.Common.Interop.agmGeomObjects
{
    /// <summary>
    /// ComImport with this Guid lets the runtime obtain this interface from a native object's
    /// wrapper by QueryInterface for that IID. InterfaceIsIUnknown means no IDispatch slots come
    /// before the members, so the first method sits directly after QueryInterface, AddRef and
    /// Release.
    /// </summary>
    [ComImport]
    [Guid("7f8285e0-3540-4dbb-b347-8a16a78928ab")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAGMGE_GUIMgr
    {
        /// <summary>
        /// InternalCall gives each member no managed body, and the runtime routes the call to the
        /// COM object. The topology argument goes across as an interface pointer, and select is
        /// in/out: the caller's value is sent, and whatever the native side writes back replaces
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void IsSelectable([System.Runtime.InteropServices.In, MarshalAs(UnmanagedType.Interface)] IAGMGE_Topo _BIDL_NAME_0000, [System.Runtime.InteropServices.In, Out] ref int select);
        /// <summary>
        /// Parameterless void methods like this one all share one signature, so moving any of them
        /// would still compile but would silently invoke a different native slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResetFilterButton();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CheckFilterButton([System.Runtime.InteropServices.In] ansTopoType t, [System.Runtime.InteropServices.In] int button);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TreeviewUpdate([System.Runtime.InteropServices.In] ansTreeviewUpdate mode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ListviewUpdated();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SelectionChanged();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PickChanged();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ItemDeleted();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteSelection();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SaveCheck();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ActivePlaneChanged();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnPreferencesChanged();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnLBUp([System.Runtime.InteropServices.In] idlDatumPoint3dRep p, [System.Runtime.InteropServices.In] int x, [System.Runtime.InteropServices.In] int y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnLBDown([System.Runtime.InteropServices.In] idlDatumPoint3dRep p, [System.Runtime.InteropServices.In] int x, [System.Runtime.InteropServices.In] int y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnMM([System.Runtime.InteropServices.In] idlDatumPoint3dRep p, [System.Runtime.InteropServices.In] int x, [System.Runtime.InteropServices.In] int y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnKeyUp([System.Runtime.InteropServices.In] short keyCode, [System.Runtime.InteropServices.In] short shift);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnMouseButtonDown();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnToggleSelection();
        /// <summary>
        /// Each string is turned into a freshly allocated BSTR for the duration of the call and
        /// freed when it returns, so the native side must not hold on to it; a null string is sent
        /// as a null BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void statusBarPush([System.Runtime.InteropServices.In, MarshalAs(UnmanagedType.BStr)] string stringId, [System.Runtime.InteropServices.In, MarshalAs(UnmanagedType.BStr)] string text2, [System.Runtime.InteropServices.In, MarshalAs(UnmanagedType.BStr)] string text3, [System.Runtime.InteropServices.In] int updateGUI);
        /// <summary>
        /// Apart from the leading code argument, this matches statusBarPush, but it is a separate
        /// slot and not an overload resolved on the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void statusBarPushOvr([System.Runtime.InteropServices.In] int code, [System.Runtime.InteropServices.In, MarshalAs(UnmanagedType.BStr)] string stringId, [System.Runtime.InteropServices.In, MarshalAs(UnmanagedType.BStr)] string text2, [System.Runtime.InteropServices.In, MarshalAs(UnmanagedType.BStr)] string text3, [System.Runtime.InteropServices.In] int updateGUI);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void statusBarPop([System.Runtime.InteropServices.In] int updateGUI);
        /// <summary>
        /// The native side allocates the BSTR; the marshaller copies it into a managed string and
        /// frees the native one, so the caller has nothing to release.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void statusBarText([MarshalAs(UnmanagedType.BStr)] out string str);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshGUI();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void showWarningBar([System.Runtime.InteropServices.In, MarshalAs(UnmanagedType.BStr)] string stringId, [System.Runtime.InteropServices.In, MarshalAs(UnmanagedType.BStr)] string text2, [System.Runtime.InteropServices.In, MarshalAs(UnmanagedType.BStr)] string text3);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void showYNDialogBar([System.Runtime.InteropServices.In, MarshalAs(UnmanagedType.BStr)] string stringId, [System.Runtime.InteropServices.In, MarshalAs(UnmanagedType.BStr)] string text2, [System.Runtime.InteropServices.In, MarshalAs(UnmanagedType.BStr)] string text3);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetYesNoValue([System.Runtime.InteropServices.In] int _value);
        /// <summary>
        /// The int result is the native method's return-value out parameter. The marshaller
        /// consumes the HRESULT, so a failure throws instead of yielding a value; IsGUIHidden works
        /// the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetYesNoValueFromDialog();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void clearSelectionBar();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSketchingFlag([Out] out int skFlag);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setTempDir([System.Runtime.InteropServices.In, MarshalAs(UnmanagedType.BStr)] string path);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setUnits([System.Runtime.InteropServices.In] int ell, [System.Runtime.InteropServices.In] int ang, [System.Runtime.InteropServices.In] int largeModelSupportState);
        /// <summary>
        /// setUnits and changeUnits have identical parameter lists, so swapping their declarations
        /// would compile cleanly while each call reached the other's native code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void changeUnits([System.Runtime.InteropServices.In] int length, [System.Runtime.InteropServices.In] int angular, [System.Runtime.InteropServices.In] int largeModelSupportState);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetNumSelectFilter([System.Runtime.InteropServices.Out] out int num);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSelectFilter([System.Runtime.InteropServices.In] int index, [System.Runtime.InteropServices.Out] out int filter);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void resetSelectFilter();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSelectFilter([System.Runtime.InteropServices.In] int filter);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void removeSelectFilter([System.Runtime.InteropServices.In] int filter);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void removePointFilters();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void removeEdgeFilters();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void restorePointFilters();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void restoreEdgeFilters();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSelectFilterSpecial([System.Runtime.InteropServices.In] int filter);
        /// <summary>
        /// Because t is ref, C# requires it to be assigned before the call; that value is sent to
        /// the native side and then overwritten by what comes back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void IsSelectFilterSet([System.Runtime.InteropServices.In] int type, [System.Runtime.InteropServices.In, Out] ref int t);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void IsCircleEllipseFilterOn([System.Runtime.InteropServices.In, Out] ref int t);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void saveSelectFilter();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void restoreSelectFilter();
        /// <summary>
        /// The out modifier alone makes this out-only; unlike getSketchingFlag it needs no explicit
        /// Out attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void is2DSelectOn(out int _BIDL_NAME_0000);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void is3DSelectOn(out int _BIDL_NAME_0000);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SketchUpdated();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateUndoRedoButtons();
        /// <summary>
        /// The getter and setter become two separate slots at this point in the layout, get first
        /// and then set. Reading or writing the property is a full COM call that can throw.
        /// </summary>
        int SelectionGroupFlag {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The In attribute on the implicit value parameter marks it as input-only for the
            // marshaller.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void applyWireEdgeAlignMode([System.Runtime.InteropServices.In] ansWireAlignType mode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void applyWireEdgeAlignVector([System.Runtime.InteropServices.In] double x, [System.Runtime.InteropServices.In] double y, [System.Runtime.InteropServices.In] double z);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void applyWireEdgeRotate([System.Runtime.InteropServices.In] double angle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void applyWireEdgeAlignEnd([System.Runtime.InteropServices.In] int alignEnd);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void applyWireEdgeFrameAlignment([System.Runtime.InteropServices.In] int frameAlignment);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void clearWireLists();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateUnitStatus();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ToggleUnitsMenu();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddIcon([System.Runtime.InteropServices.In, MarshalAs(UnmanagedType.BStr)] string filename, [System.Runtime.InteropServices.In, MarshalAs(UnmanagedType.BStr)] string key);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ViewButtonChange();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DMAbort();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateWaitCursor([System.Runtime.InteropServices.In] int status);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsGUIHidden();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetViewBoth();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RegenModel();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateSelectionFilters();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void updateStatusBar();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void listviewActiviate();
        /// <summary>
        /// The returned BSTR becomes a managed string, and the marshaller releases the native
        /// buffer after copying.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPropertyName();
        /// <summary>
        /// A non-null interface pointer from the native side comes back wrapped in a runtime
        /// callable wrapper, and a null pointer arrives as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetCurrentFeature([MarshalAs(UnmanagedType.Interface)] out IAGMGE_Feature Feature);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSpotPreviewDragStatus(out int status);
        /// <summary>
        /// If a managed object implementing IAGMGE_Feature is passed, the runtime exposes it to the
        /// native side through a COM callable wrapper, so native code can call back into managed
        /// code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateThirdParty([System.Runtime.InteropServices.In, MarshalAs(UnmanagedType.Interface)] IAGMGE_Feature pThirdParty);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAGMGE_Events GetEventMgr();
        /// <summary>
        /// Both counts are in/out, so their initial values are sent and then replaced. The two
        /// IntPtr outputs are raw native addresses that the marshaller neither copies nor frees.
        /// Reading them means pairing each with its count and knowing the element layout, which the
        /// declaration does not describe.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSelFeaturesAndParentsOfSelBaseObjs([System.Runtime.InteropServices.In, Out] ref int numSelFeats, out System.IntPtr selFeats, [System.Runtime.InteropServices.In, Out] ref int numParentsOfSelBaseObjs, out System.IntPtr parentsOfSelBaseObjs);
    }
}
