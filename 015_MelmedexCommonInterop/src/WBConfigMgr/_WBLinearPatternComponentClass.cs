/*
 * Exposes a creatable COM class, identified by its Guid attribute, to managed code; constructing
 * it with new makes the runtime create the COM object under that CLSID. Every member is extern
 * with InternalCall, so no managed body runs and each get or set goes straight to the COM object,
 * which holds all state. Instances, Direction and Distance carry dispatch ids 1 to 3; the other
 * three members declare none here.
 */
namespace Melmedex.Common.Interop.WBConfigMgr
{
    /// <summary>
    /// Represents the runtime class _WBLinearPatternComponentClass.<br/>
    /// This class implements the interfaces: <see cref="IWBLinearPatternComponent"/>, <see cref="IWBPatternComponent"/>.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport(), global::System.Runtime.InteropServices.Guid("f9d9132e-a70e-4be9-882a-10689748c209")]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _WBLinearPatternComponentClass : IWBLinearPatternComponent, IWBPatternComponent
    {
        /// <summary>
        /// Represents the property getter and setter Instances.<br/>
        /// The property type is "System.Int32".
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Instances 
        {
            // The accessor repeats DispId 1 so late-bound and early-bound callers reach the same
            // member; the int crosses as a plain 32-bit value.
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Sharing DispId 1 with the getter is normal for dispatch, which tells read from write
            // by the invoke flag, not by id.
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Represents the property getter and setter Direction.<br/>
        /// The property type is "Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ".
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ Direction 
        {
            // The returned interface pointer is wrapped by the runtime as an IAnsXYZ; a null
            // pointer arrives as null.
            [global::System.Runtime.InteropServices.DispId(2)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The vector goes in as an [In] interface pointer, and a plain managed object gets a
            // COM-callable wrapper.
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Represents the property getter and setter Distance.<br/>
        /// The property type is "double".
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        public virtual extern double Distance 
        {
            // A double is blittable, so it returns unconverted under DispId 3.
            [global::System.Runtime.InteropServices.DispId(3)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // No managed range check exists, so any double, including NaN or negative values,
            // reaches the COM object as given.
            [global::System.Runtime.InteropServices.DispId(3)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Represents the interface property getter and setter ConfigurationComponent.<br/>
        /// The property type is "IWBConfigurationComponent".
        /// </summary>
        public virtual extern IWBConfigurationComponent ConfigurationComponent 
        {
            // No DispId is declared on this class, so dispatch callers depend on the implemented
            // interface's id for this member.
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // With no managed body, a failing HRESULT from the COM side surfaces as a managed
            // exception.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Represents the interface property getter PatternType.<br/>
        /// The property type is "cm_PatternType".
        /// </summary>
        public virtual extern cm_PatternType PatternType 
        {
            // Only a getter exists, so managed code cannot set PatternType; the enum crosses as
            // its underlying integer.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Represents the interface property getter and setter Origin.<br/>
        /// The property type is "Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ".
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ Origin 
        {
            // Wrapped as an IAnsXYZ just like the Direction getter.
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Passed in as an [In] interface pointer, mirroring the Direction setter.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
    }
}
