/*
 * Defines integer enums that mirror numeric codes exchanged with COM, plus COM event-argument
 * interfaces whose properties are implemented by the COM object behind each imported interface.
 * Each interface's GUID identifies it to QueryInterface. Members are laid out in declaration
 * order, so adding, removing or reordering members or accessors shifts the slots a COM caller
 * uses. Properties with only a getter are read-only to managed code. Those with setters let a
 * handler write values back to the COM object.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop;
    using Scripting=Melmedex.Common.Interop.Scripting;
    using ComSupport=Melmedex.Common.Interop.ComSupport ;
    using Melmedex.Common.Interop.AnsCoreObjects;

    /// <summary>
    /// Members are numbered explicitly from 0 to 5, so a raw int received from native code casts
    /// straight to the matching member; changing a value breaks that mapping.
    /// </summary>
    public enum DSAppCommandRegionType : int
    {
        DS_AppCommandRegionGeneral = 0,
        DS_AppCommandRegionCamera = 1,
        DS_AppCommandRegionGraphics = 2,
        DS_AppCommandRegionRibbon = 3,
        DS_AppCommandRegionObject = 4,
        DS_AppCommandRegionUIMenu = 5,
    } // - Enum DSAppCommandRegionType

    /// <summary>
    /// Values run contiguously from 0 to 10. DS_OutcomeUnknown at 0 is also what
    /// default(DSProcessingOutcome) yields, so an unset field reads as unknown.
    /// </summary>
    public enum DSProcessingOutcome : int
    {
        DS_OutcomeUnknown = 0,
        DS_OutcomeFailure = 1,
        DS_OutcomeFullSolve = 2,
        DS_OutcomePost = 3,
        DS_OutcomeAsyncSolving = 4,
        DS_OutcomePartialSolve = 5,
        DS_OutcomeNoChange = 6,
        DS_OutcomeWroteInputFile = 7,
        DS_OutcomeUserAbort = 8,
        DS_OutComeShareLicenseFailure = 9,
        DS_OutcomeSolvePostSnippet = 10,
    } // - Enum DSProcessingOutcome

    /// <summary>
    /// Values run contiguously from 0 to 20. A cast from any int outside that range still succeeds
    /// in C# but gives an unnamed value, so Enum.IsDefined is needed to detect it.
    /// </summary>
    public enum DSProcessingStateSubType : int
    {
        DS_ProcessingUnknown = 0,
        DS_AddingObjects = 1,
        DS_UpdatingMultipleSelectedObjects = 2,
        DS_RemovingMultipleSelectedObjects = 3,
        DS_RelinkingGeometry = 4,
        DS_AutoContactGeneration = 5,
        DS_AutoVirtualCellGeneration = 6,
        DS_ProcessingWritingMelmedexInput = 7,
        DS_ProcessingMeshing = 8,
        DS_ProcessingPostResults = 9,
        DS_ProcessingSolve = 10,
        DS_UpdateGeometryWithMesh = 11,
        DS_AutoMeshConnectionsGeneration = 12,
        DS_GenerateCDBSolve = 13,
        DS_ProcessingSCRestart = 14,
        DS_ProcessingConnectionsSolve = 15,
        DS_AttachMesh = 16,
        DS_GenerateCDBFromMAPDL = 17,
        DS_CleaningMultipleSelectedObjects = 18,
        DS_ExecutePostCommands = 19,
        DS_AddingMultipleProbeResults = 20,
    } // - Enum DSProcessingStateSubType

    /// <summary>
    /// Numbering has gaps: 3, 4, 8, 13 and 14 have no member. Casting one of them, for example
    /// (DSProcessingStateType)8, yields a value that ToString prints as "8" and that Enum.IsDefined
    /// rejects, so a switch over this type should keep a default branch.
    /// </summary>
    public enum DSProcessingStateType : int
    {
        DS_ProcessingStateTypeUnknown = 0,
        DS_ATTACH_GEOMETRY = 1,
        DS_FIND_ANSWERS = 2,
        DS_OBJECT_PASTE = 5,
        DS_FILE_IO = 6,
        DS_MULTIPLE_OBJECT_ADD = 7,
        DS_GENERIC_LONG_OPERATION = 9,
        DS_CLEAN_RESULTS = 10,
        DS_LOAD_MESH_FROM_FILE = 11,
        DS_GEOMETRY_CONFIGURATION_CHANGE = 12,
        /// <summary>
        /// These values, 15 and 16, are not adjacent to DS_FIND_ANSWERS at 2, so a numeric range
        /// check cannot group the three together.
        /// </summary>
        DS_FIND_ANSWERS_SOLVE = 15,
        DS_FIND_ANSWERS_POST = 16,
        DS_CLOAK_FOR_SAVE = 17,
        DS_CLEAR_RESULTS_WB2 = 18,
        DS_IMPORT_LOAD = 19,
        DS_CLEAN_SETUP_FILES_AND_RESULTS = 20,
        DS_GEOMETRY_REFS_RELINKED = 21,
        DS_GEOMETRY_REFRESH = 22,
        DS_IMPORT_EXTERNAL_ENHANCEDMODEL = 23,
        DS_IMPORT_NAMED_SELECTIONS = 24,
        DS_DATABASE_MERGE = 25,
        DS_MESH_READONLY = 26,
        DS_RELINK_MODEL_ASSEMBLY_ATTACHMENTS = 27,
        DS_GENERATE_ELEMENTORIENTATION = 28,
        DS_CLEAN_CONDENSED_GEOMETRY = 29,
        DS_CLEAR_EXPANSION_FILES = 30,
        DS_GEOMETRY_REFS_RESET = 31,
        DS_GEOMETRY_PROMOTE_OPERATION = 32,
        DS_GEOMETRY_MULTIPLE_PROMOTE_OPERATION = 33,
        DS_GEOMETRY_TRANSFORM_OPERATION = 34,
        DS_OBJECT_GENERATOR_OPERATION = 35,
        DS_GEOMETRY_PROMOTE_OPERATION_WITH_SKIP_MESH_UPDATE = 36,
        DS_GEOMETRY_IMPORT_OPERATION = 37,
    } // - Enum DSProcessingStateType

    /// <summary>
    /// InterfaceIsIUnknown means the interface exposes only a vtable and no IDispatch. Callers bind
    /// by slot position, and the DispId values play no part in late-bound calls.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("1ed36be1-8a86-43A3-874f-7565180984fb")]
    [ComImport()]
    public interface IAfterDatabaseLoadEventArgs
    {
        [DispId(((int)(0x01)))]
        System.String Version
        {
            // Version has only a getter, and its BSTR result is converted to a managed string on
            // return.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            
            [DispId(0x01)]
            get ;
        } // - property Version
    } // - Interface IAfterDatabaseLoadEventArgs

    /// <summary>
    /// This is a dual interface, reachable both through the vtable and through IDispatch, where
    /// each DispId below names its member for late-bound callers.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("07dd7380-2f33-4c8b-a18c-497ae7a8d472")]
    [ComImport()]
    public interface IAnsAttributeEventArgs
    {
        [DispId(((int)(0x01)))]
        System.String Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            
            [DispId(0x01)]
            get ;

            // The setter takes the new name as an input-only BSTR, so changes made to it on the
            // COM side do not flow back.
            [MethodImpl(MethodImplOptions.InternalCall)]
            
            [DispId(0x01)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set ;
        } // - property Name
        [DispId(((int)(0x02)))]
        System.String ParamId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            
            [DispId(0x02)]
            get ;

            [MethodImpl(MethodImplOptions.InternalCall)]
            
            [DispId(0x02)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set ;
        } // - property ParamId
        /// <summary>
        /// UnmanagedType.Struct marshals the object as a VARIANT, so Value can carry any
        /// VARIANT-compatible type; for example, an int becomes VT_I4 and a string VT_BSTR.
        /// </summary>
        [DispId(((int)(0x03)))]
        System.Object Value
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            
            [DispId(0x03)]
            get ;

            [MethodImpl(MethodImplOptions.InternalCall)]
            
            [DispId(0x03)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set ;
        } // - property Value
    } // - Interface IAnsAttributeEventArgs

    /// <summary>
    /// Every property here has only a getter, so a handler can read these arguments but cannot
    /// assign them.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("be56b55c-b168-4994-8528-4f94d2a32b99")]
    [ComImport()]
    public interface IAnsBeforeActionEventArgs
    {
        [DispId(((int)(0x01)))]
        System.Int32 ObjectID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            
            [DispId(0x01)]
            get ;
        } // - property ObjectID
        [DispId(((int)(0x02)))]
        System.String ContactToolDirectoryName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            
            [DispId(0x02)]
            get ;
        } // - property ContactToolDirectoryName
        /// <summary>
        /// The collection is returned as an interface pointer wrapped in a runtime-callable
        /// wrapper. There is no setter, so the handler cannot replace it with another collection.
        /// </summary>
        [DispId(((int)(0x03)))]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl FilesToKeep
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            
            [DispId(0x03)]
                get ;
        } // - property FilesToKeep
        [DispId(((int)(0x04)))]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl AdditionalFilesToBackup
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            
            [DispId(0x04)]
                get ;
        } // - property AdditionalFilesToBackup
    } // - Interface IAnsBeforeActionEventArgs

    /// <summary>
    /// All twelve properties are read-write, with DispIds 0x01 to 0x0c, that is 1 to 12. The DispId
    /// on each property matches the ones on its accessors, and a new member needs an id not already
    /// used, such as 0x0d (13).
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("a4352950-af69-4162-a205-ff55f1acd90f")]
    [ComImport()]
    public interface IAnsCreateCustomParameterEventArgs
    {
        [DispId(((int)(0x01)))]
        System.String Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            
            [DispId(0x01)]
            get ;

            [MethodImpl(MethodImplOptions.InternalCall)]
            
            [DispId(0x01)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set ;
        } // - property Name
        [DispId(((int)(0x02)))]
        System.String ParamId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            
            [DispId(0x02)]
            get ;

            [MethodImpl(MethodImplOptions.InternalCall)]
            
            [DispId(0x02)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set ;
        } // - property ParamId
        /// <summary>
        /// Int32 properties such as FolderDSId, Access and Type are passed as plain 32-bit
        /// integers, which need no marshaling attribute.
        /// </summary>
        [DispId(((int)(0x03)))]
        System.Int32 FolderDSId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            
            [DispId(0x03)]
            get ;

            [MethodImpl(MethodImplOptions.InternalCall)]
            
            [DispId(0x03)]
            [param: In]
            set ;
        } // - property FolderDSId
        [DispId(((int)(0x04)))]
        System.Int32 Access
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            
            [DispId(0x04)]
            get ;

            [MethodImpl(MethodImplOptions.InternalCall)]
            
            [DispId(0x04)]
            [param: In]
            set ;
        } // - property Access
        [DispId(((int)(0x05)))]
        System.Int32 Type
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            
            [DispId(0x05)]
            get ;

            [MethodImpl(MethodImplOptions.InternalCall)]
            
            [DispId(0x05)]
            [param: In]
            set ;
        } // - property Type
        /// <summary>
        /// Like Value on IAnsAttributeEventArgs, this is a VARIANT, so reading it returns a boxed
        /// managed value whose type depends on what the COM side stored.
        /// </summary>
        [DispId(((int)(0x06)))]
        System.Object Value
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            
            [DispId(0x06)]
            get ;

            [MethodImpl(MethodImplOptions.InternalCall)]
            
            [DispId(0x06)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set ;
        } // - property Value
        [DispId(((int)(0x07)))]
        System.String UnitString
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            
            [DispId(0x07)]
            get ;

            [MethodImpl(MethodImplOptions.InternalCall)]
            
            [DispId(0x07)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set ;
        } // - property UnitString
        [DispId(((int)(0x08)))]
        System.String QuantityName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            
            [DispId(0x08)]
            get ;

            [MethodImpl(MethodImplOptions.InternalCall)]
            
            [DispId(0x08)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set ;
        } // - property QuantityName
        [DispId(((int)(0x09)))]
        System.String Expression
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            
            [DispId(0x09)]
            get ;

            [MethodImpl(MethodImplOptions.InternalCall)]
            
            [DispId(0x09)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set ;
        } // - property Expression
        /// <summary>
        /// 0x0a is 10 in decimal, so ExpressionID follows Expression at 9 in both slot and DispId
        /// order.
        /// </summary>
        [DispId(((int)(0x0a)))]
        System.String ExpressionID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            
            [DispId(0x0a)]
            get ;

            [MethodImpl(MethodImplOptions.InternalCall)]
            
            [DispId(0x0a)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set ;
        } // - property ExpressionID
        [DispId(((int)(0x0b)))]
        System.String UnitSystemName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            
            [DispId(0x0b)]
            get ;

            [MethodImpl(MethodImplOptions.InternalCall)]
            
            [DispId(0x0b)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set ;
        } // - property UnitSystemName
        /// <summary>
        /// In a COM interface method a bool marshals by default as VARIANT_BOOL, where true is -1
        /// and false is 0. Setting Handled writes that value through the setter to the COM object.
        /// </summary>
        [DispId(((int)(0x0c)))]
        System.Boolean Handled
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            
            [DispId(0x0c)]
            get ;

            [MethodImpl(MethodImplOptions.InternalCall)]
            
            [DispId(0x0c)]
            [param: In]
            set ;
        } // - property Handled
    } // - Interface IAnsCreateCustomParameterEventArgs

} // - Namespace DSWBApplet
