namespace Melmedex.Common.Interop.AnsCoreObjects
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Collections;

    /// <summary>
    /// Wrapper class for the coclass _AnsDoubleCollClass.
    /// </summary>
    [TypeLibType(2)]
    [Guid("35183e5c-6212-4f05-8820-eec7b270e0cf")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsDoubleCollClass : IAnsDoubleColl, IEnumerable
    {
        /// <summary>
        /// Get Method for property Count of the coclass _AnsDoubleCollClass.
        /// </summary>
        [DispId(1)]
        public virtual extern uint Count
        {
            // The call is routed through the COM interface by the runtime, and there is no managed
            // body. The DispId on the accessor must match the native type library, or late-bound
            // callers reach the wrong member.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// Get Method for property Item of the coclass _AnsDoubleCollClass.
        /// </summary>
        [DispId(0)]
        public virtual extern double this[[In()] uint lNum]
        {
            // This indexer is the default member, DispId 0, of the native collection. The index is
            // unsigned, so negative positions cannot be expressed, and range checking is left to
            // the native side.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            get;
        }

        /// <summary>
        /// Method GetEnumerator for property NewEnum of the coclass _AnsDoubleCollClass.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
            "CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d5" +
            "0a3a")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Method Add for the coclass _AnsDoubleCollClass.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In()] double dNewVal);

        /// <summary>
        /// Method Clear for the coclass _AnsDoubleCollClass.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();

        /// <summary>
        /// Method get_FindItem for the coclass _AnsDoubleCollClass.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint get_FindItem([In()] double bszItem);
    }

    /// <summary>
    /// Wrapper class for the coclass _AnsEnumerableClass.
    /// </summary>
    [TypeLibType(2)]
    [Guid("05b03280-7d2f-4495-9165-ea2a30a80b9b")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsEnumerableClass : IAnsEnumerable
    {
        /// <summary>
        /// Method GetEnumerator for the coclass _AnsEnumerableClass.
        /// </summary>
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IAnsEnumerator GetEnumerator();
    }

    /// <summary>
    /// Wrapper class for the coclass _AnsEnumeratorClass.
    /// </summary>
    [TypeLibType(2)]
    [Guid("5d42ef89-c7a5-4298-a953-1a0128879e30")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsEnumeratorClass : IAnsEnumerator
    {
        /// <summary>
        /// Method MoveNext for the coclass _AnsEnumeratorClass.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool MoveNext();

        /// <summary>
        /// Get Method for property Current of the coclass _AnsEnumeratorClass.
        /// </summary>
        [DispId(2)]
        public virtual extern object Current
        {
            // Current comes back marshaled as IDispatch, so each element arrives as a COM object
            // reference and must be cast to the expected interface. Read it only after MoveNext
            // has returned true.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Method Reset for the coclass _AnsEnumeratorClass.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Reset();
    }

    /// <summary>
    /// Wrapper class for the coclass _AnsIDispCollClass.
    /// </summary>
    [TypeLibType(2)]
    [Guid("fd1b7ea5-5c90-4b91-87f1-d067a3d652a2")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsIDispCollClass : IAnsIDispColl, IEnumerable
    {
        /// <summary>
        /// Get Method for property Count of the coclass _AnsIDispCollClass.
        /// </summary>
        [DispId(1)]
        public virtual extern uint Count
        {
            // Count is unsigned, so an empty collection reports 0. Loops that subtract from it
            // must guard against wrap-around before indexing.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// Get Method for property Item of the coclass _AnsIDispCollClass.
        /// </summary>
        [DispId(0)]
        public virtual extern object this[[In()] uint lNum]
        {
            // Items are returned as IDispatch references. The caller gets a runtime callable
            // wrapper and casts it to the interface it expects, because the static type here is
            // only object.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Method GetEnumerator for property NewEnum of the coclass _AnsIDispCollClass.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
            "CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d5" +
            "0a3a")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Method Add for the coclass _AnsIDispCollClass.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In()] [MarshalAs(UnmanagedType.IDispatch)] object dNewVal);

        /// <summary>
        /// Method Clear for the coclass _AnsIDispCollClass.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
    }

    /// <summary>
    /// Wrapper class for the coclass _AnsIntCollClass.
    /// </summary>
    [TypeLibType(2)]
    [Guid("10151272-6714-4fa0-8c49-6366ed75ee5b")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsIntCollClass : IAnsIntColl, IEnumerable
    {
        /// <summary>
        /// Get Method for property Count of the coclass _AnsIntCollClass.
        /// </summary>
        [DispId(1)]
        public virtual extern uint Count
        {
            // Count is unsigned, so an empty collection gives 0. Computing Count - 1 on an empty
            // collection wraps to uint.MaxValue.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// Get Method for property Item of the coclass _AnsIntCollClass.
        /// </summary>
        [DispId(0)]
        public virtual extern int this[[In()] uint lNum]
        {
            // This is the default member, DispId 0. The index is a uint, so valid positions depend
            // on the native Count and bounds are enforced natively.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            get;
        }

        /// <summary>
        /// Method GetEnumerator for property NewEnum of the coclass _AnsIntCollClass.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
            "CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d5" +
            "0a3a")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Method Add for the coclass _AnsIntCollClass.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In()] int iNewVal);

        /// <summary>
        /// Method get_FindItem for the coclass _AnsIntCollClass.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint get_FindItem([In()] int bszItem);

        /// <summary>
        /// Method Clear for the coclass _AnsIntCollClass.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
    }

    /// <summary>
    /// Wrapper class for the coclass _AnsLegendStyleManagerClass.
    /// </summary>
    [TypeLibType(2)]
    [Guid("4e8aad33-036c-4aa6-a3c4-5f656fdb5680")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsLegendStyleManagerClass : global::Melmedex.Common.Interop.MelvirenCoreObjects.IMelvirenLegendStyleManager
    {
        /// <summary>
        /// Method Remove for the coclass _AnsLegendStyleManagerClass.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Remove([In()] [MarshalAs(UnmanagedType.BStr)] string pVal);

        /// <summary>
        /// Get Method for property Item of the coclass _AnsLegendStyleManagerClass.
        /// </summary>
        [DispId(0)]
        public virtual extern IAnsLegendStyle this[[In()] [MarshalAs(UnmanagedType.BStr)] string guid]
        {
            // Styles are looked up here by a string key passed as a BSTR. A managed null is passed
            // as a null BSTR, and the native side alone decides how that and unknown keys are
            // handled.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Get Method for property Count of the coclass _AnsLegendStyleManagerClass.
        /// </summary>
        [DispId(4)]
        public virtual extern uint Count
        {
            // This is the number of stored styles, for use with get_ItemByIndex. It is unsigned,
            // and zero means no styles are present.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }

        /// <summary>
        /// Method get_ItemByIndex for the coclass _AnsLegendStyleManagerClass.
        /// </summary>
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IAnsLegendStyle get_ItemByIndex([In()] uint index);

        /// <summary>
        /// Method ApplyRule for the coclass _AnsLegendStyleManagerClass.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ApplyRule([In()] [MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.MelvirenCoreObjects.IMelvirenLegendTarget pTarget);

        /// <summary>
        /// Get Method for property DefaultStyle of the coclass _AnsLegendStyleManagerClass.
        /// </summary>
        [DispId(7)]
        public virtual extern string DefaultStyle
        {
            // Read-only: the default style cannot be changed through this wrapper. The value is
            // returned as a BSTR converted to a managed string.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Get Method for property CommonDirectory of the coclass _AnsLegendStyleManagerClass.
        /// </summary>
        [DispId(10)]
        public virtual extern string CommonDirectory
        {
            // The getter and setter share DispId 10. Both accessors must keep the same id so that
            // property get and put reach one native property.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            // The path is passed in as a BSTR. The wrapper makes no check that the directory
            // exists.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Get Method for property CommonLocaleDirectory of the coclass _AnsLegendStyleManagerClass.
        /// </summary>
        [DispId(11)]
        public virtual extern string CommonLocaleDirectory
        {
            // The getter and setter share DispId 11, the native property for the locale-specific
            // directory.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            // The value is passed as a BSTR without validation. A null string reaches the native
            // side as a null BSTR.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Method SaveStyles for the coclass _AnsLegendStyleManagerClass.
        /// </summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveStyles([In()] [MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pMPStream);

        /// <summary>
        /// Method LoadStyles for the coclass _AnsLegendStyleManagerClass.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LoadStyles([In()] [MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pMPStream);

        /// <summary>
        /// Method NameExists for the coclass _AnsLegendStyleManagerClass.
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool NameExists([In()] [MarshalAs(UnmanagedType.BStr)] string bsName);

        /// <summary>
        /// Method ResetStyle for the coclass _AnsLegendStyleManagerClass.
        /// </summary>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResetStyle([In()] [MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.MelvirenCoreObjects.IMelvirenLegendTarget pTarget, [In()] bool bFull);

        /// <summary>
        /// Get Method for property OnStyleDeleted of the coclass _AnsLegendStyleManagerClass.
        /// </summary>
        [DispId(24)]
        public virtual extern IAnsDelegate OnStyleDeleted
        {
            // Read-only: the wrapper exposes the native delegate object but never replaces it.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Method ImportStyles for the coclass _AnsLegendStyleManagerClass.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ImportStyles([In()] [MarshalAs(UnmanagedType.BStr)] string bsFileName, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsDelegate pOverWriteCallback, [In()] bool bApply);

        /// <summary>
        /// Method ExportStyles for the coclass _AnsLegendStyleManagerClass.
        /// </summary>
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ExportStyles([In()] [MarshalAs(UnmanagedType.BStr)] string bsFileName, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl pStyles);

        /// <summary>
        /// Get Method for property Host of the coclass _AnsLegendStyleManagerClass.
        /// </summary>
        [DispId(27)]
        public virtual extern object Host
        {
            // The getter hands back whatever the native side holds as an IDispatch reference. It
            // is typed as object, so callers must cast it themselves.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;

            // Host is marshaled as IDispatch. A value that cannot be exposed through IDispatch
            // fails at the call boundary rather than inside the native component.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Get Method for property ImportedStyle of the coclass _AnsLegendStyleManagerClass.
        /// </summary>
        [DispId(28)]
        public virtual extern string ImportedStyle
        {
            // The getter and setter share DispId 28, and both accessors are marshaled as BSTR.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            // The value is sent as a BSTR. The wrapper applies no format or existence check to the
            // style name.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_LegendStyleDefaultOptions([In()] LegendStyleDefaultOptions option, [In()] int _value);

        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_LegendStyleDefaultOptions([In()] LegendStyleDefaultOptions option);
    }
}
