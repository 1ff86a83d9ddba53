/*
 * Gives managed code a creatable wrapper for one COM component class. Because of ComImport with
 * the given Guid, `new _DSComponentAutoClass()` asks COM to create the object registered under
 * that class id. Every member is extern with InternalCall and has no managed body, so the runtime
 * forwards each call to the matching member of IDSComponentAuto on that COM object. Strings cross
 * as BSTRs, most object-typed values as IDispatch pointers and two results as VARIANTs, so callers
 * cast or unbox what comes back. Indexed COM properties appear as get_/set_ method pairs that
 * share one DispId, and the class declares no fields of its own.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// FCanCreate marks the coclass as creatable. ClassInterfaceType.None stops a separate class
    /// interface from being generated, so IDSComponentAuto is the interface this class exposes.
    /// Construction throws a COMException if nothing is registered under the Guid. Each instance
    /// holds a runtime callable wrapper that keeps a COM reference until it is collected or
    /// released with Marshal.ReleaseComObject. A failed HRESULT from any member below surfaces as
    /// an exception rather than a return code.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("0881F5FB-85AE-4529-B739-D121928BC8AC")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _DSComponentAutoClass : Melmedex.Common.Interop.DSObjectsAuto.IDSComponentAuto
    {
        /// <summary>
        /// Read-write string property. The getter's BSTR result is copied into a managed string.
        /// The setter builds a BSTR from the value for the length of the call, and a null string
        /// crosses as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern string Name
        {
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Has a getter only, so assigning ID does not compile; the value can change only inside
        /// the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern int ID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            get;
        }
        
        /// <summary>
        /// Class is a plain int here, not a type, and has no setter. The meaning of its numbers is
        /// kept by the COM object and is not listed in this class.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern int Class
        {
            [System.Runtime.InteropServices.DispId(3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The IDispatch pointer arrives typed as object. Casting it to a COM interface triggers a
        /// QueryInterface and throws InvalidCastException if the object does not support that
        /// interface. Using dynamic instead makes calls late-bound through the object's dispatch
        /// ids.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern object Parent
        {
            [System.Runtime.InteropServices.DispId(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Same IDispatch-to-object marshaling as Parent, so the result needs a cast or dynamic
        /// before its members can be used.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern object Children
        {
            [System.Runtime.InteropServices.DispId(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only IDispatch result. ParameterSet (id 8) is a separate read-only IDispatch
        /// property, and this class does not show how the two objects relate.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        public virtual extern object Parameters
        {
            [System.Runtime.InteropServices.DispId(6)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The enum from DSObjectTypes crosses as its underlying integer. A value outside the
        /// enum's named members still arrives unchanged and is not rejected by the marshaler.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [System.Runtime.InteropServices.DispId(7)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only IDispatch result. Comments are added through AddComment (id 30), not through
        /// this property.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern object Comments
        {
            [System.Runtime.InteropServices.DispId(10)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Write-only property: it has a setter and no getter, so reading GeometrySelection does
        /// not compile. The current selection can be read as text through GeometrySelectionString
        /// (id 17). The assigned object is passed as an IDispatch pointer, and a managed object is
        /// exposed through a COM-callable wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern object GeometrySelection
        {
            [System.Runtime.InteropServices.DispId(11)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        /// <summary>
        /// Declared between ids 11 and 12 although its own id is 16. Late-bound callers find
        /// members by id, not by position in this class.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16)]
        public virtual extern bool ImportedFromCAD
        {
            // There is no setter. SetWasImportedFromCAD (id 45) is the one member here whose name
            // refers to setting this flag.
            [System.Runtime.InteropServices.DispId(16)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Int count. NumInSelectionString (id 76) gives a string form, and the class does not show
        /// how the two are formatted relative to each other.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        public virtual extern int NumInSelection
        {
            [System.Runtime.InteropServices.DispId(12)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only int. NumHiddenItems (id 14) follows the same pattern, and neither can be set
        /// from managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        public virtual extern int NumSuppressedItems
        {
            [System.Runtime.InteropServices.DispId(13)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispId(14)]
        public virtual extern int NumHiddenItems
        {
            [System.Runtime.InteropServices.DispId(14)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only enum from DSObjectTypes. ScopeBasedType (id 78) is a different enum type, so
        /// the compiler keeps the two from being mixed up.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSScopingType ScopedType
        {
            [System.Runtime.InteropServices.DispId(15)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Takes no arguments and returns an IDispatch object typed as object. The caller casts it
        /// before use.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object AddComment();
        
        /// <summary>
        /// Returns IDispatch typed as object. Despite the plural name, the shape of the result is
        /// fixed by the COM object, not by this signature.
        /// </summary>
        [System.Runtime.InteropServices.DispId(31)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetAllSelectedPrototypes();
        
        /// <summary>
        /// Same calling pattern as AddComment and AddImage: no arguments, an IDispatch result, and
        /// a cast needed before use. Figures (id 41) is the read-only property for figures.
        /// </summary>
        [System.Runtime.InteropServices.DispId(32)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object AddFigure();
        
        /// <summary>
        /// Takes and returns nothing, so any effect can be seen only by reading properties
        /// afterwards. A failure comes back as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispId(40)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FixName();
        
        [System.Runtime.InteropServices.DispId(41)]
        public virtual extern object Figures
        {
            [System.Runtime.InteropServices.DispId(41)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// MarshalAs Struct means the result is a VARIANT. It is unpacked into whatever boxed value
        /// it holds, and an empty VARIANT becomes null. The caller checks the runtime type before
        /// using it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(42)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object get_NodeForPart(int partIndex, int index);
        
        /// <summary>
        /// The count also arrives as a VARIANT, so a direct (int) cast fails if it holds another
        /// numeric type. For example, a boxed short with value 12 throws on (int)obj but gives 12
        /// through Convert.ToInt32(obj).
        /// </summary>
        [System.Runtime.InteropServices.DispId(43)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object get_NodeCountForPart(int partIndex);
        
        /// <summary>
        /// Takes an int index and returns a BSTR copied into a managed string. No range check
        /// happens on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(44)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string GetUnsuppressedPartTopoPair([System.Runtime.InteropServices.InAttribute()] int referenceIndex);
        
        /// <summary>
        /// Parameterless and void, so callers confirm its effect by reading ImportedFromCAD (id 16)
        /// or ImportedFromCADString (id 75) afterwards.
        /// </summary>
        [System.Runtime.InteropServices.DispId(45)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetWasImportedFromCAD();
        
        /// <summary>
        /// Id 8 sits apart from Parameters (id 6). Both return IDispatch typed as object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern object ParameterSet
        {
            [System.Runtime.InteropServices.DispId(8)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Maps one int index to another int. The argument goes to the COM object unchecked.
        /// </summary>
        [System.Runtime.InteropServices.DispId(46)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetUnsuppressedRef([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Read-only IDispatch result. Images are added through AddImage (id 48).
        /// </summary>
        [System.Runtime.InteropServices.DispId(47)]
        public virtual extern object Images
        {
            [System.Runtime.InteropServices.DispId(47)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispId(48)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object AddImage();
        
        /// <summary>
        /// Read-only string form of the selection that can only be written, through
        /// GeometrySelection (id 11).
        /// </summary>
        [System.Runtime.InteropServices.DispId(17)]
        public virtual extern string GeometrySelectionString
        {
            [System.Runtime.InteropServices.DispId(17)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// bool in COM interop members crosses as VARIANT_BOOL by default, where true is -1 and
        /// false is 0. When reading, any nonzero value becomes true.
        /// </summary>
        [System.Runtime.InteropServices.DispId(18)]
        public virtual extern bool SendToSolver
        {
            [System.Runtime.InteropServices.DispId(18)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(18)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        /// <summary>
        /// Read-write bool with the same VARIANT_BOOL marshaling as SendToSolver.
        /// </summary>
        [System.Runtime.InteropServices.DispId(19)]
        public virtual extern bool Visible
        {
            [System.Runtime.InteropServices.DispId(19)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(19)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Unlike the other members it carries no DispId here. It returns the reference collection
        /// as a typed interface pointer, so no cast is needed before use. The int subset goes
        /// through unchanged, and vbIncludeSuppressed crosses as a VARIANT_BOOL.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsReferenceColl GetReferences(
            int subset,
            bool vbIncludeSuppressed);

        /// <summary>
        /// Read-write bool, marshaled as a VARIANT_BOOL like the other flags in this class.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        public virtual extern bool IncludePCInflation
        {
            [System.Runtime.InteropServices.DispId(20)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(20)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Void and parameterless. IsHiddenFacesObject (id 72) is the read-only flag whose name
        /// matches it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(49)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetHiddenFaces();
        
        /// <summary>
        /// Read-write enum from DSObjectTypes, passed as its underlying integer in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(50)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
        {
            [System.Runtime.InteropServices.DispId(50)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(50)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The criteria table is edited through AddCriteriaData, InsertCriteriaData (62),
        /// DeleteCriteriaData and DuplicateCriteriaData (73), and read or changed row by row
        /// through the indexed get_/set_ pairs. NumCriteriaEntries (60) reports its size. Indexes
        /// are plain ints with no managed range check. An index the COM object rejects with a
        /// failure HRESULT throws.
        /// </summary>
        [System.Runtime.InteropServices.DispId(51)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddCriteriaData();
        
        [System.Runtime.InteropServices.DispId(52)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DeleteCriteriaData(int index);
        
        /// <summary>
        /// Takes a source and a target index, in that order. Both are ints passed straight through,
        /// and id 73 is out of sequence with the neighbouring criteria members.
        /// </summary>
        [System.Runtime.InteropServices.DispId(73)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DuplicateCriteriaData(int fromIndex, int toIndex);
        
        /// <summary>
        /// Read-write bool with VARIANT_BOOL marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        public virtual extern bool WorksheetMeshing
        {
            [System.Runtime.InteropServices.DispId(21)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(21)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Shares id 53 with set_Action, so the two are the get and put halves of one indexed COM
        /// property. C# has no named indexed properties, so the pair shows up as two methods, and
        /// late-bound code reaches both through id 53.
        /// </summary>
        [System.Runtime.InteropServices.DispId(53)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DS_NSAction get_Action([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Put half of id 53. The index comes first and the new value last, matching the usual COM
        /// order of an indexed property put.
        /// </summary>
        [System.Runtime.InteropServices.DispId(53)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Action(
                [System.Runtime.InteropServices.InAttribute()] int index, 
                [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DS_NSAction newVal);
        
        /// <summary>
        /// Get half of indexed property 54. Like get_Action, it reads one row of the criteria table
        /// by int index.
        /// </summary>
        [System.Runtime.InteropServices.DispId(54)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DS_NSGeometryType get_GeometryType([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Put half of id 54. Because the value has its own enum type, passing a DS_NSAction here
        /// does not compile.
        /// </summary>
        [System.Runtime.InteropServices.DispId(54)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_GeometryType(
                [System.Runtime.InteropServices.InAttribute()] int index, 
                [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DS_NSGeometryType newVal);
        
        /// <summary>
        /// Get half of indexed property 55, returning the criterion enum for one row.
        /// </summary>
        [System.Runtime.InteropServices.DispId(55)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DS_NSCriterion get_Criterion([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Put half of id 55. The setters for ids 53 to 59 all take the index first and the value
        /// second.
        /// </summary>
        [System.Runtime.InteropServices.DispId(55)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Criterion(
                [System.Runtime.InteropServices.InAttribute()] int index, 
                [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DS_NSCriterion newVal);
        
        /// <summary>
        /// Get half of indexed property 56, returning the operator enum for the row.
        /// </summary>
        [System.Runtime.InteropServices.DispId(56)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DS_NSOperator get_Operator([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Put half of id 56. The enum value crosses as its underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(56)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Operator(
                [System.Runtime.InteropServices.InAttribute()] int index, 
                [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DS_NSOperator newVal);
        
        /// <summary>
        /// Get half of indexed property 57, returning a double for the row. get_StringValue (id 66)
        /// is a separate string value for a row.
        /// </summary>
        [System.Runtime.InteropServices.DispId(57)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_Value([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Put half of id 57. A double crosses unchanged with no conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispId(57)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Value(
                [System.Runtime.InteropServices.InAttribute()] int index, 
                [System.Runtime.InteropServices.InAttribute()] double newVal);
        
        /// <summary>
        /// Get half of indexed property 58, a double per row.
        /// </summary>
        [System.Runtime.InteropServices.DispId(58)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_LowerBound([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Put half of id 58. No managed check compares it with the upper bound set through
        /// set_UpperBound.
        /// </summary>
        [System.Runtime.InteropServices.DispId(58)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_LowerBound(
                [System.Runtime.InteropServices.InAttribute()] int index, 
                [System.Runtime.InteropServices.InAttribute()] double newVal);
        
        /// <summary>
        /// Get half of indexed property 59, a double per row.
        /// </summary>
        [System.Runtime.InteropServices.DispId(59)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_UpperBound([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Put half of id 59, taking the row index first and the bound second.
        /// </summary>
        [System.Runtime.InteropServices.DispId(59)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_UpperBound(
                [System.Runtime.InteropServices.InAttribute()] int index, 
                [System.Runtime.InteropServices.InAttribute()] double newVal);
        
        /// <summary>
        /// Read-only int. It is a separate member from Count (id 93), and this class does not show
        /// whether the two agree.
        /// </summary>
        [System.Runtime.InteropServices.DispId(60)]
        public virtual extern int NumCriteriaEntries
        {
            [System.Runtime.InteropServices.DispId(60)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Takes no arguments and returns nothing, so it works only on state already held by the
        /// COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(61)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GenerateFromCriteria();
        
        /// <summary>
        /// Takes one int index, unlike AddCriteriaData, which takes none. Where the new row lands
        /// for a given index is decided by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(62)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void InsertCriteriaData(int index);
        
        /// <summary>
        /// Get-only and has no set_ partner under id 63. It returns a unit category enum for one
        /// criteria row.
        /// </summary>
        [System.Runtime.InteropServices.DispId(63)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.WBUnitTypes.WBUnitCategoryType get_UnitTypeForCriteriaData([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// The criteria enum comes first, then an object sent as an IDispatch pointer. Passing null
        /// sends a null pointer, and a managed object is exposed through a COM-callable wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispId(64)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetCriteriaFromSelectionMgr(
                [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DS_NSMultiCriterion criteriaType, 
                [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piSelectMgr);
        
        /// <summary>
        /// Get half of indexed property 65, returning a uint, so a value held in an int needs a
        /// cast before it is compared or assigned.
        /// </summary>
        [System.Runtime.InteropServices.DispId(65)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern uint get_CoordinateSystemSelection([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Put half of id 65. The int index and the uint value have different types, so the
        /// arguments cannot be swapped by mistake without a cast.
        /// </summary>
        [System.Runtime.InteropServices.DispId(65)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_CoordinateSystemSelection(
                [System.Runtime.InteropServices.InAttribute()] int index, 
                [System.Runtime.InteropServices.InAttribute()] uint newVal);
        
        /// <summary>
        /// Get half of indexed property 66. The BSTR result is copied into a managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispId(66)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_StringValue([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Put half of id 66. A BSTR is built from newVal for the call, and a null string crosses
        /// as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(66)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_StringValue(
                [System.Runtime.InteropServices.InAttribute()] int index, 
                [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// Read-only bool. ElementScoping (id 89) and WireScoping (id 99) are the matching flags
        /// for other scoping kinds.
        /// </summary>
        [System.Runtime.InteropServices.DispId(67)]
        public virtual extern bool NodeScoping
        {
            [System.Runtime.InteropServices.DispId(67)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Hidden from editor completion. pCount is passed by reference, so its value can change
        /// across the call. pIds is a raw pointer passed by value, so anything written there lands
        /// in memory the caller already owns and must allocate and free itself.
        /// </summary>
        [System.Runtime.InteropServices.DispId(68)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void get_NodeScopingIds(
                [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int pCount, 
                [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr pIds);
        
        /// <summary>
        /// Read-write enum. ZeroTolerance, RelativeTolerance and AngularTolerance are separate
        /// read-write doubles next to it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(22)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSToleranceType ToleranceType
        {
            [System.Runtime.InteropServices.DispId(22)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(22)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        /// <summary>
        /// Read-write double, passed unchanged. No managed check rejects negative or NaN values.
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        public virtual extern double ZeroTolerance
        {
            [System.Runtime.InteropServices.DispId(23)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(23)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        /// <summary>
        /// Read-write double with the same pass-through behaviour as ZeroTolerance.
        /// </summary>
        [System.Runtime.InteropServices.DispId(24)]
        public virtual extern double RelativeTolerance
        {
            [System.Runtime.InteropServices.DispId(24)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(24)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Sends filePath as a BSTR and returns a BSTR copied into a managed string. The contents
        /// of the returned string are set by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(69)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string CreateTabbedFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string filePath);

        /// <summary>
        /// Same string-in, string-out marshaling as CreateTabbedFile, under its own id, 84.
        /// </summary>
        [System.Runtime.InteropServices.DispId(84)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string ExportNamedSelectionToCDBFile(
            [System.Runtime.InteropServices.InAttribute()] 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string filePath);

        /// <summary>
        /// Takes a uint id and gives back two independent results through out bools. Both are
        /// written on return, and each crosses as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispId(70)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CheckPrototypeScoped(
                [System.Runtime.InteropServices.InAttribute()] uint protoId, 
                out bool bScoped, 
                out bool bPlanar);

        /// <summary>
        /// Get half of indexed property 71, returning a per-row bool.
        /// </summary>
        [System.Runtime.InteropServices.DispId(71)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_CriterionActive([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Put half of id 71, taking the row index first and the flag second.
        /// </summary>
        [System.Runtime.InteropServices.DispId(71)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_CriterionActive(
                [System.Runtime.InteropServices.InAttribute()] int index, 
                [System.Runtime.InteropServices.InAttribute()] bool newVal);
        
        /// <summary>
        /// Read-only flag. SetHiddenFaces (id 49) is the parameterless call whose name matches it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(72)]
        public virtual extern bool IsHiddenFacesObject
        {
            [System.Runtime.InteropServices.DispId(72)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only string copied from a BSTR. There is no setter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(74)]
        public virtual extern string SolverName
        {
            [System.Runtime.InteropServices.DispId(74)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Tag members use ids from 10002 upward. Unlike the criteria members, the index here is a
        /// uint, the same type as TagCount, so a loop from 0 below TagCount needs no casts.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10006)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_Tag([System.Runtime.InteropServices.InAttribute()] uint index);

        /// <summary>
        /// Put half of id 10006. The uint index comes first, then the new BSTR value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10006)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag(
                [System.Runtime.InteropServices.InAttribute()] uint index, 
                [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Adds by value rather than by index, so no index bookkeeping is needed on the managed
        /// side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10003)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// Removes by string value. Its result is void, so nothing shown reports whether a tag was
        /// found.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10004)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// Uses the get_ prefix but has no set_ partner, and takes a string instead of an index. A
        /// bool result crosses as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10005)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// Read-only uint count that goes with the uint index of get_Tag and set_Tag.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10002)]
        public virtual extern uint TagCount
        {
            [System.Runtime.InteropServices.DispId(10002)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only string counterpart of the ImportedFromCAD bool (id 16).
        /// </summary>
        [System.Runtime.InteropServices.DispId(75)]
        public virtual extern string ImportedFromCADString
        {
            [System.Runtime.InteropServices.DispId(75)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only string counterpart of NumInSelection (id 12).
        /// </summary>
        [System.Runtime.InteropServices.DispId(76)]
        public virtual extern string NumInSelectionString
        {
            [System.Runtime.InteropServices.DispId(76)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only flag. SolutionInfoId (id 86) is a uint id whose name matches it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(77)]
        public virtual extern bool IsSolutionInfoChild
        {
            [System.Runtime.InteropServices.DispId(77)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only enum, a different type from ScopedType, so the two cannot be assigned to each
        /// other without a cast.
        /// </summary>
        [System.Runtime.InteropServices.DispId(78)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DS_NSScopeBasedType ScopeBasedType
        {
            [System.Runtime.InteropServices.DispId(78)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Takes a dispatch id as an int and returns an int, not the WBUnitCategoryType enum that
        /// get_UnitTypeForCriteriaData returns.
        /// </summary>
        [System.Runtime.InteropServices.DispId(81)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_UnitTypeByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);
        
        /// <summary>
        /// Same dispid argument as get_UnitTypeByDispid, but the result is a BSTR copied into a
        /// managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispId(82)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_UnitStringByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);
        
        /// <summary>
        /// Third member keyed by a dispid argument. It returns a parameter name as a managed
        /// string.
        /// </summary>
        [System.Runtime.InteropServices.DispId(83)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_ParamNameByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);
        
        /// <summary>
        /// Read-only double. Its unit is not stated in this class, and get_UnitStringByDispid is
        /// the member here that returns unit text for a dispid.
        /// </summary>
        [System.Runtime.InteropServices.DispId(79)]
        public virtual extern double LengthOfScopedEdges
        {
            [System.Runtime.InteropServices.DispId(79)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only double next to LengthOfScopedEdges and VolumeOfScopedBodies. None of the three
        /// can be set.
        /// </summary>
        [System.Runtime.InteropServices.DispId(80)]
        public virtual extern double AreaOfScopedFaces
        {
            [System.Runtime.InteropServices.DispId(80)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Id 87 is declared out of order between 80 and 85. Late-bound callers use the id, not the
        /// position.
        /// </summary>
        [System.Runtime.InteropServices.DispId(87)]
        public virtual extern double VolumeOfScopedBodies
        {
            [System.Runtime.InteropServices.DispId(87)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Sends one BSTR and one enum in a single call, so a whole batch of text arrives as one
        /// string rather than as indexed rows.
        /// </summary>
        [System.Runtime.InteropServices.DispId(85)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void WorksheetEntriesEnMasse(
                [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal, 
                [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSSelectNodesElementsByIdType pVal);
        
        /// <summary>
        /// Read-only uint, paired by name with the IsSolutionInfoChild flag.
        /// </summary>
        [System.Runtime.InteropServices.DispId(86)]
        public virtual extern uint SolutionInfoId
        {
            [System.Runtime.InteropServices.DispId(86)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Takes one string and four arguments of four distinct enum types. Putting them in the
        /// wrong order fails to compile instead of sending wrong values.
        /// </summary>
        [System.Runtime.InteropServices.DispId(88)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void WorksheetEntriesMeshMetric(
                [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal, 
                [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSActionType pVal1, 
                [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSSelectNodesElementsByIdType pVal2, 
                [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSCriterionType pVal3, 
                [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSOperationType pVal4);
        
        /// <summary>
        /// Read-only bool, the element counterpart of NodeScoping.
        /// </summary>
        [System.Runtime.InteropServices.DispId(89)]
        public virtual extern bool ElementScoping
        {
            [System.Runtime.InteropServices.DispId(89)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only IDispatch result typed as object, so it needs a cast or dynamic before use.
        /// </summary>
        [System.Runtime.InteropServices.DispId(90)]
        public virtual extern object FEScopingIds
        {
            [System.Runtime.InteropServices.DispId(90)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-write enum passed as its underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(25)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSComponentSendAsType SendAs
        {
            [System.Runtime.InteropServices.DispId(25)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(25)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write double, declared apart from the other tolerances because of its id, 26.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        public virtual extern double AngularTolerance
        {
            [System.Runtime.InteropServices.DispId(26)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(26)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        /// <summary>
        /// Protected is an int here, not a bool, so values other than 0 and 1 pass through
        /// unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(91)]
        public virtual extern int Protected
        {
            [System.Runtime.InteropServices.DispId(91)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(91)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Add, Count, Remove, RemoveAt, At and Find form a collection of
        /// IDSNamedSelectionCriterion objects. Criteria cross as typed interface pointers, so no
        /// cast is needed on either side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(92)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.DSObjectsAuto.IDSNamedSelectionCriterion pVal);
        
        /// <summary>
        /// Read-only count for the collection members. It is separate from NumCriteriaEntries.
        /// </summary>
        [System.Runtime.InteropServices.DispId(93)]
        public virtual extern int Count
        {
            [System.Runtime.InteropServices.DispId(93)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Removes by object and reports the result as a bool. RemoveAt does the same by int index.
        /// </summary>
        [System.Runtime.InteropServices.DispId(94)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool Remove([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.DSObjectsAuto.IDSNamedSelectionCriterion pVal);
        
        /// <summary>
        /// Int index passed unchecked. The bool result crosses as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispId(95)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool RemoveAt([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Returns the criterion at an int index as a typed interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(96)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.DSObjectsAuto.IDSNamedSelectionCriterion At([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Looks a criterion up by object and returns an int. The value used for a criterion that
        /// is not found is set by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(97)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Find([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.DSObjectsAuto.IDSNamedSelectionCriterion criterion);

        /// <summary>
        /// Read-only bool, the wire counterpart of NodeScoping and ElementScoping.
        /// </summary>
        [System.Runtime.InteropServices.DispId(99)]
        public virtual extern bool WireScoping
        {
            [System.Runtime.InteropServices.DispId(99)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-write bool with VARIANT_BOOL marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispId(100)]
        public virtual extern bool PreserveDuringSolve
        {
            [System.Runtime.InteropServices.DispId(100)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(100)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write int passed unchanged in both directions. No managed check limits its range.
        /// </summary>
        [System.Runtime.InteropServices.DispId(102)]
        public virtual extern int LSDynaUserId
        {
            [System.Runtime.InteropServices.DispId(102)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(102)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-only flag, paired by name with ExtraMeshId and ExtraMeshConfigId.
        /// </summary>
        [System.Runtime.InteropServices.DispId(103)]
        public virtual extern bool IsExtraMeshChild
        {
            [System.Runtime.InteropServices.DispId(103)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only uint. ExtraMeshConfigId (id 105) is a separate read-only uint beside it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(104)]
        public virtual extern uint ExtraMeshId
        {
            [System.Runtime.InteropServices.DispId(104)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispId(105)]
        public virtual extern uint ExtraMeshConfigId
        {
            [System.Runtime.InteropServices.DispId(105)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// One string and two enum arguments of different types, the same pattern as
        /// WorksheetEntriesMeshMetric without the action and operation enums.
        /// </summary>
        [System.Runtime.InteropServices.DispId(106)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void WorksheetEntriesMeshDiagnostics(
                [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal, 
                [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSSelectNodesElementsByIdType pVal1, 
                [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSCriterionType pVal2);
        
        /// <summary>
        /// Returns a typed IMeshGrouping interface pointer instead of IDispatch, so no cast is
        /// needed before use.
        /// </summary>
        [System.Runtime.InteropServices.DispId(107)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.HydraMesh.IMeshGrouping GetMeshGroupsMeshDiagnostics();
    }
}
#pragma warning restore 1591
