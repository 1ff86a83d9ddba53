/*
 * Gives .NET code a typed view of an existing COM dual interface, so it can read and write a COM
 * object's name, location, magnitude, inertia, mass and beam settings and tags, and reach its
 * related collections. Each member is declared with MethodImplOptions.InternalCall and has no
 * body. The runtime callable wrapper forwards each call to the COM object, either through its
 * vtable or, for late-bound clients, through IDispatch using the member's DispId. Parent,
 * children, comments, figures and similar related objects come back as IDispatch-marshaled objects
 * rather than typed interfaces.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto {

    /// <summary>
    /// ComImport with this Guid binds the interface to the COM interface with that IID. The runtime
    /// lays out vtable slots in the order members and accessors are declared, after the IDispatch
    /// slots a dual interface inherits. Reordering, inserting or removing a member therefore shifts
    /// every later slot, and calls would land on the wrong native method. Because PreserveSig is
    /// not used, a failing HRESULT from any call is raised as an exception instead of being
    /// returned.
    /// </summary>
    [ComImport]
    [Guid ("6FA88A53-8942-4AB4-B550-6A368F7E8AE0")]
    [InterfaceType (ComInterfaceType.InterfaceIsDual)]
    public interface IDSPointMassAuto {

        /// <summary>
        /// The getter and setter share DispId 1, so late-bound callers see them as one property.
        /// The string crosses the boundary as a BSTR in both directions.
        /// </summary>
        [DispId (1)]
        string Name {
            [DispId (1)] [return: MarshalAs (UnmanagedType.BStr)] [MethodImpl (MethodImplOptions.InternalCall)]get;
            [DispId (1)] [param:  In,MarshalAs (UnmanagedType.BStr)][MethodImpl (MethodImplOptions.InternalCall)]set;
        }

        [DispId (2)]
        int ID {
            [DispId (2)] [MethodImpl (MethodImplOptions.InternalCall)]
            get;
        }

        [DispId (3)]
        int Class {
            [DispId (3)] [MethodImpl (MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Returned as a raw IDispatch wrapped in object, so callers must cast it to a known
        /// interface or use late binding to work with it. Children, Parameters and ParameterSet
        /// below behave the same way.
        /// </summary>
        [DispId (4)]
        object Parent {
            [DispId (4)] [return: MarshalAs (UnmanagedType.IDispatch)] [MethodImpl (MethodImplOptions.InternalCall)]get;
        }

        [DispId (5)]
        object Children {
            [DispId (5)] [return: MarshalAs (UnmanagedType.IDispatch)] [MethodImpl (MethodImplOptions.InternalCall)]get;
        }

        [DispId (6)]
        object Parameters {
            [DispId (6)] [return: MarshalAs (UnmanagedType.IDispatch)] [MethodImpl (MethodImplOptions.InternalCall)]get;
        }

        /// <summary>
        /// Enum-typed properties such as this one cross the boundary as their underlying integer
        /// value, so the enum's numbers must match the ones the COM side uses.
        /// </summary>
        [DispId (7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
            [DispId (7)] [MethodImpl (MethodImplOptions.InternalCall)]
            get;
        }

        [DispId (8)]
        object ParameterSet {
            [DispId (8)] [return: MarshalAs (UnmanagedType.IDispatch)] [MethodImpl (MethodImplOptions.InternalCall)]get;
        }

        [DispId (10)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy {
            [DispId (10)] [MethodImpl (MethodImplOptions.InternalCall)]
            get;
            [DispId (10)] [param:  In][MethodImpl (MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// DispId 54 is out of numeric order here. Only late binding uses the DispId; the vtable
        /// slot comes from this position between GeometryDefineBy and GeometrySelection, so the
        /// property must stay where it is.
        /// </summary>
        [DispId (54)]
        Melmedex.Common.Interop.DSObjectTypes.DSPhysicsType PhysicsType {
            [DispId (54)] [MethodImpl (MethodImplOptions.InternalCall)]
            get;
            [DispId (54)] [param:  In][MethodImpl (MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Write-only: the setter takes an IDispatch object and there is no getter to read it back.
        /// LocationSelection below follows the same pattern.
        /// </summary>
        [DispId (11)]
        object GeometrySelection {
            [DispId (11)] [param:  In,MarshalAs (UnmanagedType.IDispatch)][MethodImpl (MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Declared uint, so values pass as unsigned 32-bit and negative values cannot be
        /// expressed. ComponentSelection uses the same type, while CoordinateSystemSelection is a
        /// signed int.
        /// </summary>
        [DispId (32)]
        uint RemotePointSelection {
            [DispId (32)] [MethodImpl (MethodImplOptions.InternalCall)]
            get;
            [DispId (32)] [param:  In][MethodImpl (MethodImplOptions.InternalCall)]
            set;
        }

        [DispId (19)]
        int CoordinateSystemSelection {
            [DispId (19)] [MethodImpl (MethodImplOptions.InternalCall)]
            get;
            [DispId (19)] [param:  In][MethodImpl (MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// The location is split into three independent double properties, each a separate COM
        /// call, so setting a full point takes three calls.
        /// </summary>
        [DispId (12)]
        double LocationX {
            [DispId (12)] [MethodImpl (MethodImplOptions.InternalCall)]
            get;
            [DispId (12)] [param:  In][MethodImpl (MethodImplOptions.InternalCall)]
            set;
        }

        [DispId (13)]
        double LocationY {
            [DispId (13)] [MethodImpl (MethodImplOptions.InternalCall)]
            get;
            [DispId (13)] [param:  In][MethodImpl (MethodImplOptions.InternalCall)]
            set;
        }

        [DispId (14)]
        double LocationZ {
            [DispId (14)] [MethodImpl (MethodImplOptions.InternalCall)]
            get;
            [DispId (14)] [param:  In][MethodImpl (MethodImplOptions.InternalCall)]
            set;
        }

        [DispId (15)]
        object LocationSelection {
            [DispId (15)] [param: In,MarshalAs (UnmanagedType.IDispatch)][MethodImpl (MethodImplOptions.InternalCall)]set;
        }

        [DispId (16)]
        double Magnitude {
            [DispId (16)] [MethodImpl (MethodImplOptions.InternalCall)]
            get;
            [DispId (16)] [param:  In][MethodImpl (MethodImplOptions.InternalCall)]
            set;
        }

        [DispId (53)]
        double ThermalCapacitance {
            [DispId (53)] [MethodImpl (MethodImplOptions.InternalCall)]
            get;
            [DispId (53)] [param:  In][MethodImpl (MethodImplOptions.InternalCall)]
            set;
        }

        [DispId (24)]
        double MassMomentOfInertiaX {
            [DispId (24)] [MethodImpl (MethodImplOptions.InternalCall)]
            get;
            [DispId (24)] [param:  In][MethodImpl (MethodImplOptions.InternalCall)]
            set;
        }

        [DispId (25)]
        double MassMomentOfInertiaY {
            [DispId (25)] [MethodImpl (MethodImplOptions.InternalCall)]
            get;
            [DispId (25)] [param:  In][MethodImpl (MethodImplOptions.InternalCall)]
            set;
        }

        [DispId (26)]
        double MassMomentOfInertiaZ {
            [DispId (26)] [MethodImpl (MethodImplOptions.InternalCall)]
            get;
            [DispId (26)] [param:  In][MethodImpl (MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// In a COM interop interface a bool is marshaled by default as a VARIANT_BOOL, not as a
        /// 4-byte Win32 BOOL. The same applies to the other bool members below.
        /// </summary>
        [DispId (17)]
        bool Suppressed {
            [DispId (17)] [MethodImpl (MethodImplOptions.InternalCall)]
            get;
            [DispId (17)] [param:  In][MethodImpl (MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Declared as a get_ method with a parameter because C# cannot declare a named property
        /// that takes arguments. Optional with DefaultParameterValue(1) lets a caller write
        /// get_UnitString(), and the wrapper then passes index = 1.
        /// </summary>
        [DispId (18)]
        [return: MarshalAs (UnmanagedType.BStr)]
        [MethodImpl (MethodImplOptions.InternalCall)]
        string get_UnitString ([In][Optional][DefaultParameterValue (1)] int index);

        /// <summary>
        /// MarshalAs Struct on an object return means the value arrives as a VARIANT and is
        /// converted to the matching managed type. This differs from the IDispatch-typed collection
        /// properties around it.
        /// </summary>
        [DispId (20)]
        object Prototypes {
            [DispId (20)] [return: MarshalAs (UnmanagedType.Struct)] [MethodImpl (MethodImplOptions.InternalCall)]get;
        }

        [DispId (21)]
        object Comments {
            [DispId (21)] [return: MarshalAs (UnmanagedType.IDispatch)] [MethodImpl (MethodImplOptions.InternalCall)]get;
        }

        [DispId (22)]
        object Figures {
            [DispId (22)] [return: MarshalAs (UnmanagedType.IDispatch)] [MethodImpl (MethodImplOptions.InternalCall)]get;
        }

        /// <summary>
        /// Returns the newly added item as an IDispatch-backed object. AddFigure, AddImage and
        /// AddCommandEditor have the same shape.
        /// </summary>
        [DispId (51)]
        [return: MarshalAs (UnmanagedType.IDispatch)]
        [MethodImpl (MethodImplOptions.InternalCall)]
        object AddComment ();

        [DispId (50)]
        [return: MarshalAs (UnmanagedType.IDispatch)]
        [MethodImpl (MethodImplOptions.InternalCall)]
        object AddFigure ();

        [DispId (23)]
        Melmedex.Common.Interop.DSObjectTypes.DSLoadBehavior Behavior {
            [DispId (23)] [MethodImpl (MethodImplOptions.InternalCall)]
            get;
            [DispId (23)] [param:  In][MethodImpl (MethodImplOptions.InternalCall)]
            set;
        }

        [DispId (27)]
        object Images {
            [DispId (27)] [return: MarshalAs (UnmanagedType.IDispatch)] [MethodImpl (MethodImplOptions.InternalCall)]get;
        }

        [DispId (52)]
        [return: MarshalAs (UnmanagedType.IDispatch)]
        [MethodImpl (MethodImplOptions.InternalCall)]
        object AddImage ();

        /// <summary>
        /// Each of the three ...ByDispid methods takes a dispatch identifier as a plain int, and
        /// they are themselves reached at DispIds 28 to 30.
        /// </summary>
        [DispId (28)]
        [MethodImpl (MethodImplOptions.InternalCall)]
        int get_UnitTypeByDispid ([In] int dispid);

        [DispId (29)]
        [return: MarshalAs (UnmanagedType.BStr)]
        [MethodImpl (MethodImplOptions.InternalCall)]
        string get_UnitStringByDispid ([In] int dispid);

        [DispId (30)]
        [return: MarshalAs (UnmanagedType.BStr)]
        [MethodImpl (MethodImplOptions.InternalCall)]
        string get_ParamNameByDispid ([In] int dispid);

        [DispId (31)]
        double PinballSize {
            [DispId (31)] [MethodImpl (MethodImplOptions.InternalCall)]
            get;
            [DispId (31)] [param:  In][MethodImpl (MethodImplOptions.InternalCall)]
            set;
        }

        [DispId (33)]
        uint ComponentSelection {
            [DispId (33)] [MethodImpl (MethodImplOptions.InternalCall)]
            get;
            [DispId (33)] [param:  In][MethodImpl (MethodImplOptions.InternalCall)]
            set;
        }

        [DispId (34)]
        bool HasValidGeoSelection {
            [DispId (34)] [MethodImpl (MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// get_Tag and set_Tag are the two halves of one indexed property, split into methods. They
        /// share DispId 10006 and must keep this get-then-set order, because each occupies its own
        /// vtable slot. The index is uint, so a negative value cannot be passed.
        /// </summary>
        [DispId (10006)]
        [return: MarshalAs (UnmanagedType.BStr)]
        [MethodImpl (MethodImplOptions.InternalCall)]
        string get_Tag ([In] uint index);
        [DispId (10006)]
        [MethodImpl (MethodImplOptions.InternalCall)]
        void set_Tag ([In] uint index, [In][MarshalAs (UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// The tag operations use DispIds 10002 to 10006, far above the other members. They still
        /// take vtable slots in declaration order like every other member.
        /// </summary>
        [DispId (10003)]
        [MethodImpl (MethodImplOptions.InternalCall)]
        void AddTag ([In][MarshalAs (UnmanagedType.BStr)] string newVal);

        [DispId (10004)]
        [MethodImpl (MethodImplOptions.InternalCall)]
        void RemoveTag ([In][MarshalAs (UnmanagedType.BStr)] string tagToRemove);

        [DispId (10005)]
        [MethodImpl (MethodImplOptions.InternalCall)]
        bool get_IsTagInUse ([In][MarshalAs (UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// TagCount is a uint, matching the uint index taken by get_Tag and set_Tag.
        /// </summary>
        [DispId (10002)]
        uint TagCount {
            [DispId (10002)] [MethodImpl (MethodImplOptions.InternalCall)]
            get;
        }

        [DispId (36)]
        Melmedex.Common.Interop.DSObjectTypes.DSRemoteApplicationType AppliedBy {
            [DispId (36)] [MethodImpl (MethodImplOptions.InternalCall)]
            get;
            [DispId (36)] [param:  In][MethodImpl (MethodImplOptions.InternalCall)]
            set;
        }

        [DispId (55)]
        bool IsDistributedMassObject {
            [DispId (55)] [MethodImpl (MethodImplOptions.InternalCall)]
            get;
            [DispId (55)] [param:  In][MethodImpl (MethodImplOptions.InternalCall)]
            set;
        }

        [DispId (56)]
        Melmedex.Common.Interop.DSObjectTypes.DSDistributedMassInputType DistributedMassInputType {
            [DispId (56)] [MethodImpl (MethodImplOptions.InternalCall)]
            get;
            [DispId (56)] [param:  In][MethodImpl (MethodImplOptions.InternalCall)]
            set;
        }

        [DispId (38)]
        double TotalMass {
            [DispId (38)] [MethodImpl (MethodImplOptions.InternalCall)]
            get;
            [DispId (38)] [param:  In][MethodImpl (MethodImplOptions.InternalCall)]
            set;
        }

        [DispId (39)]
        double MassPerUnitArea {
            [DispId (39)] [MethodImpl (MethodImplOptions.InternalCall)]
            get;
            [DispId (39)] [param:  In][MethodImpl (MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Marshaled as a BSTR, like Name; a null string crosses as a null BSTR.
        /// </summary>
        [DispId (40)]
        string BeamMaterialName {
            [DispId (40)] [return: MarshalAs (UnmanagedType.BStr)] [MethodImpl (MethodImplOptions.InternalCall)]get;
            [DispId (40)] [param: In,MarshalAs (UnmanagedType.BStr)][MethodImpl (MethodImplOptions.InternalCall)]set;
        }

        /// <summary>
        /// Takes and returns nothing, so its only effect is on the COM side. A failing HRESULT
        /// still surfaces as an exception.
        /// </summary>
        [DispId (57)]
        [MethodImpl (MethodImplOptions.InternalCall)]
        void UncheckRemotePointRelatedParameters ();

        [DispId (41)]
        double BeamRadius {
            [DispId (41)] [MethodImpl (MethodImplOptions.InternalCall)]
            get;
            [DispId (41)] [param:  In][MethodImpl (MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Like AddComment, returns the new object as IDispatch.
        /// </summary>
        [DispId (58)]
        [return: MarshalAs (UnmanagedType.IDispatch)]
        [MethodImpl (MethodImplOptions.InternalCall)]
        object AddCommandEditor ();

        /// <summary>
        /// The last member declared. Appending after CommandEditors is the only place a member can
        /// go without moving an existing vtable slot.
        /// </summary>
        [DispId (59)]
        object CommandEditors {
            [DispId (59)] [return: MarshalAs (UnmanagedType.IDispatch)] [MethodImpl (MethodImplOptions.InternalCall)]get;
        }
    }
}
