/*
 * Declares managed views of COM interfaces that are implemented outside this assembly: a message
 * store, six property-only interfaces whose names end in EventArgs, and a handler that exposes
 * flags, update and file-writing calls, delegate getters and Signal methods. Because each
 * interface is ComImport, the runtime builds every call from these declarations alone. The Guid is
 * the interface id used when a COM object is cast to the interface, declaration order fixes each
 * member's vtable slot, and the DispId serves late-bound IDispatch callers. No member uses
 * PreserveSig, so a failing HRESULT from the object reaches the caller as an exception. The Signal
 * methods take the same fields that the matching EventArgs interfaces hold.
 */
namespace Melmedex.Common.Interop.ParaMeshAddin
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dual means callers can bind through the vtable in declaration order or through IDispatch by
    /// DispId. Inserting, removing or reordering members, or changing a DispId, breaks binding
    /// against the existing COM object.
    /// </summary>
    [Guid("21dc1fc5-2a3c-4982-ad0f-efe350a7c40d"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IParaMeshMessages
    {
        /// <summary>
        /// The property is write-only, so the object cannot be read back through this interface.
        /// The value set must be one the runtime can pass as an IDispatch pointer.
        /// </summary>
        [DispId(1)]
        object WB { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: MarshalAs(UnmanagedType.IDispatch), In] set; }

        /// <summary>
        /// The message id crosses as a BSTR, and the outcome comes back through the out lResult
        /// rather than as a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void DisplayMessage([MarshalAs(UnmanagedType.BStr), In] string bsMessageID, [In] Melmedex.Common.Interop.ParaMeshDefines._eMessageType eTypeOfMessage, out int lResult);

        /// <summary>
        /// Its parameters and marshalling are the same as DisplayMessage's, so only the slot and
        /// DispId 3 decide which of the two the object runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void DisplayMessageWithoutTranslating([MarshalAs(UnmanagedType.BStr), In] string bsMessage, [In] Melmedex.Common.Interop.ParaMeshDefines._eMessageType eTypeOfMessage, out int lResult);

        /// <summary>
        /// The count is getter-only and has no setter, so callers cannot resize the store through
        /// it.
        /// </summary>
        [DispId(4)]
        int MessageCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }

        /// <summary>
        /// This is the method form of an indexed getter, returning the item at lIndex as a BSTR
        /// that the marshaller turns into a string. The interop layer adds no range check on
        /// lIndex, so an out-of-range index is left to the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_MessageItem([In] int lIndex);

        /// <summary>
        /// Text and type both come back through out parameters, with the string filled by the
        /// callee as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void GetMessageItem([In] int lIndex, [MarshalAs(UnmanagedType.BStr)] out string pMessage, out Melmedex.Common.Interop.ParaMeshDefines._eMessageType messageType);

        /// <summary>
        /// The signature is identical to GetMessageItem's, and only slot and DispId 7 tell them
        /// apart. Swapping the two declarations would silently swap which native method runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void TakeOutMessageItem([In] int lIndex, [MarshalAs(UnmanagedType.BStr)] out string pMessage, out Melmedex.Common.Interop.ParaMeshDefines._eMessageType messageType);

        /// <summary>
        /// The getter returns a plain interface pointer typed as this same interface.
        /// </summary>
        [DispId(8)]
        IParaMeshMessages Instance { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Delete takes no arguments and returns nothing, so a failure shows up only as the
        /// exception raised from its HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        void Delete();
    }

    [Guid("96255c63-ac17-4363-91c0-16d3241ae920"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IParameterCreatedEventArgs
    {
        /// <summary>
        /// Getter and setter share DispId 1, as property get and put do on a dual interface, and
        /// both directions marshal as BSTR.
        /// </summary>
        [DispId(1)]
        string ParameterName { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: MarshalAs(UnmanagedType.BStr), In] set; }

        /// <summary>
        /// The double crosses by value with no MarshalAs, since it needs no conversion.
        /// </summary>
        [DispId(2)]
        double ReferenceValue { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }
    }

    [Guid("20b7f814-8c7b-4031-b0ce-4e6eccebc63c"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IParameterDeletedEventArgs
    {
        [DispId(1)]
        string ParameterName { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
    }

    [Guid("12e8b3f5-ba25-4bb6-bf16-99c3a7ac1a1f"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IParameterLinkedEventArgs
    {
        [DispId(1)]
        string ParameterName { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: MarshalAs(UnmanagedType.BStr), In] set; }

        /// <summary>
        /// ConfigurationName uses the same BSTR get/put pattern as ParameterName but under DispId
        /// 2.
        /// </summary>
        [DispId(2)]
        string ConfigurationName { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: MarshalAs(UnmanagedType.BStr), In] set; }

        /// <summary>
        /// Value is read/write and uses DispId 3, so this interface carries the name, the
        /// configuration and a number together.
        /// </summary>
        [DispId(3)]
        double Value { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; }
    }

    [Guid("ccf30642-7f36-424b-966b-005da8ffe0a1"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IParameterUnlinkedEventArgs
    {
        [DispId(1)]
        string ParameterName { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: MarshalAs(UnmanagedType.BStr), In] set; }

        /// <summary>
        /// It has the same two string properties as the linked variant but no Value.
        /// </summary>
        [DispId(2)]
        string ConfigurationName { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
    }

    [Guid("6ca024f4-748a-43f9-9689-36aed0688e39"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IProgressUpdatedEventArgs
    {
        /// <summary>
        /// The enum crosses as its underlying integer value.
        /// </summary>
        [DispId(1)]
        eProgressionAction ProgressionAction { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }

        [DispId(2)]
        double OverallProgress { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }

        /// <summary>
        /// PhaseName is a BSTR read/write property that sits beside the numeric progress.
        /// </summary>
        [DispId(3)]
        string PhaseName { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
    }

    [Guid("38891263-afd8-4d41-9c33-d8a686a04199"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRequestACLEReleaseEventArgs
    {
        /// <summary>
        /// OperationName is the only member, a BSTR read/write string.
        /// </summary>
        [DispId(1)]
        string OperationName { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
    }

    /// <summary>
    /// The handler mixes getter-only flags, a read/write path, parameter exchange through
    /// collection interfaces, update and write calls, and getters for delegate objects.
    /// </summary>
    [Guid("4d391770-9674-4bcc-a01e-5f70ed104e71"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWB2ParaMeshAddinHandler
    {
        /// <summary>
        /// Unless MarshalAs says otherwise, bool in a COM interface marshals as VARIANT_BOOL. That
        /// holds for every bool flag and parameter in this interface.
        /// </summary>
        [DispId(1)]
        bool BodySelectionAllowed { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

        [DispId(2)]
        bool PartSelectionAllowed { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }

        /// <summary>
        /// DataBaseFilePath is the only read/write property on the handler, and it is a BSTR in
        /// both directions.
        /// </summary>
        [DispId(3)]
        string DataBaseFilePath { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: MarshalAs(UnmanagedType.BStr), In] set; }

        [DispId(4)]
        bool EditRequired { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }

        [DispId(5)]
        bool ImportingLegacyDB { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; }

        /// <summary>
        /// This getter-only string gives the caller no way to change the value through this
        /// interface.
        /// </summary>
        [DispId(6)]
        string PotentialDeletedObjectsDueToRefresh { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// The legacy parameters arrive as one interface pointer to an IAnsIDispColl collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void AddLegacyParameters([MarshalAs(UnmanagedType.Interface), In] Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl pLegacyParameters);

        /// <summary>
        /// Names and values come back as two separate out collection pointers filled by the callee,
        /// not as one list of pairs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        void GetParameters([MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl ppParameterNames, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl ppParameterValues);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        void UpdateAll();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        void UpdateParameterizedConfigurations();

        /// <summary>
        /// The shape mirrors GetParameters but with In collections, so names and values go to the
        /// object as two separate collections.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        void UpdateParameters([MarshalAs(UnmanagedType.Interface), In] Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl pParameterNames, [MarshalAs(UnmanagedType.Interface), In] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl pParameterValues);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        void UpdateParametricStudy();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        void UpdatePreferences([MarshalAs(UnmanagedType.Interface), In] Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl pPreferences);

        /// <summary>
        /// UpdateAndWriteACMOFile takes the target path as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        void UpdateAndWriteACMOFile([MarshalAs(UnmanagedType.BStr), In] string bsACMOFilePath);

        /// <summary>
        /// UpdateAndWriteMelmedexFile has the same one-path BSTR shape as the ACMO call, under
        /// DispId 15.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        void UpdateAndWriteMelmedexFile([MarshalAs(UnmanagedType.BStr), In] string bsMelmedexFilePath);

        /// <summary>
        /// UpdateAndWriteParasolidFile has the same one-path shape again, under DispId 16.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
        void UpdateAndWriteParasolidFile([MarshalAs(UnmanagedType.BStr), In] string bsParasolidFilePath);

        /// <summary>
        /// The delegate properties from here to DispId 27 are all getter-only, so callers get each
        /// IAnsDelegate object from the handler and cannot replace it.
        /// </summary>
        [DispId(17)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnAssembliesModified { [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(18)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnMessageToPublish { [MethodImpl(MethodImplOptions.InternalCall), DispId(18)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(19)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnModelChanged { [MethodImpl(MethodImplOptions.InternalCall), DispId(19)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(20)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnParameterCreated { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(21)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnParameterDeleted { [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(22)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnParameterLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(23)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnParameterLinkValueChanged { [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(24)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnParameterUnlinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(25)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnProgressUpdated { [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(26)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnRequestACLELicense { [MethodImpl(MethodImplOptions.InternalCall), DispId(26)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(27)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnTargetConfigurationCreated { [MethodImpl(MethodImplOptions.InternalCall), DispId(27)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// The bool bDisplayMessage travels as VARIANT_BOOL, next to two enums passed as integers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(28)]
        void PublishMessage([MarshalAs(UnmanagedType.BStr), In] string bsMessage, [In] Melmedex.Common.Interop.ParaMeshDefines._eMessageType type, [In] Melmedex.Common.Interop.ParaMeshDefines.ePublicationCondition condition, [In] bool bDisplayMessage);

        /// <summary>
        /// The error crosses as the integer value of eImportLegacyDBError.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(29)]
        void ReportErrorWhileImportingLegacyDB([In] eImportLegacyDBError eError);

        /// <summary>
        /// SignalModelChanged takes a single VARIANT_BOOL flag and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        void SignalModelChanged([In] bool bQueueIfNeeded);

        /// <summary>
        /// Its parameters match the two properties of IParameterCreatedEventArgs, a name and a
        /// reference value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(31)]
        void SignalParameterCreated([MarshalAs(UnmanagedType.BStr), In] string bsParameterName, [In] double dReferenceValue);

        /// <summary>
        /// The single name parameter matches the only property of IParameterDeletedEventArgs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(32)]
        void SignalParameterDeleted([MarshalAs(UnmanagedType.BStr), In] string bsParameterName);

        /// <summary>
        /// Its name, configuration and value match the three properties of
        /// IParameterLinkedEventArgs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(33)]
        void SignalParameterLinked([MarshalAs(UnmanagedType.BStr), In] string bsParameterName, [MarshalAs(UnmanagedType.BStr), In] string bsConfigurationName, [In] double dValue);

        /// <summary>
        /// The parameters are identical to SignalParameterLinked's, so only slot and DispId 34
        /// separate the two calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(34)]
        void SignalParameterLinkValueChanged([MarshalAs(UnmanagedType.BStr), In] string bsParameterName, [MarshalAs(UnmanagedType.BStr), In] string bsConfigurationName, [In] double dValue);

        /// <summary>
        /// Its name and configuration match the two properties of IParameterUnlinkedEventArgs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(35)]
        void SignalParameterUnlinked([MarshalAs(UnmanagedType.BStr), In] string bsParameterName, [MarshalAs(UnmanagedType.BStr), In] string bsConfigurationName);
    }
}
