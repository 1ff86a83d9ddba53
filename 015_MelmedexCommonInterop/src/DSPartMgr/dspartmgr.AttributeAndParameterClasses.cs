/*
 * Declares managed wrappers for the COM classes of a part-manager server: attributes and their
 * collection, an attribute creator, parameters and their collection, a part collection, and
 * progress event arguments. Each class is marked ComImport with a class GUID, so constructing one
 * with new asks COM to create the registered object. Every member is an extern InternalCall
 * declaration, and the runtime forwards each call to the COM object through the interface the
 * class implements. No managed state is kept, so every property read, property write and method
 * call crosses into the server. The DispId, MarshalAs and In attributes say how each argument and
 * result is converted between managed and COM types, and they must agree with the server's type
 * library.
 */
namespace Melmedex.Common.Interop.DSPartMgr
{
    /// <summary>
    /// ComImport together with this Guid makes new _PmAttributeClass() create the COM object with
    /// that class id, and construction fails with a COMException if no server is registered for it.
    /// TypeLibType 2 is the FCanCreate flag, and ClassInterface 0 is ClassInterfaceType.None, so
    /// the runtime builds no class interface and the object is reached only through IPmAttribute.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((short)2)]
    [System.Runtime.InteropServices.Guid("efd8551f-64a5-4245-a247-0eab9f69c2e8")]
    [System.Runtime.InteropServices.ClassInterface((short)0)]
    public class _PmAttributeClass : IPmAttribute
    {
        /// <summary>
        /// No setter is declared, so managed code cannot rename an attribute through this wrapper.
        /// CreatePMAttribute on the creator class below is the shown way to give an attribute its
        /// name.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public extern virtual string Name
        {
            // Marshaling attributes placed on the accessor apply to the getter method, which is
            // what the runtime actually calls. BStr means the server returns a COM BSTR, which is
            // converted into a managed string.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Value is typed object and marshaled as UnmanagedType.Struct, which for object means a
        /// COM VARIANT. The runtime maps the VARIANT's type to a boxed managed value and back:
        /// VT_R8 becomes a double, VT_BSTR a string, VT_DISPATCH or VT_UNKNOWN a COM object, and
        /// VT_EMPTY null.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        public extern virtual object Value
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            // [param: In] marks the value as travelling only into the server, so nothing is
            // marshaled back into the caller's argument after the call returns.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Type returns eAttributeType, a different enum from the ePMAttributeType returned by
        /// AttributeType (DispId 23). They are separate properties of the COM object, and this
        /// wrapper does nothing to relate the two.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        public extern virtual Melmedex.Common.Interop.DSPartMgrTypes.eAttributeType Type
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            get;
        }

        /// <summary>
        /// TopoId has no setter. The only shown way to supply a value is the uiTopoId argument of
        /// CreatePMAttribute. It is a separate property from Id (DispId 22).
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        public extern virtual uint TopoId
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            get;
        }

