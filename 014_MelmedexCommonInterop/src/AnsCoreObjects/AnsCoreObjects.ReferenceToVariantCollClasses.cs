/*
 * Declares COM-imported wrappers for native reference records, transforms, a tensor, a
 * transformable coordinate system, a singleton manager and collections of references, transforms,
 * unsigned integers, integer pairs and VARIANTs. Each class carries a CLSID in its Guid attribute,
 * so constructing it with new asks COM to create the native object. Every member is an extern
 * InternalCall stub that the runtime forwards to that object's interface, so no managed logic runs
 * here. Objects move between these classes only as interface pointers, and a failing native call
 * comes back as an exception from the interop layer.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so callers reach the object
    /// through IAnsReference, and a cast to that interface gives the same members.
    /// </summary>
    [ComImport()]
    [Guid("641bbcea-def5-4614-aff7-1caef6698f43")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsReferenceClass : IAnsReference
    {
        
        /// <summary>
        /// The DispId values match the dispatch slots of the native interface; late-bound callers
        /// find members by them, so renumbering one breaks those callers even though early-bound
        /// calls still compile.
        /// </summary>
        [DispId(1)]
        public virtual extern uint PartId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            set;
        }
        
        [DispId(2)]
        public virtual extern uint GeomReferenceId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Get and set share DispId 3, as a property get and put pair on the native side; [param:
        /// In()] marks the assigned value as input only.
        /// </summary>
        [DispId(3)]
        public virtual extern uint GeomReferenceType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Only a getter is declared, so managed code can read this value but has no way to assign
        /// it through this wrapper.
        /// </summary>
        [DispId(4)]
        public virtual extern uint Version
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }
        
        /// <summary>
        /// The stream goes across as an interface pointer to the native object, which does the
        /// writing; SaveData and LoadData both take the same stream type, so data saved through one
        /// can be handed to the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void SaveData([In()] [MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pMPStream);
        
        /// <summary>
        /// LoadData fills this object from the stream in place and returns nothing, so the caller
        /// keeps using the same wrapper after the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void LoadData([In()] [MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pMPStream);
        
        /// <summary>
        /// The result is typed as IAnsReference, not _AnsReferenceClass, so callers keep working
        /// through the interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsReference Clone();
        
        /// <summary>
        /// SecondaryId has DispId 9, after SaveData and LoadData, so the dispatch numbers do not
        /// follow the order of declarations here.
        /// </summary>
        [DispId(9)]
        public virtual extern uint SecondaryId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(9)]
            [param: In()]
            set;
        }
    }
    
    /// <summary>
    /// Implementing System.Collections.IEnumerable lets foreach run over the native collection,
    /// with each item coming back as object that needs a cast to IAnsReference.
    /// </summary>
    [ComImport()]
    [Guid("9918e773-dc04-4402-991e-3ff4bb8a0bc7")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsReferenceCollClass : IAnsReferenceColl, System.Collections.IEnumerable
    {
        
        /// <summary>
        /// Count is unsigned, so for an empty collection an expression like Count - 1 wraps from 0
        /// to uint.MaxValue instead of giving -1; loops should test i &lt; Count.
        /// </summary>
        [DispId(1)]
        public virtual extern uint Count
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// The reference is passed as an interface pointer, so the collection gets the caller's COM
        /// object rather than a managed copy; no [In] attribute is declared, but an interface
        /// parameter marshals inward by default.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void AddReference([MarshalAs(UnmanagedType.Interface)] IAnsReference piReference);
        
        /// <summary>
        /// DispId 0 makes this the default member, so late-bound callers can index the collection
        /// directly; the index is a uint, so a negative index cannot be passed, and a value out of
        /// the native range comes back as an exception.
        /// </summary>
        [DispId(0)]
        public virtual extern IAnsReference this[[In()] uint lNum]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// DispId -4 is the standard slot for a new enumerator; EnumeratorToEnumVariantMarshaler
        /// wraps the native IEnumVARIANT as a managed IEnumerator, which is what lets foreach use
        /// this method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
            "CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a" +
            "3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Clone returns the collection interface, so the copy is used through IAnsReferenceColl
        /// like the source.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsReferenceColl Clone();
    }
    
    /// <summary>
    /// Unlike the other classes, these members carry no DispId, so their dispatch identities come
    /// only from the IAnsSingletonManager declaration.
    /// </summary>
    [ComImport()]
    [Guid("f153ab73-bc6f-46f9-8fef-fa372dbb55f0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsSingletonManagerClass : IAnsSingletonManager
    {
        /// <summary>
        /// The CLSID goes by reference, so the native side gets a pointer to the caller's Guid;
        /// [In()] keeps any change it makes from being copied back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddSingleton([In()] [MarshalAs(UnmanagedType.Interface)] IAnsSingletonContainer pIAnsSingletonContainer, [In()] ref System.Guid pclsid);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void TermSingletons();
    }
    
    /// <summary>
    /// The tensor exposes its cells through a pair of get and set methods instead of an indexer,
    /// because a C# indexer cannot carry a name and the native property is named At.
    /// </summary>
    [ComImport()]
    [Guid("7eb03330-b1e4-4d55-9eeb-d9c37db8a867")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsTensorClass : IAnsTensor
    {
        /// <summary>
        /// get_At and set_At share DispId 1, the get and put halves of one parameterized property;
        /// row and col are signed ints, so negative values can reach the native object, which
        /// decides what they mean.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern double get_At([In()] int row, [In()] int col);

        /// <summary>
        /// The new value comes last, after row and col, as the put half of a parameterized property
        /// expects.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void set_At([In()] int row, [In()] int col, [In()] double newVal);
        
        /// <summary>
        /// bool in a COM interface marshals as a VARIANT_BOOL by default, so true crosses as -1 and
        /// false as 0.
        /// </summary>
        [DispId(2)]
        public virtual extern bool Symmetric
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In()]
            set;
        }
    }
    
    /// <summary>
    /// Transform methods either return new interface pointers (TransformXYZ, PreMultiply,
    /// PostMultiply, Clone) or change values in place (set_At, InitSimpleTransform,
    /// TransformXYZValues), so callers should check which form they use.
    /// </summary>
    [ComImport()]
    [Guid("19e7cc7f-fdcb-46cf-843a-80812722e348")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsTransformClass : IAnsTransform
    {
        /// <summary>
        /// Reads one element by row and col; this pair mirrors the tensor's At accessors under the
        /// same DispId 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern double get_At([In()] int row, [In()] int col);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void set_At([In()] int row, [In()] int col, [In()] double newVal);
        
        /// <summary>
        /// Doubles is read-only here and comes back as an IAnsDoubleColl interface.
        /// </summary>
        [DispId(2)]
        public virtual extern IAnsDoubleColl Doubles
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// The three coordinates go in as plain doubles and the result comes back as an IAnsXYZ
        /// interface; bUseTranslation is sent as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsXYZ TransformXYZ([In()] double dX, [In()] double dY, [In()] double dZ, [In()] bool bUseTranslation);

        /// <summary>
        /// The other transform crosses as an interface pointer, and the combined transform comes
        /// back as an IAnsTransform; PreMultiply and PostMultiply differ only in the side the other
        /// operand sits on, so swapping them changes the result whenever the two matrices do not
        /// commute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsTransform PreMultiply([In()] [MarshalAs(UnmanagedType.Interface)] IAnsTransform piOther);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsTransform PostMultiply([In()] [MarshalAs(UnmanagedType.Interface)] IAnsTransform piOther);
        
        /// <summary>
        /// vtVal marshals as a VARIANT because of UnmanagedType.Struct, so any value the native
        /// side accepts in a VARIANT can be passed as object; eType and eAxis cross as their enum
        /// values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void InitSimpleTransform([In()] eAnsTransformType eType, [In()] eAnsCSysData eAxis, [In()] [MarshalAs(UnmanagedType.Struct)] object vtVal);
        
        /// <summary>
        /// All three results come back through out parameters, and vtVal arrives as a VARIANT
        /// converted to a managed object, so the caller must check its runtime type before casting.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void GetSimpleTransform(out eAnsTransformType eType, out eAnsCSysData eAxis, [MarshalAs(UnmanagedType.Struct)] out object vtVal);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsTransform Clone();

        /// <summary>
        /// [In][Out] ref passes each double both ways, so the caller's variables are overwritten
        /// with the transformed values; this avoids the IAnsXYZ object that TransformXYZ returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void TransformXYZValues([In()] [Out()] ref double dX, [In()] [Out()] ref double dY, [In()] [Out()] ref double dZ, [In()] bool bUseTranslation);
    }
    
    /// <summary>
    /// Enumeration works as in the reference collection, with items arriving as object that need a
    /// cast to IAnsTransform.
    /// </summary>
    [ComImport()]
    [Guid("cf420ad6-e434-4a55-b1e6-dd1b9d492717")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsTransformCollClass : IAnsTransformColl, System.Collections.IEnumerable
    {
        
        [DispId(1)]
        public virtual extern uint Count
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        /// <summary>
        /// The parameter is named piReference but takes an IAnsTransform, passed as an interface
        /// pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void AddTransform([MarshalAs(UnmanagedType.Interface)] IAnsTransform piReference);
        
        /// <summary>
        /// DispId 0 makes this the default member; the index is unsigned, so callers counting down
        /// must stop before 0 to avoid wrapping.
        /// </summary>
        [DispId(0)]
        public virtual extern IAnsTransform this[[In()] uint lNum]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// DispId -4 and the enumerator marshaler give foreach support, in the same way as the
        /// other collections.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
            "CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a" +
            "3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// DispId 10 and RemoveAt's DispId 7 leave gaps in this interface's dispatch numbering.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void Clear();
        
        /// <summary>
        /// The index is unsigned; after a removal, indexes past the removed one depend on the
        /// native collection, so removing many items by index is simplest from the highest index
        /// down.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void RemoveAt([In()] uint ulItemIdx);
    }
    
    /// <summary>
    /// Holds a base coordinate system and an IAnsTransformColl; TransformedCoordinateSystem and
    /// TransformCoordinateSystem give results of the base system combined with those transforms.
    /// </summary>
    [ComImport()]
    [Guid("152ad72d-7af2-48dd-af91-8dc55c9ec589")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsTransformableCoordinateSystemClass : IAnsTransformableCoordinateSystem
    {
        /// <summary>
        /// Get and set share DispId 1; the setter takes an interface pointer marked input only.
        /// </summary>
        [DispId(1)]
        public virtual extern IAnsCoordinateSystem BaseCoordinateSystem
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            // The assigned coordinate system crosses as an interface pointer, so the native object
            // holds the caller's object, not a copy made here.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Only a getter is declared, so the transformed system is read from the native object and
        /// never assigned from managed code.
        /// </summary>
        [DispId(2)]
        public virtual extern IAnsCoordinateSystem TransformedCoordinateSystem
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Only a getter exists, so callers change the transform list by calling AddTransform,
        /// RemoveAt or Clear on the returned collection rather than assigning a new one.
        /// </summary>
        [DispId(3)]
        public virtual extern IAnsTransformColl Transforms
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// The count is unsigned, so it cannot be negative; how counts above Transforms.Count are
        /// handled is up to the native object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsCoordinateSystem TransformCoordinateSystem([In()] uint iNumTransformsToApply);
        
        /// <summary>
        /// Returns the copy as an IAnsTransformableCoordinateSystem interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsTransformableCoordinateSystem Clone();
        
        /// <summary>
        /// No return MarshalAs is given, so the result marshals by the default rules for
        /// idlDSGeMatrix3d from the idldsgelib interop namespace, unlike the interface-typed
        /// coordinate system results above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern Melmedex.Common.Interop.idldsgelib.idlDSGeMatrix3d GetTransformedCoordinateSystem2();
    }
    
    /// <summary>
    /// A collection of unsigned integers that, unlike the object collections, also has a settable
    /// indexer, a lookup and Clear.
    /// </summary>
    [ComImport()]
    [Guid("7f32a28e-8a0f-4152-b808-629b6d4a3966")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsUINTCollClass : IAnsUINTColl, System.Collections.IEnumerable
    {
        
        [DispId(1)]
        public virtual extern uint Count
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        /// <summary>
        /// Get and set share DispId 0, so this is the default member for both reading and writing
        /// an element in place.
        /// </summary>
        [DispId(0)]
        public virtual extern uint this[[In()] uint lNum]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(0)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(0)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Each enumerated item arrives as a boxed uint inside object, so foreach must cast or
        /// unbox it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
            "CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a" +
            "3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Add appends one value; the native object decides whether a duplicate value is kept.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Add([In()] uint iNewVal);
        
        /// <summary>
        /// Both the argument and the result are unsigned integers, so any not-found result has to
        /// be a uint value or an exception, never -1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern uint get_FindItem([In()] uint bszItem);
        
        /// <summary>
        /// Clear empties the native collection, after which Count reads 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void Clear();
    }
    
    /// <summary>
    /// Key and Value are two independent read-write unsigned integers with DispIds 1 and 2.
    /// </summary>
    [ComImport()]
    [Guid("a10973e3-a3b7-4b00-b8b3-587811a9daab")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsUINTUINTPairClass : IAnsUINTUINTPair
    {
        [DispId(1)]
        public virtual extern uint Key
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            set;
        }
        
        [DispId(2)]
        public virtual extern uint Value
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In()]
            set;
        }
    }
    
    /// <summary>
    /// Items arrive from the enumerator as object and need a cast to IAnsUINTUINTPair.
    /// </summary>
    [ComImport()]
    [Guid("6ccf90e8-927d-42f7-bc99-d0c60b68ba0a")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsUINTUINTPairCollClass : IAnsUINTUINTPairColl, System.Collections.IEnumerable
    {
        
        [DispId(1)]
        public virtual extern uint Count
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        /// <summary>
        /// Only a getter exists, so a pair is changed by setting Key or Value on the returned
        /// object, not by replacing it in the collection.
        /// </summary>
        [DispId(0)]
        public virtual extern IAnsUINTUINTPair this[[In()] uint lNum]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
            "CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a" +
            "3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// The pair crosses as an interface pointer, so later changes through the caller's
        /// reference act on the same native pair the collection received.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Add([In()] [MarshalAs(UnmanagedType.Interface)] IAnsUINTUINTPair piPart);
        
        /// <summary>
        /// Clear has DispId 3 and no RemoveAt is declared, so single pairs cannot be removed
        /// through this wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void Clear();
    }
    
    /// <summary>
    /// Every element crosses as a VARIANT because of UnmanagedType.Struct, so boxed numbers,
    /// strings and COM objects can all be stored.
    /// </summary>
    [ComImport()]
    [Guid("e6494492-ae53-4453-893c-8d94f5629874")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsVARIANTCollClass : IAnsVARIANTColl, System.Collections.IEnumerable
    {
        
        [DispId(1)]
        public virtual extern uint Count
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        /// <summary>
        /// The getter converts the stored VARIANT to a managed object, and the setter converts the
        /// assigned object back to a VARIANT.
        /// </summary>
        [DispId(0)]
        public virtual extern object this[[In()] uint lNum]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            // The setter under DispId 0 lets indexed assignment replace an element, next to the
            // separate Modify method.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(0)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// Each enumerated item is a VARIANT converted to object, so element types can differ
        /// within one pass.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
            "CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a" +
            "3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Add places the value as a new element, while Insert and Modify work at a given index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Add([In()] [MarshalAs(UnmanagedType.Struct)] object iNewVal);
        
        /// <summary>
        /// Index is unsigned and, unlike the other parameters here, has no [In()], though a
        /// by-value uint is still passed inward only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void RemoveAt(uint Index);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void Clear();
        
        /// <summary>
        /// Modify and Insert both take an unsigned index before the value; Modify replaces the
        /// element there, like the indexer setter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Modify([In()] uint index, [In()] [MarshalAs(UnmanagedType.Struct)] object vntValue);
        
        /// <summary>
        /// Insert adds at the given position instead of the end, so elements at and after that
        /// index move to the next index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void Insert([In()] uint index, [In()] [MarshalAs(UnmanagedType.Struct)] object vntValue);
    }
}
