/*
 * Declares managed wrappers for COM coclasses that represent references, a tensor, transforms,
 * coordinate systems, a singleton manager, and collections of references, transforms, unsigned
 * integers, integer pairs and VARIANTs. Every class is marked ComImport with a CLSID in its
 * GuidAttribute, so constructing one with new makes the runtime create the COM object, and each
 * extern member forwards its call to that object instead of running managed code. The classes use
 * ClassInterfaceType.None, so their members are reached through the interfaces they implement, and
 * late-bound IDispatch clients bind by each member's DispId. Objects pass between these types as
 * COM interface pointers. Collections hand out IAnsReference, IAnsTransform or IAnsUINTUINTPair
 * items, and a transformable coordinate system exposes its transforms as an IAnsTransformColl.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects {
    /// <summary>
    /// The class has no managed bodies. When it is instantiated, the runtime uses the CLSID below
    /// to create the COM object. FCanCreate records that the coclass may be created directly rather
    /// than only being obtained from another object.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("dd8a625b-20a7-44c6-8c80-da4dc8a16618")]
    public class _AnsReferenceClass : IAnsReference {
        /// <summary>
        /// Read-write unsigned ID. The getter and setter share DispId 1 because COM pairs a
        /// property's get and put under one dispatch ID and tells them apart by the invocation
        /// kind.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern uint PartId {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
            // The In attribute on the setter's value marks it as input only to the marshaler, so
            // nothing travels back to the caller from an assignment.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set ;
        }

        /// <summary>
        /// Uses the same get/put pattern as PartId under DispId 2. No PreserveSig is declared, so a
        /// failing HRESULT from either accessor surfaces as a managed exception rather than a
        /// return code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern uint GeomReferenceId {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set ;
        }

        /// <summary>
        /// Typed as plain uint, so the wrapper applies no range check and any unsigned value
        /// reaches the COM object unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern uint GeomReferenceType {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set ;
        }

        /// <summary>
        /// This property has only a getter, so assigning Version from C# does not compile.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern uint Version {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
        }

        /// <summary>
        /// Dispatch clients bind by these IDs, not by declaration order, which is why SaveData at 7
        /// can come before Clone at 6. The stream is passed as an in-only interface pointer, and
        /// passing null sends a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveData([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsMultiplatformStream pMPStream);

        /// <summary>
        /// Has the same shape as SaveData: one in-only IAnsMultiplatformStream interface pointer
        /// and no return value. Success is signaled only by the absence of an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LoadData([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsMultiplatformStream pMPStream);

        /// <summary>
        /// The result comes back as a COM interface pointer wrapped in a runtime callable wrapper.
        /// Whether it shares state with this object is decided by the COM implementation.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsReference Clone();

        /// <summary>
        /// DispId 9 follows LoadData's 8. Like PartId, the value is a read-write uint whose setter
        /// value is in-only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern uint SecondaryId {
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set ;
        }
    }

    /// <summary>
    /// Also implements IEnumerable, so C# foreach works on it. foreach calls the DispId -4
    /// GetEnumerator below, which adapts the COM enumerator.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("2187133f-b03f-42dc-bef6-4a5c0f831f6f")]
    public class _AnsReferenceCollClass : IAnsReferenceColl, System.Collections.IEnumerable {
        /// <summary>
        /// Read-only unsigned count. An index loop such as for (uint i = ...; i &lt; Count; ...)
        /// keeps the types matching the uint indexer without casts. Whether indices start at 0 or 1
        /// is decided by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern uint Count {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
        }

        /// <summary>
        /// The parameter has MarshalAs Interface but no In attribute. For an interface pointer
        /// passed by value the default direction is already in, so it behaves like the in-only
        /// parameters elsewhere.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddReference([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsReference piReference);

        /// <summary>
        /// DispId 0 is DISPID_VALUE, which makes this indexer the default member, so late-bound
        /// clients can write coll(i) while C# writes coll[i]. It is get-only, so items cannot be
        /// replaced through it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        public virtual extern IAnsReference this[[System.Runtime.InteropServices.InAttribute()] uint lNum] {
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
        }

        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. EnumeratorToEnumVariantMarshaler turns the IEnumVARIANT
        /// returned by the COM object into a System.Collections.IEnumerator, so foreach yields each
        /// item as object and each one needs a cast to the expected interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f" +
            "11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Returns the collection type itself as an interface pointer. Whether the items are shared
        /// with this collection is up to the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsReferenceColl Clone();
    }

    /// <summary>
    /// Neither member of this class declares a DispId, unlike the members of the other classes
    /// here.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("03ab81ca-7533-4d72-9cd1-54ac2c9b13b4")]
    public class _AnsSingletonManagerClass : IAnsSingletonManager {
        /// <summary>
        /// pclsid is a ref Guid, so the GUID is passed by pointer. The In attribute marks it as
        /// input to the marshaler, but C# still requires an assignable variable at the call site
        /// because of ref.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddSingleton([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsSingletonContainer pIAnsSingletonContainer, [System.Runtime.InteropServices.InAttribute()] ref System.Guid pclsid);

        /// <summary>
        /// Takes no arguments and returns nothing, so a failing HRESULT, raised as an exception, is
        /// the only signal back to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void TermSingletons();
    }

    /// <summary>
    /// Exposes a two-index element accessor and a Symmetric flag. The same At pattern appears on
    /// _AnsTransformClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("f6eb00ba-4111-4c4e-b6fd-a3b27de9aa83")]
    public class _AnsTensorClass : IAnsTensor {
        /// <summary>
        /// Element access is split into get_At and set_At methods because C# has no named
        /// parameterized properties. Both carry DispId 1, so a dispatch client sees one property
        /// At(row, col) with get and put.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_At([System.Runtime.InteropServices.InAttribute()] int row, [System.Runtime.InteropServices.InAttribute()] int col);

        /// <summary>
        /// row and col are signed ints, unlike the uint indexes of the collections. The wrapper
        /// does no bounds checking, so out-of-range values go straight to the COM object and any
        /// failure returns as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_At([System.Runtime.InteropServices.InAttribute()] int row, [System.Runtime.InteropServices.InAttribute()] int col, [System.Runtime.InteropServices.InAttribute()] double newVal);

        /// <summary>
        /// For COM method calls, a bool with no MarshalAs defaults to VARIANT_BOOL, so true crosses
        /// as -1 and false as 0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern bool Symmetric {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set ;
        }
    }

    /// <summary>
    /// Combines element access, simple-transform setup, point transformation and composition with
    /// other transforms. Results come back as interface pointers or, for TransformXYZValues, in the
    /// caller's own variables.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("8dcc2e75-359b-4dc1-b7ac-eb2180096409")]
    public class _AnsTransformClass : IAnsTransform {
        /// <summary>
        /// Same DispId 1 get_At/set_At pairing as the tensor class, forming one At(row, col)
        /// property for dispatch clients.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_At([System.Runtime.InteropServices.InAttribute()] int row, [System.Runtime.InteropServices.InAttribute()] int col);

        /// <summary>
        /// Signed row and col indexes with no managed bounds check. newVal is passed in only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_At([System.Runtime.InteropServices.InAttribute()] int row, [System.Runtime.InteropServices.InAttribute()] int col, [System.Runtime.InteropServices.InAttribute()] double newVal);

        /// <summary>
        /// Read-only property that returns an IAnsDoubleColl interface pointer. The getter hands
        /// back whatever collection object the COM side supplies.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern IAnsDoubleColl Doubles {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
        }

        /// <summary>
        /// Takes the point as three in-only doubles plus bUseTranslation and returns the result as
        /// an IAnsXYZ interface. TransformXYZValues, DispId 9, instead writes its result back into
        /// the caller's variables.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsXYZ TransformXYZ([System.Runtime.InteropServices.InAttribute()] double dX, [System.Runtime.InteropServices.InAttribute()] double dY, [System.Runtime.InteropServices.InAttribute()] double dZ, [System.Runtime.InteropServices.InAttribute()] bool bUseTranslation);

        /// <summary>
        /// PreMultiply and PostMultiply have identical signatures and differ only in DispId, 4
        /// versus 5. Swapping one for the other compiles without complaint, and the side on which
        /// piOther is applied is decided by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsTransform PreMultiply([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsTransform piOther);

        /// <summary>
        /// Takes and returns IAnsTransform, mirroring PreMultiply. The returned interface is a
        /// separate reference from the argument, but whether it points to a distinct object is up
        /// to the COM side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsTransform PostMultiply([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsTransform piOther);

        /// <summary>
        /// vtVal is an object marshaled as UnmanagedType.Struct, which means a VARIANT. Its VARIANT
        /// type comes from the managed value: a double becomes VT_R8, an int VT_I4 and a managed
        /// array a SAFEARRAY.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void InitSimpleTransform([System.Runtime.InteropServices.InAttribute()] eAnsTransformType eType, [System.Runtime.InteropServices.InAttribute()] eAnsCSysData eAxis, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vtVal);

        /// <summary>
        /// Takes out parameters matching InitSimpleTransform's parameter list, and the COM side
        /// writes all three. vtVal comes back as whatever managed type its VARIANT maps to, so the
        /// caller must test or cast it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSimpleTransform(out eAnsTransformType eType, out eAnsCSysData eAxis, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] out object vtVal);

        /// <summary>
        /// Returns an IAnsTransform interface pointer. Sharing of matrix data with this object is
        /// up to the COM implementation.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsTransform Clone();

        /// <summary>
        /// Each ref double with In and Out is marshaled both ways. The caller's current values go
        /// in, and the values the COM object leaves are copied back. For example, calling with
        /// variables holding 1, 2 and 3 replaces all three with whatever coordinates the COM object
        /// returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void TransformXYZValues([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref double dX, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref double dY, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref double dZ, [System.Runtime.InteropServices.InAttribute()] bool bUseTranslation);
    }

    /// <summary>
    /// Enumerable collection of IAnsTransform items. Unlike the reference collection, it also
    /// supports Clear and RemoveAt.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("bdd62bfd-1c39-4e5f-bda4-bdb617b40e0c")]
    public class _AnsTransformCollClass : IAnsTransformColl, System.Collections.IEnumerable {
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern uint Count {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
        }

        /// <summary>
        /// Adds a transform passed as an interface pointer. The parameter has no In attribute, but
        /// a by-value interface defaults to in.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddTransform([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsTransform piReference);

        /// <summary>
        /// DispId 0 makes this get-only indexer the default member for late-bound clients. Items
        /// are returned as IAnsTransform interface pointers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        public virtual extern IAnsTransform this[[System.Runtime.InteropServices.InAttribute()] uint lNum] {
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
        }

        /// <summary>
        /// DISPID_NEWENUM enumerator, adapted through EnumeratorToEnumVariantMarshaler so foreach
        /// works. Items arrive as object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f" +
            "11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// The DispIds in this class run 1, 2, 0, -4, 10, 7, so late-bound callers must use these
        /// exact values rather than assume a sequence.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();

        /// <summary>
        /// The index is a uint, so a signed value must be cast explicitly. An unchecked cast of -1
        /// gives 4294967295, which reaches the COM object as is.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveAt([System.Runtime.InteropServices.InAttribute()] uint ulItemIdx);
    }

    /// <summary>
    /// Holds a base coordinate system and a collection of transforms, and produces transformed
    /// coordinate systems from them.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("c401b46f-a807-4b79-b77b-65a157c76b2d")]
    public class _AnsTransformableCoordinateSystemClass : IAnsTransformableCoordinateSystem {
        /// <summary>
        /// Read-write property. The setter passes the new coordinate system as an in-only interface
        /// pointer, and the getter returns one wrapped for managed use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern IAnsCoordinateSystem BaseCoordinateSystem {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set ;
        }

        /// <summary>
        /// Get-only, so the transformed system cannot be assigned directly. It is read back from
        /// the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern IAnsCoordinateSystem TransformedCoordinateSystem {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
        }

        /// <summary>
        /// This property has no setter, so the transform list is changed through the returned
        /// collection's AddTransform, RemoveAt and Clear rather than by assigning a new collection.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern IAnsTransformColl Transforms {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
        }

        /// <summary>
        /// Takes an unsigned count of transforms to apply. Any upper limit relative to
        /// Transforms.Count is enforced, if at all, by the COM object, and a failure surfaces as an
        /// exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsCoordinateSystem TransformCoordinateSystem([System.Runtime.InteropServices.InAttribute()] uint iNumTransformsToApply);

        /// <summary>
        /// Returns a new interface pointer of the same type. Whether it shares its base system or
        /// transform list with this object is decided by the COM side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsTransformableCoordinateSystem Clone();

        /// <summary>
        /// The return has no MarshalAs attribute, so the default marshaling for the
        /// idldsgelib.idlDSGeMatrix3d type applies. It sits at DispId 6, after Clone.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern idldsgelib.idlDSGeMatrix3d GetTransformedCoordinateSystem2();
    }

    /// <summary>
    /// Enumerable collection of uint values. Unlike the reference, transform and pair collections,
    /// its default indexer can also be assigned.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("717061f6-5936-41bd-9488-d9b3745219a8")]
    public class _AnsUINTCollClass : IAnsUINTColl, System.Collections.IEnumerable {
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern uint Count {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
        }

        /// <summary>
        /// DispId 0 default member with both get and put, so coll[i] = v works from C#. The index
        /// and the value are both uint.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        public virtual extern uint this[[System.Runtime.InteropServices.InAttribute()] uint lNum] {
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set ;
        }

        /// <summary>
        /// DISPID_NEWENUM enumerator. foreach yields each uint boxed as object, so it must be
        /// unboxed as uint.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f" +
            "11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Appends a value passed in only. Whether duplicates are accepted is decided by the COM
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([System.Runtime.InteropServices.InAttribute()] uint iNewVal);

        /// <summary>
        /// Like get_At, the get_ prefix with a parameter is how a parameterized property getter is
        /// declared as a plain method in C#. It takes and returns a uint and sits at DispId 3.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern uint get_FindItem([System.Runtime.InteropServices.InAttribute()] uint bszItem);

        /// <summary>
        /// Clear sits at DispId 4 here, whereas the transform collection uses 10, so the IDs are
        /// not shared across collection types.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
    }

    /// <summary>
    /// A key/value pair of unsigned integers. Instances of this class can be created directly and
    /// passed to _AnsUINTUINTPairCollClass.Add.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("71ba28f8-21aa-41fb-be30-fd902b69a398")]
    public class _AnsUINTUINTPairClass : IAnsUINTUINTPair {
        /// <summary>
        /// Read-write key under DispId 1, with an in-only setter value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern uint Key {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set ;
        }

        /// <summary>
        /// Read-write value under DispId 2, following the same get/put pattern as Key.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern uint Value {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set ;
        }
    }

    /// <summary>
    /// Enumerable collection of IAnsUINTUINTPair items with Add and Clear.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("2e13b3d4-ddde-4b15-9987-063160eb73dd")]
    public class _AnsUINTUINTPairCollClass : IAnsUINTUINTPairColl, System.Collections.IEnumerable {
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern uint Count {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
        }

        /// <summary>
        /// Get-only default member. To change a stored pair, callers work through the
        /// IAnsUINTUINTPair it returns rather than assign a new one.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        public virtual extern IAnsUINTUINTPair this[[System.Runtime.InteropServices.InAttribute()] uint lNum] {
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
        }

        /// <summary>
        /// DISPID_NEWENUM enumerator. Each item arrives as object and needs a cast to
        /// IAnsUINTUINTPair.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f" +
            "11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Add takes an interface, not two numbers. A caller first creates a _AnsUINTUINTPairClass,
        /// sets Key to 5 and Value to 7, and then passes that object in.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsUINTUINTPair piPart);

        /// <summary>
        /// Clear sits at DispId 3 and takes no arguments. Failure is reported only as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
    }

    /// <summary>
    /// Collection of VARIANT values. It supports indexing, appending, removal, clearing,
    /// modification and insertion by unsigned index.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("f2785df5-752b-4c3b-81ca-7b4f069047bf")]
    public class _AnsVARIANTCollClass : IAnsVARIANTColl, System.Collections.IEnumerable {
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern uint Count {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
        }

        /// <summary>
        /// Get and put both marshal the value as a VARIANT through UnmanagedType.Struct. A getter
        /// result comes back as the managed type that matches its VARIANT type, so it usually needs
        /// a cast.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        public virtual extern object this[[System.Runtime.InteropServices.InAttribute()] uint lNum] {
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set ;
        }

        /// <summary>
        /// DISPID_NEWENUM enumerator. Each VARIANT is converted to a managed object as foreach
        /// reads it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f" +
            "11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// The argument becomes a VARIANT whose type follows the managed value. For example,
        /// passing 2.5 stores VT_R8 and passing "a" stores VT_BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object iNewVal);

        /// <summary>
        /// Unlike the other index parameters, Index has no In attribute. As a by-value uint it is
        /// still passed in only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveAt(uint Index);

        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();

        /// <summary>
        /// Modify, DispId 5, and the indexer setter, DispId 0, take the same index and VARIANT
        /// value. Choosing one or the other changes which dispatch ID reaches the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Modify([System.Runtime.InteropServices.InAttribute()] uint index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vntValue);

        /// <summary>
        /// Takes the same index and VARIANT pair as Modify. Whether an index equal to Count is
        /// accepted, as for appending, is decided by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Insert([System.Runtime.InteropServices.InAttribute()] uint index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vntValue);
    }
}
