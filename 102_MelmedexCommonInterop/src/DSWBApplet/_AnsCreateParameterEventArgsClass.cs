/*
 * Wraps a creatable COM class whose eleven read-write properties each forward straight to the COM
 * object, so no value is computed or stored in managed code. Creating an instance with new makes
 * the runtime activate the COM class by the CLSID in the Guid attribute, and this fails with a
 * COMException if that class is not registered. Each get or set after that crosses into the COM
 * object and is identified by its DispId. Strings travel as BSTRs, integers unchanged, and Value
 * as a VARIANT, so a caller only has to supply values of the declared managed types.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    /// <summary>
    /// ComImport tells the runtime that the members have no managed bodies and that the Guid is the
    /// COM CLSID. ClassInterfaceType.None stops a class interface from being generated, so the
    /// properties are reached through IAnsCreateParameterEventArgs. FCanCreate marks the coclass as
    /// creatable in the type library.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("276fef69-5ac7-4b23-8870-ac0695acc213")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class _AnsCreateParameterEventArgsClass : Melmedex.Common.Interop.DSWBApplet.IAnsCreateParameterEventArgs
    {
        /// <summary>
        /// The DispId on the property and on both accessors must equal the one on the matching
        /// interface member. A late-bound caller invokes by this number, so changing it would reach
        /// a different property or none.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern string Name
        {
            // InternalCall on an extern accessor means the runtime supplies the body, which calls
            // into the COM object. The BSTR result is converted to a managed string.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            // The In attribute marshals the value only toward the COM object, and as a BSTR, so a
            // null managed string arrives there as a null BSTR.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Marshaled like Name, as a BSTR in both directions, under dispatch identifier 2.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern string ParamId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// A 32-bit integer is blittable, so it needs no MarshalAs attribute and is passed as is.
        /// Any range or meaning is decided by the COM object, not checked here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern int FolderDSId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            get;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Plain integer like FolderDSId, under dispatch identifier 4; no values are validated on
        /// the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern int Access
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            get;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Integer under dispatch identifier 5; its name hides Object.GetType only in spelling,
        /// since the case differs, so both stay callable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern int Type
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            get;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// UnmanagedType.Struct on an object makes this a VARIANT, and the managed type of the
        /// assigned value picks the variant type. For example, an int goes over as VT_I4, a string
        /// as VT_BSTR and null as VT_EMPTY.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        public virtual extern object Value
        {
            // On get, the VARIANT comes back as a boxed managed value, so callers must test or
            // cast its runtime type before using it.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// BSTR string under dispatch identifier 7, marshaled like Name.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern string UnitString
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// BSTR string under dispatch identifier 8, marshaled like Name.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern string QuantityName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(8)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(8)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// BSTR string under dispatch identifier 9. The text is passed through unparsed; any
        /// evaluation happens in the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern string Expression
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(9)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(9)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// BSTR string under dispatch identifier 10; it is distinct from Expression, which uses
        /// identifier 9.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern string ExpressionID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(10)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(10)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// BSTR string under dispatch identifier 11, the highest identifier in this class,
        /// marshaled like Name.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern string UnitSystemName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(11)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(11)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }
}
