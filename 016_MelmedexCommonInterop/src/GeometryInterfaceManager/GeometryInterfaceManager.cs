/*
 * Declares a creatable COM class and two enums used by its methods. Constructing
 * _GeometryInterfaceManagerClass with new asks COM to create the object registered under the class
 * GUID. Each extern method is then forwarded by the runtime to the matching member of that COM
 * object, and a failing HRESULT surfaces as an exception. eGeometryInterfaceFilter is passed into
 * get_Names and get_Names2, and eInterfaceType comes back from GetInterfaceType and
 * GetSourceInterfaceType.
 */
namespace Melmedex.Common.Interop.GeometryInterfaceManager
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID is the CLSID used for creation, so changing it makes new bind to a different or
    /// unregistered COM class.
    /// </summary>
    [ComImport]
    [Guid("4feb2af5-1ca5-4c95-85b0-afd82fe004cf")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _GeometryInterfaceManagerClass : IGeometryInterfaceManager
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl get_Names([In] eGeometryInterfaceFilter eFilter);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_IsRunning([In, MarshalAs(UnmanagedType.BStr)] string bsName);
        
        /// <summary>
        /// Nothing comes back as a return value: the actual name arrives as a BSTR and the plug-in
        /// as an interface, both through out parameters.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPlugIn([In, MarshalAs(UnmanagedType.BStr)] string bsName, [In, MarshalAs(UnmanagedType.BStr)] string bsDocName, [MarshalAs(UnmanagedType.BStr)] out string pbsActualName, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.WBPlugInPM.IPmPlugIn ppiPlugIn);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ActiveDocument([In, MarshalAs(UnmanagedType.BStr)] string bsPlugInName);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSourceType([In, MarshalAs(UnmanagedType.BStr)] string bsFileName);
        
        /// <summary>
        /// bOmitInternalPlugins is marshalled as a 32-bit int, so callers pass an integer here, and
        /// likewise in RefreshData, get_ActiveDocument2 and get_ActiveCADInfo, rather than a bool.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl get_Names2([In] eGeometryInterfaceFilter eFilter, [In] int bOmitInternalPlugins);
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RefreshData([In] int bOmitInternalPlugins);
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ActiveDocument2([In, MarshalAs(UnmanagedType.BStr)] string bsPIName, [In] int bOmitInternalPlugins);
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern eInterfaceType GetInterfaceType([In, MarshalAs(UnmanagedType.BStr)] string bsFile);
        
        /// <summary>
        /// Fills two collections through out parameters in a single call, one of BSTR values and
        /// one of UINT values.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void get_ActiveCADInfo([In] int bOmitInternalPlugins, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl ppiBSTRColl, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ppiAttachingColl);
        
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern eInterfaceType GetSourceInterfaceType([In, MarshalAs(UnmanagedType.BStr)] string bsCADSource);
    }
    
    /// <summary>
    /// Values run from 0 to 3 without gaps and are passed as the eFilter argument of get_Names and
    /// get_Names2.
    /// </summary>
    public enum eGeometryInterfaceFilter
    {
        kGeometryInterfaceFilter_All = 0,
        kGeometryInterfaceFilter_Running = 1,
        kGeometryInterfaceFilter_Readers = 2,
        kGeometryInterfaceFilter_PlugIns = 3,
    }
    
    /// <summary>
    /// Unknown is 0, so an uninitialized eInterfaceType variable reads as Unknown.
    /// </summary>
    public enum eInterfaceType
    {
        eInterfaceType_Unknown = 0,
        eInterfaceType_Reader = 1,
        eInterfaceType_PlugIn = 2,
    }
}
