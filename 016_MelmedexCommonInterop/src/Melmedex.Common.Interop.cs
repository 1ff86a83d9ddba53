/*
 * Declares COM wrapper classes for plug-in manager and plug-in server objects, so managed code can
 * create them with new and call them like ordinary classes. Each class carries a CLSID in its Guid
 * attribute. Constructing one makes the runtime create that registered COM object, and the runtime
 * forwards every extern method marked InternalCall to the matching member of the interface the
 * class implements. Two pairs of classes share IActiveDirectPIMgr and IActivePIMgr and differ only
 * in name and CLSID, while one class implements IActiveDirectPlugInServer. Strings cross as BSTRs,
 * plug-in objects as IUnknown pointers and results as interface pointers, and no class holds
 * managed state of its own.
 */
namespace Melmedex.Common.Interop
{
    namespace ActivePIMgrClient
    {
        /// <summary>
        /// ComImport makes instances of this class COM objects created from the CLSID in the Guid
        /// attribute below. Changing that GUID makes new create a different server object, or throw
        /// a COMException if no class is registered under it. ClassInterfaceType.None means no
        /// class interface is generated, so callers reach the object only through
        /// IActiveDirectPIMgr.
        /// </summary>
        [System.Runtime.InteropServices.ComImport]
        [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
        [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
        [System.Runtime.InteropServices.Guid("4580e63c-2dab-4d51-b625-edfee3769f04")]
        public class _ActiveDirectPIMgrClientClass
            : ActivePIMgrClient.IActiveDirectPIMgr
        {
            /// <summary>
            /// The runtime supplies the body. The call goes to the COM object's IActiveDirectPIMgr
            /// member with this name and signature, so the parameter types here must match the
            /// interface exactly. PreserveSig is not set, so a failing HRESULT from the object
            /// surfaces as an exception, never as a return value.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            public virtual extern void Remove([System.Runtime.InteropServices.In] uint ulPIId);

            /// <summary>
            /// The returned interface pointer is wrapped and typed as IActiveDirectPlugInColl. A
            /// null pointer from the object arrives as null, so callers must check the result
            /// before using it.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            public virtual extern ActivePIMgrClient.IActiveDirectPlugInColl GetRunningDirectPlugIns();

            /// <summary>
            /// Takes no arguments and returns nothing. Its only visible effects are whatever the
            /// COM object changes internally, or an exception from a failing HRESULT.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            public virtual extern void ValidateCurrentEntries();

            /// <summary>
            /// The ref parameter is passed as a pointer to a 32-bit unsigned value, so the caller's
            /// value goes in and the value the object writes comes back. C# requires the variable
            /// to be assigned first, for example start at 0 and read the size after the call.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            public virtual extern void GetMapSize(ref uint ulSize);

            /// <summary>
            /// The marshaler allocates the name as a BSTR before the call and frees it afterwards.
            /// Passing null sends a null BSTR pointer, and how the object treats that is up to the
            /// object.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(8)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            public virtual extern ActivePIMgrClient.IActiveDirectPlugInColl GetDirectPlugIns([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsCADName);

            /// <summary>
            /// Same result type as GetDirectPlugIns, but keyed by a 32-bit unsigned number instead
            /// of a name. A value held as int needs an explicit cast, and a negative int wraps, for
            /// example -1 becomes 4294967295.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(9)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            public virtual extern ActivePIMgrClient.IActiveDirectPlugInColl GetDirectPlugInsFromPID([System.Runtime.InteropServices.In] uint ulPID);

            /// <summary>
            /// The dispatch IDs in this class are not contiguous (2, 3, 5, 6, 8, 9, 11, 12, 13, 20,
            /// 21), so a member's dispatch ID cannot be inferred from its position in the list.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(11)]
            public virtual extern void RemoveDirectPlugInFile([System.Runtime.InteropServices.In] uint ulPID);

            /// <summary>
            /// Arguments travel by position, not by name, so the order here must mirror the
            /// interface exactly: the BSTR document string first, then the 32-bit unsigned number.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(12)]
            public virtual extern void AddActiveDocToDirectPlugInFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string activeDoc, [System.Runtime.InteropServices.In] uint ulPId);

            /// <summary>
            /// Unlike AddActiveDocToDirectPlugInFile, this takes only the uint argument and no
            /// string.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(13)]
            public virtual extern void RemoveActiveDocFromDirectPlugInFile([System.Runtime.InteropServices.In] uint ulPId);

            /// <summary>
            /// Three inbound arguments, a BSTR and two 32-bit unsigned values, all marked In, so
            /// the marshaler copies them to the object and copies nothing back. Port values held as
            /// int need an explicit cast to uint.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(20)]
            public virtual extern void AddDirectPlugIn([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName, [System.Runtime.InteropServices.In] uint ulPID, [System.Runtime.InteropServices.In] uint ulPortNum);

            /// <summary>
            /// Returns a single IActiveDirectPlugIn wrapper rather than a collection. DispId 21 is
            /// the highest dispatch ID in this class.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(21)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            public virtual extern ActivePIMgrClient.IActiveDirectPlugIn GetActiveDirectPlugIn([System.Runtime.InteropServices.In] uint ulID);
        }

        /// <summary>
        /// Declares the same IActiveDirectPIMgr members and dispatch IDs as
        /// _ActiveDirectPIMgrClientClass, but under a different CLSID. Calling new on each class
        /// therefore creates a different registered COM class, while callers can hold either one
        /// through the shared interface. A change to the interface needs the same edit in both
        /// wrappers.
        /// </summary>
        [System.Runtime.InteropServices.ComImport]
        [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
        [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
        [System.Runtime.InteropServices.Guid("3ee906f9-2904-4f3a-9ead-18fd8479c0a3")]
        public class _ActiveDirectPIMgrObjectClass
            : ActivePIMgrClient.IActiveDirectPIMgr
        {
            /// <summary>
            /// Code written against IActiveDirectPIMgr reaches this member or its twin in the other
            /// wrapper without change. Which COM object answers depends only on which class was
            /// constructed.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            public virtual extern void Remove([System.Runtime.InteropServices.In] uint ulPIId);

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            public virtual extern ActivePIMgrClient.IActiveDirectPlugInColl GetRunningDirectPlugIns();

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            public virtual extern void ValidateCurrentEntries();

            /// <summary>
            /// Because the parameter is ref rather than out, the marshaler copies the caller's
            /// value in as well as out, so the variable must be initialised before the call.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            public virtual extern void GetMapSize(ref uint ulSize);

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(8)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            public virtual extern ActivePIMgrClient.IActiveDirectPlugInColl GetDirectPlugIns([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsCADName);

            /// <summary>
            /// The uint key is passed by value. Casting a negative int wraps it to a large unsigned
            /// number before the object sees it.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(9)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            public virtual extern ActivePIMgrClient.IActiveDirectPlugInColl GetDirectPlugInsFromPID([System.Runtime.InteropServices.In] uint ulPID);

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(11)]
            public virtual extern void RemoveDirectPlugInFile([System.Runtime.InteropServices.In] uint ulPID);

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(12)]
            public virtual extern void AddActiveDocToDirectPlugInFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string activeDoc, [System.Runtime.InteropServices.In] uint ulPId);

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(13)]
            public virtual extern void RemoveActiveDocFromDirectPlugInFile([System.Runtime.InteropServices.In] uint ulPId);

            /// <summary>
            /// The marshaler converts the name to a BSTR for the duration of the call. The two
            /// numbers are copied as raw 32-bit unsigned values.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(20)]
            public virtual extern void AddDirectPlugIn([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName, [System.Runtime.InteropServices.In] uint ulPID, [System.Runtime.InteropServices.In] uint ulPortNum);

            /// <summary>
            /// A null interface pointer returned by the object arrives as null, and a failing
            /// HRESULT throws before anything is returned.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(21)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            public virtual extern ActivePIMgrClient.IActiveDirectPlugIn GetActiveDirectPlugIn([System.Runtime.InteropServices.In] uint ulID);
        }

        /// <summary>
        /// Wraps the COM class with this CLSID behind IActiveDirectPlugInServer. Unlike the manager
        /// wrappers, its members carry no DispId attributes, and several parameters have no In
        /// attribute. For by-value arguments that changes nothing, because they are marshalled
        /// inbound only.
        /// </summary>
        [System.Runtime.InteropServices.ComImport]
        [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
        [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
        [System.Runtime.InteropServices.Guid("3dc45136-9051-412b-88b9-1d45a8587d09")]
        public class _ActiveDirectPlugInServerClass
            : ActivePIMgrClient.IActiveDirectPlugInServer
        {
            /// <summary>
            /// pVal is passed as a raw IUnknown pointer, so any COM-visible object or existing
            /// wrapper can be handed over. bsName is marshalled as a BSTR that is freed when the
            /// call returns.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern void Start([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pVal, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName);

            /// <summary>
            /// Takes no arguments. Releasing the managed wrapper is separate and happens through
            /// Marshal.ReleaseComObject or finalization, not through this call.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern void Shutdown();

            /// <summary>
            /// The message is a by-value BSTR, converted from the managed string before the call
            /// and freed afterwards. A null string sends a null BSTR pointer.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern void ProcessError([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsErrorMessage);

            /// <summary>
            /// Same marshalling as ProcessError: one inbound BSTR and no result beyond a possible
            /// exception from a failing HRESULT.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern void ProcessWarning([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsWarningMessage);

            /// <summary>
            /// Both progress values are unsigned 32-bit integers, so a negative int cast to uint
            /// arrives as a large number, for example -1 as 4294967295. The object defines their
            /// range and scale.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern void ProcessProgress(uint ulTotalProgress, uint ulPhaseProgress, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsPhaseMessage);

            /// <summary>
            /// Same argument shape as AddActiveDocToDirectPlugInFile: a BSTR first, then a 32-bit
            /// unsigned number.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern void AddActiveDocAttribute([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string activeDoc, uint ulPId);

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern void RemoveActiveDocAttribute(uint ulPID);

            /// <summary>
            /// Both strings are ref here, so the caller's values go in as BSTRs and whatever the
            /// object writes comes back. The marshaler frees the returned BSTRs after converting
            /// them. The caller must assign both strings before the call, null included.
            /// IActivePIMgr declares a method of the same name with out strings instead.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern void GetActiveDocFromFile([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string activeDoc, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string plugInName, uint ulPId);

            /// <summary>
            /// Same signature as Start: an IUnknown object pointer followed by an inbound BSTR
            /// name.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern void StartDirectPlugIn([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pVal, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName);
        }

        /// <summary>
        /// Wraps the COM class with this CLSID behind IActivePIMgr, whose dispatch IDs run from 1
        /// to 19 without gaps. _ActivePIMgrObjectClass repeats these declarations under another
        /// CLSID.
        /// </summary>
        [System.Runtime.InteropServices.ComImport]
        [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
        [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
        [System.Runtime.InteropServices.Guid("6a890277-a827-462e-8c2e-479c0ea4af83")]
        public class _ActivePIMgrClientClass
            : ActivePIMgrClient.IActivePIMgr
        {
            /// <summary>
            /// The uint result is the COM method's retval. Errors surface only as exceptions from
            /// failing HRESULTs, so the returned value is whatever the object produced on success.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            public virtual extern uint Add([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piPlugIn, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName);

            /// <summary>
            /// Takes a uint of the same width as Add's result, so a value from Add can be passed
            /// here without any conversion.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            public virtual extern void Remove([System.Runtime.InteropServices.In] uint ulPIId);

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            public virtual extern ActivePIMgrClient.IActivePlugInColl GetRunningPlugIns();

            /// <summary>
            /// Uses DispId 4, a number that IActiveDirectPIMgr leaves unused, and returns a single
            /// IActivePlugIn wrapper or null.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            public virtual extern ActivePIMgrClient.IActivePlugIn GetActivePlugIn([System.Runtime.InteropServices.In] uint ulID);

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            public virtual extern void ValidateCurrentEntries();

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            public virtual extern void GetMapSize(ref uint ulSize);

            /// <summary>
            /// Extends Add's arguments with a third uint. Both methods take the plug-in object as
            /// IUnknown and return a uint.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            public virtual extern uint Add2([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piPlugIn, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName, [System.Runtime.InteropServices.In] uint ulPID);

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(8)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            public virtual extern ActivePIMgrClient.IActivePlugInColl GetCADPlugIns([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsCADName);

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(9)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            public virtual extern ActivePIMgrClient.IActivePlugInColl GetPlugInsFromPID([System.Runtime.InteropServices.In] uint ulPID);

            /// <summary>
            /// Unlike Add and Add2, this passes no object and returns nothing. Its arguments match
            /// AddDirectPlugIn and AddReader in order and type.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(10)]
            public virtual extern void Add3([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName, [System.Runtime.InteropServices.In] uint ulPID, [System.Runtime.InteropServices.In] uint ulPortNum);

            /// <summary>
            /// Takes only the uint argument. Like every member here, a failing HRESULT throws a
            /// COMException or a mapped exception type.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(11)]
            public virtual extern void RemoveCADFile([System.Runtime.InteropServices.In] uint ulPID);

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(12)]
            public virtual extern void AddActiveDocToDotPlugInFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string activeDoc, [System.Runtime.InteropServices.In] uint ulPId);

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(13)]
            public virtual extern void RemoveActiveDocFromDotPlugInFile([System.Runtime.InteropServices.In] uint ulPId);

            /// <summary>
            /// The out strings receive BSTRs allocated by the object, which the marshaler converts
            /// to managed strings and then frees. A null BSTR comes back as null. The uint comes
            /// last, after both strings.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(14)]
            public virtual extern void GetActiveDocFromFile([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string activeDoc, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string plugInName, [System.Runtime.InteropServices.In] uint ulPId);

            /// <summary>
            /// The answer comes back through an out bool rather than the return value. The default
            /// COM interop marshalling for bool is a 16-bit VARIANT_BOOL, where true is -1.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(15)]
            public virtual extern void IsAPlugInInProgress([System.Runtime.InteropServices.In] uint procId, out bool inProgress);

            /// <summary>
            /// Returns a collection wrapper and also fills an out object marshalled as IDispatch.
            /// The out value can be used late-bound, for example through dynamic, and the caller
            /// must handle either one being null.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(16)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            public virtual extern ActivePIMgrClient.IActivePlugInColl GetRunningPlugIns2([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object piActiveColl);

            /// <summary>
            /// Same three inbound arguments as Add3: a BSTR name and two 32-bit unsigned numbers.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(17)]
            public virtual extern void AddReader([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName, [System.Runtime.InteropServices.In] uint ulPID, [System.Runtime.InteropServices.In] uint ulPortNum);

            /// <summary>
            /// Returns the same IActivePlugIn type as GetActivePlugIn, keyed by a uint, but through
            /// its own dispatch ID, 18.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(18)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            public virtual extern ActivePIMgrClient.IActivePlugIn GetActiveReader([System.Runtime.InteropServices.In] uint ulID);

            /// <summary>
            /// Looks up by a BSTR name instead of a uint key. A null interface pointer returned by
            /// the object arrives as null.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(19)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            public virtual extern ActivePIMgrClient.IActivePlugIn GetActivePlugInByName([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsPlugInName);
        }

        /// <summary>
        /// Same IActivePIMgr members and dispatch IDs as _ActivePIMgrClientClass, under its own
        /// CLSID. Either wrapper can stand behind an IActivePIMgr variable, and an interface change
        /// needs the same edit in both.
        /// </summary>
        [System.Runtime.InteropServices.ComImport]
        [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
        [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
        [System.Runtime.InteropServices.Guid("dce96347-cfae-4f2c-8e93-4448b6083a17")]
        public class _ActivePIMgrObjectClass
            : ActivePIMgrClient.IActivePIMgr
        {
            /// <summary>
            /// Calls here reach the object created from this class's own CLSID. The marshalling is
            /// identical to Add in the other wrapper.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            public virtual extern uint Add([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piPlugIn, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName);

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            public virtual extern void Remove([System.Runtime.InteropServices.In] uint ulPIId);

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            public virtual extern ActivePIMgrClient.IActivePlugInColl GetRunningPlugIns();

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            public virtual extern ActivePIMgrClient.IActivePlugIn GetActivePlugIn([System.Runtime.InteropServices.In] uint ulID);

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            public virtual extern void ValidateCurrentEntries();

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            public virtual extern void GetMapSize(ref uint ulSize);

            /// <summary>
            /// As in the other wrapper, the third uint is copied by value. An int argument needs an
            /// explicit cast and wraps if negative.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            public virtual extern uint Add2([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piPlugIn, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName, [System.Runtime.InteropServices.In] uint ulPID);

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(8)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            public virtual extern ActivePIMgrClient.IActivePlugInColl GetCADPlugIns([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsCADName);

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(9)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            public virtual extern ActivePIMgrClient.IActivePlugInColl GetPlugInsFromPID([System.Runtime.InteropServices.In] uint ulPID);

            /// <summary>
            /// Returns nothing, so success is known only from the absence of an exception.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(10)]
            public virtual extern void Add3([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName, [System.Runtime.InteropServices.In] uint ulPID, [System.Runtime.InteropServices.In] uint ulPortNum);

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(11)]
            public virtual extern void RemoveCADFile([System.Runtime.InteropServices.In] uint ulPID);

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(12)]
            public virtual extern void AddActiveDocToDotPlugInFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string activeDoc, [System.Runtime.InteropServices.In] uint ulPId);

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(13)]
            public virtual extern void RemoveActiveDocFromDotPlugInFile([System.Runtime.InteropServices.In] uint ulPId);

            /// <summary>
            /// Both out strings are assigned by the call. C# lets the caller pass unassigned
            /// variables, which is not allowed with the ref version in the server wrapper.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(14)]
            public virtual extern void GetActiveDocFromFile([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string activeDoc, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string plugInName, [System.Runtime.InteropServices.In] uint ulPId);

            /// <summary>
            /// The out bool is read after the call returns. If the call throws, the variable must
            /// not be relied on.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(15)]
            public virtual extern void IsAPlugInInProgress([System.Runtime.InteropServices.In] uint procId, out bool inProgress);

            /// <summary>
            /// The returned collection and the out IDispatch object each arrive as their own
            /// wrapper. Releasing one does not release the other.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(16)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            public virtual extern ActivePIMgrClient.IActivePlugInColl GetRunningPlugIns2([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object piActiveColl);

            /// <summary>
            /// Arguments travel by position as a BSTR and two 32-bit unsigned values, all inbound
            /// only.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(17)]
            public virtual extern void AddReader([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName, [System.Runtime.InteropServices.In] uint ulPID, [System.Runtime.InteropServices.In] uint ulPortNum);

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(18)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            public virtual extern ActivePIMgrClient.IActivePlugIn GetActiveReader([System.Runtime.InteropServices.In] uint ulID);

            /// <summary>
            /// The last member of IActivePIMgr, with dispatch ID 19. Its name lookup is done
            /// entirely by the COM object.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(19)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            public virtual extern ActivePIMgrClient.IActivePlugIn GetActivePlugInByName([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsPlugInName);
        }
    }
}
