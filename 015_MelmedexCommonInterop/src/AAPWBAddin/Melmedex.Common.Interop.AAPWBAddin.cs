/*
 * Declares a COM dual interface through which managed code drives an existing COM object;
 * ComImport with InternalCall means the runtime supplies every body and forwards each call to the
 * native object. The properties exchange IDispatch pointers, the event-style methods pass names as
 * BSTR, and the geometry and property setters pass raw arrays and a VARIANT.
 */
namespace Melmedex.Common.Interop.AAPWBAddin  
{ 
    using System; 
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
     
     
    /// <summary>
    /// The Guid must match the IID the COM object accepts in QueryInterface, or casting to this
    /// interface throws InvalidCastException.
    /// </summary>
    [Guid("0054EACD-1873-4759-B0CE-7B82AB037F47")]  
    [ComImport()]  
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]  
    public interface IAAPCustomResult  
    {  
        /// <summary>
        /// Member order fixes the vtable slots, so adding, removing or reordering members or
        /// accessors shifts later slots onto the wrong native methods.
        /// </summary>
        [DispId(1)]  
        object AAPResult {  
            [DispId(1)]  
            [return: MarshalAs(UnmanagedType.IDispatch)]  
            [MethodImpl(MethodImplOptions.InternalCall)]  
            get;  
            [DispId(1)]  
            [MethodImpl(MethodImplOptions.InternalCall)]  
            [param: MarshalAs(UnmanagedType.IDispatch)]  
            [param: In()]  
            set;  
        }
        
        [DispId(2)]  
        object DSCustomResult {  
            [DispId(2)]  
            [return: MarshalAs(UnmanagedType.IDispatch)]  
            [MethodImpl(MethodImplOptions.InternalCall)]  
            get;  
            [DispId(2)]  
            [MethodImpl(MethodImplOptions.InternalCall)]  
            [param: MarshalAs(UnmanagedType.IDispatch)]  
            [param: In()]  
            set;  
        }
        
        [DispId(3)]  
        object ApplicationResult {  
            [DispId(3)]  
            [return: MarshalAs(UnmanagedType.IDispatch)]  
            [MethodImpl(MethodImplOptions.InternalCall)]  
            get;  
            [DispId(3)]  
            [MethodImpl(MethodImplOptions.InternalCall)]  
            [param: MarshalAs(UnmanagedType.IDispatch)]  
            [param: In()]  
            set;  
        }
        
        /// <summary>
        /// Only a setter exists, so an object can be handed over but not read back here.
        /// </summary>
        object Addin {  
            [MethodImpl(MethodImplOptions.InternalCall)]  
            [param: MarshalAs(UnmanagedType.IDispatch)]  
            [param: In()]  
            set;  
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]  
        void OnShow();  
        
        [MethodImpl(MethodImplOptions.InternalCall)]  
        void OnHide();  
        
        [MethodImpl(MethodImplOptions.InternalCall)]  
        bool OnButtonClick([In()] [MarshalAs(UnmanagedType.BStr)] string propName, [In()] [MarshalAs(UnmanagedType.BStr)] string btnName);  
        
        [MethodImpl(MethodImplOptions.InternalCall)]  
        bool OnActivateProperty([In()] [MarshalAs(UnmanagedType.BStr)] string propName, [In()] bool activate);  
        
        [MethodImpl(MethodImplOptions.InternalCall)]  
        [return: MarshalAs(UnmanagedType.IDispatch)]  
        object CopyExternalObject([In()] [MarshalAs(UnmanagedType.IDispatch)] object pCRDisp);  
        
        [MethodImpl(MethodImplOptions.InternalCall)]  
        void SetDefaultGeometryBySelection([In()] int num, [In()] [MarshalAs(UnmanagedType.LPArray)] int[] refIds, [In()] [MarshalAs(UnmanagedType.LPArray)] int[] partIds);  
        
        [MethodImpl(MethodImplOptions.InternalCall)]  
        void SetPropertyValueByPropId([In()] int iPropId, [In()] [MarshalAs(UnmanagedType.Struct)] object vtVal);  
    }  
}
