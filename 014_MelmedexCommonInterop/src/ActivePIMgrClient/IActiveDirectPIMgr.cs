/*
 * Declares the managed view of a COM object whose methods take unsigned IDs, names and a port
 * number, and return IActiveDirectPlugInColl collections or single IActiveDirectPlugIn objects.
 * ComImport with InternalCall members means there is no managed body: the runtime forwards every
 * call to the unmanaged object behind the wrapper. Because the interface is dual, early-bound
 * callers reach members through vtable slots in declaration order, while late-bound callers use
 * the DispId values. Both the member order and the DispIds must therefore match the unmanaged
 * definition, or calls land on the wrong method.
 */
namespace Melmedex.Common.Interop.ActivePIMgrClient
{
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [global::System.Runtime.InteropServices.Guid("f7250a2a-91be-41b5-9da0-100b9f137d59")]
    public interface IActiveDirectPIMgr
    {
        /// <summary>
        /// No member here sets PreserveSig, so a failing HRESULT from the unmanaged side is thrown
        /// as a managed exception instead of being returned, and a void method means the COM method
        /// has no retval output.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(2)]
        void Remove([global::System.Runtime.InteropServices.In()] uint ulPIId);
        
        /// <summary>
        /// The collection arrives as a COM interface pointer wrapped by the runtime, so callers can
        /// iterate it with foreach through IActiveDirectPlugInColl.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.DispId(3)]
        Melmedex.Common.Interop.ActivePIMgrClient.IActiveDirectPlugInColl GetRunningDirectPlugIns();
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(5)]
        void ValidateCurrentEntries();
        
        /// <summary>
        /// The size is written back through the ref parameter, which marshals as an in/out pointer;
        /// C# requires the variable to be assigned before the call, but the value passed in may be
        /// overwritten on return.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(6)]
        void GetMapSize(ref uint ulSize);
        
        /// <summary>
        /// bsCADName goes across as a BSTR that the marshaler allocates for the call and frees
        /// afterwards.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.DispId(8)]
        Melmedex.Common.Interop.ActivePIMgrClient.IActiveDirectPlugInColl GetDirectPlugIns([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsCADName);
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.DispId(9)]
        Melmedex.Common.Interop.ActivePIMgrClient.IActiveDirectPlugInColl GetDirectPlugInsFromPID([global::System.Runtime.InteropServices.In()] uint ulPID);
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(11)]
        void RemoveDirectPlugInFile([global::System.Runtime.InteropServices.In()] uint ulPID);
        
        /// <summary>
        /// The string comes first and the ID second, matching the slot's unmanaged signature;
        /// swapping them here would still compile but would send mismatched arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(12)]
        void AddActiveDocToDirectPlugInFile([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string activeDoc, [global::System.Runtime.InteropServices.In()] uint ulPId);
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(13)]
        void RemoveActiveDocFromDirectPlugInFile([global::System.Runtime.InteropServices.In()] uint ulPId);
        
        /// <summary>
        /// All three arguments are marked In, so nothing is copied back to the caller after the
        /// call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(20)]
        void AddDirectPlugIn([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName, [global::System.Runtime.InteropServices.In()] uint ulPID, [global::System.Runtime.InteropServices.In()] uint ulPortNum);
        
        /// <summary>
        /// Returns one IActiveDirectPlugIn wrapper for ulID, unlike the lookups above, which return
        /// collections.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.DispId(21)]
        Melmedex.Common.Interop.ActivePIMgrClient.IActiveDirectPlugIn GetActiveDirectPlugIn([global::System.Runtime.InteropServices.In()] uint ulID);
    }
}
