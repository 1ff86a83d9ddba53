/*
 * Exposes a native action table entirely through extern calls forwarded to a creatable COM object.
 * The methods take either an application name and action name pair, an integer id, or a string
 * key. These three handles are used to add, look up, test and remove entries. Two read-write
 * integer properties bound an id range. The file methods hand a path string to the native object,
 * which does all of the reading and writing itself.
 */
namespace Melmedex.Common.Interop.WBRibbonDriver {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport()]
    [Guid("c8c463fe-3c27-45fe-b53c-0f58711018d2")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _WBExternalActionsClass : IWBExternalActions {
        
        /// <summary>
        /// StartingActionId and EndingActionId cross as plain ints. The wrapper does not check that
        /// the start is not above the end.
        /// </summary>
        [DispId(1)]
        public virtual extern int StartingActionId {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            set;
        }
        
        [DispId(2)]
        public virtual extern int EndingActionId {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// This takes no arguments, so whatever id it returns depends entirely on state held in the
        /// native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern int GetNextAvailableActionId();
        
        /// <summary>
        /// The bool parameter has no MarshalAs, so COM interop passes it as a VARIANT_BOOL. The int
        /// result is the native method's return value, and a failed HRESULT surfaces as a
        /// COMException rather than a sentinel value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern int RegisterAction([In()] [MarshalAs(UnmanagedType.BStr)] string bstrApplicationName, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrActionName, [In()] bool vntbMemorize);
        
        /// <summary>
        /// Unlike RegisterAction, the caller supplies the id here and nothing is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void RegisterActionWithId([In()] [MarshalAs(UnmanagedType.BStr)] string bstrApplicationName, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrActionName, [In()] bool vntbMemorize, [In()] int nActionId);
        
        /// <summary>
        /// Removal can go through the name pair here, through an int id, or through a string key in
        /// the next two methods. All three are separate native calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void UnregisterAction([In()] [MarshalAs(UnmanagedType.BStr)] string bstrApplicationName, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrActionName);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void UnregisterActionById([In()] int nActionId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void UnregisterActionByKey([In()] [MarshalAs(UnmanagedType.BStr)] string bstrActionKey);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void UnregisterAllDynamicActions();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void RemoveAllActions();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void RemoveActionsOfApplication([In()] [MarshalAs(UnmanagedType.BStr)] string bstrApplicationName);
        
        /// <summary>
        /// The name pair is passed as two BSTRs. What comes back for an unknown pair is decided by
        /// the native object, not by this wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern int GetActionId([In()] [MarshalAs(UnmanagedType.BStr)] string bstrApplicationName, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrActionName);
        
        /// <summary>
        /// The BSTR results of this and the next two methods are converted to managed strings, and
        /// a null BSTR comes back as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetApplicationName([In()] int nActionId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetActionName([In()] int nActionId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetKey([In()] int nActionId);
        
        /// <summary>
        /// GetActionsCount takes no arguments, while GetApplicationCount is scoped by an
        /// application name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern int GetActionsCount();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        public virtual extern int GetApplicationCount([In()] [MarshalAs(UnmanagedType.BStr)] string bstrApplicationName);
        
        /// <summary>
        /// The bool results of the Has methods are VARIANT_BOOL values that the marshaler converts
        /// to bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern bool HasAction([In()] [MarshalAs(UnmanagedType.BStr)] string bstrApplicationName, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrActionName);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern bool HasActionId([In()] int nActionId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern bool HasApplication([In()] [MarshalAs(UnmanagedType.BStr)] string bstrApplicationName);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        public virtual extern bool HasKey([In()] [MarshalAs(UnmanagedType.BStr)] string bstrKey);
        
        /// <summary>
        /// The path is passed unchanged as a BSTR. This method and the two after it open no file in
        /// managed code; the native object does the reading and writing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        public virtual extern void ExportActionsToFile([In()] [MarshalAs(UnmanagedType.BStr)] string bstrFilePath);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        public virtual extern void ImportActionsFromFile([In()] [MarshalAs(UnmanagedType.BStr)] string bstrFilePath);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern void PrintActionsInfo([In()] [MarshalAs(UnmanagedType.BStr)] string bstrFilePath);
    }
}
