/*
 * Declares a managed wrapper class for a COM object, so managed code can read and set the object's
 * properties and invoke its operations as ordinary members. Each member is an extern InternalCall
 * stub with no managed body. The runtime sends each call through the COM interface the class
 * implements and marshals arguments and results as the attributes state. Object results come back
 * as IDispatch, IUnknown or typed interface pointers, and strings cross as BSTRs. No state is kept
 * on the managed side: every read is a fresh call into the COM object, and nothing here enforces
 * an order of calls.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport marks the class as defined in COM, so the members need no bodies and constructing
    /// the class asks COM to create the object identified by the Guid attribute's CLSID.
    /// TypeLibType value 2 is the FCanCreate flag, which marks the class as creatable.
    /// ClassInterfaceType.None means no class interface is generated, so COM callers reach the
    /// object only through IDSEngineeringModelAuto.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.GuidAttribute("156fd0b5-4069-4fb5-9b7d-26c0ebf60f45")]
    public class _DSEngineeringModelAutoClass : IDSEngineeringModelAuto
    {
        /// <summary>
        /// Read-write string at DISPID 1. The getter's BSTR result is turned into a managed string,
        /// and the setter passes the new value In only, so the COM side cannot write back into the
        /// caller's string. A null managed string crosses as a null BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Name
        {
            // InternalCall means the runtime supplies this body and forwards it to the COM
            // interface slot. The shared DISPID lets a dispatch client tell the get and set only
            // by invoke kind.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The In attribute fixes the value's direction as caller to COM only, and the BStr
            // marshalling matches the getter so a value read and written back keeps the same
            // representation.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-only int at DISPID 2. No setter is declared, so assigning it is a compile error
        /// rather than a runtime failure.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int ID
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }

        /// <summary>
        /// Read-only int whose meaning is decided by the COM object. This wrapper passes it through
        /// unchanged and maps it to no enum.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int Class
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }

        /// <summary>
        /// The IDispatch pointer arrives as a plain object. Callers must cast it to an interface
        /// the COM object supports, or use late binding, before they can use it, and a null pointer
        /// from COM arrives as null.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern object Parent
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Same IDispatch-as-object pattern as Parent. Each read is a new call, so holding the
        /// result does not keep it in step with later changes made through this object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern object Children
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Returns an IDispatch pointer as object, read fresh on each access. It is separate from
        /// ParameterSet at DISPID 8, and the two are not linked in this class.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern object Parameters
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// The state comes back as the eObjectState enum's underlying integer. Enum marshalling
        /// does no range check, so a value that the enum does not name can still arrive and should
        /// be handled by any switch over it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
        }

        /// <summary>
        /// Takes no input and returns an IDispatch pointer as object. Any link between this result
        /// and the Comments property at DISPID 11 is kept by the COM object, not by this wrapper.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddComment();

        /// <summary>
        /// Read-only IDispatch result as object. Cast it to the COM collection interface the server
        /// exposes before enumerating, since object alone gives no members.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern object Comments
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Same shape as AddComment: no arguments and an IDispatch result as object. Whether the
        /// result also appears in Figures depends entirely on the COM object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();

        /// <summary>
        /// Read-only IDispatch result, requested anew on each access, so two reads may yield two
        /// distinct wrappers for the same COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern object Figures
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(13)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Declared after DISPID 13, but its position in this class does not choose the COM slot.
        /// The call is bound through the matching member of the implemented interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern object ParameterSet
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(8)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Read-only IDispatch result as object. It follows the same cast-before-use rule as the
        /// other object-valued properties.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern object Images
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(14)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// No arguments, IDispatch result as object. A failing HRESULT from the COM side is raised
        /// as an exception, not returned as null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddImage();

        /// <summary>
        /// C# cannot declare a named indexed property, so the COM property at DISPID 10006 appears
        /// as get_Tag and set_Tag methods sharing one DISPID. The index is uint, the same type as
        /// TagCount, so a loop bounded by TagCount needs no cast, and with a count of 0 such a loop
        /// never calls this method.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10006)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_Tag([global::System.Runtime.InteropServices.In] uint index);

        /// <summary>
        /// Setter half of the indexed property at DISPID 10006. Both the index and the new string
        /// are In only. Indices out of range, and replacing a tag with one already present, are
        /// handled by the COM object, which reports failure as an exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10006)]
        public virtual extern void set_Tag([global::System.Runtime.InteropServices.In] uint index, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Passes one BSTR In. Whether a duplicate tag is refused, ignored or stored twice is
        /// decided by the COM object, since this stub only forwards the string.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10003)]
        public virtual extern void AddTag([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Forwards the string to remove. A string that matches no tag gets whatever result the COM
        /// object returns, and a failure HRESULT surfaces as an exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10004)]
        public virtual extern void RemoveTag([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// Method form of an indexed property keyed by string. The bool result uses the default COM
        /// marshalling for booleans, and the argument is not changed by the call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10005)]
        public virtual extern bool get_IsTagInUse([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// Read-only uint count. It is read on every access, so it reflects AddTag and RemoveTag
        /// calls made before the read, but a value cached by the caller does not.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10002)]
        public virtual extern uint TagCount
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(10002)]
            get;
        }

        /// <summary>
        /// The piSelectMgr argument is marshalled as an IDispatch pointer, so the caller must pass
        /// a COM object or a managed object the runtime can expose through IDispatch. The result
        /// comes back as IDispatch wrapped as object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddEngineeringConnection([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piSelectMgr);

        /// <summary>
        /// Read-write double. The setter forwards the value as given, and this class does no range
        /// checking, so a negative or NaN value reaches the COM object unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern double ScaffoldConstantSize
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(17)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(17)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-write double with the same pass-through behaviour as ScaffoldConstantSize. Any
        /// limits on the value are enforced only by the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(18)]
        public virtual extern double ScaffoldAbsoluteDistanceTol
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(18)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(18)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Takes an IAnsProgress interface pointer In only, so the caller creates and owns the
        /// progress object and it must implement that COM interface. The call returns nothing, and
        /// any failure comes back as an exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(28)]
        public virtual extern void DeleteMesh([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piAnsProgress);

        /// <summary>
        /// Read-write int. The allowed codes are defined by the COM object, and no enum or check
        /// constrains them here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(30)]
        public virtual extern int GenerateMeshType
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(30)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(30)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Takes the same IAnsProgress In argument as DeleteMesh and returns nothing. Any model
        /// data produced is not handed back through this call and must be read through other
        /// members.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(36)]
        public virtual extern void ImportCADModel([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piAnsProgress);

        /// <summary>
        /// Read-only int, fetched from the COM object on each access, so it can differ before and
        /// after mesh operations such as DeleteMesh.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(37)]
        public virtual extern int Nodes
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(37)]
            get;
        }

        /// <summary>
        /// Read-only int, read fresh like Nodes. Reading both gives two separate calls, not one
        /// consistent snapshot.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(38)]
        public virtual extern int Elements
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(38)]
            get;
        }

        /// <summary>
        /// Read-write double at DISPID 39, forwarded without checks like the other scaffold values.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(39)]
        public virtual extern double ScaffoldConnectionSize
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(39)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(39)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-write string marshalled as BSTR in both directions. Its format is whatever the COM
        /// object parses, and this wrapper does not validate it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(45)]
        public virtual extern string MergeFacesBySelection
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(45)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(45)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-write double passed straight through. No link to UseRemoveThinFaces is enforced
        /// here, so each must be set on its own.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(44)]
        public virtual extern double ThinFaceWidth
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(44)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(44)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-write int selecting a code the COM object interprets. The statistics below are
        /// separate read-only properties, so each read is its own call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(43)]
        public virtual extern int MeshMetric
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(43)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(43)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-only double. Because Min, Max, Average and STDV are four separate calls, reading
        /// them together gives a consistent set only if the COM object does not change in between.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(46)]
        public virtual extern double MeshMetricMin
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(46)]
            get;
        }

        /// <summary>
        /// Read-only double fetched on each access, with the same snapshot caveat as MeshMetricMin.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(47)]
        public virtual extern double MeshMetricMax
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(47)]
            get;
        }

        /// <summary>
        /// Read-only double, read independently of the other statistics properties.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(48)]
        public virtual extern double MeshMetricAverage
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(48)]
            get;
        }

        /// <summary>
        /// Read-only double, the last of the four statistics reads, with no shared snapshot with
        /// the others.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(49)]
        public virtual extern double MeshMetricSTDV
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(49)]
            get;
        }

        /// <summary>
        /// No arguments and no result, so success is shown only by the absence of an exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(53)]
        public virtual extern void CommitPrimeMesh();

        /// <summary>
        /// Takes one int In. The same int type is returned by GetTool at DISPID 102, so a value
        /// read there can be passed back here without conversion.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(54)]
        public virtual extern void ChangeTool([global::System.Runtime.InteropServices.In] int val);

        /// <summary>
        /// Takes an IAnsProgress pointer. No In attribute is written, but interface parameters
        /// default to In, so the progress object is only passed to the COM side.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(55)]
        public virtual extern void ToolComplete([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piAnsProgress);

        /// <summary>
        /// Read-only BSTR, read on each access, so it can change after a ChangeTool call without
        /// any notice to the caller.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(56)]
        public virtual extern string ToolName
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(56)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Read-write double. It is independent of the UseSharpAngle flag at DISPID 74 in this
        /// class, so setting the angle does not switch the flag on.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(57)]
        public virtual extern double SharpAngle
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(57)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(57)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-write double passed through unchecked. The UsePinchFaces flag at DISPID 75 is a
        /// separate property.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(58)]
        public virtual extern double PinchFacesTol
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(58)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(58)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-write bool using default COM boolean marshalling. CurvatureMinSize and
        /// CurvatureAngle are separate properties, and this class does not tie them to this flag.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(62)]
        public virtual extern bool UseCurvature
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(62)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(62)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-write double forwarded as given, so units and limits are whatever the COM object
        /// applies.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(63)]
        public virtual extern double CurvatureMinSize
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(63)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(63)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-write double with the same pass-through rules as the other angle properties.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(64)]
        public virtual extern double CurvatureAngle
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(64)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(64)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-write bool. ProximityMinSize, ProximityNumCellsGap and ProximitySources are
        /// separate properties, and writing them does not change this flag here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(65)]
        public virtual extern bool UseProximity
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(65)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(65)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-write double, forwarded without range checks.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(66)]
        public virtual extern double ProximityMinSize
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(66)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(66)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-write int. Zero or negative values are not rejected by this wrapper and reach the
        /// COM object as given.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(67)]
        public virtual extern int ProximityNumCellsGap
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(67)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(67)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-write int holding a code the COM object interprets. No flags enum is declared for
        /// it here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(68)]
        public virtual extern int ProximitySources
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(68)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(68)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-write double forwarded unchanged, so any limits on it are enforced only by the COM
        /// object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(69)]
        public virtual extern double GrowthRate
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(69)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(69)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-write double, passed through like the other tolerances.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(73)]
        public virtual extern double CoplanarAngleTol
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(73)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(73)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-write bool. It is the flag separate from the SharpAngle value at DISPID 57.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(74)]
        public virtual extern bool UseSharpAngle
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(74)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(74)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-write bool. It is the flag separate from the PinchFacesTol value at DISPID 58.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(75)]
        public virtual extern bool UsePinchFaces
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(75)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(75)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-write bool, separate from ThinFaceWidth at DISPID 44.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(76)]
        public virtual extern bool UseRemoveThinFaces
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(76)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(76)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// No arguments and no result. Any findings it produces are not returned through this call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(77)]
        public virtual extern void DiagnoseUnconnectedEdges();

        /// <summary>
        /// Same no-argument, no-result shape as DiagnoseUnconnectedEdges, so only an exception
        /// signals failure.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(78)]
        public virtual extern void DiagnoseOverlappingBeams();

        /// <summary>
        /// No arguments and no result, like the other diagnose calls.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(79)]
        public virtual extern void DiagnoseOverlappingFaces();

        /// <summary>
        /// No arguments and no result. HasUnmeshedFacesOrBeams at DISPID 99 is the member that
        /// returns a value on this subject.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(98)]
        public virtual extern void ShowUnmeshedFaces();

        /// <summary>
        /// No arguments and no result; only an exception reports a problem.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(125)]
        public virtual extern void ShowShortEdges();

        /// <summary>
        /// Returns two answers through out bools, which the COM side writes and the caller does not
        /// pass in. Both variables are definitely assigned after a normal return, so the caller can
        /// check them before calling ProtectEntities or UnprotectEntities. This class does not make
        /// that check itself.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(80)]
        public virtual extern void CanShowProtectedEntities(out bool canProtect, out bool canUnprotect);

        /// <summary>
        /// No arguments and no result. Calling it does not consult CanShowProtectedEntities first.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(81)]
        public virtual extern void ProtectEntities();

        /// <summary>
        /// Mirror of ProtectEntities with the same shape. It is also not gated by the can-unprotect
        /// answer in this class.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(82)]
        public virtual extern void UnprotectEntities();

        /// <summary>
        /// No arguments and no result. Undo history is held by the COM object, not by this wrapper.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(83)]
        public virtual extern void Undo();

        /// <summary>
        /// No arguments and no result, paired by name with Undo at DISPID 83.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(84)]
        public virtual extern void Redo();

        /// <summary>
        /// The count is uint, but every worksheet accessor below takes an int index, so callers
        /// must convert. In an unchecked context, (int)2147483648u becomes -2147483648, so a count
        /// above int.MaxValue cannot be walked with plain int indices.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(85)]
        public virtual extern uint EngrModelWorksheetNumEntries
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(85)]
            get;
        }

        /// <summary>
        /// One of several per-index string readers sharing the same int index. Each call is
        /// separate, so reading type, scope and param for one entry is three calls.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(86)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_EngrModelWorksheetTypeStr([global::System.Runtime.InteropServices.In] int index);

        /// <summary>
        /// Per-index BSTR reader with the same index rules as the type string. Out-of-range indices
        /// are handled by the COM object and fail as exceptions.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(87)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_EngrModelWorksheetScopeStr([global::System.Runtime.InteropServices.In] int index);

        /// <summary>
        /// Per-index BSTR reader that completes the three string columns read by index.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(88)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_EngrModelWorksheetParamStr([global::System.Runtime.InteropServices.In] int index);

        /// <summary>
        /// Getter half of an indexed bool property. It shares DISPID 89 with
        /// set_EngrModelWorksheetActive, because C# cannot declare a named indexed property.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(89)]
        public virtual extern bool get_EngrModelWorksheetActive([global::System.Runtime.InteropServices.In] int index);

        /// <summary>
        /// Setter half of DISPID 89. Both the index and the bool are In, and the stored state is
        /// held only by the COM object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(89)]
        public virtual extern void set_EngrModelWorksheetActive([global::System.Runtime.InteropServices.In] int index, [global::System.Runtime.InteropServices.In] bool val);

        /// <summary>
        /// Deletes by int index. The entry count is re-read from the COM object on each access, so
        /// a count cached before the delete is stale afterwards.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(90)]
        public virtual extern void EngrModelWorksheetDeleteEntry([global::System.Runtime.InteropServices.In] int index);

        /// <summary>
        /// Takes an int index and returns nothing. Any editing interaction it starts belongs to the
        /// COM object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(91)]
        public virtual extern void EngrModelWorksheetEditEntry([global::System.Runtime.InteropServices.In] int index);

        /// <summary>
        /// Query half of a query-and-act pair. EngrModelWorksheetAddSelectionToScope does not call
        /// this first, so callers wanting the check must make it themselves.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(92)]
        public virtual extern bool get_EngrModelWorksheetCanAddScope([global::System.Runtime.InteropServices.In] int index);

        /// <summary>
        /// Action for the same index as get_EngrModelWorksheetCanAddScope. It runs even if that
        /// query would have returned false.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(93)]
        public virtual extern void EngrModelWorksheetAddSelectionToScope([global::System.Runtime.InteropServices.In] int index);

        /// <summary>
        /// Query half of the remove pair. It has the same int index and bool result as the add
        /// query.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(94)]
        public virtual extern bool get_EngrModelWorksheetCanRemoveScope([global::System.Runtime.InteropServices.In] int index);

        /// <summary>
        /// Remove action for an index. It is not gated in this class by
        /// get_EngrModelWorksheetCanRemoveScope.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(95)]
        public virtual extern void EngrModelWorksheetRemoveSelectionFromScope([global::System.Runtime.InteropServices.In] int index);

        /// <summary>
        /// Query half of the replace pair, with a bool result per index.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(96)]
        public virtual extern bool get_EngrModelWorksheetCanReplaceScope([global::System.Runtime.InteropServices.In] int index);

        /// <summary>
        /// Replace action for an index. Like the other scope actions, it is not preceded by its
        /// query here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(97)]
        public virtual extern void EngrModelWorksheetReplaceScopeWithSelection([global::System.Runtime.InteropServices.In] int index);

        /// <summary>
        /// Bool result from a no-argument call. It is evaluated fresh each time, so it reflects
        /// mesh state at the moment of the call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(99)]
        public virtual extern bool HasUnmeshedFacesOrBeams();

        /// <summary>
        /// BSTR result from a no-argument call, converted to a managed string. Its contents and
        /// format are produced by the COM object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(100)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetInfoStringOfSelected();

        /// <summary>
        /// Takes an int index, in the same int form the worksheet accessors use.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(101)]
        public virtual extern void SelectControlScope([global::System.Runtime.InteropServices.In] int index);

        /// <summary>
        /// Returns the current tool as an int. It is the same type ChangeTool accepts, and a string
        /// form is available through ToolName.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(102)]
        public virtual extern int GetTool();

        /// <summary>
        /// Marshalled as IUnknown, not IDispatch, so late binding through dynamic may not work.
        /// Callers cast to a specific COM interface, which makes the runtime query the object and
        /// throw InvalidCastException if the object does not support it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(103)]
        public virtual extern object WBPrimeMesh
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(103)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            get;
        }

        /// <summary>
        /// Read-write int code. It is independent of SplitFaceOption at DISPID 123.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(106)]
        public virtual extern int SplitEdgeOption
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(106)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(106)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-write int. Zero or negative values are not rejected here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(104)]
        public virtual extern int NumberOfDivisions
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(104)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(104)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-only bool with no setter declared, so any change to it is made inside the COM
        /// object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(105)]
        public virtual extern bool ByLocation
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(105)]
            get;
        }

        /// <summary>
        /// No arguments and no result. The name only marks when callers invoke it; nothing here
        /// checks that.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(107)]
        public virtual extern void RefreshGraphicsAfterResume();

        /// <summary>
        /// Read-write bool. ErrorLimits at DISPID 109 is a separate int property.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(108)]
        public virtual extern bool CheckMeshQuality
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(108)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(108)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-write int whose codes the COM object defines.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(109)]
        public virtual extern int ErrorLimits
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(109)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(109)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Bool from a no-argument call, meant for a caller to read before laying out its controls.
        /// It is read fresh on every call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(110)]
        public virtual extern bool ShouldHideGenerateButton();

        /// <summary>
        /// Per-index int reader with an int index. Out-of-range handling is left to the COM object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(111)]
        public virtual extern int get_ControlType([global::System.Runtime.InteropServices.In] int idx);

        /// <summary>
        /// Unlike the object-valued members, the result is typed as IAnsUINTColl and marshalled as
        /// an interface, so callers get its members without a cast.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(112)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetPrototypeIdsOfSelectedZonelets();

        /// <summary>
        /// Read-write bool, forwarded with default COM boolean marshalling.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(113)]
        public virtual extern bool UseMultipleConnectionSteps
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(113)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(113)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-write BSTR. Its list format is parsed by the COM object, and this wrapper does no
        /// splitting or validation.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(114)]
        public virtual extern string EngrModelAbsoluteTolList
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(114)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(114)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-write bool passed through unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(115)]
        public virtual extern bool PerformIntersection
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(115)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(115)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-write bool, independent of SplitFaceOption at DISPID 123 in this class.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(116)]
        public virtual extern bool SplitFaceOnConnection
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(116)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(116)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-write double forwarded without checks.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(117)]
        public virtual extern double FeatureAngle
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(117)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(117)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Typed IAnsUINTColl result read on each access. The three Selected collections are three
        /// separate calls, so they match each other only if the selection does not change between
        /// reads.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(118)]
        public virtual extern global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl SelectedZoneletIds
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(118)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Read-only IAnsUINTColl like SelectedZoneletIds, with the same separate-call snapshot
        /// rule.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(119)]
        public virtual extern global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl SelectedPartIds
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(119)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Read-only IAnsUINTColl; the last of the three selection reads.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(120)]
        public virtual extern global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl SelectedZoneletTypes
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(120)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Takes three ints, while the matching Selected collections are unsigned. Values taken
        /// from them above int.MaxValue need an unchecked cast, which makes them negative; for
        /// example 4294967295u becomes -1.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(121)]
        public virtual extern void SelectZonelet([global::System.Runtime.InteropServices.In] int zoneletId, [global::System.Runtime.InteropServices.In] int partId, [global::System.Runtime.InteropServices.In] int zoneletType);

        /// <summary>
        /// No arguments and no result. It acts on whatever selection the COM object currently
        /// holds, and this class holds no selection of its own.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(122)]
        public virtual extern void ExecuteOperationOnSelection();

        /// <summary>
        /// Read-write int code, separate from SplitEdgeOption at DISPID 106.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(123)]
        public virtual extern int SplitFaceOption
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(123)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(123)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Bool from a no-argument call, read fresh each time, and the counterpart in shape to
        /// ShouldHideGenerateButton.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(124)]
        public virtual extern bool ShouldShowDeleteMeshButton();
    }
}
