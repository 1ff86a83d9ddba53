/*
 * Declares the managed view of a dual COM interface so .NET code can drive an engineering-model
 * object that lives outside the runtime. Every member has no managed body: the runtime turns each
 * call into a COM call on the wrapped object and marshals arguments and results as the attributes
 * say. Strings cross as BSTRs, most object results come back as IDispatch wrapped in a runtime
 * callable wrapper, and progress callbacks and collections cross as typed interface pointers. No
 * member sets PreserveSig, so a failing HRESULT from the COM side is thrown as a managed exception
 * and each declared return type is the call's out value.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with this Guid means the runtime never creates this type itself. Casting a COM
    /// wrapper to it issues QueryInterface for this IID, and a refused query surfaces as
    /// InvalidCastException. Changing the Guid breaks that match for every existing object.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("9fa3ff11-6a7c-2d73-bd8e-bdd3ff49ab7b")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSEngineeringModelAuto {

        /// <summary>
        /// Read/write string. The getter frees the returned BSTR after copying it into a managed
        /// string. The setter passes a BSTR the marshaller allocates and frees once the call
        /// returns. A null managed string crosses as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name {
            // InternalCall on each accessor leaves it without a managed body, so the runtime
            // routes it to the matching vtable slot. This getter sits in the first slot after the
            // IDispatch methods.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;

            // The setter has only In, so the COM side receives a BSTR it does not own. It must
            // copy the text to keep it, because the marshaller releases the buffer right after the
            // call.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-only: with no setter declared, assigning ID from C# does not compile. The value
        /// crosses as a 32-bit integer with no conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int ID {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }

        /// <summary>
        /// Read-only 32-bit integer. C# is case-sensitive, so the name Class does not collide with
        /// the class keyword and needs no escaping.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        int Class {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }

        /// <summary>
        /// Marshalled as IDispatch and surfaced as object. A non-null result is a runtime callable
        /// wrapper that callers cast to a specific interface, which triggers QueryInterface. A null
        /// pointer from the COM side arrives as null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        object Parent {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
        }

        /// <summary>
        /// Typed only as object, like Parent. Whatever collection interface the result supports
        /// must be reached by casting or by late binding, so misuse shows up at run time rather
        /// than at compile time.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        object Children {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            get;
        }

        /// <summary>
        /// Another IDispatch result surfaced as object. Each wrapper keeps a COM reference alive
        /// until it is collected or released with Marshal.ReleaseComObject, which matters when a
        /// caller reads this property repeatedly in a loop.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        object Parameters {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            get;
        }

        /// <summary>
        /// The enum crosses as its underlying integer with no range check. A number the COM side
        /// returns that matches no named member still arrives as that numeric enum value, so switch
        /// statements over State need a default branch.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
        }
        
        /// <summary>
        /// Takes no arguments and returns an IDispatch pointer as object. Nothing in this
        /// declaration ties the result to Comments, so callers should rely only on the returned
        /// object, not on its appearing elsewhere.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        object AddComment();

        /// <summary>
        /// DispId 11 sits between the DispIds of AddComment and AddFigure. Only late-bound callers
        /// use that number, while managed calls go through this property's declared slot position.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        object Comments {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            get;
        }

        /// <summary>
        /// Same shape as AddComment: no arguments and an IDispatch result returned as object, which
        /// must be cast before typed use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        object AddFigure();

        [System.Runtime.InteropServices.DispIdAttribute(13)]
        object Figures {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            get;
        }

        /// <summary>
        /// ParameterSet carries DispId 8 but is declared after the members with DispIds 10 to 13.
        /// Its vtable slot follows its declared position, not its DispId, so the out-of-order
        /// numbering is harmless as long as nobody moves the declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        object ParameterSet {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            get;
        }

        /// <summary>
        /// Read-only IDispatch result. Like the other collection-style properties, its element type
        /// is not expressed here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        object Images {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            get;
        }

        /// <summary>
        /// Returns the new object through IDispatch as object. Failures arrive as exceptions rather
        /// than as a null result, because the signature does not preserve the HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        object AddImage();

        /// <summary>
        /// Declared as a plain method rather than an indexed property, so C# callers write
        /// get_Tag(i) and set_Tag(i, v). The index is a uint, which matches TagCount's type, so a
        /// loop bound by TagCount needs no cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        string get_Tag([System.Runtime.InteropServices.In()] uint index);

        /// <summary>
        /// Shares DispId 10006 with get_Tag, so a late-bound caller sees one dispatch member and
        /// tells the read and write apart by invoke kind. Managed callers still use two separate
        /// vtable slots in this declared order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        void set_Tag([System.Runtime.InteropServices.In()] uint index, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Adds a tag passed as an In BSTR. Whether a duplicate or null string is accepted is
        /// decided by the COM object, and any rejection surfaces as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10003)]
        void AddTag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Takes the tag text itself, not an index, so callers that hold an index must read it with
        /// get_Tag first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10004)]
        void RemoveTag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// Returns bool. COM interface calls marshal bool as a 2-byte VARIANT_BOOL by default, and
        /// the marshaller maps any nonzero value to true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10005)]
        bool get_IsTagInUse([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// Read-only unsigned count. For example, a value of 3 gives a loop of uint i from 0 while
        /// i is less than 3 with no conversions. Casting it to int would only matter if the count
        /// exceeded int.MaxValue.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10002)]
        uint TagCount {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10002)]
            get;
        }

        /// <summary>
        /// The only member with no DispIdAttribute, so late-bound callers have no fixed number
        /// declared here, while managed calls reach it by its slot. The argument goes in as
        /// IDispatch, so the object passed must support IDispatch, and a null reference crosses as
        /// a null pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddEngineeringConnection([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piSelectMgr);

        /// <summary>
        /// Read/write double. Doubles are blittable, so both accessors copy 8 bytes with no
        /// conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        double ScaffoldConstantSize {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Same double marshalling as ScaffoldConstantSize. This interface enforces no range, so
        /// any validation happens inside the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        double ScaffoldAbsoluteDistanceTol {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// The progress argument is marshalled as the IAnsProgress interface pointer. A managed
        /// object implementing that interface is handed over through a COM callable wrapper, so the
        /// COM side can call back into managed code during the operation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        void DeleteMesh([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piAnsProgress);

        /// <summary>
        /// Read/write 32-bit integer. Which values are meaningful is not expressed by the type, so
        /// callers pass raw numbers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        int GenerateMeshType {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(30)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(30)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Takes the same IAnsProgress argument shape as DeleteMesh and returns nothing. Failures
        /// surface only as exceptions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        void ImportCADModel([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piAnsProgress);

        /// <summary>
        /// Read-only integer. Nodes and Elements below it have no setters, so they can be queried
        /// but not assigned from managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        int Nodes {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(37)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(38)]
        int Elements {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(38)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(39)]
        double ScaffoldConnectionSize {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(39)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(39)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read/write string with BStr on both accessors. The setter's BSTR is freed after the
        /// call, the same ownership rule as Name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        string MergeFacesBySelection {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(45)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(45)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// ThinFaceWidth (DispId 44) is declared before MeshMetric (43) and after
        /// MergeFacesBySelection (45). Slot order follows declaration, so these numbers may stay
        /// out of sequence, but the declarations must not be reordered.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        double ThinFaceWidth {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(44)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(44)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read/write integer, followed by four read-only doubles with DispIds 46 to 49. None of
        /// those four has a setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        int MeshMetric {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(43)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(43)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read-only double. Its value is computed or stored by the COM object, and nothing here
        /// defines when it is refreshed relative to MeshMetric changes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        double MeshMetricMin {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(46)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(47)]
        double MeshMetricMax {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(47)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(48)]
        double MeshMetricAverage {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(48)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(49)]
        double MeshMetricSTDV {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(49)]
            get;
        }
        
        /// <summary>
        /// Parameterless void call. Its only observable results through this interface are side
        /// effects on the COM object and a thrown exception on a failing HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        void CommitPrimeMesh();

        /// <summary>
        /// Passes a raw integer. GetTool (DispId 102) returns an int and ToolName returns a string,
        /// but this declaration does not tie those values to the one passed here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        void ChangeTool([System.Runtime.InteropServices.In()] int val);

        /// <summary>
        /// The parameter carries no In attribute, but an interface parameter without ref or out
        /// already marshals in only, so it passes an IAnsProgress pointer the same way as
        /// DeleteMesh.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        void ToolComplete([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piAnsProgress);

        /// <summary>
        /// Read-only string returned as a BSTR that the marshaller frees after building the managed
        /// string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        string ToolName {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(56)]
            get;
        }

        /// <summary>
        /// Read/write double. UseSharpAngle (DispId 74) is a separate bool property, and nothing in
        /// this declaration makes setting one change the other.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        double SharpAngle {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(57)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(57)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(58)]
        double PinchFacesTol {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(58)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(58)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read/write bool, marshalled as VARIANT_BOOL. True crosses as -1 and false as 0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        bool UseCurvature {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(62)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(62)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(63)]
        double CurvatureMinSize {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(63)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(63)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(64)]
        double CurvatureAngle {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(64)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(64)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(65)]
        bool UseProximity {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(65)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(65)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(66)]
        double ProximityMinSize {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(66)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(66)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read/write 32-bit integer. Negative values are not blocked by the type, so any checking
        /// happens inside the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(67)]
        int ProximityNumCellsGap {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(67)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(67)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Integer property. Any bit or option meaning of its values is not defined here, so
        /// callers pass the raw number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(68)]
        int ProximitySources {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(68)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(68)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read/write double with the same plain 8-byte marshalling as the other double properties.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(69)]
        double GrowthRate {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(69)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(69)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(73)]
        double CoplanarAngleTol {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(73)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(73)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// The bool properties UseSharpAngle, UsePinchFaces and UseRemoveThinFaces each have their
        /// own DispId and vtable slots. Each is read and written independently of the related
        /// double settings above.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(74)]
        bool UseSharpAngle {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(74)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(74)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(75)]
        bool UsePinchFaces {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(75)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(75)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(76)]
        bool UseRemoveThinFaces {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(76)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(76)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Parameterless void. Any findings stay inside the COM object, because nothing is returned
        /// here. The two Diagnose methods and the two Show methods that follow have the same shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(77)]
        void DiagnoseUnconnectedEdges();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(78)]
        void DiagnoseOverlappingBeams();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(79)]
        void DiagnoseOverlappingFaces();

        /// <summary>
        /// DispId 98 breaks the local numbering, and ShowShortEdges uses 125. Only late binding
        /// sees these numbers, so their order does not affect managed calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(98)]
        void ShowUnmeshedFaces();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(125)]
        void ShowShortEdges();

        /// <summary>
        /// Both results are out bools, so callers need not initialize them, and each comes back as
        /// a VARIANT_BOOL converted to bool. Example: CanShowProtectedEntities(out var p, out var
        /// u) sets both before the call returns. If it throws, neither may be relied on.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(80)]
        void CanShowProtectedEntities(out bool canProtect, out bool canUnprotect);

        /// <summary>
        /// ProtectEntities and UnprotectEntities take no arguments. The declaration does not
        /// require the CanShowProtectedEntities check to run first, so calling them directly only
        /// reports failure through an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(81)]
        void ProtectEntities();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(82)]
        void UnprotectEntities();

        /// <summary>
        /// Undo and Redo are parameterless voids. How many steps exist is not exposed, so failure
        /// at an empty history, if any, appears only as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(83)]
        void Undo();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(84)]
        void Redo();

        /// <summary>
        /// The count is a uint, but every worksheet accessor below takes an int index. Callers
        /// cast, for example (int)count when count is 5, which is exact for any count up to
        /// int.MaxValue.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(85)]
        uint EngrModelWorksheetNumEntries {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(85)]
            get;
        }

        /// <summary>
        /// The three string getters with DispIds 86 to 88 take the same int index and return BSTRs
        /// freed after conversion. An out-of-range index is reported by the COM side as an
        /// exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(86)]
        string get_EngrModelWorksheetTypeStr([System.Runtime.InteropServices.In()] int index);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(87)]
        string get_EngrModelWorksheetScopeStr([System.Runtime.InteropServices.In()] int index);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(88)]
        string get_EngrModelWorksheetParamStr([System.Runtime.InteropServices.In()] int index);

        /// <summary>
        /// get_EngrModelWorksheetActive and set_EngrModelWorksheetActive share DispId 89, forming
        /// one dispatch property, while managed code calls them as two methods with their own
        /// vtable slots.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(89)]
        bool get_EngrModelWorksheetActive([System.Runtime.InteropServices.In()] int index);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(89)]
        void set_EngrModelWorksheetActive([System.Runtime.InteropServices.In()] int index, [System.Runtime.InteropServices.In()] bool val);

        /// <summary>
        /// Deletes by index. Whether later entries move down is decided by the COM object, so a
        /// loop that deletes should re-read EngrModelWorksheetNumEntries rather than reuse a cached
        /// count.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(90)]
        void EngrModelWorksheetDeleteEntry([System.Runtime.InteropServices.In()] int index);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(91)]
        void EngrModelWorksheetEditEntry([System.Runtime.InteropServices.In()] int index);

        /// <summary>
        /// Each Can check (DispIds 92, 94, 96) is paired by index with the action after it (93, 95,
        /// 97). The pairing is a calling convention only, since nothing here stops an action from
        /// being called without its check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(92)]
        bool get_EngrModelWorksheetCanAddScope([System.Runtime.InteropServices.In()] int index);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(93)]
        void EngrModelWorksheetAddSelectionToScope([System.Runtime.InteropServices.In()] int index);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(94)]
        bool get_EngrModelWorksheetCanRemoveScope([System.Runtime.InteropServices.In()] int index);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(95)]
        void EngrModelWorksheetRemoveSelectionFromScope([System.Runtime.InteropServices.In()] int index);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(96)]
        bool get_EngrModelWorksheetCanReplaceScope([System.Runtime.InteropServices.In()] int index);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(97)]
        void EngrModelWorksheetReplaceScopeWithSelection([System.Runtime.InteropServices.In()] int index);

        /// <summary>
        /// Returns a VARIANT_BOOL converted to bool. It takes no arguments, so its answer depends
        /// entirely on the COM object's current state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(99)]
        bool HasUnmeshedFacesOrBeams();

        /// <summary>
        /// Returns a BSTR built by the COM side. An empty or null BSTR arrives as an empty or null
        /// managed string accordingly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        string GetInfoStringOfSelected();

        /// <summary>
        /// Takes the same kind of int index as the worksheet methods. The declaration does not say
        /// whether the two index spaces match.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        void SelectControlScope([System.Runtime.InteropServices.In()] int index);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        int GetTool();

        /// <summary>
        /// Marshalled as IUnknown rather than IDispatch, so late binding through dynamic may not
        /// work on the result. Callers cast it to a ComImport interface, which issues
        /// QueryInterface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        object WBPrimeMesh {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            [System.Runtime.InteropServices.DispIdAttribute(103)]
            get;
        }

        /// <summary>
        /// Read/write int, while NumberOfDivisions is a separate read/write int and ByLocation is a
        /// read-only bool. Their DispIds (104 to 106) are declared out of numeric order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(106)]
        int SplitEdgeOption {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(106)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(106)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(104)]
        int NumberOfDivisions {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(104)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(104)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(105)]
        bool ByLocation {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(105)]
            get;
        }

        /// <summary>
        /// Parameterless void. Failures surface as exceptions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(107)]
        void RefreshGraphicsAfterResume();

        /// <summary>
        /// CheckMeshQuality is a bool and ErrorLimits an int, both read/write, using the standard
        /// VARIANT_BOOL and 32-bit marshalling.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(108)]
        bool CheckMeshQuality {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(108)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(108)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(109)]
        int ErrorLimits {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(109)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(109)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Returns bool with no arguments. ShouldShowDeleteMeshButton at the end of the interface
        /// has the same shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        bool ShouldHideGenerateButton();

        /// <summary>
        /// Index-taking getter with no matching setter. The index is an int, unlike get_Tag's uint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(111)]
        int get_ControlType([System.Runtime.InteropServices.In()] int idx);

        /// <summary>
        /// Returns a typed IAnsUINTColl interface pointer rather than IDispatch, so the result can
        /// be used as that interface without a further cast. A null pointer arrives as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(112)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetPrototypeIdsOfSelectedZonelets();

        [System.Runtime.InteropServices.DispIdAttribute(113)]
        bool UseMultipleConnectionSteps {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(113)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(113)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read/write string marshalled as BSTR both ways. Any list format inside the string is
        /// defined by the COM object, not by this declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(114)]
        string EngrModelAbsoluteTolList {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(114)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(114)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// PerformIntersection and SplitFaceOnConnection are independent read/write bools, each
        /// with its own pair of vtable slots.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(115)]
        bool PerformIntersection {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(115)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(115)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(116)]
        bool SplitFaceOnConnection {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(116)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(116)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(117)]
        double FeatureAngle {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(117)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(117)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// The three Selected collections (DispIds 118 to 120) are separate reads, each returning
        /// its own IAnsUINTColl wrapper. Reading them at different times may reflect different
        /// selections if the selection changes in between.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(118)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl SelectedZoneletIds {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(118)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(119)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl SelectedPartIds {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(119)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(120)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl SelectedZoneletTypes {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(120)]
            get;
        }
        
        /// <summary>
        /// Takes three ints passed by value, in the order zoneletId, partId, zoneletType. Swapping
        /// them compiles, because all three have the same type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(121)]
        void SelectZonelet([System.Runtime.InteropServices.In()] int zoneletId, [System.Runtime.InteropServices.In()] int partId, [System.Runtime.InteropServices.In()] int zoneletType);

        /// <summary>
        /// Parameterless void. Any work it does on the current selection happens on the COM side,
        /// and failure surfaces as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(122)]
        void ExecuteOperationOnSelection();

        /// <summary>
        /// Read/write int. The value is passed through unchanged, with no check of its range here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(123)]
        int SplitFaceOption {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(123)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(123)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Last member, so it holds the final vtable slot. New members appended after it leave
        /// every existing slot in place, while anything inserted earlier shifts the slots after it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(124)]
        bool ShouldShowDeleteMeshButton();
    }
}
