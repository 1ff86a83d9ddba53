/*
 * Declares managed wrappers for COM classes that the runtime creates and calls directly. Each
 * class carries a [ComImport] GUID naming the COM class to instantiate, and its extern
 * InternalCall members have no managed bodies, so each call is forwarded to the matching member of
 * the interface the class implements. ClassInterfaceType.None means no extra class interface is
 * generated, so the listed interfaces are the whole contract. The collection classes share one
 * shape: Count, an indexer at DispId 0, and a DispId -4 GetEnumerator whose native enumerator is
 * adapted to IEnumerator so foreach works.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;

namespace Melmedex.Common.Interop.AnsCoreObjects
{

    /// <summary>
    /// Constructing this class with new creates the COM object registered under this GUID;
    /// TypeLibType(2) is the FCanCreate flag, marking the class as creatable.
    /// </summary>
    [ComImport]
    [Guid("6ea04730-3ddd-4153-8a20-95b138b38ab1")]
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsReferenceClass : IAnsReference
    {
        /// <summary>
        /// The get and set share DispId 1, so late-bound callers see one read-write property rather
        /// than two members.
        /// </summary>
        [DispId(1)]
        extern public virtual uint PartId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            set;
        }
        [DispId(2)]
        extern public virtual uint GeomReferenceId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In]
            set;
        }
        [DispId(3)]
        extern public virtual uint GeomReferenceType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In]
            set;
        }
        /// <summary>
        /// Only a getter is declared, so Version has no put for either early- or late-bound
        /// callers.
        /// </summary>
        [DispId(4)]
        extern public virtual uint Version
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }

        /// <summary>
        /// The stream goes to the COM object as an interface pointer; [In] marks it as passed one
        /// way, so the caller's reference is not replaced on return.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        extern public virtual void SaveData([In][MarshalAs(UnmanagedType.Interface)]    IAnsMultiplatformStream pMPStream);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        extern public virtual void LoadData([In][MarshalAs(UnmanagedType.Interface)]    IAnsMultiplatformStream pMPStream);

        /// <summary>
        /// Clone holds DispId 6 although declared after SaveData's 7; dispatch ids, not declaration
        /// order, identify members for late-bound callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern public virtual IAnsReference Clone();
        /// <summary>
        /// SecondaryId follows the same read-write pattern as PartId, under DispId 9.
        /// </summary>
        [DispId(9)]
        extern public virtual uint SecondaryId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [param: In]
            set;
        }
    }
    /// <summary>
    /// Listing IEnumerable beside the COM interface lets C# foreach walk the collection through
    /// GetEnumerator below.
    /// </summary>
    [ComImport]
    [Guid("84964fb8-f8e2-4aad-b985-5abc57cee166")]
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsReferenceCollClass : IAnsReferenceColl, IEnumerable
    {
        [DispId(1)]
        extern public virtual uint Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        extern public virtual void AddReference([MarshalAs(UnmanagedType.Interface)]    IAnsReference piReference);

        /// <summary>
        /// The indexer takes a uint position and has only a getter, so items are added through
        /// AddReference, not by assignment.
        /// </summary>
        [DispId(0)]
        extern public virtual IAnsReference this[[In]   uint lNum]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// DispId -4 is the standard new-enumerator id; the named custom marshaler turns the
        /// returned IEnumVARIANT into an IEnumerator, and the assembly-qualified string must
        /// resolve at run time for the call to succeed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        extern public virtual IEnumerator GetEnumerator();

        /// <summary>
        /// Clone returns the collection interface, so the result is used through IAnsReferenceColl
        /// members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern public virtual IAnsReferenceColl Clone();
    }
    /// <summary>
    /// No member here has a DispId, so calls reach the COM object only through the interface's slot
    /// order.
    /// </summary>
    [ComImport]
    [Guid("7bd8a0fb-baaf-45c7-b2ef-a253e3a2d31b")]
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsSingletonManagerClass : IAnsSingletonManager
    {

        /// <summary>
        /// The GUID is passed by ref so the native side receives a pointer to it, as COM class-id
        /// parameters expect; [In] keeps it one-way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual void AddSingleton([In][MarshalAs(UnmanagedType.Interface)]    IAnsSingletonContainer pIAnsSingletonContainer,
                                        [In]    ref Guid pclsid);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual void TermSingletons();
    }
    /// <summary>
    /// Holds a grid of doubles read and written by row and column, plus a Symmetric flag.
    /// </summary>
    [ComImport]
    [Guid("ebc47595-8afb-47e0-9648-c928c8293b7a")]
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsTensorClass : IAnsTensor
    {

        /// <summary>
        /// C# cannot declare a named property with parameters, so the getter and setter appear as
        /// get_At and set_At methods; sharing DispId 1 makes them the get and put of one dispatch
        /// property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        extern public virtual double get_At([In]  int row, [In]  int col);

        /// <summary>
        /// The new value comes last, after the row and column that select the cell, matching the
        /// put order of the At property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        extern public virtual void set_At([In]   int row, [In]   int col,
                                  [In]   double newVal);
        [DispId(2)]
        extern public virtual bool Symmetric
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In]
            set;
        }
    }
    /// <summary>
    /// Exposes matrix-style cell access like the tensor class, plus composition, point mapping and
    /// a simple-transform description.
    /// </summary>
    [ComImport]
    [Guid("55a2c5c6-be85-4bfd-8300-ea3f77fb2aa8")]
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsTransformClass : IAnsTransform
    {

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        extern public virtual double get_At([In]   int row, [In]   int col);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        extern public virtual void set_At([In]   int row, [In]  int col,
            [In]   double newVal);
        /// <summary>
        /// Doubles is read-only; it hands back a double collection interface rather than a copied
        /// array.
        /// </summary>
        [DispId(2)]
        extern public virtual IAnsDoubleColl Doubles
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The point goes in as three separate doubles and comes back as an IAnsXYZ interface;
        /// bUseTranslation is passed through unchanged to the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern public virtual IAnsXYZ TransformXYZ([In]  double dX, [In]  double dY, [In]   double dZ, [In]  bool bUseTranslation);

        /// <summary>
        /// PreMultiply and PostMultiply both return an IAnsTransform, so calls can be chained;
        /// whether this object is also changed is up to the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern public virtual IAnsTransform PreMultiply([In][MarshalAs(UnmanagedType.Interface)]    IAnsTransform piOther);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern public virtual IAnsTransform PostMultiply([In][MarshalAs(UnmanagedType.Interface)]    IAnsTransform piOther);

        /// <summary>
        /// vtVal is marshaled as a VARIANT (UnmanagedType.Struct), so the value's type can differ
        /// with the transform kind and axis given.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        extern public virtual void InitSimpleTransform([In]  eAnsTransformType eType, [In]  eAnsCSysData eAxis,
                                               [In][MarshalAs(UnmanagedType.Struct)]    object vtVal);

        /// <summary>
        /// Mirrors InitSimpleTransform: the same three parts come back as out arguments, the value
        /// again as a VARIANT boxed into object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        extern public virtual void GetSimpleTransform(out    eAnsTransformType eType, out    eAnsCSysData eAxis,
                                              [MarshalAs(UnmanagedType.Struct)] out   object vtVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern public virtual IAnsTransform Clone();
    }
    /// <summary>
    /// Same collection shape as the reference collection, with Clear and RemoveAt added and no
    /// Clone.
    /// </summary>
    [ComImport]
    [Guid("e8520c46-87c7-4a86-bf03-efe2375013bc")]
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsTransformCollClass : IAnsTransformColl, IEnumerable
    {
        [DispId(1)]
        extern public virtual uint Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        extern public virtual void AddTransform([MarshalAs(UnmanagedType.Interface)]    IAnsTransform piReference);

        /// <summary>
        /// Read-only indexer; items enter through AddTransform and leave through RemoveAt or Clear.
        /// </summary>
        [DispId(0)]
        extern public virtual IAnsTransform this[[In]   uint lNum]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        extern public virtual IEnumerator GetEnumerator();

        /// <summary>
        /// Clear and RemoveAt use DispIds 10 and 7; late-bound callers must use these exact ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        extern public virtual void Clear();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        extern public virtual void RemoveAt([In]   uint ulItemIdx);
    }
    /// <summary>
    /// Pairs a base coordinate system with a transform collection and produces transformed
    /// coordinate systems from them.
    /// </summary>
    [ComImport]
    [Guid("11804442-09d4-4e22-9dd9-645877a714e0")]
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsTransformableCoordinateSystemClass : IAnsTransformableCoordinateSystem
    {
        /// <summary>
        /// The only settable property here; the setter marshals the new coordinate system as an
        /// interface pointer.
        /// </summary>
        [DispId(1)]
        extern public virtual IAnsCoordinateSystem BaseCoordinateSystem
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        /// <summary>
        /// TransformedCoordinateSystem has only a getter, so it is read from the COM object and
        /// never assigned from managed code.
        /// </summary>
        [DispId(2)]
        extern public virtual IAnsCoordinateSystem TransformedCoordinateSystem
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Transforms returns the collection interface itself, so changes made through it go to the
        /// COM object's collection.
        /// </summary>
        [DispId(3)]
        extern public virtual IAnsTransformColl Transforms
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The count of transforms to apply is a uint, so a negative count cannot be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern public virtual IAnsCoordinateSystem TransformCoordinateSystem([In] uint iNumTransformsToApply);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern public virtual IAnsTransformableCoordinateSystem Clone();
    }
    /// <summary>
    /// A collection of plain uint values; unlike the object collections, its indexer also has a
    /// setter.
    /// </summary>
    [ComImport]
    [Guid("87da95c4-1e7b-4ef8-a39a-4af1add92129")]
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsUINTCollClass : IAnsUINTColl, IEnumerable
    {
        [DispId(1)]
        extern public virtual uint Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        /// <summary>
        /// Both accessors share DispId 0, the default-member id, so late-bound callers can index
        /// the object directly.
        /// </summary>
        [DispId(0)]
        extern public virtual uint this[[In]   uint lNum]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [param: In]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        extern public virtual IEnumerator GetEnumerator();

        /// <summary>
        /// Add takes the value itself, not an interface, so no marshaling of objects is involved.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        extern public virtual void Add([In]   uint iNewVal);
        /// <summary>
        /// Declared as a method named like a getter, with a uint argument and a uint result under
        /// DispId 3; late-bound callers see it as a parameterized property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        extern public virtual uint get_FindItem([In]   uint bszItem);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        extern public virtual void Clear();
    }
    /// <summary>
    /// Holds a Key and a Value, both read-write uint properties under DispIds 1 and 2.
    /// </summary>
    [ComImport]
    [Guid("fd5711b2-18a2-407f-b9c2-c65dcaa73b15")]
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsUINTUINTPairClass : IAnsUINTUINTPair
    {
        [DispId(1)]
        extern public virtual uint Key
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            set;
        }
        [DispId(2)]
        extern public virtual uint Value
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In]
            set;
        }
    }
    /// <summary>
    /// Same collection shape as the others, holding pair interfaces; items enter only through Add,
    /// since the indexer has no setter.
    /// </summary>
    [ComImport]
    [Guid("af579e7e-0a18-4fa7-b32d-184a016d2029")]
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsUINTUINTPairCollClass : IAnsUINTUINTPairColl, IEnumerable
    {
        [DispId(1)]
        extern public virtual uint Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        [DispId(0)]
        extern public virtual IAnsUINTUINTPair this[[In]   uint lNum]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        extern public virtual IEnumerator GetEnumerator();

        /// <summary>
        /// Each pair is passed as an interface pointer, so the collection receives the pair object
        /// itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        extern public virtual void Add([In][MarshalAs(UnmanagedType.Interface)]    IAnsUINTUINTPair piPart);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        extern public virtual void Clear();
    }
    /// <summary>
    /// A collection of VARIANTs: every value crossing the boundary is marshaled with
    /// UnmanagedType.Struct, so any VARIANT-compatible object can be stored.
    /// </summary>
    [ComImport]
    [Guid("d5441404-8306-43de-907e-abab1355d089")]
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsVARIANTCollClass : IAnsVARIANTColl, IEnumerable
    {
        [DispId(1)]
        extern public virtual uint Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        /// <summary>
        /// Both accessors marshal the item as a VARIANT, so reads return a boxed object whose
        /// runtime type depends on what was stored.
        /// </summary>
        [DispId(0)]
        extern public virtual object this[[In]   uint lNum]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        extern public virtual IEnumerator GetEnumerator();

        /// <summary>
        /// The object passed to Add is converted to a VARIANT before it reaches the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        extern public virtual void Add([In]   [MarshalAs(UnmanagedType.Struct)] object iNewVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        extern public virtual void RemoveAt(uint Index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        extern public virtual void Clear();

        /// <summary>
        /// Modify and Insert both take a uint index and a VARIANT value; Modify sits beside the
        /// indexer setter as a second way to replace an item.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        extern public virtual void Modify([In]   uint index, [In]   [MarshalAs(UnmanagedType.Struct)] object vntValue);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        extern public virtual void Insert([In]   uint index, [In]   [MarshalAs(UnmanagedType.Struct)] object vntValue);
    }
}
