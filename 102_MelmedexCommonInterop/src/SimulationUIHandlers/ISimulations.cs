/*
 * Declares two COM interfaces that managed code uses to drive a simulation's user interface
 * through a COM object, not through managed classes. ISimulationUIMgr is the entry point. It
 * carries a settable WB reference and a write-only tab window value, offers Initialize,
 * InitializeUI and Terminate, and hands out handler interfaces, one of which is the
 * ISimulationTreeHandler declared first. The tree handler groups calls that fill, refresh, expand,
 * colour and search a tree view, mostly keyed by unsigned 32-bit object ids, with search settings
 * exposed as get/set properties. Every member is an InternalCall stub, so the runtime forwards
 * each call to the COM object and no managed logic runs here.
 */
namespace Melmedex.Common.Interop.SimulationUIHandlers
{
    /// <summary>
    /// Because the interface is dual and ComImport, early-bound calls are dispatched by vtable slot
    /// in declaration order. Members here must therefore stay in the same order as the COM
    /// interface definition. Inserting, removing or reordering any member, including a single
    /// property accessor, shifts every later slot, so calls reach the wrong method. The Guid is the
    /// IID the runtime queries for when a COM object reference is cast to this interface; if it
    /// changes, that cast fails with InvalidCastException.
    /// </summary>
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.Guid("8D3B9B09-518B-4EDA-9D3D-E591C8B02900")]
    [System.Runtime.InteropServices.ComImport]
    public interface ISimulationTreeHandler
    {
        /// <summary>
        /// A read/write property takes two vtable slots, the getter first and the setter second,
        /// matching the propget/propput pair on the COM side.
        /// </summary>
        Melmedex.Common.Interop.WBControls.IWBTreeViewCtrl TreeView
        {
            // The returned interface pointer is wrapped in a runtime callable wrapper typed as the
            // tree view interface; a null pointer comes back as null.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The In attribute makes the setter pass the reference one way only, so nothing is
            // marshaled back after the call.
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// No member uses PreserveSig, so the runtime checks each call's HRESULT and turns a
        /// failure code into an exception. For members that return a value, that value is the COM
        /// [out, retval] parameter, not the HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RefreshTree();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FillTree();

        /// <summary>
        /// The node arrives as a fresh runtime callable wrapper, or as null if the COM side returns
        /// a null pointer, so callers should check before dereferencing.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.WBControls.IWBTreeNode GetNode(uint id);

        /// <summary>
        /// With COM interop's default marshaling, the bool goes across as a VARIANT_BOOL: true is
        /// sent as -1 and false as 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateNodeState(uint id, bool vbUpdateContact);

        /// <summary>
        /// pObj is marshaled as IDispatch, so the object passed must be obtainable through that
        /// interface. pNode goes across as a plain interface pointer of the tree node type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddNodeAndChildren([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pObj, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.WBControls.IWBTreeNode pNode);

        /// <summary>
        /// UnmanagedType.Struct on an object parameter marshals it as a VARIANT, whose type tag
        /// follows the managed value (an int becomes VT_I4, a string VT_BSTR, a COM object
        /// VT_DISPATCH or VT_UNKNOWN). The relationship enum is passed as its underlying integer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RecursiveAddNodeAndChildren([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pObj, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pTreeNode, Melmedex.Common.Interop.WBControls.TreeRelationshipConstants tvwRelationship);

        /// <summary>
        /// The id is an unsigned 32-bit value passed by value, so ids above int.MaxValue arrive
        /// intact.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveAndFillChildObjects(uint parentID);

        /// <summary>
        /// The node is passed as an interface pointer. Its count is managed by the COM object for
        /// the duration of the call, and the managed wrapper stays valid afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveAndFillChildNodes([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.WBControls.IWBTreeNode newVal);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ExpandTree();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ExpandBranch(uint ulBottomId);

        /// <summary>
        /// The state enum crosses as its integer value, so its members must keep the same numbers
        /// as the COM definition or the wrong state is applied.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ChangeState([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.WBControls.IWBTreeNode pNode, Melmedex.Common.Interop.DSObjectTypes.eObjectState state);

        /// <summary>
        /// The collection is passed as an interface pointer of its automation interface type, not
        /// as IDispatch, so the wrapper must support that exact IID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateCollectionState([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.DSObjectsAuto.IDSCollectionAuto pCollection);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateNodeAndChildren(uint ulObjId);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateParentNodeState(uint ulParentId);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ChangeActiveObject(uint ulId);

        /// <summary>
        /// As with GetNode, a null pointer from the COM side becomes null, so a lookup that finds
        /// nothing should be expected to return null.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.WBControls.IWBTreeNode FindItem(uint ulObjId);

        /// <summary>
        /// The BSTR result is copied into a managed string and then freed by the marshaler, so the
        /// caller owns nothing unmanaged. A null BSTR becomes null.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string GetObjectClassName([System.Runtime.InteropServices.In] uint ulObjId);

        /// <summary>
        /// Both arguments go by value: the id as an unsigned 32-bit integer and the bool as a
        /// VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateIcon(uint ulObjId, bool vbCheckClass);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RefreshTreeState();

        /// <summary>
        /// The argument is a 32-bit unsigned integer passed by value, not a Guid.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CollapseToLevel(uint clsid);

        /// <summary>
        /// The object must be obtainable as IDispatch, the same rule as pObj in AddNodeAndChildren.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void InvokeContextSensitiveHelp([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pObj);

        /// <summary>
        /// The marshaler allocates a BSTR copy of the string for the call and frees it afterwards.
        /// A null string is sent as a null BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void InvokeHelpWithSpecificLocation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrLocation);

        /// <summary>
        /// Same return marshaling as GetObjectClassName: the BSTR is copied into a managed string
        /// and freed.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string GetDisplayName([System.Runtime.InteropServices.In] uint ulObjId);

        /// <summary>
        /// In plus BStr sends a temporary BSTR copy one way. Changes the COM side makes to the
        /// buffer are not reflected in the managed string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RegisterImageDirectory([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string imageDir);

        /// <summary>
        /// Both accessors marshal as BSTR, so the getter returns a new managed copy each time and
        /// the setter sends a temporary copy.
        /// </summary>
        string SearchString
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateTreeSearchResults();

        /// <summary>
        /// The VARIANT_BOOL retval maps 0 to false and any nonzero value to true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsTreeFilterActive();

        /// <summary>
        /// The enum has no MarshalAs, so both accessors carry its underlying integer; its values
        /// must match the COM definition.
        /// </summary>
        Melmedex.Common.Interop.DSObjectTypes.DSTreeSearchType SearchType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            [param: System.Runtime.InteropServices.In]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Unsigned 32-bit property; the full 0 to uint.MaxValue range crosses unchanged in both
        /// directions.
        /// </summary>
        uint SearchObjectClass
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            [param: System.Runtime.InteropServices.In]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        uint SearchObjectState
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            [param: System.Runtime.InteropServices.In]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        uint SearchObjectCoordinate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            [param: System.Runtime.InteropServices.In]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Like every bool member here, this property marshals as VARIANT_BOOL in both directions.
        /// </summary>
        bool ExpandAllTreeNodes
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            [param: System.Runtime.InteropServices.In]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        bool InvertSearchResults
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            [param: System.Runtime.InteropServices.In]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// String property with BSTR marshaling in both directions, following the same copy and
        /// free rules as SearchString.
        /// </summary>
        string SearchObjectAssembly
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Enum property carried as its integer value, like SearchType.
        /// </summary>
        Melmedex.Common.Interop.DSObjectTypes.DSTreeGraphicsFilter SearchObjectGraphics
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            [param: System.Runtime.InteropServices.In]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        bool HideAllGroupingFolders
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            [param: System.Runtime.InteropServices.In]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Another unsigned 32-bit property with the same full-range rule as SearchObjectClass.
        /// </summary>
        uint SearchObjectEnvironment
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            [param: System.Runtime.InteropServices.In]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// The colour methods take only an object id by value. Which ids are coloured lives in the
        /// COM object, and ClearNodeColors takes no arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddNodeColor([System.Runtime.InteropServices.In] uint ulObjId);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveNodeColor([System.Runtime.InteropServices.In] uint ulObjId);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ClearNodeColors();

        /// <summary>
        /// The last slot of the tree interface. Any member added to the COM definition after it
        /// must be appended below it here to keep the slots aligned.
        /// </summary>
        bool SecondaryToolbarVisible
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            [param: System.Runtime.InteropServices.In]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
    }

    /// <summary>
    /// Same binding rules as the tree interface: a distinct IID in the Guid, and vtable slots in
    /// declaration order.
    /// </summary>
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.Guid("0EE252E4-0B7F-4C69-B03F-5D8A80D77880")]
    [System.Runtime.InteropServices.ComImport]
    public interface ISimulationUIMgr
    {
        /// <summary>
        /// The getter returns a wrapper and the setter passes an interface pointer, both typed as
        /// the WB interface, not IDispatch.
        /// </summary>
        Melmedex.Common.Interop.MelmedexWB.IWB WB
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Only a setter is declared, so this property takes a single vtable slot and cannot be
        /// read back through the interface. SysInt passes the IntPtr as a pointer-sized integer: 4
        /// bytes in a 32-bit process and 8 in a 64-bit one.
        /// </summary>
        System.IntPtr WBTabWindow
        {
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SysInt)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// The handler properties are read-only, so callers cannot replace a handler through this
        /// interface. The runtime caches one wrapper per COM object identity, so repeated gets of
        /// the same object return the same managed wrapper.
        /// </summary>
        Melmedex.Common.Interop.SimulationUIHandlers.ISimulationTreeHandler TreeHandler
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        Melmedex.Common.Interop.SimulationUIHandlers.ISimulationStatusBarHandler StatusBarHandler
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        Melmedex.Common.Interop.SimulationUIHandlers.ISimulationEditorsHandler EditorsHandler
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        Melmedex.Common.Interop.SimulationUIHandlers.ISimulationPropertyBrowserHandler PropertyBrowserHandler
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        Melmedex.Common.Interop.SimulationUIHandlers.ISimulationParamHandler ParamHandler
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        Melmedex.Common.Interop.SimulationUIHandlers.ISimulationGeometryHandler GeometryHandler
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Initialize and InitializeUI each sit in their own slot between the handler getters. Any
        /// ordering they need between them is enforced by the COM object, not by these
        /// declarations.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Initialize();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void InitializeUI();

        /// <summary>
        /// MeshHandler is declared after the two initialize methods, so its slot follows them.
        /// Moving it next to the other handler getters would break the vtable mapping.
        /// </summary>
        Melmedex.Common.Interop.SimulationUIHandlers.ISimulationMeshHandler MeshHandler
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        Melmedex.Common.Interop.SimulationUIHandlers.ISimulationWB2APIHandler SimulationWB2APIHandler
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Terminate is the final slot. As with the tree interface, new members must be appended
        /// after it in the same order as the COM definition.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Terminate();
    }
}
