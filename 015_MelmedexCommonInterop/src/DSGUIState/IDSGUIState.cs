/*
 * Declares the managed view of a dual COM interface on a native GUI state object, through which
 * .NET code passes in UI objects, reads and sets flags, triggers menu and toolbar refreshes, and
 * fetches layer interfaces. Calls made through this C# interface are bound by vtable, so each
 * accessor and method takes one slot in declaration order after IDispatch's methods. Late-bound
 * callers going through IDispatch find members by the DispId values instead. No member has
 * PreserveSig, so each is treated as returning an HRESULT: a failing HRESULT surfaces as an
 * exception, and the C# return value is the native retval parameter.
 */
namespace Melmedex.Common.Interop.DSGUIState
{
    /// <summary>
    /// ComImport with this Guid makes casting a COM wrapper to IDSGUIState QueryInterface the
    /// native object for this IID, and the cast throws InvalidCastException if the object does not
    /// answer; the Guid and the member order must match the native definition exactly.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("be4856e2-45cb-4834-bc8c-40d47fbebbc7")]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSGUIState
    {
        /// <summary>
        /// Write-only: there is no getter, so reading ImageList from C# does not compile, and the
        /// assigned object is marshaled as an IDispatch pointer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        object ImageList
        {
            // The accessor repeats the property's DispId 2; keep the two equal if either is
            // edited, since late-bound callers find the setter by that number.
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        /// <summary>
        /// Same write-only IDispatch pattern as ImageList, under DispId 3.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        object TabbedWindow
        {
            [global::System.Runtime.InteropServices.DispId(3)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        /// <summary>
        /// Same write-only IDispatch pattern, under DispId 4.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        object ListView
        {
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Returns nothing to C#, but the native HRESULT is still checked, so a failure inside the
        /// call arrives as a COMException.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateAllMenus();

        /// <summary>
        /// Read-only; the returned pointer is wrapped in a runtime callable wrapper typed as
        /// IDSContextMenu, and the native reference is released only when that wrapper is collected
        /// or Marshal.ReleaseComObject is called on it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(6)]
        IDSContextMenu ContextMenu
        {
            [global::System.Runtime.InteropServices.DispId(6)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Read-write flag; a bool in a COM interface member crosses as a VARIANT_BOOL by default,
        /// so the native side sees -1 for true and 0 for false.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(7)]
        bool MenusLocked
        {
            [global::System.Runtime.InteropServices.DispId(7)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(7)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// A separate method with its own DispId 8 and vtable slot beside the MenusLocked getter;
        /// nothing in this declaration makes the two return the same value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(8)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool AreMenusLocked();
        /// <summary>
        /// UpdateStandardToolbar, UpdateGraphicsToolbar and UpdateContextToolbar take DispIds 9, 10
        /// and 11 in three consecutive vtable slots, so inserting a member between them would shift
        /// every later slot and misroute calls.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(9)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateStandardToolbar();
        [global::System.Runtime.InteropServices.DispId(10)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateGraphicsToolbar();
        [global::System.Runtime.InteropServices.DispId(11)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateContextToolbar();

        /// <summary>
        /// displayID is a 32-bit integer passed by value; In only marks direction, and nothing is
        /// copied back.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(12)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LoadContextToolbar([global::System.Runtime.InteropServices.In] int displayID);

        /// <summary>
        /// Read-write VARIANT_BOOL flag, DispId 13; the getter and setter each occupy their own
        /// vtable slot.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(13)]
        bool SimWizardAllowed
        {
            [global::System.Runtime.InteropServices.DispId(13)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(13)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Separate method with DispId 14, distinct from the SimWizardAllowed getter; each call
        /// goes to the native object again.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(14)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool GetSimWizardAllowed();

        /// <summary>
        /// Read-write VARIANT_BOOL flag, DispId 15.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(15)]
        bool SimWizardActive
        {
            [global::System.Runtime.InteropServices.DispId(15)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(15)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Separate method with DispId 16, alongside the SimWizardActive getter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(16)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool GetSimWizardActive();

        /// <summary>
        /// DispId jumps from 16 to 19 here; the numbers are not sequential, so never derive one
        /// from a member's position.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(19)]
        object GUIDriver
        {
            // Returned as a plain object holding an IDispatch pointer, so callers reach its
            // members only through late binding, such as dynamic, or by casting to an interface
            // the object answers in QueryInterface.
            [global::System.Runtime.InteropServices.DispId(19)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// The layer getters with DispIds 20 through 27 each return a typed interface wrapper; a
        /// null pointer from native code comes back as null, so test the result before use.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(20)]
        IDSAnswerSetLayer AnswerSetLayer
        {
            [global::System.Runtime.InteropServices.DispId(20)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        [global::System.Runtime.InteropServices.DispId(21)]
        IDSDatabaseLayer DatabaseLayer
        {
            [global::System.Runtime.InteropServices.DispId(21)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        [global::System.Runtime.InteropServices.DispId(22)]
        IDSEnvironmentLayer EnvironmentLayer
        {
            [global::System.Runtime.InteropServices.DispId(22)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Each read of a layer property is a fresh call across COM; store the wrapper in a local
        /// when using it repeatedly.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(23)]
        IDSGeometryLayer GeometryLayer
        {
            [global::System.Runtime.InteropServices.DispId(23)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        [global::System.Runtime.InteropServices.DispId(24)]
        IDSGraphicsLayer GraphicsLayer
        {
            [global::System.Runtime.InteropServices.DispId(24)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        [global::System.Runtime.InteropServices.DispId(25)]
        IDSMeshLayer MeshLayer
        {
            [global::System.Runtime.InteropServices.DispId(25)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        [global::System.Runtime.InteropServices.DispId(26)]
        IDSSelectionLayer SelectionLayer
        {
            [global::System.Runtime.InteropServices.DispId(26)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Same getter pattern as the other layer properties, bound through the IAAOAppletLayer
        /// interface's own IID.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(27)]
        IAAOAppletLayer AAOAppletLayer
        {
            [global::System.Runtime.InteropServices.DispId(27)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Read-write VARIANT_BOOL flag, DispId 28, with a separate query method below.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(28)]
        bool UpdatingGeometry
        {
            [global::System.Runtime.InteropServices.DispId(28)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(28)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Separate method, DispId 29, alongside the UpdatingGeometry getter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(29)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool GetUpdatingGeometry();

        /// <summary>
        /// A method, not a property, so each call asks the native object again and nothing is
        /// cached on the managed side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(40)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool ShowBETAFeatures();

        /// <summary>
        /// DispIds 41 and 42 are adjacent vtable slots; keep their order.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(41)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateNamedSelectionsToolbar();
        [global::System.Runtime.InteropServices.DispId(42)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateVirtualTopologyToolbar();

        /// <summary>
        /// Returns a VARIANT_BOOL from the native object on each call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(50)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsUNIXBuild();

        /// <summary>
        /// DispId 60, following 50; numbering follows the native definition, not member order.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(60)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateMagnifyToolbar();

        /// <summary>
        /// Read-write VARIANT_BOOL flag, DispId 61.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(61)]
        bool TreeObjectSelection
        {
            [global::System.Runtime.InteropServices.DispId(61)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(61)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// DispId 63 follows 61 directly.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(63)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool CanValidateStateEngine();

        /// <summary>
        /// Write-only bool; the setter is one vtable call that returns when the native setter
        /// returns, and there is no getter to read the value back.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(64)]
        bool ShareLicenseAsync
        {
            [global::System.Runtime.InteropServices.DispId(64)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// A write-only bool property rather than a method, unlike the Update...Toolbar calls; it
        /// can only be assigned, not invoked or read.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(65)]
        bool UpdateAllToolbars
        {
            [global::System.Runtime.InteropServices.DispId(65)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Has both a getter and a setter, with DispId 66, separate from MenusLocked.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(66)]
        bool MenusLockedReadOnly
        {
            [global::System.Runtime.InteropServices.DispId(66)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(66)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Returns a VARIANT_BOOL, DispId 67.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(67)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool CanChangeDatabase();
        [global::System.Runtime.InteropServices.DispId(68)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateJointConfigureToolbar();

        /// <summary>
        /// bslvPropName crosses as a BSTR that the marshaler allocates and frees around the call,
        /// so the native side must not keep it after returning; a null string arrives as a null
        /// BSTR, and the two bools travel as VARIANT_BOOL.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(69)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LvItemSetSelLayerState([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bslvPropName, bool vbHasFocus, bool vbUpdateToolbar);

        [global::System.Runtime.InteropServices.DispId(70)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool CanPopulateStateMessages();

        /// <summary>
        /// The lower-case name is kept as declared; vtable calls ignore names, while late-bound
        /// callers use DispId 71 or resolve the name through the native type information.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(71)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void updateExternalLayeredSectionType([global::System.Runtime.InteropServices.In] int iModelId);

        [global::System.Runtime.InteropServices.DispId(72)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateExplodeViewToolbar();


        [global::System.Runtime.InteropServices.DispId(73)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateEdgeConnectionToolbar();

        /// <summary>
        /// DispIds 72, 73 and 74 are consecutive vtable slots despite the blank lines between the
        /// declarations.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(74)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateEdgeVisualizationOptionsToolbar();

        [global::System.Runtime.InteropServices.DispId(75)]
        object RibbonDriver
        {
            // Returned as a plain object over IDispatch, like GUIDriver, and needs late binding or
            // a cast to reach its members.
            [global::System.Runtime.InteropServices.DispId(75)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Same interface type as SelectionLayer but a separate DispId 76 and slot; nothing here
        /// makes the two the same object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(76)]
        IDSSelectionLayer SelectionLayerForAddRemove
        {
            [global::System.Runtime.InteropServices.DispId(76)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Same parameters and marshaling as LvItemSetSelLayerState; as the last member it holds
        /// the final vtable slot, so a new member belongs after it only where the native interface
        /// places it there too.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(77)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LvItemSetSelLayerStateForAddAndRemoveSelection([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bslvPropName, bool vbHasFocus, bool vbUpdateToolbar);
    }
}
