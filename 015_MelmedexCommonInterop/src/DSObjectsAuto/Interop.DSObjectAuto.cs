/*
 * Declares a COM dual interface through which managed code drives a native model object. Through
 * it, callers read and set the model's name, state and display properties, get or create its child
 * groups, create analysis environments, query bodies in a selection, and edit parts. Every call
 * goes through the runtime-callable wrapper. The wrapper reaches each member by its vtable slot,
 * fixed by declaration order, while late-bound IDispatch clients use the DispId values. Most child
 * objects come back as untyped IDispatch objects that callers must cast or late-bind; a few
 * members return typed interfaces instead. No member sets PreserveSig, so a failing native HRESULT
 * reaches the caller as an exception rather than a return code.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.DSObjectTypes;
    using Melmedex.Common.Interop.SimulationFilters;
    using Melmedex.Common.Interop.idlDSLibrary;
    using Melmedex.Common.Interop.ModelAssembly;
    using Melmedex.Common.Interop.AnsCoreObjects;

    #region IDSModelAuto

    /// <summary>
    /// The Guid is the interface ID the wrapper uses with QueryInterface when a native object is
    /// cast to this type, so it must match the native definition exactly. ComImport marks the
    /// interface as defined natively, and InterfaceIsDual lets it be called both through its vtable
    /// and through IDispatch by dispatch id.
    /// </summary>
    [Guid( "44d3bc82-b9ac-4eac-8b5f-093ff41d8542" )]
    [ComImport]
    [InterfaceType( ComInterfaceType.InterfaceIsDual )]
    public interface IDSModelAuto
    {
        /// <summary>
        /// Members of a ComImport interface take vtable slots in declaration order, and each
        /// property adds its getter and then its setter. Inserting, removing or reordering any
        /// member shifts every later slot and makes calls land on the wrong native method. The
        /// out-of-order DispId values below matter only to late-bound callers.
        /// </summary>
        [DispId( 1 )]
        string Name
        {
            // InternalCall means there is no managed body; the runtime routes the call to the COM
            // object, and the BStr marshalling turns the returned BSTR into a managed string.
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 1 )][return: MarshalAs( UnmanagedType.BStr )]get;

            // Marked In, so the string crosses to the native side only; a null managed string is
            // passed as a null BSTR.
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 1 )]
            [param: In, MarshalAs( UnmanagedType.BStr )]
            set;
        }

        [DispId( 2 )]
        int ID
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 2 )]
            get;
        }

        [DispId( 3 )]
        int Class
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 3 )]
            get;
        }

        /// <summary>
        /// Parent and Children arrive wrapped as IDispatch objects, so callers cast them to a
        /// concrete interface or late-bind them. A null interface pointer from the native side
        /// arrives as null.
        /// </summary>
        [DispId( 4 )]
        Object Parent
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 4 )][return: MarshalAs( UnmanagedType.IDispatch )]get;
        }

        [DispId( 5 )]
        Object Children
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 5 )][return: MarshalAs( UnmanagedType.IDispatch )]get;
        }

        /// <summary>
        /// The interface holds no managed state, so each group getter like this one is a fresh call
        /// into the native model rather than a cached field.
        /// </summary>
        [DispId( 10 )]
        Object Environments
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 10 )]
            [return: MarshalAs( UnmanagedType.IDispatch )]
            get;
        }

        [DispId( 11 )]
        Object PrototypeGroup
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 11 )]
            [return: MarshalAs( UnmanagedType.IDispatch )]
            get;
        }

        [DispId( 12 )]
        Object ContactGroup
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 12 )]
            [return: MarshalAs( UnmanagedType.IDispatch )]
            get;
        }

        [DispId( 13 )]
        Object MeshControlGroup
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 13 )]
            [return: MarshalAs( UnmanagedType.IDispatch )]
            get;
        }

        /// <summary>
        /// The enum crosses as its underlying integer, so a native value outside the declared
        /// members still arrives as an unnamed eObjectState value rather than failing.
        /// </summary>
        [DispId( 7 )]
        DSObjectTypes.eObjectState State
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 7 )]
            get;
        }

        [DispId( 21 )]
        Object ComponentGroup
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 21 )]
            [return: MarshalAs( UnmanagedType.IDispatch )]
            get;
        }

        [DispId( 23 )]
        Object CoordinateSystemGroup
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 23 )]
            [return: MarshalAs( UnmanagedType.IDispatch )]
            get;
        }

        [DispId( 26 )]
        Object SolutionCombinations
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 26 )]
            [return: MarshalAs( UnmanagedType.IDispatch )]
            get;
        }

        [DispId( 28 )]
        Object VTGroup
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 28 )]
            [return: MarshalAs( UnmanagedType.IDispatch )]
            get;
        }

        [DispId( 32 )]
        Object SolutionStepsGroup
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 32 )]
            [return: MarshalAs( UnmanagedType.IDispatch )]
            get;
        }

        /// <summary>
        /// Without PreserveSig, the native out-value becomes the C# return value, and a failed
        /// HRESULT is thrown instead of yielding null.
        /// </summary>
        [DispId( 16 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object AddComment();

        /// <summary>
        /// The argument is marshalled as an IDispatch pointer. An object that came from this native
        /// layer is unwrapped back to its original pointer, while a plain managed object is handed
        /// over through a COM-callable wrapper.
        /// </summary>
        [DispId( 17 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void AttachAssembly( [MarshalAs( UnmanagedType.IDispatch ), In] Object pAsmDisp );

        [DispId( 14 )]
        Object Comments
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 14 )]
            [return: MarshalAs( UnmanagedType.IDispatch )]
            get;
        }

        [DispId( 15 )]
        Object Figures
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 15 )]
            [return: MarshalAs( UnmanagedType.IDispatch )]
            get;
        }

        [DispId( 6 )]
        Object Parameters
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 6 )]
            [return: MarshalAs( UnmanagedType.IDispatch )]
            get;
        }

        /// <summary>
        /// With default COM marshalling the bool result crosses as a VARIANT_BOOL and is converted
        /// to a managed bool by the wrapper.
        /// </summary>
        [DispId( 18 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        bool HasGeometry();

        /// <summary>
        /// Like the other parameterless Add methods here, this returns the native object as
        /// IDispatch, so the caller casts it before use.
        /// </summary>
        [DispId( 19 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object AddFigure();

        [DispId( 20 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object AddComponentGroup();

        [DispId( 22 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object AddCoordinateSystemGroup();

        [DispId( 24 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object AddVTGroup();

        [DispId( 27 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object AddMeshControlGroup();

        [DispId( 30 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object AddContactGroup();

        /// <summary>
        /// DispId 25 sits between 30 and 31 here; the vtable slot follows this position, not the
        /// number, so the two orders must not be confused when adding members.
        /// </summary>
        [DispId( 25 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object AddSolutionCombination();

        [DispId( 31 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object AddSolutionStepsGroup();

        [DispId( 29 )]
        Object Prototypes
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 29 )]
            [return: MarshalAs( UnmanagedType.IDispatch )]
            get;
        }

        /// <summary>
        /// Read-only, since no setter is declared; the native side alone decides the value.
        /// </summary>
        [DispId( 33 )]
        bool Is2DGeometry
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 33 )]
            get;
        }

        [DispId( 34 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object AddSymmetryGroup();

        /// <summary>
        /// Takes the assembly as IDispatch, like AttachAssembly, and returns nothing, so a native
        /// failure is reported only as an exception.
        /// </summary>
        [DispId( 35 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void AutoCreateSymmetryGroup( [MarshalAs( UnmanagedType.IDispatch ), In] Object pAsmDisp );

        [DispId( 8 )]
        Object ParameterSet
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 8 )]
            [return: MarshalAs( UnmanagedType.IDispatch )]
            get;
        }

        /// <summary>
        /// Unlike most factory members, this returns a typed IDSEnvironmentAuto through interface
        /// marshalling, so no cast is needed. The physics type, environment id, time and selection
        /// manager are passed by value in this order.
        /// </summary>
        [DispId( 36 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.Interface )]
        IDSEnvironmentAuto CreateEnvironmentWithThermalCondition( [In]DSPhysicsType newVal, [In]uint idThermalEnv, [In]double dTime, [In, MarshalAs( UnmanagedType.IDispatch )]Object pSelMgr );

        /// <summary>
        /// Passes the list as a direct IDSListWrapper interface pointer rather than as IDispatch,
        /// so the argument must implement that interface.
        /// </summary>
        [DispId( 37 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.Interface )]
        IDSEnvironmentAuto CreateSequenceEnvironmentWithThermalCondition( [In]DSPhysicsType newVal, [In]uint idThermalEnv, [In][MarshalAs( UnmanagedType.Interface )]Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pList, [In, MarshalAs( UnmanagedType.IDispatch )]Object pSelMgr );

        [DispId( 38 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void RefreshSymmetryGroup( [MarshalAs( UnmanagedType.IDispatch ), In] Object pAsmDisp );

        [DispId( 39 )]
        Object SymmetryGroup
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 39 )]
            [return: MarshalAs( UnmanagedType.IDispatch )]
            get;
        }

        [DispId( 40 )]
        Object Images
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 40 )]
            [return: MarshalAs( UnmanagedType.IDispatch )]
            get;
        }

        [DispId( 41 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object AddImage();

        [DispId( 42 )]
        Object Charts
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 42 )]
            [return: MarshalAs( UnmanagedType.IDispatch )]
            get;
        }

        /// <summary>
        /// Returns the environment as a typed IDSEnvironmentAuto built from a single unsigned
        /// environment id.
        /// </summary>
        [DispId( 43 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.Interface )]
        IDSEnvironmentAuto CreateTransEnvWithInitialCondition( [In]uint idThermalEnv );

        /// <summary>
        /// Declares no DispId and returns nothing. Managed callers reach it through the vtable slot
        /// right after CreateTransEnvWithInitialCondition, so it must keep this position.
        /// </summary>
        [MethodImpl( MethodImplOptions.InternalCall )]
        void CreateTransThermalEnvWithInitialCondition( [In]uint idThermalEnv );

        [DispId( 44 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object AddRemotePointGroup();

        [DispId( 45 )]
        Object RemotePointGroup
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 45 )]
            [return: MarshalAs( UnmanagedType.IDispatch )]
            get;
        }

        /// <summary>
        /// Unlike the thermal variant, this takes no physics type; the id, time and selection
        /// manager are passed in this order.
        /// </summary>
        [DispId( 46 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.Interface )]
        IDSEnvironmentAuto CreateEnvironmentWithEmagCondition( [In]uint idEmagEnv, [In]double dTime, [In, MarshalAs( UnmanagedType.IDispatch )]Object pSelMgr );

        /// <summary>
        /// Takes the same three kinds of argument as CreateSequenceEnvironmentWithThermalCondition
        /// minus the physics type: an id, an IDSListWrapper and a selection manager.
        /// </summary>
        [DispId( 47 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.Interface )]
        IDSEnvironmentAuto CreateSequenceEnvironmentWithEmagCondition( [In]uint idThermalEnv, [In][MarshalAs( UnmanagedType.Interface )]Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pList, [In, MarshalAs( UnmanagedType.IDispatch )]Object pSelMgr );

        [DispId( 50 )]
        Object ConstructionGeometryGroup
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 50 )]
            [return: MarshalAs( UnmanagedType.IDispatch )]
            get;
        }

        [DispId( 51 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object AddConstructionGeometryGroup();

        /// <summary>
        /// Has no DispId, so only its vtable position identifies it. The path crosses as a BSTR and
        /// the id as an unsigned int.
        /// </summary>
        [MethodImpl( MethodImplOptions.InternalCall )]
        void WriteCAERep( [MarshalAs( UnmanagedType.BStr ), In] string bsFilePath, [In] uint dsId );

        /// <summary>
        /// The geometry type enum crosses as its integer value, followed by the path, the unit
        /// system code and the id, in that order.
        /// </summary>
        [MethodImpl( MethodImplOptions.InternalCall )]
        void WriteHDF5TransferFile( [In]DSObjectTypes.DSGeometryType eGeomType, [MarshalAs( UnmanagedType.BStr ), In] string bsFilePath, [In]int iUnitSystem, [In]uint dsID );

        /// <summary>
        /// A read/write string property. Its accessors share one DispId and take two consecutive
        /// vtable slots, getter first.
        /// </summary>
        [DispId( 10000 )]
        string CellId
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 10000 )]
            [return: MarshalAs( UnmanagedType.BStr )]
            get;

            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 10000 )]
            [param: In, MarshalAs( UnmanagedType.BStr )]
            set;
        }

        [DispId( 10001 )]
        string DisplayName
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 10001 )]
            [return: MarshalAs( UnmanagedType.BStr )]
            get;
        }

        /// <summary>
        /// Returns a typed ISimulationFilterCollection rather than IDispatch.
        /// </summary>
        [DispId( 52 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.Interface )]
        ISimulationFilterCollection GetFilterCollection();

        [DispId( 53 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.BStr )]
        string GetSelectedSolver();

        /// <summary>
        /// DisableFiltering and EnableFiltering take no arguments and return nothing, so any effect
        /// is visible only through the native model, for example via FilterEnvironmentId.
        /// </summary>
        [DispId( 54 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void DisableFiltering();

        [DispId( 55 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void EnableFiltering();

        [DispId( 56 )]
        int FilterEnvironmentId
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 56 )]
            get;
        }

        /// <summary>
        /// DispId 85 is declared between 56 and 57; as elsewhere, only the declaration position
        /// fixes the vtable slot.
        /// </summary>
        [DispId( 85 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void warn2DSurfaceNegativeZ();

        [DispId( 57 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void ResetModel();

        [DispId( 58 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void ClearModel();

        /// <summary>
        /// A managed IAnsProgress implementation passed here is exposed to native code through a
        /// COM-callable wrapper, and a null argument crosses as a null pointer.
        /// </summary>
        [DispId( 59 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void UpdateModel( [MarshalAs( UnmanagedType.Interface ), In] IAnsProgress pIProgress );

        [DispId( 60 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void SetModelDirectory( [MarshalAs( UnmanagedType.BStr ), In] string bsDirectory );

        [DispId( 61 )]
        string SystemCaption
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 61 )]
            [return: MarshalAs( UnmanagedType.BStr )]
            get;

            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 61 )]
            [param: In, MarshalAs( UnmanagedType.BStr )]
            set;
        }

        [DispId( 62 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void SetScratchSolutionDirectory( [MarshalAs( UnmanagedType.BStr ), In] string bsDirectory );

        /// <summary>
        /// A read/write bool; with default COM marshalling both directions use VARIANT_BOOL.
        /// </summary>
        [DispId( 63 )]
        bool WB2ProjectSaved
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 63 )]
            get;

            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 63 )]
            [param: In]
            set;
        }

        [DispId( 64 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object AddMeshRenumberingControlGroup();

        [DispId( 65 )]
        Object MeshRenumberingControlGroup
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 65 )]
            [return: MarshalAs( UnmanagedType.IDispatch )]
            get;
        }

        /// <summary>
        /// Declared as a get_ method because C# interfaces cannot declare properties with arguments
        /// other than indexers. The native parameterized property therefore becomes a plain method
        /// taking the selection manager and body index.
        /// </summary>
        [DispId( 66 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        double get_VolumeofOneSelectedBody( [MarshalAs( UnmanagedType.IDispatch ), In] Object piSelMgr, [In] int bodyIndex );

        /// <summary>
        /// This all-selected-bodies variant drops the body index and takes only the selection
        /// manager.
        /// </summary>
        [DispId( 67 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        double get_VolumeofAllSelectedBodies( [MarshalAs( UnmanagedType.IDispatch ), In] Object piSelMgr );

        [DispId( 68 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        double get_MassofOneSelectedBody( [MarshalAs( UnmanagedType.IDispatch ), In] Object piSelMgr, [In] int bodyIndex );

        [DispId( 69 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        double get_MassofAllSelectedBodies( [MarshalAs( UnmanagedType.IDispatch ), In] Object piSelMgr );

        /// <summary>
        /// Returns the centroid as a typed IAnsDoubleColl collection rather than a managed array,
        /// so values are read through that interface.
        /// </summary>
        [DispId( 70 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.Interface )]
        IAnsDoubleColl get_CentroidofOneSelectedBody( [MarshalAs( UnmanagedType.IDispatch ), In] Object piSelMgr, [In] int bodyIndex );

        [DispId( 71 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.Interface )]
        IAnsDoubleColl get_CentroidofAllSelectedBodies( [MarshalAs( UnmanagedType.IDispatch ), In] Object piSelMgr );

        [DispId( 72 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.BStr )]
        string get_BodyNamesOfOneSelectedEntity( [MarshalAs( UnmanagedType.IDispatch ), In] Object piSelMgr, [In] int entityIndex );

        /// <summary>
        /// The two unit codes, coordinate system id and three components are passed by value in
        /// this order, and the result comes back as an IAnsDoubleColl.
        /// </summary>
        [DispId( 73 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.Interface )]
        IAnsDoubleColl TransformVector( [In] int currentUnits, [In] int partUnits, [In] uint coordSysID, [In] double x, [In] double y, [In] double z );

        /// <summary>
        /// Argument order differs from the other body queries: the unit codes come first, then the
        /// selection manager and body index, and the coordinate system id comes last.
        /// </summary>
        [DispId( 74 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.Interface )]
        IAnsDoubleColl getMassMomentofInertiaofOneSelectedBody( [In] int currentUnits, [In] int partUnits, [MarshalAs( UnmanagedType.IDispatch ), In] Object piSelMgr, [In] int bodyIndex, [In] uint coordSysID );

        [DispId( 75 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        int get_TypeofOneSelectedBody( [MarshalAs( UnmanagedType.IDispatch ), In] Object piSelMgr, [In] int bodyIndex );

        /// <summary>
        /// The count queries return signed ints and follow the same pairing as volume and mass: one
        /// form takes a body index, the other only the selection manager.
        /// </summary>
        [DispId( 76 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        int get_NodeCountOfOneSelectedBody( [MarshalAs( UnmanagedType.IDispatch ), In] Object piSelMgr, [In] int bodyIndex );

        [DispId( 77 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        int get_NodeCountOfAllSelectedBodies( [MarshalAs( UnmanagedType.IDispatch ), In] Object piSelMgr );

        [DispId( 78 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        int get_ElementCountOfOneSelectedBody( [MarshalAs( UnmanagedType.IDispatch ), In] Object piSelMgr, [In] int bodyIndex );

        [DispId( 79 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        int get_ElementCountOfAllSelectedBodies( [MarshalAs( UnmanagedType.IDispatch ), In] Object piSelMgr );

        /// <summary>
        /// The enum is passed by value without an In attribute; value-type parameters are in-only
        /// by default, so nothing comes back through it.
        /// </summary>
        [DispId( 80 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object AddExternalEnhancedModel( DSObjectTypes.DSExternalEnhancedModelType eEnhancedModelType );

        /// <summary>
        /// Takes the model type as a plain int rather than the enum used by
        /// AddExternalEnhancedModel, so callers convert the enum value themselves.
        /// </summary>
        [DispId( 81 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object get_ExternalEnhancedModels( [In] int eEnhancedModelType );

        [DispId( 82 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object AddFractureGroup();

        [DispId( 83 )]
        Object FractureGroup
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 83 )]
            [return: MarshalAs( UnmanagedType.IDispatch )]
            get;
        }

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 because together they form one native indexed
        /// property. Each still takes its own vtable slot, getter first, and the index is unsigned,
        /// so negative values cannot be passed.
        /// </summary>
        [DispId( 10006 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.BStr )]
        string get_Tag( [In] uint index );
        [DispId( 10006 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void set_Tag( [In] uint index, [MarshalAs( UnmanagedType.BStr ), In] string newVal );
        /// <summary>
        /// AddTag, RemoveTag and get_IsTagInUse work on a tag string, while TagCount and the
        /// index-based accessors above work by position.
        /// </summary>
        [DispId( 10003 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void AddTag( [MarshalAs( UnmanagedType.BStr ), In] string newVal );
        [DispId( 10004 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void RemoveTag( [MarshalAs( UnmanagedType.BStr ), In] string tagToRemove );
        /// <summary>
        /// Declared as a get_ method because it takes an argument; the result crosses as a
        /// VARIANT_BOOL.
        /// </summary>
        [DispId( 10005 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        bool get_IsTagInUse( [MarshalAs( UnmanagedType.BStr ), In] string tagToCheck );
        [DispId( 10002 )]
        uint TagCount
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 10002 )]
            get;
        }

        /// <summary>
        /// A read/write bool whose getter and setter take two consecutive vtable slots.
        /// </summary>
        [DispId( 84 )]
        bool BlockMeshing
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 84 )]
            get;

            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 84 )]
            [param: In]
            set;
        }

        [DispId( 87 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object AddCondensedGeometry();

        [DispId( 86 )]
        Object CondensedGeometry
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 86 )]
            [return: MarshalAs( UnmanagedType.IDispatch )]
            get;
        }

        /// <summary>
        /// The parent id is unsigned, and the new folder object comes back as IDispatch.
        /// </summary>
        [DispId( 88 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object AddTreeGroupingFolder( [In] uint parentId );

        [DispId( 89 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void RemoveTreeGroupingFolder( [In] uint IdToDelete );

        [DispId( 90 )]
        Object MeshConnectionsParent
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 90 )]
            [return: MarshalAs( UnmanagedType.IDispatch )]
            get;
        }

        [DispId( 91 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object AddMeshConnectionsParent();

        [DispId( 92 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object AddMeshEditGroup();

        /// <summary>
        /// Here the setter is declared before the getter, so its vtable slot comes first, unlike
        /// the C# properties above where get always precedes set. Both share DispId 93 and are
        /// keyed by the source string and coordinate system type.
        /// </summary>
        [DispId( 93 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void set_ModelAssemblyCoordinateSystem( [MarshalAs( UnmanagedType.BStr ), In] string bsSource, [In] int csType, [MarshalAs( UnmanagedType.IDispatch ), In] Object pDisp );

        [DispId( 93 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object get_ModelAssemblyCoordinateSystem( [MarshalAs( UnmanagedType.BStr ), In] string bsSource, [In] int csType );

        /// <summary>
        /// The alignment action enum crosses as its integer value.
        /// </summary>
        [DispId( 94 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void AlignModel( [In] ModelAssemblyAlignmentAction alignmentAction );

        /// <summary>
        /// Another setter-first pair sharing one DispId and keyed by the source string; keep this
        /// order when editing.
        /// </summary>
        [DispId( 95 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void set_ModelAssemblySourceCopyNum( [MarshalAs( UnmanagedType.BStr ), In] string bsSource, [In] int copyNum );

        [DispId( 95 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        int get_ModelAssemblySourceCopyNum( [MarshalAs( UnmanagedType.BStr ), In] string bsSource );

        /// <summary>
        /// Neither the property nor its accessors carry a DispId, but it still takes two vtable
        /// slots, getter then setter.
        /// </summary>
        bool PreviewMode
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            get;

            [MethodImpl( MethodImplOptions.InternalCall )]
            [param: In]
            set;
        }

        [DispId( 96 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object AddEmptyTreeGroupingFolder( [In] uint parentId );

        /// <summary>
        /// The redraw flag crosses as a VARIANT_BOOL, by default COM marshalling of bool
        /// parameters.
        /// </summary>
        [DispId( 97 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void RemoveTreeGroupingFolderWithoutNotification( [In] uint IdToDelete, [In] bool vbIssueRedraw );

        /// <summary>
        /// Has no DispId and returns a typed IAnsIDispColl, so callers read its items through that
        /// collection interface.
        /// </summary>
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.Interface )]
        IAnsIDispColl ValidateAlignmentInputs();

        /// <summary>
        /// A setter-first pair under DispId 99, keyed by source, with the status as a plain int.
        /// </summary>
        [DispId( 99 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void set_ModelAssemblyAlignmentStatus( [MarshalAs( UnmanagedType.BStr ), In] string bsSource, [In] int iStatus );

        [DispId( 99 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        int get_ModelAssemblyAlignmentStatus( [MarshalAs( UnmanagedType.BStr ), In] string bsSource );

        /// <summary>
        /// A read-only companion to the status pair above, with no setter and no DispId, keyed by
        /// the same source string.
        /// </summary>
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.BStr )]
        string get_ModelAssemblyAlignmentStatusMessage( [MarshalAs( UnmanagedType.BStr ), In] string bsSource );

        /// <summary>
        /// Takes the property id as the kPropId_ModelAssemblyAlignmentWorksheet enum and returns a
        /// VARIANT_BOOL result.
        /// </summary>
        [MethodImpl( MethodImplOptions.InternalCall )]
        bool get_IsValidAlignmentInput( [MarshalAs( UnmanagedType.BStr ), In] string bsSource, [In] kPropId_ModelAssemblyAlignmentWorksheet propId );

        /// <summary>
        /// The last setter-first pair; it shares DispId 100 with its getter, and the bool is passed
        /// as VARIANT_BOOL.
        /// </summary>
        [DispId( 100 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void set_ModelAssemblyTransformOriginal( [MarshalAs( UnmanagedType.BStr ), In] string bsSource, [In] bool vbTransform );

        [DispId( 100 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        bool get_ModelAssemblyTransformOriginal( [MarshalAs( UnmanagedType.BStr ), In] string bsSource );

        /// <summary>
        /// A read/write bool whose accessors both use DispId 101.
        /// </summary>
        [DispId( 101 )]
        bool IsUpdateGeometryFromSource
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 101 )]
            get;

            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 101 )]
            [param: In]
            set;
        }

        /// <summary>
        /// DispIds 103 and 104 follow 101 directly; the position of these declarations, not the
        /// number gap, fixes their slots.
        /// </summary>
        [DispId( 103 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object AddCompositeFailureCriteriaGroup();

        [DispId( 104 )]
        Object CompositeFailureCriteriaGroup
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 104 )]
            [return: MarshalAs( UnmanagedType.IDispatch )]
            get;
        }

        /// <summary>
        /// These four id mappings have no DispId. Each takes an unsigned id and returns a signed
        /// int.
        /// </summary>
        [MethodImpl( MethodImplOptions.InternalCall )]
        int BodyReferenceIdForProtoId( [In] uint idProto );

        [MethodImpl( MethodImplOptions.InternalCall )]
        int ProtoIdForBodyReferenceId( [In] uint iBodyRef );

        [MethodImpl( MethodImplOptions.InternalCall )]
        int PartIdForBodyGroupId( [In] uint uiBodyGroupId );

        [MethodImpl( MethodImplOptions.InternalCall )]
        int BodyGroupIdForPartId( [In] uint uiPartId );

        /// <summary>
        /// These three parameterless bool queries have no DispId, so only their order keeps their
        /// slots fixed.
        /// </summary>
        [MethodImpl( MethodImplOptions.InternalCall )]
        bool PerformCADGrouping();

        [MethodImpl( MethodImplOptions.InternalCall )]
        bool DeleteCADGrouping();

        [MethodImpl( MethodImplOptions.InternalCall )]
        bool CADAssemblyExists();

        /// <summary>
        /// The two file paths cross as BSTRs in this order; swapping the arguments would not be
        /// caught by the type system.
        /// </summary>
        [DispId( 105 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void UpdateAssemblyFilePaths( [In] [MarshalAs( UnmanagedType.BStr )] string bsFilePMDB, [In] [MarshalAs( UnmanagedType.BStr )] string bsFileACMO );

        /// <summary>
        /// Part ids are passed as an IAnsUINTColl interface pointer rather than a managed array.
        /// </summary>
        [DispId( 106 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void MergeParts( [In] [MarshalAs( UnmanagedType.Interface )] IAnsUINTColl piPartIds );

        #region temporary entry points for geometry editing

        /// <summary>
        /// DispId 123 is declared ahead of 129 through 137, which follow in the region below.
        /// </summary>
        [DispId( 123 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void DeleteParts( [In] [MarshalAs( UnmanagedType.Interface )] IAnsUINTColl piPartIds );

        #region remesh operation

        /// <summary>
        /// The four dimensions are passed by value in this order, and the result is an unsigned id.
        /// </summary>
        [DispId( 129 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        uint CreateCylindricalBolt( [In] double headHeight, [In] double headRadius, [In] double shankHeight, [In] double shankRadius );

        /// <summary>
        /// Takes three dimensions and returns an unsigned id, like the bolt factory above it.
        /// </summary>
        [DispId( 130 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        uint CreateCylindricalNut( [In] double height, [In] double innerRadius, [In] double outterRadius );

        [DispId( 131 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        uint CreateHexBolt( [In] double headHeight, [In] double wrenchWidth, [In] double shankHeight, [In] double shankRadius );

        [DispId( 132 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        uint CreateHexNut( [In] double height, [In] double innerRadius, [In] double wrenchWidth );

        /// <summary>
        /// The caller allocates the double array. SizeConst gives the marshaller a fixed length of
        /// 16 elements, and In/Out lets the values written natively reach the caller's array.
        /// </summary>
        [DispId( 152 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void GetTransformationOnPart( [In] uint partId, [In][Out][MarshalAs( UnmanagedType.LPArray, SizeConst = 16 )] double[] Array );

        /// <summary>
        /// Uses the same 16-element array layout as GetTransformationOnPart but is marked In only.
        /// Its DispId, 133, is lower than the getter's 152 even though it is declared later.
        /// </summary>
        [DispId( 133 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void SetTransformationOnPart( [In] uint partId, [In] [MarshalAs( UnmanagedType.LPArray, SizeConst = 16 )] double[] Array );

        /// <summary>
        /// Takes an existing part id and returns another unsigned id.
        /// </summary>
        [DispId( 134 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        uint CreateInstancePart( [In] uint partId );

        /// <summary>
        /// CreateRollmark, Undo and Redo take no arguments and return nothing; failures surface
        /// only as exceptions.
        /// </summary>
        [DispId( 135 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void CreateRollmark();

        [DispId( 136 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void Undo();

        [DispId( 137 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void Redo();

        #endregion remesh operation

        /// <summary>
        /// Marshalled as a plain IUnknown rather than IDispatch, so callers reach it by casting to
        /// a COM interface the native object supports. The attribute order on the accessor does not
        /// matter.
        /// </summary>
        [DispId( 140 )]
        Object AssemblyModelingEngine
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [return: MarshalAs( UnmanagedType.IUnknown )]
            [DispId( 140 )]
            get;
        }

        #endregion temporary entry points for geometry editing

        /// <summary>
        /// Returns the graph as a BSTR string, which the caller must parse itself.
        /// </summary>
        [DispId( 107 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.BStr )]
        string getConnectivityGraphJSON();

        [DispId( 108 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        bool IsFirstMechanicalSession();

        /// <summary>
        /// Both string arguments cross as BSTRs in this order, and the result is an IDispatch
        /// object.
        /// </summary>
        [DispId( 109 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object GetFECommandsRepository( [In] [MarshalAs( UnmanagedType.BStr )] string bsSource, [In] [MarshalAs( UnmanagedType.BStr )] string bsFileIdentifier );

        [DispId( 110 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object AddImportedLoadCollectionGroup();

        [DispId( 113 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object AddFatigueCombination();

        /// <summary>
        /// The selection manager is passed as IDispatch; the lowercase object keyword is the same
        /// type as Object elsewhere.
        /// </summary>
        [DispId( 111 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object AddAMProcessSimulation( [In, MarshalAs( UnmanagedType.IDispatch )] object selMgr );

        [DispId( 112 )]
        Object AMProcessSimulation
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 112 )]
            [return: MarshalAs( UnmanagedType.IDispatch )]
            get;
        }

        /// <summary>
        /// A property written on one line; the attributes on the getter work exactly as in the
        /// expanded form.
        /// </summary>
        [DispId( 114 )]
        Object ExternalModelInfoTool { [MethodImpl( MethodImplOptions.InternalCall )] [DispId( 114 )] [return: MarshalAs( UnmanagedType.IDispatch )] get; }

        /// <summary>
        /// Unlike the other Add members, this returns nothing, so the result is read back through
        /// ExternalModelInfoTool.
        /// </summary>
        [DispId( 115 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void AddExternalModelInfoTool();

        [DispId( 116 )]
        Object FatigueCombinations { [MethodImpl( MethodImplOptions.InternalCall )] [DispId( 116 )] [return: MarshalAs( UnmanagedType.IDispatch )] get; }

        [DispId( 117 )]
        Object MaterialGroup { [MethodImpl( MethodImplOptions.InternalCall )] [DispId( 117 )] [return: MarshalAs( UnmanagedType.IDispatch )] get; }

        /// <summary>
        /// A setter-first pair under DispId 118 keyed by source, with the axis as a plain int.
        /// </summary>
        [DispId( 118 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void set_ModelAssemblyOrthogonalTransformAxis( [MarshalAs( UnmanagedType.BStr ), In] string bsSource, [In] int axis );

        [DispId( 118 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        int get_ModelAssemblyOrthogonalTransformAxis( [MarshalAs( UnmanagedType.BStr ), In] string bsSource );

        /// <summary>
        /// The progress object is passed as an interface pointer, and a managed implementation is
        /// exposed through a COM-callable wrapper.
        /// </summary>
        [DispId( 119 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object AddEngineeringModel( [MarshalAs( UnmanagedType.Interface )][In] IAnsProgress piAnsProgress );

        [DispId( 120 )]
        bool ModelHasNoGeometry
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 120 )]
            get;
        }

        [DispId( 121 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object AddPartTransformGroup();

        [DispId( 122 )]
        Object PartTransformGroup
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 122 )]
            [return: MarshalAs( UnmanagedType.IDispatch )]
            get;
        }

        [DispId( 128 )]
        Object AEDTImportManager
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 128 )]
            [return: MarshalAs( UnmanagedType.IDispatch )]
            get;
        }

        /// <summary>
        /// The lighting values cross as 4-byte floats, while LightColor below is a plain int.
        /// </summary>
        [DispId( 124 )]
        float AmbientLight
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 124 )]
            get;

            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 124 )]
            [param: In]
            set;
        }

        [DispId( 125 )]
        float DiffuseLight
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 125 )]
            get;

            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 125 )]
            [param: In]
            set;
        }

        [DispId( 126 )]
        float SpecularLight
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 126 )]
            get;

            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 126 )]
            [param: In]
            set;
        }

        [DispId( 127 )]
        int LightColor
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 127 )]
            get;

            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 127 )]
            [param: In]
            set;
        }

        [DispId( 138 )]
        Object CrossSectionGroup
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 138 )]
            [return: MarshalAs( UnmanagedType.IDispatch )]
            get;
        }

        [DispId( 139 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object AddCrossSectionGroup();

        /// <summary>
        /// The string parameter has no In attribute, but strings are in-only by default, so the
        /// call behaves the same as the In-marked strings elsewhere.
        /// </summary>
        [DispId( 141 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void BeginECADImport( [MarshalAs( UnmanagedType.BStr )] string bsFileName );

        [DispId( 142 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void AddExternalImportElapsedTime( [In] double dTimeInSecs );

        /// <summary>
        /// Returns the manager as IDispatch; AEDTImportManager reads a manager back through a
        /// separate getter.
        /// </summary>
        [DispId( 143 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object CreateAEDTImportManager();

        [DispId( 144 )]
        Object EngineeringModel
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 144 )]
            [return: MarshalAs( UnmanagedType.IDispatch )]
            get;
        }

        [DispId( 145 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void CleanupECADModel();

        [DispId( 146 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object AddFeatureDetection();

        [DispId( 147 )]
        Object FeatureDetection
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 147 )]
            [return: MarshalAs( UnmanagedType.IDispatch )]
            get;
        }

        /// <summary>
        /// The environment id comes before the path; both are passed in only.
        /// </summary>
        [DispId( 149 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void WriteSCPFileFromWorkbench( [In] int iEnvId, [In] [MarshalAs( UnmanagedType.BStr )] string bsFilePath );

        /// <summary>
        /// Takes the parent id and an IAnsUINTColl of object ids, and returns the folder as
        /// IDispatch.
        /// </summary>
        [DispId( 150 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object AddTreeGroupingFolderGivenObjects( [In] uint parentId, [MarshalAs( UnmanagedType.Interface )] [In] IAnsUINTColl pGivenObjects );

        [DispId( 151 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object AddScriptResultFolder();
        /// <summary>
        /// FreezeMeshOnAllParts and UnfreezeMeshOnAllParts take no arguments and return nothing,
        /// while the selected-part pair below takes part ids.
        /// </summary>
        [DispId( 153 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void FreezeMeshOnAllParts();
        [DispId( 154 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void UnfreezeMeshOnAllParts();

        /// <summary>
        /// Part ids travel as an IAnsUINTColl, as in MergeParts and DeleteParts.
        /// </summary>
        [DispId( 155 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void FreezeMeshOnSelectedParts( [MarshalAs( UnmanagedType.Interface ), In] IAnsUINTColl piPartIds );
        [DispId( 156 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void UnfreezeMeshOnSelectedParts( [MarshalAs( UnmanagedType.Interface ), In] IAnsUINTColl piPartIds );

        #region GeometryImportGroup

        /// <summary>
        /// A read-only group getter returning IDispatch, the same as the other group properties.
        /// </summary>
        [DispId( 157 )]
        Object GeometryImportGroup
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 157 )]
            [return: MarshalAs( UnmanagedType.IDispatch )]
            get;
        }

        #endregion GeometryImportGroup

        /// <summary>
        /// The selection manager is passed as IDispatch, and the new result comes back as
        /// IDispatch.
        /// </summary>
        [DispId( 158 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object AddScriptDefinedResult( [MarshalAs( UnmanagedType.IDispatch ), In] Object piSelectMgr );

        /// <summary>
        /// Takes a progress interface pointer and returns nothing, so a failure appears only as an
        /// exception.
        /// </summary>
        [DispId( 159 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void EvaluateScriptDefinedResults( [MarshalAs( UnmanagedType.Interface ), In] IAnsProgress piProgress );

        [DispId( 160 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object AddPythonCodeEventBased();
        
        /// <summary>
        /// Has no DispId; its position between AddPythonCodeEventBased and LoadResultFile fixes its
        /// vtable slot.
        /// </summary>
        [MethodImpl( MethodImplOptions.InternalCall )]
        void CleanImportedCondensedParts();

        /// <summary>
        /// The result file path crosses as a BSTR, and the loaded object comes back as IDispatch.
        /// </summary>
        [DispId( 161 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.IDispatch )]
        Object LoadResultFile( [MarshalAs( UnmanagedType.BStr ), In] string bsResultFile );

        // Substructure
        [MethodImpl( MethodImplOptions.InternalCall )]
        void UpdateSubstructureGeometry();

        #region IDSPreferences

        /// <summary>
        /// The URL crosses as a BSTR, and the result is a VARIANT_BOOL converted to bool.
        /// </summary>
        [DispId( 162 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        bool TestDCSConnection( [In] [MarshalAs( UnmanagedType.BStr )] string bstrUrl );

        #endregion

        #region Properties for Customization of Window title

        /// <summary>
        /// A read/write string property whose getter and setter share DispId 163.
        /// </summary>
        [DispId( 163 )]
        string CustomWindowTitle
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 163 )][return: MarshalAs( UnmanagedType.BStr )]get;

            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 163 )]
            [param: In, MarshalAs( UnmanagedType.BStr )]
            set;
        }

        /// <summary>
        /// Takes no arguments; it comes right after CustomWindowTitle's two accessor slots.
        /// </summary>
        [DispId( 164 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        void UpdateWindowTitle();
        #endregion

        #region Authentication

        /// <summary>
        /// The three strings cross as BSTRs in URL, user name, password order, and the reply comes
        /// back as an IAnsBSTRColl of strings.
        /// </summary>
        [DispId( 165 )]
        [MethodImpl( MethodImplOptions.InternalCall )]
        [return: MarshalAs( UnmanagedType.Interface )]
        IAnsBSTRColl AuthenticateForDCS( [In][MarshalAs( UnmanagedType.BStr )] string bstrUrl, [In][MarshalAs( UnmanagedType.BStr )] string bstrUsername, [In][MarshalAs( UnmanagedType.BStr )] string bstrPassword );

        /// <summary>
        /// The last member of the interface, so new members can only be added after it without
        /// shifting existing slots.
        /// </summary>
        [DispId( 166 )]
        Object AllChildrenOrDCSLowestDownstreamEnvs
        {
            [MethodImpl( MethodImplOptions.InternalCall )]
            [DispId( 166 )]
            [return: MarshalAs( UnmanagedType.IDispatch )]
            get;
        }

        #endregion
    }

    #endregion IDSModelAuto
}