        /// <summary>
        /// XML is marshaled as IDispatch, so the getter returns a runtime callable wrapper typed as
        /// object, and the setter passes the given object to the server as an IDispatch pointer.
        /// XMLString (DispId 19) is a separate property that carries text as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        public extern virtual object XML
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(9)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(9)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Double, Integer, Boolean and String are typed accessors alongside the VARIANT Value
        /// property, each with its own DispId. Reading one does not go through Value on the managed
        /// side, so any link between them is kept by the server.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        public extern virtual double Double
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(10)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(10)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Integer is a signed 32-bit int in both directions, so only values in the int range can
        /// pass through this property.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        public extern virtual int Integer
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(11)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(11)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Boolean is declared as int rather than bool, so no bool marshaling is applied. The
        /// getter returns whatever 32-bit value the server gives, and the setter passes the int
        /// through unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        public extern virtual int Boolean
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(12)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(12)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// String is a BSTR in both directions. A null managed string is passed to the server as a
        /// null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        public extern virtual string String
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(13)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(13)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// IsPersistent is a plain int, like Boolean, so its value crosses in both directions with
        /// no conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        public extern virtual int IsPersistent
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(15)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(15)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// UINTColl, DoubleColl and BSTRColl return collection interfaces marshaled as
        /// UnmanagedType.Interface. The getter therefore gives a runtime callable wrapper on a COM
        /// collection object, not a managed list, and calls made through it act on that COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16)]
        public extern virtual Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl UINTColl
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(16)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            // The setter hands the server an interface pointer to the given collection. Because of
            // [In], the caller's reference is not replaced after the call.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(16)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        [System.Runtime.InteropServices.DispId(17)]
        public extern virtual Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl DoubleColl
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(17)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(17)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        [System.Runtime.InteropServices.DispId(18)]
        public extern virtual Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl BSTRColl
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(18)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(18)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// XMLString is the text counterpart of the IDispatch-typed XML property. It uses BSTR
        /// marshaling in both directions, like String.
        /// </summary>
        [System.Runtime.InteropServices.DispId(19)]
        public extern virtual string XMLString
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(19)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(19)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// EntityState is read-write and uses eEntityState, the same enum that
        /// IPmPartMgr.SaveToFile takes as its eStateFlags argument and that
        /// _PmParameterClass.EntityState uses.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        public extern virtual Melmedex.Common.Interop.DSPartMgrTypes.eEntityState EntityState
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(21)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(21)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Id is read-only here, unlike the writable Id on _PmParameterClass.
        /// </summary>
        [System.Runtime.InteropServices.DispId(22)]
        public extern virtual uint Id
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(22)]
            get;
        }

        /// <summary>
        /// AttributeType uses ePMAttributeType, the same enum that CreatePMAttribute takes as
        /// eAttriType.
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        public extern virtual Melmedex.Common.Interop.DSPartMgrTypes.ePMAttributeType AttributeType
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(23)]
            get;
        }
        /// <summary>
        /// Copy is declared as a property getter rather than a method, so every read of Copy is a
        /// separate call into the server (DispId 20) that returns an IPmAttribute. Reading it twice
        /// makes two calls.
        /// </summary>
        [DispId(20)]
        public virtual extern IPmAttribute Copy { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    }

    /// <summary>
    /// Implements System.Collections.IEnumerable alongside IPmAttributeColl so that foreach works
    /// on this class type directly. GetEnumerator below serves both interfaces.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((short)2)]
    [System.Runtime.InteropServices.Guid("70006af7-914e-4b9e-b1a1-7b3dbca5af99")]
    [System.Runtime.InteropServices.ClassInterface((short)0)]
    public class _PmAttributeCollClass : IPmAttributeColl, System.Collections.IEnumerable
    {
        /// <summary>
        /// Count is fetched from the server on every access. Caching it before a loop saves one COM
        /// call per iteration, but the cached value goes stale if Add, Remove or Clear run inside
        /// the loop.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public extern virtual uint Count
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            get;
        }

        /// <summary>
        /// DispId 0 is DISPID_VALUE, the default member, so late-bound callers can index the
        /// collection without naming a property. In C# it is the indexer coll[n]. The index is a
        /// uint, so an int index needs a cast, and the range of valid indices is decided by the
        /// server.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0)]
        public extern virtual IPmAttribute this[[System.Runtime.InteropServices.In] uint uiNum]
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// DispId -4 is DISPID_NEWENUM, so the server returns an IEnumVARIANT.
        /// EnumeratorToEnumVariantMarshaler wraps that as a managed IEnumerator, so foreach yields
        /// each element as object, which must be cast to IPmAttribute.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Add, Remove and Clear change the COM collection itself, so a Count or index read earlier
        /// may no longer hold after any of them.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Add([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPmAttribute piAttrib);

        /// <summary>
        /// Remove takes the attribute object, not an index. Which element it removes, if any, is
        /// decided by the server.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Remove([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPmAttribute piAttrib);

        /// <summary>
        /// Clear takes no arguments and returns nothing; any failure the server reports comes back
        /// as an exception rather than a return value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Clear();
    }

    /// <summary>
    /// The three arguments of its single method have the same types as the attribute's
    /// AttributeType, Name and TopoId properties, which no setter in this file can change.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((short)2)]
    [System.Runtime.InteropServices.Guid("b722fa26-2cbc-4659-a480-d14d4d7b8732")]
    [System.Runtime.InteropServices.ClassInterface((short)0)]
    public class _PmAttributeCreatorClass : IPmAttributeCreator
    {
        /// <summary>
        /// eAttriType is passed as its underlying integer, bsAttributeName as a BSTR and uiTopoId
        /// as an unsigned 32-bit value. All three are In only, and the new attribute comes back as
        /// an IPmAttribute interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual IPmAttribute CreatePMAttribute([System.Runtime.InteropServices.In] Melmedex.Common.Interop.DSPartMgrTypes.ePMAttributeType eAttriType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In] string bsAttributeName, [System.Runtime.InteropServices.In] uint uiTopoId);
    }

    /// <summary>
    /// Unlike _PmAttributeClass, this class declares setters for Name, Type and Id, so a
    /// parameter's identity fields can be changed from managed code.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((short)2)]
    [System.Runtime.InteropServices.Guid("aa4509aa-0de2-4ed7-a406-405521bee6f0")]
    [System.Runtime.InteropServices.ClassInterface((short)0)]
    public class _PmParameterClass : IPmParameter
    {
        [System.Runtime.InteropServices.DispId(1)]
        public extern virtual string Name
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Value, MaxValue and MinValue are all VARIANTs. The wrapper does no range check between
        /// them, so any limit is enforced, if at all, by the server.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        public extern virtual object Value
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// MaxValue is marshaled separately from Value, so the boxed managed type it returns can
        /// differ from Value's. For example, one may come back as a double and the other as an int.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        public extern virtual object MaxValue
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Setting MinValue is a separate COM call, so setting MinValue, MaxValue and Value in
        /// different orders sends the server different sequences of intermediate states.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        public extern virtual object MinValue
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Type is writable here and uses eParameterType, an enum distinct from the attribute
        /// enums.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        public extern virtual Melmedex.Common.Interop.DSPartMgrTypes.eParameterType Type
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// IsModified is read-only and a plain int, so managed code can query it but has no way to
        /// reset it through this wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        public extern virtual int IsModified
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            get;
        }

        /// <summary>
        /// AllowEdit is an int passed without conversion. The wrapper itself blocks no writes,
        /// whatever value it holds.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public extern virtual int AllowEdit
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// EntityState uses the same eEntityState enum as the attribute's EntityState.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        public extern virtual Melmedex.Common.Interop.DSPartMgrTypes.eEntityState EntityState
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(8)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(8)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Id can be both read and written here, whereas the attribute's Id is read-only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        public extern virtual uint Id
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(9)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(9)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
    }

    /// <summary>
    /// Has the same Count, indexer, enumerator, Add, Remove and Clear shape as the attribute
    /// collection, plus a lookup by name (get_Parameter).
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((short)2)]
    [System.Runtime.InteropServices.Guid("77a85578-b4ff-4fb5-a908-81c98c0ebd67")]
    [System.Runtime.InteropServices.ClassInterface((short)0)]
    public class _PmParameterCollClass : IPmParameterColl, System.Collections.IEnumerable
    {
        /// <summary>
        /// Count is a uint read from the server on every access, so it reflects any Add, Remove or
        /// Clear done since the last read.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public extern virtual uint Count
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            get;
        }

        /// <summary>
        /// DispId 0 makes this indexer the default member for late-bound callers. Valid index
        /// values are decided by the server.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0)]
        public extern virtual IPmParameter this[[System.Runtime.InteropServices.In] uint uiNum]
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Uses the same DISPID_NEWENUM and custom-marshaler pairing as the attribute collection.
        /// Elements arrive as object and need a cast to IPmParameter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Add passes the parameter as an interface pointer, In only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Add([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPmParameter piParam);

        /// <summary>
        /// Remove matches by the parameter object passed, not by index or name.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Remove([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPmParameter piParam);

        /// <summary>
        /// After Clear, indices and a cached Count from before the call no longer apply.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Clear();

        /// <summary>
        /// get_Parameter is a plain method named like a COM property getter, so C# callers write
        /// coll.get_Parameter(name). The name travels as a BSTR, and what comes back for a name
        /// that is not present is decided by the server.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual IPmParameter get_Parameter([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In] string bsName);
    }

    /// <summary>
    /// Has the same collection shape for parts, and adds AddColl to take in a whole collection at
    /// once.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((short)2)]
    [System.Runtime.InteropServices.Guid("2ec69c7b-fd9a-4525-bc95-6d75d1998c1c")]
    [System.Runtime.InteropServices.ClassInterface((short)0)]
    public class _PmPartCollClass : IPmPartColl, System.Collections.IEnumerable
    {
        /// <summary>
        /// Count is re-read from the server on each access.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public extern virtual uint Count
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            get;
        }

        /// <summary>
        /// The default-member indexer returns IPmPart. Index bounds are decided by the server.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0)]
        public extern virtual IPmPart this[[System.Runtime.InteropServices.In] uint uiNum]
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Enumeration goes through IEnumVARIANT and the custom marshaler. Each element arrives as
        /// object and needs a cast to IPmPart.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Add passes one part as an interface pointer, In only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Add([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPmPart piPart);

        /// <summary>
        /// Remove matches by the part object passed, not by index.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Remove([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPmPart piPart);

        /// <summary>
        /// Clear empties the COM collection in one call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Clear();

        /// <summary>
        /// AddColl passes a whole IPmPartColl in one call rather than one Add per part, so moving n
        /// parts costs one COM round trip instead of n.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void AddColl([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPmPartColl piParts);
    }

    /// <summary>
    /// Carries the values of a progress notification: two counters, a message and the assembly
    /// concerned. All four are read-write through the COM object.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((short)2)]
    [System.Runtime.InteropServices.Guid("03cbe7d7-246d-40b4-8151-9e6ac4b2572f")]
    [System.Runtime.InteropServices.ClassInterface((short)0)]
    public class _PmPartMgrEventArgsClass : IPmPartMgrEventArgs
    {
        /// <summary>
        /// TotalProgress and PhaseProgress are uint, so neither can hold a negative value. Their
        /// scale is not fixed by this wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public extern virtual uint TotalProgress
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// PhaseProgress has its own DispId, separate from TotalProgress, so setting one does not
        /// change the other on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        public extern virtual uint PhaseProgress
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Message is a BSTR in both directions, and a null string is passed to the server as a
        /// null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        public extern virtual string Message
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Assembly is an interface pointer to an IPmAssembly. Reading it returns a runtime
        /// callable wrapper, and setting it passes the given assembly to the server, In only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        public extern virtual IPmAssembly Assembly
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
    }
}
