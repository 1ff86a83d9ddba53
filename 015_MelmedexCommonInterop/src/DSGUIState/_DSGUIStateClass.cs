/*
 * Wraps a native COM class so managed code can create it with new and call into it: the Guid is
 * the class ID the runtime uses to create the native object. Each extern member has no managed
 * body, so every call is forwarded to that object through the interface that declares the member.
 * Most members set or read flags, trigger toolbar and menu refreshes, or return layer interfaces.
 * The first four take IUnknown pointers or no arguments and carry no DispId. The class declares no
 * fields, so all state lives in the native object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSGUIState
{
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so COM clients reach these
    /// members only through the two implemented interfaces, and FCanCreate marks the class as
    /// creatable.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    [Guid("89c9b220-d166-4f95-9fa0-3597700a6097")]
    public class _DSGUIStateClass : IDSGUIStateUnk, IDSGUIState
    {
        /// <summary>
        /// InternalCall with extern makes the runtime route the call to the native object instead
        /// of looking for managed code; the argument is passed as a bare IUnknown pointer, so any
        /// COM-visible object is accepted without a specific interface type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setMelmedexWB([MarshalAs(UnmanagedType.IUnknown)] object pMelmedexWB);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setDSApp([MarshalAs(UnmanagedType.IUnknown)] object pApp);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setCALAccessor([MarshalAs(UnmanagedType.IUnknown)] object pCALAccessor);
        /// <summary>
        /// A failing HRESULT from the native object comes back as a managed exception here and for
        /// every other member, since none of them uses PreserveSig.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void term();
        /// <summary>
        /// Set-only, like TabbedWindow and ListView below: there is no getter, so code can assign a
        /// value but cannot read it back. The value is marshaled as IDispatch, so the assigned
        /// object must be exposable through IDispatch or marshaling fails.
        /// </summary>
        [DispId(2)]
        public virtual extern object ImageList { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(3)]
        public virtual extern object TabbedWindow { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(4)]
        public virtual extern object ListView { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void UpdateAllMenus();
        /// <summary>
        /// The runtime wraps the returned interface pointer so the caller gets a typed
        /// IDSContextMenu; a null pointer from the native side comes back as null.
        /// </summary>
        public virtual extern IDSContextMenu ContextMenu { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// MenusLocked and AreMenusLocked use different DispIds, 7 and 8, and are separate native
        /// entry points; nothing shown ties their results together. A bool without MarshalAs uses
        /// the default COM interop form, VARIANT_BOOL.
        /// </summary>
        public virtual extern bool MenusLocked { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern bool AreMenusLocked();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern void UpdateStandardToolbar();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern void UpdateGraphicsToolbar();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern void UpdateContextToolbar();
        /// <summary>
        /// displayID is passed by value as a 32-bit integer; its valid range is decided by the
        /// native object, and an unacceptable value shows up only as the HRESULT the native code
        /// returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern void LoadContextToolbar([In] int displayID);
        public virtual extern bool SimWizardAllowed { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern bool GetSimWizardAllowed();
        public virtual extern bool SimWizardActive { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
        public virtual extern bool GetSimWizardActive();
        /// <summary>
        /// Returned as a plain object marshaled from IDispatch, so callers get no compile-time
        /// members and must cast it or use late binding.
        /// </summary>
        public virtual extern object GUIDriver { [MethodImpl(MethodImplOptions.InternalCall), DispId(19)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        public virtual extern IDSAnswerSetLayer AnswerSetLayer { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern IDSDatabaseLayer DatabaseLayer { [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern IDSEnvironmentLayer EnvironmentLayer { [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern IDSGeometryLayer GeometryLayer { [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern IDSGraphicsLayer GraphicsLayer { [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern IDSMeshLayer MeshLayer { [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern IDSSelectionLayer SelectionLayer { [MethodImpl(MethodImplOptions.InternalCall), DispId(26)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern IAAOAppletLayer AAOAppletLayer { [MethodImpl(MethodImplOptions.InternalCall), DispId(27)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern bool UpdatingGeometry { [MethodImpl(MethodImplOptions.InternalCall), DispId(28)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(28)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(29)]
        public virtual extern bool GetUpdatingGeometry();
        /// <summary>
        /// DispIds skip numbers here and elsewhere, for example 30 to 39. Each member is matched by
        /// its own DispId, so renumbering one stops late-bound callers that still use the old
        /// number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
        public virtual extern bool ShowBETAFeatures();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(41)]
        public virtual extern void UpdateNamedSelectionsToolbar();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(42)]
        public virtual extern void UpdateVirtualTopologyToolbar();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
        public virtual extern bool IsUNIXBuild();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(60)]
        public virtual extern void UpdateMagnifyToolbar();
        public virtual extern bool TreeObjectSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(61)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(61)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(63)]
        public virtual extern bool CanValidateStateEngine();
        /// <summary>
        /// Write-only, like UpdateAllToolbars below: assigning true or false passes the flag to the
        /// native object, and it cannot be read back through this class.
        /// </summary>
        public virtual extern bool ShareLicenseAsync { [MethodImpl(MethodImplOptions.InternalCall), DispId(64)] [param: In] set; }
        public virtual extern bool UpdateAllToolbars { [MethodImpl(MethodImplOptions.InternalCall), DispId(65)] [param: In] set; }
        public virtual extern bool MenusLockedReadOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(66)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(66)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(67)]
        public virtual extern bool CanChangeDatabase();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(68)]
        public virtual extern void UpdateJointConfigureToolbar();
        /// <summary>
        /// The string crosses as a BSTR that the marshaler allocates for the call and frees
        /// afterward; a null string is passed as a null BSTR. The two bools are independent flags
        /// passed by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(69)]
        public virtual extern void LvItemSetSelLayerState([MarshalAs(UnmanagedType.BStr)] string bslvPropName, bool vbHasFocus, bool vbUpdateToolbar);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(70)]
        public virtual extern bool CanPopulateStateMessages();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(71)]
        public virtual extern void updateExternalLayeredSectionType([In] int iModelId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(72)]
        public virtual extern void UpdateExplodeViewToolbar();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(73)]
        public virtual extern void UpdateEdgeConnectionToolbar();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(74)]
        public virtual extern void UpdateEdgeVisualizationOptionsToolbar();
        /// <summary>
        /// Like GUIDriver, this comes back as an untyped IDispatch object, so its members are
        /// reachable only through late binding or a cast.
        /// </summary>
        public virtual extern object RibbonDriver { [MethodImpl(MethodImplOptions.InternalCall), DispId(75)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        public virtual extern IDSSelectionLayer SelectionLayerForAddRemove { [MethodImpl(MethodImplOptions.InternalCall), DispId(76)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Same parameters and marshaling as LvItemSetSelLayerState, but a separate DispId, 77, so
        /// it reaches a different native entry point.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(77)]
        public virtual extern void LvItemSetSelLayerStateForAddAndRemoveSelection([MarshalAs(UnmanagedType.BStr)] string bslvPropName, bool vbHasFocus, bool vbUpdateToolbar);
    }
}
