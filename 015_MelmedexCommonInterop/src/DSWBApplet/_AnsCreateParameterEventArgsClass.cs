/*
 * Wraps a second creatable COM coclass, identified by its Guid CLSID. It has every property of
 * _AnsCreateCustomParameterEventArgsClass except Handled, plus two string collections. All members
 * are extern InternalCall accessors, so each read or write goes straight to
 * IAnsCreateParameterEventArgs on the COM object and no managed state is kept. Strings travel as
 * BSTRs and Value as a VARIANT. The collections travel as COM interface pointers of type
 * IAnsBSTRColl, which is why the AnsCoreObjects namespace is imported.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// FCanCreate marks the coclass as creatable. ClassInterfaceType.None leaves the implemented
    /// interface as the only route to the members, the same arrangement as in the other
    /// event-argument wrappers.
    /// </summary>
    [ComImport, Guid("276fef69-5ac7-4b23-8870-ac0695acc213"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class _AnsCreateParameterEventArgsClass : IAnsCreateParameterEventArgs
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
        /// OptionValues and OptionLabels take DispIds 13 and 12. In
        /// _AnsCreateCustomParameterEventArgsClass, ID 12 belongs to Handled, so a late-bound
        /// caller using numbers reaches a different property at 12 in each coclass. IDs 1 to 11
        /// name the same properties in both.
        /// </summary>
        [DispId(13)]
        public virtual extern IAnsBSTRColl OptionValues
        {
            // MarshalAs Interface passes the collection as a COM interface pointer, so the getter
            // returns a runtime-callable wrapper around a COM object rather than a managed array
            // of strings.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }
        [DispId(12)]
        public virtual extern IAnsBSTRColl OptionLabels
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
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
        /// <summary>
        /// Value is a VARIANT on the COM side, so the managed type the getter yields depends on
        /// what the COM object currently stores.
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
