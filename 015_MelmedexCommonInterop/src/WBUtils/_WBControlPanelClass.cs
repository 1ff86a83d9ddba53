/*
 * Wraps a COM component whose Load takes a file name as a BSTR and whose other members report
 * values as read-only properties or as get_ methods that take a short selector. Every call is
 * forwarded to the COM object, and any state the values depend on lives there. NumberOfMaterials
 * reports an int, while get_MaterialInfo takes a short index and returns a string.
 */
namespace Melmedex.Common.Interop.WBUtils
{
    
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.GuidAttribute("f4f705c9-be75-4dcb-b395-66d5ef5b305a")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class _WBControlPanelClass : global::Melmedex.Common.Interop.WBUtils.IWBControlPanel
    {
        
        /// <summary>
        /// Takes a short selector and returns an int through dispatch id 1; failing HRESULTs
        /// surface as exceptions.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern int get_ContactInfo([global::System.Runtime.InteropServices.InAttribute()] short contactType);
        
        /// <summary>
        /// VolumeControlInfo, SurfaceInfo and LineInfo are read-only ints, each a separate COM call
        /// with its own dispatch id.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int VolumeControlInfo
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int SurfaceInfo
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern int LineInfo
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Works like get_ContactInfo: a short selector in and an int out, here through dispatch id
        /// 5.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern int get_ResultInfo([global::System.Runtime.InteropServices.InAttribute()] short resultType);
        
        /// <summary>
        /// NumberOfDefaultLoopsInfo, AlertValueInfo and LevelOfAlertInfo are shorts, so their
        /// values are confined to -32768 through 32767, unlike the int-valued members.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern short NumberOfDefaultLoopsInfo
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern int ResultTypeToConvergerInfo
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern short AlertValueInfo
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(8)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern short LevelOfAlertInfo
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(9)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Load takes the file name as a BSTR that exists only for the call, so the component must
        /// copy it if it needs the name later.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern void Load([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrXMLFileName);
        
        /// <summary>
        /// The index parameter is a short, so a loop bounded by the int NumberOfMaterials needs a
        /// cast, and only indexes up to 32767 can be passed; a null BSTR result arrives as null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_MaterialInfo([global::System.Runtime.InteropServices.InAttribute()] short materialIndex);
        
        /// <summary>
        /// NumberOfMaterials is an int, wider than the short index get_MaterialInfo accepts.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern int NumberOfMaterials
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(12)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
