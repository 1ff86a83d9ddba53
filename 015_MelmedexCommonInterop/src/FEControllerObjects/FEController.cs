/*
 * Declares managed wrappers for COM classes of an FE controller: element type descriptors for two
 * solvers, bar property records, a set of bar records, and beam property records that hold values
 * per cross section. Each class is ComImport with a fixed GUID and FCanCreate, so new creates the
 * COM object registered under that GUID. Every member is virtual extern InternalCall, so the
 * runtime forwards each call to that object and no logic runs here. Records travel between classes
 * as interface pointers, such as bar records added to and looked up in a set.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    /// <summary>
    /// The GUID is the class identifier COM uses when this wrapper is constructed with new, so
    /// changing it points creation at whatever is registered under the new value.
    /// ClassInterfaceType.None means no class interface is generated, so callers reach the members
    /// through the implemented interface. A getter and a setter that share a DispId form one COM
    /// property, and that number must match the one the COM server uses for the member.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("74ab7abc-11f3-40cb-836e-ee06e84933c3")]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _FEABAQUSElementTypeClass : global::Melmedex.Common.Interop.FEControllerObjects.IFEABAQUSElementType
    {
        /// <summary>
        /// Name is read-write here and marshaled as a BSTR in both directions. The ANSYS wrapper
        /// exposes Name with a getter only, so code that assigns names through the ABAQUS wrapper
        /// will not compile against that one.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern string Name { [global::System.Runtime.InteropServices.DispId(1)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.InteropServices.DispId(1)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In] [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        /// <summary>
        /// Description has only a getter under DispId 2, so this wrapper gives no way to assign it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern string Description { [global::System.Runtime.InteropServices.DispId(2)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Shape is a plain int read and written under DispId 3. No enum constrains it here, so any
        /// int is passed through to the COM object as given.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        public virtual extern int Shape { [global::System.Runtime.InteropServices.DispId(3)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.InteropServices.DispId(3)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// Init takes one int under DispId 4 and returns nothing. Because the method is not marked
        /// PreserveSig, a failing HRESULT from the COM object surfaces as an exception rather than
        /// a result code.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Init(int type);
    }

    /// <summary>
    /// The MELMEDEX element type is a separate COM class with its own GUID, and its dispatch
    /// numbers differ from the ABAQUS type. Shape is DispId 4 and Init is DispId 5 here, so the two
    /// types must not be assumed to line up member for member.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("8e049393-774a-41ae-868d-72f213ddefa3")]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _FEANSYSElementTypeClass : global::Melmedex.Common.Interop.FEControllerObjects.IFEANSYSElementType
    {
        /// <summary>
        /// Name has only a getter here, unlike the ABAQUS wrapper where it is settable, and the
        /// BSTR it returns is converted to a managed string.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern string Name { [global::System.Runtime.InteropServices.DispId(1)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Description is read-only under DispId 2, which is the same number the ABAQUS wrapper
        /// uses for it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern string Description { [global::System.Runtime.InteropServices.DispId(2)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// get_KeyOpt and set_KeyOpt both use DispId 3, which makes them the read and write halves
        /// of one indexed COM property. C# cannot declare a named indexed property, so they appear
        /// as two methods that take lKeyOpt as the index.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_KeyOpt([global::System.Runtime.InteropServices.In] int lKeyOpt);

        /// <summary>
        /// For example, set_KeyOpt(2, 5) issues a property write on DispId 3 with index 2 and value
        /// 5, and get_KeyOpt(2) reads index 2 from the COM object. The index comes first and the
        /// value last.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_KeyOpt([global::System.Runtime.InteropServices.In] int lKeyOpt, [global::System.Runtime.InteropServices.In] int lValue);

        /// <summary>
        /// Shape keeps the same int type and read-write access as on the ABAQUS wrapper, so code
        /// that reads or writes it only needs the wrapper type to change.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        public virtual extern int Shape { [global::System.Runtime.InteropServices.DispId(4)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.InteropServices.DispId(4)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// Init takes the same single int as on the ABAQUS wrapper and returns nothing. A failing
        /// HRESULT from the COM object comes back as an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Init(int type);
    }

    /// <summary>
    /// Wraps one bar property record. It holds scalar section values, identifiers and a link to a
    /// beam section object, and it has methods to compare with or copy from another record through
    /// its interface.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("d529898e-42bc-4cf5-9d28-56abe4c7a1a3")]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _FEBarPropertiesClass : global::Melmedex.Common.Interop.FEControllerObjects.IFEBarProperties
    {
        /// <summary>
        /// Id is a read-write int under DispId 1. The wrapper keeps it separate from OrigId and
        /// SectionPropId and does nothing to relate the three.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Id { [global::System.Runtime.InteropServices.DispId(1)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.InteropServices.DispId(1)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// Area and the double properties after it each hold one value per record. On the beam
        /// wrapper the same names are methods that take a section index.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern double Area { [global::System.Runtime.InteropServices.DispId(2)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.InteropServices.DispId(2)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// Izz, Iyy and Iyz use the consecutive DispIds 3, 4 and 5. When these are invoked by
        /// number, an off-by-one reads or writes a different double of the same type without any
        /// type error.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        public virtual extern double Izz { [global::System.Runtime.InteropServices.DispId(3)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.InteropServices.DispId(3)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In] set; }

        [global::System.Runtime.InteropServices.DispId(4)]
        public virtual extern double Iyy { [global::System.Runtime.InteropServices.DispId(4)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.InteropServices.DispId(4)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In] set; }

        [global::System.Runtime.InteropServices.DispId(5)]
        public virtual extern double Iyz { [global::System.Runtime.InteropServices.DispId(5)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.InteropServices.DispId(5)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In] set; }

        [global::System.Runtime.InteropServices.DispId(6)]
        public virtual extern double TorsionalConstant { [global::System.Runtime.InteropServices.DispId(6)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.InteropServices.DispId(6)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// NSM is read and written as a double with no range check in the wrapper, so zero and
        /// negative values are passed through as given.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(7)]
        public virtual extern double NSM { [global::System.Runtime.InteropServices.DispId(7)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.InteropServices.DispId(7)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// IsRigid is a bool, which COM interop marshals as VARIANT_BOOL by default, so the COM
        /// side receives true as -1 and false as 0.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(8)]
        public virtual extern bool IsRigid { [global::System.Runtime.InteropServices.DispId(8)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.InteropServices.DispId(8)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// get_IsEqualTo passes another record as an interface pointer and returns the COM object's
        /// comparison as a bool. No comparison rule is defined in managed code, and passing null
        /// sends a null interface pointer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(9)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsEqualTo([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.FEControllerObjects.IFEBarProperties pIFEBarProperties);

        /// <summary>
        /// SectionPropId is a read-write int under DispId 10. It is stored apart from the
        /// BeamSection reference under DispId 11.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10)]
        public virtual extern int SectionPropId { [global::System.Runtime.InteropServices.DispId(10)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.InteropServices.DispId(10)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// BeamSection carries an IFEBeamSection as an interface pointer in both directions. The
        /// getter returns a wrapper around the COM object, and assigning null sends a null pointer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(11)]
        public virtual extern global::Melmedex.Common.Interop.FEControllerObjects.IFEBeamSection BeamSection { [global::System.Runtime.InteropServices.DispId(11)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.InteropServices.DispId(11)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In][param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] set; }

        /// <summary>
        /// OrigId is read-write under DispId 12 and, at this level, independent of Id.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(12)]
        public virtual extern int OrigId { [global::System.Runtime.InteropServices.DispId(12)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.InteropServices.DispId(12)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// Copy passes another record and a bool flag to the COM object under DispId 13, with the
        /// flag marshaled as VARIANT_BOOL. The COM object decides which way the copy runs and what
        /// the flag covers.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(13)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Copy([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.FEControllerObjects.IFEBarProperties pIFEBarProperties, [global::System.Runtime.InteropServices.In] bool vbCopyOffsets);
    }

    /// <summary>
    /// Wraps a collection of bar property records. It supports lookup by position or by id,
    /// filtering, grouping, removal and a bulk copy from another set.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("c1784088-7eb9-46a2-ab7c-7913512f2f6b")]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _FEBarPropertiesSetClass : global::Melmedex.Common.Interop.FEControllerObjects.IFEBarPropertiesSet
    {
        /// <summary>
        /// get_AllEqualTo returns a set interface rather than a bool, so callers get back a
        /// collection of matches to walk with Count and get_Item.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Melmedex.Common.Interop.FEControllerObjects.IFEBarPropertiesSet get_AllEqualTo([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.FEControllerObjects.IFEBarProperties pIFEBarProperties);

        /// <summary>
        /// Count is read-only and is the bound to use with get_Item and Remove. This wrapper does
        /// not fix whether indexes start at 0 or 1.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern int Count { [global::System.Runtime.InteropServices.DispId(2)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// get_Item looks up by position and get_ItemById by id. Passing an id to get_Item, or a
        /// position to get_ItemById, selects the wrong record or fails, and no managed check
        /// catches it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Melmedex.Common.Interop.FEControllerObjects.IFEBarProperties get_Item([global::System.Runtime.InteropServices.In] int lIndex);

        /// <summary>
        /// get_ItemById returns a record interface for the given id. The COM object decides what
        /// comes back when no record has that id.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Melmedex.Common.Interop.FEControllerObjects.IFEBarProperties get_ItemById([global::System.Runtime.InteropServices.In] int lId);

        /// <summary>
        /// get_IndexOf returns a record's position as an int, which is the kind of value Remove
        /// expects. RemoveById takes the id instead.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_IndexOf([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.FEControllerObjects.IFEBarProperties pIFEBarProperties);

        /// <summary>
        /// Grouped is a read-only property that returns another set through an interface pointer.
        /// Each read is a separate call into the COM object, so cache the result when it is used
        /// repeatedly in a loop.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(6)]
        public virtual extern global::Melmedex.Common.Interop.FEControllerObjects.IFEBarPropertiesSet Grouped { [global::System.Runtime.InteropServices.DispId(6)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Add passes the record as an interface pointer under DispId 7. The COM object decides
        /// whether duplicates or null are accepted, and a failing HRESULT from it comes back as an
        /// exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(7)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.FEControllerObjects.IFEBarProperties pIFEBarProperties);

        [global::System.Runtime.InteropServices.DispId(8)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();

        /// <summary>
        /// GetBarPropertiesObj also takes an id and returns a record interface. It uses its own
        /// DispId 9, separate from the 4 used by get_ItemById.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(9)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Melmedex.Common.Interop.FEControllerObjects.IFEBarProperties GetBarPropertiesObj([global::System.Runtime.InteropServices.In] int lId);

        /// <summary>
        /// Remove takes a position and RemoveById takes an id. DispId 10 between them is used by
        /// CopyContentsFrom, which is declared at the end.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(11)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Remove([global::System.Runtime.InteropServices.In] int lIndex);

        [global::System.Runtime.InteropServices.DispId(12)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveById([global::System.Runtime.InteropServices.In] int lId);
        /// <summary>
        /// CopyContentsFrom is declared last but takes DispId 10, between GetBarPropertiesObj at 9
        /// and Remove at 11; keep that number if the members are reordered. The two unit-system
        /// ints pass by value. barIn passes by reference, so the COM side can change it, and barOut
        /// is only written back. MethodCodeType.Runtime marks the body as supplied by the runtime.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void CopyContentsFrom([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IFEBarPropertiesSet pIFEBarPropertiesSet, [System.Runtime.InteropServices.In] int lMasterUnitSystem, [System.Runtime.InteropServices.In] int lUnitSystem, [System.Runtime.InteropServices.In] ref int barIn, out int barOut);

    }

    /// <summary>
    /// Wraps beam property records whose values are held per cross section. It has a section count
    /// and pairs of get_ and set_ methods whose first argument is a section index, plus
    /// record-level id, section link and type fields.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("59d4005c-13d4-4c49-bad8-bae86632a50e")]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _FEBeamPropertiesClass : global::Melmedex.Common.Interop.FEControllerObjects.IFEBeamProperties
    {
        /// <summary>
        /// Id is a single int for the whole record and is not indexed by section.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Id { [global::System.Runtime.InteropServices.DispId(1)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.InteropServices.DispId(1)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// NumCrossSections is read-write under DispId 2. No method in this wrapper checks lSection
        /// against it, so an index past the count goes to the COM object as given.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern int NumCrossSections { [global::System.Runtime.InteropServices.DispId(2)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.InteropServices.DispId(2)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// get_Position and set_Position share DispId 3, which forms one indexed COM property. For
        /// example, set_Position(1, 0.5) writes 0.5 for section 1, and get_Position(1) reads
        /// section 1 back.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_Position(int lSection);

        /// <summary>
        /// lSection has no [In] attribute here while other section arguments do. For a by-value int
        /// that is already the default direction, so marshaling is the same.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Position(int lSection, [global::System.Runtime.InteropServices.In] double dPosition);

        /// <summary>
        /// Area is indexed by section here, unlike the bar wrapper where Area is one double per
        /// record.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_Area(int lSection);

        /// <summary>
        /// set_Area writes one section's value, so updating every section takes one call per
        /// section index.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Area(int lSection, [global::System.Runtime.InteropServices.In] double dArea);

        [global::System.Runtime.InteropServices.DispId(5)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_TorsionalConstant([global::System.Runtime.InteropServices.In] int lSection);

        [global::System.Runtime.InteropServices.DispId(5)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_TorsionalConstant([global::System.Runtime.InteropServices.In] int lSection, [global::System.Runtime.InteropServices.In] double dTorsionalConstant);

        /// <summary>
        /// get_NSM and set_NSM share DispId 6. The values pass as doubles with no range check, so
        /// zero or negative entries reach the COM object unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(6)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_NSM(int lSection);

        [global::System.Runtime.InteropServices.DispId(6)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_NSM(int lSection, [global::System.Runtime.InteropServices.In] double dNSM);

        /// <summary>
        /// Izz, Iyy and Iyz use DispIds 7, 8 and 9 here, not the 3, 4 and 5 used on the bar
        /// wrapper, so dispatch numbers cannot be reused between the two record types.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(7)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_Izz(int lSection);

        [global::System.Runtime.InteropServices.DispId(7)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Izz(int lSection, [global::System.Runtime.InteropServices.In] double dIzz);

        [global::System.Runtime.InteropServices.DispId(8)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_Iyy(int lSection);

        [global::System.Runtime.InteropServices.DispId(8)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Iyy(int lSection, [global::System.Runtime.InteropServices.In] double dIyy);

        [global::System.Runtime.InteropServices.DispId(9)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_Iyz(int lSection);

        [global::System.Runtime.InteropServices.DispId(9)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Iyz(int lSection, [global::System.Runtime.InteropServices.In] double dIyz);

        /// <summary>
        /// get_IsEqualTo compares against another beam record passed as an interface pointer and
        /// returns a bool. It takes IFEBeamProperties, so a bar record cannot be passed.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsEqualTo([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.FEControllerObjects.IFEBeamProperties pIFEBeamProperties);

        /// <summary>
        /// SectionPropId is one int per record under DispId 11 and is not indexed by section.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(11)]
        public virtual extern int SectionPropId { [global::System.Runtime.InteropServices.DispId(11)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.InteropServices.DispId(11)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// BeamSection is one interface pointer per record rather than one per cross section.
        /// Assigning null sends a null pointer to the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(12)]
        public virtual extern global::Melmedex.Common.Interop.FEControllerObjects.IFEBeamSection BeamSection { [global::System.Runtime.InteropServices.DispId(12)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.InteropServices.DispId(12)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In][param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] set; }

        /// <summary>
        /// MelmedexEtype is a plain int with no enum type attached in this file. Values are stored
        /// as given.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(13)]
        public virtual extern int MelmedexEtype { [global::System.Runtime.InteropServices.DispId(13)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.InteropServices.DispId(13)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// OrigId uses DispId 14 here, while the bar wrapper uses 12 for the same name.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(14)]
        public virtual extern int OrigId { [global::System.Runtime.InteropServices.DispId(14)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.InteropServices.DispId(14)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// Copy has the same shape as the bar wrapper's Copy: a beam record as the source argument
        /// and a flag marshaled as VARIANT_BOOL, here under DispId 15.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(15)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Copy([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.FEControllerObjects.IFEBeamProperties pIFEBeamProperties, [global::System.Runtime.InteropServices.In] bool vbCopyOffsets);

        /// <summary>
        /// CGy and CGz under DispIds 16 and 17, and SHy and SHz under 18 and 19, are per-section
        /// doubles. They use the same get_ and set_ pairing as the earlier members.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(16)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_CGy(int lSection);

        [global::System.Runtime.InteropServices.DispId(16)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_CGy(int lSection, [global::System.Runtime.InteropServices.In] double dCGy);

        [global::System.Runtime.InteropServices.DispId(17)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_CGz(int lSection);

        [global::System.Runtime.InteropServices.DispId(17)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_CGz(int lSection, [global::System.Runtime.InteropServices.In] double dCGz);

        /// <summary>
        /// get_SHy and set_SHy share DispId 18. The getter takes only the section index, and the
        /// setter takes the index and then the value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(18)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_SHy(int lSection);

        [global::System.Runtime.InteropServices.DispId(18)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_SHy(int lSection, [global::System.Runtime.InteropServices.In] double dSHy);

        [global::System.Runtime.InteropServices.DispId(19)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_SHz(int lSection);

        [global::System.Runtime.InteropServices.DispId(19)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_SHz(int lSection, [global::System.Runtime.InteropServices.In] double dSHz);

        /// <summary>
        /// WarpingConstant is held per section under DispId 20, with [In] on both the index and the
        /// value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(20)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_WarpingConstant([global::System.Runtime.InteropServices.In] int lSection);

        [global::System.Runtime.InteropServices.DispId(20)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_WarpingConstant([global::System.Runtime.InteropServices.In] int lSection, [global::System.Runtime.InteropServices.In] double dWarpingConstant);

        /// <summary>
        /// get_LineBodyModelType returns an _eLineBodyModelType enum rather than an int, so the
        /// value is typed on the managed side. A C# enum can hold any value of its underlying type,
        /// so a value the COM object sends that is not listed in the enum still arrives with no
        /// check.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(21)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Melmedex.Common.Interop.FEControllerObjects._eLineBodyModelType get_LineBodyModelType([global::System.Runtime.InteropServices.In] int lSection);

        /// <summary>
        /// set_LineBodyModelType takes the section index first and the enum value second under
        /// DispId 21, matching the getter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(21)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_LineBodyModelType([global::System.Runtime.InteropServices.In] int lSection, [global::System.Runtime.InteropServices.In] global::Melmedex.Common.Interop.FEControllerObjects._eLineBodyModelType eLineBodyModelType);

        /// <summary>
        /// Txy and Txz under DispIds 22 and 23 end the list. Any pair added after them must use a
        /// single DispId for both its getter and its setter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(22)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_Txy(int lSection);

        [global::System.Runtime.InteropServices.DispId(22)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Txy(int lSection, [global::System.Runtime.InteropServices.In] double dTxy);

        [global::System.Runtime.InteropServices.DispId(23)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_Txz(int lSection);

        /// <summary>
        /// set_Txz follows the same argument order as every other setter in this class: section
        /// index first, then the value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(23)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Txz(int lSection, [global::System.Runtime.InteropServices.In] double dTxz);
    }
}
