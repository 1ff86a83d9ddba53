/*
 * Declares a COM-imported beam section class in which every property and method is an extern
 * InternalCall, so each call is forwarded to the COM object the runtime creates behind it and no
 * managed body runs. The members cover identity and source-tracking values, string collections of
 * lockers and users, and six IBeamData views (Controls, Offset, Input, Nodes, Cells, Summary).
 * Methods add nodes and cells, build a mesh and a summary, read and write an XML variant, copy
 * from another section and compare with one. No state is kept on the managed side; everything the
 * members share lives in the underlying COM object.
 */
namespace Melmedex.Common.Interop.ValteFen
{
    using Melmedex.Common.Interop.MelvirenCoreObjects;
    using Melmedex.Common.Interop.BeamEnums;
    using Melmedex.Common.Interop.WBUtils;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with this GUID makes `new _BeamSectionClass()` create the registered COM object
    /// rather than a managed instance. FCanCreate marks the class as creatable.
    /// ClassInterfaceType.None means no class interface is exposed, so callers reach the object
    /// through IBeamSection.
    /// </summary>
    [ComImportAttribute()]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [GuidAttribute("9A8D417C-022A-43b5-90C0-8A454DDAC8A3")]
    public class _BeamSectionClass : IBeamSection
    {
        /// <summary>
        /// The DispId numbers run from 1 to 38 across the class, and the number, not the member's
        /// name or position, selects the dispatch member that late-bound callers invoke.
        /// Renumbering a member would therefore point it at a different COM member. BStr marshaling
        /// turns the managed string into a COM BSTR and back, and the setter's In attribute marks
        /// the value as flowing into the object only.
        /// </summary>
        [DispIdAttribute(1)]
        public virtual extern string Name
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-only: only a getter is declared, so assigning Class from managed code will not
        /// compile.
        /// </summary>
        [DispIdAttribute(2)]
        public virtual extern kEDAClassType Class
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(2)]
            get;
        }
        
        /// <summary>
        /// Interface marshaling hands back the COM interface pointer wrapped in a runtime callable
        /// wrapper, so the caller gets a live view of the object rather than a managed snapshot.
        /// Offset, Input, Nodes, Cells and Summary use the same pattern.
        /// </summary>
        [DispIdAttribute(3)]
        public virtual extern IBeamData Controls
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(3)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// The bool properties here use the runtime's default COM marshaling for System.Boolean,
        /// which is a VARIANT_BOOL (true is -1, false is 0) rather than a one-byte value.
        /// </summary>
        [DispIdAttribute(4)]
        public virtual extern bool DataInSource
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(4)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(4)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(5)]
        public virtual extern bool DataMatchesSource
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(5)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(5)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(6)]
        public virtual extern bool Dirty
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(6)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(6)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// Unsigned 32-bit identifier. It is read-only, so it can be read but not assigned through
        /// this class.
        /// </summary>
        [DispIdAttribute(7)]
        public virtual extern uint ID
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(7)]
            get;
        }
        
        [DispIdAttribute(8)]
        public virtual extern bool isSuppressed
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(8)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(8)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(9)]
        public virtual extern string Description
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(9)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(9)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Only a getter is declared, so callers cannot replace the collection object itself. The
        /// returned IAnsBSTRColl is an interface over the COM object's own strings.
        /// </summary>
        [DispIdAttribute(10)]
        public virtual extern global::Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl IsLockedBy
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(10)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        [DispIdAttribute(11)]
        public virtual extern global::Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl IsUsedBy
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(11)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Returns the owning ILibrary as an interface wrapper. Unlike the sections collection
        /// class, this class declares no setter for it.
        /// </summary>
        [DispIdAttribute(12)]
        public virtual extern ILibrary Library
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(12)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        [DispIdAttribute(13)]
        public virtual extern string NameInSource
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(13)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(13)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }
        
        [DispIdAttribute(14)]
        public virtual extern IBeamData Offset
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(14)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        [DispIdAttribute(15)]
        public virtual extern string Source
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(15)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(15)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-only state value typed as kEDAObjectState and marshaled as its underlying integer.
        /// </summary>
        [DispIdAttribute(16)]
        public virtual extern kEDAObjectState State
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(16)]
            get;
        }
        
        /// <summary>
        /// eBeamType is read and written as its integer value across the COM boundary.
        /// </summary>
        [DispIdAttribute(17)]
        public virtual extern eBeamType Type
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(17)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(17)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(18)]
        public virtual extern IBeamData Input
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(18)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        [DispIdAttribute(19)]
        public virtual extern IBeamData Nodes
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(19)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        [DispIdAttribute(20)]
        public virtual extern IBeamData Cells
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(20)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        [DispIdAttribute(21)]
        public virtual extern IBeamData Summary
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(21)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Struct marshaling packs pVarSys into a COM VARIANT, so any value convertible to a
        /// VARIANT can be passed. A value that cannot be converted fails during marshaling, before
        /// the call reaches the object. NodeId is passed as a 32-bit integer, and pDblColl is
        /// passed as an interface pointer.
        /// </summary>
        [DispIdAttribute(22)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void AddNode([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object pVarSys, [InAttribute()] int NodeId, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl pDblColl);
        
        /// <summary>
        /// The cell's values travel as an IAnsDoubleColl interface, and MatName travels as a BSTR.
        /// </summary>
        [DispIdAttribute(23)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void AddCell([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl pDblColl, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string MatName);
        
        /// <summary>
        /// The get_ prefix and the two parameters mark this as a parameterized COM property getter.
        /// C# has no named properties with parameters, so it is called as an ordinary method, for
        /// example `s.get_MelmedexRepresentation(id, sys)`. The result comes back as a BSTR
        /// converted to a managed string.
        /// </summary>
        [DispIdAttribute(24)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern string get_MelmedexRepresentation(int SecId, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object pVarSys);
        
        /// <summary>
        /// Takes a single BSTR and returns nothing, so callers get no indication of whether the
        /// value was already present.
        /// </summary>
        [DispIdAttribute(25)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void AddToIsLockedBy([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string pVal);
        
        [DispIdAttribute(26)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void AddToIsUsedBy([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string pVal);
        
        /// <summary>
        /// pVal is passed in as an interface pointer, and nothing is returned. Any effect shows up
        /// on the objects involved, not in a result.
        /// </summary>
        [DispIdAttribute(27)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Clone([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] IBeamSection pVal);
        
        /// <summary>
        /// Takes no arguments and returns nothing. Any mesh it builds has to be read back through
        /// other members.
        /// </summary>
        [DispIdAttribute(28)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void CreateMesh();
        
        /// <summary>
        /// The parameter type is IBeamSection, so this overloads Object.Equals rather than
        /// overriding it. The compiler picks this overload only when the argument's static type is
        /// IBeamSection. An argument typed as object goes to Object.Equals instead and never
        /// reaches the COM call.
        /// </summary>
        [DispIdAttribute(29)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool Equals([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] IBeamSection pOtherInterface);
        
        /// <summary>
        /// iUnitSystem is passed as a plain 32-bit integer with no enum type, so any int value
        /// compiles.
        /// </summary>
        [DispIdAttribute(30)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern string getBSTRRepresentation([InAttribute()] int iUnitSystem);
        
        /// <summary>
        /// vXML is marshaled as a VARIANT, like pVarSys, so its managed type is not fixed by the
        /// signature.
        /// </summary>
        [DispIdAttribute(31)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ReadMatML([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object vXML);
        
        [DispIdAttribute(32)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Refresh();
        
        /// <summary>
        /// The parameter name is meaningless but harmless for callers. Positional calls are
        /// unaffected, while named-argument calls would have to use `_BIDL_NAME_0000`.
        /// </summary>
        [DispIdAttribute(33)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveFromIsLockedBy([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string _BIDL_NAME_0000);
        
        [DispIdAttribute(34)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveFromIsUsedBy([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string _BIDL_NAME_0000);
        
        [DispIdAttribute(35)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void WriteMatML([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object vXML);
        
        /// <summary>
        /// Takes an IWBStringTable as an interface pointer and returns nothing.
        /// </summary>
        [DispIdAttribute(36)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void InitializeEnumLocaleStrings([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] IWBStringTable pVal);
        
        [DispIdAttribute(37)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void CreateSummaryFromMesh();
        
        /// <summary>
        /// This read-write flag sits at DispId 38, after the methods, so its dispatch number does
        /// not follow its position among the other properties.
        /// </summary>
        [DispIdAttribute(38)]
        public virtual extern bool GenerateMesh
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(38)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(38)]
            [param: InAttribute()]
            set;
        }
    }
}
