/*
 * Declares COM interfaces, bound through IUnknown vtables rather than IDispatch, for a tree of
 * query nodes and the geometric values they carry. Composite queries hold other IGBAQuery
 * instances, either a Left and Right pair or a single Query, while leaf queries hold a point, a
 * vector with a tolerance, or an entity type. Every query interface redeclares an Accept method
 * taking an IGBAQueryVisitor. Points, vectors and boxes are COM objects themselves, so setting
 * them passes interface pointers rather than coordinate values. On every interface here, calls
 * bind by declaration order, so the member order is part of the contract with the native side.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.GBACore
{
    using System;
    
    /// <summary>
    /// Calls through this interface bind by vtable slot in declaration order, after the three
    /// IUnknown slots: get_Left is slot 3, set_Left 4, get_Right 5, set_Right 6 and Accept 7.
    /// Reordering or inserting a member therefore changes which native method each call reaches.
    /// Casting the wrapper to a listed base interface issues a QueryInterface with that base's own
    /// GUID.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("aaa17ec7-9feb-4101-af48-ddfcd5eea20f")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGBAAndQuery : IGBABinaryQuery, IGBAQuery
    {
        
        /// <summary>
        /// Redeclared with new so the property occupies slots in this interface's own vtable; COM
        /// interop lays out only the members declared on the interface itself, not inherited ones.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        new IGBAQuery Left
        {
            // The native node comes back as an interface pointer wrapped in a runtime callable
            // wrapper, so the same native operand read twice yields a wrapper around the same
            // object.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Declared directly after Left so its accessors land in slots 5 and 6, matching the
        /// position the same property has in IGBABinaryQuery.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        new IGBAQuery Right
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// Accept carries no DispId, unlike the properties; for this IUnknown-bound interface the
        /// call is made by vtable position, so the missing ID does not affect it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void Accept([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);
    }
    
    /// <summary>
    /// Describes a box by two corner points plus a read-only text form. Its slots run get/set
    /// MinCorner 3 and 4, get/set MaxCorner 5 and 6, then get_AsString 7.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("cc93d77c-2a4e-4354-b2d6-56c89667cc9b")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGBABBox
    {
        /// <summary>
        /// Reading a corner returns a wrapper around a native point object, and writing one passes
        /// a point's interface pointer. Changing X on a point obtained here goes to the same native
        /// point object the box returned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        IGBAPoint MinCorner
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Has the same interface type and marshaling as MinCorner and differs only in its dispatch
        /// ID and slot position.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        IGBAPoint MaxCorner
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The getter returns a BSTR that the marshaler copies into a managed string before freeing
        /// it. Having no setter, the property takes a single vtable slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        string AsString
        {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// Gives the shared shape of two-operand queries. IGBAAndQuery and IGBAOrQuery list this
    /// interface as a base and repeat its Left, Right and Accept members in the same order, which
    /// keeps their first five slots aligned with this interface's.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("93060b70-76a7-4ea4-a8ed-ccd3e3b08368")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGBABinaryQuery : IGBAQuery
    {
        
        /// <summary>
        /// A call made through an IGBABinaryQuery reference goes to this declaration's own vtable
        /// slot, whatever members the IGBAQuery base declares.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        new IGBAQuery Left
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Together with Left, this property fills slots 3 to 6, so Accept follows at slot 7.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        new IGBAQuery Right
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// Declared last, after both properties, so in this interface Accept sits at slot 7 rather
        /// than directly after the IUnknown slots.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void Accept([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);
    }
    
    /// <summary>
    /// A leaf query carrying a single point, with slots get_Point 3, set_Point 4 and Accept 5.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("c0016120-2571-4801-8719-cf00524b24aa")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGBAContainsPointQuery : IGBAQuery
    {
        
        /// <summary>
        /// When a managed object implementing IGBAPoint is assigned here, the runtime exposes it to
        /// native code through a COM callable wrapper. Assigning a native point simply passes its
        /// existing pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        IGBAPoint Point
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void Accept([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);
    }
    
    /// <summary>
    /// Holds one operand through Query instead of the Left/Right pair, so it derives from IGBAQuery
    /// directly and not from IGBABinaryQuery.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("478c1a6a-d61b-4b8c-8f15-09c068d2ede2")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGBANotQuery : IGBAQuery
    {
        
        /// <summary>
        /// The nested node is itself an IGBAQuery, so any query interface in this file, including
        /// another composite, can be placed here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        IGBAQuery Query
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void Accept([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);
    }
    
    /// <summary>
    /// Groups a centre point, three vectors and three double lengths with a read-only text form.
    /// Each of the seven read-write properties takes two slots starting at 3: Center 3 and 4, Vec1
    /// 5 and 6, Vec2 7 and 8, Vec3 9 and 10, Length1 11 and 12, Length2 13 and 14, Length3 15 and
    /// 16. That leaves get_AsString at slot 17.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("74fea329-1cea-4e13-8779-2008e2cd5ad3")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGBAOBBox
    {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        IGBAPoint Center
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Vec1, Vec2 and Vec3 are separate interface-typed properties, so replacing one vector is
        /// a single setter call that leaves the other two untouched.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        IGBAVector Vec1
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        IGBAVector Vec2
        {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        IGBAVector Vec3
        {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// A double needs no MarshalAs because the managed value and the native 8-byte IEEE double
        /// share a layout, so values cross unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        double Length1
        {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        double Length2
        {
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        double Length3
        {
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// AsString uses dispatch ID 8 here, while the same-named property uses 3 on IGBABBox and 4
        /// on IGBAPoint. Dispatch IDs are scoped to each interface, so the numbers need not match.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        string AsString
        {
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// Unrelated by inheritance to the query and geometry interfaces in this file. It declares a
    /// read-only GUID and two methods that both take an IAnsMultiplatformStream.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("83a1c7a2-2a8f-412b-848a-74ec5216bb48")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGBAObject
    {
        
        /// <summary>
        /// System.Guid is blittable and matches the 16-byte native GUID layout, so it is returned
        /// by value without any MarshalAs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        System.Guid Clsid
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The stream is passed as an interface pointer under COM in-parameter rules. The caller
        /// keeps its own reference, and the callee must AddRef it if it holds on to the pointer
        /// past the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SaveTo([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
        
        /// <summary>
        /// Takes the same stream interface type as SaveTo, so one stream object is acceptable to
        /// either call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ResumeFrom([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
    }
    
    /// <summary>
    /// A leaf query keyed by a QueryableEntityType value, with slots get_EntityType 3,
    /// set_EntityType 4 and Accept 5.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("3b026b73-a1f0-463b-8832-44bd8183612d")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGBAOfEntityTypeQuery : IGBAQuery
    {
        
        /// <summary>
        /// No MarshalAs is given, so the value crosses with the default marshaling for its type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        QueryableEntityType EntityType
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void Accept([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);
    }
    
    /// <summary>
    /// Has the same members in the same order as IGBAAndQuery and differs only in its GUID. The two
    /// are therefore told apart by which interface ID the native object answers to, not by their
    /// shape.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("88579590-f7b4-49ce-8fa1-178e03e35f4b")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGBAOrQuery : IGBABinaryQuery, IGBAQuery
    {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        new IGBAQuery Left
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        new IGBAQuery Right
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// As in IGBAAndQuery, Accept follows the four property accessors at slot 7.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void Accept([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);
    }
    
    /// <summary>
    /// A leaf query pairing a vector with a double tolerance, with slots get_Value 3, set_Value 4,
    /// get_Tolerance 5, set_Tolerance 6 and Accept 7.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("695f9115-7f83-4203-b519-e3c1cc73228b")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGBAOrientedAlongQuery : IGBAQuery
    {
        
        /// <summary>
        /// The vector crosses as an interface pointer, so the query receives a native vector object
        /// rather than three numbers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        IGBAVector Value
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// This declaration imposes no range on Tolerance, and any check on the value is left to
        /// the native implementation.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        double Tolerance
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void Accept([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);
    }
    
    /// <summary>
    /// Has the same single-operand shape as IGBANotQuery, a Query property followed by Accept, but
    /// under its own GUID.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("643631ed-1dad-4879-8c55-78f4cf1d8ac3")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGBAParentBodyVerifiesQuery : IGBAQuery
    {
        
        /// <summary>
        /// Reading Query returns a wrapper whose COM reference is released when the wrapper is
        /// collected or passed to Marshal.ReleaseComObject.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        IGBAQuery Query
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void Accept([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);
    }
    
    /// <summary>
    /// Three read-write double coordinates and a read-only string. Updating a whole point takes
    /// three separate native calls, because no member sets all coordinates at once.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("822d2a6c-c941-4d50-b81f-43f519bac454")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGBAPoint
    {
        
        /// <summary>
        /// Each coordinate's getter and setter share one dispatch ID and take two consecutive
        /// slots, get first: X uses 3 and 4, Y 5 and 6, Z 7 and 8, and AsString 9.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        double X
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        double Y
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Z closes the three read-write coordinates, so the single read-only AsString slot comes
        /// after its set accessor.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        double Z
        {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The string is a fresh managed copy of the returned BSTR, so later changes to X, Y or Z
        /// do not alter a string already read.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        string AsString
        {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
