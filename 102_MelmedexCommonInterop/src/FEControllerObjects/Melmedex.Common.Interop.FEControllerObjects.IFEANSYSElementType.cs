/*
 * Declares a dual COM interface for an element-type object with a read-only name and description
 * and a readable and writable integer shape. It also has an Init call taking an integer type.
 * KeyOpt takes an argument, so it is declared as a get_KeyOpt and set_KeyOpt pair sharing DispId
 * 3, with the option number as the index and the new value last in the setter. Member order fixes
 * the vtable slots of this ComImport dual interface, so it must be kept.
 */
namespace Melmedex.Common.Interop.FEControllerObjects {
    /// <summary>
    /// DispatchInterface IFEANSYSElementType
    /// </summary>
    [System.Runtime.InteropServices.Guid("f9a4f4c8-e087-4617-b2d5-328dd58e0716")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImport()]
    public interface IFEANSYSElementType {
		
        /// <summary>
        /// DispId: 1
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        string Name {
            // Name has only a getter in this interface, so managed code can read it but not assign
            // it.
            [System.Runtime.InteropServices.DispId(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// DispId: 2
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        string Description {
            // Description is read-only here as well, returned as a BSTR that the marshaller
            // converts and frees.
            [System.Runtime.InteropServices.DispId(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// DispId: 3
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_KeyOpt([System.Runtime.InteropServices.In] int lKeyOpt);

		/// <summary>
        /// DispId: 3
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_KeyOpt([System.Runtime.InteropServices.In] int lKeyOpt, [System.Runtime.InteropServices.In] int lValue);

        /// <summary>
        /// DispId: 4
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        int Shape {
            // Shape has DispId 4 here, not 3, because KeyOpt takes DispId 3. Code that calls
            // late-bound by number must use the ids of this interface.
            [System.Runtime.InteropServices.DispId(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter passes the new shape as an int by value.
            [System.Runtime.InteropServices.DispId(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// DispId: 5
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Init(int type);
    }
}
