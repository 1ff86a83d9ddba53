/*
 * Exposes a creatable COM class under the CLSID in its Guid attribute; its two read-write
 * properties are extern InternalCall members with no managed body, so each access goes to the COM
 * object.
 */
namespace Melmedex.Common.Interop.WBConfigMgr
{
    /// <summary>
    /// Represents the runtime class _WBScaleComponentClass.<br/>
    /// This class implements the following interface: <see cref="IWBScaleComponent"/>.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport(), global::System.Runtime.InteropServices.Guid("b2aa9731-6c28-4bbb-9690-a67d7b070696")]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _WBScaleComponentClass : IWBScaleComponent
    {
        /// <summary>
        /// Represents the property getter and setter ConfigurationComponent.<br/>
        /// The property type is "IWBConfigurationComponent".
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern IWBConfigurationComponent ConfigurationComponent 
        {
            // DispId 1 ties this getter to the dispatch member; the returned pointer is wrapped as
            // IWBConfigurationComponent.
            [global::System.Runtime.InteropServices.DispId(1)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Shares DispId 1 with the getter, as dispatch tells put from get by invoke flag.
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Represents the property getter and setter Factor.<br/>
        /// The property type is "double".
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern double Factor 
        {
            // A blittable double, returned unconverted under DispId 2.
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // No managed check runs, so zero, negative or NaN factors reach the COM object as
            // given.
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
    }
}
