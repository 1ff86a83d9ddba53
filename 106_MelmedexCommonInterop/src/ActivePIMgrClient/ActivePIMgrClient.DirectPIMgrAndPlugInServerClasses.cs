/*
 * Declares three creatable COM classes as runtime callable wrappers. Constructing one with new
 * asks COM to create the object registered under its Guid. Each extern InternalCall method has no
 * managed body, so every call is forwarded to the native object through the interface the class
 * implements. The first two classes expose the same IActiveDirectPIMgr members with the same
 * dispatch ids and differ only in their class id, so the class constructed decides which
 * registered server handles the calls. The third class wraps IActiveDirectPlugInServer, and
 * ClassInterface None means no extra class interface is generated.
 */
using System;

namespace Melmedex.Common.Interop.ActivePIMgrClient
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    // CoClasses

    // _ActiveDirectPIMgrObjectClass
    // This CoClass wraps the following Interface:
    //   Interface: IActiveDirectPIMgr
    // The following attribute indicates that the RCW for this CoClass is a concrete class
    // (i.e. not abstract and creatable)
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("3BB95EE7-9CF2-46DD-8FC6-7A894581D11C")]
    public class _ActiveDirectPIMgrObjectClass : IActiveDirectPIMgr
    {
        // Methods:
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Remove([In] uint ulPIId);
        /// <summary>
        /// The dispatch ids on these members are not contiguous (2, 3, 5, 6, 8, 9, 11 and up). They
        /// identify each member to late-bound IDispatch callers, so they stay as they are rather
        /// than being renumbered to close the gaps.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IActiveDirectPlugInColl GetRunningDirectPlugIns();
        /// <summary>
        /// The method takes no arguments and returns nothing. Because the signature does not
        /// preserve the HRESULT, a failure code from the native side surfaces as a managed
        /// exception rather than a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void ValidateCurrentEntries();
        /// <summary>
        /// The size comes back through the ref argument, not a return value. C# requires the
        /// variable to be assigned before the call, and whatever the server writes replaces that
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void GetMapSize(ref uint ulSize);
        /// <summary>
        /// bsCADName is marshalled to a BSTR for the call. The returned collection is an RCW, and
        /// its native object is released when the wrapper is collected or passed to
        /// Marshal.ReleaseComObject.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IActiveDirectPlugInColl GetDirectPlugIns([In, MarshalAs(UnmanagedType.BStr)] string bsCADName);
        /// <summary>
        /// This returns the same collection type as the name-based lookup above, but it is keyed by
        /// a 32-bit unsigned process id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IActiveDirectPlugInColl GetDirectPlugInsFromPID([In] uint ulPID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void RemoveDirectPlugInFile([In] uint ulPID);
        /// <summary>
        /// The add takes both a document string and the id, while the matching removal below takes
        /// only the id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void AddActiveDocToDirectPlugInFile([In, MarshalAs(UnmanagedType.BStr)] string activeDoc, [In] uint ulPId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void RemoveActiveDocFromDirectPlugInFile([In] uint ulPId);
        /// <summary>
        /// All three arguments are inputs passed by value: the name as a BSTR, and the id and port
        /// number as 32-bit unsigned values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern void AddDirectPlugIn([In, MarshalAs(UnmanagedType.BStr)] string bsName, [In] uint ulPID, [In] uint ulPortNum);
        /// <summary>
        /// Unlike the collection getters, this returns a single IActiveDirectPlugIn interface for
        /// the given id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IActiveDirectPlugIn GetActiveDirectPlugIn([In] uint ulID);
    }
    
    // _ActiveDirectPIMgrClientClass
    // This CoClass wraps the following Interface:
    //   Interface: IActiveDirectPIMgr
    // The following attribute indicates that the RCW for this CoClass is a concrete class
    // (i.e. not abstract and creatable)
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("881165CE-5296-4062-A55B-EE8EC3C8D613")]
    public class _ActiveDirectPIMgrClientClass : IActiveDirectPIMgr
    {
        // Methods:
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Remove([In] uint ulPIId);
        /// <summary>
        /// This class mirrors the first class member for member, including the dispatch ids. A
        /// member added to IActiveDirectPIMgr must be declared in both classes, because each one
        /// implements the interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IActiveDirectPlugInColl GetRunningDirectPlugIns();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void ValidateCurrentEntries();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void GetMapSize(ref uint ulSize);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IActiveDirectPlugInColl GetDirectPlugIns([In, MarshalAs(UnmanagedType.BStr)] string bsCADName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IActiveDirectPlugInColl GetDirectPlugInsFromPID([In] uint ulPID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void RemoveDirectPlugInFile([In] uint ulPID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void AddActiveDocToDirectPlugInFile([In, MarshalAs(UnmanagedType.BStr)] string activeDoc, [In] uint ulPId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void RemoveActiveDocFromDirectPlugInFile([In] uint ulPId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern void AddDirectPlugIn([In, MarshalAs(UnmanagedType.BStr)] string bsName, [In] uint ulPID, [In] uint ulPortNum);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IActiveDirectPlugIn GetActiveDirectPlugIn([In] uint ulID);
    }

    // _ActiveDirectPlugInServerClass
    // This CoClass wraps the following Interface:
    //   Interface: IActiveDirectPlugInServer
    // The following attribute indicates that the RCW for this CoClass is a concrete class
    // (i.e. not abstract and creatable)
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("966DD5D4-7DE9-4B0F-98A5-1481BF1071BD")]
    public class _ActiveDirectPlugInServerClass : IActiveDirectPlugInServer
    {
        // Methods:
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Start([MarshalAs(UnmanagedType.IUnknown)] object pVal, [In, MarshalAs(UnmanagedType.BStr)] string bsName);
        /// <summary>
        /// None of this class's members carry DispId attributes. The class relies on the slots of
        /// the interface it implements.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ProcessError([MarshalAs(UnmanagedType.BStr)] string bsErrorMessage);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ProcessWarning([MarshalAs(UnmanagedType.BStr)] string bsWarningMessage);
        /// <summary>
        /// Progress arrives as two unsigned counters plus a phase message, and the declaration sets
        /// no range on either counter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ProcessProgress(uint ulTotalProgress, uint ulPhaseProgress, [MarshalAs(UnmanagedType.BStr)] string bsPhaseMessage);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddActiveDocAttribute([MarshalAs(UnmanagedType.BStr)] string activeDoc, uint ulPId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveActiveDocAttribute(uint ulPID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Shutdown();
        /// <summary>
        /// Both strings are ref BSTRs, so each is sent in and may be replaced by the server's
        /// value. Callers must assign both variables before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetActiveDocFromFile([MarshalAs(UnmanagedType.BStr)] ref string activeDoc, [MarshalAs(UnmanagedType.BStr)] ref string plugInName, uint ulPId);
        /// <summary>
        /// This takes the same IUnknown object and name pair as Start.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StartDirectPlugIn([MarshalAs(UnmanagedType.IUnknown)] object pVal, [In, MarshalAs(UnmanagedType.BStr)] string bsName);
    }

}
