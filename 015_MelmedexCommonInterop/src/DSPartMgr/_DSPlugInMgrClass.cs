/*
 * Declares a COM coclass wrapper marked creatable (TypeLibType flag 2, FCanCreate). Its extern
 * members are forwarded by the runtime, through IPmPlugInMgr, to the native object identified by
 * the Guid, so no method body runs in managed code. Callers create an instance and then query
 * plug-in names, running state, active documents and import types by plug-in name or file name.
 * Results come back as BSTR strings, enum values or collection interfaces from AnsCoreObjects.
 * Warning 1591 is disabled around the file because the public members carry no XML documentation.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSPartMgr {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    
    
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(((System.Int16)(2)))]
    [Guid("513ae655-4de0-4230-a72c-008ab55ba485")]
    public class _DSPlugInMgrClass : IPmPlugInMgr {
        
        // Methods and Properties
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl get_Names([In] ePlugInFilter eFilter);
        
        /// <summary>
        /// The running state comes back as a raw int, because no bool conversion is declared for
        /// the return value.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_IsRunning([In()] [MarshalAs(UnmanagedType.BStr)] string bsName);
        
        /// <summary>
        /// Both results come back through out parameters, so one COM call fills both the returned
        /// name and the plug-in interface.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPlugIn([In()] [MarshalAs(UnmanagedType.BStr)] string bsName, [In()] [MarshalAs(UnmanagedType.BStr)] string bsDocName, [MarshalAs(UnmanagedType.BStr)] out string pbsActualName, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.WBPlugInPM.IPmPlugIn ppiPlugIn);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ActiveDocument([In()] [MarshalAs(UnmanagedType.BStr)] string bsPlugInName);

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSourceType([In()] [MarshalAs(UnmanagedType.BStr)] string bsFileName);
        
        /// <summary>
        /// bOmitInternalPlugins is marshalled as a plain int here and in every other member of this
        /// class that takes it.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl get_Names2([In] ePlugInFilter eFilter, [In] int bOmitInternalPlugins);
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RefreshData([In] int bOmitInternalPlugins);
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ActiveDocument2([In()] [MarshalAs(UnmanagedType.BStr)] string bsPIName, [In] int bOmitInternalPlugins);
        
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern eImportType GetImportType([In()] [MarshalAs(UnmanagedType.BStr)] string bsFile);
        
        /// <summary>
        /// A single call fills two collections, one of BSTR strings and one of unsigned integers,
        /// through the two out parameters.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void get_ActiveCADInfo([In] int bOmitInternalPlugins, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl ppiBSTRColl, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ppiAttachingColl);
        
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern eImportType GetSourceImportType([In()] [MarshalAs(UnmanagedType.BStr)] string bsCADSource);
        
        /// <summary>
        /// Only a setter is declared, so this wrapper can write the target application but cannot
        /// read it back.
        /// </summary>
        [DispId(13)]
        public virtual extern Melmedex.Common.Interop.WBPlugInPM.eTargetApp TargetApp {
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
    }
}
#pragma warning restore 1591
