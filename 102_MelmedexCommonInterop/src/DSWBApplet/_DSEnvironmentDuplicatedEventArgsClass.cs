/*
 * Wraps a creatable COM object carrying an environment-duplicated event's data, an integer
 * EnvironmentId and a DuplicateWithoutResults flag. Getters and setters are extern calls that read
 * and write the native object under DispIds 1 and 2, and the flag crosses COM as a VARIANT_BOOL.
 */
namespace Melmedex.Common.Interop.DSWBApplet {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("3427ec24-2998-410c-be39-2cbe37001c18")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _DSEnvironmentDuplicatedEventArgsClass : IDSEnvironmentDuplicatedEventArgs {
        
        [DispId(1)]
        public virtual extern int EnvironmentId {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(2)]
        public virtual extern bool DuplicateWithoutResults {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
    }
}
