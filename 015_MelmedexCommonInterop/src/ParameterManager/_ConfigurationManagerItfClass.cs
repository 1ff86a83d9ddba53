/*
 * Wraps a COM configuration manager. Two string properties can only be read, one method takes a
 * configuration identifier as a BSTR, and two methods take no arguments. Each member is an extern
 * InternalCall forwarded to IConfigurationManagerItf, so which configuration is active, and what
 * saving or restoring touches, is held and decided by the COM object.
 */
namespace Melmedex.Common.Interop.ParameterManager
{
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [System.Runtime.InteropServices.GuidAttribute("1D875E20-39C1-4546-8CC5-7B50F830DC76")]
    public class _ConfigurationManagerItfClass : IConfigurationManagerItf
    {
        
        /// <summary>
        /// A property read that makes a COM call each time, so a debugger watch or repeated read
        /// evaluates it again on every access.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string NewConfiguration {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The identifier passes in as a BSTR. An identifier the COM object refuses is reported as
        /// a failure HRESULT, which the runtime raises as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ActivateConfiguration([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsConfigId);
        
        /// <summary>
        /// Takes no arguments and returns nothing, so success is shown only by the absence of an
        /// exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveCurrentConfiguration();
        
        /// <summary>
        /// Returns a BSTR string that is read fresh on each access, so it reflects any
        /// ActivateConfiguration call made before it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern string ActiveConfiguration {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Like SaveCurrentConfiguration, it reports failure only by an exception, because no
        /// result is returned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RestoreBaseConfiguration();
    }
}
