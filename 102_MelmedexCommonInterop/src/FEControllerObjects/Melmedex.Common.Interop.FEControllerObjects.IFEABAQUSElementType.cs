/*
 * Declares a dual COM interface for an element-type object with a readable and writable name, a
 * read-only description, a readable and writable integer shape, and an Init call taking an integer
 * type. As a ComImport dual interface, its members map to vtable slots in declaration order, so
 * they must not be reordered.
 */
namespace Melmedex.Common.Interop.FEControllerObjects {
    /// <summary>
    /// DispatchInterface IFEABAQUSElementType
    /// </summary>
    [System.Runtime.InteropServices.Guid("2971b564-2707-4c22-a1c5-acb2af773243")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImport()]
    public interface IFEABAQUSElementType {
		
        /// <summary>
        /// DispId: 1
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        string Name {
            // The BSTR returned by the native getter is converted to a managed string and then
            // freed by the marshaller.
            [System.Runtime.InteropServices.DispId(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // Unlike the MELMEDEX element type, Name is writable here.
            [System.Runtime.InteropServices.DispId(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// DispId: 2
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        string Description {
            // Description has no setter here, so assigning it does not compile.
            [System.Runtime.InteropServices.DispId(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// DispId: 3
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        int Shape {
            // Shape is a plain 32-bit int, returned directly from the native getter.
            [System.Runtime.InteropServices.DispId(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter passes the int by value. A late-bound put reaches it through the same
            // DispId 3 as the getter.
            [System.Runtime.InteropServices.DispId(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// DispId: 4
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Init(int type);
    }
}
