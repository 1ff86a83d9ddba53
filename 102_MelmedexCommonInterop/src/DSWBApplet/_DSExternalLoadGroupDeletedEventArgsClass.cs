/*
 * Wraps a creatable COM object holding the data of an external-load-group deletion: two integer
 * ids, a BSTR identifier and an OnAfterErase flag. Every property has an extern getter and setter
 * that forward to the native object, so one party can fill an instance and another can read the
 * same values back through IDSExternalLoadGroupDeletedEventArgs.
 */
namespace Melmedex.Common.Interop.DSWBApplet {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("1c407e81-2db6-48b6-a5a0-c1c11407913e")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _DSExternalLoadGroupDeletedEventArgsClass : IDSExternalLoadGroupDeletedEventArgs {
        
        [DispId(1)]
        public virtual extern int ExternalLoadGroupId {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(2)]
        public virtual extern int EnvironmentId {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The identifier is marshaled as a BSTR in both directions; DispIds 1 to 4 in this class
        /// must keep matching the native type library, since late-bound callers address the
        /// properties by these numbers.
        /// </summary>
        [DispId(3)]
        public virtual extern string ExternalDataIdentifier {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(4)]
        public virtual extern bool OnAfterErase {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
    }
}
