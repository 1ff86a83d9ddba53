namespace Melmedex.Common.Interop.DSObjects
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.VelmeLia;
    using Melmedex.Common.Interop.BeamEnums;
    using Melmedex.Common.Interop.DSObjectTypes;
    using Melmedex.Common.Interop.idlDSLibrary;

    /// <summary>
    /// The wrapper class implements the managed version of the ComInterop object DSContactTool interface.
    /// <p /> This object is created through IDSStream.CreateTool(),
    /// or obtained generically via IAnsDataModel.get()
    /// Scoping is handled through IDSScopingGui and DefinitionState through HasDefinition.
    /// The managed side of the object can be obtained via SmartObjectRef.Object.
    /// Type is DSTOOLTYPE.DS_TOOL_CONTACT.
    /// </summary>
    [
        ComImport,
        Guid("953c5bdc-12cd-471a-BC08-DC782ECB3365"),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
    public interface IDSContactTool : IDSGuiTool2
    {
        /// <summary>
        /// Queries the Contact tool type for intended application (see <see cref="Melmedex.Common.Interop.DSObjectTypes.DSContactType"/>).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getToolType(ref uint type);

        /// <summary>
        /// Query if analysis results of this <see cref="IDSContactTool"/> are up to date vs. model geometry and/or tool input.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        isUpToDate(ref sbyte pBool);

        /// <summary>
        /// Indicates analysis results of this <see cref="IDSContactTool"/> are up to dat vs. model geometry and/or tool input.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        SetUpToDate();

        /// <summary> Gets whether or not the Contact tool can/should be run.
        /// Note: <see cref="IDSContactTool2.getToolType"/> never returns DS_TOOL_UNDEFINED.<p />
        /// For example: Contact with a non-ContactRegion scope, no physics type.
        /// or Contact with none of the exposed properties defined.</summary>
        /// <param name="pVal">Not Defined / Not sufficiently Defined / Fully Defined.</param>
        /// <param name="error">Filled in with an InteropHResult if errors are present.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getDefinedState(ref eObjectState pVal, ref uint error);

        /// <summary> Retrieves the scoping method used to define the Contact tool.</summary>
        /// <param name="pVal">Output scoping method (Contact Regions, Worksheet).</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getScopingMethod(ref DSGeometryDefineByType pVal);

        /// <summary> Returns a list of DSIds of <see cref="IDSContactmodel"/>s in the scoping of the tool.</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getScopingContactList([MarshalAs(UnmanagedType.Interface)] IDSListWrapper relativeIdList);

        /// <summary> Returns the DSIds of the Source <see cref="IDSGeometryPrototype"/>s in the
        /// scoping prototype collection of the tool.</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getScopedContactListSource([MarshalAs(UnmanagedType.Interface)] IDSListWrapper relativeIdList);

        /// <summary> Returns the DSIds of the Target <see cref="IDSGeometryPrototype"/>s in the
        /// scoping prototype collection of the tool.</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getScopedContactListTarget([MarshalAs(UnmanagedType.Interface)] IDSListWrapper relativeIdList);

        /// <summary>
        /// Unsupported, for internal use only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        postMessageToDependents(uint iMessage);

        /// <summary>
        /// Unsupported, for internal use only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getMessage(uint IdDependent, ref uint iMessage);

        /// <summary>
        /// Unsupported, for internal use only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        registerDependent(uint IdDependent);

        /// <summary>
        /// Unsupported, for internal use only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        unregisterDependent(uint IdDependent);

        /// <summary>
        /// Unsupported, for internal use only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        replaceScopingContactIds(
            [MarshalAs(UnmanagedType.Interface)] IDSListWrapper original,
            [MarshalAs(UnmanagedType.Interface)] IDSListWrapper replacement);

        /// <summary>
        /// Unsupported, for internal use only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        scopeToAllContacts(DSContactSideScoping eSide);

        /// <summary>
        /// Unlike the ref-based getters above, this method receives the list as a COM interface and
        /// does not return a new one. The caller must therefore create the IDSListWrapper and pass
        /// it in, and the native side fills that same object. The second argument is an sbyte flag
        /// passed by value, in the same one-byte form that isUpToDate uses for its result. Because
        /// this is a ComImport interface marshaled as IUnknown, each method is bound to its vtable
        /// slot by the order it is declared in. Inserting, removing or reordering members here
        /// moves every later slot and sends calls to the wrong native method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getScopedPrototypeList([MarshalAs(UnmanagedType.Interface)] IDSListWrapper dsidList, sbyte returnZeroIfNoScoped);

        /// <summary>
        /// The caller supplies and owns the list, and the native side fills it, the same as for
        /// getScopedPrototypeList. The parameter is named topoList, while the other scoping getters
        /// here use dsidList or relativeIdList. Callers should not assume these entries can be
        /// mixed with the DSId lists from getScopingContactList or the Source and Target getters.
        /// The declaration must stay directly after getScopedPrototypeList to keep the vtable
        /// order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getScopedSurfaceList([MarshalAs(UnmanagedType.Interface)] IDSListWrapper topoList);

        /// <summary>
        /// Unsupported, for internal use only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        applyDefaultScoping();

        /// <summary>
        /// Unsupported, for internal use only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        relinkGeometry([MarshalAs(UnmanagedType.Interface)] IDSListWrapper fullTopoIdList);

        /// <summary> Toggles whether or not the scoping should be by Worksheet or Contact Regions.</summary>
        /// <param name="scopingType">The scoping type to use.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        setScopingType(DSGeometryDefineByType scopingType);
    } // IDSContactTool

    /// <summary>
    /// The wrapper class implements the managed version of the ComInterop object <see cref="IDSConvection"/> interface.
    /// This object is obtaned with ISheetModel.GetLoadByName() or IDSLoadGroup.GetPrototype
    /// EITHER of these must be called in the WorkbenchExtensions Application Container (Mechanical).<p />
    /// The managed side of the object can be obtained via SmartObjectRef.Object.<p />
    /// Type is DSLOADTYPE.DS_LOAD_CONVECTION.
    /// </summary>
    [
        ComImport,
        Guid("1861C1E6-0697-4b34-AB6F-F13FF53987CB"),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
    public interface IDSConvection
    {
        /// <summary>
        /// Sets the Library path for the Gray body radiation library.
        /// </summary>
        /// <param name="s">The path to the library</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        setLibraryPath([MarshalAs(UnmanagedType.BStr)] string s);

        /// <summary>
        /// Sets the path of the black body radiation library to use in viewfactor/view direction calculations
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        setBSLibraryPath(
            [MarshalAs(UnmanagedType.BStr)] string bs);

        /// <summary>
        /// Retrieves the path of the black body radiation library to use in viewfactor/view direction calculations
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getBSLibraryPath(
            [MarshalAs(UnmanagedType.BStr)] ref string bs);

        /// <summary>
        /// Retrieves the description that will be listed in outline view.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getDescription(
            [MarshalAs(UnmanagedType.BStr)] ref string bs);

        /// <summary>
        /// Sets the description that will be shown in outline view.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        setDescription(
            [MarshalAs(UnmanagedType.BStr)] string bs);

        /// <summary>
        /// Returns the evaluation value of this coefficient type. Currently can be ANY_TEMP_VS_ANY_COEF or TABULAR_TEMP_VS_CONVECTION_COEF.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getEvaluationType(ref COEFFICIENT_EVAL_TYPE pVal);

        /// <summary>
        /// Sets the evaluation value of this coefficient type. Currently can be ANY_TEMP_VS_ANY_COEF or TABULAR_TEMP_VS_CONVECTION_COEF.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        setEvaluationType(COEFFICIENT_EVAL_TYPE newVal);

        /// <summary>
        /// Temperature vs. Convection coefficient table.
        /// If used, <see cref="IDSConvection.setEvaluationType"/> must be set to TABULAR_TEMP_VS_CONVECTION_COEF.
        /// </summary>
        /// <param name="numEntries">The number of rows in the table</param>
        /// <param name="temp">First column of data, holding the temperatures (first 'numEntries' values)</param>
        /// <param name="coef">Second column of data, holding the convection coefficients (second 'numEntries' values)</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        setTempVsConvCoefTable(int numEntries, ref double temp, ref double coef);

        /// <summary>
        /// Resets the data in the temp vs. convection coefficient table created with the convenience
        /// method setTempVsConvCoefTable, shifting it back to interpolation style input.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        initTables();
    }

    /// <summary>
    /// Convergence criterion and tolerance of a result. IDSConvergence is implemented
    /// via IDSElementBasedConvergence and IDSGradientConvergence, ideally never on its own.
    /// </summary>
    [
        ComImport,
        Guid("74AC125C-C8E8-4c71-8B47-A39FD19AA1C0"),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
    public interface IDSConvergence
    {
        /// <summary> Is the current result set within the tolerance? </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        isConvergedResult(ref bool piFlag);

        /// <summary> Allows results to be marked as within tolerance?
        /// Values: true, false </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        markConvergedResult(bool iFlag);

        /// <summary> Gets the tolerance. </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getConvergenceToler(ref double dToler);

        /// <summary> Sets the tolerance. </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        setConvergenceToler(double val);

        /// <summary> Retrieves id for the convergence criterion. </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getConvergenceControl(ref DSConvergence iControl);

        /// <summary> Specify a convergence criterion. </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        setConvergenceControl(DSConvergence val);

        /// <summary>
        /// Gets the last result difference
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getLastDelta(ref double pVal, ref int numSolved);

        /// <summary>
        /// Experimental.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void
        getConvergenceVals(
            IntPtr pVals,
            IntPtr pPcentChanges,
            ref Int32 pLength);

        /// <summary>
        /// Experimental.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        removeLastConvergenceVal();

        /// <summary>
        /// Experimental.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        removeAllConvergenceVals();

        /// <summary>
        /// Experimental.
        /// </summary>
        /// <param name="currLoc">current loc</param>
        /// <param name="prevLoc">previous loc</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getCriticalLocation(
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] currLoc,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] prevLoc);
    } // IDSConvergence

    /// <summary>
    /// The wrapper class implements the managed version of the ComInterop object DSCoordinateSystem interface.
    /// This object is obtained from IDSCoordinateSystemGroup.GetPrototype().
    /// The managed side of the object can be obtained via SmartObjectRef.Object.
    /// Type is DSPROTOTYPE.DS_PROTOTYPE_CSYS.
    /// </summary>
    [
        ComImport,
        Guid("80C472DF-DCFE-4e20-8B1A-146185148CA0"),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
    public interface IDSCoordinateSystem
    {
        /// <summary> Gets coordinate system X orthogonal Direction. </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getXDirection(ref double dXDirection);

        /// <summary> Gets coordinate system Y orthogonal Direction. </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getYDirection(ref double dYDirection);

        /// <summary> Gets coordinate systems Z orthogonal Direction. </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getZDirection(ref double dZDirection);

        /// <summary>
        ///   <para>Returns the X,Y,Z origin location in space.</para>
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getOriginLocation(ref double pOrigin);

        /// <summary>
        ///   <para>Returns <c>true</c> if Defined coordinate systemtype has defined directions. This is the same
        /// as hasDefinition() for DS_COORIDNATESYSTEM_CARTESIAN, DS_COORIDNATESYSTEM_CYLINDRICAL, DS_COORIDNATESYSTEM_SPHERICAL
        /// only</para>
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getHasDefinedDirections(ref bool vbVal);

        /// <summary>
        /// Returns the simple type of the coordinate system (Cartesian, Cylindrical, spherical, Directional,
        /// Directional and point, Point)
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getCoordinateSystemType(ref DSCoordinateSystemType icsType);

        /// <summary> Specifies whether or not this coordinate system is the default global coordinate system.</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getIsGlobal(ref bool isGlobal);

        /// <summary>
        /// Returns the state the coordinate system is in: Auto or Manual
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getMelmedexSystemAuto(ref DSAutoOrMan pVal);

        /// <summary>
        /// Returns the Melmedex Global Coordinate system number this coordinate system maps to.
        /// Use getMelmedexSystemAuto() to determine if it's Auto or Manual. This value is only
        /// valid for Auto coordinate systems.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getMelmedexSystemNumber(ref int pVal);

        /// <summary> Not for external sue - DO NOT USE. Use setAnsCoordinateSystemData or setAnsTransformableCoordinateSystemData instead!
        /// This method set the matrix which transform coordinate from original system to this new system.
        /// The first 9 in the matrix is used to define rotation. The 10th, 11th and 12th is used to define offset
        /// If iSize is 16, which is used by superelement, is set the last 4 value is ignored and set to default.
        /// Note: setMatrix is used only for DSCoordsysSolidML_SE object.</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        setMatrix(
            int iSize,
            ref double pdMatrix);

        /// <summary>  Not for external use - DO NOT USE.
        /// Note: Left over from 6.0, setMatrix is used only for DSCoordsysSolidML_SE object.</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        setDirectionGeometry(
            eAnsCSysData eDir,
            [MarshalAs(UnmanagedType.IDispatch)] Object pDisp);

        /// <summary> Specifies the origin location and direction vectors for this <see cref="IDSCoordinateSystem"/>.</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        setAnsCoordinateSystemData(
            [MarshalAs(UnmanagedType.Interface), In] IAnsCoordinateSystem pVal);

        /// <summary> Retrieves the <see cref="IAnsCoordinateSystem"/> data for this <see cref="IDSCoordinateSystem"/>.</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsCoordinateSystem
        getAnsCoordinateSystemData();

        /// <summary>
        /// This returns the coordinate system data through the COM return value, as
        /// getAnsCoordinateSystemData does, but it takes one input count that the plain getter does
        /// not have. The [In] marks iTransforms as copied to the native side only, so nothing is
        /// written back into it. This method sits between getAnsCoordinateSystemData and
        /// setAnsTransformableCoordinateSystemData. Moving it would shift the vtable slot of every
        /// member declared after it in this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsCoordinateSystem
        getAnsCoordinateSystemDataTransformed([In] int iTransforms);

        /// <summary> Specifies the origin location and direction vectors for a transform coordinate system (this excludes global systems and relative static systems).</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        setAnsTransformableCoordinateSystemData(
            [MarshalAs(UnmanagedType.Interface), In] IAnsTransformableCoordinateSystem pVal);

        /// <summary> Retrieves the <see cref="IAnsTransformableCoordinateSystem"/> data for this <see cref="IDSCoordinateSystem"/>.
        /// Note: this method ONLY is supported with a transform coordinate systems (not static or global) in a multi-stage analysis.
        /// You must call getAnsCoordianteSystemData if you use this method and its a static or a global system.</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsTransformableCoordinateSystem
        getAnsTransformableCoordinateSystemData();

        /// <summary> Retrieves which vertex of a Ref GUI Point Scoping is being
        /// used as the origin of the coordinate system. </summary>
        /// <returns> Returns failures, if not point scoping and getHasDefinition
        /// returns false. Returns 0 if no scoping or the Melmedex ID of the point scoping. </returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getOriginComponentSelection(ref uint ComponentSelectionID);

        /// <summary> Only for Point or combo GUI Point scoped coordinate systems. This is the vertex
        /// number which is used as the origin of this coordinate system. </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        setOriginComponentSelection(uint ComponentSelectionID);

        /// <summary>Returns whether or not the Coordinate System is Suppressed. </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        isSuppressed(ref sbyte pbIsSuppressed);

        /// <summary> Only for Point or combo GUI Point scoped coordinate systems.
        /// <p />Retrieves the origin location after a model change has occurred
        /// so that a dependent analysis property is informed of the change.</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        updateCoordinateSystemOriginBasedOnComponent();

        /// <summary> Assumes checks on Orthogonality are performed by the Coordinate System.</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        setPrimaryAxisDirection([In, MarshalAs(UnmanagedType.Interface)] IAnsXYZ newVal);
    } // IDSCoordinateSystem

    /// <summary> <p>Coordinate system group controls all global and LCS added into the system.</p>
    /// <p>
    /// This object is available via IDSModalModel.GetCoordinateSystemById() or
    /// ISheetModel.GetCoordinateSystemByName(). Supplying an empty string will return all local and global
    /// coordinate systems.
    /// </p></summary>
    [ComImport, Guid("0D6FE867-3E83-486b-AADF-D02FF86DC746"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSCoordinateSystemGroup
    {
        /// <summary>
        /// Creates a new coordinate system and adds it to the system manager.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object AddGlobalCoordinateSystem();
    } // IDSCoordinateSystemGroup

    /// <summary>
    /// The wrapper class implements the managed version of the ComInterop object IDSCouplingCondition interface.
    /// The managed side of the object can be obtained via SmartObjectRef.Object. <p />
    /// Type is DSLOADTYPE.DS_LOAD_COUPLING_CONDITION.
    /// </summary>
    [
        ComImport,
        Guid("366CB9D6-627D-4f64-A77C-3472AFC00BA8"),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
    public interface IDSCouplingCondition
    {
        /// <summary>
        /// Gets the vertex selection of a coupling condition.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getComponentSelection(ref uint ComponentSelectionID);

        /// <summary>
        /// Sets the vertex ID to be used for the coupling condition. Does not assign
        /// Scoping - use IDSScopingGUI to set the scoping.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        setComponentSelection(uint ComponentSelectionID);

        /// <summary>
        /// Not supported.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        setSuppressedState(sbyte bIsSuppressed);

        /// <summary>
        /// Not supported.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        isSuppressed(ref sbyte pbIsSuppressed);

        /// <summary>
        /// Gets the coordinate system that the coordinates (x,y,z) are defined in with respect to.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getLocalCoordinates(
            ref uint localCSYS);

        /// <summary>
        /// Sets the coordinate system that the coordinates (x,y,z) are defined in with respect to.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        setLocalCoordinates(
            uint localCSYS);

        /// <summary>
        /// Gets the DOF Selection (All, Position, Rotation) to be applied to the coupling condition.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getDOFSelection(
            ref DSCouplingConditionDOFType peDOFSelection);

        /// <summary>
        /// Sets the DOF Selection (All, Position, Rotation) to be applied to the coupling condition.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        setDOFSelection(DSCouplingConditionDOFType peDOFSelection);

        /// <summary>
        /// Gets the coupling condition to scope by Mesh ID or by coordinate system.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getGeometryDefineBy(
            ref DSGeometryDefineByType peGeometryDefineBy);

        /// <summary>
        /// Sets the coupling condition to scope by Mesh ID or by coordinate system.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        setGeometryDefineBy(
            DSGeometryDefineByType peGeometryDefineBy);

        /// <summary>
        /// Gets the coupling condition rep.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getCouplingConditionRep(
            [MarshalAs(UnmanagedType.IDispatch)] ref object ppCouplingConditionRep);
    } // IDSCouplingCondition

    /// <summary> DSCrack - collection of prototypes necessary for describing
    /// elements covered under crack tip</summary>
    [ComImport, Guid("286229c2-066a-4644-a15a-851eb2568f13"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSCrack
    {
        /// <summary> Returns mesh query to retrieve mesh elements making up crack tip.
        /// This interface would help to query mesh elements which lays in crack tip
        /// region. </summary>
        /// <returns>Returns Mesh Query interface to lookup for crack tip region
        /// elements.</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMeshQuery
        getCrackMeshQuery();

        /// <summary> Retrieves all node ids which lays at location of a crack front. Crack front
        /// may consists single or multiple number of nodes depending on scoping and
        /// simulation taken place. </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsIntColl
        getCrackFrontNodeIds();

        /// <summary> Retrieves a crack front extension direction of a single node given by nodeId
        /// at crack front. Note that this operation is applicable only if "Crack direction based
        /// on crack front shape" is set as Crack Direction input parameter. Returns length of
        /// this extention direction.</summary>
        /// <param name="piMeshQuery">Mesh query interface to retrieve coordinates of a node</param>
        /// <param name="nodeId">node id at crack front whose direction is sought</param>
        /// <param name="dXDirComp">Used to return x directional component</param>
        /// <param name="dYDirComp">Used to return y directional component</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double
        getCrackFrontNodeExtensionDirection(
            [MarshalAs(UnmanagedType.Interface), In] IMeshQuery piMeshQuery, 
            [In] int nodeId, 
            out double dXDirComp, 
            out double dYDirComp);

        /// <summary>
        /// Retrieves a radius of a integretion region used to calculate SIFs. Integration
        /// is performed in a circular region around crack front centered at crack front.
        /// Returned radius is measure to boundary of this circular region.
        /// Radius length returned is infact same as that was set by excecuting method
        /// <see cref="IDSContactTool2.setCrackGrowthInput"/></summary>
        /// <param name="pRadius">Used to return integration radius length</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getCrackIntegrationRadius(out double pRadius);

        /// <summary> Retrieves a number of division taken along radius a integration region.
        /// Radius Scoping method may actually ignore user input and adopt the mesh
        /// element size as a value for Crack Div input.</summary>
        /// <param name="pCrackDiv">Used to return number of divisions</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getCrackDivAlongRadius(out int pCrackDiv);

        /// <summary>
        /// Retrieves a number of contours SIFs are calculated.
        /// </summary>
        /// <param name="pNumContours">Used to retrun number of contours</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getCrackNumContours(out int pNumContours);

        /// <summary>
        /// This is declared with out, like the other crack getters, rather than with ref as in most
        /// of the other interfaces in this file. That means the caller does not need to set pVal
        /// before the call, and the native side is expected to write it. Its slot lies between
        /// getCrackNumContours and getCrackFrontNodeNormalDirection, and it has to stay there to
        /// keep the COM vtable layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getCrackGrowthRate(out double pVal);

        /// <summary> Retrieves a crack front normal direction of a single node given by nodeId
        /// at crack front. Note that this operation is applicable only if "Crack direction based
        /// on crack front shape" is set as Crack Direction input parameter. Returns length of
        /// this normal direction.</summary>
        /// <param name="piMeshQuery">Mesh query interface to retrieve coordinates of a node</param>
        /// <param name="nodeId">node id at crack front whose direction is sought</param>
        /// <param name="dXDirComp">Used to return x directional component</param>
        /// <param name="dYDirComp">Used to return y directional component</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double
        getCrackFrontNodeNormalDirection(
            [MarshalAs(UnmanagedType.Interface), In] IMeshQuery piMeshQuery, 
            [In] int nodeId, 
            out double dXDirComp, 
            out double dYDirComp);

        /// <summary> Retrieves a crack front tangential direction of a single node given by nodeId
        /// at crack front. Note that this operation is applicable only if "Crack direction based
        /// on crack front shape" is set as Crack Direction input parameter. Returns length of
        /// this tangential direction.</summary>
        /// <param name="piMeshQuery">Mesh query interface to retrieve coordinates of a node</param>
        /// <param name="nodeId">node id at crack front whose direction is sought</param>
        /// <param name="dXDirComp">Used to return x directional component</param>
        /// <param name="dYDirComp">Used to return y directional component</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double
        getCrackFrontNodeTangentialDirection(
            [MarshalAs(UnmanagedType.Interface), In] IMeshQuery piMeshQuery, 
            [In] int nodeId, 
            out double dXDirComp, 
            out double dYDirComp);

        /// <summary> Query if scoping entities has unique material applied. This is required to verify
        /// if scoping entity has material other than orthotropic material.</summary>
        /// <returns>If orthotropic in unique material assigned to each scoping prototype
        /// return true, else return false. Returns false if there is no scoping prototype.</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool
        doesScopingHasUniqueMaterialAssignment();
    } // IDSCrack

    /// <summary>
    /// WorkbenchExtensions Application Container (Mechanical) only. <p />
    /// This object is used to specify a cross section for a beam UniversalModel. A cross section 
    /// can only applied to a beam through use of this object as it holds the cross section and 
    /// the beam together. <c>Example:</c> <code>
    /// TryCast(someIMechObject.GetXSectionAssignment(), IDSCrossSectionAssignment).</code> with an
    /// <see cref="IDSCrossSection"/> also retrieved via <code>
    /// TryCast(myAssignment.GetBeamSection(), IDSCrossSection)
    /// </code> can be considered the core of a subelement
    /// tool which defins a Beam and (via ConnectionGroups) what it is connected to.
    /// The managed side of the object can be obtained via SmartObjectRef.Object. <p />
    /// Type is DSTOOLTYPE.DS_BEAM_XSECTION_ASSIGNMENT.
    /// </summary>
    [
        ComImport,
        Guid("3d3b6f9b-cd35-4614-8b16-706d70ffe0aa"),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
    public interface IDSCrossSectionAssignment
    {
        /// <summary>
        /// Gets the underlying cross section.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getBeamSection([MarshalAs(UnmanagedType.IDispatch)] ref object pIBeamSection);

        /// <summary>
        /// Gets the cross section ID (<see cref="IDSCrossSection.getCrossSectionId"/>)
        /// </summary>
        /// <param name="crossSectionId">The ID for the cross section data, if assigned.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getCrossSectionID(ref uint crossSectionId);

        /// <summary>
        /// Translates the beam type from the Geometry type to a type recognized by the Solver.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getBeamSolverCrossSectionType(ref eBeamType pBeamType);

        /// <summary> Returns defined offset bstrType as Y or Z, the user input value, and if it isOffsetDefined.
        /// "bsType" is no longer really used for anything as offset is always interpreted
        /// as a Z coordinate value.</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getCrossSectionOffsetData([MarshalAs(UnmanagedType.BStr)] ref string bsType, ref double pdUserValue);

        /// <summary>
        /// Returns whether we are calculating the results based based on solid or shell or nas.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getModelType(ref EPrototypeModelType pVal);
    } // IDSCrossSectionAssignment

    /// <summary>
    /// WorkbenchExtensions Application Container (Mechanical) only. <p />
    /// Used to describe properties of a Beam in terms of Geometry (<see cref="IDSBeamSection"/> assigned 
    /// to a <see cref="IDSCrossSectionAssignment"/> which in turn belongs to an <see cref="IDSBeam2SE"/>).
    /// The managed side of the object can be obtained via SmartObjectRef.Object. <p />
    /// The DSId value is accessed via IDataManager.IdOfObject.
    /// Type is DSPROTOTYPETYPE.DS_PROTOTYPE_XSECTION.
    /// </summary>
    [
        ComImport,
        Guid("2B1CE0C3-BE46-466e-8A37-BD012BC93453"),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
    public interface IDSCrossSection
    {
        /// <summary> Returns a numeric ID for this cross section. IDs are as follows:<br />
        /// 1 = Circular<br />
        /// 2 = Box<br />
        /// 3 = Box_Filled<br />
        /// 4 = Pipe<br />
        /// 5 = Arbitrary<br />
        /// 6 = I_Class1_Isection<br />
        /// 7 = I_Class2_Isection<br />
        /// 8 = I_Class3_Isection<br />
        /// 9 = I_Class1_Cap<br />
        /// 10 = I_Class2_Cap<br />
        /// 11 = I_Class3_Cap<br />
        /// 12 = L<br />
        /// 13 = U<br />
        /// 14 = U_Filled<br />
        /// 15 = Z<br />
        /// 16 = Z_Filled<br />
        /// 17 = H<br />
        /// 18 = DBase </summary>
        /// <param name="csId">the numeric ID of the object</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        getCrossSectionId(ref uint csId);

        /// <summary> Gets the name of the cross section.</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string
        getName();

        /// <summary> Sets the name of the cross section.</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        setName([MarshalAs(UnmanagedType.BStr), In] string s);
    } // IDSCrossSection

    /// <summary>
    /// The wrapper class implements the managed version of the ComInterop object DSCrossSectionGroup interface.
    /// <p />
    /// This object is available via IAnsDataModel2.get() with DSDATYPE.DS_DA_CROSSSECTION.<p />
    /// The DSId values are accessed via IDataManager.IdOfObject.
    /// The managed side of the object can be obtained via SmartObjectRef.Object.<p />
    /// Type is DSPROTOTYPETYPE.DS_PROTOTYPE_XSECTION_GROUP.
    /// </summary>
    [
        ComImport,
        Guid("bc5a9fec-bcd9-4ef6-ad99-f4de91b74cdb"),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
    public interface IDSCrossSectionGroup
    {
        /// <summary> Returns an existing <see cref="IDSCrossSection"/> from its DS_Id.
        /// Supported IDs are here: <see cref="IDSCrossSection.getCrossSectionId"/></summary>
        /// <param name="csId">The DS ID of the CrossSection Prototype.</param>
        /// <param name="ppVal">Returns the prototype object addressed by csId</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        AddCrossSection(UInt32 csId, [MarshalAs(UnmanagedType.IDispatch)] ref Object ppVal);
    } // IDSCrossSectionGroup
}
