/*
 * Declares a dual COM interface for parameter handling. It covers InitParamMgr, lookups that
 * return parameter interfaces for plain objects and for table entries, count and capability
 * queries, and AddOrRemove methods whose bAdd flag chooses the direction. Member order fixes the
 * vtable slots, and the Guid must match the IID.
 */
namespace Melmedex.Common.Interop.SimulationUIHandlers {
    using System;
    using Melmedex.Common.Interop.ParameterManager;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The ISimulationParamHandler class contains methods and properties that manage the property grid that becomes visible when the Geometry cell in the Outline Tree is selected.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual),
    Guid("C6ADFADA-B8A7-4168-920B-A7A18E589EF0")]
    public interface ISimulationParamHandler {
        void InitParamMgr();

        /// <summary>
        /// GetParam takes the parameter set explicitly, which can be an IParameterSetItf such as
        /// the one GetParameterSet returns; the GetParamFor variants instead take an object id and
        /// dispatch id plus extra keys.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameterItf GetParam([In, MarshalAs(UnmanagedType.Interface)] IParameterSetItf pIParameterSet, [In] int iObjectId, [In] int iDispId);

        [return: MarshalAs(UnmanagedType.Interface)]
        IParameterSetItf GetParameterSet();

        [return: MarshalAs(UnmanagedType.Interface)]
        IParameterItf GetParamForResultTable([In] int iObjectId, [In] int iDispId, [In] int idConductor1, [In] int idConductor2);

        [return: MarshalAs(UnmanagedType.Interface)]
        IParameterItf GetParamForContactTable([In] int iObjectId, [In] int iDispId, [In] int idContact, [In] int iEntry);

        [return: MarshalAs(UnmanagedType.Interface)]
        IParameterItf GetParamForCommandEditorOutput([In] int iObjectId, [In] int iDispId, [In, MarshalAs(UnmanagedType.BStr)] string bsCommandParameter);

        [return: MarshalAs(UnmanagedType.Interface)]
        IParameterItf GetParamForCampbellCriticalSpeed([In] int iObjectId, [In] int iDispId, [In, MarshalAs(UnmanagedType.BStr)] string bsParameter);

        /// <summary>
        /// Unlike the other lookups, this one takes no dispatch id, and its bIsThickness flag comes
        /// before idLayer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameterItf GetParamForLayeredSection([In] int iObjectId, [In] bool bIsThickness, [In] int idLayer);

        void RefreshParamsGrid();

        bool IsResultCommandEditor([In] int iDSObjectId);

        bool IsResultCommandEditorInputParameter([In] int iDSObjectId);

        bool HasCommandEditorOutputParameter();

        void RefreshParameters();

        bool CanSuppressPartForParametersForGeometrySelection();

        bool CanSuppressPrototypeForParameterForTree();

        bool HasSimGeomParameters();

        bool HasSimGeomMassParameters();

        /// <summary>
        /// Both counts are keyed only by object id and are returned as signed 32-bit integers.
        /// </summary>
        int GetCommandEditorOutputParameterCount([In] int iObjectId);

        int GetCampbellCriticalSpeedParameterCount([In] int iObjectId);

        /// <summary>
        /// Each table AddOrRemove method reuses the keys of its matching GetParamFor method without
        /// the dispatch id. In AddOrRemoveLayeredSectionTableParameter, idLayer comes before
        /// bIsThickness, which is the reverse of GetParamForLayeredSection, so arguments must not
        /// be copied across in the same order.
        /// </summary>
        void AddOrRemoveResultTableParameter([In] int idResultTableObj, [In] int idConductor1, [In] int idConductor2, [In] bool bAdd);

        void AddOrRemoveContactDataTableParameter([In] int idContactDataTableObj, [In] int idContact, [In] int iEntry, [In] bool bAdd);

        void AddOrRemoveCommandEditorOutputParameter([In] bool bAdd);

        void AddOrRemoveCampbellCriticalSpeedParameter([In] bool bAdd);

        void AddOrRemoveParam([In] bool bAdd);

        /// <summary>
        /// The CAD parameter is passed as an IDispatch pointer rather than as a typed parameter
        /// interface.
        /// </summary>
        void AddOrRemoveCADParam([In] bool bAdd, [In, MarshalAs(UnmanagedType.IDispatch)] object pParamDisp);

        void AddOrRemoveLayeredSectionTableParameter([In] int idSectionTableObj, [In] int idLayer, [In] bool bIsThickness, [In] bool bAdd);

        /// <summary>
        /// Templates are looked up by a class id and a dispatch id, both passed as signed ints.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameterTemplateItf GetTemplate([In] int clsid, [In] int dispid);
    }
}
