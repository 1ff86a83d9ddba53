/*
 * Declares managed views of COM interfaces and COM classes for a plug-in manager, its plug-ins and
 * their server callbacks, so .NET code can call them through runtime-callable wrappers. Each
 * interface is marked ComImport with a fixed GUID. The dual interfaces accept both vtable and
 * IDispatch calls, while the IUnknown-based ones are reached only through their vtable, so
 * declaration order, not DispId, decides which slot an early-bound call lands in. The three
 * classes have no bodies: the runtime forwards their extern InternalCall members to the COM object
 * created for the class GUID. Any failing HRESULT from a void member surfaces as a managed
 * exception.
 */
namespace Melmedex.Common.Interop.ActivePIMgrClient {
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    
    
    /// <summary>
    /// Summary description for IActivePlugIn.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("b9b20285-5d7e-4bee-823c-a6df8e99e74a")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IActivePlugIn {
        
        /// <summary>
        /// Marshaled as BStr, so the runtime copies the returned BSTR into a managed string and
        /// frees the native one; callers never handle the native buffer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        string Name {
            [System.Runtime.InteropServices.DispId(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Exposed as a 32-bit unsigned value. Casting it to int wraps large ids to negative
        /// numbers: 3000000000 becomes -1294967296, so keep it as uint when storing or comparing.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        uint ID {
            [System.Runtime.InteropServices.DispId(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The first argument is marshaled as a bare IUnknown, so any object may be passed. A
        /// managed object reaches the COM side through a COM-callable wrapper. All three arguments
        /// are in-only, and nothing is returned except through a failing HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Initialize([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piUnk, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName, [System.Runtime.InteropServices.In()] uint ulID);
        
        /// <summary>
        /// Comes back typed only as object holding an IUnknown. Casting it to a specific ComImport
        /// interface makes the runtime call QueryInterface, and a cast to an interface the object
        /// lacks throws InvalidCastException.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        object PlugIn {
            [System.Runtime.InteropServices.DispId(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            get;
        }
        
        /// <summary>
        /// Takes the same arguments as Initialize with a process id inserted before the id. Both
        /// are uint, so swapping ulPID and ulID still compiles but sends each value into the
        /// other's slot.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Initialize2([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piUnk, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName, [System.Runtime.InteropServices.In()] uint ulPID, [System.Runtime.InteropServices.In()] uint ulID);
        
        /// <summary>
        /// Within this interface, Initialize2 is the only member that takes a process id, and this
        /// property is its only read side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        uint PID {
            [System.Runtime.InteropServices.DispId(6)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// Summary description for IActivePlugInColl.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("1de8a4da-0fe3-4a9a-8af1-b6ad8f33efa5")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IActivePlugInColl : System.Collections.IEnumerable {
        
        /// <summary>
        /// Unsigned count. An int loop index needs a cast in the comparison, and a count of zero
        /// means the indexer should not be called.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        uint Count {
            [System.Runtime.InteropServices.DispId(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// DispId 0 is the standard default-member id, so late-bound callers can index the
        /// collection without naming this member. Any range check on lNum is done by the COM
        /// object, and an out-of-range value surfaces as whatever failing HRESULT it returns.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0)]
        IActivePlugIn this[[System.Runtime.InteropServices.In()] uint lNum] {
            [System.Runtime.InteropServices.DispId(0)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// DispId -4 is the standard new-enumerator id. The custom marshaler wraps the returned COM
        /// IEnumVARIANT in a managed IEnumerator. The new modifier hides IEnumerable.GetEnumerator,
        /// so foreach over this collection goes through this marshaled member, and the named
        /// marshaler assembly must resolve at run time.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
            "a")]
        new System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// Summary description for IActivePlugInServer.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("66fb2dad-964f-4bcd-93fc-63eb286c47a2")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IActivePlugInServer {
        
        /// <summary>
        /// This interface derives only from IUnknown, so calls bind by vtable position and the
        /// DispId attributes play no part in dispatch. Inserting or reordering members here shifts
        /// every later slot.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Start([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pVal, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName);
        
        /// <summary>
        /// Takes no arguments, so the COM object's own state decides what is stopped. A failure
        /// shows up only as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Shutdown();
        
        /// <summary>
        /// The message travels in as a BSTR. A by-value string is marshaled inward even without an
        /// explicit In attribute, so changes the COM side makes are not seen here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ProcessError([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsErrorMessage);
        
        /// <summary>
        /// Same marshaling as ProcessError: a single BSTR in, nothing returned.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ProcessWarning([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsWarningMessage);
        
        /// <summary>
        /// Argument order is total progress, then phase progress, then phase text. Both counters
        /// are unsigned, so negative values cannot be passed, and their scale is set by the
        /// receiving object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ProcessProgress(uint ulTotalProgress, uint ulPhaseProgress, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsPhaseMessage);
        
        /// <summary>
        /// Pairs a document string with a process id. The matching RemoveActiveDocAttribute takes
        /// only the id, so entries are removed by process id alone.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddActiveDocAttribute([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string activeDoc, uint ulPId);
        
        /// <summary>
        /// Keyed by process id only; no document string is needed to undo AddActiveDocAttribute.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveActiveDocAttribute(uint ulPID);
        
        /// <summary>
        /// Both strings are passed by ref as BSTRs, so they carry a value in and may be replaced on
        /// return. C# requires them to be assigned before the call, and the caller must read them
        /// after the call for the results.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetActiveDocFromFile([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string activeDoc, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string plugInName, uint ulPId);

        /// <summary>
        /// Has the same signature as Start, an IUnknown plus an in-only BSTR name, but occupies its
        /// own vtable slot later in the interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void StartReader([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pVal, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName);

        /// <summary>
        /// Declared last, so it takes the final vtable slot of this interface. It is the
        /// counterpart of StartReader, as Shutdown is of Start.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ShutdownReader();
    }
    
    /// <summary>
    /// Summary description for IEnumActiveDirectPlugIns.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("e06a318a-a398-4e2a-850c-49210ea6d2af")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumActiveDirectPlugIns {
        
        /// <summary>
        /// The out parameter holds a single plug-in pointer, and pcFetched reports how many were
        /// returned. Because a success code such as S_FALSE does not raise an exception, callers
        /// detect the end of the sequence by checking pcFetched rather than catching an error.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Next([System.Runtime.InteropServices.In()] uint ulNum, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IActiveDirectPlugIn piNext, out uint pcFetched);
        
        /// <summary>
        /// Advances the position by ulNum without handing out plug-ins. Running past the end is
        /// reported through the HRESULT, not by a return value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Skip([System.Runtime.InteropServices.In()] uint ulNum);
        
        /// <summary>
        /// Rewinds to the start of the sequence, so a later Next begins again from the first
        /// plug-in.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reset();
        
        /// <summary>
        /// Returns a second enumerator through an out parameter. Under the usual enumerator
        /// contract, it starts at the same position and then moves independently of this one.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clone([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IEnumActiveDirectPlugIns pEnum);
    }
    
    /// <summary>
    /// Summary description for IEnumActivePlugIns.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("30e30bc1-add5-4938-8b22-ae122abe6f4d")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumActivePlugIns {
        
        /// <summary>
        /// Same Next contract as the direct plug-in enumerator, but it yields IActivePlugIn
        /// objects. Check pcFetched before using piNext, since reaching the end does not throw.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Next([System.Runtime.InteropServices.In()] uint ulNum, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IActivePlugIn piNext, out uint pcFetched);
        
        /// <summary>
        /// Skips ulNum items. Any error comes back as an exception from a failing HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Skip([System.Runtime.InteropServices.In()] uint ulNum);
        
        /// <summary>
        /// Resets the position to the first plug-in.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reset();
        
        /// <summary>
        /// Produces an independent enumerator of the same plug-in type through an out parameter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clone([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IEnumActivePlugIns pEnum);
    }
    
    /// <summary>
    /// Summary description for IOblaLioDirectPlugIn.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("e6f6e076-7f62-4f02-ad87-5564932ce003")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOblaLioDirectPlugIn {
        
        /// <summary>
        /// Returned as a BSTR converted to a managed string; the native copy is freed by the
        /// marshaler.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        string ActiveDocument {
            [System.Runtime.InteropServices.DispId(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// This process id is 64-bit, unlike the uint ids used elsewhere in this file. An unchecked
        /// cast to uint truncates, so 4294967297 becomes 1; widen the uint side instead when
        /// comparing.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        ulong ProcessId {
            [System.Runtime.InteropServices.DispId(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returned as a raw int, not bool, so callers receive the integer exactly as the COM side
        /// reports it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        int IsActiveMeshModelingDocument {
            [System.Runtime.InteropServices.DispId(3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Written as a method because C# cannot declare a property that takes an argument. The
        /// get_ name keeps the accessor form, and the document name is passed in as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_IsMeshModelingDocument([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsDocumentInQuestion);
        
        /// <summary>
        /// Every argument is in-only. The format is an eDirectExportFormat enum value, and the
        /// parameter values go across as a COM interface pointer to an IAnsBSTRVARIANTPairColl.
        /// Only a failing HRESULT reports problems, such as an unwritable output file.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Export([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsDocName, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsOutputFileName, [System.Runtime.InteropServices.In()] eDirectExportFormat format, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRVARIANTPairColl parameterValues);
    }
    
    /// <summary>
    /// Summary description for _ActiveDirectPIMgrClientClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(2)]
    [System.Runtime.InteropServices.Guid("fd541741-049e-444a-83b9-28eaafbdd2dc")]
    [System.Runtime.InteropServices.ClassInterface(((short)(0)))]
    public class _ActiveDirectPIMgrClientClass : IActiveDirectPIMgr {
        
        /// <summary>
        /// Creating this class with new makes the runtime create the COM object registered under
        /// the class GUID. TypeLibType(2) marks it creatable, and ClassInterface(0) adds no class
        /// interface, so calls bind through IActiveDirectPIMgr. This member removes an entry
        /// identified by the plug-in id.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Remove([System.Runtime.InteropServices.In()] uint ulPIId);
        
        /// <summary>
        /// Takes no filter, unlike GetDirectPlugIns, which filters by CAD name, and
        /// GetDirectPlugInsFromPID, which filters by process id. Each returns a collection
        /// interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IActiveDirectPlugInColl GetRunningDirectPlugIns();
        
        /// <summary>
        /// Takes no arguments and returns nothing, so its effect is visible only through later
        /// queries such as GetMapSize or GetRunningDirectPlugIns.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ValidateCurrentEntries();
        
        /// <summary>
        /// The size is returned through a ref uint rather than a return value, so the caller must
        /// pass an initialized variable and read it after the call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetMapSize(ref uint ulSize);
        
        /// <summary>
        /// The CAD name goes in as a BSTR and acts as the filter for the returned collection.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IActiveDirectPlugInColl GetDirectPlugIns([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsCADName);
        
        /// <summary>
        /// Same result type as GetDirectPlugIns, but selected by process id instead of by name.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IActiveDirectPlugInColl GetDirectPlugInsFromPID([System.Runtime.InteropServices.In()] uint ulPID);
        
        /// <summary>
        /// Keyed only by process id, the same key used by RemoveActiveDocFromDirectPlugInFile.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveDirectPlugInFile([System.Runtime.InteropServices.In()] uint ulPID);
        
        /// <summary>
        /// Stores a document string against a process id. RemoveActiveDocFromDirectPlugInFile later
        /// clears it using the id alone.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddActiveDocToDirectPlugInFile([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string activeDoc, [System.Runtime.InteropServices.In()] uint ulPId);
        
        /// <summary>
        /// Needs only the process id, so a caller does not have to keep the document string to undo
        /// AddActiveDocToDirectPlugInFile.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveActiveDocFromDirectPlugInFile([System.Runtime.InteropServices.In()] uint ulPId);

        /// <summary>
        /// Registers a plug-in by name, process id and port number. The two uint arguments follow
        /// the name in this order, and swapping them still compiles.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddDirectPlugIn([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName, [System.Runtime.InteropServices.In()] uint ulPID, [System.Runtime.InteropServices.In()] uint ulPortNum);

        /// <summary>
        /// Looks up a single plug-in by id and returns its interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IActiveDirectPlugIn GetActiveDirectPlugIn([System.Runtime.InteropServices.In()] uint ulID);
    }
    
    /// <summary>
    /// Summary description for _ActiveDirectPIMgrObjectClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(2)]
    [System.Runtime.InteropServices.Guid("86008a1d-2272-4be0-a9c0-60471b83eec6")]
    [System.Runtime.InteropServices.ClassInterface(((short)(0)))]
    public class _ActiveDirectPIMgrObjectClass : IActiveDirectPIMgr {
        
        /// <summary>
        /// This class exposes the same members as _ActiveDirectPIMgrClientClass but has its own
        /// class GUID, so new creates a different COM object. Both implement IActiveDirectPIMgr,
        /// and code holding that interface can use either one. This member removes an entry by
        /// plug-in id.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Remove([System.Runtime.InteropServices.In()] uint ulPIId);
        
        /// <summary>
        /// Returns the collection without any filter, as in the client class.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IActiveDirectPlugInColl GetRunningDirectPlugIns();
        
        /// <summary>
        /// Takes no arguments; its effect shows only in later queries.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ValidateCurrentEntries();
        
        /// <summary>
        /// The caller must initialize the ref uint, and the size is written back into it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetMapSize(ref uint ulSize);
        
        /// <summary>
        /// Filters the returned collection by the CAD name passed as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IActiveDirectPlugInColl GetDirectPlugIns([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsCADName);
        
        /// <summary>
        /// Filters the returned collection by process id.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IActiveDirectPlugInColl GetDirectPlugInsFromPID([System.Runtime.InteropServices.In()] uint ulPID);
        
        /// <summary>
        /// Removes by process id, matching the key used by the doc-file members below.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveDirectPlugInFile([System.Runtime.InteropServices.In()] uint ulPID);
        
        /// <summary>
        /// Pairs the document string with the process id, which RemoveActiveDocFromDirectPlugInFile
        /// uses on its own to undo it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddActiveDocToDirectPlugInFile([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string activeDoc, [System.Runtime.InteropServices.In()] uint ulPId);
        
        /// <summary>
        /// Keyed by process id only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveActiveDocFromDirectPlugInFile([System.Runtime.InteropServices.In()] uint ulPId);

        /// <summary>
        /// Arguments are name, process id, then port; both uints are position-sensitive.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddDirectPlugIn([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName, [System.Runtime.InteropServices.In()] uint ulPID, [System.Runtime.InteropServices.In()] uint ulPortNum);

        /// <summary>
        /// Returns one plug-in's interface pointer, looked up by id.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IActiveDirectPlugIn GetActiveDirectPlugIn([System.Runtime.InteropServices.In()] uint ulID);
    }
    
    /// <summary>
    /// Summary description for _ActiveDirectPlugInServerClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(2)]
    [System.Runtime.InteropServices.Guid("58010971-cec7-4770-b2c4-eddc127273bd")]
    [System.Runtime.InteropServices.ClassInterface(((short)(0)))]
    public class _ActiveDirectPlugInServerClass : IActiveDirectPlugInServer {
        
        /// <summary>
        /// Members of this class carry no DispId attributes. They bind through
        /// IActiveDirectPlugInServer, which the class implements. Creating the class with new makes
        /// the COM object for its GUID. Start passes an IUnknown and an in-only BSTR name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Start([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pVal, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName);
        
        /// <summary>
        /// Sends one error message to the COM object as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ProcessError([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsErrorMessage);
        
        /// <summary>
        /// Sends one warning message to the COM object as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ProcessWarning([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsWarningMessage);
        
        /// <summary>
        /// Argument order is total, phase, then message, and both counters are unsigned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ProcessProgress(uint ulTotalProgress, uint ulPhaseProgress, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsPhaseMessage);

        /// <summary>
        /// Adds a document entry keyed by process id. RemoveActiveDocAttribute undoes it with the
        /// id alone.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddActiveDocAttribute([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string activeDoc, uint ulPId);
        
        /// <summary>
        /// Takes only the process id used when the attribute was added.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveActiveDocAttribute(uint ulPID);
        
        /// <summary>
        /// Takes no arguments and returns nothing; failure is reported only as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Shutdown();
        
        /// <summary>
        /// Both strings are passed by ref, so they must be assigned before the call and read
        /// afterward for the values the COM side writes back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetActiveDocFromFile([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string activeDoc, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string plugInName, uint ulPId);

        /// <summary>
        /// Has the same signature as Start, an IUnknown plus an in-only BSTR name, but is a
        /// distinct member of IActiveDirectPlugInServer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void StartDirectPlugIn([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pVal, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName);
    }
}
