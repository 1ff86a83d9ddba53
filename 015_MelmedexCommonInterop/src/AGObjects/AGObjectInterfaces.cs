/*
 * Declares three COM interfaces that managed code calls through runtime-callable wrappers; none
 * has a managed implementation here. IAnsInterop carries notifications and queries between WB and
 * the add-in: state and busy flags, file saving and import registration, parameter lifecycle
 * events, folder paths, preferences and project units. IAnsMassProperties exposes two read-only
 * measurements, and IAnsModelPrefs is a bag of model document settings, some read-only. Each call
 * goes straight to the COM object, so no state is held on the managed side. Each interface is
 * dual, so it can be called through its vtable or late-bound through IDispatch by DispId.
 */
namespace Melmedex.Common.Interop.AGObjects
{

    // Summary:
    //     Manages interprocess communications between WB and the add-in DLL.
    //
    // Remarks:
    //     This is [Guid("90aae3c7-1687-42e5-96c7-f829ba259ed0")] interface.
    [System.Runtime.InteropServices.Guid("90aae3c7-1687-42e5-96c7-f829ba259ed0"), System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAnsInterop
    {
        /// <summary>
        /// For a dual interface, the order in which members are declared fixes their vtable slots
        /// for early-bound callers, while the DispId numbers serve late-bound IDispatch callers.
        /// Reordering, inserting or removing any member below shifts every later slot and breaks
        /// binary callers even if all DispIds stay the same. The InternalCall attribute marks the
        /// member as having no managed body, so the runtime sends the call to the wrapped COM
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RaiseProjectWindow();
        /// <summary>
        /// The value crosses as a plain 32-bit integer and, being marked In, flows only to the
        /// callee. Because the interface is not PreserveSig, a failure HRESULT from the COM side
        /// surfaces as a managed exception, so even void notifications like this can throw.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void StateChange([System.Runtime.InteropServices.In] int stateValue);
        /// <summary>
        /// For the call, the marshaler copies the managed string into a freshly allocated BSTR and
        /// frees it afterwards, so the callee must not keep the pointer. A null reference goes
        /// across as a null BSTR pointer rather than as an empty string.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FileSave([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string filename);
        /// <summary>
        /// Same one-way BSTR shape as FileSave. This call only passes the path, and nothing on the
        /// managed side records that the file was queued.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void QueueFileForPostDMStopRemoval([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string filePath);
        /// <summary>
        /// Five inputs, in fixed positional order: name as BSTR, value as an 8-byte double,
        /// unitType as the enum's underlying integer, then unit and nReadOnly as 32-bit ints.
        /// nReadOnly is an int rather than a bool on purpose for the binary layout: a bool
        /// parameter on a COM interface marshals by default as a 2-byte VARIANT_BOOL, which would
        /// change the signature the COM side expects.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnParameterCreated([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string parameterName, [System.Runtime.InteropServices.In] double parameterValue, [System.Runtime.InteropServices.In] Melmedex.Common.Interop.agmTypes.ansParamUnitType unitType, [System.Runtime.InteropServices.In] int unit, [System.Runtime.InteropServices.In] int nReadOnly);
        /// <summary>
        /// Identifies the parameter only by its BSTR name, so the name is the key that links this
        /// call to the earlier created and changed notifications.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnParameterRemoved([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string parameterName);
        /// <summary>
        /// Its signature matches OnParameterCreated argument for argument, so both notifications
        /// deliver the same parameter snapshot. Any change to one signature must be mirrored in the
        /// COM definition of both.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnParameterChanged([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string parameterName, [System.Runtime.InteropServices.In] double parameterValue, [System.Runtime.InteropServices.In] Melmedex.Common.Interop.agmTypes.ansParamUnitType unitType, [System.Runtime.InteropServices.In] int unit, [System.Runtime.InteropServices.In] int nReadOnly);
        /// <summary>
        /// Its DispId is 41 although it is declared eighth, right after DispId 7. Late binding uses
        /// the number and early binding uses the position, so neither the number nor this spot in
        /// the list may change without breaking one kind of caller.
        /// </summary>
        [System.Runtime.InteropServices.DispId(41)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnParameterRenamed([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string parameterName, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newParameterName);
        /// <summary>
        /// DispId 42, also placed out of numeric order. Both arguments are one-way BSTRs: the
        /// existing parameter name first, then the comment text.
        /// </summary>
        [System.Runtime.InteropServices.DispId(42)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnParameterSetComment([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string parameterName, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string comment);
        /// <summary>
        /// The int here is the managed view of an out/retval argument. The real COM return value is
        /// the HRESULT, which the runtime checks and turns into an exception on failure before this
        /// int is ever produced.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SaveProject();
        /// <summary>
        /// The returned BSTR is converted to a managed string and then freed by the marshaler, so
        /// callers own only the managed copy. A null BSTR comes back as a null string.
        /// moveFileToBackup is a 32-bit int flag, not a bool.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string CloseDM([System.Runtime.InteropServices.In] int moveFileToBackup);
        /// <summary>
        /// Takes one file name, one way. UnRegisterDMImport (DispId 17) has the same signature, so
        /// a name passed here is the key that call uses.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RegisterDMImport([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string filename);
        /// <summary>
        /// A COM property's get and put share one DispId (11 here) but take two vtable slots,
        /// getter first and then setter. This one declaration therefore occupies two positions in
        /// the layout. The setter value is marked In.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        int StateChangeNotification { [System.Runtime.InteropServices.DispId(11), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(11), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// isDMBusy is passed as a 32-bit integer. The managed side keeps no copy of the busy
        /// state, so every query must go back to the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void BusyStateChange([System.Runtime.InteropServices.In] int isDMBusy);
        /// <summary>
        /// Takes no input and returns a BSTR converted to a managed string. A null result is
        /// possible if the COM side returns a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetUserFolderPath();
        /// <summary>
        /// A parameterless notification; any failure code from the COM side surfaces as a managed
        /// exception.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RefreshInput();
        /// <summary>
        /// Returns its answer as an int out/retval value rather than a bool. Callers have to
        /// interpret the integer themselves, because nothing on the managed side maps it to true or
        /// false.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int DoesDMNeedRefresh();
        /// <summary>
        /// A parameterless call; like every member here it runs against whatever COM object the
        /// wrapper holds.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CleanUpGeometryCell();
        /// <summary>
        /// Counterpart of RegisterDMImport with the identical BSTR signature. Only the signatures
        /// are defined here, so no managed code enforces that registration comes first.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UnRegisterDMImport([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string filename);
        /// <summary>
        /// The updating flag is passed on its own call, separate from the refreshing flag set at
        /// DispId 19, so the two states can be set independently.
        /// </summary>
        [System.Runtime.InteropServices.DispId(18)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetGeometryCellUpdating([System.Runtime.InteropServices.In] int isGeomCellUpdating);
        /// <summary>
        /// Sets the refreshing flag as a 32-bit integer, independent of SetGeometryCellUpdating.
        /// </summary>
        [System.Runtime.InteropServices.DispId(19)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetGeometryCellRefreshing([System.Runtime.InteropServices.In] int isGeomCellRefreshing);
        /// <summary>
        /// A lookup by name: the name goes out as a BSTR and the value comes back as a BSTR
        /// converted to a managed string. The preference value therefore always arrives as text,
        /// whatever its meaning.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGeometryCellPreference([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string preferenceName);
        /// <summary>
        /// allow is an int flag. It is marshaled by value and is not converted to any boolean
        /// representation.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AllowCallBacks([System.Runtime.InteropServices.In] int allow);
        /// <summary>
        /// The int comes before the string, and positional COM marshaling makes that order binding.
        /// Swapping the parameters would compile but would send each value into the wrong slot on
        /// the COM side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(22)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetParameterPreference([System.Runtime.InteropServices.In] int publishParams, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string paramFilter);
        /// <summary>
        /// Takes no arguments. The filter and publish choice sent through SetParameterPreference
        /// are held on the COM side, not in managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PublishDMParams();
        /// <summary>
        /// Takes only a parameter name as a one-way BSTR; no unit value goes across in this call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(24)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetDMUnitInAddin([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string parameterName);
        /// <summary>
        /// A get/put pair sharing DispId 25, taking two consecutive vtable slots. Reads and writes
        /// each go across to the COM object, with no managed caching.
        /// </summary>
        [System.Runtime.InteropServices.DispId(25)]
        int DMStateValue { [System.Runtime.InteropServices.DispId(25), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(25), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// flag crosses as a 32-bit int.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AllowDMProcessTermination([System.Runtime.InteropServices.In] int flag);
        /// <summary>
        /// One-way BSTR; the marshaled copy is freed after the call returns.
        /// </summary>
        [System.Runtime.InteropServices.DispId(27)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetProjectName([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string prjName);
        /// <summary>
        /// Same one-way BSTR pattern as SetProjectName, carrying a separate name value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(28)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetUniqueSystemName([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sysName);
        /// <summary>
        /// fwPID is passed as a plain 32-bit integer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(29)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetFrameworkPID([System.Runtime.InteropServices.In] int fwPID);
        /// <summary>
        /// saveStatus is a 32-bit int passed by value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetProjectSavedStatus([System.Runtime.InteropServices.In] int saveStatus);
        /// <summary>
        /// A parameterless call. Its underscores are part of the COM member name, and late-bound
        /// callers go by DispId 31 rather than the name.
        /// </summary>
        [System.Runtime.InteropServices.DispId(31)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LogDM_WB1_Exit();
        /// <summary>
        /// Returns a BSTR as a managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispId(32)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetWb2TemporaryFolder();
        /// <summary>
        /// Another path query returning a BSTR as a managed string, with the same null-in, null-out
        /// rule as the other string results.
        /// </summary>
        [System.Runtime.InteropServices.DispId(33)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetPermanentFilesFolderPath();
        /// <summary>
        /// The message text is a one-way BSTR and msgType a 32-bit int, in that order. The meaning
        /// of the msgType values is not defined here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(34)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PublishMessage([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsInfoMsg, [System.Runtime.InteropServices.In] int msgType);
        /// <summary>
        /// Passes a file name one way as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(35)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetGeometryFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName);
        /// <summary>
        /// Takes no arguments and returns nothing managed, but a failure HRESULT still becomes an
        /// exception.
        /// </summary>
        [System.Runtime.InteropServices.DispId(36)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ResetIconAndObjectState();
        /// <summary>
        /// Same BSTR-in, BSTR-out lookup shape as GetGeometryCellPreference, but under its own
        /// DispId 37, so the two are separate COM entry points.
        /// </summary>
        [System.Runtime.InteropServices.DispId(37)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetWbICEngineCellPreference([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string preferenceName);
        /// <summary>
        /// Sets the preference to DM(CAD Connection DM) based on unit strings selected in WB
        /// </summary>
        [System.Runtime.InteropServices.DispId(38)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetDMUnits([System.Runtime.InteropServices.In] int lengthIndex, [System.Runtime.InteropServices.In] int angleIndex, [System.Runtime.InteropServices.In] int largeModelSupportState);
        /// <summary>
        /// Gets WB length unit.
        /// </summary>
        [System.Runtime.InteropServices.DispId(39)]
        Melmedex.Common.Interop.agmTypes.ansUnitType ProjLengthUnit
        {
            // The getter is declared before the setter, which fixes their two vtable slots in that
            // order. Both accessors repeat DispId 39, and the setter value is marked In. The enum
            // crosses as its underlying integer.
            [System.Runtime.InteropServices.DispId(39), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; [System.Runtime.InteropServices.DispId(39), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Mirrors ProjLengthUnit with DispId 40 and the same enum type. Its two accessor slots
        /// come directly after that property's slots in the vtable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(40)]
        Melmedex.Common.Interop.agmTypes.ansUnitType ProjAngleUnit
        {
            // Getter first, then setter, each tagged with DispId 40, keeping the same slot order
            // as ProjLengthUnit.
            [System.Runtime.InteropServices.DispId(40), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; [System.Runtime.InteropServices.DispId(40), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
    }

    // Summary:
    //     Comprises a model's volume and surface area properties.
    //
    // Remarks:
    //     This is [Guid("38d7e2e4-b287-427b-830c-85e26a370174")] interface.
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual), System.Runtime.InteropServices.Guid("38d7e2e4-b287-427b-830c-85e26a370174"), System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAnsMassProperties
    {
        /// <summary>
        /// Read-only: only a getter is declared, so it takes a single vtable slot, and the value
        /// comes back as an 8-byte double. Adding a setter would insert a slot and shift
        /// SurfaceArea.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        double Volume { [System.Runtime.InteropServices.DispId(1), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The second and last read-only double. Each read calls the COM object again rather than
        /// returning a cached value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        double SurfaceArea { [System.Runtime.InteropServices.DispId(2), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }

    // Summary:
    //     Comprises a list of Properties for the Model, as part of Save, Visual settings and other preferences 
    //
    // Remarks:
    //     This is [Guid("4c5d6be7-8f05-41d9-9817-bb2a57e6936f")] interface.
    [System.Runtime.InteropServices.Guid("4c5d6be7-8f05-41d9-9817-bb2a57e6936f"), System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAnsModelPrefs
    {
        /// <summary>
        /// Read-write string property. The getter's result is converted from a BSTR and the
        /// setter's value is sent as a one-way BSTR. Its DispId 1 and slot position are both
        /// binding.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        string Subject { [System.Runtime.InteropServices.DispId(1), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.InteropServices.DispId(1), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        /// <summary>
        /// Same read-write BSTR pattern as Subject, under DispId 2.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        string AuthorName { [System.Runtime.InteropServices.DispId(2), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.InteropServices.DispId(2), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        /// <summary>
        /// Same read-write BSTR pattern, under DispId 3.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        string PreparedFor { [System.Runtime.InteropServices.DispId(3), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.InteropServices.DispId(3), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        /// <summary>
        /// The name is kept exactly as spelled, since late-bound callers resolving by name must
        /// match the COM definition. The value is a 32-bit int.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        int GraphicsSeperator { [System.Runtime.InteropServices.DispId(4), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(4), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// A read-write 32-bit int. How it encodes a colour is not defined here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        int BGColor1 { [System.Runtime.InteropServices.DispId(5), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(5), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// Paired with BGColor1 as a separate int property with its own DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        int BGColor2 { [System.Runtime.InteropServices.DispId(6), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(6), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// A read-write int, separate from the two colour values.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        int BGStyle { [System.Runtime.InteropServices.DispId(7), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(7), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// Read-only int with a single getter slot. Callers can observe the changed state but
        /// cannot set it through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        int Changed { [System.Runtime.InteropServices.DispId(8), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Read-only and returned as a BSTR string rather than a date type, so any parsing is up to
        /// the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        string FirstSaved { [System.Runtime.InteropServices.DispId(9), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }
        /// <summary>
        /// Read-only BSTR with the same string form as FirstSaved.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        string LastSaved { [System.Runtime.InteropServices.DispId(10), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }
        /// <summary>
        /// Read-only BSTR; the value comes from the COM object on each read.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        string ProductVersion { [System.Runtime.InteropServices.DispId(11), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }
        /// <summary>
        /// A read-write enum property, marshaled as the enum's underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        Melmedex.Common.Interop.agmTypes.ansOO FastGenerate { [System.Runtime.InteropServices.DispId(12), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(12), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// A read-write enum property using its own enum type from agmTypes.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        Melmedex.Common.Interop.agmTypes.ansRollmarkManagementState RollmarkManagement { [System.Runtime.InteropServices.DispId(13), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(13), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// A read-write int. The allowed range is not checked on the managed side, so any 32-bit
        /// value is passed through.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        int ModelFacetQuality { [System.Runtime.InteropServices.DispId(14), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(14), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// Read-only BSTR with only a getter, so it cannot be set through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        string ModelID { [System.Runtime.InteropServices.DispId(15), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }
        /// <summary>
        /// Read-write, but held as a string rather than the enum used by IAnsInterop's project
        /// units, so the two do not convert automatically.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16)]
        string ModelUnits { [System.Runtime.InteropServices.DispId(16), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.InteropServices.DispId(16), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        /// <summary>
        /// Read-write and held as a string, unlike the int largeModelSupportState passed to
        /// SetDMUnits.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17)]
        string LargeModelSupport { [System.Runtime.InteropServices.DispId(17), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.InteropServices.DispId(17), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        /// <summary>
        /// A read-write enum property, marshaled as the enum's underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(18)]
        Melmedex.Common.Interop.agmTypes.ansModelToleranceType ModelToleranceType { [System.Runtime.InteropServices.DispId(18), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(18), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// Read-write string, held separately from ModelUnits under DispId 19.
        /// </summary>
        [System.Runtime.InteropServices.DispId(19)]
        string AngleUnit { [System.Runtime.InteropServices.DispId(19), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.InteropServices.DispId(19), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        /// <summary>
        /// Read-only BSTR and the last member, so it occupies the final vtable slot of this
        /// interface. New members can only be appended after it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        string DatabaseVersion { [System.Runtime.InteropServices.DispId(20), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }
    }

}
