/*
 * Declares the managed view of a dual COM interface that is implemented outside this assembly. It
 * lets .NET code drive an application object: opening, saving and exporting files, reading and
 * setting display and unit options, managing parameters, licenses, transactions and jobs, and
 * reaching subobjects returned as IDispatch or IUnknown pointers. Calls go through the runtime
 * callable wrapper. No member sets PreserveSig, so a failing HRESULT from the native side surfaces
 * as an exception, and each declared return type is the native retval. Many members are read-only
 * properties that hand out IAnsDelegate objects, and the interface itself declares no .NET events.
 */
using System;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.ModelAssembly;

using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSWBApplet
{
    /// <summary>
    /// ComImport with this Guid tells the runtime not to implement the interface but to
    /// QueryInterface the COM object for this identifier. InterfaceIsDual lets calls go either
    /// through the vtable, in declaration order, or through IDispatch by DispId. Changing the Guid
    /// or reordering members breaks the binding to the native object without any compile error.
    /// </summary>
    [ComImport]
    [Guid("193fe0d0-549c-4579-9892-7c54bcaf94b2")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSAppObject
    {
        /// <summary>
        /// For a dual interface the vtable starts with three IUnknown and four IDispatch methods,
        /// so FileNew is zero-based slot 7, FileOpen slot 8 and ActiveFile's getter slot 11. Each
        /// later slot depends on the count of members above it, with every property accessor taking
        /// a slot of its own.
        /// </summary>
        [DispId(1)]
        void FileNew();

        /// <summary>
        /// The file name is marshaled as a BSTR allocated for the duration of the call and freed
        /// afterwards, and a null string goes across as a null BSTR pointer.
        /// </summary>
        [DispId(2)]
        void FileOpen([In, MarshalAs(UnmanagedType.BStr)] string filename);

        [DispId(3)]
        void FileSave();

        [DispId(4)]
        void FileSaveAs([In, MarshalAs(UnmanagedType.BStr)] string filename);

        /// <summary>
        /// The returned BSTR is copied into a managed string and freed by the marshaler, so callers
        /// never release it themselves.
        /// </summary>
        [DispId(5)]
        string ActiveFile { [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(6)]
        string BuildDate { [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// The IDispatch pointer is wrapped in a runtime callable wrapper typed as object, and a
        /// null pointer comes back as null. Callers either late-bind through it or cast it to a COM
        /// interface, which issues a QueryInterface.
        /// </summary>
        [DispId(7)]
        object Tree { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(8)]
        object AccessControl { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(9)]
        object Graphics { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(10)]
        object UserSettings { [return: MarshalAs(UnmanagedType.IDispatch)] get; }



        /// <summary>
        /// The getter and setter occupy two consecutive vtable slots, getter first. The setter
        /// makes the marshaler obtain an IDispatch pointer for the value being assigned.
        /// </summary>
        [DispId(11)]
        object UnitSystem { [return: MarshalAs(UnmanagedType.IDispatch)] get; [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }


        /// <summary>
        /// An int crosses unchanged as a 32-bit signed integer in both directions, so no range
        /// conversion takes place on either side.
        /// </summary>
        [DispId(12)]
        int UnitSystemID { get; [param: In] set; }

        [DispId(13)]
        object ErrorState { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(14)]
        object SelectionManager { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// As with UnitSystem, declaring both accessors reserves two slots in this order, so adding
        /// or removing one accessor shifts every member below.
        /// </summary>
        [DispId(15)]
        object Script { [return: MarshalAs(UnmanagedType.IDispatch)] get; [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }



        [DispId(17)]
        object PreferenceManager { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(18)]
        object GUIState { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// This is read-only, so only a getter slot exists, and the value is returned as a plain
        /// 32-bit integer rather than as a boolean.
        /// </summary>
        [DispId(19)]
        int ReadOnlyMode { get; }

        /// <summary>
        /// A bool in a COM interface member without MarshalAs is marshaled as a VARIANT_BOOL. The
        /// native side reports true as -1 and false as 0, and the marshaler converts these to a
        /// .NET bool.
        /// </summary>
        [DispId(20)]
        bool IsModified();

        [DispId(21)]
        int readCurrentUnitSysID();

        /// <summary>
        /// The getter and setter share DispId 22 but take separate vtable slots, and the setter's
        /// bool goes out as a VARIANT_BOOL.
        /// </summary>
        [DispId(22)]
        bool CanExit { get; [param: In] set; }



        [DispId(24)]
        void Export([MarshalAs(UnmanagedType.BStr)] string fileName, [MarshalAs(UnmanagedType.BStr)] string types);

        /// <summary>
        /// C# cannot declare a named property that takes an argument, so this property-style member
        /// is written as a method that takes the file name and returns a BSTR, which is converted
        /// to a managed string.
        /// </summary>
        [DispId(25)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_FileDetails([In, MarshalAs(UnmanagedType.BStr)] string filename);

        [DispId(26)]
        string TemplatesDirectory { [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// The value is returned as an unsigned 32-bit integer. A value above int.MaxValue stays
        /// positive here but changes sign under an unchecked cast to int; for example 0x80000000
        /// becomes -2147483648.
        /// </summary>
        [DispId(28)]
        uint StartupMode { get; }

        [DispId(32)]
        string WorkingDir { [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(33)]
        string JobName { [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(34)]
        void SetWorkingDirAndJob([In, MarshalAs(UnmanagedType.BStr)] string bsWorkDir, [In, MarshalAs(UnmanagedType.BStr)] string bsJobName);

        [DispId(35)]
        void FileSaveCopyAs([In, MarshalAs(UnmanagedType.BStr)] string filename);

        [DispId(36)]
        bool StructuralFilterStatus { get; [param: In] set; }

        [DispId(37)]
        bool ThermalFilterStatus { get; [param: In] set; }

        [DispId(38)]
        bool ElectromagneticFilterStatus { get; [param: In] set; }

        [DispId(39)]
        bool ShowAngleAsDegrees { get; [param: In] set; }

        [DispId(40)]
        bool ShowAngularVelocityAsRads { get; [param: In] set; }

        [DispId(41)]
        bool LicenseReleased { get; }



        /// <summary>
        /// The value is marshaled as a plain IUnknown pointer rather than IDispatch, so the wrapper
        /// is usable by casting it to a COM interface the object implements, which triggers a
        /// QueryInterface.
        /// </summary>
        [DispId(51)]
        object Solvers { [return: MarshalAs(UnmanagedType.IUnknown)] get; }

        [DispId(52)]
        bool MessageWindowVisibility { get; [param: In] set; }

        /// <summary>
        /// In both directions the string crosses as a BSTR: the getter's result is copied and
        /// freed, and the setter allocates a temporary BSTR for the call.
        /// </summary>
        [DispId(53)]
        string AppletMode { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(54)]
        bool SectionPlaneWindowVisibility { get; [param: In] set; }

        [DispId(55)]
        bool AnnotationsWindowVisibility { get; [param: In] set; }

        [DispId(56)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_FileProductVersionNumber([In, MarshalAs(UnmanagedType.BStr)] string filename);

        /// <summary>
        /// The new object comes back as an IDispatch pointer wrapped as object, and the call takes
        /// no arguments.
        /// </summary>
        [DispId(57)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddParameterSet();

        [DispId(58)]
        object ParameterSet { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(59)]
        void RemoveParameterSet();

        /// <summary>
        /// This getter and the following setter share DispId 60 because together they form one
        /// property indexed by a toolbar name. They occupy consecutive vtable slots in this order
        /// and have to stay adjacent.
        /// </summary>
        [DispId(60)]
        bool get_ToolBarVisible([In, MarshalAs(UnmanagedType.BStr)] string bsName);
        /// <summary>
        /// The toolbar name and the flag are passed by value; the flag crosses as a VARIANT_BOOL.
        /// </summary>
        [DispId(60)]
        void set_ToolBarVisible([In, MarshalAs(UnmanagedType.BStr)] string bsName, [In] bool vbFlag);



        [DispId(61)]
        void ConvertMeshToSimulation();

        /// <summary>
        /// Only a setter is declared, so this property takes a single vtable slot and cannot be
        /// read from managed code.
        /// </summary>
        [DispId(62)]
        bool TabClosing { [param: In] set; }



        /// <summary>
        /// Unlike the IAnsDelegate properties that follow, OnSave and OnLoad come back untyped as
        /// IDispatch, so callers have to cast or late-bind to use them.
        /// </summary>
        [DispId(100)]
        object OnSave { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(101)]
        object OnLoad { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// With UnmanagedType.Interface on the return, the marshaler hands back a wrapper already
        /// typed as IAnsDelegate, so no cast is needed before use.
        /// </summary>
        [DispId(102)]
        IAnsDelegate OnAfterLoad { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(103)]
        IAnsDelegate OnAfterSave { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(104)]
        IAnsDelegate OnAfterNew { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(105)]
        IAnsDelegate OnObjectSelected { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(106)]
        IAnsDelegate OnObjectChanged { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(107)]
        IAnsDelegate OnObjectCreated { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(108)]
        IAnsDelegate OnObjectDeleted { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(109)]
        IAnsDelegate OnAppletModeChanged { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(110)]
        IAnsDelegate OnProcessingStateStarted { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(111)]
        IAnsDelegate OnProcessingStateFinished { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(112)]
        IAnsDelegate OnCreateParameter { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(113)]
        IAnsDelegate OnRemoveParameter { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(114)]
        IAnsDelegate OnAddParameterAttribute { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(115)]
        IAnsDelegate OnRemoveParameterAttribute { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(116)]
        IAnsDelegate OnChangeParameterAttribute { [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// DispIds 123, 125, 126 and 127 are declared here ahead of 117 through 122 below. The
        /// vtable follows the order written, not the numeric order.
        /// </summary>
        [DispId(123)]
        IAnsDelegate OnOutputParameterChanged { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(125)]
        IAnsDelegate OnObjectAdded { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(126)]
        IAnsDelegate OnActiveObjectChanged { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(127)]
        IAnsDelegate OnSuppressedStateChanged { [return: MarshalAs(UnmanagedType.Interface)] get; }


        /// <summary>
        /// DispIds drop back from 127 to 117 here. Because early-bound calls use declaration order,
        /// these methods sit after the getters above them, and sorting the members by number would
        /// move their slots.
        /// </summary>
        [DispId(117)]
        void CreateParameter([In, MarshalAs(UnmanagedType.IDispatch)] object pParameterItf);

        /// <summary>
        /// Both arguments are passed as IDispatch pointers in the order shown, the parameter first
        /// and then its attribute.
        /// </summary>
        [DispId(118)]
        void AddParamAttribute([In, MarshalAs(UnmanagedType.IDispatch)] object pParameterItf, [In, MarshalAs(UnmanagedType.IDispatch)] object pAttributeItf);

        [DispId(119)]
        void ChangeParamAttribute([In, MarshalAs(UnmanagedType.IDispatch)] object pAttributeItf, [In, MarshalAs(UnmanagedType.IDispatch)] object pAttributeValueItf);

        [DispId(120)]
        void RemoveParamAttribute([In, MarshalAs(UnmanagedType.IDispatch)] object pParameterItf, [In, MarshalAs(UnmanagedType.IDispatch)] object pAttributeItf);

        [DispId(121)]
        void RemoveParam([In, MarshalAs(UnmanagedType.IDispatch)] object pParameterItf);

        [DispId(122)]
        void OutputParameterChanged([In, MarshalAs(UnmanagedType.IDispatch)] object pParameterItf);

        /// <summary>
        /// The DispId drops to 63 here for the same ordering reason. The operation identifier is a
        /// plain 32-bit value, the same type that GenerateNewTransactionId returns.
        /// </summary>
        [DispId(63)]
        void UserTransactionStarted([In] int iOperationId);

        [DispId(64)]
        void UserTransactionEnded([In] int iOperationId);

        [DispId(65)]
        void UserTransactionCancelled([In] int iOperationId);

        [DispId(66)]
        int GenerateNewTransactionId();

        /// <summary>
        /// Both paths cross as BSTRs; RunCFXPost2 further down takes the same two strings plus two
        /// more directories.
        /// </summary>
        [DispId(67)]
        void RunCFXPost([In, MarshalAs(UnmanagedType.BStr)] string bsInFile, [In, MarshalAs(UnmanagedType.BStr)] string bsOutFile);

        [DispId(68)]
        object SolverManager { [return: MarshalAs(UnmanagedType.IUnknown)] get; }

        [DispId(69)]
        object TreeNoCreate { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(70)]
        object AlbionSimAddinCaller { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(128)]
        IAnsDelegate OnTemporaryDatabaseSave { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(129)]
        string SaveTemporaryDSDBStatus { [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(130)]
        void SaveTemporaryDSDB([In, MarshalAs(UnmanagedType.BStr)] string bsKey);

        [DispId(131)]
        IAnsDelegate OnUserTransactionStarted { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(132)]
        IAnsDelegate OnUserTransactionFinished { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(133)]
        bool ShowMetricTemperatureInCelsius { get; [param: In] set; }

        /// <summary>
        /// These six arguments in this exact order form the native signature; the bool crosses as a
        /// VARIANT_BOOL, and the result is an IAnsVARIANTColl wrapper.
        /// </summary>
        [DispId(134)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsVARIANTColl SplitDatabaseIntoModels([In, MarshalAs(UnmanagedType.BStr)] string bsWorkingDirectory, [In, MarshalAs(UnmanagedType.BStr)] string bsFileFolder, [In, MarshalAs(UnmanagedType.BStr)] string bsFilename, [In, MarshalAs(UnmanagedType.BStr)] string bsFullPath, [In] bool vbSetThisAsSource, [In, MarshalAs(UnmanagedType.BStr)] string bsPersistenceId);

        [DispId(135)]
        IAnsDelegate OnAddCADMaterials { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(136)]
        void AddCADMaterials([In, MarshalAs(UnmanagedType.BStr)] string bsFileName);

        /// <summary>
        /// The last string lacks [In], but a string passed by value is marshaled in-only by
        /// default, so it crosses as a BSTR exactly like the others.
        /// </summary>
        [DispId(137)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsVARIANTColl GetModelInfo([In] int modelId, [In, MarshalAs(UnmanagedType.BStr)] string fullCopyPath, [In, MarshalAs(UnmanagedType.BStr)] string bsWorkingDirectory, [MarshalAs(UnmanagedType.BStr)] string bsModelDirectory);

        [DispId(138)]
        int ReadOnlyModeForVista { get; }

        /// <summary>
        /// Because of ref, a pointer to a VARIANT_BOOL is passed, so the native side can read the
        /// caller's value and overwrite it. After the call the variable holds whatever value the
        /// native side left there.
        /// </summary>
        [DispId(71)]
        void BrowseModeAfterDelete(ref bool vbReadMode);

        [DispId(139)]
        IAnsDelegate OnRefreshAll { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(140)]
        IAnsDelegate OnRefreshMaterials { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(141)]
        IAnsDelegate OnRefreshGeometry { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(142)]
        IAnsDelegate OnRefreshExternalLoad { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(143)]
        IAnsDelegate OnCADParameterValueChanged { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(144)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUnitString([In, MarshalAs(UnmanagedType.IDispatch)] object pVal);

        [DispId(145)]
        IAnsDelegate OnRequestACLERelease { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(146)]
        void RequestACLERelease();

        [DispId(147)]
        IAnsDelegate OnACLECheckedOut { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(148)]
        IAnsDelegate OnACLECheckedIn { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(149)]
        void ACLECheckOut();

        [DispId(150)]
        void ACLECheckIn();

        [DispId(151)]
        void SetBrowseMode([In] bool vbBrowseMode);

        /// <summary>
        /// Both collections are passed as interface pointers of type IAnsBSTRColl, together with
        /// the object identifier as a 32-bit integer.
        /// </summary>
        [DispId(152)]
        void WorkbenchBackupFiles([In] int objectID, [In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl filesToMove, [In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl filesToCopy);

        [DispId(153)]
        void BeforeCleanContactTool([In, MarshalAs(UnmanagedType.BStr)] string ContactToolDirName);

        [DispId(154)]
        IAnsDelegate OnWorkbenchBackupFiles { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(155)]
        IAnsDelegate OnBeforeCleanContactTool { [return: MarshalAs(UnmanagedType.Interface)] get; }



        [DispId(201)]
        void ExtractEkmData([In, MarshalAs(UnmanagedType.BStr)] string outFilePath);

        [DispId(202)]
        bool HaveAnyLicense();

        /// <summary>
        /// Only a single environment identifier is passed here;
        /// ExportDatabaseWithListOfEnvironments below takes an IAnsIntColl instead.
        /// </summary>
        [DispId(301)]
        void ExportDatabaseWithGivenEnvironment([In, MarshalAs(UnmanagedType.BStr)] string bsFullPath, [In] int envIdToKeep);

        [DispId(302)]
        void MarkCADParameterPublished([In, MarshalAs(UnmanagedType.IDispatch)] object pParamDisp);

        [DispId(303)]
        void MarkCADParameterRemoved([In, MarshalAs(UnmanagedType.IDispatch)] object pParamDisp);

        /// <summary>
        /// The parameter object goes across as an IDispatch pointer, and the answer comes back as a
        /// VARIANT_BOOL converted to bool.
        /// </summary>
        [DispId(304)]
        bool IsCADParameterPublished([In, MarshalAs(UnmanagedType.IDispatch)] object pParamDisp);



        [DispId(72)]
        uint getProductDSMeshMode();

        [DispId(305)]
        IAnsDelegate OnAfterObjectDeleted { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(306)]
        IAnsDelegate OnShareLicenseUnAvailable { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(307)]
        void FireEventOnShareLicenseUnAvailable();

        [DispId(308)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateParameterEventArgs([In, MarshalAs(UnmanagedType.IDispatch)] object pParameterItf);

        [DispId(309)]
        IAnsDelegate OnDownloadResultsComplete { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(310)]
        void FireOnDownloadResultsComplete([In, MarshalAs(UnmanagedType.IUnknown)] object pSender);

        /// <summary>
        /// Each out parameter receives an interface pointer written by the native side, which is
        /// wrapped on return; the caller supplies no initial collections.
        /// </summary>
        [DispId(156)]
        void ListObjectsInfoStream([In, MarshalAs(UnmanagedType.BStr)] string filename, [MarshalAs(UnmanagedType.Interface)] out IAnsUINTColl pObjects, [MarshalAs(UnmanagedType.Interface)] out IAnsUINTColl pCLSIDs, [MarshalAs(UnmanagedType.Interface)] out IAnsBSTRColl pNames);

        [DispId(311)]
        bool AllObjectsLicensed { get; }

        [DispId(312)]
        void SetBrowseModeForSharedModel([In] bool vbBrowseMode);

        /// <summary>
        /// The value is returned as a 64-bit floating-point number with no unit conversion applied
        /// by the marshaler.
        /// </summary>
        [DispId(313)]
        double getTimeToGrabLicense();

        [DispId(314)]
        void UpdatePrototypeGroupOutputParameters();

        [DispId(315)]
        bool ShouldContinueDespiteRunningBackgroundJob { get; [param: In] set; }

        [DispId(316)]
        object ParameterSetHolder { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(317)]
        void ACLERequestOpenDSDB();

        [DispId(318)]
        bool WorksheetWindowVisibility { get; [param: In] set; }

        /// <summary>
        /// The DispId drops to 73 here while the member stays at this position in the vtable; the
        /// four strings are passed as BSTRs in the order declared.
        /// </summary>
        [DispId(73)]
        void RunCFXPost2([In, MarshalAs(UnmanagedType.BStr)] string bsInFile, [In, MarshalAs(UnmanagedType.BStr)] string bsOutFile, [In, MarshalAs(UnmanagedType.BStr)] string bsInsDir, [In, MarshalAs(UnmanagedType.BStr)] string bsRootDir);

        [DispId(319)]
        IAnsDelegate OnSolveHandlersChanged { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(320)]
        IAnsDelegate OnSelectiveGeometryUpdate { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(321)]
        void ExecuteWorkbenchJournal([In, MarshalAs(UnmanagedType.BStr)] string bsJournal);

        [DispId(322)]
        IAnsDelegate OnWorkbenchJournalExecute { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(323)]
        IAnsDelegate OnDirty { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(324)]
        void GrabDefaultLicense();

        [DispId(325)]
        void ReleaseLicense();

        [DispId(328)]
        bool get_IsRegKeySet([In, MarshalAs(UnmanagedType.BStr)] string bsName);

        [DispId(329)]
        bool ParameterVisibility { get; [param: In] set; }

        [DispId(330)]
        IAnsDelegate OnUnitsChanged { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(333)]
        void Fire_OnExternalLayeredSectionTypeChanged();

        [DispId(335)]
        IAnsDelegate OnLightGeometryRetrievalComplete { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(336)]
        void LightGeometryRetrievalComplete([In] int modelID);

        /// <summary>
        /// The sender is passed as an IUnknown pointer: a managed object is exposed through a COM
        /// callable wrapper, and an existing runtime callable wrapper passes its underlying
        /// pointer.
        /// </summary>
        [DispId(337)]
        void FireOnSolveComplete([In, MarshalAs(UnmanagedType.IUnknown)] object pSender);

        [DispId(338)]
        IAnsDelegate OnSolveComplete { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(339)]
        bool SolveInvokedFromAddin { get; [param: In] set; }

        [DispId(340)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GenerateNewTransferId();

        /// <summary>
        /// All three arguments are interface pointers of the declared types, passed in this order.
        /// </summary>
        [DispId(341)]
        void FileAppend([In, MarshalAs(UnmanagedType.Interface)] IModelAssemblyFileOption pFileOptionColl, [In, MarshalAs(UnmanagedType.Interface)] IModelAssemblyOptions pAssemblyOptions, [In, MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);

        [DispId(342)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetPartManagerFromFile([In, MarshalAs(UnmanagedType.BStr)] string bsDatabaseFile);

        [DispId(343)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetAssemblyMeshFromFile([In, MarshalAs(UnmanagedType.BStr)] string bsDatabaseFile);

        /// <summary>
        /// This member has no DispId attribute, yet it still holds a vtable slot between
        /// GetAssemblyMeshFromFile and the OnHandleCustomParameter getter.
        /// </summary>
        bool IsScanResumeEnabled([In, MarshalAs(UnmanagedType.BStr)] string bsDatabaseFile);

        [DispId(344)]
        IAnsDelegate OnHandleCustomParameter { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(345)]
        IAnsDelegate OnUseCustomParameterInput { [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// The enum argument is passed by value as its underlying integer, and the five collections
        /// are passed as interface pointers in the order declared.
        /// </summary>
        [DispId(346)]
        void SetModelAssemblyRigidTransforms([In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl piSources, [In, MarshalAs(UnmanagedType.Interface)] IAnsIDispColl piTranslations, [In, MarshalAs(UnmanagedType.Interface)] IAnsIDispColl piRotations, [In, MarshalAs(UnmanagedType.Interface)] IAnsIntColl piTransformOriginals, [In, MarshalAs(UnmanagedType.Interface)] IAnsIntColl piTransformTypes, [In] ModelAssemblyAlignmentAction alignmentAction);

        [DispId(347)]
        IAnsDelegate OnSetModelAssemblyRigidTransforms { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(348)]
        IAnsDelegate OnJobAdded { [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// One 32-bit integer and four BSTRs are passed in this order; FireOnJobRemoved below has
        /// the identical argument list.
        /// </summary>
        [DispId(349)]
        void FireOnJobAdded([In] int iDSId, [In, MarshalAs(UnmanagedType.BStr)] string bsSolveManager, [In, MarshalAs(UnmanagedType.BStr)] string bsJobId, [In, MarshalAs(UnmanagedType.BStr)] string bsJobType, [In, MarshalAs(UnmanagedType.BStr)] string bsDescriptor);

        [DispId(350)]
        IAnsDelegate OnJobRemoved { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(351)]
        void FireOnJobRemoved([In] int iDSId, [In, MarshalAs(UnmanagedType.BStr)] string bsSolveManager, [In, MarshalAs(UnmanagedType.BStr)] string bsJobId, [In, MarshalAs(UnmanagedType.BStr)] string bsJobType, [In, MarshalAs(UnmanagedType.BStr)] string bsDescriptor);

        [DispId(352)]
        bool CheckForPendingRemoteJobsAndStopShutdown();

        [DispId(355)]
        IAnsDelegate OnCondensedGeometryEmptyPath { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(356)]
        void FireCondensedGeometryEmptyPath([In] int iModelId);

        [DispId(357)]
        IAnsDelegate OnMeshFileEmptyPath { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(358)]
        void FireMeshFileEmptyPath([In] int iModelId);

        /// <summary>
        /// The two unsigned 32-bit values are passed unchanged, and the flag crosses as a
        /// VARIANT_BOOL.
        /// </summary>
        [DispId(359)]
        void Fire_OnExternalLoadGroupDelete([In] uint dsType, [In] uint dsId, [In] bool vbOnAfterDelete);

        [DispId(360)]
        bool RSMInNewArchitectureMode { get; }

        [DispId(361)]
        IAnsDelegate OnPhysicsTypeModified { [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// The integer is followed by a collection of strings passed as an IAnsBSTRColl interface
        /// pointer.
        /// </summary>
        [DispId(362)]
        void FirePhysicsTypeModified([In] int iEnvId, [In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl pPhysicsTypeColl);

        [DispId(363)]
        IAnsDelegate OnModelAssemblyFinished { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(364)]
        void Fire_OnOnModelAssemblyFinished([In, MarshalAs(UnmanagedType.Interface)] IModelAssemblyFileOptionColl pFileOptionColl);

        [DispId(365)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetACTApplication();

        [DispId(366)]
        IAnsDelegate OnAngleUnitsChanged { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(367)]
        IAnsDelegate OnAngularVelocityUnitsChanged { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(368)]
        IAnsDelegate OnMetricTemperatureUnitsChanged { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(369)]
        void ExportDatabaseWithListOfEnvironments([In, MarshalAs(UnmanagedType.BStr)] string bsFullPath, [In, MarshalAs(UnmanagedType.Interface)] IAnsIntColl envIdsToKeep);

        /// <summary>
        /// The IntPtr is passed as a pointer-sized value unchanged, 32 or 64 bits depending on the
        /// process, and the first argument is marshaled as an IUnknown pointer.
        /// </summary>
        [DispId(370)]
        void InitializeJournalingUiHost([MarshalAs(UnmanagedType.IUnknown)] object pSimulationUiMgrUnk, IntPtr hWndParent);

        [DispId(371)]
        void DestroyJournalingUiHost();

        [DispId(372)]
        void Fire_OnModelCreated();

        [DispId(373)]
        IAnsDelegate OnModelCreated { [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// This property is read-only, so it takes a single getter slot, and its value crosses as a
        /// VARIANT_BOOL.
        /// </summary>
        [DispId(374)]
        bool IsDirty { get; }

        [DispId(375)]
        IAnsDelegate OnProjectMaterialsChanged { [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// The argument goes out as an IDispatch pointer; FillActionContextMenuEntries below has
        /// the same shape.
        /// </summary>
        [DispId(376)]
        void FillInsertContextMenuEntries([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        [DispId(377)]
        void FillActionContextMenuEntries([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        [DispId(378)]
        void OnClickMenuEntry([In, MarshalAs(UnmanagedType.BStr)] string arg);

        [DispId(379)]
        IAnsDelegate OnWorkbenchRegisterFiles { [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Both integers are passed as 32-bit values together with an IAnsBSTRColl pointer, which
        /// is the same shape as WorkbenchUnregisterFiles below.
        /// </summary>
        [DispId(380)]
        void WorkbenchRegisterFiles([In] int objectID, [In] int dispID, [In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl filesToRegister);

        [DispId(381)]
        IAnsDelegate OnWorkbenchUnregisterFiles { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(382)]
        void WorkbenchUnregisterFiles([In] int objectID, [In] int dispID, [In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl filesToRegister);

        [DispId(383)]
        IAnsDelegate OnImportMaterials { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(384)]
        void ImportMaterials([In, MarshalAs(UnmanagedType.BStr)] string bsFileName);

        [DispId(385)]
        IAnsDelegate OnNewExtensionLoaded { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(386)]
        void Fire_OnExtensionLoaded([In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl extensionsLoaded);

        [DispId(389)]
        IAnsDelegate OnTreeGroupAction { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(392)]
        void ChangeParameterOptions([In, MarshalAs(UnmanagedType.IDispatch)] object pParameterItf);

        [DispId(393)]
        IAnsDelegate OnChangeParameterOptions { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(394)]
        void Fire_OnStandaloneMechanicalActivated();

        [DispId(395)]
        IAnsDelegate OnStandaloneMechanicalActivated { [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// These three queries take no arguments and each returns a VARIANT_BOOL converted to bool.
        /// </summary>
        [DispId(396)]
        bool IsMeshingMode();

        [DispId(397)]
        bool IsResultsMode();

        [DispId(398)]
        bool IsStandalone();

        [DispId(399)]
        void Fire_OnStandaloneMechanicalNewProject();

        [DispId(400)]
        IAnsDelegate OnStandaloneMechanicalNewProject { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(401)]
        IAnsDelegate OnPythonScriptEngineReady { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(402)]
        void Fire_OnPythonScriptEngineReady();

        [DispId(403)]
        IAnsDelegate OnTreeUnGroup { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(404)]
        IAnsDelegate OnScriptEditorRun { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(405)]
        void SetUsedInModelAssembly();

        /// <summary>
        /// Value types are marshaled in-only by default, so iDSId needs no [In]. The ref object
        /// becomes a pointer to an IDispatch pointer, so the native side may replace the caller's
        /// object, and afterwards the variable holds the new wrapper.
        /// </summary>
        [DispId(406)]
        void FillDCSJobInformation(int iDSId, [MarshalAs(UnmanagedType.BStr)] string bsSolveManager, [MarshalAs(UnmanagedType.BStr)] string bsDescriptor, [MarshalAs(UnmanagedType.IDispatch)] ref object ppDCSJobInfoDisp);

    }
}
