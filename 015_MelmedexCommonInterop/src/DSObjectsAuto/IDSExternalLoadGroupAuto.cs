/*
 * Declares a COM interface through which .NET code drives a native object. Casting a COM object's
 * runtime wrapper to this type queries for the Guid. Each InternalCall member has no managed body
 * and forwards straight to the native implementation. Because the interface is dual, early-bound
 * calls go through vtable slots taken from declaration order, and late-bound callers use the
 * DispId numbers. Both must therefore match the native definition exactly. Strings cross as BSTRs,
 * and object-typed members carry IDispatch pointers that callers must cast or call dynamically.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the interface id sent to QueryInterface when a wrapper is cast to this type. If
    /// it does not match the native interface, the cast fails with an InvalidCastException instead
    /// of reaching any member.
    /// </summary>
    [Guid("5a29d78d-2859-4583-aa95-231a1c23edd0"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSExternalLoadGroupAuto
    {
        /// <summary>
        /// The getter and setter share DispId 1, the usual property get/put pair under one id. BStr
        /// marshalling converts between a managed string and a native BSTR in both directions.
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(2)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [DispId(3)]
        int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        [DispId(4)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(5)]
        object Children { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(6)]
        object Parameters { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(7)]
        DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }
        [DispId(8)]
        object ParameterSet { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// DispIds jump here, from 8 to 10 and later from 12 to 14. Ids need not be contiguous;
        /// they only have to equal the native numbers.
        /// </summary>
        [DispId(10)]
        object Comments { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(11)]
        object Figures { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(12)]
        object Images { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(14)]
        int SourceLoad { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [param: In] set; }
        /// <summary>
        /// PreserveSig is not set, so a failing native HRESULT is raised as a COMException. The
        /// native out-value becomes the managed return value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
        object AddComment();
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(41)]
        object AddFigure();
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(42)]
        object AddImage();
        /// <summary>
        /// [In] parameters are copied to native code only, and nothing is copied back into the
        /// managed strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(43)]
        void AddExternalLinkInfo([In, MarshalAs(UnmanagedType.BStr)] string bsFileName, [In, MarshalAs(UnmanagedType.BStr)] string bsDataIdentifier);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(44)]
        void RemoveExternalLinkInfo();
        [DispId(45)]
        string ExternalDataIdentifier { [MethodImpl(MethodImplOptions.InternalCall), DispId(45)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Only a setter is declared, so managed code can assign this value but has no way to read
        /// it through this interface.
        /// </summary>
        [DispId(62)]
        string ExternalDataCellId { [MethodImpl(MethodImplOptions.InternalCall), DispId(62)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// All six parameters are strings, so swapping two arguments still compiles but sends the
        /// wrong values. The order shown is the order the native method receives.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(46)]
        void InitializeWithExternalLinkInfo([In, MarshalAs(UnmanagedType.BStr)] string bsPhysicsType, [In, MarshalAs(UnmanagedType.BStr)] string bsAnalysisType, [In, MarshalAs(UnmanagedType.BStr)] string bsSolverType, [In, MarshalAs(UnmanagedType.BStr)] string bsSourceDimension, [In, MarshalAs(UnmanagedType.BStr)] string bsFileName, [In, MarshalAs(UnmanagedType.BStr)] string bsDataIdentifier);
        /// <summary>
        /// The enum travels as its underlying integer value, so it must match the numbering the
        /// native side expects.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(47)]
        object AddExternalLoad([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] DSObjectTypes.DSExternalLoadType eExternalLoadType);
        /// <summary>
        /// This member has DispId 15 but sits after DispId 47. Its vtable slot comes from its
        /// position here, not from the id.
        /// </summary>
        [DispId(15)]
        string AddinName { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(48)]
        void AddSourceId([In] int iEnvId);
        [DispId(49)]
        int SourceId { [MethodImpl(MethodImplOptions.InternalCall), DispId(49)] get; }
        /// <summary>
        /// A bool in a COM interface is marshalled by default as VARIANT_BOOL, where true is -1 and
        /// false is 0.
        /// </summary>
        [DispId(16)]
        bool Suppressed { [MethodImpl(MethodImplOptions.InternalCall), DispId(16)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(16)] [param: In] set; }
        [DispId(50)]
        string SourceTransferFile { [MethodImpl(MethodImplOptions.InternalCall), DispId(50)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(50)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(51)]
        string SourceResultFile { [MethodImpl(MethodImplOptions.InternalCall), DispId(51)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(51)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(52)]
        int ExportSetup { [MethodImpl(MethodImplOptions.InternalCall), DispId(52)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(52)] [param: In] set; }
        [DispId(53)]
        bool ExportAfterSolve { [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] [param: In] set; }
        [DispId(54)]
        double ExportTime { [MethodImpl(MethodImplOptions.InternalCall), DispId(54)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(54)] [param: In] set; }
        [DispId(56)]
        object ExportFiles { [MethodImpl(MethodImplOptions.InternalCall), DispId(56)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Interface marshalling passes the progress object's own interface pointer rather than an
        /// IDispatch pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(55)]
        void ExportResults([In, MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsProgress piProgress);
        [DispId(57)]
        string SourceSolver { [MethodImpl(MethodImplOptions.InternalCall), DispId(57)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(59)]
        string SourcePhysics { [MethodImpl(MethodImplOptions.InternalCall), DispId(59)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(60)]
        string DestinationPhysics { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(61)]
        string SourceGeometryDimensions { [MethodImpl(MethodImplOptions.InternalCall), DispId(61)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(61)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006, which is how a property with an index argument
        /// looks when declared as two separate methods. Managed callers invoke them directly as
        /// methods.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10006)]
        string get_Tag([In] uint index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10006)]
        void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10003)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10004)]
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        /// <summary>
        /// This is another getter with an argument, declared as a plain method. The bool it returns
        /// is marshalled as VARIANT_BOOL, the same as the Suppressed property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10005)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        [DispId(10002)]
        uint TagCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(10002)] get; }
        [DispId(63)]
        string SourceAnalysisType { [MethodImpl(MethodImplOptions.InternalCall), DispId(63)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(64)]
        bool TransferLoadsDuringSolve { [MethodImpl(MethodImplOptions.InternalCall), DispId(64)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(64)] [param: In] set; }
        /// <summary>
        /// Returned as a raw IntPtr without interface marshalling; the caller receives an
        /// unmanaged pointer and must handle its lifetime and conversion manually.
        /// </summary>
        [DispId(66)]
        IntPtr VariationsRpm { [MethodImpl(MethodImplOptions.InternalCall), DispId(66)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(67)]
        void CreateExternalLoadSurfaceForceDensitiesForAllRPMs([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        /// <summary>
        /// The value crosses as an unsigned 32-bit integer, so managed code cannot pass a negative
        /// step.
        /// </summary>
        [DispId(68)]
        uint AMTransferStepNumber { [MethodImpl(MethodImplOptions.InternalCall), DispId(68)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(68)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(69)]
        void CreateExternalLoadVelocitiesForAllRPMs([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(70)]
        void CreateExternalLoadBodyForceDensitiesForAllRPMs([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        /// <summary>
        /// These two getters, like several methods below, carry no DispId attribute. Early-bound
        /// calls still reach them through their vtable position.
        /// </summary>
        uint PrirezaSurfaces { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        uint PrirezaVolumes { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(18)]
        bool DeleteMappedDataFiles { [MethodImpl(MethodImplOptions.InternalCall), DispId(18)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(18)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshPerResultFileTimestampChange();
        /// <summary>
        /// The native call writes both integers, and they come back through out parameters. The
        /// method itself returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CollectResultFileTimestamp(out int piYMD, out int piHMS);
        [DispId(71)]
        WBUnitTypes.WBUnitSystemType SourceResultFileUnitSystem { [MethodImpl(MethodImplOptions.InternalCall), DispId(71)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(71)] [param: In] set; }
        [DispId(72)]
        string SourceResultFileTimestamp { [MethodImpl(MethodImplOptions.InternalCall), DispId(72)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(73)]
        DSObjectTypes.DSSourceDimension SourceDimension { [MethodImpl(MethodImplOptions.InternalCall), DispId(73)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(73)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool SourceResultFileHasUnitSystem();
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetUnitSystemOfExternalResultFile([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        /// <summary>
        /// The unit system is passed here as a plain int. SourceResultFileUnitSystem uses the
        /// WBUnitSystemType enum for the same kind of value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PutSourceResultFile([In, MarshalAs(UnmanagedType.BStr)] string newVal, [In] int iUnits, [In] bool vbFileHasUnits);
        /// <summary>
        /// Slots are assigned in declaration order. Any member added to the native interface must
        /// appear here at the same position, or every call to a later member lands on the wrong
        /// slot.
        /// </summary>
        [DispId(74)]
        string ExternalDataComponentId { [MethodImpl(MethodImplOptions.InternalCall), DispId(74)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
