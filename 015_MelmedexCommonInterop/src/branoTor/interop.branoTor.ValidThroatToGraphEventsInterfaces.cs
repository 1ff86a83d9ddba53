/*
 * Declares four COM interfaces that the runtime binds to existing COM objects by their GUIDs;
 * nothing here is implemented in managed code, because ComImport plus InternalCall lets the
 * runtime supply every member. Each interface is dual, so a member can be reached through its
 * vtable slot or through IDispatch by its DispId. IBMComponent hands out related objects by
 * counted index as plain IDispatch objects, which callers cast to whichever interface the returned
 * COM object supports. IBMGraphEvents only receives notifications and returns nothing. Declaration
 * order fixes vtable slot order, so reordering, inserting or removing members breaks vtable-bound
 * callers even when the DispIds stay the same.
 */
namespace Melmedex.Common.Interop.branoTor
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Read-mostly view of one throat record; only the three target-related properties have
    /// setters. Because no member uses PreserveSig, a failing HRESULT from the server surfaces as a
    /// managed exception and each return value is the method's retval.
    /// </summary>
    [ComImport]
    [Guid("0c7e6cbe-9ce2-40bc-8cec-2808a577683c")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsValidThroatDetails
    {
        /// <summary>
        /// The BStr marshaling on the getter converts the COM string into a managed string; the
        /// property and its accessor carry the same DispId so late-bound callers see one property.
        /// </summary>
        [DispId(1)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            get;
        }
        [DispId(2)]
        double Area
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }
        [DispId(3)]
        double AreaCorrected
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
        [DispId(4)]
        int LayerCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }
        /// <summary>
        /// The In parameter on the setter marshals the new value one way into the COM object; the
        /// getter and setter share DispId 5 as a single read/write property.
        /// </summary>
        [DispId(5)]
        int AreaTargetType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In]
            set;
        }
        [DispId(6)]
        double AreaTarget
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In]
            set;
        }
        [DispId(7)]
        double AreaTargetTolerance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In]
            set;
        }
        /// <summary>
        /// Both the argument and the result travel as BStr.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LocalizePropertyName([In, MarshalAs(UnmanagedType.BStr)] string propName);
        /// <summary>
        /// Returns the layer object as a bare object; the caller chooses the interface to cast it
        /// to, and which IDs are accepted is decided by the COM server.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(201)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetLayerDetails([In] int nID);
        /// <summary>
        /// This method begins four Is/ParaID pairs with matching suffixes (Throat, ThroatCorrected,
        /// ThroatTarget, ThroatTargetTol) that fill DispIds 210 to 217; keep each pair adjacent so
        /// the vtable layout stays as declared.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(210)]
        bool IsParaThroat();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(211)]
        int ParaIDThroat();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(212)]
        bool IsParaThroatCorrected();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(213)]
        int ParaIDThroatCorrected();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(214)]
        bool IsParaThroatTarget();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(215)]
        int ParaIDThroatTarget();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(216)]
        bool IsParaThroatTargetTol();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(217)]
        int ParaIDThroatTargetTol();
    }

    /// <summary>
    /// Indexed list of bodies: read NumBody, then fetch entries one at a time with GetBody.
    /// </summary>
    [ComImport]
    [Guid("188b2477-9615-42af-892c-ad1faed3b8f6")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsVistaGeoBodyListDetails
    {
        [DispId(1)]
        int NumBody
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        /// <summary>
        /// The result is marshaled as IDispatch and exposed as object, so a cast is needed before
        /// typed use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetBody([In] int nID);
    }

    /// <summary>
    /// Root component object exposing several counted collections, each read as a Size property
    /// followed by an index-taking getter returning an IDispatch object.
    /// </summary>
    [ComImport]
    [Guid("6bc5bf71-4f90-4de6-a196-7b2c4c6c2369")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IBMComponent
    {
        [DispId(1)]
        object FlowPath
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(1)]
            get;
        }
        [DispId(4)]
        int BladeRowSize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }
        /// <summary>
        /// Declared as an ordinary method with a get_ prefix, so C# callers invoke it as
        /// get_Blade(n) instead of through an indexed property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_Blade([In] int nPos);
        /// <summary>
        /// Splitters are indexed in two levels: this returns the splitter count for the blade at
        /// nBldPos, and get_Splitter then takes that blade position plus a splitter position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        int get_SplitterSize([In] int nBldPos);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_Splitter([In] int nBldPos, [In] int nSplitterPos);
        [DispId(8)]
        object FluidZone
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(8)]
            get;
        }
        [DispId(9)]
        int VistaGeoSize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_VistaGeo([In] int nPos);
        [DispId(11)]
        int ExportPointsSize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_ExportPoints([In] int nPos);
        /// <summary>
        /// Pairs with get_ThroatArea below, following the same count-then-index pattern as
        /// BladeRowSize, VistaGeoSize and ExportPointsSize.
        /// </summary>
        [DispId(13)]
        int ThroatAreaSize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_ThroatArea([In] int nPos);
        /// <summary>
        /// Uses the default COM bool marshaling for a return value rather than an explicit
        /// MarshalAs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(201)]
        bool IsValid();
        /// <summary>
        /// The argument is marshaled as IDispatch, so the object passed must be reachable through
        /// IDispatch on the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(202)]
        bool IsFeatureValid([In] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);
    }

    /// <summary>
    /// Callback contract: every member returns void, so the sender gets nothing back except a
    /// possible failing HRESULT if the handler throws.
    /// </summary>
    [ComImport]
    [Guid("071687bc-e985-474e-b42b-12c4145bc9bb")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IBMGraphEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnSelect(double x, double y, double z);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnClick(double x, double y, double z);
        /// <summary>
        /// Key data arrives as a raw int and is passed through without interpretation here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void OnKeyDown(int keyData);
        /// <summary>
        /// Unlike OnClick, this event reports integer coordinates together with a notification code
        /// and an index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void OnRightClick(int x, int y, int notificationCode, int index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void OnButtonUp(int buttonIdx, double x, double y, double z);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void OnMouseLeave();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void OnMouseEnter();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void OnZoomDone(double x1, double y1, double x2, double y2);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void OnDiagramLeftClickBlock(int blockId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void OnDiagramRightClickBlock(int blockId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void OnDiagramLeftClick(int x, int y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        void OnDiagramRightClick(int x, int y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        void OnDiagramDblClick(int x, int y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        void OnDiagramDblClickBlock(int x, int y, int id);
        /// <summary>
        /// The numbered variants OnSelect2 and OnClick2 take the same coordinates as OnSelect and
        /// OnClick plus dataset and data indices, and they have their own DispIds, so both forms
        /// can be raised.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        void OnSelect2(double x, double y, double z, int datasetidx, int dataidx);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        void OnClick2(double x, double y, double z, int datasetidx, int dataidx);
        /// <summary>
        /// The transform object is passed as IUnknown rather than IDispatch, so a handler must
        /// query it for whatever interface it needs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        void OnNeedTransform([MarshalAs(UnmanagedType.IUnknown)] object pTransf);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        void OnDataChanged(double x, double y, double z, int datasetidx, int dataidx);
        /// <summary>
        /// The meaning of code, id, auxCode and the five values is set by the sender and is not
        /// defined by this declaration.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        void OnMarkerEvent(int code, int id, int auxCode, double value1, double value2, double value3, double value4, double value5);
        /// <summary>
        /// Receives the selection counts after and before the change, so a handler can compare them
        /// directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        void OnDiagramChangeSelection(int cntSelected, int cntSelectedBefore);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        void OnFrameAnimChangePosition(double oldPos, double newPos);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        void OnChangePositionData(double x, double y, double z, int datasetidx, int dataidx);
    }
}
