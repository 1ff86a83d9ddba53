/*
 * Exposes a creatable COM class whose CLSID is in the Guid attribute; new makes the runtime create
 * that COM object. Every member is extern with InternalCall and no managed body, so each access
 * goes straight to the COM object, and the class keeps no fields. Instances1, Instances2,
 * Direction1, Direction2, Distance1 and Distance2 form pairs under dispatch ids 1 to 6;
 * ConfigurationComponent, PatternType and Origin declare no DispId, and PatternType alone is
 * read-only.
 */
namespace Melmedex.Common.Interop.WBConfigMgr
{
    /// <summary>
    /// Represents the runtime class _WBRectangularPatternComponentClass.<br/>
    /// This class implements the interfaces: <see cref="IWBRectangularPatternComponent"/>, <see cref="IWBPatternComponent"/>.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport(), global::System.Runtime.InteropServices.Guid("3322b1db-3e46-4324-b8b8-c34b2d81eec8")]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _WBRectangularPatternComponentClass : IWBRectangularPatternComponent, IWBPatternComponent
    {
        /// <summary>
        /// Represents the property getter and setter Instances1.<br/>
        /// The property type is "System.Int32".
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Instances1 
        {
            // The getter repeats DispId 1 so early- and late-bound access reach the same member;
            // the int needs no MarshalAs.
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Uses the same DispId 1 as the getter, since dispatch tells put from get by the
            // invoke flag.
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Represents the property getter and setter Instances2.<br/>
        /// The property type is "System.Int32".
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern int Instances2 
        {
            // Second count under DispId 2, returned as a plain 32-bit value.
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // No managed check runs, so zero or negative values go to the COM object unchanged.
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Represents the property getter and setter Direction1.<br/>
        /// The property type is "Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ".
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ Direction1 
        {
            // Returns an interface pointer that the runtime wraps as IAnsXYZ; a null pointer
            // becomes null.
            [global::System.Runtime.InteropServices.DispId(3)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Sends the vector in as an [In] interface pointer; a plain managed object gets a
            // COM-callable wrapper.
            [global::System.Runtime.InteropServices.DispId(3)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Represents the property getter and setter Direction2.<br/>
        /// The property type is "Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ".
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ Direction2 
        {
            // Same marshalling as Direction1, under DispId 4.
            [global::System.Runtime.InteropServices.DispId(4)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Sets the second direction as an [In] interface pointer under DispId 4.
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Represents the property getter and setter Distance1.<br/>
        /// The property type is "double".
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        public virtual extern double Distance1 
        {
            // A blittable double returned unconverted under DispId 5.
            [global::System.Runtime.InteropServices.DispId(5)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Any double, including NaN, is passed through without managed validation.
            [global::System.Runtime.InteropServices.DispId(5)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Represents the property getter and setter Distance2.<br/>
        /// The property type is "double".
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(6)]
        public virtual extern double Distance2 
        {
            // Second double under DispId 6, returned without conversion.
            [global::System.Runtime.InteropServices.DispId(6)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Shares DispId 6 with its getter and passes the value in unchecked.
            [global::System.Runtime.InteropServices.DispId(6)]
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
            // Without a DispId here, dispatch callers rely on the id the implemented interface
            // declares for this member.
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Passes an IWBConfigurationComponent pointer in; a failing HRESULT surfaces as a
            // managed exception.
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
            // Only a getter exists, so PatternType cannot be set from managed code; the enum
            // crosses as its underlying integer.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Represents the interface property getter and setter Origin.<br/>
        /// The property type is "Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ".
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ Origin 
        {
            // Origin is returned as a wrapped IAnsXYZ pointer, like the direction getters.
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes Origin as an [In] interface pointer, mirroring the direction setters.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
    }
}
