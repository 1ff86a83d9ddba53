/*
 * Declares a managed wrapper for a COM coclass whose CLSID is the Guid attribute, so `new` on this
 * class asks the COM runtime for an instance instead of building a managed object. Every property
 * is extern with InternalCall accessors, so no managed code runs and nothing is stored here. Each
 * get or set is forwarded to the matching member of IAnsCreateCustomParameterEventArgs on the
 * underlying COM object. Strings cross as BSTRs and Value as a VARIANT. Each getter and setter
 * shares one dispatch ID, so late-bound callers reach the same property whether reading or
 * writing.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None stops the runtime from generating a class interface, so the
    /// properties are reached only through the implemented interface. Changing the Guid would point
    /// this wrapper at a different coclass.
    /// </summary>
    [ComImport, Guid("9c0ee759-e326-4a21-833e-49bf430a0b61"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class _AnsCreateCustomParameterEventArgsClass : IAnsCreateCustomParameterEventArgs
    {
        [DispId(1)]
        public virtual extern string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Dispatch IDs are not in declaration order (1, 10, 9, 4 and so on). The number, not the
        /// position, must match the COM type library, so editing an ID breaks late-bound access to
        /// that property.
        /// </summary>
        [DispId(10)]
        public virtual extern string ExpressionID
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(9)]
        public virtual extern string Expression
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(4)]
        public virtual extern int Access
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            [param: In]
            set;
        }
        [DispId(3)]
        public virtual extern int FolderDSId
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            [param: In]
            set;
        }
        /// <summary>
        /// Handled is the only Boolean property here. Like the other value-typed properties it has
        /// no MarshalAs, so default interop marshaling applies to it.
        /// </summary>
        [DispId(12)]
        public virtual extern bool Handled
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
            [param: In]
            set;
        }
        [DispId(2)]
        public virtual extern string ParamId
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(8)]
        public virtual extern string QuantityName
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(5)]
        public virtual extern int Type
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            [param: In]
            set;
        }
        [DispId(7)]
        public virtual extern string UnitString
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(11)]
        public virtual extern string UnitSystemName
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// UnmanagedType.Struct marshals Value as a VARIANT. The setter accepts any object the
        /// interop layer can convert to a VARIANT, and the getter returns the managed equivalent of
        /// whatever the COM object holds.
        /// </summary>
        [DispId(6)]
        public virtual extern object Value
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }
    }
}
