/*
 * Wraps a creatable COM object for session variables made of key and value strings. Adding and
 * deleting go by key, while reading goes by an integer index through three getters for key, value
 * and type; every call is forwarded to the native object, since the class declares no storage of
 * its own.
 */
namespace Melmedex.Common.Interop.DSWBApplet {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("a93d7f6e-139f-4041-90e2-730342a5a962")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _DSUserSettingsClass : IDSUserSettings {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddSessionVariable([In()] [MarshalAs(UnmanagedType.BStr)] string key, [In()] [MarshalAs(UnmanagedType.BStr)] string _value);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteSessionVariable([In()] [MarshalAs(UnmanagedType.BStr)] string key);
        
        /// <summary>
        /// The three index getters take the same kind of int index, so a variable's key, value and
        /// type are read by calling each getter with one index.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSessionVariableKey([In()] int index);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSessionVariableValue([In()] int index);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetSessionVariableType([In()] int index);
    }
}
